using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dummyReader.Tests
{
    /// <summary>
    /// Drives the real FormMain as a user does, on one UI thread, against the local MariaDB that
    /// README sets up. Settings and logs go to a folder of the tests' own.
    /// </summary>
    static class Ui
    {
        public const string ConnectionString = "server=127.0.0.1;database=chameleon;user id=dummyreader;password=dummyreader";
        /// <summary>
        /// The program's name and version, as Application gives them to FormMain.
        /// </summary>
        public static readonly string Product = typeof(FormMain).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
        public static readonly string Version = typeof(FormMain).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
        /// <summary>
        /// The tests' own folder: settings, logs, recorders and versions list.
        /// </summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "dummyReader.Tests");
        private static readonly BlockingCollection<Action> m_queue = new BlockingCollection<Action>();

        static Ui()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            Thread thread = new Thread(() => { foreach (Action a in m_queue.GetConsumingEnumerable()) a(); });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Runs the test body on the UI thread and rethrows what it threw.
        /// </summary>
        public static void Run(Action body)
        {
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            m_queue.Add(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    f.Close();
                done.Set();
            });
            done.WaitOne();
            if (error != null)
                throw new Exception(error.Message, error);
        }

        /// <summary>
        /// Writes the settings file: the lines given, and the local database and defaults for the
        /// rest.
        /// </summary>
        public static void WriteSettings(params string[] lines)
        {
            Dictionary<string, string> settings = new Dictionary<string, string>
            {
                { "clockInterval", "5" }, { "eventID", "sample" }, { "readXBOX", "False" }, { "readPS4", "False" },
                { "readMatchStats", "False" }, { "useSeatAsTeamCode", "False" }, { "hasSwiss", "False" },
                { "roundNames", "" }, { "MySQLServer", "127.0.0.1" }, { "DatabaseName", "chameleon" },
                { "MySQLUserid", "dummyreader" }, { "MySQLPassword", "dummyreader" }, { "MySQLPort", "3306" },
                { "FlowURL", "" }, { "FeedURL", "" }, { "contentGroup", "Global" }, { "enabled", "True" }
            };
            foreach (string line in lines)
                settings[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            Directory.CreateDirectory(Path.GetDirectoryName(Globals.PreferencesFile));
            File.WriteAllLines(Globals.PreferencesFile, settings.Select(kv => kv.Key + "=" + kv.Value));
        }

        public static Dictionary<string, string> ReadSettings()
        {
            return File.ReadAllLines(Globals.PreferencesFile).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
        }

        /// <summary>
        /// Shows the form and waits until the loading panel hides.
        /// </summary>
        public static FormMain Open()
        {
            FormMain form = new FormMain();
            form.Show();
            WaitFor(() => !Find<Panel>(form, "panelLoading").Visible);
            return form;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Clicks Read Now and waits for the pass to end; returns the status text.
        /// </summary>
        public static string ReadNow(FormMain form)
        {
            Button button = Find<Button>(form, "buttonReadNow");
            Assert.True(button.Enabled);
            button.PerformClick();
            WaitFor(() => button.Enabled);
            return Find<TextBox>(form, "textBoxStatus").Text;
        }

        public static ToolStripItem MenuItem(Form form, string name)
        {
            return form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Name == name);
        }

        public static void WaitFor(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                if (DateTime.Now > until)
                    throw new TimeoutException("The form did not get there in time.");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs the action, answering each message box it shows; returns their texts.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            List<string> texts = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 50;
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None).ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>
        /// Puts a script of this name first on PATH that records each call's arguments in
        /// name.called; returns the script's path.
        /// </summary>
        public static string Recorder(string name)
        {
            string dir = Path.Combine(Folder, "bin");
            string script = Path.Combine(dir, name);
            Directory.CreateDirectory(dir);
            File.WriteAllText(script, "#!/bin/sh\necho \"$@\" >> \"$0.called\"\n");
            Process.Start("chmod", "+x " + script).WaitForExit();
            File.Delete(script + ".called");
            string path = Environment.GetEnvironmentVariable("PATH");
            if (!path.StartsWith(dir))
                Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            return script;
        }

        public static object Scalar(string sql)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            using (MySqlCommand cmd = new MySqlCommand(sql, conn))
            {
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        public static string TeamTag(int player, string key)
        {
            return (string)Scalar(string.Format("SELECT G.value FROM team_tag G JOIN team T ON G.teamID = T.ID WHERE T.datafeedID = {0} AND G.key = '{1}'", player, key));
        }

        /// <summary>
        /// "gamestate h-v" of the match's score.
        /// </summary>
        public static string Score(int match)
        {
            return (string)Scalar(string.Format("SELECT CONCAT(gamestate, ' ', hscore, '-', vscore) FROM score WHERE datafeedID = {0}", match));
        }

        public static string ScoreTag(int match, string key)
        {
            return (string)Scalar(string.Format("SELECT G.value FROM score_tag G JOIN score S ON G.scoreID = S.ID WHERE S.datafeedID = {0} AND G.key = '{1}'", match, key));
        }

        public static void Sql(string sql)
        {
            Scalar(sql);
        }

        /// <summary>
        /// Empties the tables and adds the given content groups.
        /// </summary>
        public static void ResetDatabase(params string[] hubs)
        {
            Sql("DELETE FROM score; DELETE FROM team; DELETE FROM league; DELETE FROM sr_users_hub; DELETE FROM agent_status; DELETE FROM source");
            foreach (string hub in hubs)
                Sql(string.Format("INSERT INTO sr_users_hub (hub_name) VALUES ('{0}')", hub));
        }
    }
}
