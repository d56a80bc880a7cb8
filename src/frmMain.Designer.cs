namespace ObtaVan
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripButton EditToolStripButton;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.FormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ControlDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ScheduleDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UpdateDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.CheckIntervalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EventThresholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.EmailSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.CanceltoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RefreshtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.DeleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.ControlToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ScheduleToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.UpdateToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.IntervalToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ThresholdToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.EmailToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.CancelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.RefreshToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.HelpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusStripConnection = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripConnectionType = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripMessageArea = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripDateTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cboLocation = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.treeViewLocation = new System.Windows.Forms.TreeView();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.picBoxLogo = new System.Windows.Forms.PictureBox();
            this.tabCtrlRENVITEC = new System.Windows.Forms.TabControl();
            this.tabStatus = new System.Windows.Forms.TabPage();
            this.panelStatusBusy = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dgvDevice = new System.Windows.Forms.DataGridView();
            this.colDevice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIPConn = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDisplayConn = new System.Windows.Forms.DataGridViewImageColumn();
            this.colPower = new System.Windows.Forms.DataGridViewImageColumn();
            this.colLampHours = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFilterLife = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabConfiguration = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.dgvConfig = new System.Windows.Forms.DataGridView();
            this.colMac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDeviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.mnuContextDescription = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuContextMAC = new System.Windows.Forms.ToolStripTextBox();
            this.mnuContextIP = new System.Windows.Forms.ToolStripTextBox();
            this.mnuContextBuilding = new System.Windows.Forms.ToolStripTextBox();
            this.mnuContextRoom = new System.Windows.Forms.ToolStripTextBox();
            this.mnuContextModel = new System.Windows.Forms.ToolStripTextBox();
            this.mnuContextSerial = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuContextControl = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContextEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContextSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContextUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuContextExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContextNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuContextNodeDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContextNodeExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContextMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuContextMainApp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContextMainExit = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIconRENVITEC = new System.Windows.Forms.NotifyIcon(this.components);
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            EditToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLogo)).BeginInit();
            this.tabCtrlRENVITEC.SuspendLayout();
            this.tabStatus.SuspendLayout();
            this.panelStatusBusy.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevice)).BeginInit();
            this.tabConfiguration.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfig)).BeginInit();
            this.mnuContextDescription.SuspendLayout();
            this.mnuContextNode.SuspendLayout();
            this.mnuContextMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // EditToolStripButton
            // 
            EditToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            EditToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("EditToolStripButton.Image")));
            EditToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            EditToolStripButton.Name = "EditToolStripButton";
            EditToolStripButton.Size = new System.Drawing.Size(23, 22);
            EditToolStripButton.Text = "Edit Display Configurations";
            EditToolStripButton.Click += new System.EventHandler(this.EditToolStripButton_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(890, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem,
            this.toolStripSeparator12,
            this.FormatToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::ObtaVan.Properties.Resources.Delete_bg1;
            this.deleteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.deleteToolStripMenuItem.Text = "&Delete Selected Device Location";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(273, 6);
            // 
            // FormatToolStripMenuItem
            // 
            this.FormatToolStripMenuItem.Name = "FormatToolStripMenuItem";
            this.FormatToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.FormatToolStripMenuItem.Text = "Format Display String";
            this.FormatToolStripMenuItem.Click += new System.EventHandler(this.FormatToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ControlDisplayToolStripMenuItem,
            this.EditConfigToolStripMenuItem,
            this.ScheduleDisplayToolStripMenuItem,
            this.UpdateDisplayToolStripMenuItem,
            this.toolStripSeparator10,
            this.CheckIntervalToolStripMenuItem,
            this.EventThresholdToolStripMenuItem,
            this.toolStripSeparator3,
            this.EmailSettingsToolStripMenuItem,
            this.toolStripSeparator5,
            this.CanceltoolStripMenuItem,
            this.RefreshtoolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // ControlDisplayToolStripMenuItem
            // 
            this.ControlDisplayToolStripMenuItem.Image = global::ObtaVan.Properties.Resources.White_User_Interface;
            this.ControlDisplayToolStripMenuItem.Name = "ControlDisplayToolStripMenuItem";
            this.ControlDisplayToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.ControlDisplayToolStripMenuItem.Text = "Control Display";
            this.ControlDisplayToolStripMenuItem.Click += new System.EventHandler(this.ControlDisplayToolStripMenuItem_Click);
            // 
            // EditConfigToolStripMenuItem
            // 
            this.EditConfigToolStripMenuItem.Image = global::ObtaVan.Properties.Resources.Edit_bg;
            this.EditConfigToolStripMenuItem.Name = "EditConfigToolStripMenuItem";
            this.EditConfigToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.EditConfigToolStripMenuItem.Text = "Edit Display Configurations";
            this.EditConfigToolStripMenuItem.Click += new System.EventHandler(this.EditConfigToolStripMenuItem_Click);
            // 
            // ScheduleDisplayToolStripMenuItem
            // 
            this.ScheduleDisplayToolStripMenuItem.Image = global::ObtaVan.Properties.Resources.Calendar;
            this.ScheduleDisplayToolStripMenuItem.Name = "ScheduleDisplayToolStripMenuItem";
            this.ScheduleDisplayToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.ScheduleDisplayToolStripMenuItem.Text = "Schedule Display";
            this.ScheduleDisplayToolStripMenuItem.Click += new System.EventHandler(this.ScheduleDisplayToolStripMenuItem_Click);
            // 
            // UpdateDisplayToolStripMenuItem
            // 
            this.UpdateDisplayToolStripMenuItem.Image = global::ObtaVan.Properties.Resources.Update11;
            this.UpdateDisplayToolStripMenuItem.Name = "UpdateDisplayToolStripMenuItem";
            this.UpdateDisplayToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.UpdateDisplayToolStripMenuItem.Text = "Update Display";
            this.UpdateDisplayToolStripMenuItem.Click += new System.EventHandler(this.UpdateDisplayToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(226, 6);
            // 
            // CheckIntervalToolStripMenuItem
            // 
            this.CheckIntervalToolStripMenuItem.Image = global::ObtaVan.Properties.Resources.clock_32x32;
            this.CheckIntervalToolStripMenuItem.Name = "CheckIntervalToolStripMenuItem";
            this.CheckIntervalToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.CheckIntervalToolStripMenuItem.Text = "Connection Check Interval";
            this.CheckIntervalToolStripMenuItem.Click += new System.EventHandler(this.CheckIntervalToolStripMenuItem_Click);
            // 
            // EventThresholdToolStripMenuItem
            // 
            this.EventThresholdToolStripMenuItem.Image = global::ObtaVan.Properties.Resources.clock_32x32;
            this.EventThresholdToolStripMenuItem.Name = "EventThresholdToolStripMenuItem";
            this.EventThresholdToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.EventThresholdToolStripMenuItem.Text = "Event Threshold";
            this.EventThresholdToolStripMenuItem.Click += new System.EventHandler(this.EventThresholdToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(226, 6);
            // 
            // EmailSettingsToolStripMenuItem
            // 
            this.EmailSettingsToolStripMenuItem.Image = global::ObtaVan.Properties.Resources.Email_bg1;
            this.EmailSettingsToolStripMenuItem.Name = "EmailSettingsToolStripMenuItem";
            this.EmailSettingsToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.EmailSettingsToolStripMenuItem.Text = "E-mail Notifications Settings...";
            this.EmailSettingsToolStripMenuItem.Click += new System.EventHandler(this.EmailSettingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(226, 6);
            // 
            // CanceltoolStripMenuItem
            // 
            this.CanceltoolStripMenuItem.Image = global::ObtaVan.Properties.Resources.Cancel_2_48x48;
            this.CanceltoolStripMenuItem.Name = "CanceltoolStripMenuItem";
            this.CanceltoolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.CanceltoolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.CanceltoolStripMenuItem.Text = "Cancel";
            this.CanceltoolStripMenuItem.Click += new System.EventHandler(this.CanceltoolStripMenuItem_Click);
            // 
            // RefreshtoolStripMenuItem
            // 
            this.RefreshtoolStripMenuItem.Image = global::ObtaVan.Properties.Resources.refresh1;
            this.RefreshtoolStripMenuItem.Name = "RefreshtoolStripMenuItem";
            this.RefreshtoolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.RefreshtoolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.RefreshtoolStripMenuItem.Text = "Refresh";
            this.RefreshtoolStripMenuItem.Click += new System.EventHandler(this.RefreshtoolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContentToolStripMenuItem,
            this.toolStripSeparator4,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // ContentToolStripMenuItem
            // 
            this.ContentToolStripMenuItem.Image = global::ObtaVan.Properties.Resources.Help_bg1;
            this.ContentToolStripMenuItem.Name = "ContentToolStripMenuItem";
            this.ContentToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.ContentToolStripMenuItem.Text = "Contents";
            this.ContentToolStripMenuItem.Click += new System.EventHandler(this.ContentToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(175, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.aboutToolStripMenuItem.Text = "&About RENVITEC-31-IP...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeleteToolStripButton,
            this.toolStripSeparator6,
            this.ControlToolStripButton,
            EditToolStripButton,
            this.ScheduleToolStripButton,
            this.UpdateToolStripButton,
            this.toolStripSeparator7,
            this.IntervalToolStripButton,
            this.ThresholdToolStripButton,
            this.toolStripSeparator1,
            this.EmailToolStripButton,
            this.toolStripSeparator2,
            this.CancelToolStripButton,
            this.RefreshToolStripButton,
            this.toolStripSeparator11,
            this.HelpToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(890, 25);
            this.toolStrip.TabIndex = 3;
            this.toolStrip.Text = "toolStrip1";
            // 
            // DeleteToolStripButton
            // 
            this.DeleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DeleteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("DeleteToolStripButton.Image")));
            this.DeleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeleteToolStripButton.Name = "DeleteToolStripButton";
            this.DeleteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.DeleteToolStripButton.Text = "Delete Selected Device Location";
            this.DeleteToolStripButton.Click += new System.EventHandler(this.DeleteToolStripButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // ControlToolStripButton
            // 
            this.ControlToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ControlToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("ControlToolStripButton.Image")));
            this.ControlToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ControlToolStripButton.Name = "ControlToolStripButton";
            this.ControlToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.ControlToolStripButton.Text = "Control Display";
            this.ControlToolStripButton.Click += new System.EventHandler(this.ControlToolStripButton_Click);
            // 
            // ScheduleToolStripButton
            // 
            this.ScheduleToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ScheduleToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("ScheduleToolStripButton.Image")));
            this.ScheduleToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ScheduleToolStripButton.Name = "ScheduleToolStripButton";
            this.ScheduleToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.ScheduleToolStripButton.Text = "Schedule Display";
            this.ScheduleToolStripButton.Click += new System.EventHandler(this.ScheduleToolStripButton_Click);
            // 
            // UpdateToolStripButton
            // 
            this.UpdateToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.UpdateToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("UpdateToolStripButton.Image")));
            this.UpdateToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UpdateToolStripButton.Name = "UpdateToolStripButton";
            this.UpdateToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.UpdateToolStripButton.Text = "Update Display";
            this.UpdateToolStripButton.Click += new System.EventHandler(this.UpdateToolStripButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // IntervalToolStripButton
            // 
            this.IntervalToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IntervalToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("IntervalToolStripButton.Image")));
            this.IntervalToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.IntervalToolStripButton.Name = "IntervalToolStripButton";
            this.IntervalToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.IntervalToolStripButton.Text = "Connection Check Interval";
            this.IntervalToolStripButton.Click += new System.EventHandler(this.IntervalToolStripButton_Click);
            // 
            // ThresholdToolStripButton
            // 
            this.ThresholdToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ThresholdToolStripButton.Image = global::ObtaVan.Properties.Resources.clock_32x32;
            this.ThresholdToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ThresholdToolStripButton.Name = "ThresholdToolStripButton";
            this.ThresholdToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.ThresholdToolStripButton.Text = "Event Threshold";
            this.ThresholdToolStripButton.Click += new System.EventHandler(this.ThresholdToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // EmailToolStripButton
            // 
            this.EmailToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EmailToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("EmailToolStripButton.Image")));
            this.EmailToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EmailToolStripButton.Name = "EmailToolStripButton";
            this.EmailToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.EmailToolStripButton.Text = "E-mail Notification Settings";
            this.EmailToolStripButton.Click += new System.EventHandler(this.EmailToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // CancelToolStripButton
            // 
            this.CancelToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CancelToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("CancelToolStripButton.Image")));
            this.CancelToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CancelToolStripButton.Name = "CancelToolStripButton";
            this.CancelToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.CancelToolStripButton.Text = "Cancel";
            this.CancelToolStripButton.Click += new System.EventHandler(this.CancelToolStripButton_Click);
            // 
            // RefreshToolStripButton
            // 
            this.RefreshToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RefreshToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("RefreshToolStripButton.Image")));
            this.RefreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RefreshToolStripButton.Name = "RefreshToolStripButton";
            this.RefreshToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.RefreshToolStripButton.Text = "Refresh";
            this.RefreshToolStripButton.Click += new System.EventHandler(this.RefreshToolStripButton_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // HelpToolStripButton
            // 
            this.HelpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.HelpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("HelpToolStripButton.Image")));
            this.HelpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HelpToolStripButton.Name = "HelpToolStripButton";
            this.HelpToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.HelpToolStripButton.Text = "Help Contents";
            this.HelpToolStripButton.Click += new System.EventHandler(this.HelpToolStripButton_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusStripConnection,
            this.statusStripConnectionType,
            this.statusStripMessageArea,
            this.statusStripDateTime});
            this.statusStrip.Location = new System.Drawing.Point(0, 640);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(890, 24);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip1";
            // 
            // statusStripConnection
            // 
            this.statusStripConnection.AutoSize = false;
            this.statusStripConnection.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusStripConnection.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.statusStripConnection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusStripConnection.Name = "statusStripConnection";
            this.statusStripConnection.Size = new System.Drawing.Size(157, 19);
            this.statusStripConnection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusStripConnectionType
            // 
            this.statusStripConnectionType.AutoSize = false;
            this.statusStripConnectionType.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusStripConnectionType.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.statusStripConnectionType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusStripConnectionType.Name = "statusStripConnectionType";
            this.statusStripConnectionType.Size = new System.Drawing.Size(92, 19);
            this.statusStripConnectionType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusStripMessageArea
            // 
            this.statusStripMessageArea.AutoSize = false;
            this.statusStripMessageArea.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusStripMessageArea.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.statusStripMessageArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusStripMessageArea.Font = new System.Drawing.Font("Georgia", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStripMessageArea.ForeColor = System.Drawing.Color.Blue;
            this.statusStripMessageArea.Name = "statusStripMessageArea";
            this.statusStripMessageArea.Size = new System.Drawing.Size(498, 19);
            // 
            // statusStripDateTime
            // 
            this.statusStripDateTime.AutoSize = false;
            this.statusStripDateTime.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.statusStripDateTime.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.statusStripDateTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusStripDateTime.Name = "statusStripDateTime";
            this.statusStripDateTime.Size = new System.Drawing.Size(130, 19);
            this.statusStripDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer1.Size = new System.Drawing.Size(890, 591);
            this.splitContainer1.SplitterDistance = 239;
            this.splitContainer1.TabIndex = 2;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            this.splitContainer2.Panel2.Controls.Add(this.treeViewLocation);
            this.splitContainer2.Size = new System.Drawing.Size(235, 587);
            this.splitContainer2.SplitterDistance = 63;
            this.splitContainer2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.cboLocation);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(235, 63);
            this.panel1.TabIndex = 0;
            // 
            // cboLocation
            // 
            this.cboLocation.FormattingEnabled = true;
            this.cboLocation.Location = new System.Drawing.Point(8, 32);
            this.cboLocation.Name = "cboLocation";
            this.cboLocation.Size = new System.Drawing.Size(216, 21);
            this.cboLocation.Sorted = true;
            this.cboLocation.TabIndex = 1;
            this.cboLocation.SelectedIndexChanged += new System.EventHandler(this.cboLocation_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.HotTrack;
            this.label1.Font = new System.Drawing.Font("Georgia", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.label1.Location = new System.Drawing.Point(-2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(237, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "       Device Location       ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // treeViewLocation
            // 
            this.treeViewLocation.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewLocation.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewLocation.Location = new System.Drawing.Point(0, 0);
            this.treeViewLocation.Name = "treeViewLocation";
            this.treeViewLocation.Size = new System.Drawing.Size(235, 520);
            this.treeViewLocation.TabIndex = 0;
            this.treeViewLocation.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeViewLocation_MouseUp);
            this.treeViewLocation.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewLocation_AfterSelect);
            // 
            // splitContainer3
            // 
            this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.picBoxLogo);
            this.splitContainer3.Panel2.Controls.Add(this.tabCtrlRENVITEC);
            this.splitContainer3.Size = new System.Drawing.Size(647, 591);
            this.splitContainer3.SplitterDistance = 65;
            this.splitContainer3.TabIndex = 0;
            // 
            // picBoxLogo
            // 
            this.picBoxLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBoxLogo.BackgroundImage")));
            this.picBoxLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBoxLogo.Location = new System.Drawing.Point(0, 0);
            this.picBoxLogo.Name = "picBoxLogo";
            this.picBoxLogo.Size = new System.Drawing.Size(643, 61);
            this.picBoxLogo.TabIndex = 0;
            this.picBoxLogo.TabStop = false;
            // 
            // tabCtrlRENVITEC
            // 
            this.tabCtrlRENVITEC.Controls.Add(this.tabStatus);
            this.tabCtrlRENVITEC.Controls.Add(this.tabConfiguration);
            this.tabCtrlRENVITEC.Font = new System.Drawing.Font("Georgia", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabCtrlRENVITEC.Location = new System.Drawing.Point(3, 3);
            this.tabCtrlRENVITEC.Name = "tabCtrlRENVITEC";
            this.tabCtrlRENVITEC.SelectedIndex = 0;
            this.tabCtrlRENVITEC.Size = new System.Drawing.Size(642, 517);
            this.tabCtrlRENVITEC.TabIndex = 0;
            this.tabCtrlRENVITEC.SelectedIndexChanged += new System.EventHandler(this.tabCtrlRENVITEC_SelectedIndexChanged);
            // 
            // tabStatus
            // 
            this.tabStatus.Controls.Add(this.panelStatusBusy);
            this.tabStatus.Controls.Add(this.panel3);
            this.tabStatus.Controls.Add(this.dgvDevice);
            this.tabStatus.Location = new System.Drawing.Point(4, 24);
            this.tabStatus.Name = "tabStatus";
            this.tabStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tabStatus.Size = new System.Drawing.Size(634, 489);
            this.tabStatus.TabIndex = 0;
            this.tabStatus.Text = "Status";
            this.tabStatus.UseVisualStyleBackColor = true;
            // 
            // panelStatusBusy
            // 
            this.panelStatusBusy.BackgroundImage = global::ObtaVan.Properties.Resources.PopUpBackground;
            this.panelStatusBusy.Controls.Add(this.lblMessage);
            this.panelStatusBusy.Font = new System.Drawing.Font("Georgia", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelStatusBusy.Location = new System.Drawing.Point(103, 220);
            this.panelStatusBusy.Name = "panelStatusBusy";
            this.panelStatusBusy.Size = new System.Drawing.Size(429, 49);
            this.panelStatusBusy.TabIndex = 9;
            this.panelStatusBusy.Visible = false;
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font("Georgia", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.Black;
            this.lblMessage.Location = new System.Drawing.Point(10, 15);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(408, 18);
            this.lblMessage.TabIndex = 14;
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.label12);
            this.panel3.Controls.Add(this.label11);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label3);
            this.panel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel3.Location = new System.Drawing.Point(3, 442);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(628, 43);
            this.panel3.TabIndex = 8;
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Location = new System.Drawing.Point(464, 3);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(50, 16);
            this.label12.TabIndex = 15;
            this.label12.Text = "button.";
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label11.Location = new System.Drawing.Point(412, 3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(56, 16);
            this.label11.TabIndex = 14;
            this.label11.Text = "Refresh";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(352, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(50, 16);
            this.label10.TabIndex = 13;
            this.label10.Text = "button.";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(304, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(52, 16);
            this.label9.TabIndex = 12;
            this.label9.Text = "Cancel";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(240, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(23, 16);
            this.label8.TabIndex = 11;
            this.label8.Text = "F1";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(259, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 16);
            this.label7.TabIndex = 10;
            this.label7.Text = "or click";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Georgia", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(0, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(15, 15);
            this.label6.TabIndex = 5;
            this.label6.Text = "*";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Georgia", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(0, 2);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 15);
            this.label5.TabIndex = 4;
            this.label5.Text = "*";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(15, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(230, 16);
            this.label4.TabIndex = 3;
            this.label4.Text = "To cancel the updating process, press ";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(15, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(600, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "To get the latest status of power, lamp hours, and filter life, press its";
            // 
            // dgvDevice
            // 
            this.dgvDevice.AllowUserToAddRows = false;
            this.dgvDevice.AllowUserToDeleteRows = false;
            this.dgvDevice.AllowUserToResizeColumns = false;
            this.dgvDevice.AllowUserToResizeRows = false;
            this.dgvDevice.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dgvDevice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvDevice.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Georgia", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDevice.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDevice.ColumnHeadersHeight = 36;
            this.dgvDevice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDevice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDevice,
            this.colIPConn,
            this.colDisplayConn,
            this.colPower,
            this.colLampHours,
            this.colFilterLife});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Georgia", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDevice.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDevice.Location = new System.Drawing.Point(3, 3);
            this.dgvDevice.MultiSelect = false;
            this.dgvDevice.Name = "dgvDevice";
            this.dgvDevice.ReadOnly = true;
            this.dgvDevice.RowHeadersVisible = false;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvDevice.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDevice.Size = new System.Drawing.Size(628, 434);
            this.dgvDevice.TabIndex = 0;
            this.dgvDevice.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDevice_RowEnter);
            this.dgvDevice.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvDevice_MouseUp);
            // 
            // colDevice
            // 
            this.colDevice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colDevice.DefaultCellStyle = dataGridViewCellStyle4;
            this.colDevice.HeaderText = "Location";
            this.colDevice.Name = "colDevice";
            this.colDevice.ReadOnly = true;
            this.colDevice.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDevice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDevice.Width = 160;
            // 
            // colIPConn
            // 
            this.colIPConn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colIPConn.HeaderText = "IP Conn";
            this.colIPConn.Name = "colIPConn";
            this.colIPConn.ReadOnly = true;
            this.colIPConn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colIPConn.Width = 56;
            // 
            // colDisplayConn
            // 
            this.colDisplayConn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDisplayConn.HeaderText = "Display Conn";
            this.colDisplayConn.Name = "colDisplayConn";
            this.colDisplayConn.ReadOnly = true;
            this.colDisplayConn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDisplayConn.Width = 56;
            // 
            // colPower
            // 
            this.colPower.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colPower.HeaderText = "Power";
            this.colPower.Name = "colPower";
            this.colPower.ReadOnly = true;
            this.colPower.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colPower.Width = 74;
            // 
            // colLampHours
            // 
            this.colLampHours.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colLampHours.HeaderText = "Lamp Hours";
            this.colLampHours.Name = "colLampHours";
            this.colLampHours.ReadOnly = true;
            this.colLampHours.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colLampHours.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLampHours.Width = 140;
            // 
            // colFilterLife
            // 
            this.colFilterLife.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colFilterLife.HeaderText = "Filter Life";
            this.colFilterLife.Name = "colFilterLife";
            this.colFilterLife.ReadOnly = true;
            this.colFilterLife.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colFilterLife.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colFilterLife.Width = 122;
            // 
            // tabConfiguration
            // 
            this.tabConfiguration.Controls.Add(this.panel2);
            this.tabConfiguration.Controls.Add(this.btnAdd);
            this.tabConfiguration.Controls.Add(this.dgvConfig);
            this.tabConfiguration.Location = new System.Drawing.Point(4, 24);
            this.tabConfiguration.Name = "tabConfiguration";
            this.tabConfiguration.Padding = new System.Windows.Forms.Padding(3);
            this.tabConfiguration.Size = new System.Drawing.Size(634, 489);
            this.tabConfiguration.TabIndex = 1;
            this.tabConfiguration.Text = "Configuration";
            this.tabConfiguration.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label2);
            this.panel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel2.Location = new System.Drawing.Point(3, 439);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(465, 44);
            this.panel2.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(3, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(427, 28);
            this.label2.TabIndex = 2;
            this.label2.Text = "To add a new device, enter its MAC address, IP address, and name.";
            // 
            // btnAdd
            // 
            this.btnAdd.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(513, 450);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // dgvConfig
            // 
            this.dgvConfig.AllowUserToResizeColumns = false;
            this.dgvConfig.AllowUserToResizeRows = false;
            this.dgvConfig.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Georgia", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvConfig.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvConfig.ColumnHeadersHeight = 30;
            this.dgvConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMac,
            this.colIP,
            this.colDeviceName});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Georgia", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvConfig.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvConfig.Location = new System.Drawing.Point(3, 3);
            this.dgvConfig.Name = "dgvConfig";
            this.dgvConfig.RowHeadersVisible = false;
            this.dgvConfig.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvConfig.Size = new System.Drawing.Size(628, 428);
            this.dgvConfig.TabIndex = 0;
            this.dgvConfig.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvConfig_RowEnter);
            this.dgvConfig.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvConfig_MouseUp);
            // 
            // colMac
            // 
            this.colMac.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colMac.HeaderText = "MAC";
            this.colMac.Name = "colMac";
            this.colMac.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colMac.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMac.Width = 195;
            // 
            // colIP
            // 
            this.colIP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colIP.HeaderText = "IP";
            this.colIP.Name = "colIP";
            this.colIP.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colIP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colIP.Width = 195;
            // 
            // colDeviceName
            // 
            this.colDeviceName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDeviceName.HeaderText = "Device";
            this.colDeviceName.Name = "colDeviceName";
            this.colDeviceName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDeviceName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDeviceName.Width = 219;
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // mnuContextDescription
            // 
            this.mnuContextDescription.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuContextMAC,
            this.mnuContextIP,
            this.mnuContextBuilding,
            this.mnuContextRoom,
            this.mnuContextModel,
            this.mnuContextSerial,
            this.toolStripSeparator8,
            this.mnuContextControl,
            this.mnuContextEdit,
            this.mnuContextSchedule,
            this.mnuContextUpdate,
            this.toolStripSeparator9,
            this.mnuContextExit});
            this.mnuContextDescription.Name = "mnuContextDescription";
            this.mnuContextDescription.Size = new System.Drawing.Size(261, 264);
            // 
            // mnuContextMAC
            // 
            this.mnuContextMAC.AutoSize = false;
            this.mnuContextMAC.BackColor = System.Drawing.SystemColors.Control;
            this.mnuContextMAC.Name = "mnuContextMAC";
            this.mnuContextMAC.ReadOnly = true;
            this.mnuContextMAC.Size = new System.Drawing.Size(200, 21);
            // 
            // mnuContextIP
            // 
            this.mnuContextIP.AutoSize = false;
            this.mnuContextIP.BackColor = System.Drawing.SystemColors.Control;
            this.mnuContextIP.Name = "mnuContextIP";
            this.mnuContextIP.ReadOnly = true;
            this.mnuContextIP.Size = new System.Drawing.Size(200, 21);
            // 
            // mnuContextBuilding
            // 
            this.mnuContextBuilding.AutoSize = false;
            this.mnuContextBuilding.BackColor = System.Drawing.SystemColors.Control;
            this.mnuContextBuilding.Name = "mnuContextBuilding";
            this.mnuContextBuilding.Size = new System.Drawing.Size(200, 21);
            // 
            // mnuContextRoom
            // 
            this.mnuContextRoom.AutoSize = false;
            this.mnuContextRoom.BackColor = System.Drawing.SystemColors.Control;
            this.mnuContextRoom.Name = "mnuContextRoom";
            this.mnuContextRoom.Size = new System.Drawing.Size(200, 21);
            // 
            // mnuContextModel
            // 
            this.mnuContextModel.AutoSize = false;
            this.mnuContextModel.BackColor = System.Drawing.SystemColors.Control;
            this.mnuContextModel.Name = "mnuContextModel";
            this.mnuContextModel.Size = new System.Drawing.Size(200, 21);
            // 
            // mnuContextSerial
            // 
            this.mnuContextSerial.AutoSize = false;
            this.mnuContextSerial.BackColor = System.Drawing.SystemColors.Control;
            this.mnuContextSerial.Name = "mnuContextSerial";
            this.mnuContextSerial.Size = new System.Drawing.Size(200, 21);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(257, 6);
            // 
            // mnuContextControl
            // 
            this.mnuContextControl.Name = "mnuContextControl";
            this.mnuContextControl.Size = new System.Drawing.Size(260, 22);
            this.mnuContextControl.Text = "Control Display";
            this.mnuContextControl.Click += new System.EventHandler(this.mnuContextControl_Click);
            // 
            // mnuContextEdit
            // 
            this.mnuContextEdit.Name = "mnuContextEdit";
            this.mnuContextEdit.Size = new System.Drawing.Size(260, 22);
            this.mnuContextEdit.Text = "Edit Display Configurations";
            this.mnuContextEdit.Click += new System.EventHandler(this.mnuContextEdit_Click);
            // 
            // mnuContextSchedule
            // 
            this.mnuContextSchedule.Name = "mnuContextSchedule";
            this.mnuContextSchedule.Size = new System.Drawing.Size(260, 22);
            this.mnuContextSchedule.Text = "Schedule Display";
            this.mnuContextSchedule.Click += new System.EventHandler(this.mnuContextSchedule_Click);
            // 
            // mnuContextUpdate
            // 
            this.mnuContextUpdate.Name = "mnuContextUpdate";
            this.mnuContextUpdate.Size = new System.Drawing.Size(260, 22);
            this.mnuContextUpdate.Text = "Update Display";
            this.mnuContextUpdate.Click += new System.EventHandler(this.mnuContextUpdate_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(257, 6);
            // 
            // mnuContextExit
            // 
            this.mnuContextExit.Name = "mnuContextExit";
            this.mnuContextExit.Size = new System.Drawing.Size(260, 22);
            this.mnuContextExit.Text = "Exit";
            this.mnuContextExit.Click += new System.EventHandler(this.mnuContextExit_Click);
            // 
            // mnuContextNode
            // 
            this.mnuContextNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuContextNodeDelete,
            this.mnuContextNodeExit});
            this.mnuContextNode.Name = "mnuContextNode";
            this.mnuContextNode.Size = new System.Drawing.Size(145, 48);
            // 
            // mnuContextNodeDelete
            // 
            this.mnuContextNodeDelete.Name = "mnuContextNodeDelete";
            this.mnuContextNodeDelete.Size = new System.Drawing.Size(144, 22);
            this.mnuContextNodeDelete.Text = "Delete Node";
            this.mnuContextNodeDelete.Click += new System.EventHandler(this.mnuContextNodeDelete_Click);
            // 
            // mnuContextNodeExit
            // 
            this.mnuContextNodeExit.Name = "mnuContextNodeExit";
            this.mnuContextNodeExit.Size = new System.Drawing.Size(144, 22);
            this.mnuContextNodeExit.Text = "Exit";
            this.mnuContextNodeExit.Click += new System.EventHandler(this.mnuContextNodeExit_Click);
            // 
            // mnuContextMain
            // 
            this.mnuContextMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuContextMainApp,
            this.mnuContextMainExit});
            this.mnuContextMain.Name = "mnuContextMain";
            this.mnuContextMain.Size = new System.Drawing.Size(180, 48);
            // 
            // mnuContextMainApp
            // 
            this.mnuContextMainApp.Name = "mnuContextMainApp";
            this.mnuContextMainApp.Size = new System.Drawing.Size(179, 22);
            this.mnuContextMainApp.Text = "RENVITEC-31-IP Manager";
            this.mnuContextMainApp.Click += new System.EventHandler(this.mnuContextMainApp_Click);
            // 
            // mnuContextMainExit
            // 
            this.mnuContextMainExit.Name = "mnuContextMainExit";
            this.mnuContextMainExit.Size = new System.Drawing.Size(179, 22);
            this.mnuContextMainExit.Text = "Exit";
            this.mnuContextMainExit.Click += new System.EventHandler(this.mnuContextMainExit_Click);
            // 
            // notifyIconRENVITEC
            // 
            this.notifyIconRENVITEC.ContextMenuStrip = this.mnuContextMain;
            this.notifyIconRENVITEC.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconRENVITEC.Icon")));
            this.notifyIconRENVITEC.Text = "RENVITEC-31-IP Manager Version 1.0";
            this.notifyIconRENVITEC.Visible = true;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle7.NullValue = resources.GetObject("dataGridViewCellStyle28.NullValue");
            this.dataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewImageColumn1.HeaderText = "Status";
            this.dataGridViewImageColumn1.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn1.Image")));
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn1.Width = 84;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(890, 664);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RENVITEC-31-IP Manager";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLogo)).EndInit();
            this.tabCtrlRENVITEC.ResumeLayout(false);
            this.tabStatus.ResumeLayout(false);
            this.panelStatusBusy.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevice)).EndInit();
            this.tabConfiguration.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfig)).EndInit();
            this.mnuContextDescription.ResumeLayout(false);
            this.mnuContextDescription.PerformLayout();
            this.mnuContextNode.ResumeLayout(false);
            this.mnuContextMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EditConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton RefreshToolStripButton;
        private System.Windows.Forms.ToolStripButton ControlToolStripButton;
        private System.Windows.Forms.ToolStripButton EmailToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton DeleteToolStripButton;
        private System.Windows.Forms.ToolStripButton IntervalToolStripButton;
        private System.Windows.Forms.ToolStripButton ThresholdToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.PictureBox picBoxLogo;
        private System.Windows.Forms.TabControl tabCtrlRENVITEC;
        private System.Windows.Forms.TabPage tabStatus;
        private System.Windows.Forms.TabPage tabConfiguration;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView treeViewLocation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboLocation;
        private System.Windows.Forms.ToolStripStatusLabel statusStripConnection;
        private System.Windows.Forms.ToolStripStatusLabel statusStripMessageArea;
        private System.Windows.Forms.ToolStripStatusLabel statusStripDateTime;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.DataGridView dgvDevice;
        private System.Windows.Forms.DataGridView dgvConfig;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ContextMenuStrip mnuContextDescription;
        private System.Windows.Forms.ToolStripTextBox mnuContextMAC;
        private System.Windows.Forms.ToolStripMenuItem mnuContextExit;
        private System.Windows.Forms.ToolStripTextBox mnuContextIP;
        private System.Windows.Forms.ToolStripTextBox mnuContextBuilding;
        private System.Windows.Forms.ToolStripTextBox mnuContextRoom;
        private System.Windows.Forms.ToolStripTextBox mnuContextModel;
        private System.Windows.Forms.ToolStripTextBox mnuContextSerial;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem mnuContextEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem mnuContextControl;
        private System.Windows.Forms.ToolStripMenuItem ControlDisplayToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip mnuContextNode;
        private System.Windows.Forms.ToolStripMenuItem mnuContextNodeDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuContextNodeExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem RefreshtoolStripMenuItem;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripMenuItem ScheduleDisplayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuContextSchedule;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem EmailSettingsToolStripMenuItem;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.ToolStripMenuItem CheckIntervalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EventThresholdToolStripMenuItem;
        public System.Windows.Forms.ToolStripButton ScheduleToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton CancelToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem CanceltoolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevice;
        private System.Windows.Forms.DataGridViewImageColumn colIPConn;
        private System.Windows.Forms.DataGridViewImageColumn colDisplayConn;
        private System.Windows.Forms.DataGridViewImageColumn colPower;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLampHours;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFilterLife;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMac;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDeviceName;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Panel panelStatusBusy;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ContextMenuStrip mnuContextMain;
        private System.Windows.Forms.ToolStripMenuItem mnuContextMainApp;
        private System.Windows.Forms.ToolStripMenuItem mnuContextMainExit;
        private System.Windows.Forms.NotifyIcon notifyIconRENVITEC;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ToolStripMenuItem mnuContextUpdate;
        private System.Windows.Forms.ToolStripMenuItem UpdateDisplayToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton UpdateToolStripButton;
        private System.Windows.Forms.ToolStripStatusLabel statusStripConnectionType;
        private System.Windows.Forms.ToolStripMenuItem ContentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton HelpToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem FormatToolStripMenuItem;
    }
}
