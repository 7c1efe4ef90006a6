/*
 * Checks that three menu items each launch xdg-open with either the log file or one of the two
 * URLs, that About shows the product and version, and that Check For Updates reports each state of
 * a local versions list. Recorder scripts placed first on PATH append every launch's arguments to
 * a .called file, which the tests poll until the expected lines appear.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLSoft;
using Xunit;

namespace dummyReader.Tests
{
    public class HelpMenuTests
    {
        [Fact]
        public void HelpMenu_OpensTheLogAndTheMakersPages_AndShowsAbout()
        {
            // Recorder also deletes any .called file left from an earlier run, so the line count
            // below starts from zero.
            string opener = Ui.Recorder("xdg-open");
            Ui.Run(() =>
            {
                Ui.WriteSettings();
                FormMain form = Ui.Open();

                Ui.MenuItem(form, "readTodaysLogToolStripMenuItem").PerformClick();
                Ui.MenuItem(form, "reportABugToolStripMenuItem").PerformClick();
                Ui.MenuItem(form, "contactElrofenLakeToolStripMenuItem").PerformClick();
                // Waits for all three lines, since each click returns before its script has
                // appended its line.
                Ui.WaitFor(() => File.Exists(opener + ".called") && File.ReadAllLines(opener + ".called").Length == 3);
                // Both sides are sorted, so the three targets may arrive in any order and the test
                // does not fix which item opens which one.
                Assert.Equal(new[] { ErrorLog.CurrentLogFile, Utilities.ContactURL, Utilities.SupportURL }.OrderBy(l => l), File.ReadAllLines(opener + ".called").OrderBy(l => l));

                // The About box is modal, so Answering closes it with OK and returns its text, and
                // exactly one box must appear.
                var about = Ui.Answering(DialogResult.OK, Ui.MenuItem(form, "aboutToolStripMenuItem").PerformClick);
                Assert.Equal(Ui.Product + " " + Ui.Version, about.Single());
            });
        }

        [Fact]
        public void CheckForUpdates_ReportsEachStateOfTheVersionsList()
        {
            string installer = Ui.Recorder("installer");
            string list = Path.Combine(Ui.Folder, "versions.txt");
            // The form reads its versions list from this variable, here a local file path; the
            // finally block clears it so later tests start without it.
            Environment.SetEnvironmentVariable("CHECK_FOR_UPDATES_URL", list);
            try
            {
                Ui.Run(() =>
                {
                    string product = Ui.Product;
                    Ui.WriteSettings();
                    // Each line is product|version|installer, and the list is written before Open
                    // so the check made as the form opens already sets the status label.
                    File.WriteAllText(list, string.Format("{0}|{1}|none\n", product, Ui.Version));
                    FormMain form = Ui.Open();
                    ToolStripItem status = form.Controls.OfType<StatusStrip>().Single().Items["toolStripStatusLabel1"];
                    ToolStripItem check = Ui.MenuItem(form, "checkForUpdatesToolStripMenuItem");
                    Assert.Equal(product + " is up-to-date", status.Text);

                    // The Other line comes first, so the lookup must match by product name; 99.0.0
                    // is above the running version, and the third field is the recorder the status
                    // click then runs.
                    File.WriteAllText(list, string.Format("Other|1.0.0|none\n{0}|99.0.0|{1}\n", product, installer));
                    Assert.Equal(new[] { "An update is available for " + product }, Ui.Answering(DialogResult.OK, check.PerformClick));
                    Assert.Equal("An update is available for " + product, status.Text);
                    // Clicking the status label after an update is found launches the installer
                    // named in the list, seen when installer.called appears.
                    status.PerformClick();
                    Ui.WaitFor(() => File.Exists(installer + ".called"));

                    // Without a line for this product, the check reports the product as missing
                    // rather than as up-to-date.
                    File.WriteAllText(list, "Other|1.0.0|none\n");
                    Assert.Equal(new[] { product + " is not in the Check For Updates database" }, Ui.Answering(DialogResult.OK, check.PerformClick));

                    File.WriteAllText(list, string.Format("{0}|{1}|none\n", product, Ui.Version));
                    Assert.Equal(new[] { product + " is up-to-date" }, Ui.Answering(DialogResult.OK, check.PerformClick));
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("CHECK_FOR_UPDATES_URL", null);
            }
        }
    }
}
