using System;
using System.Collections.Generic;

namespace dummyReader
{
    partial class FormMain
    {
        private string URL_PLAYERS { get { return Globals.FeedURL + "/{0}/players/{1}"; } }
        private string URL_ROUNDS { get { return Globals.FeedURL + "/{0}/rounds/{1}"; } }
        private string URL_BRACKETS { get { return Globals.FeedURL + "/{0}/brackets/{1}"; } }
        private string URL_MATCH { get { return Globals.FeedURL + "/{0}/matches/{1}"; } }
        private string URL_STANDINGS { get { return Globals.FeedURL + "/{0}/standings/{1}"; } }

        private class Team
        {
            public int id;
            public bool delete = true;
        }

        private class Score
        {
            public int id;
            public int vplayerid;
            public int hplayerid;
            public int vscore;
            public int hscore;
            public int vgoals;
            public int hgoals;
            public string state = "Pregame";
            public bool keepit = false;
        }

        private class Player
        {
            public int id;
            public int wins;
            public int losses;
            public int GA;
            public int GP;
            public int GF;
            public int MB;
            public bool eliminated;
            public bool dirty;
            public string name = string.Empty;
            public string countryCode = string.Empty;
            public string gamertag = string.Empty;
            public string seat = string.Empty;
            public string teamName = string.Empty;
            public string WL = string.Empty;
        }

        private int? hubID = null;
        private string hubClause
        {
            get { lock (locker) { return _hubClause; } }
            set { lock (locker) { _hubClause = value; } }
        }

        /// <summary>
        /// Gets/sets the number of seconds left to go
        /// </summary>
        private int clockSeconds
        {
            get { return m_clockSeconds; }
            set
            {
                m_clockSeconds = value;
                textBoxClock.Text = string.Format("{0}:{1:00}", m_clockSeconds / 60, m_clockSeconds % 60);
            }
        }

        /// <summary>
        /// Content groups from Chameleon
        /// </summary>
        private Dictionary<string, int?> contentGroups = new Dictionary<string, int?>();

