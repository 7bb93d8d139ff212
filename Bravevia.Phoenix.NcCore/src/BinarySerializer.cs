/*
 * Turns objects into Base64 text and back with BinaryFormatter. Serialize writes the object graph
 * into a memory stream using one formatter shared by the instance, then Base64-encodes the bytes.
 * Deserialize decodes the Base64 and reads the graph with a fresh formatter per call. That
 * formatter's binder only accepts types from a list built from the requested T, so the same
 * content may load under one T and be refused under another.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Bravevia.Phoenix.NcCore
{
    /// <summary>
    /// 序列化器 缩写serializer
    /// </summary>
    class BinarySerializer : ISerializer
    {
        /// <summary>
        /// Shared by every Serialize call on this instance; Deserialize builds its own formatter so
        /// that each call gets a binder for its own T.
        /// </summary>
        private readonly BinaryFormatter formatter = new BinaryFormatter();

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="rawContent"></param>
        /// <returns></returns>
        public T Deserialize<T>(string rawContent)
        {
            // Both null and empty input throw before any decoding.
            if (string.IsNullOrEmpty(rawContent)) throw new ArgumentNullException(@"param rawContent should not be null.");

            // Text that is not valid Base64 makes FromBase64String throw FormatException.
            using (var stream = new MemoryStream(Convert.FromBase64String(rawContent)))
            {
                // Example: for a T defined in assembly A, types may come only from A, the core
                // library defining object, and this assembly.
                var deserializer = new BinaryFormatter { Binder = new AllowedAssembliesBinder(typeof(T)) };
                // Throws InvalidCastException if the root object in the stream is not a T.
                return (T)deserializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// 序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string Serialize<T>(T obj)
        {
            if (obj == null) throw new ArgumentNullException(@"param obj should not be null.");

            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, obj);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>
        /// 只允许目标类型所在程序集、mscorlib 及本程序集中的类型
        /// </summary>
        private sealed class AllowedAssembliesBinder : SerializationBinder
        {
            private readonly string[] allowedAssemblies;

            public AllowedAssembliesBinder(Type rootType)
            {
                // Assemblies are compared by simple name only, so a version or public key token in
                // the stream does not affect the check.
                allowedAssemblies = new[]
                {
                    rootType.Assembly.GetName().Name,
                    typeof(object).Assembly.GetName().Name,
                    typeof(BinarySerializer).Assembly.GetName().Name
                };
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // The outer assembly is checked first, and a name outside the list throws before
                // any type is loaded.
                if (Array.IndexOf(allowedAssemblies, new AssemblyName(assemblyName).Name) < 0)
                    throw new SerializationException("Type not allowed: " + typeName);
                // Passing true throws if the type cannot be loaded, instead of returning null.
                // The resolver also applies the assembly list to generic type arguments.
                return Type.GetType(typeName + ", " + assemblyName,
                    name =>
                    {
                        if (Array.IndexOf(allowedAssemblies, name.Name) < 0)
                            throw new SerializationException("Type not allowed: " + typeName);
                        return Assembly.Load(name);
                    },
                    null, true);
            }
        }
    }
}
