// Calls each job as a caller does, one command each (README lists them).
using System;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;
using System.Text;
using NOAH3DataCollector;
using PRIVEVEX.Noah.CommonUtil;
using Privevex.Noah.BusinessAPI;
using ValvaVex.BusinessSytem;
using Action = Privevex.Noah.BusinessAPI.Action;

// Dispatches on the first argument. An unknown command matches no case and prints nothing.
switch (args[0])
{
    case "json":
        // args[1] is a file path that ToJSON reads using the packed Record layout below.
        Console.WriteLine(LegacyFormatToJSON.ToJSON<Record>(args[1]));
        break;
    case "sqlreg":
        // As SQL Server fetches a table-valued function's rows.
        foreach (object row in SqlRegSettings.GetSqlRegSettings(new SqlString(args[1])))
        {
            // Unpacks each yielded row object into its name and value columns, as SQL Server's
            // fill-row step would.
            SqlRegSettings.FillRegistryRow(row, out string name, out string value);
            Console.WriteLine(name + " = " + value);
        }
        break;
    case "text":
        // args[1] is an LCID such as 1031. The tests show that 0 means it was accepted, and that
        // any other result keeps the previous language.
        Console.WriteLine("SetLanguage: " + Text.SetLanguage(int.Parse(args[1])));
        Console.WriteLine("GetLanguage: " + Text.GetLanguage() + ", Get: " + Text.Get(args[2]));
        break;
    case "error":
        Text.GetError(args[1], out int errorID, out string titel, out string msg);
        Console.WriteLine(errorID + " " + titel + ": " + msg);
        break;
    case "help":
        // args[1] is the help folder and args[2] the topic number, cast to HelpTextID.
        Console.WriteLine("LoadHelpText: " + Text.LoadHelpText((HelpTextID)int.Parse(args[2]), args[1]));
        break;
    case "audiogram":
        // Arguments come in triples of code, format and data, and the test i + 2 < args.Length
        // drops an incomplete final triple. For example, "audiogram 1 200 x" saves one action with
        // code 1.
        for (int i = 1; i + 2 < args.Length; i += 3)
        {
            DataType dataType = new DataType { Code = int.Parse(args[i]), Format = int.Parse(args[i + 1]) };
            ActionStore.Actions.Add(new Action { DataType = dataType, PublicData = Encoding.UTF8.GetBytes(args[i + 2]) });
        }
        // The view model picks up the newest stored action with code 1, or null.
        var session = new AudiogramChartViewModel().LatestAudiogramActionTAudioSession200;
        Console.WriteLine(session == null ? "no audiogram" : session.Code + " " + session.Format + " " + Encoding.UTF8.GetString(session.PublicData));
        break;
}

// The record layout that `json` reads: a 4-byte int, a 2-byte short, then 8 one-byte characters.
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Record
{
    public int Id;
    public short Year;
    /// <summary>
    /// Pack = 1 leaves no padding, so Year starts at byte 4 and this fixed 8-byte inline name
    /// starts at byte 6.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    public string Name;
}