        // member data
        private bool m_ignoreEvents = false;
        private int m_dataSourceID = 0;
        private bool m_dbOK;
        private MySql.Data.MySqlClient.MySqlConnection m_dbConn;
        private MySql.Data.MySqlClient.MySqlConnection m_dbConnGUI;
        private MySql.Data.MySqlClient.MySqlCommand m_dbCommand;
        private MySql.Data.MySqlClient.MySqlCommand m_dbCommandGUI;
        private string _hubClause = string.Empty;
        private Dictionary<int, Player> playersXbox = new Dictionary<int, Player>();
        private Dictionary<int, Player> playersPs4 = new Dictionary<int, Player>();
        private Dictionary<int, string> roundNames = new Dictionary<int, string>();
        private ReaderUtils.AgentStatus m_agentStatus = new ReaderUtils.AgentStatus();
        private bool m_upToDate = true;
        private string m_currentVersion = string.Empty;
        private string m_errMsg = string.Empty;
        private int m_clockSeconds = 300;
        private readonly object locker = new object();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageRun = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.buttonReadNow = new System.Windows.Forms.Button();
            this.buttonPlayPause = new System.Windows.Forms.Button();
            this.imageListControls = new System.Windows.Forms.ImageList(this.components);
            this.textBoxClock = new System.Windows.Forms.TextBox();
            this.tabPageDatafeed = new System.Windows.Forms.TabPage();
            this.gridRoundNames = new System.Windows.Forms.DataGridView();
            this.checkBoxHasSwiss = new System.Windows.Forms.CheckBox();
            this.checkBoxUseSeatAsTeamCode = new System.Windows.Forms.CheckBox();
            this.checkBoxReadMatchStats = new System.Windows.Forms.CheckBox();
            this.checkBoxReadPS4 = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.checkBoxReadXBOX = new System.Windows.Forms.CheckBox();
            this.numericUpDownDatafeedInterval = new System.Windows.Forms.NumericUpDown();
            this.textBoxEventID = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageChameleon = new System.Windows.Forms.TabPage();
            this.comboBoxContentGroup = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBoxFlowURL = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonURL = new System.Windows.Forms.Button();
            this.buttonTestDBConnect = new System.Windows.Forms.Button();
            this.textBoxMysqlDatabase = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxMysqlPassword = new System.Windows.Forms.TextBox();
            this.textBoxMysqlUserid = new System.Windows.Forms.TextBox();
            this.textBoxMysqlServer = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelLoading = new System.Windows.Forms.Panel();
            this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
            this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.pictureBoxDBStatus = new System.Windows.Forms.PictureBox();
            this.timerDatafeed = new System.Windows.Forms.Timer(this.components);
            this.bgWorkerDatafeed = new System.ComponentModel.BackgroundWorker();
            this.bgWorkerLoading = new System.ComponentModel.BackgroundWorker();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readTodaysLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportABugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactElrofenLakeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonAuditScores = new System.Windows.Forms.Button();
            this.ColumnRound = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRoundName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tabPageRun.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPageDatafeed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRoundNames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatafeedInterval)).BeginInit();
            this.tabPageChameleon.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panelLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDBStatus)).BeginInit();
            this.menuStrip.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageRun);
            this.tabControl.Controls.Add(this.tabPageDatafeed);
            this.tabControl.Controls.Add(this.tabPageChameleon);
            this.tabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl.Location = new System.Drawing.Point(0, 24);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(506, 345);
            this.tabControl.TabIndex = 2;
            // 
            // tabPageRun
            // 
            this.tabPageRun.BackColor = System.Drawing.Color.White;
            this.tabPageRun.Controls.Add(this.groupBox2);
            this.tabPageRun.Controls.Add(this.groupBox4);
            this.tabPageRun.Location = new System.Drawing.Point(4, 33);
            this.tabPageRun.Name = "tabPageRun";
            this.tabPageRun.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRun.Size = new System.Drawing.Size(498, 308);
            this.tabPageRun.TabIndex = 0;
            this.tabPageRun.Text = "Run";
            this.tabPageRun.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxStatus);
            this.groupBox2.Location = new System.Drawing.Point(18, 137);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(462, 152);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Status";
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.BackColor = System.Drawing.Color.LemonChiffon;
            this.textBoxStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxStatus.Location = new System.Drawing.Point(17, 42);
            this.textBoxStatus.Multiline = true;
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.textBoxStatus.Size = new System.Drawing.Size(429, 90);
            this.textBoxStatus.TabIndex = 0;
            this.textBoxStatus.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.buttonReadNow);
            this.groupBox4.Controls.Add(this.buttonPlayPause);
            this.groupBox4.Controls.Add(this.textBoxClock);
            this.groupBox4.Location = new System.Drawing.Point(18, 17);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(462, 114);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Countdown";
            // 
            // buttonReadNow
            // 
            this.buttonReadNow.Enabled = false;
            this.buttonReadNow.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonReadNow.Location = new System.Drawing.Point(307, 40);
            this.buttonReadNow.Name = "buttonReadNow";
            this.buttonReadNow.Size = new System.Drawing.Size(116, 44);
            this.buttonReadNow.TabIndex = 3;
            this.buttonReadNow.Text = "Read Now";
            this.buttonReadNow.UseVisualStyleBackColor = true;
            this.buttonReadNow.Click += new System.EventHandler(this.buttonReadNow_Click);
            // 
            // buttonPlayPause
            // 
            this.buttonPlayPause.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPlayPause.ImageIndex = 3;
            this.buttonPlayPause.ImageList = this.imageListControls;
            this.buttonPlayPause.Location = new System.Drawing.Point(212, 47);
            this.buttonPlayPause.Name = "buttonPlayPause";
            this.buttonPlayPause.Size = new System.Drawing.Size(38, 36);
            this.buttonPlayPause.TabIndex = 4;
            this.buttonPlayPause.UseVisualStyleBackColor = true;
            this.buttonPlayPause.Click += new System.EventHandler(this.buttonPlayPause_Click);
            // 
            // imageListControls
            // 
            this.imageListControls.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListControls.ImageStream")));
            this.imageListControls.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListControls.Images.SetKeyName(0, "");
            this.imageListControls.Images.SetKeyName(1, "");
            this.imageListControls.Images.SetKeyName(2, "");
            this.imageListControls.Images.SetKeyName(3, "");
            this.imageListControls.Images.SetKeyName(4, "");
            // 
            // textBoxClock
            // 
            this.textBoxClock.BackColor = System.Drawing.Color.LemonChiffon;
            this.textBoxClock.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxClock.Location = new System.Drawing.Point(17, 40);
            this.textBoxClock.Name = "textBoxClock";
            this.textBoxClock.ReadOnly = true;
            this.textBoxClock.Size = new System.Drawing.Size(161, 44);
            this.textBoxClock.TabIndex = 0;
            this.textBoxClock.TabStop = false;
            this.textBoxClock.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tabPageDatafeed
            // 
            this.tabPageDatafeed.Controls.Add(this.label5);
            this.tabPageDatafeed.Controls.Add(this.gridRoundNames);
            this.tabPageDatafeed.Controls.Add(this.checkBoxHasSwiss);
            this.tabPageDatafeed.Controls.Add(this.checkBoxUseSeatAsTeamCode);
            this.tabPageDatafeed.Controls.Add(this.checkBoxReadMatchStats);
            this.tabPageDatafeed.Controls.Add(this.checkBoxReadPS4);
            this.tabPageDatafeed.Controls.Add(this.label15);
            this.tabPageDatafeed.Controls.Add(this.checkBoxReadXBOX);
            this.tabPageDatafeed.Controls.Add(this.numericUpDownDatafeedInterval);
            this.tabPageDatafeed.Controls.Add(this.textBoxEventID);
            this.tabPageDatafeed.Controls.Add(this.label16);
            this.tabPageDatafeed.Controls.Add(this.label1);
            this.tabPageDatafeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageDatafeed.Location = new System.Drawing.Point(4, 33);
            this.tabPageDatafeed.Name = "tabPageDatafeed";
            this.tabPageDatafeed.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDatafeed.Size = new System.Drawing.Size(498, 308);
            this.tabPageDatafeed.TabIndex = 3;
            this.tabPageDatafeed.Text = "Datafeed";
            this.tabPageDatafeed.UseVisualStyleBackColor = true;
            // 
            // gridRoundNames
            // 
            this.gridRoundNames.AllowUserToAddRows = false;
            this.gridRoundNames.AllowUserToDeleteRows = false;
            this.gridRoundNames.AllowUserToResizeColumns = false;
            this.gridRoundNames.AllowUserToResizeRows = false;
            this.gridRoundNames.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridRoundNames.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnRound,
            this.ColumnRoundName});
            this.gridRoundNames.Location = new System.Drawing.Point(224, 25);
            this.gridRoundNames.Name = "gridRoundNames";
            this.gridRoundNames.RowHeadersVisible = false;
            this.gridRoundNames.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gridRoundNames.Size = new System.Drawing.Size(251, 269);
            this.gridRoundNames.TabIndex = 39;
            // 
            // checkBoxHasSwiss
            // 
            this.checkBoxHasSwiss.AutoSize = true;
            this.checkBoxHasSwiss.Location = new System.Drawing.Point(18, 189);
            this.checkBoxHasSwiss.Name = "checkBoxHasSwiss";
            this.checkBoxHasSwiss.Size = new System.Drawing.Size(140, 20);
            this.checkBoxHasSwiss.TabIndex = 38;
            this.checkBoxHasSwiss.Text = "Has Swiss Rounds";
            this.checkBoxHasSwiss.UseVisualStyleBackColor = true;
            this.checkBoxHasSwiss.CheckedChanged += new System.EventHandler(this.checkBoxHasSwiss_CheckedChanged);
            // 
            // checkBoxUseSeatAsTeamCode
            // 
            this.checkBoxUseSeatAsTeamCode.AutoSize = true;
            this.checkBoxUseSeatAsTeamCode.Location = new System.Drawing.Point(18, 166);
            this.checkBoxUseSeatAsTeamCode.Name = "checkBoxUseSeatAsTeamCode";
            this.checkBoxUseSeatAsTeamCode.Size = new System.Drawing.Size(176, 20);
            this.checkBoxUseSeatAsTeamCode.TabIndex = 37;
            this.checkBoxUseSeatAsTeamCode.Text = "Use Seat as Team Code";
            this.checkBoxUseSeatAsTeamCode.UseVisualStyleBackColor = true;
            this.checkBoxUseSeatAsTeamCode.CheckedChanged += new System.EventHandler(this.checkBoxUseSeatAsTeamCode_CheckedChanged);
            // 
            // checkBoxReadMatchStats
            // 
            this.checkBoxReadMatchStats.AutoSize = true;
            this.checkBoxReadMatchStats.Location = new System.Drawing.Point(18, 143);
            this.checkBoxReadMatchStats.Name = "checkBoxReadMatchStats";
            this.checkBoxReadMatchStats.Size = new System.Drawing.Size(133, 20);
            this.checkBoxReadMatchStats.TabIndex = 36;
            this.checkBoxReadMatchStats.Text = "Read Match Stats";
            this.checkBoxReadMatchStats.UseVisualStyleBackColor = true;
            this.checkBoxReadMatchStats.CheckedChanged += new System.EventHandler(this.checkBoxReadMatchStats_CheckedChanged);
            // 
            // checkBoxReadPS4
            // 
            this.checkBoxReadPS4.AutoSize = true;
            this.checkBoxReadPS4.Location = new System.Drawing.Point(18, 120);
            this.checkBoxReadPS4.Name = "checkBoxReadPS4";
            this.checkBoxReadPS4.Size = new System.Drawing.Size(89, 20);
            this.checkBoxReadPS4.TabIndex = 35;
            this.checkBoxReadPS4.Text = "Read PS4";
            this.checkBoxReadPS4.UseVisualStyleBackColor = true;
            this.checkBoxReadPS4.CheckedChanged += new System.EventHandler(this.checkBoxReadPS4_CheckedChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(15, 25);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(79, 16);
            this.label15.TabIndex = 6;
            this.label15.Text = "Read every";
            // 
            // checkBoxReadXBOX
            // 
            this.checkBoxReadXBOX.AutoSize = true;
            this.checkBoxReadXBOX.Location = new System.Drawing.Point(18, 97);
            this.checkBoxReadXBOX.Name = "checkBoxReadXBOX";
            this.checkBoxReadXBOX.Size = new System.Drawing.Size(99, 20);
            this.checkBoxReadXBOX.TabIndex = 34;
            this.checkBoxReadXBOX.Text = "Read XBOX";
            this.checkBoxReadXBOX.UseVisualStyleBackColor = true;
            this.checkBoxReadXBOX.CheckedChanged += new System.EventHandler(this.checkBoxReadXBOX_CheckedChanged);
            // 
            // numericUpDownDatafeedInterval
            // 
            this.numericUpDownDatafeedInterval.BackColor = System.Drawing.Color.White;
            this.numericUpDownDatafeedInterval.Location = new System.Drawing.Point(98, 23);
            this.numericUpDownDatafeedInterval.Maximum = new decimal(new int[] {
            720,
            0,
            0,
            0});
            this.numericUpDownDatafeedInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownDatafeedInterval.Name = "numericUpDownDatafeedInterval";
            this.numericUpDownDatafeedInterval.Size = new System.Drawing.Size(50, 22);
            this.numericUpDownDatafeedInterval.TabIndex = 2;
            this.numericUpDownDatafeedInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownDatafeedInterval.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownDatafeedInterval.ValueChanged += new System.EventHandler(this.numericUpDownDatafeedInterval_ValueChanged);
            // 
            // textBoxEventID
            // 
            this.textBoxEventID.BackColor = System.Drawing.Color.White;
            this.textBoxEventID.Location = new System.Drawing.Point(84, 55);
            this.textBoxEventID.Name = "textBoxEventID";
            this.textBoxEventID.Size = new System.Drawing.Size(120, 22);
            this.textBoxEventID.TabIndex = 32;
            this.textBoxEventID.TextChanged += new System.EventHandler(this.textBoxEventID_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(150, 25);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(54, 16);
            this.label16.TabIndex = 7;
            this.label16.Text = "minutes";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(15, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 16);
            this.label1.TabIndex = 33;
            this.label1.Text = "Event ID";
            // 
            // tabPageChameleon
            // 
            this.tabPageChameleon.BackColor = System.Drawing.Color.White;
            this.tabPageChameleon.Controls.Add(this.comboBoxContentGroup);
            this.tabPageChameleon.Controls.Add(this.groupBox3);
            this.tabPageChameleon.Controls.Add(this.label3);
            this.tabPageChameleon.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageChameleon.Location = new System.Drawing.Point(4, 33);
            this.tabPageChameleon.Name = "tabPageChameleon";
            this.tabPageChameleon.Size = new System.Drawing.Size(498, 308);
            this.tabPageChameleon.TabIndex = 2;
            this.tabPageChameleon.Text = "Chameleon";
            this.tabPageChameleon.UseVisualStyleBackColor = true;
            // 
            // comboBoxContentGroup
            // 
            this.comboBoxContentGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxContentGroup.Enabled = false;
            this.comboBoxContentGroup.FormattingEnabled = true;
            this.comboBoxContentGroup.Location = new System.Drawing.Point(122, 203);
            this.comboBoxContentGroup.Name = "comboBoxContentGroup";
            this.comboBoxContentGroup.Size = new System.Drawing.Size(350, 24);
            this.comboBoxContentGroup.Sorted = true;
            this.comboBoxContentGroup.TabIndex = 38;
            this.comboBoxContentGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxContentGroup_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBoxFlowURL);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.buttonURL);
            this.groupBox3.Controls.Add(this.buttonTestDBConnect);
            this.groupBox3.Controls.Add(this.textBoxMysqlDatabase);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.textBoxMysqlPassword);
            this.groupBox3.Controls.Add(this.textBoxMysqlUserid);
            this.groupBox3.Controls.Add(this.textBoxMysqlServer);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(14, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(473, 178);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Database";
            // 
            // textBoxFlowURL
            // 
            this.textBoxFlowURL.BackColor = System.Drawing.Color.White;
            this.textBoxFlowURL.Location = new System.Drawing.Point(78, 25);
            this.textBoxFlowURL.Name = "textBoxFlowURL";
            this.textBoxFlowURL.Size = new System.Drawing.Size(238, 22);
            this.textBoxFlowURL.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(9, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 16);
            this.label2.TabIndex = 38;
            this.label2.Text = "Flow URL";
            // 
            // buttonURL
            // 
            this.buttonURL.BackColor = System.Drawing.Color.White;
            this.buttonURL.Location = new System.Drawing.Point(327, 23);
            this.buttonURL.Name = "buttonURL";
            this.buttonURL.Size = new System.Drawing.Size(134, 46);
            this.buttonURL.TabIndex = 1;
            this.buttonURL.Text = "Get DB Info from Flow URL";
            this.buttonURL.UseVisualStyleBackColor = true;
            this.buttonURL.Click += new System.EventHandler(this.buttonURL_Click);
            // 
            // buttonTestDBConnect
            // 
            this.buttonTestDBConnect.BackColor = System.Drawing.Color.White;
            this.buttonTestDBConnect.Location = new System.Drawing.Point(327, 129);
            this.buttonTestDBConnect.Name = "buttonTestDBConnect";
            this.buttonTestDBConnect.Size = new System.Drawing.Size(134, 32);
            this.buttonTestDBConnect.TabIndex = 36;
            this.buttonTestDBConnect.Text = "Test Connection";
            this.buttonTestDBConnect.UseVisualStyleBackColor = true;
            this.buttonTestDBConnect.Click += new System.EventHandler(this.buttonTestDBConnect_Click);
            // 
            // textBoxMysqlDatabase
            // 
            this.textBoxMysqlDatabase.BackColor = System.Drawing.Color.White;
            this.textBoxMysqlDatabase.Location = new System.Drawing.Point(78, 81);
            this.textBoxMysqlDatabase.Name = "textBoxMysqlDatabase";
            this.textBoxMysqlDatabase.Size = new System.Drawing.Size(238, 22);
            this.textBoxMysqlDatabase.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(9, 84);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 16);
            this.label8.TabIndex = 35;
            this.label8.Text = "Database";
            // 
            // textBoxMysqlPassword
            // 
            this.textBoxMysqlPassword.BackColor = System.Drawing.Color.White;
            this.textBoxMysqlPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxMysqlPassword.Location = new System.Drawing.Point(78, 137);
            this.textBoxMysqlPassword.Name = "textBoxMysqlPassword";
            this.textBoxMysqlPassword.PasswordChar = '*';
            this.textBoxMysqlPassword.Size = new System.Drawing.Size(238, 22);
            this.textBoxMysqlPassword.TabIndex = 5;
            this.textBoxMysqlPassword.Text = "YOUR_DB_PASSWORD";
            // 
            // textBoxMysqlUserid
            // 
            this.textBoxMysqlUserid.BackColor = System.Drawing.Color.White;
            this.textBoxMysqlUserid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxMysqlUserid.Location = new System.Drawing.Point(78, 109);
            this.textBoxMysqlUserid.Name = "textBoxMysqlUserid";
            this.textBoxMysqlUserid.Size = new System.Drawing.Size(238, 22);
            this.textBoxMysqlUserid.TabIndex = 4;
            // 
            // textBoxMysqlServer
            // 
            this.textBoxMysqlServer.BackColor = System.Drawing.Color.White;
            this.textBoxMysqlServer.Location = new System.Drawing.Point(78, 53);
            this.textBoxMysqlServer.Name = "textBoxMysqlServer";
            this.textBoxMysqlServer.Size = new System.Drawing.Size(238, 22);
            this.textBoxMysqlServer.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(9, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 16);
            this.label4.TabIndex = 32;
            this.label4.Text = "Userid";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(9, 140);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 16);
            this.label6.TabIndex = 33;
            this.label6.Text = "Password";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(9, 56);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 16);
            this.label7.TabIndex = 31;
            this.label7.Text = "Server";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(23, 206);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 16);
            this.label3.TabIndex = 37;
            this.label3.Text = "Content Group";
            // 
            // panelLoading
            // 
            this.panelLoading.BackColor = System.Drawing.Color.SkyBlue;
            this.panelLoading.Controls.Add(this.pictureBoxLoading);
            this.panelLoading.Location = new System.Drawing.Point(0, 0);
            this.panelLoading.Name = "panelLoading";
            this.panelLoading.Size = new System.Drawing.Size(0, 0);
            this.panelLoading.TabIndex = 4;
            // 
            // pictureBoxLoading
            // 
            this.pictureBoxLoading.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLoading.Image")));
            this.pictureBoxLoading.Location = new System.Drawing.Point(119, 82);
            this.pictureBoxLoading.Name = "pictureBoxLoading";
            this.pictureBoxLoading.Size = new System.Drawing.Size(255, 257);
            this.pictureBoxLoading.TabIndex = 0;
            this.pictureBoxLoading.TabStop = false;
            // 
            // imageListStatus
            // 
            this.imageListStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStatus.ImageStream")));
            this.imageListStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListStatus.Images.SetKeyName(0, "green_light.png");
            this.imageListStatus.Images.SetKeyName(1, "red_light.png");
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(60, 381);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(190, 24);
            this.label10.TabIndex = 5;
            this.label10.Text = "Database Connection";
            // 
            // pictureBoxDBStatus
            // 
            this.pictureBoxDBStatus.ErrorImage = null;
            this.pictureBoxDBStatus.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDBStatus.Image")));
            this.pictureBoxDBStatus.Location = new System.Drawing.Point(22, 377);
            this.pictureBoxDBStatus.Name = "pictureBoxDBStatus";
            this.pictureBoxDBStatus.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxDBStatus.TabIndex = 7;
            this.pictureBoxDBStatus.TabStop = false;
            // 
            // timerDatafeed
            // 
            this.timerDatafeed.Interval = 1000;
            this.timerDatafeed.Tick += new System.EventHandler(this.timerDatafeed_Tick);
            // 
            // bgWorkerDatafeed
            // 
            this.bgWorkerDatafeed.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerDatafeed_DoWork);
            this.bgWorkerDatafeed.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerDatafeed_RunWorkerCompleted);
            // 
            // bgWorkerLoading
            // 
            this.bgWorkerLoading.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerLoading_DoWork);
            this.bgWorkerLoading.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerLoading_RunWorkerCompleted);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(509, 24);
            this.menuStrip.TabIndex = 10;
            this.menuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readTodaysLogToolStripMenuItem,
            this.reportABugToolStripMenuItem,
            this.toolStripSeparator2,
            this.checkForUpdatesToolStripMenuItem,
            this.contactElrofenLakeToolStripMenuItem,
            this.toolStripSeparator1,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // readTodaysLogToolStripMenuItem
            // 
            this.readTodaysLogToolStripMenuItem.Name = "readTodaysLogToolStripMenuItem";
            this.readTodaysLogToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.readTodaysLogToolStripMenuItem.Text = "Read Today\'s Log...";
            this.readTodaysLogToolStripMenuItem.Click += new System.EventHandler(this.readTodaysLogToolStripMenuItem_Click);
            // 
            // reportABugToolStripMenuItem
            // 
            this.reportABugToolStripMenuItem.Name = "reportABugToolStripMenuItem";
            this.reportABugToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.reportABugToolStripMenuItem.Text = "Report a bug...";
            this.reportABugToolStripMenuItem.Click += new System.EventHandler(this.reportABugToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(201, 6);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.checkForUpdatesToolStripMenuItem.Text = "Check for Updates...";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // contactElrofenLakeToolStripMenuItem
            // 
            this.contactElrofenLakeToolStripMenuItem.Name = "contactElrofenLakeToolStripMenuItem";
            this.contactElrofenLakeToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.contactElrofenLakeToolStripMenuItem.Text = "Contact Northwind Software...";
            this.contactElrofenLakeToolStripMenuItem.Click += new System.EventHandler(this.contactElrofenLakeToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(201, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 427);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(509, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.MediumBlue;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            this.toolStripStatusLabel1.Click += new System.EventHandler(this.toolStripStatusLabel1_Click);
            // 
            // buttonAuditScores
            // 
            this.buttonAuditScores.Enabled = false;
            this.buttonAuditScores.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAuditScores.Location = new System.Drawing.Point(351, 376);
            this.buttonAuditScores.Name = "buttonAuditScores";
            this.buttonAuditScores.Size = new System.Drawing.Size(133, 34);
            this.buttonAuditScores.TabIndex = 13;
            this.buttonAuditScores.Text = "Audit Scores";
            this.buttonAuditScores.UseVisualStyleBackColor = true;
            this.buttonAuditScores.Click += new System.EventHandler(this.buttonAuditScores_Click);
            // 
            // ColumnRound
            // 
            this.ColumnRound.HeaderText = "Round";
            this.ColumnRound.Name = "ColumnRound";
            this.ColumnRound.ReadOnly = true;
            this.ColumnRound.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnRound.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnRound.Width = 50;
            // 
            // ColumnRoundName
            // 
            this.ColumnRoundName.HeaderText = "Round Name";
            this.ColumnRoundName.Name = "ColumnRoundName";
            this.ColumnRoundName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnRoundName.Width = 180;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(221, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(144, 16);
            this.label5.TabIndex = 40;
            this.label5.Text = "Bracket Round Names";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(509, 449);
            this.Controls.Add(this.panelLoading);
            this.Controls.Add(this.buttonAuditScores);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pictureBoxDBStatus);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.menuStrip);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.Text = "DRASANEX TORMETRO Reader";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageRun.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabPageDatafeed.ResumeLayout(false);
            this.tabPageDatafeed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRoundNames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatafeedInterval)).EndInit();
            this.tabPageChameleon.ResumeLayout(false);
            this.tabPageChameleon.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panelLoading.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDBStatus)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageRun;
        private System.Windows.Forms.TabPage tabPageChameleon;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button buttonTestDBConnect;
        private System.Windows.Forms.TextBox textBoxMysqlDatabase;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox textBoxMysqlPassword;
        public System.Windows.Forms.TextBox textBoxMysqlUserid;
        private System.Windows.Forms.TextBox textBoxMysqlServer;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ImageList imageListStatus;
        private System.Windows.Forms.PictureBox pictureBoxDBStatus;
        private System.Windows.Forms.Timer timerDatafeed;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.NumericUpDown numericUpDownDatafeedInterval;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxStatus;
        private System.Windows.Forms.TextBox textBoxClock;
        /// <summary>
        /// Thread for doing datafeed
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgWorkerDatafeed;
        private System.Windows.Forms.Button buttonReadNow;
        /// <summary>
        /// Thread for loading
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgWorkerLoading;
        private System.Windows.Forms.Panel panelLoading;
        private System.Windows.Forms.PictureBox pictureBoxLoading;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readTodaysLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportABugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contactElrofenLakeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ImageList imageListControls;
        private System.Windows.Forms.Button buttonPlayPause;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Button buttonURL;
        private System.Windows.Forms.TextBox textBoxEventID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxReadPS4;
        private System.Windows.Forms.CheckBox checkBoxReadXBOX;
        private System.Windows.Forms.TextBox textBoxFlowURL;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.CheckBox checkBoxReadMatchStats;
        private System.Windows.Forms.Button buttonAuditScores;
        private System.Windows.Forms.TabPage tabPageDatafeed;
        private System.Windows.Forms.ComboBox comboBoxContentGroup;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBoxUseSeatAsTeamCode;
        private System.Windows.Forms.CheckBox checkBoxHasSwiss;
        private System.Windows.Forms.DataGridView gridRoundNames;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRound;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRoundName;
        private System.Windows.Forms.Label label5;
    }
}
