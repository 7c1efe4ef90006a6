/*
 * Tests the database and Flow settings on the form's third tab. A failed connection keeps the
 * content group list and Read Now disabled but still saves the typed password. A good connection
 * fills the list with Global ahead of the two hubs, keeps the chosen group, and writes a Sports
 * heartbeat and a source row. The Flow URL button fills the server and database from the
 * DBLocation and DBName of a preferences JSON, or leaves them as they were.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace dummyReader.Tests
{
    public class ChameleonTests
    {
        [Fact]
        public void TestConnection_ListsTheContentGroups_OrShowsTheRedLight()
        {
            Ui.Run(() =>
            {
                Ui.ResetDatabase("North Hub", "South Hub");
                Ui.WriteSettings();
                FormMain form = Ui.Open();
                Ui.Find<TabControl>(form, "tabControl").SelectedIndex = 2;
                ComboBox groups = Ui.Find<ComboBox>(form, "comboBoxContentGroup");
                TextBox password = Ui.Find<TextBox>(form, "textBoxMysqlPassword");
                Button test = Ui.Find<Button>(form, "buttonTestDBConnect");
                groups.Text = "North Hub";
                // Emptying these tables means the later counts see only rows written by the
                // successful test connection.
                Ui.Sql("DELETE FROM agent_status; DELETE FROM source");

                password.Text = "wrong";
                Assert.Equal(new[] { "Could not connect to database." }, Ui.Answering(DialogResult.OK, test.PerformClick));
                Assert.False(groups.Enabled);
                Assert.False(Ui.Find<Button>(form, "buttonReadNow").Enabled);
                // The password is saved even though the connection failed.
                Assert.Equal("wrong", Ui.ReadSettings()["MySQLPassword"]);

                password.Text = "dummyreader";
                Assert.Equal(new[] { "Successful connection to database." }, Ui.Answering(DialogResult.OK, test.PerformClick));
                Assert.True(groups.Enabled);
                Assert.Equal(new[] { "Global", "North Hub", "South Hub" }, groups.Items.Cast<string>());
                // The group typed before connecting survives the refill of the list.
                Assert.Equal("North Hub", groups.Text);
                Assert.Equal("Datafeed Active", Ui.Scalar("SELECT message FROM agent_status WHERE module = 'Sports'"));
                Assert.Equal(1L, Ui.Scalar("SELECT COUNT(*) FROM source WHERE name = 'Sample Publisher' AND code = 'DRASANEX'"));
                Assert.Equal("dummyreader", Ui.ReadSettings()["MySQLPassword"]);
            });
        }

        [Fact]
        public void GetDBInfoFromFlowURL_FillsServerAndDatabase_OrSaysItCouldNot()
        {
            Ui.Run(() =>
            {
                using (Feed feed = new Feed())
                {
                    Ui.ResetDatabase();
                    feed.Write("preferences", "{\"DBLocation\": \"127.0.0.1\", \"DBName\": \"chameleon\"}");
                    // A starting database name of nothere makes it visible that a failed fetch
                    // changes nothing.
                    Ui.WriteSettings("MySQLServer=localhost", "DatabaseName=nothere");
                    FormMain form = Ui.Open();
                    Ui.Find<TabControl>(form, "tabControl").SelectedIndex = 2;
                    TextBox flowURL = Ui.Find<TextBox>(form, "textBoxFlowURL");
                    Button getInfo = Ui.Find<Button>(form, "buttonURL");
                    Assert.False(Ui.Find<ComboBox>(form, "comboBoxContentGroup").Enabled);

                    // An empty URL yields no preferences, so nothing is filled in.
                    flowURL.Text = string.Empty;
                    Assert.Equal(new[] { "Couldn't get attributes from that url" }, Ui.Answering(DialogResult.OK, getInfo.PerformClick));
                    Assert.Equal("nothere", Ui.Find<TextBox>(form, "textBoxMysqlDatabase").Text);

                    flowURL.Text = feed.URL + "/preferences";
                    // The filled-in server and database are connected to straight away, which also
                    // enables the content group list, and the Flow URL is saved.
                    Assert.Equal(new[] { "Successful connection to database." }, Ui.Answering(DialogResult.OK, getInfo.PerformClick));
                    Assert.Equal("127.0.0.1", Ui.Find<TextBox>(form, "textBoxMysqlServer").Text);
                    Assert.Equal("chameleon", Ui.Find<TextBox>(form, "textBoxMysqlDatabase").Text);
                    Assert.True(Ui.Find<ComboBox>(form, "comboBoxContentGroup").Enabled);
                    Assert.Equal(feed.URL + "/preferences", Ui.ReadSettings()["FlowURL"]);
                }
            });
        }
    }
}
