/*
 * Exercises the text lookup, error lookup, help-file check and legacy record conversion against
 * fixed expected values. Text keeps a current language that SetLanguage changes, so the order of
 * calls in the language test matters.
 */
using System.IO;
using System.Runtime.InteropServices;
using PRIVEVEX.Noah.CommonUtil;
using Xunit;

public class CommonUtilTests
{
    /// <summary>
    /// Pack = 1 gives a 16-byte record: Id at byte 0, Level at byte 4 and Ear's four bytes at byte
    /// 12.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Record
    {
        public int Id;
        public double Level;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string Ear;
    }

    [Fact]
    public void LanguageSwitchChangesTexts()
    {
        Assert.Equal(0, Text.SetLanguage(1031));
        Assert.Equal(1031, Text.GetLanguage());
        Assert.Equal("Hallo", Text.Get("Hello"));
        // An unknown LCID returns nonzero and leaves the language at 1031.
        Assert.NotEqual(0, Text.SetLanguage(999999));
        Assert.Equal(1031, Text.GetLanguage());
        Assert.Equal(0, Text.SetLanguage(1033));
        Assert.Equal("Hello", Text.Get("Hello"));
        Assert.Null(Text.Get("Missing"));
    }

    [Fact]
    public void GetErrorFallsBackToFatalError()
    {
        Text.GetError("NoDatabase", out int errorID, out string titel, out string msg);
        Assert.Equal((1001, "Database", "The database cannot be opened."), (errorID, titel, msg));
        Text.GetError("Missing", out errorID, out titel, out msg);
        // An undefined name falls back to error 9999, with the name placed in the message.
        Assert.Equal((9999, "Fatal error", "The error Missing is not defined."), (errorID, titel, msg));
    }

    [Fact]
    public void LoadHelpTextNeedsTheHelpFile()
    {
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        Assert.False(Text.LoadHelpText((HelpTextID)5, folder));
        File.WriteAllBytes(Path.Combine(folder, "Manual.chm"), new byte[0]);
        // The third argument names the help file, and the call without a name returns false even
        // though Manual.chm is present.
        Assert.True(Text.LoadHelpText((HelpTextID)5, folder, "Manual"));
        Assert.False(Text.LoadHelpText((HelpTextID)5, folder));
    }

    [Fact]
    public void LegacyRecordsBecomeJson()
    {
        byte[] bytes = new byte[16];
        bytes[0] = 7;
        // The double 35.5 goes at byte 4, right after the 4-byte Id, matching the packed layout.
        System.BitConverter.GetBytes(35.5).CopyTo(bytes, 4);
        bytes[12] = (byte)'L';
        string file = Path.GetTempFileName();
        File.WriteAllBytes(file, bytes);
        Assert.Equal("{\"Id\":7,\"Level\":35.5,\"Ear\":\"L\"}", LegacyFormatToJSON.ToJSON<Record>(file));
        Assert.Equal("{\"Id\":7,\"Level\":35.5,\"Ear\":\"L\"}", LegacyFormatToJSON.ToJSON<Record>(bytes));
        // Empty input yields the default record: zero numbers and a null string.
        Assert.Equal("{\"Id\":0,\"Level\":0.0,\"Ear\":null}", LegacyFormatToJSON.ToJSON<Record>(new byte[0]));
    }
}
