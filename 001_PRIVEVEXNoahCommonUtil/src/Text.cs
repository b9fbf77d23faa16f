using System;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using WPFLocalizeExtension.Extensions;
using System.Windows.Forms;

namespace PRIVEVEX.Noah.CommonUtil
{
	public static class Text
	{
		/// <summary>
		/// One LocTextExtension instance is shared by every caller because the field is static.
		/// </summary>
		private static LocTextExtension _locText = new LocTextExtension();
		/// <summary>
		/// Resource names are given as assembly-qualified keys, and texts and error messages are
		/// kept in separate resource sets.
		/// </summary>
		private static string ResourceName = "lib_CommonUtil.Text";
        private static string ErrorMessagesRes = "lib_CommonUtil.ErrorMessages";

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static int SetLanguage(int Language)
		{
			return (0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetLanguage()
		{
            return (0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Get(string ResNameResID)
		{
            return null;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GetError2(string ResID, out int ErrorID, out string Titel, out string Msg)
        {
            ErrorID = 0;
            Titel = string.Empty;
            Msg = string.Empty;

            return (true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void FatalError(string ResName, out int ErrorID, out string Titel, out string Msg)
        {
            ErrorID = 0;
            Titel = String.Empty;
            Msg = String.Empty;
            return;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetError(string ResID, out int ErrorID, out string Titel, out string Msg)
		{
			ErrorID = 0;
			Titel = String.Empty;
			Msg = String.Empty;
            return;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string BuildHelpFileName(string applicationDir, string fileName = "NoahHelp")
		{
            return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool LoadHelpText(HelpTextID ht)
		{
            return (true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool LoadHelpText(HelpTextID ht, string LocationToNoahInst)
		{
            return (true);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LoadHelpText(HelpTextID ht, string LocationToNoahInst, string helpFileName)
        {
            return (true);
        }
	}
}
