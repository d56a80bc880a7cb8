/*
 * Main window of a monitoring tool that keeps a table of networked devices in a database and shows
 * them as a tree of buildings and rooms. It polls each device over the network for connection,
 * display presence, power, lamp hours and filter life. Startup builds the tree and the per-device
 * arrays; after that a one-second timer drives the rest: an uptime clock, periodic connection
 * passes over all devices, and a check of scheduled control events every thirty ticks. Connection
 * passes and scheduled events write notice lines into shared arrays, and one sender method turns
 * them into an e-mail for each mail settings row. Long passes keep the window responsive with
 * Application.DoEvents, so UpdateBusyFlag and CancelFlag are the shared state that blocks
 * overlapping passes and lets the user stop one. Closing the window only hides it unless an Exit
 * command has set ExitFlag first.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;
using System.Collections.Generic;
using System.Text;
using System.Net.Mail;

namespace ObtaVan
{
    public partial class frmMain : Form
    {
        #region General Variables declaration
        /// <summary>
        /// Creates the controls; no device data is loaded here, that waits for frmMain_Load.
        /// </summary>
        public frmMain()
        {
            // Every control field used by the handlers below exists only after this call, so no
            // control may be touched earlier in the constructor.
            InitializeComponent();
        }
        /// <summary>
        /// UDP port that SendEchoToDevice sends its one-byte echo request to.
        /// </summary>
        private const int udpPort = 65535;
        /// <summary>
        /// TCP port passed to every command and status exchange sent through RENVITEC31Main.
        /// </summary>
        private const int tcpPort = 1001;
        /// <summary>
        /// Port passed to TelnetSendReceive when DetectDisplayPresent checks for an attached
        /// display.
        /// </summary>
        private const int telnetPort = 23;
        /// <summary>
        /// SMTP port used when the mail settings row leaves Smtp_Port empty.
        /// </summary>
        private const int SmtpPort = 25;
        /// <summary>
        /// A new socket is created for each echo in SendEchoToDevice and closed before that method
        /// returns, so this field only ever refers to the most recent one.
        /// </summary>
        private Socket udpSocket;
        /// <summary>
        /// Starts at the static size of 1024 bytes because static field initializers run before any
        /// instance initializer; SendEchoToDevice replaces it on every call.
        /// </summary>
        private byte[] data = new byte[size];
        /// <summary>
        /// Wildcard endpoint, any address and port 0, used only to seed Remote.
        /// </summary>
        private static IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
        /// <summary>
        /// ReceiveFrom needs a variable it can overwrite with the replying endpoint, so this static
        /// field is passed by reference in UdpSendReceive; being static, every call shares it.
        /// </summary>
        private static EndPoint Remote = sender;
        /// <summary>
        /// Length of the receive buffer that UdpSendReceive allocates for each attempt, and of the
        /// initial data buffer.
        /// </summary>
        private static int size = 1024;
        /// <summary>
        /// Day, Hour, Minute and Second together form the uptime counter that timer_Tick advances
        /// and shows after 'Connected' in the status bar.
        /// </summary>
        private int Day = 0;
        private int Hour = 0;
        private int Minute = 0;
        /// <summary>
        /// Counts ticks, one per second with the timer's 1000 ms interval, and rolls over into
        /// Minute at 60.
        /// </summary>
        private int Second = 0;
        /// <summary>
        /// Uptime text rebuilt on every tick from the four counters.
        /// </summary>
        private string szTime;
        /// <summary>
        /// Holds 'Status' or 'Configuration', copied from the tab caption, and decides which grid's
        /// current row the edit, control and schedule commands act on.
        /// </summary>
        private string currentTab;
        /// <summary>
        /// Address, building and room of the device SendCtrlCmd last looked up; CheckEventSchedule
        /// reads them right after the call to word its notice lines. SendCtrlCmd clears them first,
        /// so a missing record leaves them empty.
        /// </summary>
        private string SendCmdIP;
        private string SendCmdBuilding;
        private string SendCmdRoom;
        /// <summary>
        /// Either the literal 'All Buildings', which is the tree root's text, or one building name;
        /// it decides which rows BuildingDevicesQuery and UpdateDeviceList load.
        /// </summary>
        private string currentBuildingNode;
        /// <summary>
        /// Row index in dgvConfig, kept by dgvConfig_RowEnter; it is compared with totalRowConfig
        /// to tell stored records from the grid's blank new-row line at the bottom.
        /// </summary>
        private int currentRowConfig = 0;
        /// <summary>
        /// Database ID of the configuration record last clicked; both tree builders preset it to
        /// the first record's ID.
        /// </summary>
        private int configID = 0;
        /// <summary>
        /// Row index in dgvDevice, kept by dgvDevice_RowEnter; it indexes DeviceID, DspDetect and
        /// DeviceRowConnected, whose slots follow the status grid's row order.
        /// </summary>
        private int currentRowDevice = 0;
        /// <summary>
        /// Rows in the configuration grid after the last tree build.
        /// </summary>
        private int totalRowConfig = 0;
        /// <summary>
        /// Device count from the last tree build; it sets the length of the per-device arrays and
        /// gates the status passes, which do nothing when it is 0.
        /// </summary>
        private int totalRowDevice = 0;
        /// <summary>
        /// Maps each dgvDevice row to its DeviceLocation ID, filled in row order by the rebuild
        /// branch of UpdateDeviceList.
        /// </summary>
        private int[] DeviceID;
        /// <summary>
        /// 1 when the device answered the UDP echo on the last pass, 0 otherwise; handed to
        /// frmSchedule as ScheduleConnected.
        /// </summary>
        private int[] DeviceRowConnected;

        /// <summary>
        /// Number of header refresh buttons, one for each of the Power, Lamp Hours and Filter Life
        /// columns (grid columns 3 to 5).
        /// </summary>
        private int MaxRefreshBtn = 3;
        /// <summary>
        /// Buttons placed inside dgvDevice's column header by InitializeStatusRefresh; each Tag
        /// holds its index for btnRefresh_Click.
        /// </summary>
        Button[] btnRefreshArray;
        /// <summary>
        /// Set by FindRecursive when a room matches the combo text, then read and cleared by
        /// FindByText for the building being searched.
        /// </summary>
        private bool expandFlag = false;
        /// <summary>
        /// When true, the next UpdateDeviceList rebuilds the status rows from the database instead
        /// of polling the devices; it clears itself as soon as that call starts.
        /// </summary>
        private bool NewDevFlag = false;
        /// <summary>
        /// Raised by the Cancel button or menu item (F1); each polling loop checks it before every
        /// row, stops, and clears it.
        /// </summary>
        private bool CancelFlag = false;
        /// <summary>
        /// Lets frmMain_FormClosing allow the close; while it is false, closing only hides the
        /// window.
        /// </summary>
        private bool ExitFlag = false;
        /// <summary>
        /// Chooses the e-mail body: true takes scheduled-event lines from EventEmailMsg, false
        /// takes connection lines from ConnectEmailMsg. Each caller sets it just before
        /// SendEmailNotification.
        /// </summary>
        private bool ScheduleFlag = false;
        /// <summary>
        /// Set by the rebuild branch of UpdateDeviceList so that the next timer tick runs the
        /// connection poll over the fresh rows.
        /// </summary>
        private bool InitDeviceFlag = false;
        /// <summary>
        /// True while a connection or single-device pass runs. Those passes call
        /// Application.DoEvents, which lets timer ticks and clicks run in the middle of a pass; the
        /// timer, tree selection, tab switch and refresh handlers read this flag so a second pass
        /// does not start inside the first.
        /// </summary>
        private bool UpdateBusyFlag = false;

        /// <summary>
        /// The three hex frames DetectDisplayPresent sends in one Telnet exchange; rebuilt on every
        /// call.
        /// </summary>
        private string[] txData;
        
        enum EmailType { None, Offline, Disconnect, txComplete};
        /// <summary>
        /// One line per ScheduledEvents row, indexed by row position; only rows that produced a
        /// notice get text, and the null slots are skipped by SendEmailNotification.
        /// </summary>
        private string[] EventEmailMsg;
        /// <summary>
        /// One line per device, indexed like the status rows and allocated fresh by each
        /// UpdateConnectionStatus, so a notice from an earlier pass is never sent again.
        /// </summary>
        private string[] ConnectEmailMsg;
        /// <summary>
        /// Per-row result of DetectDisplayPresent; the status queries only talk to rows whose entry
        /// is true, and ControlDisplay passes it to frmControl.
        /// </summary>
        private bool[] DspDetect;
        /// <summary>
        /// Latches one disconnect notice per device: set when a notice is written and cleared once
        /// the display is seen again, so a device that stays disconnected is reported once.
        /// </summary>
        private bool[] DisconnectFlag;
        /// <summary>
        /// The same latch for the offline notice, cleared as soon as the device answers the echo
        /// again.
        /// </summary>
        private bool[] OfflineFlag;

        /// <summary>
        /// Member order fixes each event kind's index into NotifyList; GetEmailNotifyList fills the
        /// array in this same order from the EmailSettings columns.
        /// </summary>
        enum ScheduleType { Offline, Disconnected, Pwr_On, Pwr_Off, Aux_On, Aux_Off,
                            Relay_On, Relay_Off, Src1_On, Src1_Off, Src2_On, Src2_Off, 
                            Src3_On, Src3_Off };
        /// <summary>
        /// One switch per ScheduleType member, 14 in all, saying whether that event kind sends an
        /// e-mail.
        /// </summary>
        private bool[] NotifyList = new bool[14];

        /// <summary>
        /// Minutes between automatic connection passes, because IntervalCount only grows once per
        /// 60 ticks.
        /// </summary>
        private int ChkIntervalNum;
        /// <summary>
        /// Minutes since the last finished pass; each completed poll resets it to 0.
        /// </summary>
        private int IntervalCount;
        /// <summary>
        /// Ticks since the last schedule check; reaching ChkEmailNum runs CheckEventSchedule and
        /// starts the count again.
        /// </summary>
        private int EmailCount;
        /// <summary>
        /// Width in minutes of the window after an event's time during which it may fire; the
        /// default 5 holds until GetCheckInterval or the threshold dialog replaces it.
        /// </summary>
        private int minThreshold = 5;
        /// <summary>
        /// Ticks between schedule checks: 30, so about every 30 seconds with the 1000 ms timer.
        /// </summary>
        private int ChkEmailNum = 30;

        /// <summary>
        /// Top of panelStatusBusy as placed on the Status tab (220); UpdateSingleStatus moves the
        /// panel beside the row it updates and puts it back here.
        /// </summary>
        private int psbDefaultTop = 220;
        #endregion

        #region Instantiating Classes
        /// <summary>
        /// Data access object; every Select, Update, Delete and RecordCount in this form goes
        /// through it.
        /// </summary>
        SettingsDataAccess renvitecMain = new SettingsDataAccess();
        /// <summary>
        /// Object whose methods this form calls for serial settings, port switching, TCP and Telnet
        /// exchanges, hex conversion and display-string formatting.
        /// </summary>
        renvitec31Mod RENVITEC31Main = new renvitec31Mod();
        #endregion

        #region RENVITEC-31-IP Form Load Routine
        /// <summary>
        /// The order matters: the database path is set before the first query, settings are read
        /// before anything polls, InitializeDeviceStatus builds the tree and sizes the per-device
        /// arrays before UpdateDeviceList writes into them, and NewDevFlag makes that first call
        /// only lay out the rows. The connection poll itself comes on a later timer tick through
        /// InitDeviceFlag.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // The database file is expected next to the executable; the path is assigned before
            // the first query below.
            Global.DbName = Application.StartupPath + "\\RENVITECConfig.mdb";
            // Overrides the Georgia bold cell font set for the configuration grid with plain
            // Arial.
            dgvConfig.DefaultCellStyle.Font = new Font("Arial", 9F, FontStyle.Regular);

            GetCheckInterval();
            GetEmailNotifyList();
            InitializeStatusRefresh();
            InitializeDeviceStatus();
            currentTab = "Status";
            UpdateBusyFlag = false;
            NewDevFlag = true;
            // The busy panel is shown and messages pumped once so it is painted before the
            // blocking work that follows.
            panelStatusBusy.Visible = true;
            lblMessage.Text = "Updating connection status ...";
            Application.DoEvents();
            // Start with every building shown, matching the tree root.
            currentBuildingNode = "All Buildings";
            UpdateDeviceList();
            // Shows the first address DNS returns for this machine; with several adapters that is
            // whichever the resolver lists first, and it can be an IPv6 address.
            statusStripConnectionType.Text = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();
        }
        #endregion

        #region Quote text values for SQL statements
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal: Bldg 'A'
        /// becomes Bldg ''A''. A null value becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion

        #region Query the devices of the building chosen in the tree
        /// <summary>
        /// Returns all rows, or only the current building's rows, ordered by Room_Num; the status
        /// rows are built from this same query, so result row n is grid row n.
        /// </summary>
        private string BuildingDevicesQuery()
        {
            // 'All Buildings' is the tree root's caption, not a building name, so it means no
            // filter.
            if (currentBuildingNode == "All Buildings")
                return "Select * from DeviceLocation Order By Room_Num";
            return "Select * from DeviceLocation Where Building = '" + SqlText(currentBuildingNode) +
                "' Order By Room_Num";
        }
        #endregion

        #region Get Threshold Interval
        /// <summary>
        /// Reads the connection interval and the event threshold; with several rows the last one
        /// wins, and on any error the current values are kept.
        /// </summary>
        private void GetCheckInterval()
        {   
            try
            {
                DataSet myDataSet;
                string strCmd = "Select * from CheckInterval";
                myDataSet = renvitecMain.Select(strCmd, "CheckInterval");
                foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                {
                    // Convert.ToInt16 throws for text that is not a whole number within the short
                    // range, which lands in the catch below.
                    ChkIntervalNum = Convert.ToInt16(myRow["Interval_Value"].ToString());
                    minThreshold = Convert.ToInt16(myRow["Threshold_Value"].ToString());
                }
            }
            catch (Exception Ex)
            {
                // With Global.DbFileErrorFlag set the error is dropped without a message; the same
                // check guards the other database reads in this form.
                if (!Global.DbFileErrorFlag)
                {
                    MessageBox.Show("Error reading interval", "DataBase File Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region Get Email Notification List
        /// <summary>
        /// Loads the 14 notification switches from the mail settings; the last row wins if there
        /// are several, and on error the previous switches stay.
        /// </summary>
        private void GetEmailNotifyList()
        {
            try
            {
                DataSet myDataSet;
                string strCmd = "Select * from EmailSettings";
                myDataSet = renvitecMain.Select(strCmd, "EmailSettings");
                foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                {
                    // Each column lands at the index its ScheduleType member has, e.g. Relay_On at
                    // 6 and Source3_Off at 13.
                    NotifyList[0] = Convert.ToBoolean(myRow["Offline"]);
                    NotifyList[1] = Convert.ToBoolean(myRow["Disconnected"]);
                    NotifyList[2] = Convert.ToBoolean(myRow["Power_On"]);
                    NotifyList[3] = Convert.ToBoolean(myRow["Power_Off"]);
                    NotifyList[4] = Convert.ToBoolean(myRow["Aux_On"]);
                    NotifyList[5] = Convert.ToBoolean(myRow["Aux_Off"]);
                    NotifyList[6] = Convert.ToBoolean(myRow["Relay_On"]);
                    NotifyList[7] = Convert.ToBoolean(myRow["Relay_Off"]);
                    NotifyList[8] = Convert.ToBoolean(myRow["Source1_On"]);
                    NotifyList[9] = Convert.ToBoolean(myRow["Source1_Off"]);
                    NotifyList[10] = Convert.ToBoolean(myRow["Source2_On"]);
                    NotifyList[11] = Convert.ToBoolean(myRow["Source2_Off"]);
                    NotifyList[12] = Convert.ToBoolean(myRow["Source3_On"]);
                    NotifyList[13] = Convert.ToBoolean(myRow["Source3_Off"]);
                }
            }
            catch (Exception Ex)
            {
                if (!Global.DbFileErrorFlag)
                {
                    MessageBox.Show("Error reading email notification settings", "DataBase File Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region Initialize the refresh status buttons
        /// <summary>
        /// Places one small refresh button in the header of each of columns 3 to 5, near its right
        /// edge. lft starts at the right edge of column 2 minus 26 and each step adds the next
        /// column's width. With column widths 160, 56, 56, 74, 140 and 122: lft starts at 246 and
        /// the buttons land at 320, 460 and 582, each 26 pixels left of the column edges at 346,
        /// 486 and 608.
        /// </summary>
        private void InitializeStatusRefresh()
        {
            int lft = dgvDevice.Columns[0].Width + dgvDevice.Columns[1].Width +
                dgvDevice.Columns[2].Width - 26;

            // Moves the Power header text to the left so the button on its right does not cover
            // it.
            colPower.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            
            btnRefreshArray = new Button[MaxRefreshBtn];
            for (int i = 0; i < MaxRefreshBtn; i++)
            {
                btnRefreshArray[i] = new Button();
                // The Tag carries 0, 1 or 2, which btnRefresh_Click switches on.
                btnRefreshArray[i].Tag = i;
                btnRefreshArray[i].Width = 25;
                btnRefreshArray[i].Height = 23;
                btnRefreshArray[i].Image = Properties.Resources.Refresh;
                lft += dgvDevice.Columns[i + 3].Width;
                btnRefreshArray[i].Left = lft;
                btnRefreshArray[i].Top = 7;
                // Added to the grid's own Controls, so Left and Top are grid coordinates and Top 7
                // sits inside the 36-pixel header row.
                dgvDevice.Controls.Add(btnRefreshArray[i]);
                btnRefreshArray[i].Click += new EventHandler(this.btnRefresh_Click);
            }
        }

        /// <summary>
        /// Runs one status column's query over the shown rows, chosen by the button's Tag: 0 power,
        /// 1 lamp hours, 2 filter life. Each case shows the busy panel with its own text and pumps
        /// messages once before the query loop blocks.
        /// </summary>
        public void btnRefresh_Click(object sender, EventArgs e)
        {
            int rtype;
            string curid = ((Button)sender).Tag.ToString();

            // A Tag outside 0 to 2 matches no case and nothing happens.
            rtype = Convert.ToInt16(curid);
            switch (rtype)
            {
                case 0:
                    panelStatusBusy.Visible = true;
                    lblMessage.Text = "Updating power status ...";
                    Application.DoEvents();
                    GetDevicePwrStatus();
                    break;
                case 1:
                    panelStatusBusy.Visible = true;
                    lblMessage.Text = "Updating lamp hours status ...";
                    Application.DoEvents();
                    GetDeviceLampHrsStatus();
                    break;
                case 2:
                    panelStatusBusy.Visible = true;
                    lblMessage.Text = "Updating filter life status ...";
                    Application.DoEvents();
                    GetDeviceFilterLifeStatus();
                    break;
            }
        }

        #endregion

        #region Initialize device config and device status

        /// <summary>
        /// Builds the location tree and the room list in cboLocation from all DeviceLocation rows,
        /// counts them into totalRowDevice and sizes the per-device arrays to match. It only
        /// appends, so callers clear the tree and combo first. Example: rows (B1, 101), (B2, 102),
        /// (B1, 103) give All Buildings with B1 holding 101 and 103 and B2 holding 102.
        /// </summary>
        private void InitializeDeviceStatus()
        {
            try
            {
                DataSet myDataSet;
                bool node = true;
                bool foundnode = false;
                totalRowDevice = 0;

                // Delete stays off until a tree node or a room in the combo is selected.
                DeleteToolStripButton.Enabled = false;
                deleteToolStripMenuItem.Enabled = false;

                // The root is attached to the tree only when the first row arrives, so an empty
                // table leaves the tree empty.
                TreeNode rootNode = new TreeNode("All Buildings");

                string strCmd = "Select * from DeviceLocation Order By Room_Num";
                myDataSet = renvitecMain.Select(strCmd, "DeviceLocation");

                foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                {
                    // First row only: create its building node and attach the root; the search
                    // below then finds that node and adds the room, so the first room is added
                    // exactly once.
                    if (node == true)
                    {
                        TreeNode treeNode = new TreeNode(myRow["Building"].ToString());
                        rootNode.Nodes.Add(treeNode);
                        treeViewLocation.Nodes.Add(rootNode);
                        configID = Convert.ToInt16(myRow["ID"].ToString());
                        node = false;
                    }

                    // Searches the building nodes under the root. foundnode is reset on each
                    // mismatch and the break keeps it true on a match, so after the loop it tells
                    // whether the row's building already exists.
                    TreeNodeCollection nodes = treeViewLocation.Nodes;
                    foreach (TreeNode tn1 in nodes)
                    {
                        foreach (TreeNode tn2 in tn1.Nodes)
                        {
                            if (tn2.Text == myRow["Building"].ToString())
                            {
                                foundnode = true;
                                TreeNode newChild = new TreeNode(myRow["Room_Num"].ToString());
                                tn2.Nodes.Add(newChild);
                                cboLocation.Items.Add(myRow["Room_Num"].ToString());
                                totalRowDevice += 1;
                                break;
                            }
                            else
                                foundnode = false;
                        }
                    }

                    // No node for this building yet: create one that holds this room.
                    if (!foundnode)
                    {
                        TreeNode treeNode = new TreeNode(myRow["Building"].ToString());
                        TreeNode childNode = new TreeNode(myRow["Room_Num"].ToString());
                        treeNode.Nodes.Add(childNode);
                        rootNode.Nodes.Add(treeNode);
                        cboLocation.Items.Add(myRow["Room_Num"].ToString());
                        totalRowDevice += 1;
                    }
                }
                // With no rows the arrays still get one slot instead of zero, so index 0 exists
                // for code that reads the current row.
                if (totalRowDevice > 0)
                {
                    DeviceRowConnected = new int[totalRowDevice];
                    DisconnectFlag = new bool[totalRowDevice];
                    OfflineFlag = new bool[totalRowDevice];
                    DspDetect = new bool[totalRowDevice];
                    DeviceID = new int[totalRowDevice];
                }
                else
                {
                    DeviceRowConnected = new int[totalRowDevice + 1];
                    DisconnectFlag = new bool[totalRowDevice + 1];
                    OfflineFlag = new bool[totalRowDevice + 1];
                    DspDetect = new bool[totalRowDevice + 1];
                    DeviceID = new int[totalRowDevice + 1];
                }
            }
            catch (Exception Ex)
            {
                if (!Global.DbFileErrorFlag)
                {
                    MessageBox.Show("Error reading devices", "DataBase File Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Refills dgvConfig with MAC, IP and room for every DeviceLocation row, without touching
        /// the tree or the per-device arrays.
        /// </summary>
        private void UpdateConfigList()
        {
            try
            {
                DataSet myDataSet;
                int k = 0;
                totalRowConfig = 0;
                dgvConfig.Rows.Clear();

                string strCmd = "Select * from DeviceLocation Order By Room_Num";
                myDataSet = renvitecMain.Select(strCmd, "DeviceLocation");

                foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                {
                    dgvConfig.Rows.Add(myRow["Mac_Address"].ToString(), myRow["IP_Address"].ToString(),
                        myRow["Room_Num"]);
                    totalRowConfig += 1;
                    k++;
                    // k counts from 1, so odd k marks grid rows 0, 2, 4 and so on for the
                    // LightSteelBlue stripe across all three cells.
                    if (k % 2 == 1)
                    {
                        for (int i=0; i<3; i++)
                            dgvConfig.Rows[k-1].Cells[i].Style.BackColor = Color.LightSteelBlue;
                    }
                }
            }
            catch (Exception Ex)
            {
                if (!Global.DbFileErrorFlag)
                {
                    MessageBox.Show("Error reading devices", "DataBase File Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        
        /// <summary>
        /// Same tree and combo build as InitializeDeviceStatus, plus the configuration grid filled
        /// in the same row order. It also copies the count into totalRowDevice and reallocates the
        /// per-device arrays, which clears DspDetect, DeviceRowConnected and the e-mail latches;
        /// callers therefore set NewDevFlag so the status rows are rebuilt to match.
        /// </summary>
        private void InitializeDeviceLocation()
        {
            try
            {
                DataSet myDataSet;
                bool node = true;
                bool foundnode = false;
                int j = 0;
                totalRowConfig = 0;

                DeleteToolStripButton.Enabled = false;
                deleteToolStripMenuItem.Enabled = false;
                // Cleared here because rows are only appended below.
                dgvConfig.Rows.Clear();

                TreeNode rootNode = new TreeNode("All Buildings");

                string strCmd = "Select * from DeviceLocation Order By Room_Num";
                myDataSet = renvitecMain.Select(strCmd, "DeviceLocation");

                foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                {
                    if (node == true)
                    {
                        TreeNode treeNode = new TreeNode(myRow["Building"].ToString());
                        rootNode.Nodes.Add(treeNode);
                        treeViewLocation.Nodes.Add(rootNode);
                        configID = Convert.ToInt16(myRow["ID"].ToString());
                        node = false;
                    }

                    TreeNodeCollection nodes = treeViewLocation.Nodes;
                    foreach (TreeNode tn1 in nodes)
                    {
                        foreach (TreeNode tn2 in tn1.Nodes)
                        {
                            if (tn2.Text == myRow["Building"].ToString())
                            {
                                foundnode = true;
                                TreeNode newChild = new TreeNode(myRow["Room_Num"].ToString());
                                tn2.Nodes.Add(newChild);
                                cboLocation.Items.Add(myRow["Room_Num"].ToString());
                                // Row for a building that already has a node; striping uses the
                                // same 1-based counter j as UpdateConfigList.
                                dgvConfig.Rows.Add(myRow["Mac_Address"].ToString(), myRow["IP_Address"].ToString(),
                                myRow["Room_Num"]);
                                totalRowConfig += 1;
                                j++;
                                if (j % 2 == 1)
                                {
                                    for (int i = 0; i < 3; i++)
                                        dgvConfig.Rows[j - 1].Cells[i].Style.BackColor = Color.LightSteelBlue;
                                }
                                break;
                            }
                            else
                                foundnode = false;
                        }
                    }

                    if (!foundnode)
                    {
                        TreeNode treeNode = new TreeNode(myRow["Building"].ToString());
                        TreeNode childNode = new TreeNode(myRow["Room_Num"].ToString());
                        treeNode.Nodes.Add(childNode);
                        rootNode.Nodes.Add(treeNode);
                        cboLocation.Items.Add(myRow["Room_Num"].ToString());
                        dgvConfig.Rows.Add(myRow["Mac_Address"].ToString(), myRow["IP_Address"].ToString(),
                            myRow["Room_Num"]);
                        totalRowConfig += 1;
                        j++;
                        if (j % 2 == 1)
                        {
                            for (int i = 0; i < 3; i++)
                                dgvConfig.Rows[j - 1].Cells[i].Style.BackColor = Color.LightSteelBlue;
                        }
                    }
                }
                // After this call both counts follow the whole table, not one building.
                totalRowDevice = totalRowConfig;
                if (totalRowConfig > 0)
                {
                    DeviceRowConnected = new int[totalRowConfig];
                    DisconnectFlag = new bool[totalRowConfig];
                    OfflineFlag = new bool[totalRowConfig];
                    DspDetect = new bool[totalRowConfig];
                    DeviceID = new int[totalRowConfig];
                }
                else
                {
                    DeviceRowConnected = new int[totalRowConfig + 1];
                    DisconnectFlag = new bool[totalRowConfig + 1];
                    OfflineFlag = new bool[totalRowConfig + 1];
                    DspDetect = new bool[totalRowConfig + 1];
                    DeviceID = new int[totalRowConfig + 1];
                }
            }
            catch (Exception Ex)
            {
                if (!Global.DbFileErrorFlag)
                {
                    MessageBox.Show("Error reading devices", "DataBase File Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region Clock Timer Task
        /// <summary>
        /// Runs once per tick of the 1000 ms timer. It advances the uptime clock, then in order
        /// finishes a pending first poll, starts a periodic pass when IntervalCount reaches
        /// ChkIntervalNum, and checks scheduled events every ChkEmailNum ticks. The first two wait
        /// while UpdateBusyFlag is set, since the passes pump messages and this handler can run
        /// again inside one.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Wall-clock time, separate from the uptime counters below.
            statusStripDateTime.Text = Convert.ToString(DateTime.Now);
            this.Second += 1;
            // Counts seconds for the schedule check only.
            this.EmailCount += 1;
            if (this.Second == 60)
            {
                this.Second = 0;
                this.Minute += 1;
                // IntervalCount grows once a minute, which makes ChkIntervalNum a number of
                // minutes.
                this.IntervalCount += 1;
                if (this.Minute == 60)
                {
                    this.Minute = 0;
                    this.Hour += 1;
                    if (this.Hour == 24)
                    {
                        this.Hour = 0;
                        this.Day += 1;
                        // After 365 days every counter returns to zero.
                        if (this.Day >= 365)
                        {
                            this.Second = this.Minute = this.Hour = this.Day = 0;
                        }
                    }
                }
            }
            // Examples: 0 days gives '3:07:09', 1 day gives '1day:03:07:09', 2 days gives
            // '2days:03:07:09'; only the forms with days pad the hour to two digits.
            if (this.Day != 0)
            {
                if (this.Day == 1)
                    this.szTime = this.Day + "day:" + this.Hour.ToString("00") + ":" +
                    this.Minute.ToString("00") + ":" + this.Second.ToString("00");
                else
                    this.szTime = this.Day + "days:" + this.Hour.ToString("00") + ":" +
                    this.Minute.ToString("00") + ":" + this.Second.ToString("00");
            }
            else
                this.szTime = this.Hour + ":" + this.Minute.ToString("00") + ":" +
                  this.Second.ToString("00");
            // The label always reads 'Connected'; it shows uptime, not any device's state.
            statusStripConnection.Text = "Connected  " + this.szTime;

            // Set when UpdateDeviceList has just rebuilt the rows; this call runs with NewDevFlag
            // already false, so it polls the devices.
            if (this.InitDeviceFlag && !this.UpdateBusyFlag)
            {
                this.InitDeviceFlag = false;
                panelStatusBusy.Visible = true;
                lblMessage.Text = "Updating connection status ...";
                Application.DoEvents();
                UpdateDeviceList();
            }

            if (this.IntervalCount >= ChkIntervalNum && !this.UpdateBusyFlag)
            {
                // The periodic pass covers every device. If a single building is shown, the view
                // first switches back to all buildings and the rows are rebuilt; that rebuild sets
                // InitDeviceFlag, so the poll itself runs on the next tick and resets
                // IntervalCount there.
                if (currentBuildingNode != "All Buildings")
                {
                    currentBuildingNode = "All Buildings";
                    this.NewDevFlag = true;
                    UpdateDeviceList();
                }
                else
                    UpdateConnectionStatus();
            }

            // EmailCount counts every tick, so with ChkEmailNum at 30 the schedule check runs on
            // ticks 30, 60, 90 and so on.
            if (this.EmailCount >= this.ChkEmailNum)
            {
                this.EmailCount = 0;
                CheckEventSchedule();
            }
        }
        #endregion

        #region Exit Button Event for Device Configuration Tab
        /// <summary>
        /// ExitFlag is set before Application.Exit so frmMain_FormClosing lets the form close
        /// instead of hiding it.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExitFlag = true;
            Application.Exit();
        }
        #endregion

        #region Device Configuration Tab Add Button
        /// <summary>
        /// Takes the MAC, IP and name typed into the current configuration row and hands them to
        /// frmAdd, which finishes adding the device.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (frmAdd frm = new frmAdd())
            {
                // All three cells must hold a value; a partly filled row only puts a hint in the
                // status bar and no dialog opens.
                if (dgvConfig.Rows[currentRowConfig].Cells[0].Value != null &&
                    dgvConfig.Rows[currentRowConfig].Cells[1].Value != null &&
                    dgvConfig.Rows[currentRowConfig].Cells[2].Value != null)
                {
                    statusStripMessageArea.Text = "";
                    frm.MACAddress = dgvConfig.Rows[currentRowConfig].Cells[0].Value.ToString();
                    frm.IPAddress = dgvConfig.Rows[currentRowConfig].Cells[1].Value.ToString();
                    frm.Room = dgvConfig.Rows[currentRowConfig].Cells[2].Value.ToString();
                    frm.AddDeviceFlag = true;
                    switch (frm.ShowDialog())
                    {
                        case DialogResult.OK:
                            // Global.NewDeviceFlag is read after the dialog returns OK; only when
                            // it is set are the tree, combo and configuration grid rebuilt and the
                            // status rows marked for rebuild.
                            if (Global.NewDeviceFlag)
                            {
                                cboLocation.Items.Clear();
                                treeViewLocation.Nodes.Clear();
                                InitializeDeviceLocation();
                                NewDevFlag = true;
                            }
                            break;

                        // Cancel leaves the tree, grids and flags as they were.
                        case DialogResult.Cancel:
                            break;
                    }
                }
                else
                {
                    statusStripMessageArea.Text = "Please enter all 3 text fields and press the Add button again.";
                }
            }
        }
        #endregion

        #region Selection Change Events for Configuration View
        private void dgvConfig_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // e.RowIndex is the row being entered, so the field follows the row the user moves to.
            currentRowConfig = e.RowIndex;
        }
        #endregion

        #region Selection Change Events for Location ComboBox and TreeView
        /// <summary>
        /// Ignored while a pass is running. Turns the clicked node into a building filter: the root
        /// means all buildings, a building node means itself, and a room node means its parent.
        /// Example: clicking room 101 under B1 sets currentBuildingNode to B1. The status rows are
        /// rebuilt only when the building actually changes.
        /// </summary>
        private void treeViewLocation_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!this.UpdateBusyFlag)
            {
                DeleteToolStripButton.Enabled = true;
                deleteToolStripMenuItem.Enabled = true;

                string nodeParent;
                string oldBuilding = currentBuildingNode;
                cboLocation.Text = treeViewLocation.SelectedNode.Text;
                currentBuildingNode = treeViewLocation.SelectedNode.Text;
                // Only the root lacks a parent, and this check keeps it from reaching the Parent
                // read below.
                if (currentBuildingNode != "All Buildings")
                {
                    nodeParent = treeViewLocation.SelectedNode.Parent.Text;
                    if (nodeParent != "All Buildings")
                        currentBuildingNode = nodeParent;
                }

                // Top-level nodes are recolored here; ClearBackColor handles every node below
                // them.
                TreeNodeCollection nodes = treeViewLocation.Nodes;
                foreach (TreeNode tn1 in nodes)
                {
                    tn1.BackColor = Color.White;
                    tn1.ForeColor = Color.Black;
                }
                ClearBackColor();
                treeViewLocation.SelectedNode.BackColor = SystemColors.Highlight;
                treeViewLocation.SelectedNode.ForeColor = SystemColors.HighlightText;

                // A building change rebuilds the rows but does not poll; the poll follows on a
                // later tick through InitDeviceFlag.
                if (currentBuildingNode != oldBuilding)
                {
                    this.NewDevFlag = true;
                    UpdateDeviceList();
                }
            }
        }

        /// <summary>
        /// Picking a room from the combo highlights it in the tree, makes its building the current
        /// one, brings up the Status tab and moves the grid's current cell to the row at the
        /// combo's index.
        /// </summary>
        private void cboLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            DeleteToolStripButton.Enabled = true;
            deleteToolStripMenuItem.Enabled = true;

            try
            {
                ClearBackColor();
                FindByText();
                // Changing the tab raises tabCtrlRENVITEC_SelectedIndexChanged at once, which may
                // rebuild or poll the rows before the next lines select one.
                if (currentTab != "Status")
                    tabCtrlRENVITEC.SelectedTab = tabStatus;
                currentRowDevice = cboLocation.SelectedIndex;
                // The combo index is used directly as the grid row; an index with no row,
                // including -1, throws and lands in the catch below.
                dgvDevice.CurrentCell = dgvDevice.Rows[currentRowDevice].Cells[0];
            }
            catch (Exception)
            {
                MessageBox.Show("Error selecting the current device", "Device Error Selection",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Clear the backcolor and foreground of Treeview
        // Declaration of the 2 methods: ClearBackColor and ClearRecursive
        // 1) This method will traverse all of the parent nodes and
        //    start calling the recursive method and pass in its node
        private void ClearBackColor()
        {
            // Only nodes below each top-level node are recolored here; the top-level nodes keep
            // their colors.
            TreeNodeCollection parentNodes = this.treeViewLocation.Nodes;

            foreach (TreeNode pNode in parentNodes)
            {
                ClearRecursive(pNode);
            }
        }

        // 2) This method will traverse all of of the child nodes of the parent and
        //    recursively call itself until no child nodes exist
        private void ClearRecursive(TreeNode treeNode)
        {
            // Depth-first: each child is reset before its own children.
            foreach (TreeNode childNode in treeNode.Nodes)
            {
                childNode.BackColor = System.Drawing.Color.White;
                childNode.ForeColor = System.Drawing.Color.Black;
                ClearRecursive(childNode);
            }
        }

        /// <summary>
        /// Searches each building's subtree for rooms whose text equals cboLocation.Text. The root
        /// is expanded, and a building holding a match is expanded and becomes currentBuildingNode;
        /// if rooms in several buildings match, the last building searched wins.
        /// </summary>
        private void FindByText()
        {
            TreeNodeCollection parentNodes = this.treeViewLocation.Nodes;

            foreach (TreeNode pNode in parentNodes)
            {
                pNode.Expand();
                foreach (TreeNode cNode in pNode.Nodes)
                {
                    // FindRecursive only looks at cNode's descendants, so a building's own name
                    // never counts as a match.
                    FindRecursive(cNode);
                    if (expandFlag)
                    {
                        cNode.Expand();
                        // Reset so the next building starts without a match.
                        expandFlag = false;
                        currentBuildingNode = cNode.Text;
                    }
                }
            }
        }
        #endregion

        #region Select the Node by searching the node name
        // This method performs recursive search of the node and select the node
        // whose name is matched.
        private void FindRecursive(TreeNode treeNode)
        {
            // Every match is highlighted, not only the first, and the search continues into each
            // child's own children.
            foreach (TreeNode childNode in treeNode.Nodes)
            {
                if (childNode.Text == cboLocation.Text)
                {
                    childNode.BackColor = System.Drawing.SystemColors.Highlight;
                    childNode.ForeColor = System.Drawing.SystemColors.HighlightText;
                    expandFlag = true;
                }
                FindRecursive(childNode);
            }
        }
        #endregion

        #region Tab control navigation
        /// <summary>
        /// Switches on the tab caption. Configuration turns off the status-only commands and
        /// reloads its grid; Status turns them back on and, if rows exist and nothing is running,
        /// calls UpdateDeviceList, which rebuilds when NewDevFlag is pending and polls otherwise.
        /// </summary>
        private void tabCtrlRENVITEC_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabCtrlRENVITEC.SelectedTab.Text)
            {
                case "Configuration":
                    currentTab = "Configuration";
                    statusStripMessageArea.Text = "";
                    // Update, cancel and refresh act on status rows only, so they are off while
                    // this tab is shown.
                    UpdateToolStripButton.Enabled = false;
                    CancelToolStripButton.Enabled = false;
                    RefreshToolStripButton.Enabled = false;
                    UpdateDisplayToolStripMenuItem.Enabled = false;
                    CanceltoolStripMenuItem.Enabled = false;
                    RefreshtoolStripMenuItem.Enabled = false;
                    UpdateConfigList();
                    break;
                case "Status":
                    currentTab = "Status";
                    UpdateToolStripButton.Enabled = true;
                    CancelToolStripButton.Enabled = true;
                    RefreshToolStripButton.Enabled = true;
                    UpdateDisplayToolStripMenuItem.Enabled = true;
                    CanceltoolStripMenuItem.Enabled = true;
                    RefreshtoolStripMenuItem.Enabled = true;
                    // totalRowDevice of 0 skips the work when the table is empty.
                    if (!this.UpdateBusyFlag && totalRowDevice > 0)
                    {
                        panelStatusBusy.Visible = true;
                        lblMessage.Text = "Updating connection status ...";
                        Application.DoEvents();
                        UpdateDeviceList();
                    }
                    break;
            }
        }
        #endregion

        #region Update Device Status List
        /// <summary>
        /// Works in one of two modes chosen by NewDevFlag. Rebuild mode clears the grid and combo,
        /// adds one row per device of the current building with placeholder images and '----' text,
        /// records each row's ID in DeviceID, and sets InitDeviceFlag so the timer polls next. Poll
        /// mode sends the echo and display check to each device in the same row order and sets the
        /// IP and display images. Both modes end by hiding the busy panel and the wait cursor.
        /// </summary>
        private void UpdateDeviceList()
        {
            int i = 0;
            string strCmd;
            DataSet myDataSet;
            if (NewDevFlag)
            {
                NewDevFlag = false;
                try
                {
                    dgvDevice.Rows.Clear();
                    cboLocation.Items.Clear();
                    // Wait cursor over the tree while the rows are rebuilt; cleared at the end of
                    // the method.
                    treeViewLocation.UseWaitCursor = true;
                    strCmd = BuildingDevicesQuery();
                    myDataSet = renvitecMain.Select(strCmd, "DeviceLocation");

                    foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                    {
                        // A pending cancel stops the rebuild after the rows added so far and is
                        // consumed here.
                        if (CancelFlag)
                        {
                            CancelFlag = false;
                            break;
                        }
                        dgvDevice.Rows.Add(myRow["Room_Num"].ToString());
                        cboLocation.Items.Add(myRow["Room_Num"].ToString());
                        // DeviceID slot i matches grid row i; the array length comes from the last
                        // tree build.
                        DeviceID[i] = Convert.ToInt16(myRow["ID"]);
                        i++;
                        // i is 1-based after the increment, so odd i marks grid rows 0, 2, 4:
                        // those rows get the PaleGoldenrod stripe on all six cells and the '_bg'
                        // image variants.
                        if (i % 2 == 1)
                            for (int j = 0; j < 6; j++)
                                dgvDevice.Rows[i - 1].Cells[j].Style.BackColor = Color.PaleGoldenrod;
                        if (i % 2 == 1)
                        {
                            dgvDevice.Rows[i - 1].Cells[1].Value = Properties.Resources.Uncheck_bg;
                            dgvDevice.Rows[i - 1].Cells[2].Value = Properties.Resources.Dash_bg;
                            dgvDevice.Rows[i - 1].Cells[3].Value = Properties.Resources.Dash_bg;
                        }
                        else
                        {
                            dgvDevice.Rows[i - 1].Cells[1].Value = Properties.Resources.Uncheck;
                            dgvDevice.Rows[i - 1].Cells[2].Value = Properties.Resources.Dash;
                            dgvDevice.Rows[i - 1].Cells[3].Value = Properties.Resources.Dash;
                        }
                        // Lamp hours and filter life stay unknown until their header refresh
                        // buttons are used.
                        dgvDevice.Rows[i - 1].Cells[4].Value = "----";
                        dgvDevice.Rows[i - 1].Cells[5].Value = "----";
                        InitDeviceFlag = true;
                    }
                }
                catch (Exception Ex)
                {
                    if (!Global.DbFileErrorFlag)
                    {
                        MessageBox.Show("Error reading device table", "Database File Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                try
                {
                    int j = 0;
                    bool txOK;
                    // Set before any message pumping so re-entrant ticks and clicks see the pass
                    // as running.
                    UpdateBusyFlag = true;
                    treeViewLocation.UseWaitCursor = true;
                    if (totalRowDevice > 0)
                    {
                        // Scrolls back to the top so the first row checked is in view.
                        dgvDevice.FirstDisplayedScrollingRowIndex = j;
                        Application.DoEvents();
                        // Same filter and order as the rebuild query, so result row n lands on
                        // grid row n.
                        if (currentBuildingNode == "All Buildings")
                            strCmd = "Select IP_Address, Room_Num from DeviceLocation Order By Room_Num";
                        else
                            strCmd = "Select IP_Address, Room_Num from DeviceLocation Where Building = '" + 
                            SqlText(currentBuildingNode) + "' Order By Room_Num";
                        myDataSet = renvitecMain.Select(strCmd, "DeviceLocation");

                        foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                        {
                            if (CancelFlag)
                            {
                                CancelFlag = false;
                                break;
                            }
                            i++;
                            // Green marks the two cells being checked; the stripe color returns
                            // once the device is done.
                            dgvDevice.Rows[i - 1].Cells[1].Style.BackColor = Color.SpringGreen;
                            dgvDevice.Rows[i - 1].Cells[2].Style.BackColor = Color.SpringGreen;
                            Application.DoEvents();
                            // Display presence is checked only for devices that answered the echo;
                            // a silent device gets an unchecked IP image and dashes everywhere
                            // else.
                            txOK = SendEchoToDevice(myRow["IP_Address"].ToString());
                            if (txOK)
                            {
                                DeviceRowConnected[i - 1] = 1;
                                DspDetect[i - 1] = DetectDisplayPresent(myRow["IP_Address"].ToString());
                                // With a display both IP and display cells show checks; without
                                // one the IP cell shows a check, the display cell an unchecked
                                // image, and power, lamp hours and filter life are reset.
                                if (DspDetect[i - 1])
                                {
                                    if (i % 2 == 1)
                                    {
                                        dgvDevice.Rows[i - 1].Cells[1].Value = Properties.Resources.Check_bg;
                                        dgvDevice.Rows[i - 1].Cells[2].Value = Properties.Resources.Check_bg;
                                    }
                                    else
                                    {
                                        dgvDevice.Rows[i - 1].Cells[1].Value = Properties.Resources.Check;
                                        dgvDevice.Rows[i - 1].Cells[2].Value = Properties.Resources.Check;
                                    }
                                }
                                else
                                {
                                    if (i % 2 == 1)
                                    {
                                        dgvDevice.Rows[i - 1].Cells[1].Value = Properties.Resources.Check_bg;
                                        dgvDevice.Rows[i - 1].Cells[2].Value = Properties.Resources.Uncheck_bg;
                                        dgvDevice.Rows[i - 1].Cells[3].Value = Properties.Resources.Dash_bg;
                                    }
                                    else
                                    {
                                        dgvDevice.Rows[i - 1].Cells[1].Value = Properties.Resources.Check;
                                        dgvDevice.Rows[i - 1].Cells[2].Value = Properties.Resources.Uncheck;
                                        dgvDevice.Rows[i - 1].Cells[3].Value = Properties.Resources.Dash;
                                    }
                                    dgvDevice.Rows[i - 1].Cells[4].Value = "----";
                                    dgvDevice.Rows[i - 1].Cells[5].Value = "----";
                                }
                            }
                            else
                            {
                                DeviceRowConnected[i - 1] = 0;
                                DspDetect[i - 1] = false;
                                if (i % 2 == 1)
                                {
                                    dgvDevice.Rows[i - 1].Cells[1].Value = Properties.Resources.Uncheck_bg;
                                    dgvDevice.Rows[i - 1].Cells[2].Value = Properties.Resources.Dash_bg;
                                    dgvDevice.Rows[i - 1].Cells[3].Value = Properties.Resources.Dash_bg;
                                }
                                else
                                {
                                    dgvDevice.Rows[i - 1].Cells[1].Value = Properties.Resources.Uncheck;
                                    dgvDevice.Rows[i - 1].Cells[2].Value = Properties.Resources.Dash;
                                    dgvDevice.Rows[i - 1].Cells[3].Value = Properties.Resources.Dash;
                                }
                                dgvDevice.Rows[i - 1].Cells[4].Value = "----";
                                dgvDevice.Rows[i - 1].Cells[5].Value = "----";
                                DspDetect[i - 1] = false;
                            }
                            if (i % 2 == 1)
                            {
                                dgvDevice.Rows[i - 1].Cells[1].Style.BackColor = Color.PaleGoldenrod;
                                dgvDevice.Rows[i - 1].Cells[2].Style.BackColor = Color.PaleGoldenrod;
                            }
                            else
                            {
                                dgvDevice.Rows[i - 1].Cells[1].Style.BackColor = SystemColors.Window;
                                dgvDevice.Rows[i - 1].Cells[2].Style.BackColor = SystemColors.Window;
                            }
                            // Hides the busy panel while rows 8 to 10 are checked and shows it
                            // again for 11 to 13; past row 15 the view moves down one row per
                            // device, so with 20 devices the first displayed row ends at index 5.
                            if (i >= 8 && i <= 10)
                                panelStatusBusy.Visible = false;
                            else if (i >= 11 && i <= 13)
                                panelStatusBusy.Visible = true;
                            if (i > 15)
                            {
                                j++;
                                dgvDevice.FirstDisplayedScrollingRowIndex = j;
                            }
                        }
                    }
                    // Only a finished poll resets the interval counter; the rebuild branch leaves
                    // it alone.
                    IntervalCount = 0;
                    UpdateBusyFlag = false;
                }
                catch (Exception Ex)
                {
                    if (!Global.DbFileErrorFlag)
                    {
                        MessageBox.Show("Error updating device table", "Device Update Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Cleared on failure as well, otherwise every later pass would stay blocked.
                    UpdateBusyFlag = false;
                }
            }
            panelStatusBusy.Visible = false;
            treeViewLocation.UseWaitCursor = false;
        }
        #endregion

        #region Update Device Connection Status
        /// <summary>
        /// Polls every device in the table, not only the selected building; the timer calls it only
        /// while currentBuildingNode is 'All Buildings', so result row n is grid row n. Besides
        /// setting images, it writes an offline or disconnect line into ConnectEmailMsg when that
        /// kind is enabled in NotifyList and the device's latch is clear, and sends all lines in
        /// one e-mail at the end.
        /// </summary>
        private void UpdateConnectionStatus()
        {
            string strCmd;
            DataSet myDataSet;
            int DspRow = 0;
            int i = 0;
            int j = 0;
            bool txOK;
            bool EmailFlag = false;

            try
            {
                UpdateBusyFlag = true;
                treeViewLocation.UseWaitCursor = true;
                panelStatusBusy.Visible = true;
                lblMessage.Text = "Updating connection status again ...";
                Application.DoEvents();

                if (totalRowDevice > 0)
                {
                    dgvDevice.FirstDisplayedScrollingRowIndex = j;
                    // A fresh array each pass, so a line written on an earlier pass is never
                    // resent.
                    ConnectEmailMsg = new string[totalRowDevice];
                    strCmd = "Select ID, IP_Address, Building, Room_Num from DeviceLocation Order By Room_Num";
                    myDataSet = renvitecMain.Select(strCmd, "DeviceLocation");

                    foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                    {
                        if (CancelFlag)
                        {
                            CancelFlag = false;
                            break;
                        }
                        i++;
                        dgvDevice.Rows[i - 1].Cells[1].Style.BackColor = Color.SpringGreen;
                        dgvDevice.Rows[i - 1].Cells[2].Style.BackColor = Color.SpringGreen;
                        Application.DoEvents();
                        txOK = SendEchoToDevice(myRow["IP_Address"].ToString());
                        if (txOK)
                        {
                            // DspRow and i - 1 advance together, so both index the same device.
                            DeviceRowConnected[DspRow] = 1;
                            DspDetect[DspRow] = DetectDisplayPresent(myRow["IP_Address"].ToString());
                            if (DspDetect[DspRow])
                            {
                                if (i % 2 == 1)
                                {
                                    dgvDevice.Rows[i - 1].Cells[1].Value = Properties.Resources.Check_bg;
                                    dgvDevice.Rows[i - 1].Cells[2].Value = Properties.Resources.Check_bg;
                                }
                                else
                                {
                                    dgvDevice.Rows[i - 1].Cells[1].Value = Properties.Resources.Check;
                                    dgvDevice.Rows[i - 1].Cells[2].Value = Properties.Resources.Check;
                                }
                                // Display seen again: the disconnect latch clears, so a later
                                // disconnect is reported anew.
                                DisconnectFlag[DspRow] = false;
                            }
                            else
                            {
                                if (i % 2 == 1)
                                {
                                    dgvDevice.Rows[i - 1].Cells[1].Value = Properties.Resources.Check_bg;
                                    dgvDevice.Rows[i - 1].Cells[2].Value = Properties.Resources.Uncheck_bg;
                                    dgvDevice.Rows[i - 1].Cells[3].Value = Properties.Resources.Dash_bg;
                                }
                                else
                                {
                                    dgvDevice.Rows[i - 1].Cells[1].Value = Properties.Resources.Check;
                                    dgvDevice.Rows[i - 1].Cells[2].Value = Properties.Resources.Uncheck;
                                    dgvDevice.Rows[i - 1].Cells[3].Value = Properties.Resources.Dash;
                                }
                                dgvDevice.Rows[i - 1].Cells[4].Value = "----";
                                dgvDevice.Rows[i - 1].Cells[5].Value = "----";
                                // Example: a display missing on three passes in a row produces one
                                // notice, on the first pass; once it is seen and then lost again,
                                // a second notice follows.
                                if (NotifyList[(int)ScheduleType.Disconnected])
                                {
                                    if (!DisconnectFlag[DspRow])
                                    {
                                        DisconnectFlag[DspRow] = true;
                                        EmailFlag = true;
                                        ConnectEmailMsg[DspRow] = "A display at " + myRow["Room_Num"].ToString() + ", " +
                                            myRow["Building"].ToString() + " found disconnected on " +
                                            Convert.ToString(System.DateTime.Now);
                                    }
                                }
                            }
                            // Any echo reply clears the offline latch, whether or not a display is
                            // present.
                            OfflineFlag[DspRow] = false;
                        }
                        else
                        {
                            DeviceRowConnected[DspRow] = 0;
                            DspDetect[DspRow] = false;
                            if (i % 2 == 1)
                            {
                                dgvDevice.Rows[i - 1].Cells[1].Value = Properties.Resources.Uncheck_bg;
                                dgvDevice.Rows[i - 1].Cells[2].Value = Properties.Resources.Dash_bg;
                                dgvDevice.Rows[i - 1].Cells[3].Value = Properties.Resources.Dash_bg;
                            }
                            else
                            {
                                dgvDevice.Rows[i - 1].Cells[1].Value = Properties.Resources.Uncheck;
                                dgvDevice.Rows[i - 1].Cells[2].Value = Properties.Resources.Dash;
                                dgvDevice.Rows[i - 1].Cells[3].Value = Properties.Resources.Dash;
                            }
                            dgvDevice.Rows[i - 1].Cells[4].Value = "----";
                            dgvDevice.Rows[i - 1].Cells[5].Value = "----";
                            // Offline notices name the IP as well as the room and building.
                            if (NotifyList[(int)ScheduleType.Offline])
                            {
                                if (!OfflineFlag[DspRow])
                                {
                                    OfflineFlag[DspRow] = true;
                                    EmailFlag = true;
                                    ConnectEmailMsg[DspRow] = "A device '" + myRow["IP_Address"].ToString() + "' at " +
                                        myRow["Room_Num"].ToString() + ", " +
                                        myRow["Building"].ToString() + " found offline on " +
                                        Convert.ToString(System.DateTime.Now);
                                }
                            }
                        }
                        if (i % 2 == 1)
                        {
                            dgvDevice.Rows[i - 1].Cells[1].Style.BackColor = Color.PaleGoldenrod;
                            dgvDevice.Rows[i - 1].Cells[2].Style.BackColor = Color.PaleGoldenrod;
                        }
                        else
                        {
                            dgvDevice.Rows[i - 1].Cells[1].Style.BackColor = SystemColors.Window;
                            dgvDevice.Rows[i - 1].Cells[2].Style.BackColor = SystemColors.Window;
                        }

                        DspRow++;
                        if (i >= 8 && i <= 10)
                            panelStatusBusy.Visible = false;
                        else if (i >= 11 && i <= 13)
                            panelStatusBusy.Visible = true;
                        if (i > 15)
                        {
                            j++;
                            dgvDevice.FirstDisplayedScrollingRowIndex = j;
                        }
                    }
                    // ScheduleFlag false makes SendEmailNotification build its body from
                    // ConnectEmailMsg.
                    if (EmailFlag)
                    {
                        ScheduleFlag = false;
                        SendEmailNotification();
                    }
                }
                IntervalCount = 0;
                UpdateBusyFlag = false;
            }
            catch (Exception Ex)
            {
                if (!Global.DbFileErrorFlag)
                {
                    MessageBox.Show("Error updating device table", "Device Update Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Counter and busy flag are reset on failure too, so the next interval starts a
                // fresh pass.
                IntervalCount = 0;
                UpdateBusyFlag = false;
            }
            panelStatusBusy.Visible = false;
            treeViewLocation.UseWaitCursor = false;
        }
        #endregion

        #region Device Status Popup Description
        /// <summary>
        /// Right-click on the status grid looks up the current row's record through DeviceID, fills
        /// the six detail items of mnuContextDescription and shows the menu at the cursor. The
        /// lookup uses currentRowDevice, the row last entered, not necessarily the row under the
        /// mouse.
        /// </summary>
        private void dgvDevice_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    DataSet myDataSet;
                    // The ID is numeric, so it is appended without quotes.
                    string strCmd = "Select * from DeviceLocation Where ID = " + DeviceID[currentRowDevice];
                    myDataSet = renvitecMain.Select(strCmd, "DeviceLocation");
                    foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                    {
                        mnuContextMAC.Text = "MAC Address: " + myRow["Mac_Address"].ToString();
                        mnuContextMAC.BackColor = Color.PaleGoldenrod;
                        mnuContextIP.Text = "IP Address: " + myRow["IP_Address"].ToString();
                        mnuContextIP.BackColor = Color.PaleGoldenrod;
                        mnuContextBuilding.Text = "Building: " + myRow["Building"].ToString();
                        mnuContextBuilding.BackColor = Color.PaleGoldenrod;
                        mnuContextRoom.Text = "Room: " + myRow["Room_Num"].ToString();
                        mnuContextRoom.BackColor = Color.PaleGoldenrod;
                        mnuContextModel.Text = "Model: " + myRow["Model"].ToString();
                        mnuContextModel.BackColor = Color.PaleGoldenrod;
                        mnuContextSerial.Text = "Serial #: " + myRow["Serial_Num"].ToString();
                        mnuContextSerial.BackColor = Color.PaleGoldenrod;
                        // Shown inside the loop, so no matching record means no menu.
                        mnuContextDescription.Show(dgvDevice, new Point(e.X, e.Y));
                    }
                }
                catch (Exception Ex)
                {
                    if (!Global.DbFileErrorFlag)
                    {
                        MessageBox.Show("Error reading an DataBase file", "DataBase File Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Right-click shows the same detail menu for the current configuration row, looked up by
        /// MAC address, with the Update item disabled; left-click only records the row's ID in
        /// configID for the edit, control and schedule commands.
        /// </summary>
        private void dgvConfig_MouseUp(object sender, MouseEventArgs e)
        {
            DataSet myDataSet;
            string strCmd;
            // currentRowConfig below totalRowConfig keeps out the blank new-row line, which has no
            // stored MAC.
            if (e.Button == MouseButtons.Right && currentRowConfig < totalRowConfig)
            {
                try
                {
                    strCmd = "Select * from DeviceLocation Where Mac_Address = '" + 
                    SqlText(dgvConfig.Rows[currentRowConfig].Cells[0].Value.ToString()) + "'";
                    myDataSet = renvitecMain.Select(strCmd, "DeviceLocation");
                    foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                    {
                        mnuContextMAC.Text = "MAC Address: " + myRow["Mac_Address"].ToString();
                        mnuContextMAC.BackColor = Color.LightSteelBlue;
                        mnuContextIP.Text = "IP Address: " + myRow["IP_Address"].ToString();
                        mnuContextIP.BackColor = Color.LightSteelBlue;
                        mnuContextBuilding.Text = "Building: " + myRow["Building"].ToString();
                        mnuContextBuilding.BackColor = Color.LightSteelBlue;
                        mnuContextRoom.Text = "Room: " + myRow["Room_Num"].ToString();
                        mnuContextRoom.BackColor = Color.LightSteelBlue;
                        mnuContextModel.Text = "Model: " + myRow["Model"].ToString();
                        mnuContextModel.BackColor = Color.LightSteelBlue;
                        mnuContextSerial.Text = "Serial #: " + myRow["Serial_Num"].ToString();
                        mnuContextSerial.BackColor = Color.LightSteelBlue;
                        // The Update item stays disabled after this menu closes; dgvDevice_MouseUp
                        // does not change it.
                        mnuContextUpdate.Enabled = false;
                        mnuContextDescription.Show(dgvConfig, new Point(e.X, e.Y));
                        // If several records share the MAC, the last one's ID is kept.
                        configID = Convert.ToInt16(myRow["ID"].ToString());
                        // To set selected configuration record
                    }
                }
                catch (Exception Ex)
                {
                    if (!Global.DbFileErrorFlag)
                    {
                        MessageBox.Show("Error reading an DataBase file", "DataBase File Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else if (e.Button == MouseButtons.Left && currentRowConfig < totalRowConfig)
            {
                try
                {
                    strCmd = "Select * from DeviceLocation Where Mac_Address = '" +
                    SqlText(dgvConfig.Rows[currentRowConfig].Cells[0].Value.ToString()) + "'";
                    myDataSet = renvitecMain.Select(strCmd, "DeviceLocation");
                    foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                    {
                        configID = Convert.ToInt16(myRow["ID"].ToString());
                        // To set selected configuration record
                    }
                }
                catch (Exception Ex)
                {
                    if (!Global.DbFileErrorFlag)
                    {
                        MessageBox.Show("Error reading an DataBase file", "DataBase File Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion

        #region Selection Change Events for Status View
        private void dgvDevice_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The context menu and the single-device update both act on this row.
            currentRowDevice = e.RowIndex;
        }
        #endregion

        #region Pop up on Status Tab Control
        /// <summary>
        /// Context menu Edit opens the same dialog as the menu and toolbar Edit commands.
        /// </summary>
        private void mnuContextEdit_Click(object sender, EventArgs e)
        {
            EditDisplayConfiguration();
        }

        private void mnuContextControl_Click(object sender, EventArgs e)
        {
            ControlDisplay();
        }

        private void mnuContextExit_Click(object sender, EventArgs e)
        {
            mnuContextDescription.Hide();
        }

        private void EditConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditDisplayConfiguration();
        }

        /// <summary>
        /// Opens frmAdd in edit mode for the record chosen on the active tab: the status row's
        /// DeviceID, or configID when a stored configuration row is current; otherwise ID 0. On OK
        /// the tree, combo and configuration grid are rebuilt and the status rows marked for
        /// rebuild.
        /// </summary>
        private void EditDisplayConfiguration()
        {
            using (frmAdd frm = new frmAdd())
            {
                frm.AddDeviceFlag = false;
                if (currentTab == "Status")
                    frm.DeviceID = DeviceID[currentRowDevice];
                else if (currentTab == "Configuration" && currentRowConfig < totalRowConfig)
                    frm.DeviceID = configID;
                else
                    frm.DeviceID = 0;

                switch (frm.ShowDialog())
                {
                    case DialogResult.OK:
                        cboLocation.Items.Clear();
                        treeViewLocation.Nodes.Clear();
                        InitializeDeviceLocation();
                        NewDevFlag = true;
                        break;

                    case DialogResult.Cancel:
                        break;
                }
            }
        }

        private void ControlDisplayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ControlDisplay();
        }

        /// <summary>
        /// Opens frmControl for the chosen record, picked the same way as in
        /// EditDisplayConfiguration, together with the last known display-present flag; on the
        /// Configuration tab that flag is read at the configuration row's index.
        /// </summary>
        private void ControlDisplay()
        {
            using (frmControl frm = new frmControl())
            {
                if (currentTab == "Status")
                {
                    frm.ControlID = DeviceID[currentRowDevice];
                    frm.ControlConnected = DspDetect[currentRowDevice];
                }
                else if (currentTab == "Configuration" && currentRowConfig < totalRowConfig)
                {
                    frm.ControlID = configID;
                    frm.ControlConnected = DspDetect[currentRowConfig];
                }
                else
                {
                    frm.ControlID = 0;
                    frm.ControlConnected = false;
                }
                // Both dialog results are ignored here; nothing is refreshed afterwards.
                switch (frm.ShowDialog())
                {
                    case DialogResult.OK:
                        break;

                    case DialogResult.Cancel:
                        break;
                }
            }
        }
        #endregion

        #region Pop up on Tree View
        /// <summary>
        /// Every mouse-up in the tree clears node colors; a right-click then offers deletion,
        /// labeled with the combo text, which AfterSelect sets to the selected node's text.
        /// </summary>
        private void treeViewLocation_MouseUp(object sender, MouseEventArgs e)
        {
            ClearBackColor();
            if (e.Button == MouseButtons.Right)
            {
                mnuContextNodeDelete.Text = "Delete '" + cboLocation.Text + "'";
                mnuContextNode.Show(treeViewLocation, new Point(e.X, e.Y));
            }
        }
        #endregion

        #region Send UDP echo request to the device and detect display presence
        /// <summary>
        /// Sends the one byte 'X' to the device's UDP port and reports whether any reply arrived
        /// within the 20 ms receive timeout; the reply's content is not checked. IPAddress.Parse
        /// throws FormatException for malformed text, which every caller's catch block handles.
        /// </summary>
        private bool SendEchoToDevice(string currentIP)
        {
            int DataTx;
            string result;
            IPEndPoint ipDevice = new IPEndPoint(IPAddress.Parse(currentIP), udpPort);
            udpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // Timeout in milliseconds; when it runs out ReceiveFrom throws a SocketException,
            // which UdpSendReceive turns into 0.
            udpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 20);

            data = Encoding.ASCII.GetBytes("X");
            DataTx = UdpSendReceive(udpSocket, data, ipDevice);
            data = new byte[DataTx];

            if (DataTx > 0)
            {
                result = Encoding.ASCII.GetString(data, 0, DataTx);
                udpSocket.Close();
                return true;
            }
            else
            {
                udpSocket.Close();
                return false;
            }
        }

        /// <summary>
        /// Sends the message and waits for one datagram, returning the bytes received, or 0 on a
        /// socket error or timeout. txCount is 1 after the first attempt, so the loop makes exactly
        /// one attempt.
        /// </summary>
        private static int UdpSendReceive(Socket sock, byte[] message, EndPoint rmtDevice)
        {
            int levelTx = 0;
            int txCount = 0;
            byte[] data;
            for (; ; )
            {
                try
                {
                    sock.SendTo(message, message.Length, SocketFlags.None, rmtDevice);
                    data = new byte[size];
                    // ReceiveFrom takes a ref EndPoint, so the static Remote is used and
                    // overwritten with the sender's address.
                    levelTx = sock.ReceiveFrom(data, ref Remote);
                }
                catch (SocketException)
                {
                    levelTx = 0;
                }
                if (levelTx > 0)
                {
                    return levelTx;
                }
                txCount++;
                if (txCount > 0)
                    return 0;
            }
        }
        #endregion

        #region Status Tab Control Views
        /// <summary>
        /// Reads the power state of every row in the current building. For rows with a detected
        /// display it sets the serial port to 19200 with no parity, calls Switch_RS232B_IP, sends
        /// the fixed status query, and shows On when bit 0x10 of the first reply byte is set, Off
        /// when clear, and a dash for a '0' reply. Switch_RS232A_RS232B runs before the next
        /// device.
        /// </summary>
        private void GetDevicePwrStatus()
        {
            try
            {
                string result;
                bool txOK;

                DataSet myDataSet;
                int i, j;
                int k = 0;
                dgvDevice.FirstDisplayedScrollingRowIndex = k;
                string strCmd = BuildingDevicesQuery();
                myDataSet = renvitecMain.Select(strCmd, "DeviceLocation");

                j = 0; i = 0;
                // j counts rows from 1 and i is the 0-based grid row; i takes j's value at the end
                // of each row, so the third row (j = 3) is handled at i = 2.
                foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                {
                    if (CancelFlag)
                    {
                        CancelFlag = false;
                        break;
                    }
                    j++;

                    dgvDevice.Rows[i].Cells[3].Style.BackColor = Color.SpringGreen;
                    Application.DoEvents();
                    // Rows without a detected display keep whatever power image they already had.
                    if (this.DspDetect[i])
                    {
                        txOK = RENVITEC31Main.DeviceSerialSetting(myRow["IP_Address"].ToString(), "19200", "None");

                        if (txOK)
                        {
                            txOK = RENVITEC31Main.Switch_RS232B_IP(myRow["IP_Address"].ToString());
                            result = RENVITEC31Main.TcpSendReceive_RENVITEC31(myRow["IP_Address"].ToString(), tcpPort,
                                "485254550D01", renvitec31Mod.TransmissionType.Hex, true);
                            // '0' is the value treated here as no reply.
                            if (result != "0")
                            {
                                byte[] Hexresult = RENVITEC31Main.HexToByte(result);
                                if ((Hexresult[0] & 0x10) != 0)
                                {
                                    if (j % 2 == 1)
                                        dgvDevice.Rows[i].Cells[3].Value = Properties.Resources.On_bg;
                                    else
                                        dgvDevice.Rows[i].Cells[3].Value = Properties.Resources.On;
                                }
                                else
                                {
                                    if (j % 2 == 1)
                                        dgvDevice.Rows[i].Cells[3].Value = Properties.Resources.Off_bg;
                                    else
                                        dgvDevice.Rows[i].Cells[3].Value = Properties.Resources.Off;
                                }
                            }
                            else
                            {
                                if (j % 2 == 1)
                                    dgvDevice.Rows[i].Cells[3].Value = Properties.Resources.Dash_bg;
                                else
                                    dgvDevice.Rows[i].Cells[3].Value = Properties.Resources.Dash;
                            }
                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(myRow["IP_Address"].ToString());
                        }
                    }
                    // The busy panel and scrolling follow the same row pattern as the connection
                    // poll.
                    if (j >= 8 && j <= 10)
                        panelStatusBusy.Visible = false;
                    else if (j >= 11 && j <= 13)
                        panelStatusBusy.Visible = true;
                    if (j > 15)
                    {
                        k++;
                        dgvDevice.FirstDisplayedScrollingRowIndex = k;
                    }
                    // Update the overall status color
                    i = j;
                    if (j % 2 == 1)
                        dgvDevice.Rows[j - 1].Cells[3].Style.BackColor = Color.PaleGoldenrod;
                    else
                        dgvDevice.Rows[j - 1].Cells[3].Style.BackColor = SystemColors.Window;
                }
                panelStatusBusy.Visible = false;
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error updating power status", "Power Status Update",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads lamp hours for each row of the current building whose display was detected and
        /// whose record holds a Lamp_Hours command. The serial port gets the record's own Baud_Rate
        /// and Parity, Switch_RS232A_IP is called, the stored command is sent as text or hex
        /// according to Mode, and the reply goes through ReformatLampHours before it is shown.
        /// </summary>
        private void GetDeviceLampHrsStatus()
        {
            string strCmd;
            string result = "";
            try
            {
                int idx; int j;
                bool txOK;

                DataSet myDataSet;
                int i = 0;
                dgvDevice.FirstDisplayedScrollingRowIndex = i;
                strCmd = BuildingDevicesQuery();
                myDataSet = renvitecMain.Select(strCmd, "DeviceLocation");

                j = 0;
                foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                {
                    if (CancelFlag)
                    {
                        CancelFlag = false;
                        break;
                    }
                    dgvDevice.Rows[j].Cells[4].Style.BackColor = Color.SpringGreen;
                    Application.DoEvents();
                    // An empty Lamp_Hours field means no query is stored for that device, and its
                    // cell is left as it was.
                    if (this.DspDetect[j] && myRow["Lamp_Hours"].ToString() != "")
                    {
                        txOK = RENVITEC31Main.DeviceSerialSetting(myRow["IP_Address"].ToString(),
                            myRow["Baud_Rate"].ToString(), myRow["Parity"].ToString());
                        if (txOK)
                        {
                            txOK = RENVITEC31Main.Switch_RS232A_IP(myRow["IP_Address"].ToString());
                            if (myRow["Mode"].ToString() == "Text")
                            {
                                // In Text mode a literal '<CR>' marks where the command ends: the
                                // text before it is sent with a carriage return (character 13)
                                // added, so 'ABC<CR>' goes out as 'ABC' plus CR. idx must be above
                                // 0, so a command that starts with '<CR>' is sent exactly as
                                // stored.
                                idx = myRow["Lamp_Hours"].ToString().IndexOf("<CR>");
                                if (idx > 0)
                                {
                                    strCmd = myRow["Lamp_Hours"].ToString().Substring(0, idx);
                                    result = RENVITEC31Main.TcpSendReceive(myRow["IP_Address"].ToString(), tcpPort,
                                        strCmd + System.Char.ConvertFromUtf32(13), 
                                        renvitec31Mod.TransmissionType.Text, true);
                                }
                                else
                                {
                                    result = RENVITEC31Main.TcpSendReceive(myRow["IP_Address"].ToString(), tcpPort,
                                        myRow["Lamp_Hours"].ToString(),
                                        renvitec31Mod.TransmissionType.Text, true);
                                }
                            }
                            else
                            {
                                result = RENVITEC31Main.TcpSendReceive(myRow["IP_Address"].ToString(), tcpPort,
                                    myRow["Lamp_Hours"].ToString(),
                                    renvitec31Mod.TransmissionType.Hex, true);
                            }
                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(myRow["IP_Address"].ToString());
                        }
                        // ReformatLampHours returns the raw reply when no format is stored for the
                        // model.
                        dgvDevice.Rows[j].Cells[4].Value = 
                            ReformatLampHours(myRow["Model"].ToString(), result);
                    }
                    if (j >= 8 && j <= 10)
                        panelStatusBusy.Visible = false;
                    else if (j >= 11 && j <= 13)
                        panelStatusBusy.Visible = true;
                    if (j > 15)
                    {
                        i++;
                        dgvDevice.FirstDisplayedScrollingRowIndex = i;
                    }
                    // j advances only after the row's work here, so j - 1 is the row just handled.
                    j++;
                    if (j % 2 == 1)
                        dgvDevice.Rows[j - 1].Cells[4].Style.BackColor = Color.PaleGoldenrod;
                    else
                        dgvDevice.Rows[j - 1].Cells[4].Style.BackColor = SystemColors.Window;
                }
                panelStatusBusy.Visible = false;
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error updating lamp hours status", "Lamp Hours Status Update",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same steps as GetDeviceLampHrsStatus, using the Filter_Life command, ReformatFilterLife
        /// and grid column 5.
        /// </summary>
        private void GetDeviceFilterLifeStatus()
        {
            string strCmd;
            string result = "";
            try
            {
                int idx, j;
                bool txOK;

                DataSet myDataSet;
                int i = 0;
                dgvDevice.FirstDisplayedScrollingRowIndex = i;
                strCmd = BuildingDevicesQuery();
                myDataSet = renvitecMain.Select(strCmd, "DeviceLocation");

                j = 0;
                foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                {
                    if (CancelFlag)
                    {
                        CancelFlag = false;
                        break;
                    }
                    dgvDevice.Rows[j].Cells[5].Style.BackColor = Color.SpringGreen;
                    Application.DoEvents();
                    // An empty Filter_Life field leaves the row's cell as it was.
                    if (this.DspDetect[j] && myRow["Filter_Life"].ToString() != "")
                    {
                        txOK = RENVITEC31Main.DeviceSerialSetting(myRow["IP_Address"].ToString(),
                            myRow["Baud_Rate"].ToString(), myRow["Parity"].ToString());
                        if (txOK)
                        {
                            txOK = RENVITEC31Main.Switch_RS232A_IP(myRow["IP_Address"].ToString());
                            if (myRow["Mode"].ToString() == "Text")
                            {
                                // The same '<CR>' rule as for lamp hours: text before the marker
                                // plus a carriage return, and a marker at position 0 is not cut.
                                idx = myRow["Filter_Life"].ToString().IndexOf("<CR>");
                                if (idx > 0)
                                {
                                    strCmd = myRow["Filter_Life"].ToString().Substring(0, idx);
                                    result = RENVITEC31Main.TcpSendReceive(myRow["IP_Address"].ToString(), tcpPort,
                                        strCmd + System.Char.ConvertFromUtf32(13), 
                                        renvitec31Mod.TransmissionType.Text, true);
                                }
                                else
                                {
                                    result = RENVITEC31Main.TcpSendReceive(myRow["IP_Address"].ToString(), tcpPort,
                                        myRow["Filter_Life"].ToString(),
                                        renvitec31Mod.TransmissionType.Text, true);
                                }
                            }
                            else
                            {
                                result = RENVITEC31Main.TcpSendReceive(myRow["IP_Address"].ToString(), tcpPort,
                                    myRow["Filter_Life"].ToString(),
                                    renvitec31Mod.TransmissionType.Hex, true);
                            }
                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(myRow["IP_Address"].ToString());
                        }
                        dgvDevice.Rows[j].Cells[5].Value = 
                            ReformatFilterLife(myRow["Model"].ToString(), result);
                    }
                    if (j >= 8 && j <= 10)
                        panelStatusBusy.Visible = false;
                    else if (j >= 11 && j <= 13)
                        panelStatusBusy.Visible = true;
                    if (j > 15)
                    {
                        i++;
                        dgvDevice.FirstDisplayedScrollingRowIndex = i;
                    }
                    j++;
                    if (j % 2 == 1)
                        dgvDevice.Rows[j - 1].Cells[5].Style.BackColor = Color.PaleGoldenrod;
                    else
                        dgvDevice.Rows[j - 1].Cells[5].Style.BackColor = SystemColors.Window;
                }
                panelStatusBusy.Visible = false;
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error updating filter life status", "Filter Life Status Update",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Delete Node Event
        /// <summary>
        /// Deletes whichever tree node is selected, the same as the Edit menu and toolbar Delete.
        /// </summary>
        private void mnuContextNodeDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedRoom();
        }

        private void mnuContextNodeExit_Click(object sender, EventArgs e)
        {
            mnuContextNode.Hide();
        }
        #endregion

        #region Status Tab Control Refresh
        /// <summary>
        /// Acts only on the Status tab with rows present and no pass running; UpdateDeviceList then
        /// polls, or rebuilds first if NewDevFlag is pending.
        /// </summary>
        private void RefreshtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.currentTab == "Status" && this.totalRowDevice > 0 && !this.UpdateBusyFlag)
            {
                panelStatusBusy.Visible = true;
                lblMessage.Text = "Updating connection status again ...";
                Application.DoEvents();
                UpdateDeviceList();
            }
        }
        #endregion

        #region Detect display is present
        /// <summary>
        /// Sends the three frames in txData in one Telnet exchange and reads the third byte of the
        /// reply: 0x30 means a display is present, 0x31 or any other value means not. A reply
        /// shorter than three bytes makes the index throw, which the caller's catch handles.
        /// </summary>
        private bool DetectDisplayPresent(string currentIP)
        {
            string result = "";
            txData = new string[3];
            txData[0] = "024C0D";    //[STX]L[CR]
            txData[1] = "025047360D";    //[STX]PG6[CR]
            txData[2] = "024F0D";    //[STX]O[CR]

            result = RENVITEC31Main.TelnetSendReceive(currentIP, telnetPort,
                 txData, renvitec31Mod.TransmissionType.Hex, true);

            // A '0' reply is treated as no answer, so no display.
            if (result == "0")
                return false;
            else
            {
                byte[] Hexresult = RENVITEC31Main.HexToByte(result);
                if (Hexresult[2] == 0x31)
                    return false;
                else if (Hexresult[2] == 0x30)
                    return true;
                else
                    return false;
            }
        }
        #endregion

        #region Schedule Tasks
        private void mnuContextSchedule_Click(object sender, EventArgs e)
        {
            ScheduleDisplay();
        }

        /// <summary>
        /// Opens frmSchedule for the chosen record with its last connection result, 1 or 0, picked
        /// the same way as in ControlDisplay; the dialog result is ignored.
        /// </summary>
        private void ScheduleDisplay()
        {
            using (frmSchedule frm = new frmSchedule())
            {
                if (currentTab == "Status")
                {
                    frm.ScheduleID = DeviceID[currentRowDevice];
                    frm.ScheduleConnected = DeviceRowConnected[currentRowDevice];
                }
                else if (currentTab == "Configuration" && currentRowConfig < totalRowConfig)
                {
                    frm.ScheduleID = configID;
                    frm.ScheduleConnected = DeviceRowConnected[currentRowConfig];
                }
                else
                {
                    frm.ScheduleID = 0;
                    frm.ScheduleConnected = 0;
                }
                switch (frm.ShowDialog())
                {
                    case DialogResult.OK:
                        break;

                    case DialogResult.Cancel:
                        break;
                }
            }
        }

        private void ScheduleDisplayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ScheduleDisplay();
        }
        #endregion

        #region Email Settings
        /// <summary>
        /// On OK copies the dialog's 14 check states into NotifyList in ScheduleType order; they
        /// take effect at the next pass or schedule check.
        /// </summary>
        private void EmailSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmMail frm = new frmMail())
            {
                switch (frm.ShowDialog())
                {
                    case DialogResult.OK:
                        for (int i = 0; i < 14; i++)
                            NotifyList[i] = frm.chklistBox[i];
                        break;

                    case DialogResult.Cancel:
                        break;
                }
            }
        }
        #endregion

        #region Edit Threshold Timeout
        /// <summary>
        /// On OK replaces ChkIntervalNum with the dialog's value, counted in minutes; the timer
        /// compares against it on every tick.
        /// </summary>
        private void CheckIntervalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmInterval frm = new frmInterval())
            {
                frm.ChkIntervalFlag = true;
                switch (frm.ShowDialog())
                {
                    case DialogResult.OK:
                        ChkIntervalNum = frm.Interval;
                        break;

                    case DialogResult.Cancel:
                        break;
                }
            }
        }
        #endregion

        #region Timing Threshold for Schedule Events
        /// <summary>
        /// For each ScheduledEvents row not yet done, if now falls in its time window it runs the
        /// stored Function through SendCtrlCmd, writes a notice line for results 1 to 3, and marks
        /// the row complete so it does not run twice in the window. Completed rows are set back to
        /// not complete once ClearEventTask reports their window over. All notices go out in one
        /// e-mail at the end.
        /// </summary>
        private void CheckEventSchedule()
        {
            try
            {
                DataSet myDataSet;
                bool TimeFlag;
                bool EmailFlag = false;
                int IDEmail;

                string strCmd = "Select Count(*) from ScheduledEvents";
                IDEmail = renvitecMain.RecordCount(strCmd);
                // Sized to the table's row count and indexed by row position, since IDEmail rises
                // for every row, done or not; lines keep the table's order and unused slots stay
                // null.
                EventEmailMsg = new string[IDEmail];
                IDEmail = 0;

                strCmd = "Select * from ScheduledEvents";
                myDataSet = renvitecMain.Select(strCmd, "ScheduledEvents");
                foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                {
                    // The same CancelFlag as the status passes stops this loop too.
                    if (CancelFlag)
                    {
                        CancelFlag = false;
                        break;
                    }
                    // Task_Complete keeps an event from firing again on later checks inside the
                    // same window.
                    if (!Convert.ToBoolean(myRow["Task_Complete"]))
                    {
                        TimeFlag = CheckEventTime(myRow["Event_Date"].ToString(),
                                  myRow["Event_Time"].ToString());
                        if (TimeFlag)
                        {
                            // The row's ID is passed as a DeviceLocation ID. Result codes: 0
                            // nothing to report, 1 device did not answer the echo, 2 no display
                            // detected, 3 a command was sent and notices for that kind are on.
                            int res = SendCtrlCmd(Convert.ToInt16(myRow["ID"].ToString()),
                                myRow["Function"].ToString());
                            switch (res)
                            {
                                case 0:
                                    break;
                                case 1:
                                    EmailFlag = true;
                                    // Uses the address, room and building SendCtrlCmd stored in
                                    // its fields during the call above.
                                    EventEmailMsg[IDEmail] = "A device '" + SendCmdIP + "' at " + 
                                        SendCmdRoom + ", " + SendCmdBuilding + " found offline on " +
                                        Convert.ToString(System.DateTime.Now);
                                    break;
                                case 2:
                                    EmailFlag = true;
                                    EventEmailMsg[IDEmail] = "A display at " + 
                                        SendCmdRoom + ", " + SendCmdBuilding + " found disconnected on " +
                                        Convert.ToString(System.DateTime.Now);
                                    break;
                                case 3:
                                    EmailFlag = true;
                                    EventEmailMsg[IDEmail] = "Task '" + myRow["Function"].ToString() + "'" +
                                        " has completed at " +
                                        SendCmdRoom + ", " + SendCmdBuilding + " on " +
                                        Convert.ToString(System.DateTime.Now);
                                    break;
                            }
                            // The bool is concatenated as its C# text, 'True' here and 'False'
                            // below. The row is matched on ID, date, time and function together,
                            // so the device's other events stay untouched.
                            strCmd = "Update ScheduledEvents Set Task_Complete = " + true + 
                            " Where ID = " + Convert.ToInt16(myRow["ID"].ToString()) + 
                            " And Event_Date = '" + SqlText(myRow["Event_Date"].ToString()) +
                            "' And Event_Time = '" + SqlText(myRow["Event_Time"].ToString()) +
                            "' And Function = '" + SqlText(myRow["Function"].ToString()) + "'";
                            renvitecMain.Update(strCmd);
                        }
                    }
                    else
                    {
                        // ClearEventTask is true only outside the window on a matching day, or
                        // outside the window on any day for Daily events.
                        TimeFlag = ClearEventTask(myRow["Event_Date"].ToString(),
                                   myRow["Event_Time"].ToString());
                        if (TimeFlag)
                        {
                            strCmd = "Update ScheduledEvents Set Task_Complete = " + false +
                            " Where ID = " + Convert.ToInt16(myRow["ID"].ToString()) +
                            " And Event_Date = '" + SqlText(myRow["Event_Date"].ToString()) +
                            "' And Event_Time = '" + SqlText(myRow["Event_Time"].ToString()) +
                            "' And Function = '" + SqlText(myRow["Function"].ToString()) + "'";
                            renvitecMain.Update(strCmd);
                        }
                    }
                    // Advances for every row so each notice keeps its row's slot.
                    IDEmail += 1;
                }
                if (EmailFlag)
                {
                    ScheduleFlag = true;
                    SendEmailNotification();
                }
            }
            catch (Exception Ex)
            {
                if (!Global.DbFileErrorFlag)
                {
                    MessageBox.Show("Error reading selected room's scheduled events", "DataBase File Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// True when the event's day rule matches today and now lies in the range from its time up
        /// to time plus minThreshold minutes. DateTime.Parse on a time-only string uses today's
        /// date. Day rules: Daily, Weekday (Monday to Friday), Weekend, a weekday name, or else a
        /// date compared with today's ToShortDateString text. Example: '08:00' with minThreshold 5
        /// is true from 08:00:00 up to, but not including, 08:05:00.
        /// </summary>
        private bool CheckEventTime(string event_date, string event_time)
        {
            int gr, lt;
            // Unparsable time text throws here, and CheckEventSchedule's catch reports it.
            DateTime schedTime = System.DateTime.Parse(event_time);
            TimeSpan initSpan = new System.TimeSpan(0, minThreshold, 0);
            DateTime endTime = schedTime + initSpan;

            DateTime dt = System.DateTime.Now;
            // A date event matches only if stored in the same short-date text the current culture
            // produces, since this is a plain string comparison.
            string shortDate = dt.ToShortDateString();
            // DayOfWeek.ToString gives the enum's English names such as 'Monday' in every culture.
            string dayOfWeek = dt.DayOfWeek.ToString();

            if (event_date == "Daily")
            {
                gr = dt.CompareTo(schedTime);
                lt = dt.CompareTo(endTime);
                if (gr >=0 && lt < 0)
                    return true;
                else
                    return false;
            }
            else if (event_date == "Weekday")
            {
                if (dayOfWeek == "Monday" || dayOfWeek == "Tuesday" || dayOfWeek == "Wednesday" ||
                    dayOfWeek == "Thursday" || dayOfWeek == "Friday")
                {
                    gr = dt.CompareTo(schedTime);
                    lt = dt.CompareTo(endTime);
                    if (gr >= 0 && lt < 0)
                        return true;
                    return false;
                }
            }
            else if (event_date == "Weekend")
            {
                if (dayOfWeek == "Sunday" || dayOfWeek == "Saturday")
                {
                    gr = dt.CompareTo(schedTime);
                    lt = dt.CompareTo(endTime);
                    if (gr >= 0 && lt < 0)
                        return true;
                    return false;
                }
            }
            else if (event_date == "Sunday" || event_date == "Monday" || event_date == "Tuesday" ||
                     event_date == "Wednesday" || event_date == "Thursday" || event_date == "Friday" ||
                     event_date == "Saturday")
            {
                if (event_date == dayOfWeek)
                {
                    gr = dt.CompareTo(schedTime);
                    lt = dt.CompareTo(endTime);
                    if (gr >= 0 && lt < 0)
                        return true;
                    return false;
                }
            }
            else
            {
                if (event_date == shortDate)
                {
                    gr = dt.CompareTo(schedTime);
                    lt = dt.CompareTo(endTime);
                    if (gr >= 0 && lt < 0)
                        return true;
                    return false;
                }
            }
            // Reached when the day rule does not match today.
            return false;
        }

        /// <summary>
        /// Inverse of CheckEventTime on a matching day: true once now lies outside the window,
        /// meaning a completed event may be cleared. On a day that does not match it returns false,
        /// so the completed mark stays. Example: a Weekday event at 08:00 that completed on Friday
        /// stays complete over the weekend and is cleared by Monday's first check before 08:00,
        /// ready to fire at 08:00.
        /// </summary>
        private bool ClearEventTask(string event_date, string event_time)
        {
            int gr, lt;
            DateTime schedTime = System.DateTime.Parse(event_time);
            TimeSpan initSpan = new System.TimeSpan(0, minThreshold, 0);
            DateTime endTime = schedTime + initSpan;

            DateTime dt = System.DateTime.Now;
            string shortDate = dt.ToShortDateString();
            string dayOfWeek = dt.DayOfWeek.ToString();

            // Daily events are cleared at any time outside the window, e.g. from 08:05 on for an
            // 08:00 event with a 5-minute threshold.
            if (event_date == "Daily")
            {
                gr = dt.CompareTo(schedTime);
                lt = dt.CompareTo(endTime);
                if (gr >= 0 && lt < 0)
                    return false;
                else
                    return true;
            }
            else if (event_date == "Weekday")
            {
                if (dayOfWeek == "Monday" || dayOfWeek == "Tuesday" || dayOfWeek == "Wednesday" ||
                    dayOfWeek == "Thursday" || dayOfWeek == "Friday")
                {
                    gr = dt.CompareTo(schedTime);
                    lt = dt.CompareTo(endTime);
                    if (gr >= 0 && lt < 0)
                        return false;
                    return true;
                }
            }
            else if (event_date == "Weekend")
            {
                if (dayOfWeek == "Sunday" || dayOfWeek == "Saturday")
                {
                    gr = dt.CompareTo(schedTime);
                    lt = dt.CompareTo(endTime);
                    if (gr >= 0 && lt < 0)
                        return false;
                    return true;
                }
            }
            else if (event_date == "Sunday" || event_date == "Monday" || event_date == "Tuesday" ||
                     event_date == "Wednesday" || event_date == "Thursday" || event_date == "Friday" ||
                     event_date == "Saturday")
            {
                if (event_date == dayOfWeek)
                {
                    gr = dt.CompareTo(schedTime);
                    lt = dt.CompareTo(endTime);
                    if (gr >= 0 && lt < 0)
                        return false;
                    return true;
                }
            }
            else
            {
                if (event_date == shortDate)
                {
                    gr = dt.CompareTo(schedTime);
                    lt = dt.CompareTo(endTime);
                    if (gr >= 0 && lt < 0)
                        return false;
                    return true;
                }
            }
            // Day rule does not match today: the completed mark stays.
            return false;
        }        
        #endregion

        #region Send Control Commands
        /// <summary>
        /// Carries out one scheduled Function on device deviceID and returns a code for
        /// CheckEventSchedule: 1 if the echo gets no answer, 2 if no display is detected, 3 if a
        /// command was sent and notices for that kind are on, otherwise 0. It reads the current
        /// state with a status query first and sends the command only when that state differs from
        /// the request, so Power On to a device already on sends nothing. Every path that called
        /// Switch_RS232B_IP calls Switch_RS232A_RS232B before leaving.
        /// </summary>
        private int SendCtrlCmd(int deviceID, string currentCmd)
        {
            try
            {
                DataSet myDataSet;
                string result;
                bool txOK, SwitchFlag;
                // Cleared first so a missing record leaves empty strings in the notice text.
                SendCmdIP = "";
                SendCmdBuilding = "";
                SendCmdRoom = "";

                string strCmd = "Select IP_Address, Building, Room_Num from DeviceLocation Where ID = " +
                    deviceID;
                myDataSet = renvitecMain.Select(strCmd, "DeviceLocation");
                foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                {
                    SendCmdIP = myRow["IP_Address"].ToString();
                    SendCmdBuilding = myRow["Building"].ToString();
                    SendCmdRoom = myRow["Room_Num"].ToString();
                    // Only the first matching record is used; every branch inside returns, apart
                    // from the paths that end at the port switch further down.
                    if (SendEchoToDevice(SendCmdIP))
                    {
                        if (DetectDisplayPresent(SendCmdIP))
                        {
                            txOK = RENVITEC31Main.Switch_RS232B_IP(SendCmdIP);
                            // The relay state comes from a different status query than the other
                            // functions and is read from bit 0x01 of the first reply byte.
                            if (currentCmd == "Relay On" || currentCmd == "Relay Off")
                            {
                                result = RENVITEC31Main.TcpSendReceive_RENVITEC31(SendCmdIP, tcpPort, 
                                    "485254550D08", renvitec31Mod.TransmissionType.Hex, true);
                                if (result != "0")
                                {
                                    byte[] Hexresult = RENVITEC31Main.HexToByte(result);
                                    if ((Hexresult[0] & 0x01) != 0)
                                        SwitchFlag = true;
                                    else
                                        SwitchFlag = false;
                                    // The same command string is sent for Relay On and Relay Off;
                                    // which one applies is decided only by comparing the request
                                    // with the bit just read.
                                    if (currentCmd == "Relay On" && SwitchFlag == false)
                                    {
                                        RENVITEC31Main.TcpSendReceive_RENVITEC31(SendCmdIP, tcpPort,
                                            "485254550802", renvitec31Mod.TransmissionType.Hex, false);
                                        txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                        if (NotifyList[(int)ScheduleType.Relay_On])
                                            return 3;
                                        else
                                            return 0;
                                    }
                                    else if (currentCmd == "Relay Off" && SwitchFlag == true)
                                    {
                                        RENVITEC31Main.TcpSendReceive_RENVITEC31(SendCmdIP, tcpPort,
                                            "485254550802", renvitec31Mod.TransmissionType.Hex, false);
                                        txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                        if (NotifyList[(int)ScheduleType.Relay_Off])
                                            return 3;
                                        else
                                            return 0;
                                    }
                                    else
                                    {
                                        txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                        return 0;
                                    }
                                }
                                txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                return 0;
                            }
                            else
                            {
                                result = RENVITEC31Main.TcpSendReceive_RENVITEC31(SendCmdIP, tcpPort, 
                                    "485254550D01", renvitec31Mod.TransmissionType.Hex, true);
                                if (result != "0")
                                {
                                    byte[] Hexresult = RENVITEC31Main.HexToByte(result);
                                    // Bits of the first reply byte tested per function: Aux 0x08,
                                    // Power 0x10, Source1 0x20, Source2 0x40, Source3 0x80. Each
                                    // pair again sends one shared command string for On and Off
                                    // when the bit disagrees with the request.
                                    if (currentCmd == "Aux On" || currentCmd == "Aux Off")
                                    {
                                        if ((Hexresult[0] & 0x08) != 0)
                                            SwitchFlag = true;
                                        else
                                            SwitchFlag = false;
                                        if (currentCmd == "Aux On" && SwitchFlag == false)
                                        {
                                            RENVITEC31Main.TcpSendReceive_RENVITEC31(SendCmdIP, tcpPort,
                                                "485254550104", renvitec31Mod.TransmissionType.Hex, false);
                                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                            if (NotifyList[(int)ScheduleType.Aux_On])
                                                return 3;
                                            else
                                                return 0;
                                        }
                                        else if (currentCmd == "Aux Off" && SwitchFlag == true)
                                        {
                                            RENVITEC31Main.TcpSendReceive_RENVITEC31(SendCmdIP, tcpPort,
                                                "485254550104", renvitec31Mod.TransmissionType.Hex, false);
                                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                            if (NotifyList[(int)ScheduleType.Aux_Off])
                                                return 3;
                                            else
                                                return 0;
                                        }
                                        else
                                        {
                                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                            return 0;
                                        }
                                    }
                                    else if (currentCmd == "Power On" || currentCmd == "Power Off")
                                    {
                                        if ((Hexresult[0] & 0x10) != 0)
                                            SwitchFlag = true;
                                        else
                                            SwitchFlag = false;
                                        if (currentCmd == "Power On" && SwitchFlag == false)
                                        {
                                            RENVITEC31Main.TcpSendReceive_RENVITEC31(SendCmdIP, tcpPort,
                                                "485254550100", renvitec31Mod.TransmissionType.Hex, false);
                                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                            if (NotifyList[(int)ScheduleType.Pwr_On])
                                                return 3;
                                            else
                                                return 0;
                                        }
                                        else if (currentCmd == "Power Off" && SwitchFlag == true)
                                        {
                                            RENVITEC31Main.TcpSendReceive_RENVITEC31(SendCmdIP, tcpPort,
                                                "485254550100", renvitec31Mod.TransmissionType.Hex, false);
                                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                            if (NotifyList[(int)ScheduleType.Pwr_Off])
                                                return 3;
                                            else
                                                return 0;
                                        }
                                        else
                                        {
                                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                            return 0;
                                        }
                                    }
                                    else if (currentCmd == "Source1 On" || currentCmd == "Source1 Off")
                                    {
                                        if ((Hexresult[0] & 0x20) != 0)
                                            SwitchFlag = true;
                                        else
                                            SwitchFlag = false;
                                        if (currentCmd == "Source1 On" && SwitchFlag == false)
                                        {
                                            RENVITEC31Main.TcpSendReceive_RENVITEC31(SendCmdIP, tcpPort,
                                                "485254550101", renvitec31Mod.TransmissionType.Hex, false);
                                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                            if (NotifyList[(int)ScheduleType.Src1_On])
                                                return 3;
                                            else
                                                return 0;
                                        }
                                        else if (currentCmd == "Source1 Off" && SwitchFlag == true)
                                        {
                                            RENVITEC31Main.TcpSendReceive_RENVITEC31(SendCmdIP, tcpPort,
                                                "485254550101", renvitec31Mod.TransmissionType.Hex, false);
                                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                            if (NotifyList[(int)ScheduleType.Src1_Off])
                                                return 3;
                                            else
                                                return 0;
                                        }
                                        else
                                        {
                                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                            return 0;
                                        }
                                    }
                                    else if (currentCmd == "Source2 On" || currentCmd == "Source2 Off")
                                    {
                                        if ((Hexresult[0] & 0x40) != 0)
                                            SwitchFlag = true;
                                        else
                                            SwitchFlag = false;
                                        if (currentCmd == "Source2 On" && SwitchFlag == false)
                                        {
                                            RENVITEC31Main.TcpSendReceive_RENVITEC31(SendCmdIP, tcpPort,
                                                "485254550102", renvitec31Mod.TransmissionType.Hex, false);
                                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                            if (NotifyList[(int)ScheduleType.Src2_On])
                                                return 3;
                                            else
                                                return 0;
                                        }
                                        else if (currentCmd == "Source2 Off" && SwitchFlag == true)
                                        {
                                            RENVITEC31Main.TcpSendReceive_RENVITEC31(SendCmdIP, tcpPort,
                                                "485254550102", renvitec31Mod.TransmissionType.Hex, false);
                                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                            if (NotifyList[(int)ScheduleType.Src2_Off])
                                                return 3;
                                            else
                                                return 0;
                                        }
                                        else
                                        {
                                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                            return 0;
                                        }
                                    }
                                    else if (currentCmd == "Source3 On" || currentCmd == "Source3 Off")
                                    {
                                        if ((Hexresult[0] & 0x80) != 0)
                                            SwitchFlag = true;
                                        else
                                            SwitchFlag = false;
                                        if (currentCmd == "Source3 On" && SwitchFlag == false)
                                        {
                                            RENVITEC31Main.TcpSendReceive_RENVITEC31(SendCmdIP, tcpPort,
                                                "485254550103", renvitec31Mod.TransmissionType.Hex, false);
                                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                            if (NotifyList[(int)ScheduleType.Src3_On])
                                                return 3;
                                            else
                                                return 0;
                                        }
                                        else if (currentCmd == "Source3 Off" && SwitchFlag == true)
                                        {
                                            RENVITEC31Main.TcpSendReceive_RENVITEC31(SendCmdIP, tcpPort,
                                                "485254550103", renvitec31Mod.TransmissionType.Hex, false);
                                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                            if (NotifyList[(int)ScheduleType.Src3_Off])
                                                return 3;
                                            else
                                                return 0;
                                        }
                                        else
                                        {
                                            txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                                            return 0;
                                        }
                                    }
                                }
                                txOK = RENVITEC31Main.Switch_RS232A_RS232B(SendCmdIP);
                            }
                        }
                        else
                            return 2;
                    }
                    else
                        return 1;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error performing a scheduled event", "Scheduled Event Task",
                           MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached when no record has the ID, after an exception, or when a path ends without
            // returning inside the loop.
            return 0;
        }
        #endregion

        #region Email Notification
        /// <summary>
        /// Sends one e-mail for each EmailSettings row. ScheduleFlag picks the subject and which
        /// array the lines come from; null entries are skipped, so only devices or events that
        /// produced a notice appear, one per line. Each row has its own try, so a failed send shows
        /// a message and the next row is still tried.
        /// </summary>
        private void SendEmailNotification()
        {
            try
            {
                DataSet myDataSet;
                string strCmd = "Select * from EmailSettings";
                myDataSet = renvitecMain.Select(strCmd, "EmailSettings");
                foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                {
                    try
                    {
                        // Both objects are disposed at the end of the block, whether or not Send
                        // succeeds.
                        using (MailMessage message = new MailMessage())
                        using (SmtpClient client = new SmtpClient(myRow["Smtp_Server"].ToString()))
                        {
                            message.From = new MailAddress(myRow["From_Address"].ToString());
                            message.To.Add(myRow["To_Address"].ToString());
                            // The flag was set by whichever caller built the lines just before
                            // this call.
                            if (this.ScheduleFlag)
                            {
                                message.Subject = "RENVITEC-31-IP Manager Notification - Scheduled Events";
                                message.Body = "RENVITEC-31-IP Manager has executed the following scheduled tasks:\n\n";
                                for (int i = 0; i < EventEmailMsg.Length; i++)
                                {
                                    if (EventEmailMsg[i] != null)
                                        message.Body = message.Body + EventEmailMsg[i] + "\n";
                                }
                            }
                            else
                            {
                                message.Subject = "RENVITEC-31-IP Manager Notification - Connection Status";
                                message.Body = "RENVITEC-31-IP Manager has detected the following:\n\n";
                                for (int i = 0; i < ConnectEmailMsg.Length; i++)
                                {
                                    if (ConnectEmailMsg[i] != null)
                                        message.Body = message.Body + ConnectEmailMsg[i] + "\n";
                                }
                            }
                            message.Body += "\n\n\n";
                            message.Body += "(Note: You are receiving this notification because you have been listed in " + 
                                "RENVITEC-31-IP Manager's email notification settings as the person to contact when " +
                                "one of these events occurs.)";

                            // An empty Smtp_Port falls back to port 25; otherwise the text must be
                            // a whole number that fits a short, or the conversion throws into the
                            // per-row catch.
                            if (myRow["Smtp_Port"].ToString() == "")
                                client.Port = SmtpPort;
                            else
                                client.Port = Convert.ToInt16(myRow["Smtp_Port"].ToString());

                            // Credentials are attached only when Authentic_Server is true.
                            if (Convert.ToBoolean(myRow["Authentic_Server"]))
                                client.Credentials = new System.Net.NetworkCredential(myRow["Account_Server"].ToString(),
                                    myRow["Password_Server"].ToString());

                            client.Send(message);
                        }
                    }
                    catch (Exception Ex)
                    {
                        // A send failure is reported here and the loop carries on with the next
                        // settings row.
                        MessageBox.Show("Failed to send an E-mail notification from RENVITEC-31-IP Manager. " +
                        "Please check the settings again.", "E-Mail Notification Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception Ex)
            {
                if (!Global.DbFileErrorFlag)
                {
                    MessageBox.Show("Error reading mail settings", "DataBase File Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region Help About
        /// <summary>
        /// Shows the about box; every result is ignored.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmAbout frm = new frmAbout())
            {
                switch (frm.ShowDialog())
                {
                    case DialogResult.OK:
                        break;

                    default:
                        break;
                }
            }
        }
        #endregion

        #region Delete Room(s) of a building
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedRoom();
        }

        private void DeleteToolStripButton_Click(object sender, EventArgs e)
        {
            DeleteSelectedRoom();
        }

        /// <summary>
        /// Removes the selected node and the matching database rows, then rebuilds tree, combo and
        /// configuration grid and shows the Configuration tab. Node text found among the combo's
        /// items is taken as a room and deleted by Room_Num; any other text as a building and
        /// deleted by Building, with the root deleting every row. Example: selecting building B1
        /// removes all rows whose Building is B1.
        /// </summary>
        private void DeleteSelectedRoom()
        {
            if (treeViewLocation.SelectedNode != null)
            {
                string nodeTitle = treeViewLocation.SelectedNode.Text;
                string strCmd;

                TreeNode newSelected = this.treeViewLocation.SelectedNode;
                // The node leaves the tree before the database delete; the rebuild from the table
                // below restores it if the delete failed.
                this.treeViewLocation.Nodes.Remove(newSelected);

                // Room names are the combo's items, so a miss means the node is the root or a
                // building.
                if (cboLocation.FindStringExact(nodeTitle) == -1)
                {
                    try
                    {
                        if (nodeTitle == "All Buildings")
                            strCmd = "Delete * from DeviceLocation";
                        else
                            strCmd = "Delete * from DeviceLocation Where Building = '" + SqlText(nodeTitle) + "'";
                        renvitecMain.Delete(strCmd);
                    }
                    catch (Exception Ex)
                    {
                        if (!Global.DbFileErrorFlag)
                        {
                            MessageBox.Show("Error deleting the selected building in the DataBase",
                                "DataBase File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    try
                    {
                        strCmd = "Delete * from DeviceLocation Where Room_Num = '" + SqlText(nodeTitle) + "'";
                        renvitecMain.Delete(strCmd);
                    }
                    catch (Exception Ex)
                    {
                        if (!Global.DbFileErrorFlag)
                        {
                            MessageBox.Show("Error deleting the selected room in the DataBase",
                                "DataBase File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                cboLocation.Items.Clear();
                treeViewLocation.Nodes.Clear();
                // The rebuild reallocates the per-device arrays to the new count; NewDevFlag makes
                // the next UpdateDeviceList rebuild the status rows.
                this.InitializeDeviceLocation();
                this.NewDevFlag = true;
                // Raises the tab's SelectedIndexChanged, which reloads the configuration grid once
                // more.
                tabCtrlRENVITEC.SelectedTab = tabConfiguration;
            }
        }
        #endregion

        #region Toolstrip Button Events
        /// <summary>
        /// Toolbar Edit, the same as the Tools menu item.
        /// </summary>
        private void EditToolStripButton_Click(object sender, EventArgs e)
        {
            EditDisplayConfiguration();
        }

        private void ControlToolStripButton_Click(object sender, EventArgs e)
        {
            ControlDisplay();
        }

        private void ScheduleToolStripButton_Click(object sender, EventArgs e)
        {
            ScheduleDisplay();
        }

        /// <summary>
        /// Same dialog and effect as the Tools menu's interval item.
        /// </summary>
        private void IntervalToolStripButton_Click(object sender, EventArgs e)
        {
            using (frmInterval frm = new frmInterval())
            {
                frm.ChkIntervalFlag = true;
                switch (frm.ShowDialog())
                {
                    case DialogResult.OK:
                        ChkIntervalNum = frm.Interval;
                        break;

                    case DialogResult.Cancel:
                        break;
                }
            }
        }

        private void EmailToolStripButton_Click(object sender, EventArgs e)
        {
            using (frmMail frm = new frmMail())
            {
                switch (frm.ShowDialog())
                {
                    case DialogResult.OK:
                        for (int i = 0; i < 14; i++)
                            NotifyList[i] = frm.chklistBox[i];
                        break;

                    case DialogResult.Cancel:
                        break;
                }
            }
        }

        private void RefreshToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.currentTab == "Status" && this.totalRowDevice > 0 && !this.UpdateBusyFlag)
            {
                panelStatusBusy.Visible = true;
                lblMessage.Text = "Updating connection status again ...";
                Application.DoEvents();
                UpdateDeviceList();
            }
        }

        /// <summary>
        /// Only raises CancelFlag; the running loop reacts at its next check, which comes between
        /// rows or, in UpdateSingleStatus, between stages. If nothing is running, the next loop
        /// that checks it stops at its first row and clears it.
        /// </summary>
        private void CanceltoolStripMenuItem_Click(object sender, EventArgs e)
        {
            CancelFlag = true;
        }

        private void CancelToolStripButton_Click(object sender, EventArgs e)
        {
            CancelFlag = true;
        }
        #endregion

        #region Threshold Time for schedule events
        /// <summary>
        /// On OK sets the width in minutes of the window used by CheckEventTime and ClearEventTask.
        /// </summary>
        private void EventThresholdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmInterval frm = new frmInterval())
            {
                frm.ChkIntervalFlag = false;
                switch (frm.ShowDialog())
                {
                    case DialogResult.OK:
                        minThreshold = frm.ThresholdValue;
                        break;

                    case DialogResult.Cancel:
                        break;
                }
            }
        }

        private void ThresholdToolStripButton_Click(object sender, EventArgs e)
        {
            using (frmInterval frm = new frmInterval())
            {
                frm.ChkIntervalFlag = false;
                switch (frm.ShowDialog())
                {
                    case DialogResult.OK:
                        minThreshold = frm.ThresholdValue;
                        break;

                    case DialogResult.Cancel:
                        break;
                }
            }
        }
        #endregion

        #region Description of Main ContextMenuStrip
        /// <summary>
        /// Exit from the notification icon's menu; ExitFlag lets the close go through.
        /// </summary>
        private void mnuContextMainExit_Click(object sender, EventArgs e)
        {
            ExitFlag = true;
            Application.Exit();
        }

        /// <summary>
        /// Brings the hidden window back on screen.
        /// </summary>
        private void mnuContextMainApp_Click(object sender, EventArgs e)
        {
            this.Show();
        }
        #endregion

        #region This application runs in the background
        /// <summary>
        /// Hides the window on every close request; unless ExitFlag was set, the close is cancelled
        /// and the program keeps running with its notification icon and timer.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            if (!ExitFlag)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region Update Status of Selected Display
        private void UpdateDisplayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateSingleStatus();
        }

        private void UpdateToolStripButton_Click(object sender, EventArgs e)
        {
            UpdateSingleStatus();
        }

        private void mnuContextUpdate_Click(object sender, EventArgs e)
        {
            UpdateSingleStatus();
        }

        /// <summary>
        /// Polls the one device on currentRowDevice in stages, each cell marked green while it
        /// runs: echo, display presence, power, lamp hours and filter life. A failed echo or
        /// missing display fills the later columns with dashes. CancelFlag is checked between
        /// stages. Striping uses currentRowDevice % 2 == 0, the same rows the 1-based passes mark
        /// with odd i.
        /// </summary>
        private void UpdateSingleStatus()
        {
            string result = "";
            string strCmd;
            bool txOK;
            
            try
            {
                DataSet myDataSet;

                // Moves the busy panel beside the row: row 4 gives Top 4 * 23 + 90 = 182, and row
                // 20 gives (20 - 6) * 23 + 90 = 412.
                if (this.currentRowDevice <= 15)
                    panelStatusBusy.Top = this.currentRowDevice * 23 + 90;
                else
                    panelStatusBusy.Top = (this.currentRowDevice - 6) * 23 + 90;
                panelStatusBusy.Visible = true;
                lblMessage.Text = "Updating selected display status...";
                Application.DoEvents();

                // Set after the panel is drawn; cleared at the end and in the catch.
                UpdateBusyFlag = true;
                strCmd = "Select * from DeviceLocation Where ID = " + DeviceID[currentRowDevice];
                myDataSet = renvitecMain.Select(strCmd, "DeviceLocation");
                foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                {
                    // A cancel raised before this point stops the update before any stage runs.
                    if (CancelFlag)
                    {
                        CancelFlag = false;
                        break;
                    }
                    dgvDevice.Rows[currentRowDevice].Cells[1].Style.BackColor = Color.SpringGreen;
                    Application.DoEvents();
                    if (SendEchoToDevice(myRow["IP_Address"].ToString()))
                    {
                        if (currentRowDevice % 2 == 0)
                        {
                            dgvDevice.Rows[currentRowDevice].Cells[1].Value =
                            Properties.Resources.Check_bg;
                            dgvDevice.Rows[currentRowDevice].Cells[1].Style.BackColor = Color.PaleGoldenrod;
                        }
                        else
                        {
                            dgvDevice.Rows[currentRowDevice].Cells[1].Value =
                            Properties.Resources.Check;
                            dgvDevice.Rows[currentRowDevice].Cells[1].Style.BackColor = SystemColors.Window;
                        }
                        if (CancelFlag)
                        {
                            CancelFlag = false;
                            break;
                        }
                        dgvDevice.Rows[currentRowDevice].Cells[2].Style.BackColor = Color.SpringGreen;
                        Application.DoEvents();
                        if (DetectDisplayPresent(myRow["IP_Address"].ToString()))
                        {
                            if (currentRowDevice % 2 == 0)
                            {
                                dgvDevice.Rows[currentRowDevice].Cells[2].Value =
                                Properties.Resources.Check_bg;
                                dgvDevice.Rows[currentRowDevice].Cells[2].Style.BackColor = Color.PaleGoldenrod;
                            }
                            else
                            {
                                dgvDevice.Rows[currentRowDevice].Cells[2].Value =
                                Properties.Resources.Check;
                                dgvDevice.Rows[currentRowDevice].Cells[2].Style.BackColor = SystemColors.Window;
                            }
                            if (CancelFlag)
                            {
                                CancelFlag = false;
                                break;
                            }
                            dgvDevice.Rows[currentRowDevice].Cells[3].Style.BackColor = Color.SpringGreen;
                            Application.DoEvents();
                            // Update power status
                            txOK = RENVITEC31Main.DeviceSerialSetting(myRow["IP_Address"].ToString(), "19200", "None");
                            // Power uses the fixed 19200, no-parity setting and Switch_RS232B_IP
                            // as in GetDevicePwrStatus; the lamp hours stage then sets the port
                            // again from the record. When this setting fails, the lamp and filter
                            // stages are not reached.
                            if (txOK)
                            {
                                txOK = RENVITEC31Main.Switch_RS232B_IP(myRow["IP_Address"].ToString());
                                result = RENVITEC31Main.TcpSendReceive_RENVITEC31(myRow["IP_Address"].ToString(), tcpPort,
                                    "485254550D01", renvitec31Mod.TransmissionType.Hex, true);
                                if (result != "0")
                                {
                                    byte[] Hexresult = RENVITEC31Main.HexToByte(result);
                                    if ((Hexresult[0] & 0x10) != 0)
                                    {
                                        if (currentRowDevice % 2 == 0)
                                        {
                                            dgvDevice.Rows[currentRowDevice].Cells[3].Value =
                                            Properties.Resources.On_bg;
                                            dgvDevice.Rows[currentRowDevice].Cells[3].Style.BackColor = Color.PaleGoldenrod;
                                        }
                                        else
                                        {
                                            dgvDevice.Rows[currentRowDevice].Cells[3].Value =
                                            Properties.Resources.On;
                                            dgvDevice.Rows[currentRowDevice].Cells[3].Style.BackColor = SystemColors.Window;
                                        }
                                    }
                                    else
                                    {
                                        if (currentRowDevice % 2 == 0)
                                        {
                                            dgvDevice.Rows[currentRowDevice].Cells[3].Value =
                                            Properties.Resources.Off_bg;
                                            dgvDevice.Rows[currentRowDevice].Cells[3].Style.BackColor = Color.PaleGoldenrod;
                                        }
                                        else
                                        {
                                            dgvDevice.Rows[currentRowDevice].Cells[3].Value =
                                            Properties.Resources.Off;
                                            dgvDevice.Rows[currentRowDevice].Cells[3].Style.BackColor = SystemColors.Window;
                                        }
                                    }
                                }
                                else
                                {
                                    if (currentRowDevice % 2 == 0)
                                    {
                                        dgvDevice.Rows[currentRowDevice].Cells[3].Value =
                                        Properties.Resources.Dash_bg;
                                        dgvDevice.Rows[currentRowDevice].Cells[3].Style.BackColor = Color.PaleGoldenrod;
                                    }
                                    else
                                    {
                                        dgvDevice.Rows[currentRowDevice].Cells[3].Value =
                                        Properties.Resources.Dash;
                                        dgvDevice.Rows[currentRowDevice].Cells[3].Style.BackColor = SystemColors.Window;
                                    }
                                }
                                if (CancelFlag)
                                {
                                    CancelFlag = false;
                                    break;
                                }
                                dgvDevice.Rows[currentRowDevice].Cells[4].Style.BackColor = Color.SpringGreen;
                                Application.DoEvents();
                                // Update lamp hours status
                                if (myRow["Lamp_Hours"].ToString() != "")
                                {
                                    // Cleared so a failed exchange does not show the power reply
                                    // as lamp hours.
                                    result = "";
                                    txOK = RENVITEC31Main.DeviceSerialSetting(myRow["IP_Address"].ToString(),
                                            myRow["Baud_Rate"].ToString(), myRow["Parity"].ToString());
                                    if (txOK)
                                    {
                                        txOK = RENVITEC31Main.Switch_RS232A_IP(myRow["IP_Address"].ToString());
                                        if (myRow["Mode"].ToString() == "Text")
                                        {
                                            int idx1 = myRow["Lamp_Hours"].ToString().IndexOf("<CR>");
                                            if (idx1 > 0)
                                            {
                                                strCmd = myRow["Lamp_Hours"].ToString().Substring(0, idx1);
                                                result = RENVITEC31Main.TcpSendReceive(myRow["IP_Address"].ToString(), tcpPort,
                                                    strCmd + System.Char.ConvertFromUtf32(13),
                                                    renvitec31Mod.TransmissionType.Text, true);
                                            }
                                            else
                                            {
                                                result = RENVITEC31Main.TcpSendReceive(myRow["IP_Address"].ToString(), tcpPort,
                                                    myRow["Lamp_Hours"].ToString(),
                                                    renvitec31Mod.TransmissionType.Text, true);
                                            }
                                        }
                                        else
                                        {
                                            result = RENVITEC31Main.TcpSendReceive(myRow["IP_Address"].ToString(), tcpPort,
                                                myRow["Lamp_Hours"].ToString(),
                                                renvitec31Mod.TransmissionType.Hex, true);
                                        }
                                    }
                                    // Shown even when the serial setting failed, in which case the
                                    // formatted empty string is shown.
                                    dgvDevice.Rows[currentRowDevice].Cells[4].Value = 
                                        ReformatLampHours(myRow["Model"].ToString(), result);
                                }
                                if (currentRowDevice % 2 == 0)
                                    dgvDevice.Rows[currentRowDevice].Cells[4].Style.BackColor = Color.PaleGoldenrod;
                                else
                                    dgvDevice.Rows[currentRowDevice].Cells[4].Style.BackColor = SystemColors.Window;

                                if (CancelFlag)
                                {
                                    CancelFlag = false;
                                    break;
                                }
                                dgvDevice.Rows[currentRowDevice].Cells[5].Style.BackColor = Color.SpringGreen;
                                Application.DoEvents();
                                // Update filter life status
                                if (myRow["Filter_Life"].ToString() != "")
                                {
                                    // Cleared for the same reason as in the lamp hours stage.
                                    result = "";
                                    // Without a lamp hours query the display's port is not set yet
                                    if (myRow["Lamp_Hours"].ToString() == "")
                                    {
                                        txOK = RENVITEC31Main.DeviceSerialSetting(myRow["IP_Address"].ToString(),
                                                myRow["Baud_Rate"].ToString(), myRow["Parity"].ToString());
                                        txOK = RENVITEC31Main.Switch_RS232A_IP(myRow["IP_Address"].ToString());
                                    }
                                    if (myRow["Mode"].ToString() == "Text")
                                    {
                                        int idx = myRow["Filter_Life"].ToString().IndexOf("<CR>");
                                        if (idx > 0)
                                        {
                                            strCmd = myRow["Filter_Life"].ToString().Substring(0, idx);
                                            result = RENVITEC31Main.TcpSendReceive(myRow["IP_Address"].ToString(), tcpPort,
                                                strCmd + System.Char.ConvertFromUtf32(13),
                                                renvitec31Mod.TransmissionType.Text, true);
                                        }
                                        else
                                        {
                                            result = RENVITEC31Main.TcpSendReceive(myRow["IP_Address"].ToString(), tcpPort,
                                                myRow["Filter_Life"].ToString(),
                                                renvitec31Mod.TransmissionType.Text, true);
                                        }
                                    }
                                    else
                                    {
                                        result = RENVITEC31Main.TcpSendReceive(myRow["IP_Address"].ToString(), tcpPort,
                                            myRow["Filter_Life"].ToString(),
                                            renvitec31Mod.TransmissionType.Hex, true);
                                    }
                                    dgvDevice.Rows[currentRowDevice].Cells[5].Value = 
                                        ReformatFilterLife(myRow["Model"].ToString(), result);
                                }
                                if (currentRowDevice % 2 == 0)
                                    dgvDevice.Rows[currentRowDevice].Cells[5].Style.BackColor = Color.PaleGoldenrod;
                                else
                                    dgvDevice.Rows[currentRowDevice].Cells[5].Style.BackColor = SystemColors.Window;

                                // Ends the serial work on this device, whatever the lamp and
                                // filter stages did.
                                txOK = RENVITEC31Main.Switch_RS232A_RS232B(myRow["IP_Address"].ToString());
                            }
                        }
                        else
                        {
                            // Echo answered but no display: display unchecked, and power, lamp
                            // hours and filter life are reset to dashes.
                            if (currentRowDevice % 2 == 0)
                            {
                                dgvDevice.Rows[currentRowDevice].Cells[2].Value =
                                Properties.Resources.Uncheck_bg;
                                dgvDevice.Rows[currentRowDevice].Cells[2].Style.BackColor = Color.PaleGoldenrod;
                            }
                            else
                            {
                                dgvDevice.Rows[currentRowDevice].Cells[2].Value =
                                Properties.Resources.Uncheck;
                                dgvDevice.Rows[currentRowDevice].Cells[2].Style.BackColor = SystemColors.Window;
                            }
                            dgvDevice.Rows[currentRowDevice].Cells[3].Style.BackColor = Color.SpringGreen;
                            Application.DoEvents();
                            if (currentRowDevice % 2 == 0)
                            {
                                dgvDevice.Rows[currentRowDevice].Cells[3].Value =
                                Properties.Resources.Dash_bg;
                                dgvDevice.Rows[currentRowDevice].Cells[3].Style.BackColor = Color.PaleGoldenrod;
                            }
                            else
                            {
                                dgvDevice.Rows[currentRowDevice].Cells[3].Value =
                                Properties.Resources.Dash;
                                dgvDevice.Rows[currentRowDevice].Cells[3].Style.BackColor = SystemColors.Window;
                            }
                            dgvDevice.Rows[currentRowDevice].Cells[4].Style.BackColor = Color.SpringGreen;
                            Application.DoEvents();
                            dgvDevice.Rows[currentRowDevice].Cells[4].Value = "----";
                            if (currentRowDevice % 2 == 0)
                                dgvDevice.Rows[currentRowDevice].Cells[4].Style.BackColor = Color.PaleGoldenrod;
                            else
                                dgvDevice.Rows[currentRowDevice].Cells[4].Style.BackColor = SystemColors.Window;

                            dgvDevice.Rows[currentRowDevice].Cells[5].Style.BackColor = Color.SpringGreen;
                            Application.DoEvents();
                            dgvDevice.Rows[currentRowDevice].Cells[5].Value = "----";
                            if (currentRowDevice % 2 == 0)
                                dgvDevice.Rows[currentRowDevice].Cells[5].Style.BackColor = Color.PaleGoldenrod;
                            else
                                dgvDevice.Rows[currentRowDevice].Cells[5].Style.BackColor = SystemColors.Window;
                        }
                    }
                    else
                    {
                        // No echo reply: every status column of the row is reset.
                        if (currentRowDevice % 2 == 0)
                        {
                            dgvDevice.Rows[currentRowDevice].Cells[1].Value =
                            Properties.Resources.Uncheck_bg;
                            dgvDevice.Rows[currentRowDevice].Cells[1].Style.BackColor = Color.PaleGoldenrod;
                        }
                        else
                        {
                            dgvDevice.Rows[currentRowDevice].Cells[1].Value =
                            Properties.Resources.Uncheck;
                            dgvDevice.Rows[currentRowDevice].Cells[1].Style.BackColor = SystemColors.Window;
                        }

                        dgvDevice.Rows[currentRowDevice].Cells[2].Style.BackColor = Color.SpringGreen;
                        Application.DoEvents();
                        if (currentRowDevice % 2 == 0)
                        {
                            dgvDevice.Rows[currentRowDevice].Cells[2].Value =
                            Properties.Resources.Dash_bg;
                            dgvDevice.Rows[currentRowDevice].Cells[2].Style.BackColor = Color.PaleGoldenrod;
                        }
                        else
                        {
                            dgvDevice.Rows[currentRowDevice].Cells[2].Value =
                            Properties.Resources.Dash;
                            dgvDevice.Rows[currentRowDevice].Cells[2].Style.BackColor = SystemColors.Window;
                        }
                        dgvDevice.Rows[currentRowDevice].Cells[3].Style.BackColor = Color.SpringGreen;
                        Application.DoEvents();
                        if (currentRowDevice % 2 == 0)
                        {
                            dgvDevice.Rows[currentRowDevice].Cells[3].Value =
                              Properties.Resources.Dash_bg;
                            dgvDevice.Rows[currentRowDevice].Cells[3].Style.BackColor = Color.PaleGoldenrod;
                        }
                        else
                        {
                            dgvDevice.Rows[currentRowDevice].Cells[3].Value =
                              Properties.Resources.Dash;
                            dgvDevice.Rows[currentRowDevice].Cells[3].Style.BackColor = SystemColors.Window;
                        }
                        dgvDevice.Rows[currentRowDevice].Cells[4].Style.BackColor = Color.SpringGreen;
                        Application.DoEvents();
                        dgvDevice.Rows[currentRowDevice].Cells[4].Value = "----";
                        if (currentRowDevice % 2 == 0)
                            dgvDevice.Rows[currentRowDevice].Cells[4].Style.BackColor = Color.PaleGoldenrod;
                        else
                            dgvDevice.Rows[currentRowDevice].Cells[4].Style.BackColor = SystemColors.Window;

                        dgvDevice.Rows[currentRowDevice].Cells[5].Style.BackColor = Color.SpringGreen;
                        Application.DoEvents();
                        dgvDevice.Rows[currentRowDevice].Cells[5].Value = "----";
                        if (currentRowDevice % 2 == 0)
                            dgvDevice.Rows[currentRowDevice].Cells[5].Style.BackColor = Color.PaleGoldenrod;
                        else
                            dgvDevice.Rows[currentRowDevice].Cells[5].Style.BackColor = SystemColors.Window;
                    }
                    
                }
                // As in the other passes, a finished single update also restarts the interval
                // count.
                IntervalCount = 0;
                UpdateBusyFlag = false;
                panelStatusBusy.Visible = false;
                // Back to the default position used by the full passes.
                panelStatusBusy.Top = psbDefaultTop;
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error updating the selected display.", "Update Display",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateBusyFlag = false;
                panelStatusBusy.Visible = false;
                panelStatusBusy.Top = psbDefaultTop;
            }
        }
        #endregion

        #region Open Help File
        private void ContentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenHelpFile();
        }

        private void HelpToolStripButton_Click(object sender, EventArgs e)
        {
            OpenHelpFile();
        }

        /// <summary>
        /// Looks up a fixed key path under HKEY_LOCAL_MACHINE\Software and opens the help PDF that
        /// sits next to the executable. Subkey names under the second key are parsed as numbers:
        /// the first one above 7 launches the first executable named here; if none is above 7 but
        /// at least one exists, the second is launched. Example: subkeys '6.0' and '8.0' launch the
        /// first; '7.0' alone launches the second. A missing first key shows a message; a missing
        /// second key does nothing.
        /// </summary>
        private void OpenHelpFile()
        {
            bool FindMinVer = false;
            try
            {
                // The one-argument OpenSubKey opens keys read-only and returns null when a key is
                // missing.
                Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software").OpenSubKey("Adobe");
                if (subKey != null)
                {
                    Microsoft.Win32.RegistryKey subSubKey = subKey.OpenSubKey("Acrobat Reader");
                    if (subSubKey != null)
                    {
                        string[] strTitle = subSubKey.GetSubKeyNames();
                        foreach(string strMin in strTitle)
                        {
                            if (Convert.ToDouble(strMin) > 7)
                            {
                                System.Diagnostics.Process.Start("AcroRd32.exe", 
                                    Application.StartupPath + "\\RENVITEC-31-IP Help.pdf");
                                FindMinVer = false;
                                break;
                            }
                            else
                                FindMinVer = true;
                        }
                        // Set only when every name seen so far was 7 or below and none launched
                        // the first executable.
                        if (FindMinVer)
                            System.Diagnostics.Process.Start("Acrobat.exe", 
                                Application.StartupPath + "\\RENVITEC-31-IP Help.pdf");
                    }
                }
                else
                {
                    MessageBox.Show("To use Help Contents, please install an Acrobat Reader.",
                    "Help File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error finding an Acrobat Reader", "Help File Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Open Formatted Display String Form
        /// <summary>
        /// Opens the display-string format editor; its result is ignored.
        /// </summary>
        private void FormatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmParse frm = new frmParse())
            {
                switch (frm.ShowDialog())
                {
                    case DialogResult.OK:                        
                        break;

                    default:
                        break;
                }
            }
        }
        #endregion

        #region Reformat lamp hours and filter life
        /// <summary>
        /// Looks up the stored format for the model and passes the raw reply through
        /// FormatDisplayString with that row's Mode, Header, Terminal and MSB fields. With several
        /// rows the last one wins; no stored format or a database error returns the raw reply
        /// unchanged.
        /// </summary>
        private string ReformatLampHours(string selectedModel, string LampHourString)
        {
            DataSet myDataSet;
            bool foundmodel;
            string mydspStr;
            string strCmd;
            try
            {
                foundmodel = false;
                mydspStr = "";
                strCmd = "Select * from FormatDspString Where Model = '" + SqlText(selectedModel) + "'";
                myDataSet = renvitecMain.Select(strCmd, "FormatDspString");
                foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                {
                    foundmodel = true;
                    mydspStr = RENVITEC31Main.FormatDisplayString(LampHourString, myRow["Mode"].ToString(),
                        myRow["Header"].ToString(), myRow["Terminal"].ToString(), myRow["MSB"].ToString());
                }
                // foundmodel separates a model with no stored format from a format that produced
                // an empty string.
                if (foundmodel)
                    return mydspStr;
                else
                    return LampHourString;
            }
            catch (Exception Ex)
            {
                if (!Global.DbFileErrorFlag)
                {
                    MessageBox.Show("Error reading selected model", "DataBase File Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return LampHourString;
        }

        /// <summary>
        /// Same lookup and fallback as ReformatLampHours, applied to a filter life reply.
        /// </summary>
        private string ReformatFilterLife(string selectedModel, string FilterLifeString)
        {
            DataSet myDataSet;
            bool foundmodel;
            string mydspStr;
            string strCmd;
            try
            {
                foundmodel = false;
                mydspStr = "";
                strCmd = "Select * from FormatDspString Where Model = '" + SqlText(selectedModel) + "'";
                myDataSet = renvitecMain.Select(strCmd, "FormatDspString");
                foreach (DataRow myRow in myDataSet.Tables[0].Rows)
                {
                    foundmodel = true;
                    mydspStr = RENVITEC31Main.FormatDisplayString(FilterLifeString, myRow["Mode"].ToString(),
                        myRow["Header"].ToString(), myRow["Terminal"].ToString(), myRow["MSB"].ToString());
                }
                if (foundmodel)
                    return mydspStr;
                else
                    return FilterLifeString;
            }
            catch (Exception Ex)
            {
                if (!Global.DbFileErrorFlag)
                {
                    MessageBox.Show("Error reading selected model", "DataBase File Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return FilterLifeString;
        }
        #endregion
    }
}
