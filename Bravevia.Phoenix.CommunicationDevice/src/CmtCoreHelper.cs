/*
 * Static helpers for the device layer: creating a plugin type from an assembly file, reading and
 * writing XML configuration with XmlSerializer, comparing values by content, and setting, clearing
 * and testing bits in the two error enums. IsCacheValEqual delegates to IsObjEqual. GetDescription
 * builds on Check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace Bravevia.Phoenix.CommunicationDevice
{
    public static class CmtCoreHelper
    {
        /// <summary>
        /// Interfaces are matched by simple Name only, so a same-named interface from another
        /// namespace also qualifies. Without className, exactly one matching type must exist. With
        /// className, the matching type is picked by name, and SingleOrDefault throws if several
        /// share it. Activator.CreateInstance needs a public parameterless constructor on the
        /// chosen type.
        /// </summary>
        public static T InstanceCmtInterface<T>(string dllPath, string className = "")
        {
            var assembly = Assembly.LoadFrom(dllPath);
            var interfaceName = typeof(T).Name;
            var cmtDriverVaildTypes = assembly.GetTypes().Where(t => t.GetInterfaces().Any(i => i.Name == interfaceName)).ToList();

            if (cmtDriverVaildTypes.Count() == 0)
            {
                throw new CdmBaseException($"待载入的{dllPath}未包含IProtocol接口", "");
            }
            Type ct;

            if (string.IsNullOrEmpty(className))
            {
                if (cmtDriverVaildTypes.Count() > 1)
                {
                    throw new CdmBaseException($"待载入的{dllPath}包含不止一个IProtocol接口,请指定Device配置文件的ProtocolClassName", "");
                }
                else
                {
                    ct = cmtDriverVaildTypes.Single();
                }
            }
            else
            {
                ct = cmtDriverVaildTypes.SingleOrDefault(x => x.Name == className);
                if (ct == null)
                {
                    throw new CdmBaseException($"待载入的{dllPath}不包含的名为{className}的{interfaceName}接口,请修改Device配置文件的ProtocolClassName", "");
                }
            }

            return (T)Activator.CreateInstance(ct);
        }
        /// <summary>
        /// Throws CdmConfigNotExists for a missing file. The reader prohibits DTDs and has no
        /// resolver, so a document with a DOCTYPE is rejected and no external entity is fetched.
        /// </summary>
        public static T ReadConfig<T>(string cfgPath)
        {
            if (!System.IO.File.Exists(cfgPath))
            {
                throw new CdmConfigNotExists(cfgPath, "CFGFILE_NOT_EXISTS");
            }
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
            using (System.IO.FileStream fs = new System.IO.FileStream(cfgPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            using (var reader = System.Xml.XmlReader.Create(fs, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
        /// <summary>
        /// FileMode.Create overwrites any existing file at cfgPath.
        /// </summary>
        public static void WriteConfig<T>(T instance, string cfgPath)
        {
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
            using (System.IO.FileStream fs = new System.IO.FileStream(cfgPath, System.IO.FileMode.Create))
            {
                serializer.Serialize(fs, instance);
            }
        }

        /// <summary>
        /// Null equals only null, and reference-equal objects match at once. When both values are
        /// enumerable they are compared item by item and recursively, so strings and arrays compare
        /// by content. Otherwise, or when only a is enumerable, a.Equals(b) decides.
        /// </summary>
        public static bool IsObjEqual(object a,object b)
        {
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            if (a == b)
                return true;

            var sequenceA = a as IEnumerable;
            if (sequenceA != null)
            {
                var sequenceB = b as IEnumerable;
                if (sequenceB != null)
                {
                    var enumeratorA=sequenceA.GetEnumerator();
                    var enumeratorB=sequenceB.GetEnumerator();
                    bool hasA, hasB;
                    // The non-short-circuit & advances both enumerators on every pass, so hasA and
                    // hasB show afterwards which sequence ran out. Example: [1,2] against [1,2,3]
                    // matches twice, then hasA is false and hasB is true, giving false.
                    while ((hasA = enumeratorA.MoveNext()) & (hasB = enumeratorB.MoveNext()))
                    {
                        if (!IsObjEqual(enumeratorA.Current, enumeratorB.Current))
                        {
                            return false;
                        }
                    }
                    return !hasA && !hasB;
                }
            }
           
            return a.Equals(b);
        }

        public static bool IsCacheValEqual(this CncCachedItem cacheitem, object b)
        {
            return IsObjEqual(cacheitem.Val, b);
        }

        /// <summary>
        /// Set ORs the target bits in, Unset clears them with AND NOT, and Check is true when any
        /// target bit is present.
        /// </summary>
        public static EnumDeviceManagerError Set(EnumDeviceManagerError prevStatus, EnumDeviceManagerError target)
        {
            prevStatus |= target;
            return prevStatus;
        }
        public static EnumDeviceManagerError Unset(EnumDeviceManagerError prevStatus, EnumDeviceManagerError target)
        {
            prevStatus &= (~target);
            return prevStatus;
        }
        public static bool Check(this EnumDeviceManagerError status, EnumDeviceManagerError target)
        {
            return (status & target) != 0;
        }


        public static EnumDeviceError Set(this EnumDeviceError prevStatus, EnumDeviceError target)
        {
            prevStatus |= target;
            return prevStatus;
        }
        public static EnumDeviceError Unset(this EnumDeviceError prevStatus, EnumDeviceError target)
        {
            prevStatus &= (~target);
            return prevStatus;
        }
        public static bool Check(this EnumDeviceError status, EnumDeviceError target)
        {
            return (status & target) != 0;
        }
        /// <summary>
        /// Joins with semicolons the names of nonzero enum members that share any bit with status.
        /// A status of zero gives an empty string.
        /// </summary>
        public static string GetDescription(this EnumDeviceError status)
        {
            var statusArr = Enum.GetValues(typeof(EnumDeviceError)).Cast<EnumDeviceError>()
                .Where(x=>(int)x!=0)
                .Where(x => status.Check(x)).Select(x=>x.ToString()).ToArray() ;
            return String.Join(";", statusArr);
        }
    }
}
