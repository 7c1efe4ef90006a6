using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Threading;
using BLSoft;

namespace dummyReader
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only builds the controls and wires their handlers; preferences, connections and the
        /// round grid are set up afterward in FormMain_Load.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Startup order matters here: preferences are read first, then the controls are filled
        /// from Globals with their change handlers muted, and only then is the background load
        /// started, because its completion handler reads Globals.enabled and Globals.contentGroup
        /// to decide the initial state of the form.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Hands the log helper a cutoff of now minus 30 days before the launch entry is
            // recorded.
            ErrorLog.FlushOldLogs(DateTime.Now.AddDays(-30.0));
            ErrorLog.Log("Application Launched");
            // Appends the product name to the existing About caption, so "About" becomes "About
            // <product name>...".
            aboutToolStripMenuItem.Text += string.Format(" {0}...", Application.ProductName);

            // Must run before the controls below are filled, since every value copied into them
            // comes from Globals.
            Globals.ReadPreferences();

            // The grid gets exactly 32 rows: column 0 holds the read-only round numbers 1 to 32
            // and column 1 the editable names. FormMain_FormClosed and timerDatafeed_Tick both
            // index rows 0 to 31 directly, so this count has to stay in step with them.
            gridRoundNames.Rows.Add(32);
            for (int j = 0; j < 32; j++)
            {
                gridRoundNames[0, j].Value = (j + 1).ToString();
                gridRoundNames[1, j].Value = string.Empty;
            }
            // Saved names are one '|'-separated string. FormMain_FormClosed writes 32 names each
            // followed by '|', so Split returns 33 parts whose last is empty, and the cap of 32
            // drops it. A shorter value such as "Quarters|Semis|Final" fills rows 1 to 3 and
            // leaves the other rows empty.
            string[] s = Globals.roundNames.Split('|');
            int max = s.Length;
            if (max > 32)
                max = 32;
            for (int j = 0; j < max; j++)
                gridRoundNames[1, j].Value = s[j];


            // Setting the controls below raises their change handlers; with m_ignoreEvents true
            // those handlers return without copying values back into Globals or, for the interval
            // box, resetting the clock and writing preferences.
            m_ignoreEvents = true;
            // Going through the property also updates textBoxClock; an interval of 5 minutes gives
            // 300 seconds, shown as "5:00".
            clockSeconds = Globals.clockInterval * 60;
            numericUpDownDatafeedInterval.Value = Globals.clockInterval;
            textBoxEventID.Text = Globals.eventID;
            checkBoxReadXBOX.Checked = Globals.readXBOX;
            checkBoxReadPS4.Checked = Globals.readPS4;
            checkBoxReadMatchStats.Checked = Globals.readMatchStats;
            checkBoxUseSeatAsTeamCode.Checked = Globals.useSeatAsTeamCode;
            checkBoxHasSwiss.Checked = Globals.hasSwiss;
            m_ignoreEvents = false;

            // The loading panel is designed at 0 by 0; growing it to 1000 by 1000 covers the 509
            // by 449 client area until bgWorkerLoading_RunWorkerCompleted hides it.
            panelLoading.Size = new Size(1000, 1000);

            // These empty connections give the State checks and Close calls something to work on
            // before DBInit and DBInitGUI replace them with configured ones. The two command
            // objects live as long as the form and only have their Connection reassigned.
            m_dbConn = new MySqlConnection();
            m_dbCommand = new MySqlCommand();
            m_dbConnGUI = new MySqlConnection();
            m_dbCommandGUI = new MySqlCommand();

            // The text boxes show the saved settings but are copied back into Globals only by the
            // Test Connection handler, so edits here have no effect on reads until that button is
            // used.
            textBoxMysqlServer.Text = Globals.MySQLServer;
            textBoxMysqlDatabase.Text = Globals.DatabaseName;
            textBoxMysqlUserid.Text = Globals.MySQLUserid;
            textBoxMysqlPassword.Text = Globals.MySQLPassword;
            textBoxFlowURL.Text = Globals.FlowURL;


            // Connecting and the update check run off the UI thread; their outcome is applied on
            // completion, which also hides the loading panel.
            bgWorkerLoading.RunWorkerAsync();
        }

        /// <summary>
        /// Sends a final inactive heartbeat when the database was reachable, then saves the
        /// round-name grid together with all other preferences.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // m_dbOK reflects the last ToggleDBStatus call, so the closing heartbeat is skipped
            // when no connection was confirmed.
            if (m_dbOK)
                m_agentStatus.HeartBeat(false, "Application Closed", 0);

            // Rebuilds the saved string from all 32 rows with a '|' after each; names "A" and "B"
            // in rows 1 and 2 give "A|B|" followed by 30 more '|'. A null cell concatenates as
            // empty, so it still adds its separator and later rows keep their positions.
            Globals.roundNames = string.Empty;
            for (int j = 0; j < 32; j++)
            {
                string s = (string)gridRoundNames[1, j].Value;
                Globals.roundNames += s + "|";
            }
            // The checkbox and event-id handlers change Globals without saving, so this call is
            // where those settings reach storage.
            Globals.WritePreferences();
        }

        /// <summary>
        /// Builds a fresh connection for the feed worker and the audit from the current Globals, so
        /// credentials saved by Test Connection take effect on the next read. The connection string
        /// sets a 30-second connect timeout and a 60-second default command timeout; m_dbCommand
        /// itself is reused and only pointed at the new connection.
        /// </summary>
        private void DBInit()
        {
            string connectionString = string.Format(
                "data source={0};user id={1};password={2};database={3};port={4};Connect Timeout=30;Default Command Timeout=60",
                Globals.MySQLServer,
                Globals.MySQLUserid,
                Globals.MySQLPassword,
                Globals.DatabaseName,
                Globals.MySQLPort
            );

            // initialize
            m_dbConn = new MySqlConnection(connectionString);
            m_dbCommand.CommandType = CommandType.Text;
            m_dbCommand.Connection = m_dbConn;
        }

        /// <summary>
        /// Opens m_dbConn unless it is already open. On failure the message goes into m_errMsg as
        /// well as the log, which is how backgroundWorkerDatafeed_RunWorkerCompleted learns the
        /// read failed after DoWork returns early.
        /// </summary>
        private bool DBConnect()
        {
            try
            {
                if (m_dbConn.State != ConnectionState.Open)
                    m_dbConn.Open();
            }
            catch (Exception ex)
            {
                m_errMsg = "Error connecting to the database: " + ex.Message;
                ErrorLog.Log(m_errMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Close errors are logged and returned as false but never touch m_errMsg, so a failed
        /// close does not turn a successful read into a reported failure.
        /// </summary>
        public bool DBDisconnect()
        {
            try
            {
                m_dbConn.Close();
            }
            catch (Exception ex)
            {
                ErrorLog.Log("Error disconnecting to the database: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same connection settings as DBInit, but for the UI-side connection used by the loading
        /// worker, Test Connection and ToggleDBStatus. It is kept apart from m_dbConn, which the
        /// feed worker holds across its BEGIN and COMMIT.
        /// </summary>
        private void DBInitGUI()
        {
            string connectionString = string.Format(
                "data source={0};user id={1};password={2};database={3};port={4};Connect Timeout=30;Default Command Timeout=60",
                Globals.MySQLServer,
                Globals.MySQLUserid,
                Globals.MySQLPassword,
                Globals.DatabaseName,
                Globals.MySQLPort
            );

            // initialize
            m_dbConnGUI = new MySqlConnection(connectionString);
            m_dbCommandGUI.CommandType = CommandType.Text;
            m_dbCommandGUI.Connection = m_dbConnGUI;
        }

        /// <summary>
        /// Unlike DBConnect it leaves m_errMsg alone; callers decide from the return value or, in
        /// the loading path, from m_dbConnGUI.State.
        /// </summary>
        private bool DBConnectGUI()
        {
            try
            {
                if (m_dbConnGUI.State != ConnectionState.Open)
                    m_dbConnGUI.Open();
            }
            catch (Exception ex)
            {
                ErrorLog.Log("Error connecting to the database: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Close failures are logged and reported as false; the callers shown here ignore the
        /// result.
        /// </summary>
        public bool DBDisconnectGUI()
        {
            try
            {
                m_dbConnGUI.Close();
            }
            catch (Exception ex)
            {
                ErrorLog.Log("Error disconnecting to the database: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Switches the feed between running and paused. The flag is kept in Globals.enabled, which
        /// the loading completion passes back in at startup, and a heartbeat reporting the new
        /// state is sent only while the database is marked reachable.
        /// </summary>
        private void ToggleEnabledStatus(bool ok)
        {
            Globals.enabled = ok;
            if (ok)
            {
                // The play/pause button shows image 3 of imageListControls while enabled and image
                // 0 while paused.
                buttonPlayPause.ImageIndex = 3;
                if (m_dbOK)
                    m_agentStatus.HeartBeat(true, "Datafeed Active", Globals.clockInterval);
            }
            else
            {
                buttonPlayPause.ImageIndex = 0;
                if (m_dbOK)
                    m_agentStatus.HeartBeat(false, "Datafeed Inactive", 0);
            }
            // The countdown and Read Now run only when the database is reachable and the feed is
            // enabled. Disabling the timer stops ticks but leaves clockSeconds as it was, so
            // resuming continues the same countdown.
            timerDatafeed.Enabled = buttonReadNow.Enabled = m_dbOK && Globals.enabled;
            // Audit Scores is clickable exactly while the feed is paused; the audit uses the same
            // m_dbConn and m_dbCommand as the feed worker.
            buttonAuditScores.Enabled = !ok;
        }

        /// <summary>
        /// Records whether the database is usable and refreshes everything that depends on it. With
        /// ok true it runs queries on m_dbConnGUI, so both callers pass true only while that
        /// connection is open and close it afterward.
        /// </summary>
        private void ToggleDBStatus(bool ok)
        {
            m_dbOK = ok;
            if (ok)
            {
                // A new status object is built from the current credentials each time; its module
                // name is set before the first heartbeat so that heartbeat already carries it.
                m_agentStatus = new ReaderUtils.AgentStatus(Globals.MySQLServer, Globals.MySQLPort, Globals.DatabaseName, Globals.MySQLUserid, Globals.MySQLPassword);
                m_agentStatus.ModuleName = "Sports";
                if (Globals.enabled)
                    m_agentStatus.HeartBeat(true, "Datafeed Active", Globals.clockInterval);
                else
                    m_agentStatus.HeartBeat(false, "Datafeed Inactive", 0);

                // imageListStatus entry 0 is keyed green_light.png and entry 1 red_light.png.
                pictureBoxDBStatus.Image = imageListStatus.Images[0];
                // Reset before the lookup so a failing lookup leaves 0. Whatever ends up here is
                // written as sourceID on every score row the feed inserts.
                m_dataSourceID = 0;
                try
                {
                    ReaderUtils.SourceTracking source = new ReaderUtils.SourceTracking(m_dbConnGUI, "");
                    m_dataSourceID = source.GetSourceId("Sample Publisher", "DRASANEX", ReaderUtils.SourceTracking.SourceType.Feed, "https://www.publisher.example", null);
                }
                catch (Exception ex)
                {
                    ErrorLog.Log(ex.Message);
                }

                // The combo and the name-to-hub map are cleared and rebuilt on every successful
                // connect, so repeated Test Connection clicks do not add entries twice. "Global"
                // maps to null, which later becomes a hubID IS NULL filter.
                comboBoxContentGroup.Items.Clear();
                contentGroups.Clear();

                comboBoxContentGroup.Items.Add("Global");
                contentGroups.Add("Global", null);

                // Each row of sr_users_hub adds its hub_name to the list and maps that name to its
                // ID.
                m_dbCommandGUI.CommandText = "SELECT ID, hub_name FROM sr_users_hub";

                MySqlDataReader rdr = m_dbCommandGUI.ExecuteReader();
                if (rdr.HasRows)
                    while (rdr.Read())
                    {
                        string name = rdr.GetString(1);
                        contentGroups.Add(name, rdr.GetInt32(0));
                        comboBoxContentGroup.Items.Add(name);
                    }
                rdr.Close();

                // Setting Text on a DropDownList selects the matching item, which raises
                // comboBoxContentGroup_SelectedIndexChanged and so sets hubID and hubClause. If
                // the saved group is no longer listed, SelectedIndex stays -1 and "Global" is
                // chosen instead.
                comboBoxContentGroup.Text = Globals.contentGroup;
                if (comboBoxContentGroup.SelectedIndex < 0)
                    comboBoxContentGroup.Text = "Global";
            }
            else
            {
                // Failure swaps in a parameterless status object and the red image; the combo is
                // then disabled so the content group cannot change while disconnected.
                m_agentStatus = new ReaderUtils.AgentStatus();
                pictureBoxDBStatus.Image = imageListStatus.Images[1];
            }
            comboBoxContentGroup.Enabled = m_dbOK;
            timerDatafeed.Enabled = buttonReadNow.Enabled = m_dbOK && Globals.enabled;
        }

        /// <summary>
        /// Copies the four connection fields into Globals (the port is not edited here) and opens
        /// the UI connection. On success ToggleDBStatus runs while the connection is still open,
        /// because that method queries through it, and the connection is closed afterward.
        /// Preferences are written whether or not the connection worked, so entered credentials
        /// persist even after a failed test.
        /// </summary>
        private void buttonTestDBConnect_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            Globals.MySQLServer = textBoxMysqlServer.Text;
            Globals.DatabaseName = textBoxMysqlDatabase.Text;
            Globals.MySQLUserid = textBoxMysqlUserid.Text;
            Globals.MySQLPassword = textBoxMysqlPassword.Text;

            DBInitGUI();
            if (DBConnectGUI())
            {
                ToggleDBStatus(true);
                MessageBox.Show("Successful connection to database.");
                DBDisconnectGUI();
            }
            else
            {
                ToggleDBStatus(false);
                MessageBox.Show("Could not connect to database.");
            }
            Globals.WritePreferences();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// timerDatafeed ticks every 1000 ms, so each call removes one second from the countdown
        /// and the property setter refreshes the display. Reaching zero starts a read; any other
        /// value just keeps counting.
        /// </summary>
        private void timerDatafeed_Tick(object sender, EventArgs e)
        {
            clockSeconds--;
            if (clockSeconds == 0)
            {
                // The timer and both buttons are held off for the length of the read and turned
                // back on by backgroundWorkerDatafeed_RunWorkerCompleted, so a second read cannot
                // be started while the worker is busy.
                timerDatafeed.Stop();
                buttonPlayPause.Enabled = buttonReadNow.Enabled = false;
                // m_errMsg briefly carries the "Reading Feed" status text and is then emptied,
                // because the completion handler treats an empty m_errMsg as success.
                m_errMsg = "Reading Feed";
                textBoxStatus.Text = string.Format("{0}  {1}", DateTime.Now.ToLongTimeString(), m_errMsg);
                m_errMsg = string.Empty;
                // The worker does not read the grid control; round names are copied into
                // roundNames here on the UI thread, keyed 1 to 32 with the text of each row, which
                // may be empty.
                roundNames.Clear();
                for (int j = 0; j < 32; j++)
                    roundNames.Add(j + 1, gridRoundNames[1, j].Value.ToString());

                bgWorkerDatafeed.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. m_errMsg holds only the last error set during the
        /// read, each one having been logged where it occurred, so a read with several failures
        /// reports just the final message.
        /// </summary>
        private void backgroundWorkerDatafeed_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (m_errMsg.Length == 0)
            {
                m_errMsg = "Feed read successfully.";
                m_agentStatus.HeartBeat(true, m_errMsg, Globals.clockInterval);
            }
            else
            {
                m_agentStatus.HeartBeat(false, m_errMsg, Globals.clockInterval);
                ErrorLog.Log(m_errMsg);
            }
            textBoxStatus.Text = string.Format("{0}  {1}", DateTime.Now.ToLongTimeString(), m_errMsg);
            // The countdown restarts at the full interval whether or not the read succeeded, and
            // the timer and buttons come back only while m_dbOK is true.
            clockSeconds = Globals.clockInterval * 60;
            if (m_dbOK)
            {
                timerDatafeed.Start();
                buttonPlayPause.Enabled = buttonReadNow.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on the worker thread. A new connection is made for every read, and all statements
        /// from ReadFeed share one transaction between BEGIN and COMMIT. ReadFeed catches its own
        /// exceptions, so COMMIT still runs after partial failures and keeps whatever rows were
        /// written before the error.
        /// </summary>
        private void backgroundWorkerDatafeed_DoWork(object sender, DoWorkEventArgs e)
        {
           DBInit();
            // DBConnect has already put the reason in m_errMsg, so returning here is enough for
            // the completion handler to report failure.
            if (!DBConnect())
                return;

            try
            {
                // A failed BEGIN is recorded in m_errMsg but the read still goes ahead.
                m_dbCommand.CommandText = "BEGIN";
                m_dbCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                m_errMsg = ex.Message;
                ErrorLog.Log(m_errMsg);
            }

            // Both leagues are handled inside this call, and problems come back only through
            // m_errMsg.
            ReadFeed();

            try
            {
                m_dbCommand.CommandText = "COMMIT";
                m_dbCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                m_errMsg = ex.Message;
                ErrorLog.Log(m_errMsg);
            }
            DBDisconnect();
        }

        /// <summary>
        /// Fills the dictionary keyed by feed player id. Player.id holds the feed id until
        /// UpdatePlayers replaces it with the team row id. Any download or parse error is logged,
        /// reported through m_errMsg, and returns false.
        /// </summary>
        private bool GetPlayers(string league, string leagueURL, Dictionary<int, Player> players)
        {
            ErrorLog.Log("About to get players");
            // Cleared first, so when the download fails the dictionary stays empty; ReadFeed then
            // skips the league and tries GetPlayers again on the next read because the count is
            // still zero.
            players.Clear();

            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    // URL_PLAYERS is Globals.FeedURL plus "/{event}/players/{league}", so event
                    // "123" and league segment "abc" give FeedURL + "/123/players/abc".
                    string url = string.Format(URL_PLAYERS, Globals.eventID, leagueURL);
                    JArray a = JArray.Parse(client.DownloadString(url));
                    foreach(JObject player in a)
                    {
                        Player p = new Player();
                        p.id = (int)player["id"];
                        p.gamertag = (string)player["gamerTag"];
                        p.name = (string)player["name"];
                        // Name and gamertag fill in for each other: a player sent with only name
                        // "Sam" ends with both set to "Sam". When both are missing both stay null.
                        if (p.gamertag == null && p.name != null)
                            p.gamertag = p.name;
                        if (p.name == null && p.gamertag != null)
                            p.name = p.gamertag;
                        p.teamName = (string)player["teamName"];
                        p.countryCode = (string)player["country"];
                        p.seat = (string)player["seat"];
                        // Missing seat, country and team name become empty strings so the Length
                        // check below and the SQL built from them in UpdatePlayers see text, not
                        // null.
                        if (p.seat == null)
                            p.seat = string.Empty;
                        if (p.countryCode == null)
                            p.countryCode = string.Empty;
                        if (p.teamName == null)
                            p.teamName = string.Empty;
                        // With the setting on, a non-empty seat replaces the country code, which
                        // UpdatePlayers writes as the team's code; seat "B7" with country "NO"
                        // gives code "B7". An empty seat keeps the country.
                        if (Globals.useSeatAsTeamCode && p.seat.Length > 0)
                            p.countryCode = p.seat;
                        // A repeated player id keeps the first entry and ignores later ones.
                        if (!players.ContainsKey(p.id))
                            players.Add(p.id, p);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from parsing ends the loop part way, so players added before it
                // remain in the dictionary even though false is returned.
                m_errMsg = ex.Message;
                ErrorLog.Log(ErrorLogType.Error, "GetPlayers(): " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Makes sure every player in the dictionary has a team row in the league named by league,
        /// creating the league when it is missing, and rewrites each Player.id from the feed id to
        /// that team's row id so ReadFeed can store team ids in scores. The console argument is
        /// only written into the console tag of new teams.
        /// </summary>
        private void UpdatePlayers(string league, string console,  Dictionary<int, Player> players)
        {
            try
            {
                // Existing teams keyed by their datafeedID, the feed player id each was created
                // for.
                Dictionary<int, Team> teams = new Dictionary<int, Team>();
                int leagueID = 0;
                // hubClause narrows the lookup to the selected content group: code "L" with hub 7
                // selected gives "SELECT ID FROM league WHERE code='L' AND hubID=7", and Global
                // adds " AND hubID IS NULL". Before any group is chosen it is empty and only the
                // code is matched.
                m_dbCommand.CommandText = string.Format("SELECT ID FROM league WHERE code='{0}'{1}", league, hubClause);
                MySqlDataReader rdr = m_dbCommand.ExecuteReader();
                if (rdr.HasRows)
                {
                    rdr.Read();
                    leagueID = rdr.GetInt32(0);
                    rdr.Close();

                    m_dbCommand.CommandText = string.Format("SELECT id, datafeedID FROM team WHERE leagueID = {0}", leagueID);
                    rdr = m_dbCommand.ExecuteReader();
                    if (rdr.HasRows)
                        while (rdr.Read())
                        {
                            // Rows without a datafeedID are skipped here and removed by the delete
                            // after the loops. When two rows share a datafeedID only the first is
                            // tracked, and the other is neither matched nor deleted here.
                            if (!rdr.IsDBNull(1))
                            {
                                int datafeedID = rdr.GetInt32(1);
                                Team t = new Team();
                                t.id = rdr.GetInt32(0);
                                if (!teams.ContainsKey(datafeedID))
                                    teams.Add(datafeedID, t);
                            }
                        }
                    rdr.Close();

                    // Keys are feed player ids; a match reuses the team row and clears its delete
                    // flag, while an unmatched player gets a new team row and its full tag set.
                    foreach (var kv in players)
                    {
                        Team t;
                        if (teams.TryGetValue(kv.Key, out t))
                        {
                            kv.Value.id = t.id;
                            t.delete = false;
                        }
                        else
                        {
                            // The team's code is the country code (or seat), its name the
                            // gamertag, location empty and datafeedID the feed player id.
                            m_dbCommand.CommandText = string.Format("INSERT INTO team (code, name, location, datafeedID, leagueID) VALUES ('{0}', '{1}', '{2}', {3}, {4})",
                                MySqlHelper.EscapeString(kv.Value.countryCode),
                                MySqlHelper.EscapeString(kv.Value.gamertag),
                                string.Empty,
                                kv.Key,
                                leagueID
                            );
                            m_dbCommand.ExecuteNonQuery();
                            // LastInsertedId is a long; it is narrowed to int to become the
                            // player's team id from here on.
                            int newID = (int)m_dbCommand.LastInsertedId;
                            kv.Value.id = newID;

                            // Every tag ReadFeed later refreshes is created now with a starting
                            // value, because ReadFeed only runs UPDATE on team_tag and an UPDATE
                            // changes nothing when the row is missing. Counters start at 0, out at
                            // 0, WL at "0", swissStatus empty and MB at 0.
                            m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'seat', '{1}', 'text')", newID, MySqlHelper.EscapeString(kv.Value.seat));
                            m_dbCommand.ExecuteNonQuery();
                            m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'teamName', '{1}', 'text')", newID, MySqlHelper.EscapeString(kv.Value.teamName));
                            m_dbCommand.ExecuteNonQuery();
                            m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'console', '{1}', 'text')", newID, console);
                            m_dbCommand.ExecuteNonQuery();
                            m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'wins', '{1}', 'number')", newID, 0);
                            m_dbCommand.ExecuteNonQuery();
                            m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'losses', '{1}', 'number')", newID, 0);
                            m_dbCommand.ExecuteNonQuery();
                            m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'GF', '{1}', 'number')", newID, 0);
                            m_dbCommand.ExecuteNonQuery();
                            m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'GA', '{1}', 'number')", newID, 0);
                            m_dbCommand.ExecuteNonQuery();
                            m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'GP', '{1}', 'number')", newID, 0);
                            m_dbCommand.ExecuteNonQuery();
                            m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'GFA', '{1}', 'number')", newID, 0);
                            m_dbCommand.ExecuteNonQuery();
                            m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'GAA', '{1}', 'number')", newID, 0);
                            m_dbCommand.ExecuteNonQuery();
                            m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'out', '{1}', 'boolean')", newID, 0);
                            m_dbCommand.ExecuteNonQuery();
                            m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'WL', '{1}', 'text')", newID, 0);
                            m_dbCommand.ExecuteNonQuery();

                            // The playerID tag keeps the feed id, since Player.id no longer holds
                            // it after this method.
                            m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'playerID', '{1}', 'number')", newID, kv.Key);
                            m_dbCommand.ExecuteNonQuery();
                            m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'name', '{1}', 'text')", newID, MySqlHelper.EscapeString(kv.Value.name));
                            m_dbCommand.ExecuteNonQuery();

                            // swissStatus (text)
                            m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'swissStatus', '{1}', 'text')", newID, string.Empty);
                            m_dbCommand.ExecuteNonQuery();

                            // MB
                            m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'MB', '0', 'number')", newID);
                            m_dbCommand.ExecuteNonQuery();
                        }
                    }
                    // Any tracked team whose flag is still set had no player in this feed list and
                    // is deleted. With stored datafeedIDs 10, 11 and 12 and feed players 10, 11
                    // and 13, team 12 is deleted and 13 was inserted above.
                    foreach (var kv in teams)
                    {
                        if (kv.Value.delete)
                        {
                            m_dbCommand.CommandText = string.Format("DELETE FROM team WHERE ID={0}", kv.Value.id);
                            m_dbCommand.ExecuteNonQuery();
                        }
                    }
                    // Teams in this league that were never tied to a feed player are removed as
                    // well.
                    m_dbCommand.CommandText = string.Format("DELETE FROM team WHERE leagueID={0} AND datafeedID is null", leagueID);
                    m_dbCommand.ExecuteNonQuery();
                }
                else
                {
                    // No league row matched, so the league is created and every player becomes a
                    // new team with the same tag set as in the branch above.
                    rdr.Close();
                    // The league code doubles as its name. hubID is the one chosen in the content
                    // group box, written as NULL for "Global".
                    m_dbCommand.CommandText = string.Format("INSERT INTO league (code, name, hubID) VALUES ('{0}', '{0}', {1})", league, hubID == null ? "NULL" : hubID.ToString());
                    m_dbCommand.ExecuteNonQuery();
                    // The new league id is needed for each team insert below.
                    leagueID = (int)m_dbCommand.LastInsertedId;
                    foreach (var kv in players)
                    {
                        m_dbCommand.CommandText = string.Format("INSERT INTO team (code, name, location, datafeedID, leagueID) VALUES ('{0}', '{1}', '{2}', {3}, {4})",
                            MySqlHelper.EscapeString(kv.Value.countryCode),
                            MySqlHelper.EscapeString(kv.Value.gamertag),
                            string.Empty,
                            kv.Key,
                            leagueID
                        );
                        m_dbCommand.ExecuteNonQuery();
                        int newID = (int)m_dbCommand.LastInsertedId;

                        kv.Value.id = newID;

                        m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'seat', '{1}', 'text')", newID, MySqlHelper.EscapeString(kv.Value.seat));
                        m_dbCommand.ExecuteNonQuery();
                        m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'teamName', '{1}', 'text')", newID, MySqlHelper.EscapeString(kv.Value.teamName));
                        m_dbCommand.ExecuteNonQuery();
                        m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'console', '{1}', 'text')", newID, console);
                        m_dbCommand.ExecuteNonQuery();
                        m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'wins', '{1}', 'number')", newID, 0);
                        m_dbCommand.ExecuteNonQuery();
                        m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'losses', '{1}', 'number')", newID, 0);
                        m_dbCommand.ExecuteNonQuery();
                        m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'GF', '{1}', 'number')", newID, 0);
                        m_dbCommand.ExecuteNonQuery();
                        m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'GA', '{1}', 'number')", newID, 0);
                        m_dbCommand.ExecuteNonQuery();
                        m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'GP', '{1}', 'number')", newID, 0);
                        m_dbCommand.ExecuteNonQuery();
                        m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'GFA', '{1}', 'number')", newID, 0);
                        m_dbCommand.ExecuteNonQuery();
                        m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'GAA', '{1}', 'number')", newID, 0);
                        m_dbCommand.ExecuteNonQuery();
                        m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'out', '{1}', 'boolean')", newID, 0);
                        m_dbCommand.ExecuteNonQuery();
                        m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'WL', '{1}', 'text')", newID, 0);
                        m_dbCommand.ExecuteNonQuery();
                        m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'playerID', '{1}', 'number')", newID,kv.Key);
                        m_dbCommand.ExecuteNonQuery();
                        m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'name', '{1}', 'text')", newID, MySqlHelper.EscapeString(kv.Value.name));
                        m_dbCommand.ExecuteNonQuery();

                        // swissStatus (text)
                        m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'swissStatus', '{1}', 'text')", newID, string.Empty);
                        m_dbCommand.ExecuteNonQuery();

                        // MB
                        m_dbCommand.CommandText = string.Format("INSERT INTO team_tag (teamID, `key`, `value`, `type`) VALUES ({0}, 'MB', '0', 'number')", newID);
                        m_dbCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with feedback and kept in m_errMsg. Players already
                // handled keep their team row ids and the rest keep feed ids; ReadFeed still reads
                // the league afterwards because the dictionary is not empty.
                m_errMsg = ex.Message;
                ErrorLog.Log(ErrorLogType.ErrorAndFeedback, "UpdatePlayers(): " + m_errMsg);
            }
        }

        /// <summary>
        /// Processes the two leagues in turn, each only when its checkbox setting is on. A league's
        /// roster is fetched and mapped to team rows only while its dictionary is empty, so after
        /// the first successful load later reads reuse the same Player objects and roster or
        /// event-id changes are not picked up until that dictionary is empty again.
        /// </summary>
        private void ReadFeed()
        {
            if (Globals.readXBOX)
            {
                if (playersXbox.Count == 0)
                {
                    // The upper-case string serves as both league code and console tag, the
                    // lower-case one as the feed URL segment; UpdatePlayers runs only when
                    // GetPlayers reported success.
                    if (GetPlayers("XBOX", "xbox", playersXbox))
                        UpdatePlayers("XBOX", "XBOX", playersXbox);
                }
                ErrorLog.Log("about to read feed for xbox");
                // A league is read only when it has players; an empty roster means the fetch
                // failed and it is retried on the next cycle.
                if (playersXbox.Count > 0)
                    ReadFeed("XBOX", "xbox", playersXbox);
            }

            if (Globals.readPS4)
            {
                if (playersPs4.Count == 0)
                {
                    if (GetPlayers("PS4", "ps4", playersPs4))
                        UpdatePlayers("PS4", "PS4", playersPs4);
                }
                ErrorLog.Log("about to read feed for ps4");
                if (playersPs4.Count > 0)
                    ReadFeed("PS4", "ps4", playersPs4);
            }
                
        }

        /// <summary>
        /// Brings one league's scores and team totals up to date. It loads the stored scores,
        /// resets each player's running totals, reads standings for MB, then replays Swiss rounds
        /// (when enabled) into each player's WL string and bracket rounds into wins and losses,
        /// inserting or updating score rows for matches that are new or changed state. It then
        /// writes totals for players marked dirty and deletes stored scores whose match ids were
        /// not seen. An exception not caught per match ends the method early, skipping those last
        /// two steps.
        /// </summary>
        private void ReadFeed(string league, string leagueURL, Dictionary<int, Player> players)
        {

            //
            // top
            //
            try
            {
                string url = string.Empty;
                int leagueID = 0;

                // Same hub-scoped lookup as UpdatePlayers; a league that is not found leaves
                // leagueID 0 and nothing is read.
                m_dbCommand.CommandText = string.Format("SELECT ID FROM league WHERE code='{0}'{1}", league, hubClause);
                MySqlDataReader rdr = m_dbCommand.ExecuteReader();
                if (rdr.HasRows)
                {
                    rdr.Read();
                    leagueID = rdr.GetInt32(0);
                }
                rdr.Close();
                if (leagueID == 0)
                    return;

                //
                // get games so far
                //
                Dictionary<int, Score> games = new Dictionary<int, Score>();
                // One row per score: GROUP BY scoreID with MAX(CASE ...) turns the vplayerid and
                // hplayerid tag rows into two columns. Scores with neither tag are not returned,
                // so they are absent from games and are neither reused nor deleted by this method.
                // The player ids read back are feed player ids, matching the keys of players.
                m_dbCommand.CommandText = string.Format(
                    "SELECT S.datafeedID, S.gamestate, S.ID, S.vscore, S.hscore, " +
                    "MAX(case when TAG.key = 'vplayerid' then CAST(TAG.value AS UNSIGNED) end) as vplayerid, " +
                    "MAX(case when TAG.key = 'hplayerid' then CAST(TAG.value AS UNSIGNED) end) as hplayerid " +
                    "FROM score_tag TAG JOIN score S ON TAG.scoreID = S.ID " +
                    "WHERE leagueID = {0} AND TAG.key IN ('vplayerid', 'hplayerid') GROUP BY TAG.scoreID", 
                    leagueID);
                rdr = m_dbCommand.ExecuteReader();
                if (rdr.HasRows)
                {
                    while (rdr.Read())
                    {
                        // Rows with no datafeedID are skipped, and for a repeated datafeedID only
                        // the first row is kept.
                        if (!rdr.IsDBNull(0))
                        {
                            int datafeedID = rdr.GetInt32(0);
                            if (!games.ContainsKey(datafeedID))
                            {
                                Score s = new Score();
                                s.id = rdr.GetInt32(2);
                                // The stored state is compared with the feed's state later; rows
                                // stored as "Final" are replayed from the database instead of
                                // downloaded.
                                s.state = rdr.GetString(1);
                                string vscore = rdr.GetString(3);
                                string hscore = rdr.GetString(4);
                                // A stored score is either a plain number or has the form "N(M)".
                                // A plain "3" sets both score and goals to 3. "2(1)" is 2 goals
                                // and 1 shootout win, so vgoals is 2 and vscore, the match score,
                                // is 3. Any part that does not parse stays 0.
                                if (int.TryParse(vscore, out s.vscore))
                                    s.vgoals = s.vscore;
                                else
                                {
                                    string[] vparts = vscore.Split('(');
                                    if (vparts.Length == 2)
                                    {
                                        int.TryParse(vparts[0], out s.vgoals);
                                        int.TryParse(vparts[1].Replace(")", string.Empty), out s.vscore);
                                        s.vscore += s.vgoals;
                                    }
                                }
                                if (int.TryParse(hscore, out s.hscore))
                                    s.hgoals = s.hscore;
                                else
                                {
                                    string[] hparts = hscore.Split('(');
                                    if (hparts.Length == 2)
                                    {
                                        int.TryParse(hparts[0], out s.hgoals);
                                        int.TryParse(hparts[1].Replace(")", string.Empty), out s.hscore);
                                        s.hscore += s.hgoals;
                                    }
                                }
                                // Columns 5 and 6 are the pivoted player-id tags, used later to
                                // credit replayed results to the right players.
                                s.vplayerid = rdr.GetInt32(5);
                                s.hplayerid = rdr.GetInt32(6);
                                games.Add(datafeedID, s);
                            }
                        }
                    }
                }
                rdr.Close();

                // Running totals are rebuilt from scratch on every read by replaying all final
                // games below, so they are zeroed here; MB and eliminated carry over from earlier
                // reads. dirty is cleared so only players touched in this read get their tags
                // rewritten.
                foreach(Player p in players.Values)
                {
                    p.dirty = false;
                    p.GA = 0;
                    p.GF = 0;
                    p.GP = 0;
                    p.wins = 0;
                    p.losses = 0;
                    p.WL = string.Empty;
                }

                // get standings to see where everyone stands
                string json = string.Empty;
                // URL_STANDINGS gives FeedURL + "/{event}/standings/{league}". If the download
                // fails json stays empty and the method returns, so no rounds are read and no
                // totals or deletions happen for this league.
                url = string.Format(URL_STANDINGS, Globals.eventID, leagueURL);
                using (WebClient client = new WebClient())
                {
                    try
                    {
                        json = client.DownloadString(url);
                    }
                    catch (Exception ex1)
                    {
                        m_errMsg = ex1.Message;
                        ErrorLog.Log(ErrorLogType.ErrorAndFeedback, "ReadFeed() - standings: " + m_errMsg);
                    }
                }
                if (json.Length == 0)
                    return;

                foreach (JObject standing in JArray.Parse(json))
                {
                    // Each standings entry carries mb and player_id. A player whose MB changed is
                    // marked dirty so the new value reaches the MB tag even without new games; ids
                    // not in players are ignored.
                    int mb = (int)standing["mb"];
                    int playerID = (int)standing["player_id"];
                    Player p;
                    if (players.TryGetValue(playerID, out p))
                    {
                        if (p.MB != mb)
                        {
                            p.dirty = true;
                            p.MB = mb;
                        }
                    }
                }

                //
                // get match ids
                //
                int round, matchid, matchround;

                // Swiss results only go into each player's WL string, one 'W' or 'L' per final
                // match; the wins and losses fields are left for bracket results.
                if (Globals.hasSwiss)
                {
                    url = string.Format(URL_ROUNDS, Globals.eventID, leagueURL);
                    using (WebClient client = new WebClient())
                    {
                        try
                        {
                            json = client.DownloadString(url);
                        }
                        catch (Exception ex1)
                        {
                            m_errMsg = ex1.Message;
                            ErrorLog.Log(ErrorLogType.ErrorAndFeedback, "ReadFeed() - rounds: " + m_errMsg);
                        }
                    }
                    if (json.Length == 0)
                        return;

                    // Expected shape: an object whose "rounds" array holds objects with a
                    // "matches" array of objects carrying "id".
                    JObject roundsJSON = JObject.Parse(json);
                    JArray rounds = (JArray)roundsJSON["rounds"];

                    // round counts the entries of the rounds array from 1 in feed order and
                    // becomes the number in "Swiss Round N".
                    round = 1;
                    foreach (JObject r in rounds)
                    {
                        foreach (JObject match in (JArray)r["matches"])
                        {
                            try
                            {
                                matchid = (int)match["id"];
                                Score s;
                                // A match already stored as Final is credited from the stored
                                // score without downloading it. Stored hscore "2(1)" and vscore
                                // "2" parse to 3 against 2 with 2 goals each, so home gets 'W',
                                // visitor 'L', and both get 2 GF and 2 GA. keepit is set first so
                                // the row survives the delete sweep even when this match is
                                // skipped later on.
                                if (games.TryGetValue(matchid, out s))
                                {
                                    s.keepit = true;
                                    if (s.state == "Final")
                                    {
                                        // A tie gives the win to the visiting player, because only
                                        // a strictly higher home score counts as a home win.
                                        if (s.hscore > s.vscore)
                                        {
                                            players[s.hplayerid].WL += "W";
                                            players[s.vplayerid].WL += "L";
                                        }
                                        else
                                        {
                                            players[s.hplayerid].WL += "L";
                                            players[s.vplayerid].WL += "W";
                                        }
                                        players[s.hplayerid].GF += s.hgoals;
                                        players[s.hplayerid].GA += s.vgoals;
                                        players[s.vplayerid].GF += s.vgoals;
                                        players[s.vplayerid].GA += s.hgoals;
                                        continue;
                                    }
                                }

                                // New and not-yet-final matches are downloaded through URL_MATCH,
                                // FeedURL + "/{event}/matches/{id}". A failed download skips only
                                // this match, and m_errMsg keeps the message.
                                using (WebClient client = new WebClient())
                                {
                                    try
                                    {
                                        url = string.Format(URL_MATCH, Globals.eventID, matchid);
                                        json = client.DownloadString(url);
                                    }
                                    catch (Exception ex1)
                                    {
                                        m_errMsg = ex1.Message;
                                        ErrorLog.Log(ErrorLogType.ErrorAndFeedback, "ReadFeed() - match: " + m_errMsg);
                                        continue;
                                    }
                                }
                                JObject matchJSON = JObject.Parse(json);
                                // Matches whose two players are not yet set, or whose players are
                                // not in this league's roster, are skipped. player_one becomes the
                                // home (h) side and player_two the visitor (v).
                                if (matchJSON["player_one_id"].Type == JTokenType.Null || matchJSON["player_two_id"].Type == JTokenType.Null)
                                    continue;

                                int hplayerid = (int)matchJSON["player_one_id"];
                                int vplayerid = (int)matchJSON["player_two_id"];
                                if (!players.ContainsKey(hplayerid) || !players.ContainsKey(vplayerid))
                                    continue;
                                  
                                // get score
                                string gamestate = "Pregame";
                                int hscore = 0;
                                int vscore = 0;
                                Dictionary<string, int> playerStats = new Dictionary<string, int>();

                                matchround = 0;
                                List<string> gameResults = new List<string>();
                                for (int j = 0; j < 4; j++)
                                    gameResults.Add(string.Empty);
                                int hgoals = 0;
                                int vgoals = 0;

                                // A match counts as final only when both score_winner and
                                // player_winner_id are present and not null. The winner's score
                                // goes to whichever side won: winner id equal to player two with
                                // score_winner 3 and score_loser 1 gives hscore 1 and vscore 3.
                                if (matchJSON["score_winner"] != null && matchJSON["player_winner_id"] != null && matchJSON["score_winner"].Type != JTokenType.Null && matchJSON["player_winner_id"].Type != JTokenType.Null)
                                {
                                    gamestate = "Final";
                                    int winner = (int)matchJSON["score_winner"];
                                    int loser = (int)matchJSON["score_loser"];
                                    if ((int)matchJSON["player_winner_id"] == hplayerid)
                                    {
                                        hscore = winner;
                                        vscore = loser;
                                    }
                                    else
                                    {
                                        hscore = loser;
                                        vscore = winner;
                                    }

                                    // Each scores entry with both results is one game. The first
                                    // two games add to the goal totals, all games fill gameResults
                                    // in order, and index 2 is later stored as the pk tag. Entries
                                    // 2-1, 0-2 and 5-4 give hgoals 2, vgoals 3, game1 "2-1", game2
                                    // "0-2" and pk "5-4".
                                    foreach (JObject result in (JArray)matchJSON["scores"])
                                    {
                                        if (result["resultTeamOne"].Type != JTokenType.Null && result["resultTeamTwo"].Type != JTokenType.Null)
                                        {
                                            int hgame = (int)result["resultTeamOne"];
                                            int vgame = (int)result["resultTeamTwo"];
                                            if (matchround < 2)
                                            {
                                                hgoals += hgame;
                                                vgoals += vgame;
                                            }
                                            gameResults[matchround] = string.Format("{0}-{1}", hgame, vgame);
                                            // With match stats on, each statistic starts from the
                                            // first game through Add and later games add onto it,
                                            // giving totals over all games; a null value is
                                            // skipped for that game.
                                            if (Globals.readMatchStats)
                                            {
                                                if (result["shotsTeamOne"].Type != JTokenType.Null)
                                                {
                                                    if (matchround == 0)
                                                        playerStats.Add("hshots", (int)result["shotsTeamOne"]);
                                                    else
                                                        if (playerStats.ContainsKey("hshots"))
                                                        playerStats["hshots"] += (int)result["shotsTeamOne"];
                                                }
                                                if (result["shotsTeamTwo"].Type != JTokenType.Null)
                                                {
                                                    if (matchround == 0)
                                                        playerStats.Add("vshots", (int)result["shotsTeamTwo"]);
                                                    else
                                                        if (playerStats.ContainsKey("vshots"))
                                                        playerStats["vshots"] += (int)result["shotsTeamTwo"];
                                                }
                                                if (result["playerOneShotsOnGoal"].Type != JTokenType.Null)
                                                {
                                                    if (matchround == 0)
                                                        playerStats.Add("hshotsongoal", (int)result["playerOneShotsOnGoal"]);
                                                    else
                                                        if (playerStats.ContainsKey("hshotsongoal"))
                                                        playerStats["hshotsongoal"] += (int)result["playerOneShotsOnGoal"];
                                                }
                                                if (result["playerTwoShotsOnGoal"].Type != JTokenType.Null)
                                                {
                                                    if (matchround == 0)
                                                        playerStats.Add("vshotsongoal", (int)result["playerTwoShotsOnGoal"]);
                                                    else
                                                        if (playerStats.ContainsKey("vshotsongoal"))
                                                        playerStats["vshotsongoal"] += (int)result["playerTwoShotsOnGoal"];
                                                }
                                                if (result["possessionTeamOne"].Type != JTokenType.Null)
                                                {
                                                    if (matchround == 0)
                                                        playerStats.Add("hpossession", (int)result["possessionTeamOne"]);
                                                    else
                                                        if (playerStats.ContainsKey("hpossession"))
                                                        playerStats["hpossession"] += (int)result["possessionTeamOne"];
                                                }
                                                if (result["possessionTeamTwo"].Type != JTokenType.Null)
                                                {
                                                    if (matchround == 0)
                                                        playerStats.Add("vpossession", (int)result["possessionTeamTwo"]);
                                                    else
                                                        if (playerStats.ContainsKey("vpossession"))
                                                        playerStats["vpossession"] += (int)result["possessionTeamTwo"];
                                                }
                                                if (result["playerOneCorners"].Type != JTokenType.Null)
                                                {
                                                    if (matchround == 0)
                                                        playerStats.Add("hcorners", (int)result["playerOneCorners"]);
                                                    else
                                                        if (playerStats.ContainsKey("hcorners"))
                                                        playerStats["hcorners"] += (int)result["playerOneCorners"];
                                                }
                                                if (result["playerTwoCorners"].Type != JTokenType.Null)
                                                {
                                                    if (matchround == 0)
                                                        playerStats.Add("vcorners", (int)result["playerTwoCorners"]);
                                                    else
                                                        if (playerStats.ContainsKey("vcorners"))
                                                        playerStats["vcorners"] += (int)result["playerTwoCorners"];
                                                }
                                            }
                                            matchround++;
                                        }
                                    }
                                }
                                if (gamestate == "Final")
                                {
                                    if (Globals.readMatchStats)
                                    {
                                        // Possession is turned into an average: the home sum is
                                        // divided by the number of games counted and the visitor's
                                        // share set to 100 minus it, or 0 when the home average is
                                        // 0. Home values 55 and 61 over two games give 58 and 42.
                                        // The key is added only at the first game, so matchround
                                        // is at least 1 here.
                                        if (playerStats.ContainsKey("hpossession") && playerStats.ContainsKey("vpossession"))
                                        {
                                            playerStats["hpossession"] = playerStats["hpossession"] / matchround;
                                            playerStats["vpossession"] = playerStats["hpossession"] == 0 ? 0 : 100 - playerStats["hpossession"];
                                        }
                                   }
                                    // Same tie rule as the replay path; goals, not the match
                                    // score, feed GF and GA.
                                    if (hscore > vscore)
                                    {
                                        players[hplayerid].WL += "W";
                                        players[vplayerid].WL += "L";
                                    }
                                    else
                                    {
                                        players[hplayerid].WL += "L";
                                        players[vplayerid].WL += "W";
                                    }
                                    players[hplayerid].GF += hgoals;
                                    players[hplayerid].GA += vgoals;
                                    players[vplayerid].GF += vgoals;
                                    players[vplayerid].GA += hgoals;
                                }

                                // Records are counted from each player's WL string so far, which
                                // already includes this match when final; WL "WWL" gives "2-1".
                                // Rounds are visited in order, so a record reflects only matches
                                // visited up to this one.
                                string hrecord = string.Empty;
                                string vrecord = string.Empty;
                                int wins = 0;
                                int losses = 0;
                                for (int j = 0; j < players[hplayerid].WL.Length; j++)
                                    if (players[hplayerid].WL[j] == 'W')
                                        wins++;
                                    else if (players[hplayerid].WL[j] == 'L')
                                        losses++;
                                hrecord = string.Format("{0}-{1}", wins,losses);
                                wins = losses = 0;
                                for (int j = 0; j < players[vplayerid].WL.Length; j++)
                                    if (players[vplayerid].WL[j] == 'W')
                                        wins++;
                                    else if (players[vplayerid].WL[j] == 'L')
                                        losses++;
                                vrecord = string.Format("{0}-{1}", wins, losses);

                                // A stored match whose state has not changed is left alone; only a
                                // change of state, such as Pregame to Final, rewrites its row.
                                if (games.ContainsKey(matchid))
                                {
                                    if (games[matchid].state == gamestate)
                                        continue;
                                    players[hplayerid].dirty = players[vplayerid].dirty = true;
                                    string h = hscore.ToString();
                                    string v = vscore.ToString();
                                    // When the match score differs from the goal totals, each side
                                    // is stored as "goals(difference)": hscore 4 with hgoals 3
                                    // gives "3(1)", which the parser near the top reads back as 3
                                    // goals and score 4.
                                    if (hgoals != hscore || vgoals != vscore)
                                    {
                                        // strip out shootout wins
                                        int shootout1 = hscore - hgoals;
                                        int shootout2 = vscore - vgoals;
                                        v = string.Format("{0}({1})", vgoals, shootout2);
                                        h = string.Format("{0}({1})", hgoals, shootout1);
                                    }

                                    // The score row gets the new state and scores. When the state
                                    // is Final the record, game and pk tags are updated, and with
                                    // match stats on each statistic is inserted as a new score_tag
                                    // row.
                                    m_dbCommand.CommandText = string.Format("UPDATE score SET gamestate='{0}', vscore='{1}', hscore='{2}' WHERE ID={3}",
                                        gamestate, v, h, games[matchid].id);
                                    m_dbCommand.ExecuteNonQuery();
                                    if (gamestate == "Final")
                                    {
                                        m_dbCommand.CommandText = string.Format("UPDATE score_tag SET `value`='{0}' WHERE scoreID={1} AND `key`='vrecord'", vrecord, games[matchid].id);
                                        m_dbCommand.ExecuteNonQuery();
                                        m_dbCommand.CommandText = string.Format("UPDATE score_tag SET `value`='{0}' WHERE scoreID={1} AND `key`='hrecord'", hrecord, games[matchid].id);
                                        m_dbCommand.ExecuteNonQuery();
                                        m_dbCommand.CommandText = string.Format("UPDATE score_tag SET `value`='{0}' WHERE scoreID={1} AND `key`='game1'", gameResults[0], games[matchid].id);
                                        m_dbCommand.ExecuteNonQuery();
                                        m_dbCommand.CommandText = string.Format("UPDATE score_tag SET `value`='{0}' WHERE scoreID={1} AND `key`='game2'", gameResults[1], games[matchid].id);
                                        m_dbCommand.ExecuteNonQuery();
                                        m_dbCommand.CommandText = string.Format("UPDATE score_tag SET `value`='{0}' WHERE scoreID={1} AND `key`='pk'", gameResults[2], games[matchid].id);
                                        m_dbCommand.ExecuteNonQuery();
                                        if (Globals.readMatchStats)
                                        {
                                            foreach(var kv in playerStats)
                                            { 
                                                m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, '{1}', '{2}', 'number')",
                                                    games[matchid].id,kv.Key,kv.Value);
                                                m_dbCommand.ExecuteNonQuery();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // new game
                                    players[hplayerid].dirty = players[vplayerid].dirty = true;
                                    string h = hscore.ToString();
                                    string v = vscore.ToString();
                                    if (hgoals != hscore || vgoals != vscore)
                                    {
                                        // strip out shootout wins
                                        int shootout1 = hscore - hgoals;
                                        int shootout2 = vscore - vgoals;
                                        h = string.Format("{0}({1})", hgoals, shootout1);
                                        v = string.Format("{0}({1})", vgoals, shootout2);
                                    }
                                    // New matches are inserted with the league id, the team row
                                    // ids that UpdatePlayers put in Player.id, the match id as
                                    // datafeedID, m_dataSourceID as sourceID, output 1 and status
                                    // "Swiss Round N"; format argument 8 fills the status column.
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score (leagueID, vteamID, hteamID, gamestate, vscore, hscore, status, datafeedID, sourceID, output) VALUES ({0}, {1}, {2}, '{3}', '{4}', '{5}', '{8}', {6}, {7}, 1)",
                                        leagueID, players[vplayerid].id, players[hplayerid].id, gamestate, v, h, matchid, m_dataSourceID, "Swiss Round " + round.ToString());
                                    m_dbCommand.ExecuteNonQuery();
                                    int newID = (int)m_dbCommand.LastInsertedId;
                                    // The tags written here include vplayerid and hplayerid as
                                    // feed ids, which is what the games query at the top reads
                                    // back on the next run; roundType is swiss, and round and
                                    // roundName carry N.
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'vrecord', '{1}', 'text')", newID, vrecord);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'hrecord', '{1}', 'text')", newID, hrecord);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'vplayerid', '{1}', 'number')", newID, vplayerid);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'hplayerid', '{1}', 'number')", newID, hplayerid);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'matchid', '{1}', 'number')", newID, matchid);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'roundType', 'swiss', 'text')", newID);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'round', '{1}', 'number')", newID, round);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'roundName', '{1}', 'text')", newID, "Swiss Round " + round.ToString());
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'game1', '{1}', 'text')", newID, gameResults[0]);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'game2', '{1}', 'text')", newID, gameResults[1]);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'pk', '{1}', 'text')", newID, gameResults[2]);
                                    m_dbCommand.ExecuteNonQuery();
                                    if (gamestate == "Final" && Globals.readMatchStats)
                                    {
                                        foreach (var kv in playerStats)
                                        {
                                            m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, '{1}', '{2}', 'number')",
                                                newID, kv.Key, kv.Value);
                                            m_dbCommand.ExecuteNonQuery();
                                        }
                                    }
                                }
                            }
                            catch (Exception ex1)
                            {
                                // An error in one match is logged and kept in m_errMsg, and the
                                // loop goes on with the next match.
                                m_errMsg = ex1.Message;
                                ErrorLog.Log(ErrorLogType.ErrorAndFeedback, "ReadFeed() - rounds: " + m_errMsg);
                            }
                        }
                        round++;
                    }
                }

                //
                // brackets
                //
                json = string.Empty;
                url = string.Format(URL_BRACKETS, Globals.eventID, leagueURL);
                using (WebClient client = new WebClient())
                {
                    try
                    {
                        json = client.DownloadString(url);
                    }
                    catch (Exception ex1)
                    {
                        m_errMsg = ex1.Message;
                        ErrorLog.Log(ErrorLogType.ErrorAndFeedback, "ReadFeed() - brackets: " + m_errMsg);
                    }
                }
                if (json.Length > 0)
                {
                    JObject roundsJSON = JObject.Parse(json);
                    JArray rounds = (JArray)roundsJSON["rounds"];

                    round = 1;
                    foreach (JObject r in rounds)
                    {
                        foreach (JObject match in (JArray)r["matches"])
                        {
                            try
                            {
                                matchid = (int)match["id"];
                                Score s;
         
                                if (games.TryGetValue(matchid, out s))
                                {
                                    s.keepit = true;
                                    // A stored match whose players are not both in the roster is
                                    // kept but contributes nothing.
                                    if (!players.ContainsKey(s.hplayerid) || !players.ContainsKey(s.vplayerid))
                                        continue;
                                    if (s.state == "Final")
                                    {
                                        // Replaying a stored final result adds to wins and losses
                                        // and to GF and GA, with the same tie rule as the Swiss
                                        // path.
                                        if (s.hscore > s.vscore)
                                        {
                                            if (players.ContainsKey(s.hplayerid))
                                                players[s.hplayerid].wins++;
                                            if (players.ContainsKey(s.vplayerid))
                                                players[s.vplayerid].losses++;
                                        }
                                        else
                                        {
                                            if (players.ContainsKey(s.vplayerid))
                                                players[s.vplayerid].wins++;
                                            if (players.ContainsKey(s.hplayerid))
                                                players[s.hplayerid].losses++;
                                        }
                                        if (players.ContainsKey(s.hplayerid))
                                        {
                                            players[s.hplayerid].GF += s.hgoals;
                                            players[s.hplayerid].GA += s.vgoals;
                                        }
                                        if (players.ContainsKey(s.vplayerid))
                                        {
                                            players[s.vplayerid].GF += s.vgoals;
                                            players[s.vplayerid].GA += s.hgoals;
                                        }
                                        continue;
                                    }
                                }

                                using (WebClient client = new WebClient())
                                {
                                    try
                                    {
                                        url = string.Format(URL_MATCH, Globals.eventID, matchid);
                                        json = client.DownloadString(url);
                                    }
                                    catch (Exception ex1)
                                    {
                                        m_errMsg = ex1.Message;
                                        ErrorLog.Log(ErrorLogType.ErrorAndFeedback, "ReadFeed() - match: " + m_errMsg);
                                        continue;
                                    }
                                }
                                JObject matchJSON = JObject.Parse(json);
                                if (matchJSON["player_one_id"].Type == JTokenType.Null || matchJSON["player_two_id"].Type == JTokenType.Null)
                                    continue;

                                int hplayerid = (int)matchJSON["player_one_id"];
                                int vplayerid = (int)matchJSON["player_two_id"];
                                if (!players.ContainsKey(hplayerid) || !players.ContainsKey(vplayerid))
                                    continue;

                                // get score
                                string gamestate = "Pregame";
                                int hscore = 0;
                                int vscore = 0;
                                Dictionary<string, int> playerStats = new Dictionary<string, int>();

                                matchround = 0;
                                List<string> gameResults = new List<string>();
                                for (int j = 0; j < 4; j++)
                                    gameResults.Add(string.Empty);
                                int hgoals = 0;
                                int vgoals = 0;

                                if (matchJSON["score_winner"] != null && matchJSON["player_winner_id"] != null && matchJSON["score_winner"].Type != JTokenType.Null && matchJSON["player_winner_id"].Type != JTokenType.Null)
                                {
                                    gamestate = "Final";
                                    int winner = (int)matchJSON["score_winner"];
                                    int loser = (int)matchJSON["score_loser"];
                                    if ((int)matchJSON["player_winner_id"] == hplayerid)
                                    {
                                        hscore = winner;
                                        vscore = loser;
                                    }
                                    else
                                    {
                                        hscore = loser;
                                        vscore = winner;
                                    }
                                    foreach (JObject result in (JArray)matchJSON["scores"])
                                    {
                                        if (result["resultTeamOne"].Type != JTokenType.Null && result["resultTeamTwo"].Type != JTokenType.Null)
                                        {
                                            int hgame = (int)result["resultTeamOne"];
                                            int vgame = (int)result["resultTeamTwo"];
                                            if (matchround < 2)
                                            {
                                                hgoals += hgame;
                                                vgoals += vgame;
                                            }
                                            gameResults[matchround] = string.Format("{0}-{1}", hgame, vgame);
                                            if (Globals.readMatchStats)
                                            {
                                                if (result["shotsTeamOne"].Type != JTokenType.Null)
                                                {
                                                    if (matchround == 0)
                                                        playerStats.Add("hshots", (int)result["shotsTeamOne"]);
                                                    else
                                                        if (playerStats.ContainsKey("hshots"))
                                                        playerStats["hshots"] += (int)result["shotsTeamOne"];
                                                }
                                                if (result["shotsTeamTwo"].Type != JTokenType.Null)
                                                {
                                                    if (matchround == 0)
                                                        playerStats.Add("vshots", (int)result["shotsTeamTwo"]);
                                                    else
                                                        if (playerStats.ContainsKey("vshots"))
                                                        playerStats["vshots"] += (int)result["shotsTeamTwo"];
                                                }
                                                if (result["playerOneShotsOnGoal"].Type != JTokenType.Null)
                                                {
                                                    if (matchround == 0)
                                                        playerStats.Add("hshotsongoal", (int)result["playerOneShotsOnGoal"]);
                                                    else
                                                        if (playerStats.ContainsKey("hshotsongoal"))
                                                        playerStats["hshotsongoal"] += (int)result["playerOneShotsOnGoal"];
                                                }
                                                if (result["playerTwoShotsOnGoal"].Type != JTokenType.Null)
                                                {
                                                    if (matchround == 0)
                                                        playerStats.Add("vshotsongoal", (int)result["playerTwoShotsOnGoal"]);
                                                    else
                                                        if (playerStats.ContainsKey("vshotsongoal"))
                                                        playerStats["vshotsongoal"] += (int)result["playerTwoShotsOnGoal"];
                                                }
                                                if (result["possessionTeamOne"].Type != JTokenType.Null)
                                                {
                                                    if (matchround == 0)
                                                        playerStats.Add("hpossession", (int)result["possessionTeamOne"]);
                                                    else
                                                        if (playerStats.ContainsKey("hpossession"))
                                                        playerStats["hpossession"] += (int)result["possessionTeamOne"];
                                                }
                                                if (result["possessionTeamTwo"].Type != JTokenType.Null)
                                                {
                                                    if (matchround == 0)
                                                        playerStats.Add("vpossession", (int)result["possessionTeamTwo"]);
                                                    else
                                                        if (playerStats.ContainsKey("vpossession"))
                                                        playerStats["vpossession"] += (int)result["possessionTeamTwo"];
                                                }
                                                if (result["playerOneCorners"].Type != JTokenType.Null)
                                                {
                                                    if (matchround == 0)
                                                        playerStats.Add("hcorners", (int)result["playerOneCorners"]);
                                                    else
                                                        if (playerStats.ContainsKey("hcorners"))
                                                        playerStats["hcorners"] += (int)result["playerOneCorners"];
                                                }
                                                if (result["playerTwoCorners"].Type != JTokenType.Null)
                                                {
                                                    if (matchround == 0)
                                                        playerStats.Add("vcorners", (int)result["playerTwoCorners"]);
                                                    else
                                                        if (playerStats.ContainsKey("vcorners"))
                                                        playerStats["vcorners"] += (int)result["playerTwoCorners"];
                                                }
                                            }
                                            matchround++;
                                        }
                                    }
                                }
                                if (gamestate == "Final")
                                {
                                    if (Globals.readMatchStats)
                                    {
                                        if (playerStats.ContainsKey("hpossession") && playerStats.ContainsKey("vpossession"))
                                        {
                                            playerStats["hpossession"] = playerStats["hpossession"] / matchround;
                                            playerStats["vpossession"] = playerStats["hpossession"] == 0 ? 0 : 100 - playerStats["hpossession"];
                                        }
                                    }
                                    // The loser of a final bracket match is marked eliminated; the
                                    // flag stays set on the Player across later reads.
                                    if (hscore > vscore)
                                    {
                                        players[vplayerid].eliminated = true;
                                        players[vplayerid].losses++;
                                        players[hplayerid].wins++;
                                    }
                                    else
                                    {
                                        players[hplayerid].eliminated = true;
                                        players[vplayerid].wins++;
                                        players[hplayerid].losses++;
                                    }

                                    players[hplayerid].GF += hgoals;
                                    players[hplayerid].GA += vgoals;
                                    players[vplayerid].GF += vgoals;
                                    players[vplayerid].GA += hgoals;
                                }
                                string hrecord = string.Empty;
                                string vrecord = string.Empty;
                                int wins = 0;
                                int losses = 0;

                                // Bracket records combine the Swiss WL count with bracket wins and
                                // losses so far; WL "WWWLL" plus one bracket win gives "4-2".
                                for (int j = 0; j < players[hplayerid].WL.Length; j++)
                                    if (players[hplayerid].WL[j] == 'W')
                                        wins++;
                                    else if (players[hplayerid].WL[j] == 'L')
                                        losses++;
                                wins = wins + players[hplayerid].wins;
                                losses = losses + players[hplayerid].losses;

                                hrecord = string.Format("{0}-{1}", wins, losses);
                                wins = losses = 0;

                                for (int j = 0; j < players[vplayerid].WL.Length; j++)
                                    if (players[vplayerid].WL[j] == 'W')
                                        wins++;
                                    else if (players[vplayerid].WL[j] == 'L')
                                        losses++;
                                wins = wins + players[vplayerid].wins;
                                losses = losses + players[vplayerid].losses;
                                vrecord = string.Format("{0}-{1}", wins, losses);
                                
                                if (games.ContainsKey(matchid))
                                {
                                    if (games[matchid].state == gamestate)
                                        continue;
                                    players[hplayerid].dirty = players[vplayerid].dirty = true;
                                    string h = hscore.ToString();
                                    string v = vscore.ToString();
                                    if (hgoals != hscore || vgoals != vscore)
                                    {
                                        // strip out shootout wins
                                        int shootout1 = hscore - hgoals;
                                        int shootout2 = vscore - vgoals;
                                        v = string.Format("{0}({1})", vgoals, shootout2);
                                        h = string.Format("{0}({1})", hgoals, shootout1);
                                    }

                                    m_dbCommand.CommandText = string.Format("UPDATE score SET gamestate='{0}', vscore='{1}', hscore='{2}' WHERE ID={3}",
                                        gamestate, v, h, games[matchid].id);
                                    m_dbCommand.ExecuteNonQuery();
                                    if (gamestate == "Final")
                                    {
                                        m_dbCommand.CommandText = string.Format("UPDATE score_tag SET `value`='{0}' WHERE scoreID={1} AND `key`='vrecord'", vrecord, games[matchid].id);
                                        m_dbCommand.ExecuteNonQuery();
                                        m_dbCommand.CommandText = string.Format("UPDATE score_tag SET `value`='{0}' WHERE scoreID={1} AND `key`='hrecord'", hrecord, games[matchid].id);
                                        m_dbCommand.ExecuteNonQuery();
                                        m_dbCommand.CommandText = string.Format("UPDATE score_tag SET `value`='{0}' WHERE scoreID={1} AND `key`='game1'", gameResults[0], games[matchid].id);
                                        m_dbCommand.ExecuteNonQuery();
                                        m_dbCommand.CommandText = string.Format("UPDATE score_tag SET `value`='{0}' WHERE scoreID={1} AND `key`='game2'", gameResults[1], games[matchid].id);
                                        m_dbCommand.ExecuteNonQuery();
                                        m_dbCommand.CommandText = string.Format("UPDATE score_tag SET `value`='{0}' WHERE scoreID={1} AND `key`='pk'", gameResults[2], games[matchid].id);
                                        m_dbCommand.ExecuteNonQuery();
                                        if (Globals.readMatchStats)
                                        {
                                            foreach (var kv in playerStats)
                                            {
                                                m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, '{1}', '{2}', 'number')",
                                                    games[matchid].id, kv.Key, kv.Value);
                                                m_dbCommand.ExecuteNonQuery();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // new game
                                    players[hplayerid].dirty = players[vplayerid].dirty = true;
                                    string h = hscore.ToString();
                                    string v = vscore.ToString();
                                    if (hgoals != hscore || vgoals != vscore)
                                    {
                                        // strip out shootout wins
                                        int shootout1 = hscore - hgoals;
                                        int shootout2 = vscore - vgoals;
                                        h = string.Format("{0}({1})", hgoals, shootout1);
                                        v = string.Format("{0}({1})", vgoals, shootout2);
                                    }
                                    // Inserted like the Swiss case, with status "Bracket Round N"
                                    // and roundType bracket.
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score (leagueID, vteamID, hteamID, gamestate, vscore, hscore, status, datafeedID, sourceID, output) VALUES ({0}, {1}, {2}, '{3}', '{4}', '{5}', '{8}', {6}, {7}, 1)",
                                        leagueID, players[vplayerid].id, players[hplayerid].id, gamestate, v, h, matchid, m_dataSourceID, "Bracket Round " + round.ToString());
                                    m_dbCommand.ExecuteNonQuery();
                                    int newID = (int)m_dbCommand.LastInsertedId;
                                    // The stored round name comes from the roundNames snapshot:
                                    // rounds 1 to 32 have an entry, so an unnamed grid row gives
                                    // an empty name, and only rounds past 32 fall back to the
                                    // number. The name is escaped because it is free text typed
                                    // into the grid.
                                    string roundName = round.ToString();
                                    if (roundNames.ContainsKey(round))
                                        roundName = roundNames[round];

                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'vrecord', '{1}', 'text')", newID, vrecord);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'hrecord', '{1}', 'text')", newID, hrecord);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'vplayerid', '{1}', 'number')", newID, vplayerid);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'hplayerid', '{1}', 'number')", newID, hplayerid);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'matchid', '{1}', 'number')", newID, matchid);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'roundType', 'bracket', 'text')", newID);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'round', '{1}', 'number')", newID, round);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'roundName', '{1}', 'text')", newID, MySqlHelper.EscapeString(roundName));
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'game1', '{1}', 'text')", newID, gameResults[0]);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'game2', '{1}', 'text')", newID, gameResults[1]);
                                    m_dbCommand.ExecuteNonQuery();
                                    m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, 'pk', '{1}', 'text')", newID, gameResults[2]);
                                    m_dbCommand.ExecuteNonQuery();
                                    if (gamestate == "Final" && Globals.readMatchStats)
                                    {
                                        foreach (var kv in playerStats)
                                        {
                                            m_dbCommand.CommandText = string.Format("INSERT INTO score_tag (scoreID, `key`, `value`, `type`) VALUES ({0}, '{1}', '{2}', 'number')",
                                                newID, kv.Key, kv.Value);
                                            m_dbCommand.ExecuteNonQuery();
                                        }
                                    }
                                }
                            }
                            catch (Exception ex1)
                            {
                                m_errMsg = ex1.Message;
                                ErrorLog.Log(ErrorLogType.ErrorAndFeedback, "ReadFeed() - brackets: " + m_errMsg);
                            }
                        }
                        round++;
                    }
                }


                //
                // calculate MB
                //
                foreach (Player p in players.Values)
                {
                    if (p.dirty)
                    {
                        string swissStatus = string.Empty;
                        int wins = 0;
                        int losses = 0;
                        // Here wins and losses are Swiss results counted from WL, while p.wins and
                        // p.losses still hold bracket results only.
                        for (int j = 0; j < p.WL.Length; j++)
                            if (p.WL[j] == 'W')
                                wins++;
                            else if (p.WL[j] == 'L')
                                losses++;

                        // A player is out after four Swiss losses or after any bracket loss.
                        if (losses >= 4)
                            p.eliminated = true;
                        else if (p.losses> 0)
                            p.eliminated = true;

                        // swissStatus is "eliminated" at four Swiss losses and "advanced" at four
                        // Swiss wins; the wins check comes second, so it takes precedence when
                        // both hold.
                        if (losses >= 4)
                            swissStatus = "eliminated";
                        if (wins >= 4)
                            swissStatus = "advanced";

                        // calculate team tags to see
                        p.wins += wins;
                        p.losses += losses;
                        p.GP = p.wins + p.losses;

                        // out
                        m_dbCommand.CommandText = string.Format("UPDATE team_tag SET `value`='{0}' WHERE teamID={1} AND `key`='out'", p.eliminated, p.id);
                        m_dbCommand.ExecuteNonQuery();

                        m_dbCommand.CommandText = string.Format("UPDATE team_tag SET `value`='{0}' WHERE teamID={1} AND `key`='GF'", p.GF, p.id);
                        m_dbCommand.ExecuteNonQuery();
                        m_dbCommand.CommandText = string.Format("UPDATE team_tag SET `value`='{0}' WHERE teamID={1} AND `key`='GA'", p.GA, p.id);
                        m_dbCommand.ExecuteNonQuery();
                        // GFA and GAA are goals per game to two decimals, "0.00" when GP is 0; GF
                        // 7 over GP 3 gives "2.33".
                        m_dbCommand.CommandText = string.Format("UPDATE team_tag SET `value`='{0}' WHERE teamID={1} AND `key`='GFA'", p.GP == 0 ? "0.00" : ((decimal)p.GF / p.GP).ToString("0.00"), p.id);
                        m_dbCommand.ExecuteNonQuery();
                        m_dbCommand.CommandText = string.Format("UPDATE team_tag SET `value`='{0}' WHERE teamID={1} AND `key`='GAA'", p.GP == 0 ? "0.00" : ((decimal)p.GA / p.GP).ToString("0.00"), p.id);
                        m_dbCommand.ExecuteNonQuery();
                        // WL is stored as the raw sequence of results, for example "WWLW".
                        m_dbCommand.CommandText = string.Format("UPDATE team_tag SET `value`='{0}' WHERE teamID={1} AND `key`='WL'", p.WL, p.id);
                        m_dbCommand.ExecuteNonQuery();

                        m_dbCommand.CommandText = string.Format("UPDATE team_tag SET `value`='{0}' WHERE teamID={1} AND `key`='GP'", p.GP.ToString(), p.id);
                        m_dbCommand.ExecuteNonQuery();

                        m_dbCommand.CommandText = string.Format("UPDATE team_tag SET `value`='{0}' WHERE teamID={1} AND `key`='wins'", p.wins.ToString(), p.id);
                        m_dbCommand.ExecuteNonQuery();
                        m_dbCommand.CommandText = string.Format("UPDATE team_tag SET `value`='{0}' WHERE teamID={1} AND `key`='losses'", p.losses.ToString(), p.id);
                        m_dbCommand.ExecuteNonQuery();

                        m_dbCommand.CommandText = string.Format("UPDATE team_tag SET `value`='{0}' WHERE teamID={1} AND `key`='swissStatus'", swissStatus, p.id);
                        m_dbCommand.ExecuteNonQuery();

                        m_dbCommand.CommandText = string.Format("UPDATE team_tag SET `value`='{0}' WHERE teamID={1} AND `key`='MB'", p.MB, p.id);
                        m_dbCommand.ExecuteNonQuery();
                    }
                }

                //
                // delete games not seen so far
                //
                foreach(Score s1 in games.Values)
                {
                    if (!s1.keepit)
                    {
                        m_dbCommand.CommandText = string.Format("DELETE FROM score WHERE ID={0}" , s1.id);
                        m_dbCommand.ExecuteNonQuery();
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors outside the per-match handlers land here and end this league's read
                // early.
                m_errMsg = ex.Message;
                ErrorLog.Log(ErrorLogType.ErrorAndFeedback, "ReadFeed() - bottom: " + m_errMsg);

            }
        }

        /// <summary>
        /// Setting the field directly to 1 skips the clock display update; the tick then brings it
        /// to 0 and starts a read at once, the same way the timer would.
        /// </summary>
        private void buttonReadNow_Click(object sender, EventArgs e)
        {
            m_clockSeconds = 1;
            timerDatafeed_Tick(null, null);
        }

        /// <summary>
        /// Runs on a worker thread at startup. The connection result is not checked here, because
        /// the completion handler looks at m_dbConnGUI.State; the update-check results are left in
        /// m_upToDate and m_currentVersion for that handler.
        /// </summary>
        private void bgWorkerLoading_DoWork(object sender, DoWorkEventArgs e)
        {
            DBInitGUI();
            DBConnectGUI();

            // check for updates
            m_upToDate = BLSoft.CheckForUpdates.IsUpToDate(Application.ProductName, Application.ProductVersion);
            if (!m_upToDate)
                m_currentVersion = BLSoft.CheckForUpdates.GetCurrentVersion(Application.ProductName);
        }

        /// <summary>
        /// Applies the startup results on the UI thread. ToggleDBStatus(true) needs the connection
        /// still open, so it runs before the disconnect; ToggleEnabledStatus then applies the saved
        /// enabled flag, which sets the timer and buttons.
        /// </summary>
        private void bgWorkerLoading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (m_dbConnGUI.State == ConnectionState.Open)
            {
                ToggleDBStatus(true);
                DBDisconnectGUI();
            }
            else
                ToggleDBStatus(false);

            ToggleEnabledStatus(Globals.enabled);
            panelLoading.Visible = false;

            // The status label is a link only when a newer version is known; clicking it then
            // opens the installer through toolStripStatusLabel1_Click. An empty current version
            // means the product is not listed by the update check.
            toolStripStatusLabel1.IsLink = false;
            if (!m_upToDate)
            {
                if (m_currentVersion.Length == 0)
                    toolStripStatusLabel1.Text = string.Format("{0} is not in the Check For Updates database", Application.ProductName);
                else
                {
                    toolStripStatusLabel1.IsLink = true;
                    toolStripStatusLabel1.Text = string.Format("An update is available for {0}", Application.ProductName);
                }
            }
            else
                toolStripStatusLabel1.Text = string.Format("{0} is up-to-date", Application.ProductName);
        }

        /// <summary>
        /// A new interval is saved and the countdown restarted at once from the full value; 10
        /// minutes gives 600 seconds, shown as "10:00". The box allows 1 to 720 minutes, so the
        /// clock shows at most "720:00".
        /// </summary>
        private void numericUpDownDatafeedInterval_ValueChanged(object sender, EventArgs e)
        {
            if (m_ignoreEvents)
                return;
            Globals.clockInterval = (int)numericUpDownDatafeedInterval.Value;
            clockSeconds = Globals.clockInterval * 60;
            Globals.WritePreferences();
        }

        private void readTodaysLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ErrorLog.ShowCurrentLog();
        }

        private void reportABugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utilities.StartProcessSupport();
        }

        private void contactElrofenLakeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utilities.StartProcessContactUs();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utilities.ShowAbout();
        }

        /// <summary>
        /// Closing the form raises FormMain_FormClosed, which sends the closing heartbeat and saves
        /// preferences.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fetches preferences from the Flow URL and, when both DBLocation and DBName come back
        /// non-empty, fills the server and database boxes, saves the URL and clicks Test
        /// Connection, which copies the boxes into Globals and connects. User id and password are
        /// left as typed.
        /// </summary>
        private void buttonURL_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            ReaderUtils.FlowConnect flow = new ReaderUtils.FlowConnect(textBoxFlowURL.Text);
            if (flow != null)
            {
                var items = flow.GetPreferences();
                string dbLocation = ReaderUtils.FlowPreferenceItemExtensions.GetValue(items, "DBLocation");
                string dbName = ReaderUtils.FlowPreferenceItemExtensions.GetValue(items, "DBName");

                if (dbLocation.Length > 0 && dbName.Length > 0)
                {
                    textBoxMysqlServer.Text = dbLocation;
                    textBoxMysqlDatabase.Text = dbName;
                    Globals.FlowURL = textBoxFlowURL.Text;
                    buttonTestDBConnect.PerformClick();
                }
                else
                    MessageBox.Show("Couldn't get attributes from that url");
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Typing only updates Globals; the value is saved at close or with the next preference
        /// write. Rosters already loaded are kept, so a new event id changes the players only once
        /// a league's dictionary is empty.
        /// </summary>
        private void textBoxEventID_TextChanged(object sender, EventArgs e)
        {
            if (!m_ignoreEvents)
                Globals.eventID = textBoxEventID.Text;
        }

        /// <summary>
        /// Only the Globals flag changes; ReadFeed checks it at the start of each read.
        /// </summary>
        private void checkBoxReadXBOX_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_ignoreEvents)
                Globals.readXBOX = checkBoxReadXBOX.Checked;
        }

        /// <summary>
        /// Same as the other league checkbox: only the Globals flag changes.
        /// </summary>
        private void checkBoxReadPS4_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_ignoreEvents)
                Globals.readPS4 = checkBoxReadPS4.Checked;
        }

        /// <summary>
        /// Each click flips Globals.enabled through ToggleEnabledStatus.
        /// </summary>
        private void buttonPlayPause_Click(object sender, EventArgs e)
        {
            ToggleEnabledStatus(!Globals.enabled);
        }

        /// <summary>
        /// Takes effect on the next read; it decides whether per-game statistics are summed and
        /// stored for final matches.
        /// </summary>
        private void checkBoxReadMatchStats_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_ignoreEvents)
                Globals.readMatchStats = checkBoxReadMatchStats.Checked;
        }

        /// <summary>
        /// Checks each stored final score in the enabled leagues against the feed and offers to
        /// delete those that differ, so the next read inserts them again as new games. It runs on
        /// the UI thread through m_dbConn and m_dbCommand, the same objects the feed worker uses,
        /// and the button is enabled only while the feed is paused.
        /// </summary>
        private void buttonAuditScores_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // games that don't check out
            List<int> badMatchIDs = new List<int>();
            List<string> leagues = new List<string>();
            if (Globals.readXBOX)
                leagues.Add("XBOX");
            if (Globals.readPS4)
                leagues.Add("PS4");
            DBInit();
            if (!DBConnect())
            {
                MessageBox.Show("could not connect to database");
                return;
            }
            try
            {

            string json = string.Empty;

                foreach (string league in leagues)
                {
                    int leagueID = 0;

                    // Same hub-scoped league lookup as the feed; a league that is not found is
                    // skipped.
                    m_dbCommand.CommandText = string.Format("SELECT ID FROM league WHERE code='{0}'{1}", league, hubClause);
                    MySqlDataReader rdr = m_dbCommand.ExecuteReader();
                    if (rdr.HasRows)
                    {
                        rdr.Read();
                        leagueID = rdr.GetInt32(0);
                    }
                    rdr.Close();
                    if (leagueID == 0)
                        continue;

                    //
                    // get games so far
                    //
                    Dictionary<int, Score> games = new Dictionary<int, Score>();
                    // Same stored-score query as ReadFeed, but only Final rows are kept and
                    // parsed, since only finished matches can be compared.
                    m_dbCommand.CommandText = string.Format(
                        "SELECT S.datafeedID, S.gamestate, S.ID, S.vscore, S.hscore, " +
                        "MAX(case when TAG.key = 'vplayerid' then CAST(TAG.value AS UNSIGNED) end) as vplayerid, " +
                        "MAX(case when TAG.key = 'hplayerid' then CAST(TAG.value AS UNSIGNED) end) as hplayerid " +
                        "FROM score_tag TAG JOIN score S ON TAG.scoreID = S.ID " +
                        "WHERE leagueID = {0} AND TAG.key IN ('vplayerid', 'hplayerid') GROUP BY TAG.scoreID", 
                        leagueID);
                    rdr = m_dbCommand.ExecuteReader();
                    if (rdr.HasRows)
                    {
                        while (rdr.Read())
                        {
                            if (!rdr.IsDBNull(0))
                            {
                                int datafeedID = rdr.GetInt32(0);
                                if (!games.ContainsKey(datafeedID))
                                {
                                    Score s = new Score();
                                    s.id = rdr.GetInt32(2);
                                    s.state = rdr.GetString(1);
                                    if (s.state == "Final")
                                    {
                                        string vscore = rdr.GetString(3);
                                        string hscore = rdr.GetString(4);
                                        if (int.TryParse(vscore, out s.vscore))
                                        s.vgoals = s.vscore;
                                        else
                                        {
                                            string[] vparts = vscore.Split('(');
                                            if (vparts.Length == 2)
                                            {
                                                int.TryParse(vparts[0], out s.vgoals);
                                                int.TryParse(vparts[1].Replace(")", string.Empty), out s.vscore);
                                                s.vscore += s.vgoals;
                                            }
                                        }
                                        if (int.TryParse(hscore, out s.hscore))
                                            s.hgoals = s.hscore;
                                        else
                                        {
                                            string[] hparts = hscore.Split('(');
                                            if (hparts.Length == 2)
                                            {
                                                int.TryParse(hparts[0], out s.hgoals);
                                                int.TryParse(hparts[1].Replace(")", string.Empty), out s.hscore);
                                                s.hscore += s.hgoals;
                                            }
                                        }
                                        s.vplayerid = rdr.GetInt32(5);
                                        s.hplayerid = rdr.GetInt32(6);
                                        games.Add(datafeedID, s);
                                    }
                                }
                            }
                        }
                    }
                    rdr.Close();

                    // Each stored final match is downloaded again; a failed download skips that
                    // game without marking it.
                    foreach (var kv in games)
                    {
                        using (WebClient client = new WebClient())
                        {
                            try
                            {
                                json = client.DownloadString(string.Format(URL_MATCH, Globals.eventID, kv.Key));
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.Log(ErrorLogType.Error, ex.Message);
                                m_errMsg = ex.Message;
                                continue;
                            }
                        }
                        JObject matchJSON = JObject.Parse(json);
                        int hplayerid = 0;
                        int vplayerid = 0;
                        int hscore = 0;
                        int vscore = 0;
                        // A game is marked bad when the feed's player one and two differ from the
                        // stored home and visitor ids, when the feed has no winner, or when the
                        // feed's scores differ from the parsed stored ones. Stored "3(1)" counts
                        // as 4 here, so it matches a feed score of 4. A game whose feed players
                        // are not yet set is left unmarked.
                        if (matchJSON["player_one_id"].Type != JTokenType.Null && matchJSON["player_two_id"].Type != JTokenType.Null)
                        {
                            hplayerid = (int)matchJSON["player_one_id"];
                            vplayerid = (int)matchJSON["player_two_id"];
                            if (hplayerid != kv.Value.hplayerid || vplayerid != kv.Value.vplayerid)
                                badMatchIDs.Add(kv.Value.id);
                            else
                            {
                                // get score
                                if (matchJSON["player_winner_id"].Type != JTokenType.Null && matchJSON["player_winner_id"].Type != JTokenType.Null)
                                {
                                    int winner = (int)matchJSON["score_winner"];
                                    int loser = (int)matchJSON["score_loser"];
                                    if ((int)matchJSON["player_winner_id"] == hplayerid)
                                    {
                                        hscore = winner;
                                        vscore = loser;
                                    }
                                    else
                                    {
                                        hscore = loser;
                                        vscore = winner;
                                    }
                                    if (hscore != kv.Value.hscore || vscore != kv.Value.vscore)
                                        badMatchIDs.Add(kv.Value.id);
                                }
                                else
                                    badMatchIDs.Add(kv.Value.id);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ex.Message);
            }
            // Nothing is deleted without a Yes; each delete has its own handler so one failure
            // does not stop the rest.
            if (badMatchIDs.Count > 0)
            {
                if (MessageBox.Show(string.Format("{0} games don't check out. Delete them so they can be reread on next read of the feed?", badMatchIDs.Count), "Audit games", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach (int id in badMatchIDs)
                    {
                        try
                        {
                            m_dbCommand.CommandText = string.Format("DELETE FROM score WHERE ID={0}", id);
                            m_dbCommand.ExecuteNonQuery();
                        }
                        catch(Exception ex)
                        {
                            ErrorLog.Log(ex.Message);
                        }
                    }
                }
            }
            else
                MessageBox.Show("All games checkout!");
            // The connection opened for the audit is closed after the user answers.
            DBDisconnect();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Affects only the next roster fetch, since GetPlayers applies it while building players
        /// and a loaded roster is kept.
        /// </summary>
        private void checkBoxUseSeatAsTeamCode_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_ignoreEvents)
                Globals.useSeatAsTeamCode = checkBoxUseSeatAsTeamCode.Checked;
        }

        /// <summary>
        /// Only acts when an update check has made the label a link; the installer URL is opened
        /// with the shell, and any failure is shown to the user.
        /// </summary>
        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {
            if (toolStripStatusLabel1.IsLink)
            {
                try
                {
                    System.Diagnostics.Process.Start(CheckForUpdates.GetInstallerURL(Application.ProductName));
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Trouble downloading new build: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Only the Globals flag changes; ReadFeed reads it when deciding whether to walk Swiss
        /// rounds.
        /// </summary>
        private void checkBoxHasSwiss_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_ignoreEvents)
                Globals.hasSwiss = checkBoxHasSwiss.Checked;
        }

        /// <summary>
        /// Stores the chosen group and derives the hub filter used by every league lookup: a hub
        /// with ID 7 gives " AND hubID=7", while "Global" or a name missing from contentGroups
        /// leaves hubID null and gives " AND hubID IS NULL". hubID is also the value given to a
        /// league created by UpdatePlayers.
        /// </summary>
        private void comboBoxContentGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            Globals.contentGroup = comboBoxContentGroup.Text;

            contentGroups.TryGetValue(Globals.contentGroup, out hubID);
            // hubClause goes through the lock because the feed worker reads it while the UI thread
            // may set it.
            if (hubID != null)
                hubClause = string.Format(" AND hubID={0}", hubID);
            else
                hubClause = " AND hubID IS NULL";
        }

        /// <summary>
        /// Runs the same update check as the startup worker, but on the UI thread; it sets the
        /// status label the same way and then shows its text in a message box.
        /// </summary>
        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripStatusLabel1.IsLink = false;
            if (!CheckForUpdates.IsUpToDate(Application.ProductName, Application.ProductVersion))
            {
                if (CheckForUpdates.GetCurrentVersion(Application.ProductName).Length == 0)
                    toolStripStatusLabel1.Text = string.Format("{0} is not in the Check For Updates database", Application.ProductName);
                else
                {
                    toolStripStatusLabel1.IsLink = true;
                    toolStripStatusLabel1.Text = string.Format("An update is available for {0}", Application.ProductName);
                }
            }
            else
                toolStripStatusLabel1.Text = string.Format("{0} is up-to-date", Application.ProductName);
            MessageBox.Show(toolStripStatusLabel1.Text);
        }

    }
}
