namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Lock Mode Password form layout.
    /// </summary>
    public partial class LockModePasswordForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlbase;
        private Selletor.CloudBackup.Common.ImageButton btnOk;
        private System.Windows.Forms.LinkLabel lnkNoBackup;
        private Selletor.CloudBackup.Common.CustomTextBox txtPassword;
        private System.Windows.Forms.Label lblEnterPassword;
        private System.Windows.Forms.PictureBox pictBoxTop;
        private Selletor.CloudBackup.Common.ImageButton pictBoxClose;
        private System.Windows.Forms.Panel pnlError;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictBoxLogo;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlbase = new System.Windows.Forms.Panel();
            this.pictBoxLogo = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlError = new System.Windows.Forms.Panel();
            this.lblError = new System.Windows.Forms.Label();
            this.btnOk = new Selletor.CloudBackup.Common.ImageButton();
            this.lnkNoBackup = new System.Windows.Forms.LinkLabel();
            this.txtPassword = new Selletor.CloudBackup.Common.CustomTextBox();
            this.lblEnterPassword = new System.Windows.Forms.Label();
            this.pictBoxTop = new System.Windows.Forms.PictureBox();
            this.pictBoxClose = new Selletor.CloudBackup.Common.ImageButton();
            this.pnlbase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlError.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxTop)).BeginInit();
            this.pictBoxTop.SuspendLayout();
            this.SuspendLayout();

            // pnlbase
            this.pnlbase.Controls.Add(this.pictBoxLogo);
            this.pnlbase.Controls.Add(this.pictureBox8);
            this.pnlbase.Controls.Add(this.pictureBox7);
            this.pnlbase.Controls.Add(this.pictureBox6);
            this.pnlbase.Controls.Add(this.pictureBox5);
            this.pnlbase.Controls.Add(this.pictureBox4);
            this.pnlbase.Controls.Add(this.pictureBox3);
            this.pnlbase.Controls.Add(this.pictureBox2);
            this.pnlbase.Controls.Add(this.pictureBox1);
            this.pnlbase.Controls.Add(this.pnlError);
            this.pnlbase.Controls.Add(this.btnOk);
            this.pnlbase.Controls.Add(this.lnkNoBackup);
            this.pnlbase.Controls.Add(this.txtPassword);
            this.pnlbase.Controls.Add(this.lblEnterPassword);
            this.pnlbase.Controls.Add(this.pictBoxTop);
            this.pnlbase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlbase.Location = new System.Drawing.Point(0, 0);
            this.pnlbase.Name = "pnlbase";
            this.pnlbase.Size = new System.Drawing.Size(418, 380);
            this.pnlbase.TabIndex = 0;

            // pictBoxLogo
            this.pictBoxLogo.BackColor = System.Drawing.Color.DarkRed;
            this.pictBoxLogo.BackgroundImage = Properties.Resources.TopPane_SelleTorLogo;
            this.pictBoxLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictBoxLogo.Location = new System.Drawing.Point(16, 15);
            this.pictBoxLogo.Name = "pictBoxLogo";
            this.pictBoxLogo.Size = new System.Drawing.Size(203, 23);
            this.pictBoxLogo.TabIndex = 100;
            this.pictBoxLogo.TabStop = false;

            // pictureBox8
            this.pictureBox8.Image = Properties.Resources.MainForm_MainBckgrnd_TL;
            this.pictureBox8.Location = new System.Drawing.Point(-11, -11);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(24, 24);
            this.pictureBox8.TabIndex = 99;
            this.pictureBox8.TabStop = false;

            // pictureBox7
            this.pictureBox7.Image = Properties.Resources.MainForm_MainBckgrnd_TR;
            this.pictureBox7.Location = new System.Drawing.Point(403, -11);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(16, 23);
            this.pictureBox7.TabIndex = 98;
            this.pictureBox7.TabStop = false;

            // pictureBox6
            this.pictureBox6.Image = Properties.Resources.MainForm_MainBckgrnd_OL;
            this.pictureBox6.Location = new System.Drawing.Point(-11, 365);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(24, 21);
            this.pictureBox6.TabIndex = 97;
            this.pictureBox6.TabStop = false;

            // pictureBox5
            this.pictureBox5.Image = Properties.Resources.MainForm_MainBckgrnd_OR;
            this.pictureBox5.Location = new System.Drawing.Point(403, 365);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(15, 21);
            this.pictureBox5.TabIndex = 96;
            this.pictureBox5.TabStop = false;

            // pictureBox4
            this.pictureBox4.BackgroundImage = Properties.Resources.MainForm_MainBckgrnd_TC;
            this.pictureBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox4.Location = new System.Drawing.Point(1, -7);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(408, 16);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 95;
            this.pictureBox4.TabStop = false;

            // pictureBox3
            this.pictureBox3.BackgroundImage = Properties.Resources.MainForm_MainBckgrnd_LC;
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox3.Location = new System.Drawing.Point(-8, 5);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(18, 369);
            this.pictureBox3.TabIndex = 94;
            this.pictureBox3.TabStop = false;

            // pictureBox2
            this.pictureBox2.BackgroundImage = Properties.Resources.MainForm_MainBckgrnd_OC;
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox2.Location = new System.Drawing.Point(8, 369);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(399, 16);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 93;
            this.pictureBox2.TabStop = false;

            // pictureBox1
            this.pictureBox1.BackgroundImage = Properties.Resources.MainForm_MainBckgrnd_RC;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(409, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(10, 370);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 92;
            this.pictureBox1.TabStop = false;

            // pnlError
            this.pnlError.BackgroundImage = Properties.Resources.InvalidUsrPasswordError;
            this.pnlError.Controls.Add(this.lblError);
            this.pnlError.Location = new System.Drawing.Point(16, 337);
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(387, 26);
            this.pnlError.TabIndex = 91;
            this.pnlError.Visible = false;

            // lblError
            this.lblError.BackColor = System.Drawing.Color.Transparent;
            this.lblError.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError.ForeColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lblError.Location = new System.Drawing.Point(3, 4);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(378, 18);
            this.lblError.TabIndex = 88;
            this.lblError.Text = "Wrong password, please try again";
            this.lblError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // btnOk
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOk.DownImage = null;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.HoverImage = Properties.Resources.RoundButton_Hover;
            this.btnOk.Image = Properties.Resources.RoundButton;
            this.btnOk.Location = new System.Drawing.Point(289, 250);
            this.btnOk.Name = "btnOk";
            this.btnOk.NormalImage = Properties.Resources.RoundButton;
            this.btnOk.Size = new System.Drawing.Size(93, 29);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.LblOk_Click);

            // lnkNoBackup
            this.lnkNoBackup.ActiveLinkColor = System.Drawing.Color.FromArgb(145, 13, 17);
            this.lnkNoBackup.AutoSize = true;
            this.lnkNoBackup.DisabledLinkColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.lnkNoBackup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkNoBackup.ForeColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lnkNoBackup.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkNoBackup.LinkColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lnkNoBackup.Location = new System.Drawing.Point(247, 301);
            this.lnkNoBackup.Name = "lnkNoBackup";
            this.lnkNoBackup.Size = new System.Drawing.Size(146, 14);
            this.lnkNoBackup.TabIndex = 2;
            this.lnkNoBackup.TabStop = true;
            this.lnkNoBackup.Text = "Don't backup at this time";
            this.lnkNoBackup.VisitedLinkColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lnkNoBackup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkNoBackup_LinkClicked);

            // txtPassword
            this.txtPassword.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.txtPassword.IsPassword = true;
            this.txtPassword.IsReadOnly = false;
            this.txtPassword.Location = new System.Drawing.Point(44, 250);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(235, 28);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.WatermarkText = null;
            this.txtPassword.TextBox_TextChanged += new Selletor.CloudBackup.Common.CustomTextBox.CustomTextBox_TextChanged(this.TxtPassword_TextChanged);

            // lblEnterPassword
            this.lblEnterPassword.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnterPassword.Location = new System.Drawing.Point(20, 198);
            this.lblEnterPassword.Name = "lblEnterPassword";
            this.lblEnterPassword.Size = new System.Drawing.Size(373, 49);
            this.lblEnterPassword.TabIndex = 87;
            this.lblEnterPassword.Text = "Please enter the password for your Cloud Catcher™ drive:";

            // pictBoxTop
            this.pictBoxTop.Controls.Add(this.pictBoxClose);
            this.pictBoxTop.Image = Properties.Resources.LockModePasswordForm_TopImage;
            this.pictBoxTop.Location = new System.Drawing.Point(11, 11);
            this.pictBoxTop.Name = "pictBoxTop";
            this.pictBoxTop.Size = new System.Drawing.Size(394, 184);
            this.pictBoxTop.TabIndex = 86;
            this.pictBoxTop.TabStop = false;

            // pictBoxClose
            this.pictBoxClose.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxClose.DownImage = null;
            this.pictBoxClose.FlatAppearance.BorderSize = 0;
            this.pictBoxClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pictBoxClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pictBoxClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pictBoxClose.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pictBoxClose.HoverImage = Properties.Resources.TopPane_CloseButton_M;
            this.pictBoxClose.Image = Properties.Resources.TopPane_CloseButton;
            this.pictBoxClose.Location = new System.Drawing.Point(361, 6);
            this.pictBoxClose.Name = "pictBoxClose";
            this.pictBoxClose.NormalImage = Properties.Resources.TopPane_CloseButton;
            this.pictBoxClose.Size = new System.Drawing.Size(21, 16);
            this.pictBoxClose.TabIndex = 91;
            this.pictBoxClose.TabStop = false;
            this.pictBoxClose.UseVisualStyleBackColor = false;
            this.pictBoxClose.Click += new System.EventHandler(this.PictBoxClose_Click);

            // LockModePasswordForm
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(418, 380);
            this.Controls.Add(this.pnlbase);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LockModePasswordForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultLocation;
            this.Text = "LockModePasswordForm";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LockModePasswordForm_Paint);
            this.Shown += new System.EventHandler(this.LockModePasswordForm_Shown);
            this.pnlbase.ResumeLayout(false);
            this.pnlbase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlError.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxTop)).EndInit();
            this.pictBoxTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
