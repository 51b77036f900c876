namespace TALLEVIO
{
    partial class FormLicenseAgreement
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
            this.lblQuestion = new System.Windows.Forms.Label();
            this.txtLicenseAgreement = new System.Windows.Forms.TextBox();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnDecline = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblQuestion
            // 
            this.lblQuestion.Location = new System.Drawing.Point(12, 12);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new System.Drawing.Size(536, 44);
            this.lblQuestion.TabIndex = 0;
            // 
            // txtLicenseAgreement
            // 
            this.txtLicenseAgreement.Location = new System.Drawing.Point(12, 60);
            this.txtLicenseAgreement.Multiline = true;
            this.txtLicenseAgreement.Name = "txtLicenseAgreement";
            this.txtLicenseAgreement.ReadOnly = true;
            this.txtLicenseAgreement.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLicenseAgreement.Size = new System.Drawing.Size(536, 260);
            this.txtLicenseAgreement.TabIndex = 1;
            // 
            // btnAccept
            // 
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.Location = new System.Drawing.Point(328, 332);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(106, 32);
            this.btnAccept.TabIndex = 2;
            this.btnAccept.Text = "Accept";
            this.btnAccept.UseVisualStyleBackColor = true;
            // 
            // btnDecline
            // 
            this.btnDecline.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDecline.Location = new System.Drawing.Point(442, 332);
            this.btnDecline.Name = "btnDecline";
            this.btnDecline.Size = new System.Drawing.Size(106, 32);
            this.btnDecline.TabIndex = 3;
            this.btnDecline.Text = "Decline";
            this.btnDecline.UseVisualStyleBackColor = true;
            // 
            // FormLicenseAgreement
            // 
            this.AcceptButton = this.btnAccept;
            this.CancelButton = this.btnDecline;
            this.ClientSize = new System.Drawing.Size(560, 376);
            this.Controls.Add(this.btnDecline);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.txtLicenseAgreement);
            this.Controls.Add(this.lblQuestion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLicenseAgreement";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "License Agreement";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label lblQuestion;
        internal System.Windows.Forms.TextBox txtLicenseAgreement;
        internal System.Windows.Forms.Button btnAccept;
        internal System.Windows.Forms.Button btnDecline;
    }
}
