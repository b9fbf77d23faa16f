/*
 * Exposes a SQL CLR table-valued function that returns one SQL Server instance's registry settings
 * as name/value rows. GetSqlRegSettings asks GetInstanceRootKey to map the instance name to its
 * registry key and gather the listed values from that key and every subkey into a Hashtable. SQL
 * Server then calls FillRegistryRow once per entry to fill the two columns.
 */
using Microsoft.SqlServer.Server;
using Microsoft.Win32;
using System.Collections;
using System.Data.SqlTypes;

namespace NOAH3DataCollector
{
    public sealed class SqlRegSettings
    {
        public enum LoginModes
        {
            /// <summary>
            /// The numbers are fixed at 1 and 2, so compare by number rather than by name.
            /// </summary>
            NtAuthentication = 1,
            MixedAuthentication = 2
        }
        /// <summary>
        /// These are the value names looked up under a server instance's registry key; the order
        /// here is the order they are listed in.
        /// </summary>
        private static readonly string[] REGISTRY_VALUES = new string[]
		{
			"SqlProgramDir",
			"Platform",
			"SpecialVersion",
			"CurrentVersion",
			"LoginMode",
			"SqlPath",
			"GameVersion",
			"BackupDir",
			"ErrorLogSize",
			"DefaultData",
			"DefaultLog",
			"SqlProgramDir",
			"clientDir",
			"SqlGroup",
			"SQLDataRoot"
		};
        /// <summary>
        /// The private constructor keeps callers from creating instances, so every member is
        /// reached through the type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private SqlRegSettings()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [SqlFunction(FillRowMethodName = "FillRegistryRow", TableDefinition = "RegistryValueName nvarchar(256), RegistryValue nvarchar(max)")]
        public static IEnumerable GetSqlRegSettings(SqlString instanceName)
        {
            RegistryKey instanceRoot;
            Hashtable registryValues = new Hashtable();
            // Values are copied into the table before the next line closes the root key; an
            // unknown instance name leaves the table empty and the root null, which gives zero
            // rows.
            GetInstanceRootKey(instanceName.Value, out instanceRoot, ref registryValues);
            instanceRoot?.Close();
            return registryValues;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void GetInstanceRootKey(string instanceName, out RegistryKey instanceRoot, ref Hashtable registryValues)
        {
            // C# requires an out parameter to be assigned on every return path.
            instanceRoot = null;
            string instanceId;
            using (RegistryKey instanceNames = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL"))
            {
                instanceId = instanceNames?.GetValue(instanceName) as string;
            }
            if (instanceId == null)
            {
                return;
            }
            instanceRoot = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\" + instanceId);
            // The queue walks the instance key and its subkeys breadth-first, root first, so each
            // level is read after all shallower ones.
            Queue keys = new Queue();
            keys.Enqueue(instanceRoot);
            while (keys.Count > 0)
            {
                RegistryKey key = (RegistryKey)keys.Dequeue();
                foreach (string valueName in REGISTRY_VALUES)
                {
                    object value = key.GetValue(valueName);
                    if (value != null)
                    {
                        // The indexer replaces any earlier entry, so when a name appears in
                        // several keys the last key read wins; the repeated SqlProgramDir in the
                        // list just rewrites the same entry.
                        registryValues[valueName] = value;
                    }
                }
                foreach (string subKeyName in key.GetSubKeyNames())
                {
                    keys.Enqueue(key.OpenSubKey(subKeyName));
                }
                // The root stays open because GetSqlRegSettings closes it; each subkey is closed
                // once its values and child names are read.
                if (key != instanceRoot)
                {
                    key.Close();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FillRegistryRow(object obj, out string registryValueName, out string registryValue)
        {
            // Each obj is one entry of the Hashtable returned by GetSqlRegSettings, since
            // enumerating a Hashtable yields DictionaryEntry items.
            DictionaryEntry row = (DictionaryEntry)obj;
            registryValueName = (string)row.Key;
            // LoginMode's boxed integer is unboxed to LoginModes so it prints by name, e.g. 2
            // becomes "MixedAuthentication", while a number with no member prints as its digits.
            registryValue = registryValueName == "LoginMode" ? ((LoginModes)row.Value).ToString() : row.Value.ToString();
        }

        
    }
}
