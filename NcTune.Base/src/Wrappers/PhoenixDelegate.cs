using System;
using System.Globalization;
using Bravevia.Phoenix.Framework;

namespace NcTune
{
    /// <summary>
    /// NcTune's access to the object tree: values by key, written "#Channels[0].State" or
    /// "#Ch0.Auto.FilePath" (also "Phoenix.G."); a key and a sub path are joined with a dot
    /// ("#Channels[0]" + "Axes.Length"), or directly when the sub path starts with an index.
    /// Get gives the default when nothing is stored there or the value does not convert to T;
    /// Set reports whether the member was found and written.
    /// </summary>
    public static class PhoenixDelegate
    {
        public static string Combine(string key, string sub)
        {
            if (string.IsNullOrEmpty(sub)) return key;
            return sub[0] == '[' ? key + sub : key + "." + sub;
        }

        public static T Get<T>(string key)
        {
            return Get(key, null, default(T));
        }

        public static T Get<T>(string key, string sub)
        {
            return Get(key, sub, default(T));
        }

        public static T Get<T>(string key, T defaultValue)
        {
            return Get(key, null, defaultValue);
        }

        public static T Get<T>(string key, string sub, T defaultValue)
        {
            object value;
            if (!Phoenix.TryGetObject(Combine(key, sub), out value) || value == null) return defaultValue;
            if (value is T) return (T)value;
            try
            {
                Type t = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                if (t.IsEnum)
                {
                    return (T)(value is string ? Enum.Parse(t, (string)value, true) : Enum.ToObject(t, Convert.ToInt64(value, CultureInfo.InvariantCulture)));
                }
                if (t == typeof(string)) return (T)(object)Convert.ToString(value, CultureInfo.InvariantCulture);
                return (T)Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static bool Set(string key, object value)
        {
            return Phoenix.TrySetObject(key, value);
        }

        public static bool Set(string key, string sub, object value)
        {
            return Phoenix.TrySetObject(Combine(key, sub), value);
        }
    }
}
