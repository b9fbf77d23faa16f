// Stand-in for the WPFLocalizeExtension package, which is not served here: only the members that
// lib_CommonUtil's Text calls. A key "Assembly:Dict:Key" resolves from that assembly's resource set
// "Assembly.Dict" in the culture in force.
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace WPFLocalizeExtension.Engine
{
    public class LocalizeDictionary
    {
        public static LocalizeDictionary Instance { get; } = new LocalizeDictionary();

        public CultureInfo Culture { get; set; } = CultureInfo.CurrentUICulture;
    }
}

namespace WPFLocalizeExtension.Extensions
{
    public class LocTextExtension
    {
        public string Key { get; set; }

        public bool ResolveLocalizedValue<TValue>(out TValue resolvedValue)
        {
            string[] parts = Key.Split(':');
            ResourceManager resources = new ResourceManager(parts[0] + "." + parts[1], Assembly.Load(parts[0]));
            object value = resources.GetObject(parts[2], Engine.LocalizeDictionary.Instance.Culture);
            resolvedValue = value == null ? default(TValue) : (TValue)value;
            return value != null;
        }
    }
}
