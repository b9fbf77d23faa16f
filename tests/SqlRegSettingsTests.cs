/*
 * Builds a small SQL Server registry tree for instance TEST. It checks that the settings listing
 * returns only known values, formatted, for that instance, and nothing for an unknown instance.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using Microsoft.Win32;
using NOAH3DataCollector;
using Xunit;

public class SqlRegSettingsTests
{
    [Fact]
    public void ListsTheInstancesSettings()
    {
        // On Mono the registry is file-backed, so a fresh random folder keeps this test's keys
        // apart.
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        const string Root = @"SOFTWARE\Microsoft\Microsoft SQL Server\";
        // This maps the instance name to its folder key MSSQL15.TEST, which the lookup follows.
        Registry.LocalMachine.CreateSubKey(Root + @"Instance Names\SQL").SetValue("TEST", "MSSQL15.TEST");
        Registry.LocalMachine.CreateSubKey(Root + "MSSQL15.TEST").SetValue("SQLDataRoot", "/data");
        RegistryKey server = Registry.LocalMachine.CreateSubKey(Root + @"MSSQL15.TEST\MSSQLServer");
        // LoginMode 2 comes back as MixedAuthentication, while the Unlisted value is left out.
        server.SetValue("LoginMode", 2, RegistryValueKind.DWord);
        server.SetValue("Unlisted", "x");

        Assert.Equal(new[] { "LoginMode = MixedAuthentication", "SQLDataRoot = /data" }, Rows("TEST"));
        Assert.Empty(Rows("OTHER"));
    }

    private static List<string> Rows(string instance)
    {
        List<string> rows = new List<string>();
        foreach (object row in SqlRegSettings.GetSqlRegSettings(new SqlString(instance)))
        {
            SqlRegSettings.FillRegistryRow(row, out string name, out string value);
            rows.Add(name + " = " + value);
        }
        // Sorting makes the comparison independent of the order in which rows are yielded.
        rows.Sort();
        return rows;
    }
}
