/*
 * Lists and edits the scheduled events of one device, identified by ScheduleID, and shows its
 * room, building and online state. Load fills the header labels and then calls ListEvents, which
 * rebuilds the grid from ScheduledEvents. Add and Delete each change the table and then call
 * ListEvents again, so the grid is re-read after each change. Each event is kept as a day text, a
 * time text, a function name and a completion flag.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ObtaVan
{
    public class frmSchedule : Form
    {
        //Filled in by frmMain: the device's ID and whether it answered the last check (1) or not (0)
        public int ScheduleID;
        /// <summary>
        /// Any value other than 1 is shown as Offline.
        /// </summary>
        public int ScheduleConnected;
        private SettingsDataAccess renvitecSchedule = new SettingsDataAccess();

        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.Label lblConnected;
        private System.Windows.Forms.DataGridView dgvEvents;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFunction;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colComplete;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cboDay;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.DateTimePicker dtpTime;
        private System.Windows.Forms.ComboBox cboFunction;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnOK;
        private System.ComponentModel.IContainer components = null;

        public frmSchedule()
        {
            InitializeComponent();
        }

        private void frmSchedule_Load(object sender, EventArgs e)
        {
            // Selecting Daily raises cboDay_SelectedIndexChanged, which disables the date picker
            // until Date is chosen.
            cboDay.SelectedIndex = 0;
            cboFunction.SelectedIndex = 0;
            lblConnected.Text = ScheduleConnected == 1 ? "Online" : "Offline";
            try
            {
                DataSet dsDevice = renvitecSchedule.Select("Select Building, Room_Num from DeviceLocation Where ID = " + ScheduleID, "DeviceLocation");
                // The label shows the room number and then the building, taken from the last
                // matching row; with no match it stays empty.
                foreach (DataRow dRow in dsDevice.Tables[0].Rows)
                    lblDevice.Text = dRow["Room_Num"].ToString() + ", " + dRow["Building"].ToString();
            }
            catch (Exception)
            {
                if (!Global.DbFileErrorFlag)
                    MessageBox.Show("Error reading the selected device", "DataBase File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ListEvents();
        }

        //Fill the grid with the device's scheduled events
        private void ListEvents()
        {
            // Clearing first keeps rows from piling up, since this runs after every add and
            // delete.
            dgvEvents.Rows.Clear();
            try
            {
                DataSet dsEvents = renvitecSchedule.Select("Select * from ScheduledEvents Where ID = " + ScheduleID, "ScheduledEvents");
                // Day and time go into the grid as text, so btnDelete_Click can match them against
                // the stored strings.
                foreach (DataRow dRow in dsEvents.Tables[0].Rows)
                    dgvEvents.Rows.Add(dRow["Event_Date"].ToString(), dRow["Event_Time"].ToString(),
                        dRow["Function"].ToString(), Convert.ToBoolean(dRow["Task_Complete"]));
            }
            catch (Exception)
            {
                if (!Global.DbFileErrorFlag)
                    MessageBox.Show("Error reading selected room's scheduled events", "DataBase File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Add an event: a day name, Daily, Weekday, Weekend, or the picked date
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Only the Date choice stores an actual date, formatted as the current culture's short
            // date; any other choice stores its own word, for example Weekend.
            string szDay = cboDay.Text == "Date" ? dtpDate.Value.ToShortDateString() : cboDay.Text;
            // The concatenated false becomes the text False, so new events start as not done.
            renvitecSchedule.Insert("Insert into ScheduledEvents (ID, Event_Date, Event_Time, Function, Task_Complete) Values (" +
                ScheduleID + ", '" + SettingsDataAccess.SqlText(szDay) + "', '" + SettingsDataAccess.SqlText(dtpTime.Value.ToShortTimeString()) + "', '" +
                SettingsDataAccess.SqlText(cboFunction.Text) + "', " + false + ")");
            ListEvents();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty, and reading its cells below would then
            // throw.
            if (dgvEvents.CurrentRow == null)
                return;
            DataGridViewCellCollection cells = dgvEvents.CurrentRow.Cells;
            // The match is on ID, day, time and function, so every stored event sharing those four
            // values is removed together.
            renvitecSchedule.Delete("Delete * from ScheduledEvents Where ID = " + ScheduleID +
                " And Event_Date = '" + SettingsDataAccess.SqlText(cells[0].Value.ToString()) +
                "' And Event_Time = '" + SettingsDataAccess.SqlText(cells[1].Value.ToString()) +
                "' And Function = '" + SettingsDataAccess.SqlText(cells[2].Value.ToString()) + "'");
            ListEvents();
        }

        private void cboDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            dtpDate.Enabled = cboDay.Text == "Date";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDevice = new System.Windows.Forms.Label();
            this.lblConnected = new System.Windows.Forms.Label();
            this.dgvEvents = new System.Windows.Forms.DataGridView();
            this.colDay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFunction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colComplete = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboDay = new System.Windows.Forms.ComboBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.cboFunction = new System.Windows.Forms.ComboBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvents)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDevice
            // 
            this.lblDevice.AutoSize = true;
            this.lblDevice.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDevice.Location = new System.Drawing.Point(12, 12);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Size = new System.Drawing.Size(200, 15);
            this.lblDevice.TabIndex = 0;
            // 
            // lblConnected
            // 
            this.lblConnected.AutoSize = true;
            this.lblConnected.Location = new System.Drawing.Point(380, 12);
            this.lblConnected.Name = "lblConnected";
            this.lblConnected.Size = new System.Drawing.Size(50, 15);
            this.lblConnected.TabIndex = 1;
            // 
            // dgvEvents
            // 
            this.dgvEvents.AllowUserToAddRows = false;
            this.dgvEvents.AllowUserToDeleteRows = false;
            this.dgvEvents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDay,
            this.colTime,
            this.colFunction,
            this.colComplete});
            this.dgvEvents.Location = new System.Drawing.Point(12, 35);
            this.dgvEvents.MultiSelect = false;
            this.dgvEvents.Name = "dgvEvents";
            this.dgvEvents.ReadOnly = true;
            this.dgvEvents.RowHeadersVisible = false;
            this.dgvEvents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEvents.Size = new System.Drawing.Size(450, 180);
            this.dgvEvents.TabIndex = 2;
            // 
            // colDay
            // 
            this.colDay.HeaderText = "Day";
            this.colDay.Name = "colDay";
            this.colDay.Width = 120;
            // 
            // colTime
            // 
            this.colTime.HeaderText = "Time";
            this.colTime.Name = "colTime";
            this.colTime.Width = 90;
            // 
            // colFunction
            // 
            this.colFunction.HeaderText = "Function";
            this.colFunction.Name = "colFunction";
            this.colFunction.Width = 140;
            // 
            // colComplete
            // 
            this.colComplete.HeaderText = "Done";
            this.colComplete.Name = "colComplete";
            this.colComplete.Width = 60;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboDay);
            this.groupBox1.Controls.Add(this.dtpDate);
            this.groupBox1.Controls.Add(this.dtpTime);
            this.groupBox1.Controls.Add(this.cboFunction);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Location = new System.Drawing.Point(12, 225);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(450, 85);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "New event";
            // 
            // cboDay
            // 
            this.cboDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDay.Items.AddRange(new object[] {
            "Daily",
            "Weekday",
            "Weekend",
            "Sunday",
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday",
            "Date"});
            this.cboDay.Location = new System.Drawing.Point(10, 22);
            this.cboDay.Name = "cboDay";
            this.cboDay.Size = new System.Drawing.Size(110, 21);
            this.cboDay.TabIndex = 0;
            this.cboDay.SelectedIndexChanged += new System.EventHandler(this.cboDay_SelectedIndexChanged);
            // 
            // dtpDate
            // 
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(130, 22);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(110, 21);
            this.dtpDate.TabIndex = 1;
            // 
            // dtpTime
            // 
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpTime.Location = new System.Drawing.Point(250, 22);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new System.Drawing.Size(100, 21);
            this.dtpTime.TabIndex = 2;
            // 
            // cboFunction
            // 
            this.cboFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFunction.Items.AddRange(new object[] {
            "Power On",
            "Power Off",
            "Aux On",
            "Aux Off",
            "Relay On",
            "Relay Off",
            "Source1 On",
            "Source1 Off",
            "Source2 On",
            "Source2 Off",
            "Source3 On",
            "Source3 Off"});
            this.cboFunction.Location = new System.Drawing.Point(10, 52);
            this.cboFunction.Name = "cboFunction";
            this.cboFunction.Size = new System.Drawing.Size(110, 21);
            this.cboFunction.TabIndex = 3;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(365, 50);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(12, 322);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(110, 23);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "Delete Selected";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(387, 322);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "Close";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // frmSchedule
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 357);
            this.ControlBox = false;
            this.Controls.Add(this.lblDevice);
            this.Controls.Add(this.lblConnected);
            this.Controls.Add(this.dgvEvents);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmSchedule";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Schedule Display";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmSchedule_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvents)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
