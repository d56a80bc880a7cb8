/*
 * Edits, per device model, a rule for formatting a display string (mode, header, terminal and
 * first byte) stored in FormatDspString. Load lists the distinct models found in DeviceLocation
 * and selects the first, which raises SelectedIndexChanged and fills the group box from that
 * model's row. Changing the model reloads the fields, and OK updates the model's row or inserts
 * one if none exists.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ObtaVan
{
    public class frmParse : Form
    {
        private SettingsDataAccess renvitecParse = new SettingsDataAccess();

        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.ComboBox cboModel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.ComboBox cboMode;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtBoxHeader;
        private System.Windows.Forms.Label lblTerminal;
        private System.Windows.Forms.TextBox txtBoxTerminal;
        private System.Windows.Forms.Label lblMSB;
        private System.Windows.Forms.ComboBox cboMSB;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.IContainer components = null;

        public frmParse()
        {
            InitializeComponent();
        }

        //List the models of the devices
        private void frmParse_Load(object sender, EventArgs e)
        {
            try
            {
                DataSet dsModel = renvitecParse.Select("Select Distinct Model from DeviceLocation Order By Model", "DeviceLocation");
                foreach (DataRow dRow in dsModel.Tables[0].Rows)
                    cboModel.Items.Add(dRow["Model"].ToString());
                // Setting SelectedIndex triggers cboModel_SelectedIndexChanged, so the first
                // model's rule shows without a click; with no models nothing is selected and the
                // fields stay at their designer state.
                if (cboModel.Items.Count > 0)
                    cboModel.SelectedIndex = 0;
            }
            catch (Exception)
            {
                if (!Global.DbFileErrorFlag)
                    MessageBox.Show("Error reading models", "DataBase File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Show the rule of the chosen model
        private void cboModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Defaults come first so a model with no stored row shows Text, a blank header and
            // terminal, and MSB rather than the previous model's values.
            cboMode.SelectedItem = "Text";
            txtBoxHeader.Text = "";
            txtBoxTerminal.Text = "";
            cboMSB.SelectedItem = "MSB";
            try
            {
                DataSet dsFormat = renvitecParse.Select("Select * from FormatDspString Where Model = '" + SettingsDataAccess.SqlText(cboModel.Text) + "'", "FormatDspString");
                // With more than one row for a model, the last row's values stay on screen.
                foreach (DataRow dRow in dsFormat.Tables[0].Rows)
                {
                    cboMode.SelectedItem = dRow["Mode"].ToString();
                    txtBoxHeader.Text = dRow["Header"].ToString();
                    txtBoxTerminal.Text = dRow["Terminal"].ToString();
                    cboMSB.SelectedItem = dRow["MSB"].ToString();
                }
            }
            catch (Exception)
            {
                if (!Global.DbFileErrorFlag)
                    MessageBox.Show("Error reading the model's format", "DataBase File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Save the rule of the chosen model
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no model there is nothing to save, yet the form still closes because btnOK
            // carries DialogResult.OK.
            if (cboModel.Text == "")
                return;
            string szModel = SettingsDataAccess.SqlText(cboModel.Text);
            // A count of 0 means the model has never been saved, so a new row is inserted;
            // otherwise every row for the model is overwritten with the values on screen.
            if (renvitecParse.RecordCount("Select Count(*) from FormatDspString Where Model = '" + szModel + "'") > 0)
                renvitecParse.Update("Update FormatDspString Set Mode = '" + SettingsDataAccess.SqlText(cboMode.Text) +
                    "', Header = '" + SettingsDataAccess.SqlText(txtBoxHeader.Text) + "', Terminal = '" + SettingsDataAccess.SqlText(txtBoxTerminal.Text) +
                    "', MSB = '" + SettingsDataAccess.SqlText(cboMSB.Text) + "' Where Model = '" + szModel + "'");
            else
                renvitecParse.Insert("Insert into FormatDspString (Model, Mode, Header, Terminal, MSB) Values ('" + szModel +
                    "', '" + SettingsDataAccess.SqlText(cboMode.Text) + "', '" + SettingsDataAccess.SqlText(txtBoxHeader.Text) + "', '" +
                    SettingsDataAccess.SqlText(txtBoxTerminal.Text) + "', '" + SettingsDataAccess.SqlText(cboMSB.Text) + "')");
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
        /// cboMode and cboMSB are drop-down lists, so the saved mode is Hex, Text or Character and
        /// the first byte is MSB or LSB, or empty text when nothing is selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblModel = new System.Windows.Forms.Label();
            this.cboModel = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblMode = new System.Windows.Forms.Label();
            this.cboMode = new System.Windows.Forms.ComboBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.txtBoxHeader = new System.Windows.Forms.TextBox();
            this.lblTerminal = new System.Windows.Forms.Label();
            this.txtBoxTerminal = new System.Windows.Forms.TextBox();
            this.lblMSB = new System.Windows.Forms.Label();
            this.cboMSB = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(12, 15);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(45, 15);
            this.lblModel.TabIndex = 0;
            this.lblModel.Text = "Model:";
            // 
            // cboModel
            // 
            this.cboModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModel.Location = new System.Drawing.Point(100, 12);
            this.cboModel.Name = "cboModel";
            this.cboModel.Size = new System.Drawing.Size(180, 21);
            this.cboModel.TabIndex = 1;
            this.cboModel.SelectedIndexChanged += new System.EventHandler(this.cboModel_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblMode);
            this.groupBox1.Controls.Add(this.cboMode);
            this.groupBox1.Controls.Add(this.lblHeader);
            this.groupBox1.Controls.Add(this.txtBoxHeader);
            this.groupBox1.Controls.Add(this.lblTerminal);
            this.groupBox1.Controls.Add(this.txtBoxTerminal);
            this.groupBox1.Controls.Add(this.lblMSB);
            this.groupBox1.Controls.Add(this.cboMSB);
            this.groupBox1.Location = new System.Drawing.Point(12, 45);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(268, 145);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Display string";
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(6, 25);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(40, 15);
            this.lblMode.TabIndex = 0;
            this.lblMode.Text = "Mode:";
            // 
            // cboMode
            // 
            this.cboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMode.Items.AddRange(new object[] {
            "Hex",
            "Text",
            "Character"});
            this.cboMode.Location = new System.Drawing.Point(88, 22);
            this.cboMode.Name = "cboMode";
            this.cboMode.Size = new System.Drawing.Size(100, 21);
            this.cboMode.TabIndex = 1;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Location = new System.Drawing.Point(6, 55);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(50, 15);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "Header:";
            // 
            // txtBoxHeader
            // 
            this.txtBoxHeader.Location = new System.Drawing.Point(88, 52);
            this.txtBoxHeader.Name = "txtBoxHeader";
            this.txtBoxHeader.Size = new System.Drawing.Size(100, 21);
            this.txtBoxHeader.TabIndex = 3;
            // 
            // lblTerminal
            // 
            this.lblTerminal.AutoSize = true;
            this.lblTerminal.Location = new System.Drawing.Point(6, 85);
            this.lblTerminal.Name = "lblTerminal";
            this.lblTerminal.Size = new System.Drawing.Size(60, 15);
            this.lblTerminal.TabIndex = 4;
            this.lblTerminal.Text = "Terminal:";
            // 
            // txtBoxTerminal
            // 
            this.txtBoxTerminal.Location = new System.Drawing.Point(88, 82);
            this.txtBoxTerminal.Name = "txtBoxTerminal";
            this.txtBoxTerminal.Size = new System.Drawing.Size(100, 21);
            this.txtBoxTerminal.TabIndex = 5;
            // 
            // lblMSB
            // 
            this.lblMSB.AutoSize = true;
            this.lblMSB.Location = new System.Drawing.Point(6, 115);
            this.lblMSB.Name = "lblMSB";
            this.lblMSB.Size = new System.Drawing.Size(70, 15);
            this.lblMSB.TabIndex = 6;
            this.lblMSB.Text = "First byte:";
            // 
            // cboMSB
            // 
            this.cboMSB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMSB.Items.AddRange(new object[] {
            "MSB",
            "LSB"});
            this.cboMSB.Location = new System.Drawing.Point(88, 112);
            this.cboMSB.Name = "cboMSB";
            this.cboMSB.Size = new System.Drawing.Size(100, 21);
            this.cboMSB.TabIndex = 7;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(124, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(205, 200);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmParse
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 235);
            this.ControlBox = false;
            this.Controls.Add(this.lblModel);
            this.Controls.Add(this.cboModel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmParse";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Format Display String";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmParse_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
