/*
 * Provides localized strings, error texts and the compiled help file for the application. Get and
 * TryGetError share one LocTextExtension, and each sets its key right before resolving it against
 * the current LocalizeDictionary culture, which SetLanguage changes and GetLanguage reads.
 * GetError falls back to the FatalError entry when an ID is missing, and the LoadHelpText
 * overloads narrow down to one that opens a .chm topic.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using WPFLocalizeExtension.Engine;
using WPFLocalizeExtension.Extensions;
using System.Windows.Forms;

namespace PRIVEVEX.Noah.CommonUtil
{
	public static class Text
	{
		/// <summary>
		/// Reused by every lookup, so the key must be set immediately before ResolveLocalizedValue
		/// because the last assignment wins.
		/// </summary>
		private static LocTextExtension _locText = new LocTextExtension();
		private static string ResourceName = "lib_CommonUtil.Text";
        private static string ErrorMessagesRes = "lib_CommonUtil.ErrorMessages";

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static int SetLanguage(int Language)
		{
			try
			{
				// Takes a Windows culture ID, e.g. 1033 for en-US; success returns 0, and an
				// unknown ID returns 1 with the culture left unchanged.
				LocalizeDictionary.Instance.Culture = CultureInfo.GetCultureInfo(Language);
			}
			catch (CultureNotFoundException)
			{
				return (1);
			}
			return (0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetLanguage()
		{
            return (LocalizeDictionary.Instance.Culture.LCID);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Get(string ResNameResID)
		{
            string text;
            // Dots become colons, so ID "Ok" gives the key "lib_CommonUtil:Text:Ok".
            _locText.Key = ResourceName.Replace('.', ':') + ":" + ResNameResID;
            _locText.ResolveLocalizedValue(out text);
            return text;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool TryGetError(string ResID, out int ErrorID, out string Titel, out string Msg)
        {
            ErrorID = 0;
            Titel = string.Empty;
            Msg = string.Empty;

            string entry;
            _locText.Key = ErrorMessagesRes.Replace('.', ':') + ":" + ResID;
            if (!_locText.ResolveLocalizedValue(out entry))
            {
                return (false);
            }
            // Entries hold three pipe-separated fields, e.g. "12|Title|Text" gives ErrorID 12,
            // Titel "Title" and Msg "Text".
            string[] parts = entry.Split('|');
            ErrorID = int.Parse(parts[0]);
            Titel = parts[1];
            Msg = parts[2];
            return (true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void FatalError(string ResName, out int ErrorID, out string Titel, out string Msg)
        {
            ErrorID = 0;
            Titel = String.Empty;
            Msg = String.Empty;
            // The {0} placeholder in the FatalError message receives the missing resource name; if
            // that entry is also absent, Msg stays empty.
            TryGetError("FatalError", out ErrorID, out Titel, out Msg);
            Msg = string.Format(Msg, ResName);
            return;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetError(string ResID, out int ErrorID, out string Titel, out string Msg)
		{
			ErrorID = 0;
			Titel = String.Empty;
			Msg = String.Empty;
			if (!TryGetError(ResID, out ErrorID, out Titel, out Msg))
			{
				FatalError(ResID, out ErrorID, out Titel, out Msg);
			}
            return;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string BuildHelpFileName(string applicationDir, string fileName = "NoahHelp")
		{
            return Path.Combine(applicationDir, fileName + ".chm");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool LoadHelpText(HelpTextID ht)
		{
            return LoadHelpText(ht, AppDomain.CurrentDomain.BaseDirectory);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool LoadHelpText(HelpTextID ht, string LocationToNoahInst)
		{
            return LoadHelpText(ht, LocationToNoahInst, "NoahHelp");
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LoadHelpText(HelpTextID ht, string LocationToNoahInst, string helpFileName)
        {
            string helpFile = BuildHelpFileName(LocationToNoahInst, helpFileName);
            if (!File.Exists(helpFile))
            {
                return (false);
            }
            // The topic is the numeric value of ht written as text and is opened with no owner
            // window; ShowHelp runs only after the file check passes.
            Help.ShowHelp(null, helpFile, HelpNavigator.TopicId, ((int)ht).ToString());
            return (true);
        }
	}
}
