namespace TALLEVIO
{
	partial class FormFirmwareUpdate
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFirmwareUpdate));
      this.btnClose = new System.Windows.Forms.Button();
      this.StatusStrip1 = new System.Windows.Forms.StatusStrip();
      this.ToolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
      this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.btnDownloadDataFromWeb = new System.Windows.Forms.Button();
      this.lblTitle = new System.Windows.Forms.Label();
      this.btnInstructionManual = new System.Windows.Forms.Button();
      this.btnDcManual = new System.Windows.Forms.Button();
      this.lblFor = new System.Windows.Forms.Label();
      this.btnA = new System.Windows.Forms.Button();
      this.StatusStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnClose
      // 
      this.btnClose.Font = new System.Drawing.Font("Microsoft YaHei UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnClose.Location = new System.Drawing.Point(120, 324);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(252, 56);
      this.btnClose.TabIndex = 3;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // StatusStrip1
      // 
      this.StatusStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
      this.StatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripStatusLabel1});
      this.StatusStrip1.Location = new System.Drawing.Point(0, 407);
      this.StatusStrip1.Name = "StatusStrip1";
      this.StatusStrip1.Size = new System.Drawing.Size(500, 22);
      this.StatusStrip1.TabIndex = 41;
      this.StatusStrip1.Text = "StatusStrip1";
      // 
      // ToolStripStatusLabel1
      // 
      this.ToolStripStatusLabel1.Name = "ToolStripStatusLabel1";
      this.ToolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
      // 
      // btnDownloadDataFromWeb
      // 
      this.btnDownloadDataFromWeb.Font = new System.Drawing.Font("Microsoft YaHei UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnDownloadDataFromWeb.Location = new System.Drawing.Point(120, 260);
      this.btnDownloadDataFromWeb.Name = "btnDownloadDataFromWeb";
      this.btnDownloadDataFromWeb.Size = new System.Drawing.Size(252, 56);
      this.btnDownloadDataFromWeb.TabIndex = 2;
      this.btnDownloadDataFromWeb.Text = "Download and Install the DataConnection";
      this.btnDownloadDataFromWeb.UseVisualStyleBackColor = true;
      // 
      // lblTitle
      // 
      this.lblTitle.BackColor = System.Drawing.Color.Transparent;
      this.lblTitle.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.lblTitle.Location = new System.Drawing.Point(16, 36);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(472, 48);
      this.lblTitle.TabIndex = 37;
      this.lblTitle.Text = "Utility Software";
      this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnInstructionManual
      // 
      this.btnInstructionManual.Font = new System.Drawing.Font("Microsoft YaHei UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnInstructionManual.Location = new System.Drawing.Point(120, 132);
      this.btnInstructionManual.Name = "btnInstructionManual";
      this.btnInstructionManual.Size = new System.Drawing.Size(252, 56);
      this.btnInstructionManual.TabIndex = 0;
      this.btnInstructionManual.Text = "Instruction Manual (PDF)";
      this.btnInstructionManual.UseVisualStyleBackColor = true;
      // 
      // btnDcManual
      // 
      this.btnDcManual.Font = new System.Drawing.Font("Microsoft YaHei UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnDcManual.Location = new System.Drawing.Point(120, 196);
      this.btnDcManual.Name = "btnDcManual";
      this.btnDcManual.Size = new System.Drawing.Size(252, 56);
      this.btnDcManual.TabIndex = 1;
      this.btnDcManual.Text = "DataConnection Software Manual (PDF)";
      this.btnDcManual.UseVisualStyleBackColor = true;
      // 
      // lblFor
      // 
      this.lblFor.BackColor = System.Drawing.Color.Transparent;
      this.lblFor.Font = new System.Drawing.Font("Meiryo UI", 15.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.lblFor.Location = new System.Drawing.Point(12, 94);
      this.lblFor.Name = "lblFor";
      this.lblFor.Size = new System.Drawing.Size(472, 26);
      this.lblFor.TabIndex = 37;
      this.lblFor.Text = "for Series";
      this.lblFor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnA
      // 
      this.btnA.Location = new System.Drawing.Point(380, 332);
      this.btnA.Name = "btnA";
      this.btnA.Size = new System.Drawing.Size(112, 36);
      this.btnA.TabIndex = 42;
      this.btnA.Text = "btnA";
      this.btnA.UseVisualStyleBackColor = true;
      this.btnA.Visible = false;
      // 
      // FormFirmwareUpdate
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.PaleTurquoise;
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.ClientSize = new System.Drawing.Size(500, 429);
      this.Controls.Add(this.btnA);
      this.Controls.Add(this.btnDcManual);
      this.Controls.Add(this.btnInstructionManual);
      this.Controls.Add(this.btnDownloadDataFromWeb);
      this.Controls.Add(this.StatusStrip1);
      this.Controls.Add(this.lblFor);
      this.Controls.Add(this.lblTitle);
      this.Controls.Add(this.btnClose);
      this.DoubleBuffered = true;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "FormFirmwareUpdate";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Splicer Utility App";
      this.Load += new System.EventHandler(this.FormFirmwareUpdate_Load);
      this.StatusStrip1.ResumeLayout(false);
      this.StatusStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    internal System.Windows.Forms.Button btnClose;
    internal System.Windows.Forms.StatusStrip StatusStrip1;
    internal System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabel1;
    internal System.Windows.Forms.OpenFileDialog OpenFileDialog1;
    internal System.Windows.Forms.Button btnDownloadDataFromWeb;
    internal System.Windows.Forms.Label lblTitle;
    internal System.Windows.Forms.Button btnInstructionManual;
    internal System.Windows.Forms.Button btnDcManual;
    internal System.Windows.Forms.Label lblFor;
    private System.Windows.Forms.Button btnA;
  }
}
