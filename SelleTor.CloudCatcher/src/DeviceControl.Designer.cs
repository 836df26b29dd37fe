namespace SelleTor.CloudCatcher
{
    partial class DeviceControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picBoxDeviceImage = new System.Windows.Forms.PictureBox();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.lblDeviceLetter = new System.Windows.Forms.Label();
            this.lblDeviceCapacity = new System.Windows.Forms.Label();
            this.lblDeviceBackup = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDeviceImage)).BeginInit();
            this.SuspendLayout();
            // 
            // picBoxDeviceImage
            // 
            this.picBoxDeviceImage.BackColor = System.Drawing.Color.Transparent;
            this.picBoxDeviceImage.Image = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_DeviceIcon;
            this.picBoxDeviceImage.Location = new System.Drawing.Point(13, 3);
            this.picBoxDeviceImage.Name = "picBoxDeviceImage";
            this.picBoxDeviceImage.Size = new System.Drawing.Size(13, 27);
            this.picBoxDeviceImage.TabIndex = 0;
            this.picBoxDeviceImage.TabStop = false;
            this.picBoxDeviceImage.Click += new System.EventHandler(this.lblDeviceControl_Click);
            // 
            // lblDeviceName
            // 
            this.lblDeviceName.AutoSize = true;
            this.lblDeviceName.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceName.Location = new System.Drawing.Point(41, 9);
            this.lblDeviceName.Name = "lblDeviceName";
            this.lblDeviceName.Size = new System.Drawing.Size(95, 18);
            this.lblDeviceName.TabIndex = 9;
            this.lblDeviceName.Text = "Device Name";
            this.lblDeviceName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDeviceName.Click += new System.EventHandler(this.lblDeviceControl_Click);
            // 
            // lblDeviceLetter
            // 
            this.lblDeviceLetter.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceLetter.Location = new System.Drawing.Point(164, 8);
            this.lblDeviceLetter.Name = "lblDeviceLetter";
            this.lblDeviceLetter.Size = new System.Drawing.Size(38, 17);
            this.lblDeviceLetter.TabIndex = 10;
            this.lblDeviceLetter.Text = "(F:)";
            this.lblDeviceLetter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDeviceLetter.Click += new System.EventHandler(this.lblDeviceControl_Click);
            // 
            // lblDeviceCapacity
            // 
            this.lblDeviceCapacity.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceCapacity.Location = new System.Drawing.Point(264, 8);
            this.lblDeviceCapacity.Name = "lblDeviceCapacity";
            this.lblDeviceCapacity.Size = new System.Drawing.Size(55, 17);
            this.lblDeviceCapacity.TabIndex = 11;
            this.lblDeviceCapacity.Text = "32GB";
            this.lblDeviceCapacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDeviceCapacity.Click += new System.EventHandler(this.lblDeviceControl_Click);
            // 
            // lblDeviceBackup
            // 
            this.lblDeviceBackup.AutoSize = true;
            this.lblDeviceBackup.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceBackup.Location = new System.Drawing.Point(395, 6);
            this.lblDeviceBackup.Name = "lblDeviceBackup";
            this.lblDeviceBackup.Size = new System.Drawing.Size(178, 18);
            this.lblDeviceBackup.TabIndex = 12;
            this.lblDeviceBackup.Text = "Note: Cloud Backup exists";
            this.lblDeviceBackup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDeviceBackup.Click += new System.EventHandler(this.lblDeviceControl_Click);
            // 
            // DeviceControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.DeviceViewer_Device_Normal;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.lblDeviceBackup);
            this.Controls.Add(this.lblDeviceCapacity);
            this.Controls.Add(this.lblDeviceLetter);
            this.Controls.Add(this.lblDeviceName);
            this.Controls.Add(this.picBoxDeviceImage);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Name = "DeviceControl";
            this.Size = new System.Drawing.Size(584, 32);
            this.MouseLeave += new System.EventHandler(this.DeviceControl_MouseLeave);
            this.Click += new System.EventHandler(this.lblDeviceControl_Click);
            this.MouseHover += new System.EventHandler(this.DeviceControl_MouseHover);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDeviceImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picBoxDeviceImage;
        private System.Windows.Forms.Label lblDeviceName;
        private System.Windows.Forms.Label lblDeviceLetter;
        private System.Windows.Forms.Label lblDeviceCapacity;
        private System.Windows.Forms.Label lblDeviceBackup;
    }
}
