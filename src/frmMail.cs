/*
 * Shows and edits the e-mail notification settings kept in the EmailSettings table, and sends a
 * test message with them. On load the table's rows are read through SettingsDataAccess into the
 * text boxes, the stored account name and password, and the fourteen-entry chklistBox array that
 * mirrors the notification list. The user's ticks reach that array through the ItemCheck handler,
 * and OK writes the boxes and the array back with an UPDATE when a row exists, or an INSERT when
 * none does. initFlag must stay true while load sets the list's ticks, so those changes are not
 * copied back into the array.
 */
using System;
using System.Data;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace ObtaVan
{
    public class frmMail : Form
    {
        /// <summary>
        /// One flag per notification, in the same order as the list items and the
        /// Offline..Source3_Off columns: index 0 is Offline and 13 is Source3_Off.
        /// </summary>
        public bool[] chklistBox = new bool[14];
        /// <summary>
        /// True only while frmMail_Load fills the list, so chkListNotification_ItemCheck ignores
        /// the ticks set there.
        /// </summary>
        private bool initFlag = false;
        private bool Authentic_Flag;
        /// <summary>
        /// Filled only at load; the authentication check box copies these into the boxes each time
        /// it is ticked, so re-ticking shows the loaded values rather than anything typed before
        /// unticking.
        /// </summary>
        private string szAccountName;
        private string szPassword;
        private SettingsDataAccess renvitecMail = new SettingsDataAccess();
        /// <summary>
        /// Port used for the test e-mail when the port box is empty.
        /// </summary>
        private int Smtp_Port = 25;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtBoxTo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtBoxFrom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtBoxSMTP;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnTestEmail;
        private System.Windows.Forms.CheckedListBox chkListNotification;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtBoxPort;
        private System.Windows.Forms.TextBox txtBoxAccountName;
        private System.Windows.Forms.CheckBox chkBoxAuthentication;
        private System.Windows.Forms.TextBox txtBoxPassword;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.ComponentModel.IContainer components = null;

        public frmMail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads or sets one notification flag by index 0 to 13; any other index throws
        /// IndexOutOfRangeException from the array.
        /// </summary>
        public bool this[int index]
        {
            get { return chklistBox[index]; }
            set { chklistBox[index] = value; }
        }

        /// <summary>
        /// Returns the value loaded from Authentic_Server or last assigned here; OK saves the check
        /// box state instead of this field.
        /// </summary>
        public bool AuthenticFlag
        {
            get { if (Authentic_Flag) return true; else return false; }
            set { Authentic_Flag = value; }
        }

        private void frmMail_Load(object sender, EventArgs e)
        {
            //Disable the Account name and password fields
            txtBoxAccountName.Enabled = false;
            // Both boxes start disabled; they are enabled only when the authentication box becomes
            // checked below.
            txtBoxPassword.Enabled = false;

            //Load the mail settings from the database
            try
            {
                //Turn init flag on
                initFlag = true;

                // If Select failed, it has already shown its own message, set
                // Global.DbFileErrorFlag and returned a DataSet with no tables, so Tables[0]
                // throws and the catch below stays silent.
                DataSet dsMail;

                //Build query string from EmailSettings table
                string szQueryMail = "Select * from EmailSettings";

                // Each row overwrites the same controls and flags, so with several rows the last
                // one wins, and with none the form keeps its defaults.
                dsMail = renvitecMail.Select(szQueryMail, "EmailSettings");

                //Read the records from the dsMail DataSet object

                foreach (DataRow dRow in dsMail.Tables[0].Rows)
                {
                    //Display the record/fields in the specified textboxes
                    txtBoxFrom.Text = dRow["From_Address"].ToString();
                    txtBoxTo.Text = dRow["To_Address"].ToString();
                    txtBoxSMTP.Text = dRow["Smtp_Server"].ToString();
                    txtBoxPort.Text = dRow["Smtp_Port"].ToString();
                    szAccountName = dRow["Account_Server"].ToString();
                    szPassword = dRow["Password_Server"].ToString();
                    // Convert.ToBoolean throws on a DBNull column, which lands in the catch below.
                    Authentic_Flag = Convert.ToBoolean(dRow["Authentic_Server"]);

                    //Display the check list box notification list
                    chklistBox[0] = Convert.ToBoolean(dRow["Offline"]);
                    chklistBox[1] = Convert.ToBoolean(dRow["Disconnected"]);
                    chklistBox[2] = Convert.ToBoolean(dRow["Power_On"]);
                    chklistBox[3] = Convert.ToBoolean(dRow["Power_Off"]);
                    chklistBox[4] = Convert.ToBoolean(dRow["Aux_On"]);
                    chklistBox[5] = Convert.ToBoolean(dRow["Aux_Off"]);
                    chklistBox[6] = Convert.ToBoolean(dRow["Relay_On"]);
                    chklistBox[7] = Convert.ToBoolean(dRow["Relay_Off"]);
                    chklistBox[8] = Convert.ToBoolean(dRow["Source1_On"]);
                    chklistBox[9] = Convert.ToBoolean(dRow["Source1_Off"]);
                    chklistBox[10] = Convert.ToBoolean(dRow["Source2_On"]);
                    chklistBox[11] = Convert.ToBoolean(dRow["Source2_Off"]);
                    chklistBox[12] = Convert.ToBoolean(dRow["Source3_On"]);
                    chklistBox[13] = Convert.ToBoolean(dRow["Source3_Off"]);

                    // These calls raise ItemCheck, which does nothing because initFlag is still
                    // true.
                    chkListNotification.SetItemChecked(0, chklistBox[0]);
                    chkListNotification.SetItemChecked(1, chklistBox[1]);
                    chkListNotification.SetItemChecked(2, chklistBox[2]);
                    chkListNotification.SetItemChecked(3, chklistBox[3]);
                    chkListNotification.SetItemChecked(4, chklistBox[4]);
                    chkListNotification.SetItemChecked(5, chklistBox[5]);
                    chkListNotification.SetItemChecked(6, chklistBox[6]);
                    chkListNotification.SetItemChecked(7, chklistBox[7]);
                    chkListNotification.SetItemChecked(8, chklistBox[8]);
                    chkListNotification.SetItemChecked(9, chklistBox[9]);
                    chkListNotification.SetItemChecked(10, chklistBox[10]);
                    chkListNotification.SetItemChecked(11, chklistBox[11]);
                    chkListNotification.SetItemChecked(12, chklistBox[12]);
                    chkListNotification.SetItemChecked(13, chklistBox[13]);
                }

                //Turn init flag off
                initFlag = false;

                // Set after the loop so szAccountName and szPassword are already loaded when
                // CheckedChanged copies them; if the value stays false the event does not fire and
                // the boxes stay disabled and empty.
                chkBoxAuthentication.Checked = Authentic_Flag;
            }
            //Trap errors
            catch (Exception)
            {
                // Cleared here too so later clicks in the list are recorded even after a failed
                // load.
                initFlag = false;
                if (!Global.DbFileErrorFlag) //display only one error message
                    MessageBox.Show("Error reading mail settings", "DataBase File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnTestEmail_Click(object sender, EventArgs e)
        {
            bool retVal = false;

            try
            {
                string szHostName = Dns.GetHostName();
                // Takes the first address the host lookup returns, which may be IPv4 or IPv6; the
                // name and address only go into the message body.
                string szIPAddress = Dns.GetHostEntry(szHostName).AddressList[0].ToString();
            
                //Build SMTP message
                using (MailMessage SMTPMessage = new MailMessage())
                using (SmtpClient SMTPClient = new SmtpClient(txtBoxSMTP.Text))
                {
                    SMTPMessage.From = new MailAddress(txtBoxFrom.Text);
                    // A comma-separated string adds several recipients; a malformed address throws
                    // and falls into the catch.
                    SMTPMessage.To.Add(txtBoxTo.Text);
                    SMTPMessage.Subject = "RENVITEC-31-IP Manager - Test Email Notification";

                    SMTPMessage.Body = "This is a test E-mail sent out by RENVITEC-31-IP Manager from the following computer:\n";
                    SMTPMessage.Body += "Computer Name: " + szHostName + "\n";
                    SMTPMessage.Body += "Computer IP Address: " + szIPAddress + "\n\n";
                    SMTPMessage.Body += "This E-mail also confirms the proper settings on the above computer.";

                    // An empty box falls back to 25; otherwise "587" becomes 587, while text that
                    // is not a number, or is above 32767, throws and shows the failure message.
                    if (txtBoxPort.Text == "")
                        SMTPClient.Port = Smtp_Port;
                    else
                        SMTPClient.Port = Convert.ToInt16(txtBoxPort.Text);

                    // Credentials are attached only when the box is checked; otherwise the client
                    // sends without any.
                    if (chkBoxAuthentication.Checked)
                        SMTPClient.Credentials = new NetworkCredential(txtBoxAccountName.Text, txtBoxPassword.Text);

                    SMTPClient.Send(SMTPMessage);
                }

                // Reached only if Send returned without throwing, so the success message below
                // means the server accepted the message, not that it was delivered.
                retVal = true;
            }
            catch (Exception)
            {
                MessageBox.Show("Failed to send a test E-mail notification from RENVITEC-31-IP Manager. Please check all the settings again.\n\nFields 'From' & 'To' must have valid email addresses.\nIf there are more than one recipient email addresses, they must be separated by a comma.", "Test E-mail Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal= false;
            }

            if(retVal)
                MessageBox.Show("Sending a test E-mail has completed.\n\nPlease check the recipients' Inbox for the test E-mail. If the test E-mail does not arrive, then check the email settings again.", "Test E-Mail Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// ItemCheck fires before the tick changes, so e.NewValue holds the state being set; the
        /// array slot is picked by the list's SelectedIndex.
        /// </summary>
        private void chkListNotification_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!initFlag)
            {
                if (e.NewValue == CheckState.Checked)
                {
                    chklistBox[chkListNotification.SelectedIndex] = true;
                }
                else
                {
                    chklistBox[chkListNotification.SelectedIndex] = false;
                }
            }
        }

        //Double single quotes so the text stays inside its SQL literal
        private static string SqlText(string text)
        {
            // Doubles each single quote so a value such as O'Neil becomes O''Neil and stays inside
            // its quoted SQL literal; null becomes an empty string.
            return text == null ? "" : text.Replace("'", "''");
        }

        //Update the database with the current mail settings
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Because btnOK has DialogResult OK, the form closes after this handler whether or not
            // the save worked.
            try
            {
                //Query to count the records in EmailSettings table
                string szQueryCount = "Select Count(*) from EmailSettings";

                //Retrieve number of records in EmailSettings table
                int iRecord = renvitecMail.RecordCount(szQueryCount);

                // Booleans are joined into the text as True or False, which the SQL reads as
                // boolean values.
                string szQueryUpdate;

                // RecordCount returns -1 when its query fails, so that case takes the insert
                // branch as an empty table would.
                if (iRecord > 0)
                {
                    //Update the email settings                
                    szQueryUpdate = "Update EmailSettings Set From_Address = '" + SqlText(txtBoxFrom.Text) + 
                                                          "' , To_Address = '" + SqlText(txtBoxTo.Text) + 
                                                          "' , Smtp_Server = '" + SqlText(txtBoxSMTP.Text) +
                                                          "' , Smtp_Port = '" + SqlText(txtBoxPort.Text) +
                                                          "' , Account_Server = '" + SqlText(txtBoxAccountName.Text) +
                                                          "' , Password_Server = '" + SqlText(txtBoxPassword.Text) + 
                                                          "' , Authentic_Server = " + chkBoxAuthentication.Checked +

                                                          ", Offline = " + chklistBox[0] +
                                                          ", Disconnected = " + chklistBox[1] +
                                                          ", Power_On = " + chklistBox[2] +
                                                          ", Power_Off = " + chklistBox[3] +
                                                          ", Aux_On = " + chklistBox[4] +
                                                          ", Aux_Off = " + chklistBox[5] +
                                                          ", Relay_On = " + chklistBox[6] +
                                                          ", Relay_Off = " + chklistBox[7] +
                                                          ", Source1_On = " + chklistBox[8] +
                                                          ", Source1_Off = " + chklistBox[9] +
                                                          ", Source2_On = " + chklistBox[10] +
                                                          ", Source2_Off = " + chklistBox[11] +
                                                          ", Source3_On = " + chklistBox[12] +
                                                          ", Source3_Off = " + chklistBox[13];

                    //Send the update query
                    renvitecMail.Update(szQueryUpdate);
                }
                else
                {
                    //Insert new email settings
                    szQueryUpdate = "Insert into EmailSettings (From_Address, To_Address, Smtp_Server, Smtp_Port, Account_Server, Password_Server, Authentic_Server, Offline, Disconnected, Power_On, Power_Off, Aux_On, Aux_Off, Relay_On, Relay_Off, Source1_On, Source1_Off, Source2_On, Source2_Off, Source3_On, Source3_Off) Values ('" +
                                                                    SqlText(txtBoxFrom.Text) + "', '" + SqlText(txtBoxTo.Text) + "', '" + SqlText(txtBoxSMTP.Text) + "', '" + SqlText(txtBoxPort.Text) + "', '" + SqlText(txtBoxAccountName.Text) + "', '" + SqlText(txtBoxPassword.Text) + "', " + chkBoxAuthentication.Checked + ", " + chklistBox[0] + ", " + chklistBox[1] + ", " + chklistBox[2] + ", " + chklistBox[3] + ", " + chklistBox[4] + ", " + chklistBox[5] + ", " + chklistBox[6] + ", " + chklistBox[7] + ", " + chklistBox[8] + ", " + chklistBox[9] + ", " + chklistBox[10] + ", " + chklistBox[11] + ", " + chklistBox[12] + ", " + chklistBox[13] + ")";
                
                    //Send the insert query
                    renvitecMail.Insert(szQueryUpdate);
                }
            }
            catch (Exception)
            {
                // Shows a message only when the data layer has not already shown one for this
                // failure.
                if(!Global.DbFileErrorFlag)
                    MessageBox.Show("Error updating mail settings", "Database File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unticking clears both boxes, so saving while unticked stores empty account name and
        /// password.
        /// </summary>
        private void chkBoxAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoxAuthentication.Checked)
            {
                txtBoxAccountName.Enabled = true;
                txtBoxPassword.Enabled = true;
                txtBoxAccountName.Text = szAccountName;
                txtBoxPassword.Text = szPassword;
            }
            else
            {
                txtBoxAccountName.Enabled = false;
                txtBoxPassword.Enabled = false;
                txtBoxAccountName.Text = "";
                txtBoxPassword.Text = "";   
            }
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of the notification items must match chklistBox indexes 0 to 13. With
        /// ControlBox off, the form closes only through OK, which saves, or Cancel, whose
        /// DialogResult closes it without saving.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkListNotification = new System.Windows.Forms.CheckedListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBoxTo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBoxFrom = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBoxPassword = new System.Windows.Forms.TextBox();
            this.txtBoxAccountName = new System.Windows.Forms.TextBox();
            this.chkBoxAuthentication = new System.Windows.Forms.CheckBox();
            this.txtBoxPort = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBoxSMTP = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnTestEmail = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkListNotification);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtBoxTo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtBoxFrom);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(453, 218);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "General";
            // 
            // chkListNotification
            // 
            this.chkListNotification.CheckOnClick = true;
            this.chkListNotification.ColumnWidth = 170;
            this.chkListNotification.FormattingEnabled = true;
            this.chkListNotification.Items.AddRange(new object[] {
            "Device Offline",
            "Display Disconnected",
            "Display Power On",
            "Display Power Off",
            "Aux On",
            "Aux Off",
            "Relay On",
            "Relay Off",
            "Source 1 On",
            "Source 1 Off",
            "Source 2 On",
            "Source 2 Off",
            "Source 3 On",
            "Source 3 Off"});
            this.chkListNotification.Location = new System.Drawing.Point(90, 87);
            this.chkListNotification.MultiColumn = true;
            this.chkListNotification.Name = "chkListNotification";
            this.chkListNotification.Size = new System.Drawing.Size(349, 116);
            this.chkListNotification.TabIndex = 6;
            this.chkListNotification.ThreeDCheckBoxes = true;
            this.chkListNotification.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkListNotification_ItemCheck);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 116);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "Notifications:";
            // 
            // txtBoxTo
            // 
            this.txtBoxTo.Location = new System.Drawing.Point(90, 53);
            this.txtBoxTo.Name = "txtBoxTo";
            this.txtBoxTo.Size = new System.Drawing.Size(349, 21);
            this.txtBoxTo.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Send To:";
            // 
            // txtBoxFrom
            // 
            this.txtBoxFrom.Location = new System.Drawing.Point(90, 20);
            this.txtBoxFrom.Name = "txtBoxFrom";
            this.txtBoxFrom.Size = new System.Drawing.Size(349, 21);
            this.txtBoxFrom.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "From:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.txtBoxPassword);
            this.groupBox2.Controls.Add(this.txtBoxAccountName);
            this.groupBox2.Controls.Add(this.chkBoxAuthentication);
            this.groupBox2.Controls.Add(this.txtBoxPort);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtBoxSMTP);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(12, 240);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(453, 195);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Server settings";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 164);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 15);
            this.label7.TabIndex = 14;
            this.label7.Text = "Password:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 131);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 15);
            this.label6.TabIndex = 13;
            this.label6.Text = "Account Name:";
            // 
            // txtBoxPassword
            // 
            this.txtBoxPassword.AcceptsReturn = true;
            this.txtBoxPassword.Location = new System.Drawing.Point(140, 161);
            this.txtBoxPassword.Name = "txtBoxPassword";
            this.txtBoxPassword.PasswordChar = '*';
            this.txtBoxPassword.Size = new System.Drawing.Size(299, 21);
            this.txtBoxPassword.TabIndex = 12;
            // 
            // txtBoxAccountName
            // 
            this.txtBoxAccountName.Location = new System.Drawing.Point(140, 128);
            this.txtBoxAccountName.Name = "txtBoxAccountName";
            this.txtBoxAccountName.Size = new System.Drawing.Size(299, 21);
            this.txtBoxAccountName.TabIndex = 11;
            // 
            // chkBoxAuthentication
            // 
            this.chkBoxAuthentication.AutoSize = true;
            this.chkBoxAuthentication.Location = new System.Drawing.Point(140, 103);
            this.chkBoxAuthentication.Name = "chkBoxAuthentication";
            this.chkBoxAuthentication.Size = new System.Drawing.Size(268, 19);
            this.chkBoxAuthentication.TabIndex = 10;
            this.chkBoxAuthentication.Text = "Outgoing Mail Server requires authentication";
            this.chkBoxAuthentication.UseVisualStyleBackColor = true;
            this.chkBoxAuthentication.CheckedChanged += new System.EventHandler(this.chkBoxAuthentication_CheckedChanged);
            // 
            // txtBoxPort
            // 
            this.txtBoxPort.Location = new System.Drawing.Point(140, 53);
            this.txtBoxPort.Name = "txtBoxPort";
            this.txtBoxPort.Size = new System.Drawing.Size(67, 21);
            this.txtBoxPort.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(123, 15);
            this.label5.TabIndex = 8;
            this.label5.Text = "Port Number (SMTP):";
            // 
            // txtBoxSMTP
            // 
            this.txtBoxSMTP.Location = new System.Drawing.Point(140, 20);
            this.txtBoxSMTP.Name = "txtBoxSMTP";
            this.txtBoxSMTP.Size = new System.Drawing.Size(299, 21);
            this.txtBoxSMTP.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "Outgoing Mail (SMTP):";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(390, 450);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(298, 450);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnTestEmail
            // 
            this.btnTestEmail.Image = global::ObtaVan.Properties.Resources.Letter;
            this.btnTestEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTestEmail.Location = new System.Drawing.Point(12, 450);
            this.btnTestEmail.Name = "btnTestEmail";
            this.btnTestEmail.Size = new System.Drawing.Size(116, 23);
            this.btnTestEmail.TabIndex = 4;
            this.btnTestEmail.Text = "Test Settings";
            this.btnTestEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTestEmail.UseVisualStyleBackColor = true;
            this.btnTestEmail.Click += new System.EventHandler(this.btnTestEmail_Click);
            // 
            // frmMail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 485);
            this.ControlBox = false;
            this.Controls.Add(this.btnTestEmail);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmMail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "E-mail Notification Settings";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmMail_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
