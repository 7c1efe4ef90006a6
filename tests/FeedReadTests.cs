/*
 * Runs whole read passes of the form against a served copy of the sample feed and checks the rows
 * they leave in the database. The cases cover a first read of leagues, teams, scores and their
 * tags, and a second pass after feed files change. They also cover a feed that cannot be reached
 * or is missing single matches, a content group owning the created league, and the play and pause
 * button's countdown and heartbeat.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace dummyReader.Tests
{
    public class FeedReadTests
    {
        [Fact]
        public void ReadNow_WritesTheLeagueTeamsAndScoresOfTheFeed()
        {
            Ui.Run(() =>
            {
                using (Feed feed = new Feed())
                {
                    Ui.ResetDatabase();
                    // With these round names, bracket match 2001 is tagged Semifinals, while Swiss
                    // match 1001 keeps Swiss Round 1.
                    Ui.WriteSettings("FeedURL=" + feed.URL, "readXBOX=True", "hasSwiss=True", "roundNames=Semifinals|Final|");
                    FormMain form = Ui.Open();

                    Assert.EndsWith("Feed read successfully.", Ui.ReadNow(form));

                    // No content group is set here, so the created league is expected to have no
                    // hub.
                    Assert.Equal(DBNull.Value, Ui.Scalar("SELECT hubID FROM league WHERE code = 'XBOX'"));
                    Assert.Equal(4L, Ui.Scalar("SELECT COUNT(*) FROM team"));
                    // With useSeatAsTeamCode off, the team code comes from the feed rather than
                    // the seat; compare C1 in AChosenContentGroup_OwnsTheCreatedLeague.
                    Assert.Equal("US", Ui.Scalar("SELECT code FROM team WHERE datafeedID = 101"));
                    Assert.Equal("Dash", Ui.TeamTag(104, "name"));
                    Assert.Equal("B2", Ui.TeamTag(104, "seat"));
                    Assert.Equal("XBOX", Ui.TeamTag(104, "console"));
                    Assert.Equal("Red Wolves", Ui.TeamTag(101, "teamName"));

                    // Six scores are stored: 2003 has none, while 1003 is stored as Pregame 0-0.
                    Assert.Equal(6L, Ui.Scalar("SELECT COUNT(*) FROM score"));
                    Assert.Equal("Final 3-1", Ui.Score(1001));
                    Assert.Equal("Swiss Round 1", Ui.ScoreTag(1001, "roundName"));
                    Assert.Equal("1-0", Ui.ScoreTag(1001, "hrecord"));
                    Assert.Equal("0-1", Ui.ScoreTag(1001, "vrecord"));
                    Assert.Equal("2-1", Ui.ScoreTag(1001, "game1"));
                    Assert.Equal("Pregame 0-0", Ui.Score(1003));
                    // A shootout keeps its regular score, with the bracketed 1 and 0 marking the
                    // shootout winner; the 4-3 shootout score goes to the pk tag.
                    Assert.Equal("Final 1(1)-1(0)", Ui.Score(2001));
                    Assert.Equal("Semifinals", Ui.ScoreTag(2001, "roundName"));
                    Assert.Equal("4-3", Ui.ScoreTag(2001, "pk"));
                    Assert.Equal("2-0", Ui.ScoreTag(2001, "hrecord"));
                    Assert.Equal("1-1", Ui.ScoreTag(2001, "vrecord"));
                    Assert.Null(Ui.Score(2003));
                    // Match statistics such as hshots are written only with readMatchStats on, as
                    // in the next test.
                    Assert.Equal(0L, Ui.Scalar("SELECT COUNT(*) FROM score_tag WHERE `key` = 'hshots'"));

                    Assert.Equal("W", Ui.TeamTag(101, "WL"));
                    Assert.Equal("4", Ui.TeamTag(101, "GF"));
                    Assert.Equal("2", Ui.TeamTag(101, "GA"));
                    Assert.Equal("2", Ui.TeamTag(101, "GP"));
                    // GFA is goals for per game played, to two decimals: 4 / 2 = 2.00.
                    Assert.Equal("2.00", Ui.TeamTag(101, "GFA"));
                    Assert.Equal("2", Ui.TeamTag(101, "wins"));
                    Assert.Equal("0", Ui.TeamTag(101, "losses"));
                    Assert.Equal("False", Ui.TeamTag(101, "out"));
                    Assert.Equal("3", Ui.TeamTag(101, "MB"));
                    // Team 104, with one loss, is expected to be marked out.
                    Assert.Equal("True", Ui.TeamTag(104, "out"));
                    Assert.Equal("1", Ui.TeamTag(104, "losses"));
                }
            });
        }

        [Fact]
        public void SecondPass_UpdatesAMatchTurnedFinal_AndDeletesAMatchGoneFromTheFeed()
        {
            Ui.Run(() =>
            {
                using (Feed feed = new Feed())
                {
                    Ui.ResetDatabase();
                    Ui.WriteSettings("FeedURL=" + feed.URL, "readXBOX=True", "hasSwiss=True", "readMatchStats=True");
                    FormMain form = Ui.Open();
                    Assert.EndsWith("Feed read successfully.", Ui.ReadNow(form));
                    Assert.Equal("57", Ui.ScoreTag(1001, "hpossession"));
                    Assert.Equal("43", Ui.ScoreTag(1001, "vpossession"));
                    Assert.Equal("15", Ui.ScoreTag(1001, "hshots"));

                    // 1003 is played like 1001, with 104 in place of 102; 2002 leaves the brackets.
                    feed.Write("sample/matches/1003", feed.Read("sample/matches/1001").Replace("\"player_two_id\": 102", "\"player_two_id\": 104"));
                    // The bracket file now lists only 2001 and 2003, so 2002 is gone from the
                    // feed.
                    feed.Write("sample/brackets/xbox", "{\"rounds\": [{\"matches\": [{\"id\": 2001}]}, {\"matches\": [{\"id\": 2003}]}]}");
                    // The ID is taken before the pass so the check below can confirm that the
                    // deleted score's tags went with it.
                    int deleted = (int)Ui.Scalar("SELECT ID FROM score WHERE datafeedID = 2002");

                    Assert.EndsWith("Feed read successfully.", Ui.ReadNow(form));

                    Assert.Equal("Final 3-1", Ui.Score(1003));
                    Assert.Equal("2-0", Ui.ScoreTag(1003, "hrecord"));
                    Assert.Equal("1-1", Ui.ScoreTag(1003, "vrecord"));
                    Assert.Equal("57", Ui.ScoreTag(1003, "hpossession"));
                    Assert.Null(Ui.Score(2002));
                    Assert.Equal(0L, Ui.Scalar("SELECT COUNT(*) FROM score_tag WHERE scoreID = " + deleted));
                    // Six scores minus the deleted 2002 leaves five.
                    Assert.Equal(5L, Ui.Scalar("SELECT COUNT(*) FROM score"));

                    // 101 won the shootout of 2001, stored as "1(1)" against "1(0)".
                    Assert.Equal("WW", Ui.TeamTag(101, "WL"));
                    Assert.Equal("3", Ui.TeamTag(101, "wins"));
                    Assert.Equal("0", Ui.TeamTag(101, "losses"));
                    Assert.Equal("7", Ui.TeamTag(101, "GF"));
                    // After the third game, GFA is 7 / 3 = 2.333, rounded to 2.33.
                    Assert.Equal("2.33", Ui.TeamTag(101, "GFA"));
                    Assert.Equal("False", Ui.TeamTag(101, "out"));
                    // The copied 3-1 game is 104's second loss.
                    Assert.Equal("WL", Ui.TeamTag(104, "WL"));
                    Assert.Equal("2", Ui.TeamTag(104, "losses"));
                    Assert.Equal("4", Ui.TeamTag(104, "GA"));
                }
            });
        }

        [Fact]
        public void AnUnreachableFeed_ShowsTheError_AndTheNextPassStillRuns()
        {
            Ui.Run(() =>
            {
                using (Feed feed = new Feed())
                {
                    Ui.ResetDatabase();
                    Ui.WriteSettings("FeedURL=" + feed.URL, "readXBOX=True", "hasSwiss=True");
                    // The feed is stopped before the form opens, so the first pass cannot download
                    // anything and writes no teams.
                    feed.Stop();
                    FormMain form = Ui.Open();

                    Assert.DoesNotContain("Feed read successfully.", Ui.ReadNow(form));
                    Assert.Equal(0L, Ui.Scalar("SELECT COUNT(*) FROM team"));

                    // A Swiss and a bracket match that can't be downloaded are skipped, not
                    // written with the previous match's data.
                    feed.Start();
                    // The two files are kept in memory and then deleted, so their requests get 404
                    // while the rest of the feed is still served.
                    string swiss = feed.Read("sample/matches/1002"), bracket = feed.Read("sample/matches/2002");
                    File.Delete(Path.Combine(feed.Root, "sample/matches/1002"));
                    File.Delete(Path.Combine(feed.Root, "sample/matches/2002"));
                    Assert.DoesNotContain("Feed read successfully.", Ui.ReadNow(form));
                    // The teams are still written, though the pass reports no success.
                    Assert.Equal(4L, Ui.Scalar("SELECT COUNT(*) FROM team"));
                    Assert.Equal("Final 3-1", Ui.Score(1001));
                    Assert.Null(Ui.Score(1002));
                    Assert.Null(Ui.Score(2002));

                    feed.Write("sample/matches/1002", swiss);
                    feed.Write("sample/matches/2002", bracket);
                    // With both files back, the pass succeeds and writes both matches.
                    Assert.EndsWith("Feed read successfully.", Ui.ReadNow(form));
                    Assert.Equal("Final 0-2", Ui.Score(1002));
                    Assert.Equal("Pregame 0-0", Ui.Score(2002));

                    // Stopping again makes the next pass fail too, showing that an earlier failed
                    // pass doesn't stop later ones from running.
                    feed.Stop();
                    Assert.DoesNotContain("Feed read successfully.", Ui.ReadNow(form));
                }
            });
        }

        [Fact]
        public void AChosenContentGroup_OwnsTheCreatedLeague()
        {
            Ui.Run(() =>
            {
                using (Feed feed = new Feed())
                {
                    Ui.ResetDatabase("North Hub", "South Hub");
                    // Another content group holds a league with the same code.
                    Ui.Sql("INSERT INTO league (code, name, hubID) SELECT 'PS4', 'PS4', ID FROM sr_users_hub WHERE hub_name = 'North Hub'");
                    Ui.WriteSettings("FeedURL=" + feed.URL, "readPS4=True", "contentGroup=South Hub", "useSeatAsTeamCode=True");
                    FormMain form = Ui.Open();

                    Assert.EndsWith("Feed read successfully.", Ui.ReadNow(form));

                    // The league of bracket match 4001 is expected to belong to South Hub.
                    Assert.Equal(Ui.Scalar("SELECT ID FROM sr_users_hub WHERE hub_name = 'South Hub'"), Ui.Scalar("SELECT L.hubID FROM league L JOIN score S ON S.leagueID = L.ID WHERE S.datafeedID = 4001"));
                    // With useSeatAsTeamCode on, team 201's code is its seat, C1.
                    Assert.Equal("C1", Ui.Scalar("SELECT code FROM team WHERE datafeedID = 201"));
                    // Has Swiss Rounds is off: only the brackets are read.
                    Assert.Null(Ui.Score(3001));
                    Assert.Equal("Pregame 0-0", Ui.Score(4001));
                }
            });
        }

        [Fact]
        public void PlayPause_StopsAndStartsTheCountdown()
        {
            Ui.Run(() =>
            {
                Ui.ResetDatabase();
                // enabled=True starts the form with the countdown running, so the first click
                // pauses it.
                Ui.WriteSettings("enabled=True");
                FormMain form = Ui.Open();
                Button playPause = Ui.Find<Button>(form, "buttonPlayPause");
                TextBox clock = Ui.Find<TextBox>(form, "textBoxClock");

                playPause.PerformClick();
                string paused = clock.Text;
                // 1.5 seconds is long enough for a running countdown to change the clock text, as
                // the check after the second click expects.
                Pump(1.5);
                Assert.Equal(paused, clock.Text);
                Assert.False(Ui.Find<Button>(form, "buttonReadNow").Enabled);
                Assert.True(Ui.Find<Button>(form, "buttonAuditScores").Enabled);
                // Pausing is reported as an inactive heartbeat, and resuming as an active one.
                Assert.Equal("Datafeed Inactive", Ui.Scalar("SELECT message FROM agent_status"));

                playPause.PerformClick();
                Pump(1.5);
                Assert.NotEqual(paused, clock.Text);
                Assert.True(Ui.Find<Button>(form, "buttonReadNow").Enabled);
                Assert.False(Ui.Find<Button>(form, "buttonAuditScores").Enabled);
                Assert.Equal("Datafeed Active", Ui.Scalar("SELECT message FROM agent_status"));
            });
        }

        private static void Pump(double seconds)
        {
            // The deadline is fixed before waiting starts, so the wait ends once the given seconds
            // have passed since the call.
            DateTime until = DateTime.Now.AddSeconds(seconds);
            Ui.WaitFor(() => DateTime.Now > until);
        }
    }
}
