/*
 * Checks how the main form starts from a saved settings file and the local database, and what it
 * saves on exit. Each test writes the settings, and where it needs them the content groups, before
 * Ui.Open, since the form reads both while loading. The asserts then read controls, the settings
 * file, the agent_status row and the day's log.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLSoft;
using Xunit;

namespace dummyReader.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_FillsTheFormFromTheSavedSettings()
        {
            Ui.Run(() =>
            {
                Ui.ResetDatabase("North Hub", "South Hub");
                // Keys left out keep WriteSettings' defaults, so readXBOX stays False and the
                // MySQL server and database come from there. The trailing | in roundNames ends the
                // third name.
                Ui.WriteSettings("clockInterval=7", "eventID=ev-42", "readPS4=True", "readMatchStats=True", "useSeatAsTeamCode=True",
                    "hasSwiss=True", "roundNames=Quarterfinals|Semifinals|Final|", "FlowURL=http://127.0.0.1:1/flow", "contentGroup=South Hub", "enabled=False");

                FormMain form = Ui.Open();

                // clockInterval counts minutes: 7 shows as the countdown 7:00 and as the value 7
                // in the interval control.
                Assert.Equal("7:00", Ui.Find<TextBox>(form, "textBoxClock").Text);
                Assert.Equal(7, Ui.Find<NumericUpDown>(form, "numericUpDownDatafeedInterval").Value);
                Assert.Equal("ev-42", Ui.Find<TextBox>(form, "textBoxEventID").Text);
                Assert.False(Ui.Find<CheckBox>(form, "checkBoxReadXBOX").Checked);
                Assert.True(Ui.Find<CheckBox>(form, "checkBoxReadPS4").Checked);
                Assert.True(Ui.Find<CheckBox>(form, "checkBoxReadMatchStats").Checked);
                Assert.True(Ui.Find<CheckBox>(form, "checkBoxUseSeatAsTeamCode").Checked);
                Assert.True(Ui.Find<CheckBox>(form, "checkBoxHasSwiss").Checked);
                Assert.Equal("127.0.0.1", Ui.Find<TextBox>(form, "textBoxMysqlServer").Text);
                Assert.Equal("chameleon", Ui.Find<TextBox>(form, "textBoxMysqlDatabase").Text);
                Assert.Equal("http://127.0.0.1:1/flow", Ui.Find<TextBox>(form, "textBoxFlowURL").Text);
                DataGridView grid = Ui.Find<DataGridView>(form, "gridRoundNames");
                // The grid keeps 32 rows whatever the saved list holds, and column 1 carries the
                // names, so only the first four rows are compared.
                Assert.Equal(32, grid.Rows.Count);
                Assert.Equal(new[] { "Quarterfinals", "Semifinals", "Final", "" }, Enumerable.Range(0, 4).Select(j => (string)grid[1, j].Value));

                // The DB light is green: the content groups are listed and the saved one chosen.
                ComboBox groups = Ui.Find<ComboBox>(form, "comboBoxContentGroup");
                Assert.True(groups.Enabled);
                // Global comes first, then the hubs in the order ResetDatabase inserted them.
                Assert.Equal(new[] { "Global", "North Hub", "South Hub" }, groups.Items.Cast<string>());
                Assert.Equal("South Hub", groups.Text);
                // enabled=False shows up as Datafeed Inactive in the Sports row of agent_status.
                Assert.Equal("Datafeed Inactive", Ui.Scalar("SELECT message FROM agent_status WHERE module='Sports'"));
                Assert.Contains("Application Launched", File.ReadAllText(ErrorLog.CurrentLogFile));

            });
        }

        [Fact]
        public void Exit_SavesTheSettingsAndRoundNames()
        {
            Ui.Run(() =>
            {
                // Emptying agent_status first means the row read at the end comes from this run.
                Ui.ResetDatabase();
                Ui.WriteSettings("roundNames=Quarterfinals|Semifinals|Final|");
                FormMain form = Ui.Open();

                // A new interval restarts the countdown and is saved at once.
                Ui.Find<NumericUpDown>(form, "numericUpDownDatafeedInterval").Value = 9;
                Assert.Equal("9:00", Ui.Find<TextBox>(form, "textBoxClock").Text);
                Assert.Equal("9", Ui.ReadSettings()["clockInterval"]);

                Ui.Find<TextBox>(form, "textBoxEventID").Text = "ev-7";
                Ui.Find<CheckBox>(form, "checkBoxReadPS4").Checked = true;
                Ui.Find<CheckBox>(form, "checkBoxHasSwiss").Checked = true;
                // Row 3 was the empty slot after Final, so this adds a fourth name.
                Ui.Find<DataGridView>(form, "gridRoundNames")[1, 3].Value = "Grand Final";
                // Exit closes and disposes the form, and the saved values are read only after
                // that.
                Ui.MenuItem(form, "exitToolStripMenuItem").PerformClick();

                Assert.True(form.IsDisposed);
                var saved = Ui.ReadSettings();
                // All 32 rows are saved, each followed by |: the four names give four separators
                // and the 28 empty rows add one each, 32 in all.
                Assert.Equal("Quarterfinals|Semifinals|Final|Grand Final|" + new string('|', 28), saved["roundNames"]);
                Assert.Equal("ev-7", saved["eventID"]);
                Assert.Equal("True", saved["readPS4"]);
                Assert.Equal("True", saved["hasSwiss"]);
                Assert.Equal("Application Closed", Ui.Scalar("SELECT message FROM agent_status WHERE module='Sports'"));
            });
        }

        [Fact]
        public void Start_WithAWrongPassword_ShowsTheRedLight()
        {
            Ui.Run(() =>
            {
                // Only the password is wrong; the other settings keep the defaults that work, so
                // the login is the one step that fails.
                Ui.WriteSettings("MySQLPassword=wrong");

                FormMain form = Ui.Open();

                // Without a connection, the content groups stay disabled and so does Read Now,
                // which is what the red DB light means here.
                Assert.False(Ui.Find<ComboBox>(form, "comboBoxContentGroup").Enabled);
                Assert.False(Ui.Find<Button>(form, "buttonReadNow").Enabled);
            });
        }
    }
}
