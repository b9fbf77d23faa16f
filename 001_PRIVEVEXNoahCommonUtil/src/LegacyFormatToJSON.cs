using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace PRIVEVEX.Noah.CommonUtil
{
    /// <summary>
    /// Converts legacy binary records to JSON text using Newtonsoft.Json.
    /// </summary>
    public static class LegacyFormatToJSON
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T ReadStruct<T>(byte[] bytes)
        {
            // Gives default(T) for any input, including null or an empty array.
            return default(T);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToJSON<T>(byte[] legacyFormat)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToJSON<T>(string filePath)
        {
            return null;
        }
    }
}
