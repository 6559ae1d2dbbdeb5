using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using InvInd;
using Mono.Data.Sqlite;
using Xunit;

// The tests change the current folder and SQL_DATA_DIR, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NyKode.Tests
{
    /// <summary>
    /// The README's setup: a database made from NyKode.sql with sqlite3 in a new SQL_DATA_DIR, and
    /// each part started from its own output folder.
    /// </summary>
    static class Data
    {
        static readonly string Output = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string Project = Path.GetFullPath(Path.Combine(Output, "..", "..", ".."));
        public static readonly string Root = Path.GetFullPath(Path.Combine(Project, "..", ".."));

        public static void NewDatabase()
        {
            string dir = Path.Combine(Path.GetTempPath(), "nykode-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("SQL_DATA_DIR", dir);
            Sqlite3("NyKode.sql");
        }

        /// <summary>The database as the README's setup fills it.</summary>
        public static void Filled()
        {
            NewDatabase();
            RunMain("KpoToDatabase", "src/KpoToDatabase");
            RunMain("NandaToDatabase", "src/NandaToDatabase");
            Sqlite3("NyKodeKlasser.sql");
        }

        static void Sqlite3(string sqlFile)
        {
            ProcessStartInfo start = new ProcessStartInfo("sqlite3", "-bail " + Path.Combine(Environment.GetEnvironmentVariable("SQL_DATA_DIR"), "NyKode.mdf"));
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            using (Process sqlite3 = Process.Start(start))
            {
                sqlite3.StandardInput.Write(File.ReadAllText(Path.Combine(Root, sqlFile)));
                sqlite3.StandardInput.Close();
                sqlite3.WaitForExit();
                Assert.Equal(0, sqlite3.ExitCode);
            }
        }

        /// <summary>Makes the output folder of the project in folder the current folder.</summary>
        public static void StartIn(string folder)
        {
            string start = Path.Combine(Root, folder) + Output.Substring(Project.Length);
            Directory.CreateDirectory(start);
            Directory.SetCurrentDirectory(start);
        }

        /// <summary>The index as the program builds it, started in its output folder.</summary>
        public static InvertedIndex Index()
        {
            StartIn("src/OverallDesign");
            InvertedIndex invInd = new InvertedIndex();
            invInd.extractTerms();
            invInd.extractTermsNIC();
            return invInd;
        }

        public static void RunMain(string name, string folder, params string[] args)
        {
            StartIn(folder);
            Assembly.Load(name).GetType(name + ".Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(null, new object[] { args });
        }

        /// <summary>Each row of the query, its columns joined by '|'.</summary>
        public static List<string> Query(string sql)
        {
            List<string> rows = new List<string>();
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(Environment.GetEnvironmentVariable("SQL_DATA_DIR"), "NyKode.mdf")))
            {
                connection.Open();
                using (SqliteDataReader reader = new SqliteCommand(sql, connection).ExecuteReader())
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(string.Join("|", values));
                    }
            }
            return rows;
        }
    }
}
