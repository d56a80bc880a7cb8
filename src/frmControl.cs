/*
 * Shows and toggles the states of one device over TCP. Load reads the device's address and
 * location by ControlID. If ControlConnected is false, it disables every button except Close and
 * sends nothing. Otherwise each exchange runs in the same order: Switch_RS232B_IP, then the
 * commands, then Switch_RS232A_RS232B. ReadState maps bits of two query replies onto the button
 * captions.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ObtaVan
{
    public class frmControl : Form
    {
        //Filled in by frmMain: the device's ID and whether its display answered the last check
        public int ControlID;
        public bool ControlConnected;
        private const int tcpPort = 1001;
        /// <summary>
        /// Stays empty if no row matches ControlID.
        /// </summary>
        private string szIPAddress = "";
        private SettingsDataAccess renvitecControl = new SettingsDataAccess();
        private renvitec31Mod RENVITEC31Control = new renvitec31Mod();

        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnPower;
        private System.Windows.Forms.Button btnAux;
        private System.Windows.Forms.Button btnRelay;
        private System.Windows.Forms.Button btnSource1;
        private System.Windows.Forms.Button btnSource2;
        private System.Windows.Forms.Button btnSource3;
        private System.Windows.Forms.Button btnOK;
        private System.ComponentModel.IContainer components = null;

        public frmControl()
        {
            InitializeComponent();
        }

        private void frmControl_Load(object sender, EventArgs e)
        {
            try
            {
                DataSet dsDevice = renvitecControl.Select("Select IP_Address, Building, Room_Num from DeviceLocation Where ID = " + ControlID, "DeviceLocation");
                foreach (DataRow dRow in dsDevice.Tables[0].Rows)
                {
                    szIPAddress = dRow["IP_Address"].ToString();
                    lblDevice.Text = dRow["Room_Num"].ToString() + ", " + dRow["Building"].ToString();
                }
            }
            catch (Exception)
            {
                if (!Global.DbFileErrorFlag)
                    MessageBox.Show("Error reading the selected device", "DataBase File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (!ControlConnected)
            {
                lblStatus.Text = "The display is not connected.";
                foreach (Control ctrl in this.Controls)
                    if (ctrl is Button && ctrl != btnOK)
                        ctrl.Enabled = false;
                return;
            }
            // Load uses the same switch bracketing as btnToggle_Click, so every exchange with the
            // device starts and ends the same way.
            RENVITEC31Control.Switch_RS232B_IP(szIPAddress);
            ReadState();
            RENVITEC31Control.Switch_RS232A_RS232B(szIPAddress);
        }

        //Send the button's toggle code to the box's controller and show the state it reads back
        private void btnToggle_Click(object sender, EventArgs e)
        {
            // All six toggle buttons share this handler. The code it sends is the clicked button's
            // Tag. The send's return value is ignored, and ReadState reads the new state instead.
            RENVITEC31Control.Switch_RS232B_IP(szIPAddress);
            RENVITEC31Control.TcpSendReceive_RENVITEC31(szIPAddress, tcpPort, ((Button)sender).Tag.ToString(),
                renvitec31Mod.TransmissionType.Hex, false);
            ReadState();
            RENVITEC31Control.Switch_RS232A_RS232B(szIPAddress);
        }

        /// <summary>
        /// A reply of "0" is skipped, which leaves those captions unchanged. Otherwise the first
        /// byte is tested bit by bit. For example, 0x30 sets Power and Source 1 to On and sets Aux,
        /// Source 2 and Source 3 to Off.
        /// </summary>
        private void ReadState()
        {
            string result = RENVITEC31Control.TcpSendReceive_RENVITEC31(szIPAddress, tcpPort, "485254550D01",
                renvitec31Mod.TransmissionType.Hex, true);
            if (result != "0")
            {
                byte status = RENVITEC31Control.HexToByte(result)[0];
                ShowState(btnPower, "Power", status & 0x10);
                ShowState(btnAux, "Aux", status & 0x08);
                ShowState(btnSource1, "Source 1", status & 0x20);
                ShowState(btnSource2, "Source 2", status & 0x40);
                ShowState(btnSource3, "Source 3", status & 0x80);
            }
            // The relay has its own query, and only the lowest bit of that reply's first byte is
            // used.
            result = RENVITEC31Control.TcpSendReceive_RENVITEC31(szIPAddress, tcpPort, "485254550D08",
                renvitec31Mod.TransmissionType.Hex, true);
            if (result != "0")
                ShowState(btnRelay, "Relay", RENVITEC31Control.HexToByte(result)[0] & 0x01);
        }

        /// <summary>
        /// bit is the masked value, not 0 or 1, so any nonzero result such as 0x80 counts as On.
        /// </summary>
        private void ShowState(Button btn, string name, int bit)
        {
            btn.Text = name + (bit != 0 ? ": On" : ": Off");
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
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnPower = new System.Windows.Forms.Button();
            this.btnAux = new System.Windows.Forms.Button();
            this.btnRelay = new System.Windows.Forms.Button();
            this.btnSource1 = new System.Windows.Forms.Button();
            this.btnSource2 = new System.Windows.Forms.Button();
            this.btnSource3 = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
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
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(200, 12);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(200, 15);
            this.lblStatus.TabIndex = 1;
            // 
            // btnPower
            // 
            this.btnPower.Location = new System.Drawing.Point(12, 45);
            this.btnPower.Name = "btnPower";
            this.btnPower.Size = new System.Drawing.Size(120, 30);
            this.btnPower.TabIndex = 2;
            this.btnPower.Tag = "485254550100";
            this.btnPower.Text = "Power";
            this.btnPower.UseVisualStyleBackColor = true;
            this.btnPower.Click += new System.EventHandler(this.btnToggle_Click);
            // 
            // btnAux
            // 
            this.btnAux.Location = new System.Drawing.Point(142, 45);
            this.btnAux.Name = "btnAux";
            this.btnAux.Size = new System.Drawing.Size(120, 30);
            this.btnAux.TabIndex = 3;
            this.btnAux.Tag = "485254550104";
            this.btnAux.Text = "Aux";
            this.btnAux.UseVisualStyleBackColor = true;
            this.btnAux.Click += new System.EventHandler(this.btnToggle_Click);
            // 
            // btnRelay
            // 
            this.btnRelay.Location = new System.Drawing.Point(272, 45);
            this.btnRelay.Name = "btnRelay";
            this.btnRelay.Size = new System.Drawing.Size(120, 30);
            this.btnRelay.TabIndex = 4;
            this.btnRelay.Tag = "485254550802";
            this.btnRelay.Text = "Relay";
            this.btnRelay.UseVisualStyleBackColor = true;
            this.btnRelay.Click += new System.EventHandler(this.btnToggle_Click);
            // 
            // btnSource1
            // 
            this.btnSource1.Location = new System.Drawing.Point(12, 85);
            this.btnSource1.Name = "btnSource1";
            this.btnSource1.Size = new System.Drawing.Size(120, 30);
            this.btnSource1.TabIndex = 5;
            this.btnSource1.Tag = "485254550101";
            this.btnSource1.Text = "Source 1";
            this.btnSource1.UseVisualStyleBackColor = true;
            this.btnSource1.Click += new System.EventHandler(this.btnToggle_Click);
            // 
            // btnSource2
            // 
            this.btnSource2.Location = new System.Drawing.Point(142, 85);
            this.btnSource2.Name = "btnSource2";
            this.btnSource2.Size = new System.Drawing.Size(120, 30);
            this.btnSource2.TabIndex = 6;
            this.btnSource2.Tag = "485254550102";
            this.btnSource2.Text = "Source 2";
            this.btnSource2.UseVisualStyleBackColor = true;
            this.btnSource2.Click += new System.EventHandler(this.btnToggle_Click);
            // 
            // btnSource3
            // 
            this.btnSource3.Location = new System.Drawing.Point(272, 85);
            this.btnSource3.Name = "btnSource3";
            this.btnSource3.Size = new System.Drawing.Size(120, 30);
            this.btnSource3.TabIndex = 7;
            this.btnSource3.Tag = "485254550103";
            this.btnSource3.Text = "Source 3";
            this.btnSource3.UseVisualStyleBackColor = true;
            this.btnSource3.Click += new System.EventHandler(this.btnToggle_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(327, 135);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "Close";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // frmControl
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 170);
            this.ControlBox = false;
            this.Controls.Add(this.lblDevice);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnPower);
            this.Controls.Add(this.btnAux);
            this.Controls.Add(this.btnRelay);
            this.Controls.Add(this.btnSource1);
            this.Controls.Add(this.btnSource2);
            this.Controls.Add(this.btnSource3);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmControl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Control Display";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
