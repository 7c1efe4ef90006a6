/*
 * Checks the score audit against the sample feed. After a read, the audit finds every game
 * matching. A game whose stored home score is changed to 5 is then offered for deletion: it is
 * kept on No, removed on Yes, and written back as Final 3-1 by the next read.
 */
using System.Windows.Forms;
using Xunit;

namespace dummyReader.Tests
{
    public class AuditTests
    {
        [Fact]
        public void AuditScores_OffersAChangedScoreForDeletion_AndTheNextReadRestoresIt()
        {
            Ui.Run(() =>
            {
                using (Feed feed = new Feed())
                {
                    Ui.ResetDatabase();
                    Ui.WriteSettings("FeedURL=" + feed.URL, "readXBOX=True", "hasSwiss=True");
                    FormMain form = Ui.Open();
                    Assert.EndsWith("Feed read successfully.", Ui.ReadNow(form));
                    Button playPause = Ui.Find<Button>(form, "buttonPlayPause");
                    Button audit = Ui.Find<Button>(form, "buttonAuditScores");
                    // Pausing the countdown is what enables the audit button.
                    playPause.PerformClick();

                    // The shootout Final 2001 checks out too.
                    Assert.Equal(new[] { "All games checkout!" }, Ui.Answering(DialogResult.OK, audit.PerformClick));

                    // The feed still has 3 for this game, so the stored 5 no longer checks out.
                    Ui.Sql("UPDATE score SET hscore = '5' WHERE datafeedID = 1001");
                    string question = "1 games don't check out. Delete them so they can be reread on next read of the feed?";
                    Assert.Equal(new[] { question }, Ui.Answering(DialogResult.No, audit.PerformClick));
                    Assert.Equal("Final 5-1", Ui.Score(1001));
                    Assert.Equal(new[] { question }, Ui.Answering(DialogResult.Yes, audit.PerformClick));
                    Assert.Null(Ui.Score(1001));

                    playPause.PerformClick();
                    Assert.EndsWith("Feed read successfully.", Ui.ReadNow(form));
                    Assert.Equal("Final 3-1", Ui.Score(1001));
                    Assert.Equal("1-0", Ui.ScoreTag(1001, "hrecord"));

                    // PS4 was never read: it is skipped, and XBOX is still audited.
                    playPause.PerformClick();
                    // PS4 is ticked while paused but has never been read, so the same single XBOX
                    // question is expected, with the cursor back to the default afterwards.
                    Ui.Find<CheckBox>(form, "checkBoxReadPS4").Checked = true;
                    Ui.Sql("UPDATE score SET hscore = '5' WHERE datafeedID = 1001");
                    Assert.Equal(new[] { question }, Ui.Answering(DialogResult.No, audit.PerformClick));
                    Assert.Equal(Cursors.Default, form.Cursor);
                }
            });
        }
    }
}
