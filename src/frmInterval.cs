/*
 * Edits one of two minute values in the CheckInterval table, picked by ChkIntervalFlag, which the
 * caller must set before showing the form. Load fills the spinner from that column, and OK writes
 * the value back and copies it into Interval or ThresholdValue for the caller to read.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ObtaVan
{
    public class frmInterval : Form
    {
        //true: Connection Check Interval (Interval_Value); false: Event Threshold (Threshold_Value)
        public bool ChkIntervalFlag = true;
        /// <summary>
        /// After OK only the field matching ChkIntervalFlag is set; the other keeps its earlier
        /// value.
        /// </summary>
        public int Interval;
        public int ThresholdValue;
        private SettingsDataAccess renvitecInterval = new SettingsDataAccess();

        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.NumericUpDown numMinutes;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.IContainer components = null;

        public frmInterval()
        {
            InitializeComponent();
        }

        private string ColumnName
        {
            // Load and save both use this name, so they always touch the same column.
            get { return ChkIntervalFlag ? "Interval_Value" : "Threshold_Value"; }
        }

        private void frmInterval_Load(object sender, EventArgs e)
        {
            this.Text = ChkIntervalFlag ? "Connection Check Interval" : "Event Threshold";
            lblInterval.Text = ChkIntervalFlag ? "Check the connections every" : "Run a scheduled event within";
            try
            {
                DataSet dsInterval = renvitecInterval.Select("Select * from CheckInterval", "CheckInterval");
                // With several rows the last one's value is shown; a stored value outside the
                // spinner's 1 to 1440 range makes the Value setter throw, which lands in the
                // catch.
                foreach (DataRow dRow in dsInterval.Tables[0].Rows)
                    numMinutes.Value = Convert.ToDecimal(dRow[ColumnName]);
            }
            catch (Exception)
            {
                if (!Global.DbFileErrorFlag)
                    MessageBox.Show("Error reading interval", "DataBase File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Save the minutes and hand them back to the caller
        private void btnOK_Click(object sender, EventArgs e)
        {
            int minutes = (int)numMinutes.Value;
            // With no Where clause every CheckInterval row gets the value; for example, 30 in
            // interval mode builds Set Interval_Value = 30.
            renvitecInterval.Update("Update CheckInterval Set " + ColumnName + " = " + minutes);
            if (ChkIntervalFlag)
                Interval = minutes;
            else
                ThresholdValue = minutes;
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
            this.lblInterval = new System.Windows.Forms.Label();
            this.numMinutes = new System.Windows.Forms.NumericUpDown();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numMinutes)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(12, 22);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(150, 15);
            this.lblInterval.TabIndex = 0;
            // 
            // numMinutes
            // 
            this.numMinutes.Location = new System.Drawing.Point(170, 20);
            this.numMinutes.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            this.numMinutes.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMinutes.Name = "numMinutes";
            this.numMinutes.Size = new System.Drawing.Size(60, 21);
            this.numMinutes.TabIndex = 1;
            this.numMinutes.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // lblMinutes
            // 
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Location = new System.Drawing.Point(236, 22);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(50, 15);
            this.lblMinutes.TabIndex = 2;
            this.lblMinutes.Text = "minutes";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(130, 60);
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
            this.btnCancel.Location = new System.Drawing.Point(215, 60);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmInterval
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(302, 95);
            this.ControlBox = false;
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.numMinutes);
            this.Controls.Add(this.lblMinutes);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmInterval";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmInterval_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numMinutes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
