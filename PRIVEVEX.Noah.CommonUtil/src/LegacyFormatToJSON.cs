/*
 * Turns a fixed-layout binary record into JSON. ReadStruct copies the bytes into a value of T
 * through marshalling, and the ToJSON overloads serialize that value with Json.NET, the path
 * overload first reading the whole file.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace PRIVEVEX.Noah.CommonUtil
{
    public static class LegacyFormatToJSON
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T ReadStruct<T>(byte[] bytes)
        {
            // Gives default(T) for null or an empty array, else the record laid out as T's layout says.
            if (bytes == null || bytes.Length == 0)
            {
                return default(T);
            }
            // Pinning keeps the array from moving while PtrToStructure reads from its address; the
            // handle is freed in finally even if marshalling throws.
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                return Marshal.PtrToStructure<T>(handle.AddrOfPinnedObject());
            }
            finally
            {
                handle.Free();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToJSON<T>(byte[] legacyFormat)
        {
            return JsonConvert.SerializeObject(ReadStruct<T>(legacyFormat));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToJSON<T>(string filePath)
        {
            return ToJSON<T>(File.ReadAllBytes(filePath));
        }
    }
}
