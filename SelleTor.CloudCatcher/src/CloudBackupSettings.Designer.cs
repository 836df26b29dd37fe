namespace SelleTor.CloudCatcher
{
    partial class CloudBackupSettings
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlSettingBackground_Center = new System.Windows.Forms.Panel();
            this.lstBoxFrequency = new System.Windows.Forms.ListBox();
            this.lnkUpdateNow = new System.Windows.Forms.LinkLabel();
            this.pnlError = new System.Windows.Forms.Panel();
            this.lblPasswordError = new System.Windows.Forms.Label();
            this.pnlDataProtection = new System.Windows.Forms.Panel();
            this.lblImportant = new System.Windows.Forms.Label();
            this.lblImportant_2 = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.pnlPassword = new System.Windows.Forms.Panel();
            this.pnlTxtBox_CurrentPassword_Right = new System.Windows.Forms.Panel();
            this.pnlTxtBox_CurrentPassword_Center = new System.Windows.Forms.Panel();
            this.txtBoxCurrPassword = new System.Windows.Forms.TextBox();
            this.pnlTxtBox_CurrentPassword_Left = new System.Windows.Forms.Panel();
            this.pnlTxtBox_ReEnterPassword_Right = new System.Windows.Forms.Panel();
            this.pnlTxtBox_ReEnterPassword_Center = new System.Windows.Forms.Panel();
            this.txtBoxReEnterPassword = new System.Windows.Forms.TextBox();
            this.pnlTxtBox_ReEnterPassword_Left = new System.Windows.Forms.Panel();
            this.pnlTxtBox_EnterPassword_Right = new System.Windows.Forms.Panel();
            this.pnlTxtBox_EnterPassword_Center = new System.Windows.Forms.Panel();
            this.txtBoxEnterPassword = new System.Windows.Forms.TextBox();
            this.pnlTxtBox_EnterPassword_Left = new System.Windows.Forms.Panel();
            this.pnlLockIcon = new System.Windows.Forms.Panel();
            this.pnlChangePasswordIcon = new System.Windows.Forms.Panel();
            this.lblChangePassword = new System.Windows.Forms.Label();
            this.lblDataProtection = new System.Windows.Forms.Label();
            this.pnlTime = new System.Windows.Forms.Panel();
            this.lstBoxTime = new System.Windows.Forms.ListBox();
            this.pnlTxtBoxTimeRight = new System.Windows.Forms.Panel();
            this.pnlTxtBoxTimeCenter = new System.Windows.Forms.Panel();
            this.pictBoxDropDownTime = new System.Windows.Forms.PictureBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.pnlTxtBoxTimeLeft = new System.Windows.Forms.Panel();
            this.lblAt = new System.Windows.Forms.Label();
            this.pnlDay = new System.Windows.Forms.Panel();
            this.lstBoxDay = new System.Windows.Forms.ListBox();
            this.pnlTxtBoxDayLeft = new System.Windows.Forms.Panel();
            this.pnlTxtBoxDayRight = new System.Windows.Forms.Panel();
            this.pnlTxtBoxDayCenter = new System.Windows.Forms.Panel();
            this.lblDay = new System.Windows.Forms.Label();
            this.pictBoxDropDownDay = new System.Windows.Forms.PictureBox();
            this.lblOn = new System.Windows.Forms.Label();
            this.linkCancel = new System.Windows.Forms.LinkLabel();
            this.picBtnDone = new Selletor.CloudBackup.Common.ImageButton();
            this.pnlTxtBoxFrequencyRight = new System.Windows.Forms.Panel();
            this.lblLaunchAtStartup = new System.Windows.Forms.Label();
            this.pnlChkBoxLaunchAtStartup = new System.Windows.Forms.Panel();
            this.lblUpdateAvailable = new System.Windows.Forms.Label();
            this.lblAutomaticUpdateInstall = new System.Windows.Forms.Label();
            this.pnlChkBoxAutomaticUpdateInstall = new System.Windows.Forms.Panel();
            this.pnlChkBoxYieldBandwidth = new System.Windows.Forms.Panel();
            this.pnlTxtBoxFrequencyCenter = new System.Windows.Forms.Panel();
            this.pictBoxDropDownFrequency = new System.Windows.Forms.PictureBox();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.pnlTxtBoxFrequencyLeft = new System.Windows.Forms.Panel();
            this.lblBackupFrequency = new System.Windows.Forms.Label();
            this.lblScheduleBackup = new System.Windows.Forms.Label();
            this.pnlChkBoxScheduleBackup = new System.Windows.Forms.Panel();
            this.lblYieldBandwidth = new System.Windows.Forms.Label();
            this.pnlSettingBackground_Top = new System.Windows.Forms.Panel();
            this.pbCloseBtn = new Selletor.CloudBackup.Common.ImageButton();
            this.lblCaption = new System.Windows.Forms.Label();
            this.pnlSettingBackground_Bottom = new System.Windows.Forms.Panel();
            this.pnlSettingBackground_Center.SuspendLayout();
            this.pnlError.SuspendLayout();
            this.pnlDataProtection.SuspendLayout();
            this.pnlPassword.SuspendLayout();
            this.pnlTxtBox_CurrentPassword_Center.SuspendLayout();
            this.pnlTxtBox_ReEnterPassword_Center.SuspendLayout();
            this.pnlTxtBox_EnterPassword_Center.SuspendLayout();
            this.pnlTime.SuspendLayout();
            this.pnlTxtBoxTimeCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxDropDownTime)).BeginInit();
            this.pnlDay.SuspendLayout();
            this.pnlTxtBoxDayCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxDropDownDay)).BeginInit();
            this.pnlTxtBoxFrequencyCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxDropDownFrequency)).BeginInit();
            this.pnlSettingBackground_Top.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSettingBackground_Center
            // 
            this.pnlSettingBackground_Center.AutoSize = true;
            this.pnlSettingBackground_Center.BackColor = System.Drawing.Color.Transparent;
            this.pnlSettingBackground_Center.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.BackupScheduling_Background_Center;
            this.pnlSettingBackground_Center.Controls.Add(this.lstBoxFrequency);
            this.pnlSettingBackground_Center.Controls.Add(this.lnkUpdateNow);
            this.pnlSettingBackground_Center.Controls.Add(this.pnlError);
            this.pnlSettingBackground_Center.Controls.Add(this.pnlDataProtection);
            this.pnlSettingBackground_Center.Controls.Add(this.pnlTime);
            this.pnlSettingBackground_Center.Controls.Add(this.pnlDay);
            this.pnlSettingBackground_Center.Controls.Add(this.linkCancel);
            this.pnlSettingBackground_Center.Controls.Add(this.picBtnDone);
            this.pnlSettingBackground_Center.Controls.Add(this.pnlTxtBoxFrequencyRight);
            this.pnlSettingBackground_Center.Controls.Add(this.lblLaunchAtStartup);
            this.pnlSettingBackground_Center.Controls.Add(this.pnlChkBoxLaunchAtStartup);
            this.pnlSettingBackground_Center.Controls.Add(this.lblUpdateAvailable);
            this.pnlSettingBackground_Center.Controls.Add(this.lblAutomaticUpdateInstall);
            this.pnlSettingBackground_Center.Controls.Add(this.pnlChkBoxAutomaticUpdateInstall);
            this.pnlSettingBackground_Center.Controls.Add(this.pnlChkBoxYieldBandwidth);
            this.pnlSettingBackground_Center.Controls.Add(this.pnlTxtBoxFrequencyCenter);
            this.pnlSettingBackground_Center.Controls.Add(this.pnlTxtBoxFrequencyLeft);
            this.pnlSettingBackground_Center.Controls.Add(this.lblBackupFrequency);
            this.pnlSettingBackground_Center.Controls.Add(this.lblScheduleBackup);
            this.pnlSettingBackground_Center.Controls.Add(this.pnlChkBoxScheduleBackup);
            this.pnlSettingBackground_Center.Controls.Add(this.lblYieldBandwidth);
            this.pnlSettingBackground_Center.Location = new System.Drawing.Point(4, 36);
            this.pnlSettingBackground_Center.Name = "pnlSettingBackground_Center";
            this.pnlSettingBackground_Center.Size = new System.Drawing.Size(820, 455);
            this.pnlSettingBackground_Center.TabIndex = 0;
            this.pnlSettingBackground_Center.Click += new System.EventHandler(this.pnlSettingBackground_Center_Click);
            // 
            // lstBoxFrequency
            // 
            this.lstBoxFrequency.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lstBoxFrequency.FormattingEnabled = true;
            this.lstBoxFrequency.ItemHeight = 14;
            this.lstBoxFrequency.Location = new System.Drawing.Point(304, 71);
            this.lstBoxFrequency.Name = "lstBoxFrequency";
            this.lstBoxFrequency.Size = new System.Drawing.Size(85, 60);
            this.lstBoxFrequency.TabIndex = 106;
            this.lstBoxFrequency.Visible = false;
            this.lstBoxFrequency.Click += new System.EventHandler(this.lstBoxFrequency_Click);
            // 
            // lnkUpdateNow
            // 
            this.lnkUpdateNow.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.lnkUpdateNow.AutoSize = true;
            this.lnkUpdateNow.BackColor = System.Drawing.Color.Transparent;
            this.lnkUpdateNow.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkUpdateNow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkUpdateNow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkUpdateNow.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkUpdateNow.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkUpdateNow.Location = new System.Drawing.Point(49, 145);
            this.lnkUpdateNow.Name = "lnkUpdateNow";
            this.lnkUpdateNow.Size = new System.Drawing.Size(74, 13);
            this.lnkUpdateNow.TabIndex = 105;
            this.lnkUpdateNow.TabStop = true;
            this.lnkUpdateNow.Text = "Update now";
            this.lnkUpdateNow.Visible = false;
            this.lnkUpdateNow.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkUpdateNow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUpdateNow_LinkClicked);
            // 
            // pnlError
            // 
            this.pnlError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlError.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.InvalidUsrPasswordError;
            this.pnlError.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlError.Controls.Add(this.lblPasswordError);
            this.pnlError.Location = new System.Drawing.Point(23, 371);
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(658, 26);
            this.pnlError.TabIndex = 68;
            this.pnlError.Visible = false;
            // 
            // lblPasswordError
            // 
            this.lblPasswordError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblPasswordError.Location = new System.Drawing.Point(3, 5);
            this.lblPasswordError.Name = "lblPasswordError";
            this.lblPasswordError.Size = new System.Drawing.Size(635, 16);
            this.lblPasswordError.TabIndex = 0;
            this.lblPasswordError.Text = "password is either blank or do not match, please re-enter them";
            this.lblPasswordError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlDataProtection
            // 
            this.pnlDataProtection.AutoSize = true;
            this.pnlDataProtection.Controls.Add(this.lblImportant);
            this.pnlDataProtection.Controls.Add(this.lblImportant_2);
            this.pnlDataProtection.Controls.Add(this.lblNote);
            this.pnlDataProtection.Controls.Add(this.pnlPassword);
            this.pnlDataProtection.Controls.Add(this.pnlLockIcon);
            this.pnlDataProtection.Controls.Add(this.pnlChangePasswordIcon);
            this.pnlDataProtection.Controls.Add(this.lblChangePassword);
            this.pnlDataProtection.Controls.Add(this.lblDataProtection);
            this.pnlDataProtection.Location = new System.Drawing.Point(20, 205);
            this.pnlDataProtection.Name = "pnlDataProtection";
            this.pnlDataProtection.Size = new System.Drawing.Size(661, 135);
            this.pnlDataProtection.TabIndex = 67;
            this.pnlDataProtection.Visible = false;
            this.pnlDataProtection.Click += new System.EventHandler(this.pnlDataProtection_Click);
            // 
            // lblImportant
            // 
            this.lblImportant.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportant.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblImportant.Location = new System.Drawing.Point(3, 74);
            this.lblImportant.Name = "lblImportant";
            this.lblImportant.Size = new System.Drawing.Size(647, 18);
            this.lblImportant.TabIndex = 74;
            this.lblImportant.Text = "Important: Keep your Lock Mode password in a safe and secure place.";
            // 
            // lblImportant_2
            // 
            this.lblImportant_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblImportant_2.Location = new System.Drawing.Point(3, 97);
            this.lblImportant_2.Name = "lblImportant_2";
            this.lblImportant_2.Size = new System.Drawing.Size(646, 38);
            this.lblImportant_2.TabIndex = 73;
            this.lblImportant_2.Text = "The Lock Mode password will not be stored on the device. If you lose or forget this password, you will be unable to access your backed-up data.";
            // 
            // lblNote
            // 
            this.lblNote.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblNote.Location = new System.Drawing.Point(3, 39);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(646, 38);
            this.lblNote.TabIndex = 72;
            this.lblNote.Text = "Your backed-up data is now protected using your Lock Mode password. You will be asked to enter your Lock Mode password each time you access data on your removable storage device.";
            // 
            // pnlPassword
            // 
            this.pnlPassword.Controls.Add(this.pnlTxtBox_CurrentPassword_Right);
            this.pnlPassword.Controls.Add(this.pnlTxtBox_CurrentPassword_Center);
            this.pnlPassword.Controls.Add(this.pnlTxtBox_CurrentPassword_Left);
            this.pnlPassword.Controls.Add(this.pnlTxtBox_ReEnterPassword_Right);
            this.pnlPassword.Controls.Add(this.pnlTxtBox_ReEnterPassword_Center);
            this.pnlPassword.Controls.Add(this.pnlTxtBox_ReEnterPassword_Left);
            this.pnlPassword.Controls.Add(this.pnlTxtBox_EnterPassword_Right);
            this.pnlPassword.Controls.Add(this.pnlTxtBox_EnterPassword_Center);
            this.pnlPassword.Controls.Add(this.pnlTxtBox_EnterPassword_Left);
            this.pnlPassword.Location = new System.Drawing.Point(370, 28);
            this.pnlPassword.Name = "pnlPassword";
            this.pnlPassword.Size = new System.Drawing.Size(253, 96);
            this.pnlPassword.TabIndex = 70;
            this.pnlPassword.Visible = false;
            // 
            // pnlTxtBox_CurrentPassword_Right
            // 
            this.pnlTxtBox_CurrentPassword_Right.AutoSize = true;
            this.pnlTxtBox_CurrentPassword_Right.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBox_CurrentPassword_Right.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Right_Normal;
            this.pnlTxtBox_CurrentPassword_Right.Location = new System.Drawing.Point(244, 5);
            this.pnlTxtBox_CurrentPassword_Right.Name = "pnlTxtBox_CurrentPassword_Right";
            this.pnlTxtBox_CurrentPassword_Right.Size = new System.Drawing.Size(5, 25);
            this.pnlTxtBox_CurrentPassword_Right.TabIndex = 41;
            // 
            // pnlTxtBox_CurrentPassword_Center
            // 
            this.pnlTxtBox_CurrentPassword_Center.AutoSize = true;
            this.pnlTxtBox_CurrentPassword_Center.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBox_CurrentPassword_Center.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Center_Normal;
            this.pnlTxtBox_CurrentPassword_Center.Controls.Add(this.txtBoxCurrPassword);
            this.pnlTxtBox_CurrentPassword_Center.Location = new System.Drawing.Point(43, 5);
            this.pnlTxtBox_CurrentPassword_Center.Name = "pnlTxtBox_CurrentPassword_Center";
            this.pnlTxtBox_CurrentPassword_Center.Size = new System.Drawing.Size(205, 28);
            this.pnlTxtBox_CurrentPassword_Center.TabIndex = 40;
            // 
            // txtBoxCurrPassword
            // 
            this.txtBoxCurrPassword.AcceptsReturn = true;
            this.txtBoxCurrPassword.AcceptsTab = true;
            this.txtBoxCurrPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.txtBoxCurrPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBoxCurrPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            this.txtBoxCurrPassword.Location = new System.Drawing.Point(0, 6);
            this.txtBoxCurrPassword.Name = "txtBoxCurrPassword";
            this.txtBoxCurrPassword.Size = new System.Drawing.Size(200, 15);
            this.txtBoxCurrPassword.TabIndex = 2;
            this.txtBoxCurrPassword.Text = "< Current Password >";
            this.txtBoxCurrPassword.Click += new System.EventHandler(this.txtBoxCurrPassword_Click);
            this.txtBoxCurrPassword.Leave += new System.EventHandler(this.txtBoxCurrPassword_Leave);
            this.txtBoxCurrPassword.Enter += new System.EventHandler(this.txtBoxCurrPassword_Enter);
            // 
            // pnlTxtBox_CurrentPassword_Left
            // 
            this.pnlTxtBox_CurrentPassword_Left.AutoSize = true;
            this.pnlTxtBox_CurrentPassword_Left.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBox_CurrentPassword_Left.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Left_Normal;
            this.pnlTxtBox_CurrentPassword_Left.Location = new System.Drawing.Point(39, 5);
            this.pnlTxtBox_CurrentPassword_Left.Name = "pnlTxtBox_CurrentPassword_Left";
            this.pnlTxtBox_CurrentPassword_Left.Size = new System.Drawing.Size(5, 25);
            this.pnlTxtBox_CurrentPassword_Left.TabIndex = 39;
            // 
            // pnlTxtBox_ReEnterPassword_Right
            // 
            this.pnlTxtBox_ReEnterPassword_Right.AutoSize = true;
            this.pnlTxtBox_ReEnterPassword_Right.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBox_ReEnterPassword_Right.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Right_Normal;
            this.pnlTxtBox_ReEnterPassword_Right.Location = new System.Drawing.Point(244, 67);
            this.pnlTxtBox_ReEnterPassword_Right.Name = "pnlTxtBox_ReEnterPassword_Right";
            this.pnlTxtBox_ReEnterPassword_Right.Size = new System.Drawing.Size(5, 25);
            this.pnlTxtBox_ReEnterPassword_Right.TabIndex = 38;
            // 
            // pnlTxtBox_ReEnterPassword_Center
            // 
            this.pnlTxtBox_ReEnterPassword_Center.AutoSize = true;
            this.pnlTxtBox_ReEnterPassword_Center.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBox_ReEnterPassword_Center.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Center_Normal;
            this.pnlTxtBox_ReEnterPassword_Center.Controls.Add(this.txtBoxReEnterPassword);
            this.pnlTxtBox_ReEnterPassword_Center.Location = new System.Drawing.Point(43, 67);
            this.pnlTxtBox_ReEnterPassword_Center.Name = "pnlTxtBox_ReEnterPassword_Center";
            this.pnlTxtBox_ReEnterPassword_Center.Size = new System.Drawing.Size(205, 29);
            this.pnlTxtBox_ReEnterPassword_Center.TabIndex = 37;
            // 
            // txtBoxReEnterPassword
            // 
            this.txtBoxReEnterPassword.AcceptsReturn = true;
            this.txtBoxReEnterPassword.AcceptsTab = true;
            this.txtBoxReEnterPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.txtBoxReEnterPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBoxReEnterPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            this.txtBoxReEnterPassword.Location = new System.Drawing.Point(0, 7);
            this.txtBoxReEnterPassword.Name = "txtBoxReEnterPassword";
            this.txtBoxReEnterPassword.Size = new System.Drawing.Size(200, 15);
            this.txtBoxReEnterPassword.TabIndex = 4;
            this.txtBoxReEnterPassword.Click += new System.EventHandler(this.txtBoxReEnterPassword_Click);
            this.txtBoxReEnterPassword.Leave += new System.EventHandler(this.txtBoxReEnterPassword_Leave);
            this.txtBoxReEnterPassword.Enter += new System.EventHandler(this.txtBoxReEnterPassword_Enter);
            // 
            // pnlTxtBox_ReEnterPassword_Left
            // 
            this.pnlTxtBox_ReEnterPassword_Left.AutoSize = true;
            this.pnlTxtBox_ReEnterPassword_Left.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBox_ReEnterPassword_Left.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Left_Normal;
            this.pnlTxtBox_ReEnterPassword_Left.Location = new System.Drawing.Point(39, 67);
            this.pnlTxtBox_ReEnterPassword_Left.Name = "pnlTxtBox_ReEnterPassword_Left";
            this.pnlTxtBox_ReEnterPassword_Left.Size = new System.Drawing.Size(5, 25);
            this.pnlTxtBox_ReEnterPassword_Left.TabIndex = 36;
            // 
            // pnlTxtBox_EnterPassword_Right
            // 
            this.pnlTxtBox_EnterPassword_Right.AutoSize = true;
            this.pnlTxtBox_EnterPassword_Right.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBox_EnterPassword_Right.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Right_Normal;
            this.pnlTxtBox_EnterPassword_Right.Location = new System.Drawing.Point(244, 36);
            this.pnlTxtBox_EnterPassword_Right.Name = "pnlTxtBox_EnterPassword_Right";
            this.pnlTxtBox_EnterPassword_Right.Size = new System.Drawing.Size(5, 25);
            this.pnlTxtBox_EnterPassword_Right.TabIndex = 35;
            // 
            // pnlTxtBox_EnterPassword_Center
            // 
            this.pnlTxtBox_EnterPassword_Center.AutoSize = true;
            this.pnlTxtBox_EnterPassword_Center.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBox_EnterPassword_Center.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Center_Normal;
            this.pnlTxtBox_EnterPassword_Center.Controls.Add(this.txtBoxEnterPassword);
            this.pnlTxtBox_EnterPassword_Center.Location = new System.Drawing.Point(43, 36);
            this.pnlTxtBox_EnterPassword_Center.Name = "pnlTxtBox_EnterPassword_Center";
            this.pnlTxtBox_EnterPassword_Center.Size = new System.Drawing.Size(205, 28);
            this.pnlTxtBox_EnterPassword_Center.TabIndex = 34;
            // 
            // txtBoxEnterPassword
            // 
            this.txtBoxEnterPassword.AcceptsReturn = true;
            this.txtBoxEnterPassword.AcceptsTab = true;
            this.txtBoxEnterPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.txtBoxEnterPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBoxEnterPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            this.txtBoxEnterPassword.Location = new System.Drawing.Point(0, 6);
            this.txtBoxEnterPassword.Name = "txtBoxEnterPassword";
            this.txtBoxEnterPassword.Size = new System.Drawing.Size(200, 15);
            this.txtBoxEnterPassword.TabIndex = 3;
            this.txtBoxEnterPassword.Text = "< Enter Password >";
            this.txtBoxEnterPassword.Click += new System.EventHandler(this.txtBoxEnterPassword_Click);
            this.txtBoxEnterPassword.Leave += new System.EventHandler(this.txtBoxEnterPassword_Leave);
            this.txtBoxEnterPassword.Enter += new System.EventHandler(this.txtBoxEnterPassword_Enter);
            // 
            // pnlTxtBox_EnterPassword_Left
            // 
            this.pnlTxtBox_EnterPassword_Left.AutoSize = true;
            this.pnlTxtBox_EnterPassword_Left.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBox_EnterPassword_Left.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Left_Normal;
            this.pnlTxtBox_EnterPassword_Left.Location = new System.Drawing.Point(39, 36);
            this.pnlTxtBox_EnterPassword_Left.Name = "pnlTxtBox_EnterPassword_Left";
            this.pnlTxtBox_EnterPassword_Left.Size = new System.Drawing.Size(5, 25);
            this.pnlTxtBox_EnterPassword_Left.TabIndex = 33;
            // 
            // pnlLockIcon
            // 
            this.pnlLockIcon.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.DeviceStorage_LockIcon;
            this.pnlLockIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlLockIcon.Location = new System.Drawing.Point(195, 8);
            this.pnlLockIcon.Name = "pnlLockIcon";
            this.pnlLockIcon.Size = new System.Drawing.Size(22, 22);
            this.pnlLockIcon.TabIndex = 68;
            // 
            // pnlChangePasswordIcon
            // 
            this.pnlChangePasswordIcon.BackColor = System.Drawing.Color.Transparent;
            this.pnlChangePasswordIcon.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.OpenAdvanced;
            this.pnlChangePasswordIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlChangePasswordIcon.Location = new System.Drawing.Point(499, 11);
            this.pnlChangePasswordIcon.Name = "pnlChangePasswordIcon";
            this.pnlChangePasswordIcon.Size = new System.Drawing.Size(18, 14);
            this.pnlChangePasswordIcon.TabIndex = 67;
            this.pnlChangePasswordIcon.Click += new System.EventHandler(this.pnlChangePasswordIcon_Click);
            // 
            // lblChangePassword
            // 
            this.lblChangePassword.AutoSize = true;
            this.lblChangePassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChangePassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(74)))), ((int)(((byte)(79)))));
            this.lblChangePassword.Location = new System.Drawing.Point(407, 11);
            this.lblChangePassword.Name = "lblChangePassword";
            this.lblChangePassword.Size = new System.Drawing.Size(93, 13);
            this.lblChangePassword.TabIndex = 66;
            this.lblChangePassword.Text = "Change Password";
            this.lblChangePassword.Click += new System.EventHandler(this.pnlChangePasswordIcon_Click);
            // 
            // lblDataProtection
            // 
            this.lblDataProtection.AutoSize = true;
            this.lblDataProtection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblDataProtection.Location = new System.Drawing.Point(3, 13);
            this.lblDataProtection.Name = "lblDataProtection";
            this.lblDataProtection.Size = new System.Drawing.Size(225, 14);
            this.lblDataProtection.TabIndex = 65;
            this.lblDataProtection.Text = "Data protection is enabled on {0} ({1})";
            // 
            // pnlTime
            // 
            this.pnlTime.Controls.Add(this.lstBoxTime);
            this.pnlTime.Controls.Add(this.pnlTxtBoxTimeRight);
            this.pnlTime.Controls.Add(this.pnlTxtBoxTimeCenter);
            this.pnlTime.Controls.Add(this.pnlTxtBoxTimeLeft);
            this.pnlTime.Controls.Add(this.lblAt);
            this.pnlTime.Location = new System.Drawing.Point(542, 44);
            this.pnlTime.Name = "pnlTime";
            this.pnlTime.Size = new System.Drawing.Size(121, 50);
            this.pnlTime.TabIndex = 66;
            this.pnlTime.Click += new System.EventHandler(this.pnlTime_Click);
            // 
            // lstBoxTime
            // 
            this.lstBoxTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lstBoxTime.FormattingEnabled = true;
            this.lstBoxTime.ItemHeight = 14;
            this.lstBoxTime.Location = new System.Drawing.Point(33, 28);
            this.lstBoxTime.Name = "lstBoxTime";
            this.lstBoxTime.Size = new System.Drawing.Size(82, 88);
            this.lstBoxTime.TabIndex = 16;
            this.lstBoxTime.Visible = false;
            this.lstBoxTime.Click += new System.EventHandler(this.lstBoxTime_Click);
            // 
            // pnlTxtBoxTimeRight
            // 
            this.pnlTxtBoxTimeRight.AutoSize = true;
            this.pnlTxtBoxTimeRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBoxTimeRight.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Right_Normal;
            this.pnlTxtBoxTimeRight.Location = new System.Drawing.Point(114, 4);
            this.pnlTxtBoxTimeRight.Name = "pnlTxtBoxTimeRight";
            this.pnlTxtBoxTimeRight.Size = new System.Drawing.Size(5, 25);
            this.pnlTxtBoxTimeRight.TabIndex = 15;
            // 
            // pnlTxtBoxTimeCenter
            // 
            this.pnlTxtBoxTimeCenter.AutoSize = true;
            this.pnlTxtBoxTimeCenter.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBoxTimeCenter.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Center_Normal;
            this.pnlTxtBoxTimeCenter.Controls.Add(this.pictBoxDropDownTime);
            this.pnlTxtBoxTimeCenter.Controls.Add(this.lblTime);
            this.pnlTxtBoxTimeCenter.Location = new System.Drawing.Point(32, 4);
            this.pnlTxtBoxTimeCenter.Name = "pnlTxtBoxTimeCenter";
            this.pnlTxtBoxTimeCenter.Size = new System.Drawing.Size(87, 25);
            this.pnlTxtBoxTimeCenter.TabIndex = 14;
            // 
            // pictBoxDropDownTime
            // 
            this.pictBoxDropDownTime.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.ButtonDropDown_Normal;
            this.pictBoxDropDownTime.Location = new System.Drawing.Point(63, 1);
            this.pictBoxDropDownTime.Name = "pictBoxDropDownTime";
            this.pictBoxDropDownTime.Size = new System.Drawing.Size(21, 21);
            this.pictBoxDropDownTime.TabIndex = 0;
            this.pictBoxDropDownTime.TabStop = false;
            this.pictBoxDropDownTime.Click += new System.EventHandler(this.pictBoxDropDownTime_Click);
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblTime.Location = new System.Drawing.Point(3, 6);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(53, 14);
            this.lblTime.TabIndex = 1;
            this.lblTime.Text = "2:00 AM";
            // 
            // pnlTxtBoxTimeLeft
            // 
            this.pnlTxtBoxTimeLeft.AutoSize = true;
            this.pnlTxtBoxTimeLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBoxTimeLeft.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Left_Normal;
            this.pnlTxtBoxTimeLeft.Location = new System.Drawing.Point(30, 4);
            this.pnlTxtBoxTimeLeft.Name = "pnlTxtBoxTimeLeft";
            this.pnlTxtBoxTimeLeft.Size = new System.Drawing.Size(5, 25);
            this.pnlTxtBoxTimeLeft.TabIndex = 13;
            // 
            // lblAt
            // 
            this.lblAt.AutoSize = true;
            this.lblAt.Location = new System.Drawing.Point(0, 8);
            this.lblAt.Name = "lblAt";
            this.lblAt.Size = new System.Drawing.Size(18, 14);
            this.lblAt.TabIndex = 12;
            this.lblAt.Text = "at";
            this.lblAt.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlDay
            // 
            this.pnlDay.Controls.Add(this.lstBoxDay);
            this.pnlDay.Controls.Add(this.pnlTxtBoxDayLeft);
            this.pnlDay.Controls.Add(this.pnlTxtBoxDayRight);
            this.pnlDay.Controls.Add(this.pnlTxtBoxDayCenter);
            this.pnlDay.Controls.Add(this.lblOn);
            this.pnlDay.Location = new System.Drawing.Point(398, 44);
            this.pnlDay.Name = "pnlDay";
            this.pnlDay.Size = new System.Drawing.Size(142, 50);
            this.pnlDay.TabIndex = 65;
            this.pnlDay.Click += new System.EventHandler(this.pnlDay_Click);
            // 
            // lstBoxDay
            // 
            this.lstBoxDay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lstBoxDay.FormattingEnabled = true;
            this.lstBoxDay.ItemHeight = 14;
            this.lstBoxDay.Location = new System.Drawing.Point(39, 28);
            this.lstBoxDay.Name = "lstBoxDay";
            this.lstBoxDay.Size = new System.Drawing.Size(94, 88);
            this.lstBoxDay.TabIndex = 14;
            this.lstBoxDay.Visible = false;
            this.lstBoxDay.Click += new System.EventHandler(this.lstBoxDay_Click);
            // 
            // pnlTxtBoxDayLeft
            // 
            this.pnlTxtBoxDayLeft.AutoSize = true;
            this.pnlTxtBoxDayLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBoxDayLeft.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Left_Normal;
            this.pnlTxtBoxDayLeft.Location = new System.Drawing.Point(38, 3);
            this.pnlTxtBoxDayLeft.Name = "pnlTxtBoxDayLeft";
            this.pnlTxtBoxDayLeft.Size = new System.Drawing.Size(5, 25);
            this.pnlTxtBoxDayLeft.TabIndex = 16;
            // 
            // pnlTxtBoxDayRight
            // 
            this.pnlTxtBoxDayRight.AutoSize = true;
            this.pnlTxtBoxDayRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBoxDayRight.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Right_Normal;
            this.pnlTxtBoxDayRight.Location = new System.Drawing.Point(131, 3);
            this.pnlTxtBoxDayRight.Name = "pnlTxtBoxDayRight";
            this.pnlTxtBoxDayRight.Size = new System.Drawing.Size(5, 25);
            this.pnlTxtBoxDayRight.TabIndex = 15;
            // 
            // pnlTxtBoxDayCenter
            // 
            this.pnlTxtBoxDayCenter.AutoSize = true;
            this.pnlTxtBoxDayCenter.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBoxDayCenter.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Center_Normal;
            this.pnlTxtBoxDayCenter.Controls.Add(this.lblDay);
            this.pnlTxtBoxDayCenter.Controls.Add(this.pictBoxDropDownDay);
            this.pnlTxtBoxDayCenter.Location = new System.Drawing.Point(43, 3);
            this.pnlTxtBoxDayCenter.Name = "pnlTxtBoxDayCenter";
            this.pnlTxtBoxDayCenter.Size = new System.Drawing.Size(93, 25);
            this.pnlTxtBoxDayCenter.TabIndex = 13;
            // 
            // lblDay
            // 
            this.lblDay.AutoSize = true;
            this.lblDay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblDay.Location = new System.Drawing.Point(-2, 6);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new System.Drawing.Size(54, 14);
            this.lblDay.TabIndex = 1;
            this.lblDay.Text = "SUNDAY";
            // 
            // pictBoxDropDownDay
            // 
            this.pictBoxDropDownDay.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.ButtonDropDown_Normal;
            this.pictBoxDropDownDay.Location = new System.Drawing.Point(69, 1);
            this.pictBoxDropDownDay.Name = "pictBoxDropDownDay";
            this.pictBoxDropDownDay.Size = new System.Drawing.Size(21, 21);
            this.pictBoxDropDownDay.TabIndex = 0;
            this.pictBoxDropDownDay.TabStop = false;
            this.pictBoxDropDownDay.Click += new System.EventHandler(this.pictBoxDropDownDay_Click);
            // 
            // lblOn
            // 
            this.lblOn.Location = new System.Drawing.Point(-1, 8);
            this.lblOn.Name = "lblOn";
            this.lblOn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblOn.Size = new System.Drawing.Size(37, 16);
            this.lblOn.TabIndex = 12;
            this.lblOn.Text = "on";
            this.lblOn.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // linkCancel
            // 
            this.linkCancel.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.linkCancel.AutoSize = true;
            this.linkCancel.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.linkCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkCancel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkCancel.Location = new System.Drawing.Point(386, 344);
            this.linkCancel.Name = "linkCancel";
            this.linkCancel.Size = new System.Drawing.Size(42, 14);
            this.linkCancel.TabIndex = 62;
            this.linkCancel.TabStop = true;
            this.linkCancel.Tag = "Cancel";
            this.linkCancel.Text = "Cancel";
            this.linkCancel.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCancel_LinkClicked);
            // 
            // picBtnDone
            // 
            this.picBtnDone.BackColor = System.Drawing.Color.Transparent;
            this.picBtnDone.DownImage = null;
            this.picBtnDone.FlatAppearance.BorderSize = 0;
            this.picBtnDone.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.picBtnDone.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.picBtnDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picBtnDone.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.picBtnDone.HoverImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton_Hover;
            this.picBtnDone.Image = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton;
            this.picBtnDone.Location = new System.Drawing.Point(260, 336);
            this.picBtnDone.Name = "picBtnDone";
            this.picBtnDone.NormalImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton;
            this.picBtnDone.Size = new System.Drawing.Size(93, 30);
            this.picBtnDone.TabIndex = 63;
            this.picBtnDone.Tag = "Done";
            this.picBtnDone.Text = "Done";
            this.picBtnDone.UseVisualStyleBackColor = false;
            this.picBtnDone.Click += new System.EventHandler(this.picBtnDone_Click);
            // 
            // pnlTxtBoxFrequencyRight
            // 
            this.pnlTxtBoxFrequencyRight.AutoSize = true;
            this.pnlTxtBoxFrequencyRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBoxFrequencyRight.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Right_Normal;
            this.pnlTxtBoxFrequencyRight.Location = new System.Drawing.Point(387, 47);
            this.pnlTxtBoxFrequencyRight.Name = "pnlTxtBoxFrequencyRight";
            this.pnlTxtBoxFrequencyRight.Size = new System.Drawing.Size(5, 25);
            this.pnlTxtBoxFrequencyRight.TabIndex = 5;
            // 
            // lblLaunchAtStartup
            // 
            this.lblLaunchAtStartup.AutoSize = true;
            this.lblLaunchAtStartup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblLaunchAtStartup.Location = new System.Drawing.Point(49, 171);
            this.lblLaunchAtStartup.Name = "lblLaunchAtStartup";
            this.lblLaunchAtStartup.Size = new System.Drawing.Size(246, 14);
            this.lblLaunchAtStartup.TabIndex = 23;
            this.lblLaunchAtStartup.Text = "Launch Cloud Backup when Windows starts";
            // 
            // pnlChkBoxLaunchAtStartup
            // 
            this.pnlChkBoxLaunchAtStartup.BackColor = System.Drawing.Color.Transparent;
            this.pnlChkBoxLaunchAtStartup.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.CheckBoxwithCheckMarkNormal;
            this.pnlChkBoxLaunchAtStartup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlChkBoxLaunchAtStartup.Location = new System.Drawing.Point(26, 170);
            this.pnlChkBoxLaunchAtStartup.Name = "pnlChkBoxLaunchAtStartup";
            this.pnlChkBoxLaunchAtStartup.Size = new System.Drawing.Size(14, 14);
            this.pnlChkBoxLaunchAtStartup.TabIndex = 22;
            this.pnlChkBoxLaunchAtStartup.Click += new System.EventHandler(this.pnlChkBoxLaunchAtStartup_Click);
            // 
            // lblUpdateAvailable
            // 
            this.lblUpdateAvailable.AutoEllipsis = true;
            this.lblUpdateAvailable.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdateAvailable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            this.lblUpdateAvailable.Location = new System.Drawing.Point(49, 145);
            this.lblUpdateAvailable.Name = "lblUpdateAvailable";
            this.lblUpdateAvailable.Size = new System.Drawing.Size(500, 13);
            this.lblUpdateAvailable.TabIndex = 21;
            // 
            // lblAutomaticUpdateInstall
            // 
            this.lblAutomaticUpdateInstall.AutoSize = true;
            this.lblAutomaticUpdateInstall.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblAutomaticUpdateInstall.Location = new System.Drawing.Point(49, 128);
            this.lblAutomaticUpdateInstall.Name = "lblAutomaticUpdateInstall";
            this.lblAutomaticUpdateInstall.Size = new System.Drawing.Size(212, 14);
            this.lblAutomaticUpdateInstall.TabIndex = 20;
            this.lblAutomaticUpdateInstall.Text = "Automatically install software updates";
            // 
            // pnlChkBoxAutomaticUpdateInstall
            // 
            this.pnlChkBoxAutomaticUpdateInstall.BackColor = System.Drawing.Color.Transparent;
            this.pnlChkBoxAutomaticUpdateInstall.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.CheckBoxwithCheckMarkNormal;
            this.pnlChkBoxAutomaticUpdateInstall.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlChkBoxAutomaticUpdateInstall.Location = new System.Drawing.Point(26, 127);
            this.pnlChkBoxAutomaticUpdateInstall.Name = "pnlChkBoxAutomaticUpdateInstall";
            this.pnlChkBoxAutomaticUpdateInstall.Size = new System.Drawing.Size(14, 14);
            this.pnlChkBoxAutomaticUpdateInstall.TabIndex = 19;
            this.pnlChkBoxAutomaticUpdateInstall.Click += new System.EventHandler(this.pnlChkBoxAutomaticUpdateInstall_Click);
            // 
            // pnlChkBoxYieldBandwidth
            // 
            this.pnlChkBoxYieldBandwidth.BackColor = System.Drawing.Color.Transparent;
            this.pnlChkBoxYieldBandwidth.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.ButtonCheckBoxNormal;
            this.pnlChkBoxYieldBandwidth.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlChkBoxYieldBandwidth.Location = new System.Drawing.Point(26, 96);
            this.pnlChkBoxYieldBandwidth.Name = "pnlChkBoxYieldBandwidth";
            this.pnlChkBoxYieldBandwidth.Size = new System.Drawing.Size(14, 14);
            this.pnlChkBoxYieldBandwidth.TabIndex = 17;
            this.pnlChkBoxYieldBandwidth.Click += new System.EventHandler(this.pnlChkBoxYieldBandwidth_Click);
            // 
            // pnlTxtBoxFrequencyCenter
            // 
            this.pnlTxtBoxFrequencyCenter.AutoSize = true;
            this.pnlTxtBoxFrequencyCenter.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBoxFrequencyCenter.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Center_Normal;
            this.pnlTxtBoxFrequencyCenter.Controls.Add(this.pictBoxDropDownFrequency);
            this.pnlTxtBoxFrequencyCenter.Controls.Add(this.lblFrequency);
            this.pnlTxtBoxFrequencyCenter.Location = new System.Drawing.Point(308, 47);
            this.pnlTxtBoxFrequencyCenter.Name = "pnlTxtBoxFrequencyCenter";
            this.pnlTxtBoxFrequencyCenter.Size = new System.Drawing.Size(83, 25);
            this.pnlTxtBoxFrequencyCenter.TabIndex = 4;
            // 
            // pictBoxDropDownFrequency
            // 
            this.pictBoxDropDownFrequency.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.ButtonDropDown_Normal;
            this.pictBoxDropDownFrequency.Location = new System.Drawing.Point(59, 1);
            this.pictBoxDropDownFrequency.Name = "pictBoxDropDownFrequency";
            this.pictBoxDropDownFrequency.Size = new System.Drawing.Size(21, 21);
            this.pictBoxDropDownFrequency.TabIndex = 0;
            this.pictBoxDropDownFrequency.TabStop = false;
            this.pictBoxDropDownFrequency.Click += new System.EventHandler(this.pictBoxDropDownFrequency_Click);
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblFrequency.Location = new System.Drawing.Point(-1, 6);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(40, 14);
            this.lblFrequency.TabIndex = 1;
            this.lblFrequency.Text = "WEEK";
            this.lblFrequency.TextChanged += new System.EventHandler(this.lblFrequency_TextChanged);
            // 
            // pnlTxtBoxFrequencyLeft
            // 
            this.pnlTxtBoxFrequencyLeft.AutoSize = true;
            this.pnlTxtBoxFrequencyLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBoxFrequencyLeft.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Left_Normal;
            this.pnlTxtBoxFrequencyLeft.Location = new System.Drawing.Point(304, 47);
            this.pnlTxtBoxFrequencyLeft.Name = "pnlTxtBoxFrequencyLeft";
            this.pnlTxtBoxFrequencyLeft.Size = new System.Drawing.Size(5, 25);
            this.pnlTxtBoxFrequencyLeft.TabIndex = 3;
            // 
            // lblBackupFrequency
            // 
            this.lblBackupFrequency.AutoSize = true;
            this.lblBackupFrequency.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblBackupFrequency.Location = new System.Drawing.Point(49, 52);
            this.lblBackupFrequency.Name = "lblBackupFrequency";
            this.lblBackupFrequency.Size = new System.Drawing.Size(164, 14);
            this.lblBackupFrequency.TabIndex = 2;
            this.lblBackupFrequency.Text = "Backup my cloud once every";
            // 
            // lblScheduleBackup
            // 
            this.lblScheduleBackup.AutoSize = true;
            this.lblScheduleBackup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblScheduleBackup.Location = new System.Drawing.Point(49, 35);
            this.lblScheduleBackup.Name = "lblScheduleBackup";
            this.lblScheduleBackup.Size = new System.Drawing.Size(104, 14);
            this.lblScheduleBackup.TabIndex = 1;
            this.lblScheduleBackup.Text = "Schedule backup:";
            // 
            // pnlChkBoxScheduleBackup
            // 
            this.pnlChkBoxScheduleBackup.BackColor = System.Drawing.Color.Transparent;
            this.pnlChkBoxScheduleBackup.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.CheckBoxwithCheckMarkNormal;
            this.pnlChkBoxScheduleBackup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlChkBoxScheduleBackup.Location = new System.Drawing.Point(26, 34);
            this.pnlChkBoxScheduleBackup.Name = "pnlChkBoxScheduleBackup";
            this.pnlChkBoxScheduleBackup.Size = new System.Drawing.Size(14, 14);
            this.pnlChkBoxScheduleBackup.TabIndex = 0;
            this.pnlChkBoxScheduleBackup.Click += new System.EventHandler(this.pnlChkBoxScheduleBackup_Click);
            // 
            // lblYieldBandwidth
            // 
            this.lblYieldBandwidth.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblYieldBandwidth.Location = new System.Drawing.Point(49, 97);
            this.lblYieldBandwidth.Name = "lblYieldBandwidth";
            this.lblYieldBandwidth.Size = new System.Drawing.Size(614, 34);
            this.lblYieldBandwidth.TabIndex = 18;
            this.lblYieldBandwidth.Text = "Yield bandwidth to other programs (pause backup when your internet connection is busy)";
            // 
            // pnlSettingBackground_Top
            // 
            this.pnlSettingBackground_Top.AutoSize = true;
            this.pnlSettingBackground_Top.BackColor = System.Drawing.Color.Transparent;
            this.pnlSettingBackground_Top.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.BackupScheduling_Background_Top;
            this.pnlSettingBackground_Top.Controls.Add(this.pbCloseBtn);
            this.pnlSettingBackground_Top.Controls.Add(this.lblCaption);
            this.pnlSettingBackground_Top.Location = new System.Drawing.Point(4, 4);
            this.pnlSettingBackground_Top.Name = "pnlSettingBackground_Top";
            this.pnlSettingBackground_Top.Size = new System.Drawing.Size(703, 38);
            this.pnlSettingBackground_Top.TabIndex = 1;
            // 
            // pbCloseBtn
            // 
            this.pbCloseBtn.BackColor = System.Drawing.Color.Transparent;
            this.pbCloseBtn.DownImage = null;
            this.pbCloseBtn.FlatAppearance.BorderSize = 0;
            this.pbCloseBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pbCloseBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pbCloseBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pbCloseBtn.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbCloseBtn.HoverImage = global::SelleTor.CloudCatcher.Properties.Resources.DeviceFullNotification_CloseButton_Hover;
            this.pbCloseBtn.Image = global::SelleTor.CloudCatcher.Properties.Resources.DeviceFullNotification_CloseButton;
            this.pbCloseBtn.Location = new System.Drawing.Point(663, 7);
            this.pbCloseBtn.Name = "pbCloseBtn";
            this.pbCloseBtn.NormalImage = global::SelleTor.CloudCatcher.Properties.Resources.DeviceFullNotification_CloseButton;
            this.pbCloseBtn.Size = new System.Drawing.Size(18, 18);
            this.pbCloseBtn.TabIndex = 61;
            this.pbCloseBtn.TabStop = false;
            this.pbCloseBtn.Tag = "Close";
            this.pbCloseBtn.UseVisualStyleBackColor = false;
            this.pbCloseBtn.Click += new System.EventHandler(this.pbCloseBtn_Click);
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.Location = new System.Drawing.Point(8, 6);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(681, 20);
            this.lblCaption.TabIndex = 62;
            this.lblCaption.Text = "Cloud Backup Settings";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlSettingBackground_Bottom
            // 
            this.pnlSettingBackground_Bottom.AutoSize = true;
            this.pnlSettingBackground_Bottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlSettingBackground_Bottom.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.BackupScheduling_Background_Bottom;
            this.pnlSettingBackground_Bottom.Location = new System.Drawing.Point(4, 475);
            this.pnlSettingBackground_Bottom.Name = "pnlSettingBackground_Bottom";
            this.pnlSettingBackground_Bottom.Size = new System.Drawing.Size(703, 21);
            this.pnlSettingBackground_Bottom.TabIndex = 2;
            // 
            // CloudBackupSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.ClientSize = new System.Drawing.Size(707, 542);
            this.Controls.Add(this.pnlSettingBackground_Bottom);
            this.Controls.Add(this.pnlSettingBackground_Center);
            this.Controls.Add(this.pnlSettingBackground_Top);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CloudBackupSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "CloudBackupSettings";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.Load += new System.EventHandler(this.CloudBackupSettings_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CloudBackupSettings_FormClosing);
            this.pnlSettingBackground_Center.ResumeLayout(false);
            this.pnlSettingBackground_Center.PerformLayout();
            this.pnlError.ResumeLayout(false);
            this.pnlDataProtection.ResumeLayout(false);
            this.pnlDataProtection.PerformLayout();
            this.pnlPassword.ResumeLayout(false);
            this.pnlPassword.PerformLayout();
            this.pnlTxtBox_CurrentPassword_Center.ResumeLayout(false);
            this.pnlTxtBox_CurrentPassword_Center.PerformLayout();
            this.pnlTxtBox_ReEnterPassword_Center.ResumeLayout(false);
            this.pnlTxtBox_ReEnterPassword_Center.PerformLayout();
            this.pnlTxtBox_EnterPassword_Center.ResumeLayout(false);
            this.pnlTxtBox_EnterPassword_Center.PerformLayout();
            this.pnlTime.ResumeLayout(false);
            this.pnlTime.PerformLayout();
            this.pnlTxtBoxTimeCenter.ResumeLayout(false);
            this.pnlTxtBoxTimeCenter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxDropDownTime)).EndInit();
            this.pnlDay.ResumeLayout(false);
            this.pnlDay.PerformLayout();
            this.pnlTxtBoxDayCenter.ResumeLayout(false);
            this.pnlTxtBoxDayCenter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxDropDownDay)).EndInit();
            this.pnlTxtBoxFrequencyCenter.ResumeLayout(false);
            this.pnlTxtBoxFrequencyCenter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxDropDownFrequency)).EndInit();
            this.pnlSettingBackground_Top.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlSettingBackground_Center;
        private System.Windows.Forms.Panel pnlChkBoxScheduleBackup;
        private System.Windows.Forms.Label lblScheduleBackup;
        private System.Windows.Forms.Label lblBackupFrequency;
        private System.Windows.Forms.Panel pnlTxtBoxFrequencyLeft;
        private System.Windows.Forms.Panel pnlTxtBoxFrequencyCenter;
        private System.Windows.Forms.Panel pnlTxtBoxFrequencyRight;
        private System.Windows.Forms.PictureBox pictBoxDropDownFrequency;
        private System.Windows.Forms.Label lblFrequency;
        private System.Windows.Forms.ListBox lstBoxTime;
        private System.Windows.Forms.Panel pnlTxtBoxTimeRight;
        private System.Windows.Forms.Panel pnlTxtBoxTimeCenter;
        private System.Windows.Forms.PictureBox pictBoxDropDownTime;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Panel pnlTxtBoxTimeLeft;
        private System.Windows.Forms.Label lblAt;
        private System.Windows.Forms.Label lblYieldBandwidth;
        private System.Windows.Forms.Panel pnlChkBoxYieldBandwidth;
        private System.Windows.Forms.Label lblAutomaticUpdateInstall;
        private System.Windows.Forms.Panel pnlChkBoxAutomaticUpdateInstall;
        private System.Windows.Forms.Label lblUpdateAvailable;
        private System.Windows.Forms.Label lblLaunchAtStartup;
        private System.Windows.Forms.Panel pnlChkBoxLaunchAtStartup;
        private System.Windows.Forms.Panel pnlSettingBackground_Top;
        private System.Windows.Forms.Panel pnlSettingBackground_Bottom;
        private System.Windows.Forms.LinkLabel linkCancel;
        private Selletor.CloudBackup.Common.ImageButton picBtnDone;
        private Selletor.CloudBackup.Common.ImageButton pbCloseBtn;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Panel pnlDay;
        private System.Windows.Forms.Panel pnlTxtBoxDayRight;
        private System.Windows.Forms.Label lblOn;
        private System.Windows.Forms.ListBox lstBoxDay;
        private System.Windows.Forms.Panel pnlTxtBoxDayCenter;
        private System.Windows.Forms.PictureBox pictBoxDropDownDay;
        private System.Windows.Forms.Label lblDay;
        private System.Windows.Forms.Panel pnlTxtBoxDayLeft;
        private System.Windows.Forms.Panel pnlTime;
        private System.Windows.Forms.Panel pnlDataProtection;
        private System.Windows.Forms.Panel pnlPassword;
        private System.Windows.Forms.Panel pnlTxtBox_CurrentPassword_Right;
        private System.Windows.Forms.Panel pnlTxtBox_CurrentPassword_Center;
        private System.Windows.Forms.Panel pnlTxtBox_CurrentPassword_Left;
        private System.Windows.Forms.Panel pnlTxtBox_ReEnterPassword_Right;
        private System.Windows.Forms.Panel pnlTxtBox_ReEnterPassword_Center;
        private System.Windows.Forms.Panel pnlTxtBox_ReEnterPassword_Left;
        private System.Windows.Forms.Panel pnlTxtBox_EnterPassword_Right;
        private System.Windows.Forms.Panel pnlTxtBox_EnterPassword_Center;
        private System.Windows.Forms.Panel pnlTxtBox_EnterPassword_Left;
        private System.Windows.Forms.Panel pnlLockIcon;
        private System.Windows.Forms.Panel pnlChangePasswordIcon;
        private System.Windows.Forms.Label lblChangePassword;
        private System.Windows.Forms.Label lblDataProtection;
        private System.Windows.Forms.TextBox txtBoxCurrPassword;
        private System.Windows.Forms.TextBox txtBoxReEnterPassword;
        private System.Windows.Forms.TextBox txtBoxEnterPassword;
        private System.Windows.Forms.Panel pnlError;
        private System.Windows.Forms.Label lblPasswordError;
        private System.Windows.Forms.Label lblImportant_2;
        private System.Windows.Forms.Label lblImportant;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.LinkLabel lnkUpdateNow;
        private System.Windows.Forms.ListBox lstBoxFrequency;
    }
}
