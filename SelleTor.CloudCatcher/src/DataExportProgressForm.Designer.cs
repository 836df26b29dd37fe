namespace SelleTor.CloudCatcher
{
    partial class DataExportProgressForm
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
            this.pictBoxBackground = new System.Windows.Forms.PictureBox();
            this.lnkCancel = new System.Windows.Forms.LinkLabel();
            this.lblProgressInfo = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pictBoxProgressBar = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxBackground)).BeginInit();
            this.pictBoxBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxProgressBar)).BeginInit();
            this.SuspendLayout();
            // 
            // pictBoxBackground
            // 
            this.pictBoxBackground.BackColor = System.Drawing.Color.White;
            this.pictBoxBackground.Controls.Add(this.lnkCancel);
            this.pictBoxBackground.Controls.Add(this.lblProgressInfo);
            this.pictBoxBackground.Controls.Add(this.lblInfo);
            this.pictBoxBackground.Controls.Add(this.pictBoxProgressBar);
            this.pictBoxBackground.Image = global::SelleTor.CloudCatcher.Properties.Resources.DataExport_Progress_Background;
            this.pictBoxBackground.Location = new System.Drawing.Point(-4, -4);
            this.pictBoxBackground.Name = "pictBoxBackground";
            this.pictBoxBackground.Size = new System.Drawing.Size(315, 130);
            this.pictBoxBackground.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictBoxBackground.TabIndex = 0;
            this.pictBoxBackground.TabStop = false;
            // 
            // lnkCancel
            // 
            this.lnkCancel.ActiveLinkColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lnkCancel.BackColor = System.Drawing.Color.Transparent;
            this.lnkCancel.DisabledLinkColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.lnkCancel.ForeColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lnkCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkCancel.LinkColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lnkCancel.Location = new System.Drawing.Point(16, 94);
            this.lnkCancel.Name = "lnkCancel";
            this.lnkCancel.Size = new System.Drawing.Size(278, 17);
            this.lnkCancel.TabIndex = 4;
            this.lnkCancel.TabStop = true;
            this.lnkCancel.Text = "Cancel";
            this.lnkCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkCancel.VisitedLinkColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lnkCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCancel_LinkClicked);
            // 
            // lblProgressInfo
            // 
            this.lblProgressInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblProgressInfo.Location = new System.Drawing.Point(8, 67);
            this.lblProgressInfo.Name = "lblProgressInfo";
            this.lblProgressInfo.Size = new System.Drawing.Size(293, 16);
            this.lblProgressInfo.TabIndex = 3;
            this.lblProgressInfo.Text = "23 of 32 files (23MB of 40MB) done";
            this.lblProgressInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(9, 47);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(292, 14);
            this.lblInfo.TabIndex = 2;
            this.lblInfo.Text = "Exporting YouTube files";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictBoxProgressBar
            // 
            this.pictBoxProgressBar.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxProgressBar.Image = global::SelleTor.CloudCatcher.Properties.Resources.DataExport_Progress;
            this.pictBoxProgressBar.Location = new System.Drawing.Point(112, 18);
            this.pictBoxProgressBar.Name = "pictBoxProgressBar";
            this.pictBoxProgressBar.Size = new System.Drawing.Size(87, 22);
            this.pictBoxProgressBar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictBoxProgressBar.TabIndex = 1;
            this.pictBoxProgressBar.TabStop = false;
            // 
            // DataExportProgressForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.SeaGreen;
            this.ClientSize = new System.Drawing.Size(302, 119);
            this.Controls.Add(this.pictBoxBackground);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DataExportProgressForm";
            this.ShowInTaskbar = false;
            this.Text = "DataExportProgressForm";
            this.TransparencyKey = System.Drawing.Color.SeaGreen;
            this.Load += new System.EventHandler(this.DataExportProgressForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DataExportProgressForm_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxBackground)).EndInit();
            this.pictBoxBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxProgressBar)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox pictBoxBackground;
        private System.Windows.Forms.PictureBox pictBoxProgressBar;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblProgressInfo;
        private System.Windows.Forms.LinkLabel lnkCancel;
    }
}
