namespace SelleTor.CloudCatcher
{
    partial class EncryptionErrorBox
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
            this.picBoxBackground = new System.Windows.Forms.PictureBox();
            this.btnOk = new Selletor.CloudBackup.Common.ImageButton();
            this.lblConfirmation = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackground)).BeginInit();
            this.picBoxBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // picBoxBackground
            // 
            this.picBoxBackground.BackColor = System.Drawing.Color.Transparent;
            this.picBoxBackground.Controls.Add(this.btnOk);
            this.picBoxBackground.Controls.Add(this.lblConfirmation);
            this.picBoxBackground.Image = global::SelleTor.CloudCatcher.Properties.Resources.DeviceViewerPane_LockModeConfirm_Background;
            this.picBoxBackground.Location = new System.Drawing.Point(4, 2);
            this.picBoxBackground.Name = "picBoxBackground";
            this.picBoxBackground.Size = new System.Drawing.Size(456, 157);
            this.picBoxBackground.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBoxBackground.TabIndex = 0;
            this.picBoxBackground.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DownImage = null;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.HoverImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton_Hover;
            this.btnOk.Image = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton;
            this.btnOk.Location = new System.Drawing.Point(180, 86);
            this.btnOk.Name = "btnOk";
            this.btnOk.NormalImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton;
            this.btnOk.Size = new System.Drawing.Size(97, 30);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblConfirmation
            // 
            this.lblConfirmation.BackColor = System.Drawing.Color.Transparent;
            this.lblConfirmation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfirmation.Location = new System.Drawing.Point(35, 25);
            this.lblConfirmation.Name = "lblConfirmation";
            this.lblConfirmation.Size = new System.Drawing.Size(376, 52);
            this.lblConfirmation.TabIndex = 5;
            this.lblConfirmation.Text = "Cloud Catcher™ application version is incompatible with the backed-up content on the device, please delete Cloud Catcher folder on the device and re-backup again.";
            // 
            // EncryptionErrorBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.ClientSize = new System.Drawing.Size(469, 173);
            this.Controls.Add(this.picBoxBackground);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LockModeConfirmationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LockModeConfirmationForm";
            this.TransparencyKey = System.Drawing.Color.FromArgb(127, 127, 127);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackground)).EndInit();
            this.picBoxBackground.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox picBoxBackground;
        private System.Windows.Forms.Label lblConfirmation;
        private Selletor.CloudBackup.Common.ImageButton btnOk;
    }
}
