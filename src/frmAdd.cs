/*
 * Adds or edits one row of the DeviceLocation table. The caller sets AddDeviceFlag, then either
 * MACAddress, IPAddress and Room for a new device or DeviceID for an existing one, and then shows
 * the form. Load fills the controls from those fields or from the stored row. OK checks the IP
 * address and saves with an Insert or an Update, passing every text value through
 * SettingsDataAccess.SqlText. When editing, a changed address is sent to the device first, and
 * Global.NewDeviceFlag reports a successful insert to the caller.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ObtaVan
{
    public class frmAdd : Form
    {
        //Filled in by frmMain: a new device from the Configuration grid, or the ID of one to edit
        public string MACAddress;
        public string IPAddress;
        public string Room;
        /// <summary>
        /// True: the form is filled from MACAddress, IPAddress and Room, and OK inserts a row.
        /// False: the row whose ID is DeviceID is loaded, and OK updates that row.
        /// </summary>
        public bool AddDeviceFlag;
        public int DeviceID;
        /// <summary>
        /// Holds the address read on edit. It stays empty in add mode or when no row matches, and
        /// while empty btnOK_Click never sends an address change to the device.
        /// </summary>
        private string oldIPAddress = "";
        private SettingsDataAccess renvitecAdd = new SettingsDataAccess();
        private renvitec31Mod RENVITEC31Add = new renvitec31Mod();

        private System.Windows.Forms.Label lblMAC;
        private System.Windows.Forms.TextBox txtBoxMAC;
        private System.Windows.Forms.Label lblIP;
        private System.Windows.Forms.TextBox txtBoxIP;
        private System.Windows.Forms.Label lblBuilding;
        private System.Windows.Forms.TextBox txtBoxBuilding;
        private System.Windows.Forms.Label lblRoom;
        private System.Windows.Forms.TextBox txtBoxRoom;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.TextBox txtBoxModel;
        private System.Windows.Forms.Label lblSerial;
        private System.Windows.Forms.TextBox txtBoxSerial;
        private System.Windows.Forms.Label lblBaud;
        private System.Windows.Forms.ComboBox cboBaud;
        private System.Windows.Forms.Label lblParity;
        private System.Windows.Forms.ComboBox cboParity;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.ComboBox cboMode;
        private System.Windows.Forms.Label lblLamp;
        private System.Windows.Forms.TextBox txtBoxLampHours;
        private System.Windows.Forms.Label lblFilter;
        private System.Windows.Forms.TextBox txtBoxFilterLife;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.IContainer components = null;

        public frmAdd()
        {
            InitializeComponent();
        }

        private void frmAdd_Load(object sender, EventArgs e)
        {
            // Cleared first, so Cancel or a failed insert leaves the caller seeing no new device.
            Global.NewDeviceFlag = false;
            if (AddDeviceFlag)
            {
                this.Text = "Add Display";
                txtBoxMAC.Text = MACAddress;
                txtBoxIP.Text = IPAddress;
                txtBoxRoom.Text = Room;
                // Default settings for a new device; each value must equal an item in its fixed
                // DropDownList to be selected.
                cboBaud.SelectedItem = "19200";
                cboParity.SelectedItem = "None";
                cboMode.SelectedItem = "Text";
                return;
            }

            //Load the selected device
            this.Text = "Edit Display Configuration";
            try
            {
                // If no row matches DeviceID, the loop never runs and the form stays blank. If
                // several rows matched, the last one would fill the controls.
                DataSet dsDevice = renvitecAdd.Select("Select * from DeviceLocation Where ID = " + DeviceID, "DeviceLocation");
                foreach (DataRow dRow in dsDevice.Tables[0].Rows)
                {
                    txtBoxMAC.Text = dRow["Mac_Address"].ToString();
                    txtBoxIP.Text = dRow["IP_Address"].ToString();
                    txtBoxBuilding.Text = dRow["Building"].ToString();
                    txtBoxRoom.Text = dRow["Room_Num"].ToString();
                    txtBoxModel.Text = dRow["Model"].ToString();
                    txtBoxSerial.Text = dRow["Serial_Num"].ToString();
                    cboBaud.SelectedItem = dRow["Baud_Rate"].ToString();
                    cboParity.SelectedItem = dRow["Parity"].ToString();
                    cboMode.SelectedItem = dRow["Mode"].ToString();
                    txtBoxLampHours.Text = dRow["Lamp_Hours"].ToString();
                    txtBoxFilterLife.Text = dRow["Filter_Life"].ToString();
                    // Kept so that btnOK_Click can tell whether the user changed the address.
                    oldIPAddress = txtBoxIP.Text;
                }
            }
            catch (Exception)
            {
                // A set DbFileErrorFlag suppresses this message, so it appears only for failures
                // the flag has not already marked.
                if (!Global.DbFileErrorFlag)
                    MessageBox.Show("Error reading the selected device", "DataBase File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Save the device: insert a new one, or update the edited one
        private void btnOK_Click(object sender, EventArgs e)
        {
            // An invalid address saves nothing and keeps the dialog open with focus on the IP box;
            // no message is shown here.
            if (!RENVITEC31Add.IsValidIP(txtBoxIP.Text))
            {
                txtBoxIP.Focus();
                return;
            }

            string szQuery;
            if (AddDeviceFlag)
            {
                szQuery = "Insert into DeviceLocation (Mac_Address, IP_Address, Building, Room_Num, Model, Serial_Num, Baud_Rate, Parity, Mode, Lamp_Hours, Filter_Life) Values ('" +
                    SettingsDataAccess.SqlText(txtBoxMAC.Text) + "', '" + SettingsDataAccess.SqlText(txtBoxIP.Text) + "', '" + SettingsDataAccess.SqlText(txtBoxBuilding.Text) + "', '" +
                    SettingsDataAccess.SqlText(txtBoxRoom.Text) + "', '" + SettingsDataAccess.SqlText(txtBoxModel.Text) + "', '" + SettingsDataAccess.SqlText(txtBoxSerial.Text) + "', '" +
                    SettingsDataAccess.SqlText(cboBaud.Text) + "', '" + SettingsDataAccess.SqlText(cboParity.Text) + "', '" + SettingsDataAccess.SqlText(cboMode.Text) + "', '" +
                    SettingsDataAccess.SqlText(txtBoxLampHours.Text) + "', '" + SettingsDataAccess.SqlText(txtBoxFilterLife.Text) + "')";
                renvitecAdd.Insert(szQuery);
                // True only when the insert did not set DbFileErrorFlag.
                Global.NewDeviceFlag = !Global.DbFileErrorFlag;
            }
            else
            {
                //Tell the box its new address before saving it
                if (oldIPAddress != "" && txtBoxIP.Text != oldIPAddress)
                    RENVITEC31Add.UpdateRENVITEC31IP(oldIPAddress, txtBoxIP.Text);

                // The result of UpdateRENVITEC31IP is ignored, so this update runs either way. It
                // rewrites every column of the row loaded in frmAdd_Load, even columns that did
                // not change.
                szQuery = "Update DeviceLocation Set Mac_Address = '" + SettingsDataAccess.SqlText(txtBoxMAC.Text) +
                    "', IP_Address = '" + SettingsDataAccess.SqlText(txtBoxIP.Text) +
                    "', Building = '" + SettingsDataAccess.SqlText(txtBoxBuilding.Text) +
                    "', Room_Num = '" + SettingsDataAccess.SqlText(txtBoxRoom.Text) +
                    "', Model = '" + SettingsDataAccess.SqlText(txtBoxModel.Text) +
                    "', Serial_Num = '" + SettingsDataAccess.SqlText(txtBoxSerial.Text) +
                    "', Baud_Rate = '" + SettingsDataAccess.SqlText(cboBaud.Text) +
                    "', Parity = '" + SettingsDataAccess.SqlText(cboParity.Text) +
                    "', Mode = '" + SettingsDataAccess.SqlText(cboMode.Text) +
                    "', Lamp_Hours = '" + SettingsDataAccess.SqlText(txtBoxLampHours.Text) +
                    "', Filter_Life = '" + SettingsDataAccess.SqlText(txtBoxFilterLife.Text) +
                    "' Where ID = " + DeviceID;
                renvitecAdd.Update(szQuery);
            }
            // Reached on both paths even if the database call failed, so OK alone does not mean
            // the save worked.
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout only. The baud, parity and mode lists are DropDownList, so only listed values can
        /// be picked. Enter triggers btnOK_Click, Esc acts as Cancel, and ControlBox is off.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMAC = new System.Windows.Forms.Label();
            this.txtBoxMAC = new System.Windows.Forms.TextBox();
            this.lblIP = new System.Windows.Forms.Label();
            this.txtBoxIP = new System.Windows.Forms.TextBox();
            this.lblBuilding = new System.Windows.Forms.Label();
            this.txtBoxBuilding = new System.Windows.Forms.TextBox();
            this.lblRoom = new System.Windows.Forms.Label();
            this.txtBoxRoom = new System.Windows.Forms.TextBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.txtBoxModel = new System.Windows.Forms.TextBox();
            this.lblSerial = new System.Windows.Forms.Label();
            this.txtBoxSerial = new System.Windows.Forms.TextBox();
            this.lblBaud = new System.Windows.Forms.Label();
            this.cboBaud = new System.Windows.Forms.ComboBox();
            this.lblParity = new System.Windows.Forms.Label();
            this.cboParity = new System.Windows.Forms.ComboBox();
            this.lblMode = new System.Windows.Forms.Label();
            this.cboMode = new System.Windows.Forms.ComboBox();
            this.lblLamp = new System.Windows.Forms.Label();
            this.txtBoxLampHours = new System.Windows.Forms.TextBox();
            this.lblFilter = new System.Windows.Forms.Label();
            this.txtBoxFilterLife = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMAC
            // 
            this.lblMAC.AutoSize = true;
            this.lblMAC.Location = new System.Drawing.Point(12, 18);
            this.lblMAC.Name = "lblMAC";
            this.lblMAC.Size = new System.Drawing.Size(100, 15);
            this.lblMAC.TabIndex = 0;
            this.lblMAC.Text = "MAC Address:";
            // 
            // txtBoxMAC
            // 
            this.txtBoxMAC.Location = new System.Drawing.Point(130, 15);
            this.txtBoxMAC.Name = "txtBoxMAC";
            this.txtBoxMAC.Size = new System.Drawing.Size(220, 21);
            this.txtBoxMAC.TabIndex = 1;
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new System.Drawing.Point(12, 48);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(100, 15);
            this.lblIP.TabIndex = 2;
            this.lblIP.Text = "IP Address:";
            // 
            // txtBoxIP
            // 
            this.txtBoxIP.Location = new System.Drawing.Point(130, 45);
            this.txtBoxIP.Name = "txtBoxIP";
            this.txtBoxIP.Size = new System.Drawing.Size(220, 21);
            this.txtBoxIP.TabIndex = 3;
            // 
            // lblBuilding
            // 
            this.lblBuilding.AutoSize = true;
            this.lblBuilding.Location = new System.Drawing.Point(12, 78);
            this.lblBuilding.Name = "lblBuilding";
            this.lblBuilding.Size = new System.Drawing.Size(100, 15);
            this.lblBuilding.TabIndex = 4;
            this.lblBuilding.Text = "Building:";
            // 
            // txtBoxBuilding
            // 
            this.txtBoxBuilding.Location = new System.Drawing.Point(130, 75);
            this.txtBoxBuilding.Name = "txtBoxBuilding";
            this.txtBoxBuilding.Size = new System.Drawing.Size(220, 21);
            this.txtBoxBuilding.TabIndex = 5;
            // 
            // lblRoom
            // 
            this.lblRoom.AutoSize = true;
            this.lblRoom.Location = new System.Drawing.Point(12, 108);
            this.lblRoom.Name = "lblRoom";
            this.lblRoom.Size = new System.Drawing.Size(100, 15);
            this.lblRoom.TabIndex = 6;
            this.lblRoom.Text = "Room:";
            // 
            // txtBoxRoom
            // 
            this.txtBoxRoom.Location = new System.Drawing.Point(130, 105);
            this.txtBoxRoom.Name = "txtBoxRoom";
            this.txtBoxRoom.Size = new System.Drawing.Size(220, 21);
            this.txtBoxRoom.TabIndex = 7;
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(12, 138);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(100, 15);
            this.lblModel.TabIndex = 8;
            this.lblModel.Text = "Model:";
            // 
            // txtBoxModel
            // 
            this.txtBoxModel.Location = new System.Drawing.Point(130, 135);
            this.txtBoxModel.Name = "txtBoxModel";
            this.txtBoxModel.Size = new System.Drawing.Size(220, 21);
            this.txtBoxModel.TabIndex = 9;
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Location = new System.Drawing.Point(12, 168);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(100, 15);
            this.lblSerial.TabIndex = 10;
            this.lblSerial.Text = "Serial #:";
            // 
            // txtBoxSerial
            // 
            this.txtBoxSerial.Location = new System.Drawing.Point(130, 165);
            this.txtBoxSerial.Name = "txtBoxSerial";
            this.txtBoxSerial.Size = new System.Drawing.Size(220, 21);
            this.txtBoxSerial.TabIndex = 11;
            // 
            // lblBaud
            // 
            this.lblBaud.AutoSize = true;
            this.lblBaud.Location = new System.Drawing.Point(12, 198);
            this.lblBaud.Name = "lblBaud";
            this.lblBaud.Size = new System.Drawing.Size(100, 15);
            this.lblBaud.TabIndex = 12;
            this.lblBaud.Text = "Baud Rate:";
            // 
            // cboBaud
            // 
            this.cboBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaud.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            this.cboBaud.Location = new System.Drawing.Point(130, 195);
            this.cboBaud.Name = "cboBaud";
            this.cboBaud.Size = new System.Drawing.Size(120, 21);
            this.cboBaud.TabIndex = 13;
            // 
            // lblParity
            // 
            this.lblParity.AutoSize = true;
            this.lblParity.Location = new System.Drawing.Point(12, 228);
            this.lblParity.Name = "lblParity";
            this.lblParity.Size = new System.Drawing.Size(100, 15);
            this.lblParity.TabIndex = 14;
            this.lblParity.Text = "Parity:";
            // 
            // cboParity
            // 
            this.cboParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParity.Items.AddRange(new object[] { "None", "Even", "Odd" });
            this.cboParity.Location = new System.Drawing.Point(130, 225);
            this.cboParity.Name = "cboParity";
            this.cboParity.Size = new System.Drawing.Size(120, 21);
            this.cboParity.TabIndex = 15;
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(12, 258);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(100, 15);
            this.lblMode.TabIndex = 16;
            this.lblMode.Text = "Mode:";
            // 
            // cboMode
            // 
            this.cboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMode.Items.AddRange(new object[] { "Text", "Hex" });
            this.cboMode.Location = new System.Drawing.Point(130, 255);
            this.cboMode.Name = "cboMode";
            this.cboMode.Size = new System.Drawing.Size(120, 21);
            this.cboMode.TabIndex = 17;
            // 
            // lblLamp
            // 
            this.lblLamp.AutoSize = true;
            this.lblLamp.Location = new System.Drawing.Point(12, 288);
            this.lblLamp.Name = "lblLamp";
            this.lblLamp.Size = new System.Drawing.Size(100, 15);
            this.lblLamp.TabIndex = 18;
            this.lblLamp.Text = "Lamp Hours Query:";
            // 
            // txtBoxLampHours
            // 
            this.txtBoxLampHours.Location = new System.Drawing.Point(130, 285);
            this.txtBoxLampHours.Name = "txtBoxLampHours";
            this.txtBoxLampHours.Size = new System.Drawing.Size(220, 21);
            this.txtBoxLampHours.TabIndex = 19;
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(12, 318);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(100, 15);
            this.lblFilter.TabIndex = 20;
            this.lblFilter.Text = "Filter Life Query:";
            // 
            // txtBoxFilterLife
            // 
            this.txtBoxFilterLife.Location = new System.Drawing.Point(130, 315);
            this.txtBoxFilterLife.Name = "txtBoxFilterLife";
            this.txtBoxFilterLife.Size = new System.Drawing.Size(220, 21);
            this.txtBoxFilterLife.TabIndex = 21;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(194, 350);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 22;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(275, 350);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmAdd
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(362, 385);
            this.ControlBox = false;
            this.Controls.Add(this.lblMAC);
            this.Controls.Add(this.txtBoxMAC);
            this.Controls.Add(this.lblIP);
            this.Controls.Add(this.txtBoxIP);
            this.Controls.Add(this.lblBuilding);
            this.Controls.Add(this.txtBoxBuilding);
            this.Controls.Add(this.lblRoom);
            this.Controls.Add(this.txtBoxRoom);
            this.Controls.Add(this.lblModel);
            this.Controls.Add(this.txtBoxModel);
            this.Controls.Add(this.lblSerial);
            this.Controls.Add(this.txtBoxSerial);
            this.Controls.Add(this.lblBaud);
            this.Controls.Add(this.cboBaud);
            this.Controls.Add(this.lblParity);
            this.Controls.Add(this.cboParity);
            this.Controls.Add(this.lblMode);
            this.Controls.Add(this.cboMode);
            this.Controls.Add(this.lblLamp);
            this.Controls.Add(this.txtBoxLampHours);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.txtBoxFilterLife);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmAdd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmAdd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
