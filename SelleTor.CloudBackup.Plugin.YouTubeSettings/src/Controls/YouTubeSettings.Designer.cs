namespace SelleTor.CloudBackup.Plugin.YouTubeSettings.Controls
{
    partial class YouTubeSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YouTubeSettings));
            this.lblAccountDetails = new System.Windows.Forms.Label();
            this.lblYouTubeUserName = new System.Windows.Forms.Label();
            this.lblYouTubePassword = new System.Windows.Forms.Label();
            this.txtboxYouTubeUserName = new Selletor.CloudBackup.Common.CustomTextBox();
            this.txtBoxYouTubePassword = new Selletor.CloudBackup.Common.CustomTextBox();
            this.lblAdvanced = new System.Windows.Forms.Label();
            this.lblBoxBackupOnlyItamNewerThan = new System.Windows.Forms.Label();
            this.lblYouTubeBackupEnable = new System.Windows.Forms.Label();
            this.linkDisable = new System.Windows.Forms.LinkLabel();
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this.ctrlCalendar = new Selletor.CloudBackup.Common.CalendarControl();
            this.picBoxTerminateBackupFacebookService = new System.Windows.Forms.PictureBox();
            this.lblTerminateBackupYouTubeService = new System.Windows.Forms.LinkLabel();
            this.picBoxLimitFileTypeToBackup = new System.Windows.Forms.PictureBox();
            this.picBoxDropDownDisable = new System.Windows.Forms.PictureBox();
            this.txtBoxBackupDataType = new Selletor.CloudBackup.Common.CustomTextBox();
            this.picBoxCalendarDisable = new Selletor.CloudBackup.Common.ImageButton();
            this.txtBoxCalendar = new Selletor.CloudBackup.Common.CustomTextBox();
            this.picBoxBackupOnlyItamNewerThan = new System.Windows.Forms.PictureBox();
            this.picBoxYouTubeBackupEnableDisable = new System.Windows.Forms.PictureBox();
            this.lblLimitFileTypeToBackup = new System.Windows.Forms.Label();
            this.picBoxCloseAdvanced = new System.Windows.Forms.PictureBox();
            this.lblServiceSetup = new System.Windows.Forms.Label();
            this.pictBoxNavigateBack = new System.Windows.Forms.PictureBox();
            this.lblServiceName = new System.Windows.Forms.Label();
            this.pictboxBreadCrumIcon = new System.Windows.Forms.PictureBox();
            this.lblSetup = new System.Windows.Forms.Label();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.pictBoxAdvancedSeparator = new System.Windows.Forms.PictureBox();
            this.pictBoxMidSeparator = new System.Windows.Forms.PictureBox();
            this.pictBoxTopSeparator = new System.Windows.Forms.PictureBox();
            this.lblNamePasswordError = new System.Windows.Forms.Label();
            this.pnlError = new System.Windows.Forms.Panel();
            this.btnDone = new Selletor.CloudBackup.Common.ImageButton();
            this.lnkCancel = new System.Windows.Forms.LinkLabel();
            this.pnlAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTerminateBackupFacebookService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLimitFileTypeToBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDropDownDisable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackupOnlyItamNewerThan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxYouTubeBackupEnableDisable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCloseAdvanced)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxNavigateBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictboxBreadCrumIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxAdvancedSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMidSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxTopSeparator)).BeginInit();
            this.pnlError.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAccountDetails
            // 
            this.lblAccountDetails.AutoSize = true;
            this.lblAccountDetails.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblAccountDetails.Location = new System.Drawing.Point(20, 94);
            this.lblAccountDetails.Name = "lblAccountDetails";
            this.lblAccountDetails.Size = new System.Drawing.Size(103, 14);
            this.lblAccountDetails.TabIndex = 0;
            this.lblAccountDetails.Text = "Account Details";
            // 
            // lblYouTubeUserName
            // 
            this.lblYouTubeUserName.AutoSize = true;
            this.lblYouTubeUserName.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblYouTubeUserName.Location = new System.Drawing.Point(20, 135);
            this.lblYouTubeUserName.Name = "lblYouTubeUserName";
            this.lblYouTubeUserName.Size = new System.Drawing.Size(119, 14);
            this.lblYouTubeUserName.TabIndex = 2;
            this.lblYouTubeUserName.Text = "YouTube username:";
            // 
            // lblYouTubePassword
            // 
            this.lblYouTubePassword.AutoSize = true;
            this.lblYouTubePassword.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblYouTubePassword.Location = new System.Drawing.Point(20, 166);
            this.lblYouTubePassword.Name = "lblYouTubePassword";
            this.lblYouTubePassword.Size = new System.Drawing.Size(117, 14);
            this.lblYouTubePassword.TabIndex = 3;
            this.lblYouTubePassword.Text = "YouTube password:";
            // 
            // txtboxYouTubeUserName
            // 
            this.txtboxYouTubeUserName.BackColor = System.Drawing.Color.Transparent;
            this.txtboxYouTubeUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.txtboxYouTubeUserName.IsPassword = false;
            this.txtboxYouTubeUserName.IsReadOnly = false;
            this.txtboxYouTubeUserName.Location = new System.Drawing.Point(174, 128);
            this.txtboxYouTubeUserName.Name = "txtboxYouTubeUserName";
            this.txtboxYouTubeUserName.PasswordChar = '\0';
            this.txtboxYouTubeUserName.Size = new System.Drawing.Size(294, 28);
            this.txtboxYouTubeUserName.TabIndex = 0;
            this.txtboxYouTubeUserName.UseSystemPasswordChar = false;
            this.txtboxYouTubeUserName.WatermarkText = null;
            this.txtboxYouTubeUserName.TextChanged += new System.EventHandler(this.txtboxYouTubeUserNamePassword_TextChanged);
            this.txtboxYouTubeUserName.TextBox_TextChanged += new Selletor.CloudBackup.Common.CustomTextBox.CustomTextBox_TextChanged(this.txtboxYouTubeUserNamePassword_TextChanged);
            // 
            // txtBoxYouTubePassword
            // 
            this.txtBoxYouTubePassword.BackColor = System.Drawing.Color.Transparent;
            this.txtBoxYouTubePassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.txtBoxYouTubePassword.IsPassword = true;
            this.txtBoxYouTubePassword.IsReadOnly = false;
            this.txtBoxYouTubePassword.Location = new System.Drawing.Point(174, 159);
            this.txtBoxYouTubePassword.Name = "txtBoxYouTubePassword";
            this.txtBoxYouTubePassword.PasswordChar = '●';
            this.txtBoxYouTubePassword.Size = new System.Drawing.Size(294, 28);
            this.txtBoxYouTubePassword.TabIndex = 1;
            this.txtBoxYouTubePassword.UseSystemPasswordChar = true;
            this.txtBoxYouTubePassword.WatermarkText = null;
            this.txtBoxYouTubePassword.TextChanged += new System.EventHandler(this.txtboxYouTubeUserNamePassword_TextChanged);
            this.txtBoxYouTubePassword.TextBox_TextChanged += new Selletor.CloudBackup.Common.CustomTextBox.CustomTextBox_TextChanged(this.txtboxYouTubeUserNamePassword_TextChanged);
            // 
            // lblAdvanced
            // 
            this.lblAdvanced.AutoSize = true;
            this.lblAdvanced.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblAdvanced.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblAdvanced.Location = new System.Drawing.Point(20, 203);
            this.lblAdvanced.Name = "lblAdvanced";
            this.lblAdvanced.Size = new System.Drawing.Size(67, 14);
            this.lblAdvanced.TabIndex = 6;
            this.lblAdvanced.Text = "Advanced";
            this.lblAdvanced.Click += new System.EventHandler(this.picBoxCloseAdvanced_Click);
            // 
            // lblBoxBackupOnlyItamNewerThan
            // 
            this.lblBoxBackupOnlyItamNewerThan.AutoSize = true;
            this.lblBoxBackupOnlyItamNewerThan.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblBoxBackupOnlyItamNewerThan.Location = new System.Drawing.Point(31, 16);
            this.lblBoxBackupOnlyItamNewerThan.Name = "lblBoxBackupOnlyItamNewerThan";
            this.lblBoxBackupOnlyItamNewerThan.Size = new System.Drawing.Size(177, 14);
            this.lblBoxBackupOnlyItamNewerThan.TabIndex = 10;
            this.lblBoxBackupOnlyItamNewerThan.Text = "Backup only items newer than:";
            // 
            // lblYouTubeBackupEnable
            // 
            this.lblYouTubeBackupEnable.AutoSize = true;
            this.lblYouTubeBackupEnable.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblYouTubeBackupEnable.Location = new System.Drawing.Point(31, 82);
            this.lblYouTubeBackupEnable.Name = "lblYouTubeBackupEnable";
            this.lblYouTubeBackupEnable.Size = new System.Drawing.Size(148, 14);
            this.lblYouTubeBackupEnable.TabIndex = 17;
            this.lblYouTubeBackupEnable.Text = "YouTube backup enabled";
            // 
            // linkDisable
            // 
            this.linkDisable.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.linkDisable.AutoSize = true;
            this.linkDisable.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.linkDisable.Font = new System.Drawing.Font("Tahoma", 9F);
            this.linkDisable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkDisable.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkDisable.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkDisable.Location = new System.Drawing.Point(182, 82);
            this.linkDisable.Name = "linkDisable";
            this.linkDisable.Size = new System.Drawing.Size(51, 14);
            this.linkDisable.TabIndex = 3;
            this.linkDisable.TabStop = true;
            this.linkDisable.Text = "Disabled";
            this.linkDisable.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkDisable.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDisable_LinkClicked);
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAdvanced.AutoSize = true;
            this.pnlAdvanced.Controls.Add(this.ctrlCalendar);
            this.pnlAdvanced.Controls.Add(this.picBoxTerminateBackupFacebookService);
            this.pnlAdvanced.Controls.Add(this.lblTerminateBackupYouTubeService);
            this.pnlAdvanced.Controls.Add(this.picBoxLimitFileTypeToBackup);
            this.pnlAdvanced.Controls.Add(this.picBoxDropDownDisable);
            this.pnlAdvanced.Controls.Add(this.txtBoxBackupDataType);
            this.pnlAdvanced.Controls.Add(this.picBoxCalendarDisable);
            this.pnlAdvanced.Controls.Add(this.txtBoxCalendar);
            this.pnlAdvanced.Controls.Add(this.picBoxBackupOnlyItamNewerThan);
            this.pnlAdvanced.Controls.Add(this.linkDisable);
            this.pnlAdvanced.Controls.Add(this.lblYouTubeBackupEnable);
            this.pnlAdvanced.Controls.Add(this.picBoxYouTubeBackupEnableDisable); 
            this.pnlAdvanced.Controls.Add(this.lblBoxBackupOnlyItamNewerThan);
            this.pnlAdvanced.Controls.Add(this.lblLimitFileTypeToBackup);
            this.pnlAdvanced.Location = new System.Drawing.Point(10, 225);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(608, 220);
            this.pnlAdvanced.TabIndex = 3;
            this.pnlAdvanced.TabStop = true;
            this.pnlAdvanced.Visible = false;
            this.pnlAdvanced.Click += new System.EventHandler(this.pnlAdvanced_Click);            
            // 
            // ctrlCalendar
            // 
            this.ctrlCalendar.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCalendar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlCalendar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ctrlCalendar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.ctrlCalendar.Location = new System.Drawing.Point(268, 37);
            this.ctrlCalendar.MaximumSize = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.MinimumSize = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.Name = "ctrlCalendar";
            this.ctrlCalendar.Size = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.TabIndex = 36;
            this.ctrlCalendar.Visible = false;
            // 
            // ctrlCalendar
            // 
            this.ctrlCalendar.CalendarDateSelected += new Selletor.CloudBackup.Common.CalendarControl.CalendarDateSelectedEvent(this.calender_DateSelected);
            this.ctrlCalendar.Leave += new System.EventHandler(this.calender_Leave);
            // 
            // picBoxTerminateBackupFacebookService
            // 
            this.picBoxTerminateBackupFacebookService.Image = Resource.YouTubeSetting_RoundX;
            this.picBoxTerminateBackupFacebookService.Location = new System.Drawing.Point(11, 112);
            this.picBoxTerminateBackupFacebookService.Name = "picBoxTerminateBackupFacebookService";
            this.picBoxTerminateBackupFacebookService.Size = new System.Drawing.Size(15, 15);
            this.picBoxTerminateBackupFacebookService.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxTerminateBackupFacebookService.TabIndex = 34;
            this.picBoxTerminateBackupFacebookService.TabStop = false;
            // 
            // lblTerminateBackupYouTubeService
            // 
            this.lblTerminateBackupYouTubeService.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.lblTerminateBackupYouTubeService.AutoSize = true;
            this.lblTerminateBackupYouTubeService.BackColor = System.Drawing.Color.Transparent;
            this.lblTerminateBackupYouTubeService.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lblTerminateBackupYouTubeService.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblTerminateBackupYouTubeService.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblTerminateBackupYouTubeService.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblTerminateBackupYouTubeService.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblTerminateBackupYouTubeService.Location = new System.Drawing.Point(31, 113);
            this.lblTerminateBackupYouTubeService.Name = "lblTerminateBackupYouTubeService";
            this.lblTerminateBackupYouTubeService.Size = new System.Drawing.Size(356, 14);
            this.lblTerminateBackupYouTubeService.TabIndex = 4;
            this.lblTerminateBackupYouTubeService.TabStop = true;
            this.lblTerminateBackupYouTubeService.Text = "Terminate backing up this service,and delete all backed-up data";
            this.lblTerminateBackupYouTubeService.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblTerminateBackupYouTubeService.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblTerminateBackupYouTubeService_LinkClicked);
            // 
            // picBoxLimitFileTypeToBackup
            // 
            this.picBoxLimitFileTypeToBackup.Enabled = false;
            this.picBoxLimitFileTypeToBackup.Image = Resource.YouTubeSetting_ButtonCheckBoxNormallimitFile;
            this.picBoxLimitFileTypeToBackup.Location = new System.Drawing.Point(12, 48);
            this.picBoxLimitFileTypeToBackup.Name = "picBoxLimitFileTypeToBackup";
            this.picBoxLimitFileTypeToBackup.Size = new System.Drawing.Size(12, 12);
            this.picBoxLimitFileTypeToBackup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxLimitFileTypeToBackup.TabIndex = 28;
            this.picBoxLimitFileTypeToBackup.TabStop = false;
            // 
            // picBoxDropDownDisable
            // 
            this.picBoxDropDownDisable.Enabled = false;
            this.picBoxDropDownDisable.Image = Resource.YouTubeSetting_ButtonDropDownDisable;
            this.picBoxDropDownDisable.Location = new System.Drawing.Point(424, 46);
            this.picBoxDropDownDisable.Name = "picBoxDropDownDisable";
            this.picBoxDropDownDisable.Size = new System.Drawing.Size(21, 21);
            this.picBoxDropDownDisable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxDropDownDisable.TabIndex = 30;
            this.picBoxDropDownDisable.TabStop = false;
            // 
            // txtBoxBackupDataType
            // 
            this.txtBoxBackupDataType.Enabled = false;
            this.txtBoxBackupDataType.IsPassword = false;
            this.txtBoxBackupDataType.IsReadOnly = true;
            this.txtBoxBackupDataType.Location = new System.Drawing.Point(268, 41);
            this.txtBoxBackupDataType.Name = "txtBoxBackupDataType";
            this.txtBoxBackupDataType.PasswordChar = '\0';
            this.txtBoxBackupDataType.Size = new System.Drawing.Size(180, 28);
            this.txtBoxBackupDataType.TabIndex = 31;
            this.txtBoxBackupDataType.TabStop = false;
            this.txtBoxBackupDataType.UseSystemPasswordChar = false;
            this.txtBoxBackupDataType.WatermarkText = null;
            // 
            // picBoxCalendarDisable
            // 
            this.picBoxCalendarDisable.BackColor = System.Drawing.Color.Transparent;
            this.picBoxCalendarDisable.DownImage = null;
            this.picBoxCalendarDisable.Enabled = false;
            this.picBoxCalendarDisable.FlatAppearance.BorderSize = 0;
            this.picBoxCalendarDisable.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.picBoxCalendarDisable.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.picBoxCalendarDisable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picBoxCalendarDisable.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.picBoxCalendarDisable.HoverImage = null;
            this.picBoxCalendarDisable.Image = Resource.YouTubeSetting_ButtonCalendarDisable;
            this.picBoxCalendarDisable.Location = new System.Drawing.Point(424, 13);
            this.picBoxCalendarDisable.Name = "picBoxCalendarDisable";
            this.picBoxCalendarDisable.NormalImage = Resource.YouTubeSetting_ButtonCalendarDisable;
            this.picBoxCalendarDisable.Size = new System.Drawing.Size(21, 20);
            this.picBoxCalendarDisable.TabIndex = 20;
            this.picBoxCalendarDisable.TabStop = false;
            this.picBoxCalendarDisable.UseVisualStyleBackColor = false;
            this.picBoxCalendarDisable.Click += new System.EventHandler(this.picBoxCalendarDisable_Click);
            // 
            // txtBoxCalendar
            // 
            this.txtBoxCalendar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.txtBoxCalendar.IsPassword = false;
            this.txtBoxCalendar.IsReadOnly = true;
            this.txtBoxCalendar.Location = new System.Drawing.Point(268, 9);
            this.txtBoxCalendar.Name = "txtBoxCalendar";
            this.txtBoxCalendar.PasswordChar = '\0';
            this.txtBoxCalendar.Size = new System.Drawing.Size(180, 28);
            this.txtBoxCalendar.TabIndex = 22;
            this.txtBoxCalendar.TabStop = false;
            this.txtBoxCalendar.UseSystemPasswordChar = false;
            this.txtBoxCalendar.WatermarkText = null;
            // 
            // picBoxBackupOnlyItamNewerThan
            // 
            this.picBoxBackupOnlyItamNewerThan.Image = Resource.YouTubeSetting_CheckBoxNoCheck;
            this.picBoxBackupOnlyItamNewerThan.Location = new System.Drawing.Point(12, 16);
            this.picBoxBackupOnlyItamNewerThan.Name = "picBoxBackupOnlyItamNewerThan";
            this.picBoxBackupOnlyItamNewerThan.Size = new System.Drawing.Size(12, 12);
            this.picBoxBackupOnlyItamNewerThan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxBackupOnlyItamNewerThan.TabIndex = 8;
            this.picBoxBackupOnlyItamNewerThan.TabStop = false;
            this.picBoxBackupOnlyItamNewerThan.Click += new System.EventHandler(this.picBoxBackupOnlyItamNewerThan_Click);
            // 
            // picBoxYouTubeBackupEnableDisable
            // 
            this.picBoxYouTubeBackupEnableDisable.Image = ((System.Drawing.Image)(resources.GetObject("picBoxYouTubeBackupEnableDisable.Image")));
            this.picBoxYouTubeBackupEnableDisable.Location = new System.Drawing.Point(11, 80);
            this.picBoxYouTubeBackupEnableDisable.Name = "picBoxYouTubeBackupEnableDisable";
            this.picBoxYouTubeBackupEnableDisable.Size = new System.Drawing.Size(15, 15);
            this.picBoxYouTubeBackupEnableDisable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxYouTubeBackupEnableDisable.TabIndex = 14;
            this.picBoxYouTubeBackupEnableDisable.TabStop = false;
            // 
            // lblLimitFileTypeToBackup
            // 
            this.lblLimitFileTypeToBackup.AutoSize = true;
            this.lblLimitFileTypeToBackup.Enabled = false;
            this.lblLimitFileTypeToBackup.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblLimitFileTypeToBackup.Location = new System.Drawing.Point(31, 48);
            this.lblLimitFileTypeToBackup.Name = "lblLimitFileTypeToBackup";
            this.lblLimitFileTypeToBackup.Size = new System.Drawing.Size(152, 14);
            this.lblLimitFileTypeToBackup.TabIndex = 29;
            this.lblLimitFileTypeToBackup.Text = "Limit file types to back up:";
            // 
            // picBoxCloseAdvanced
            // 
            this.picBoxCloseAdvanced.Image = Resource.YouTubeSetting_IconOpenAdvanced;
            this.picBoxCloseAdvanced.Location = new System.Drawing.Point(85, 202);
            this.picBoxCloseAdvanced.Name = "picBoxCloseAdvanced";
            this.picBoxCloseAdvanced.Size = new System.Drawing.Size(17, 15);
            this.picBoxCloseAdvanced.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBoxCloseAdvanced.TabIndex = 7;
            this.picBoxCloseAdvanced.TabStop = false;
            this.picBoxCloseAdvanced.Click += new System.EventHandler(this.picBoxCloseAdvanced_Click);
            // 
            // lblServiceSetup
            // 
            this.lblServiceSetup.AutoSize = true;
            this.lblServiceSetup.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            this.lblServiceSetup.Location = new System.Drawing.Point(16, 9);
            this.lblServiceSetup.Name = "lblServiceSetup";
            this.lblServiceSetup.Size = new System.Drawing.Size(301, 24);
            this.lblServiceSetup.TabIndex = 28;
            this.lblServiceSetup.Text = "Set up your YouTube backup";
            // 
            // pictBoxNavigateBack
            // 
            this.pictBoxNavigateBack.Image = Resource.YouTubeSetting_BackButton_Disabled;
            this.pictBoxNavigateBack.Location = new System.Drawing.Point(20, 47);
            this.pictBoxNavigateBack.Name = "pictBoxNavigateBack";
            this.pictBoxNavigateBack.Size = new System.Drawing.Size(20, 20);
            this.pictBoxNavigateBack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictBoxNavigateBack.TabIndex = 29;
            this.pictBoxNavigateBack.TabStop = false;
            this.pictBoxNavigateBack.Click += new System.EventHandler(this.pictBoxNavigateBack_Click);
            // 
            // lblServiceName
            // 
            this.lblServiceName.AutoSize = true;
            this.lblServiceName.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblServiceName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblServiceName.Location = new System.Drawing.Point(42, 50);
            this.lblServiceName.Name = "lblServiceName";
            this.lblServiceName.Size = new System.Drawing.Size(58, 14);
            this.lblServiceName.TabIndex = 30;
            this.lblServiceName.Text = "YouTube";
            // 
            // pictboxBreadCrumIcon
            // 
            this.pictboxBreadCrumIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictboxBreadCrumIcon.Image = Resource.YouTubeSetting_BreadCrumb;
            this.pictboxBreadCrumIcon.Location = new System.Drawing.Point(103, 55);
            this.pictboxBreadCrumIcon.Name = "pictboxBreadCrumIcon";
            this.pictboxBreadCrumIcon.Size = new System.Drawing.Size(5, 5);
            this.pictboxBreadCrumIcon.TabIndex = 31;
            this.pictboxBreadCrumIcon.TabStop = false;
            // 
            // lblSetup
            // 
            this.lblSetup.AutoSize = true;
            this.lblSetup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblSetup.Location = new System.Drawing.Point(111, 50);
            this.lblSetup.Name = "lblSetup";
            this.lblSetup.Size = new System.Drawing.Size(44, 14);
            this.lblSetup.TabIndex = 32;
            this.lblSetup.Text = "Setup";
            // 
            // lnkHelp
            // 
            this.lnkHelp.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.BackColor = System.Drawing.Color.Transparent;
            this.lnkHelp.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lnkHelp.Font = new System.Drawing.Font("Tahoma", 8.25F); 
            this.lnkHelp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkHelp.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkHelp.Location = new System.Drawing.Point(120, 95);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(176, 13);
            this.lnkHelp.TabIndex = 33;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Why am I asked for account details";
            this.lnkHelp.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // pictBoxAdvancedSeparator
            // 
            this.pictBoxAdvancedSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxAdvancedSeparator.BackgroundImage = Resource.YouTubeSetting_SeparationLine;
            this.pictBoxAdvancedSeparator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictBoxAdvancedSeparator.Location = new System.Drawing.Point(99, 209);
            this.pictBoxAdvancedSeparator.Name = "pictBoxAdvancedSeparator";
            this.pictBoxAdvancedSeparator.Size = new System.Drawing.Size(595, 1);
            this.pictBoxAdvancedSeparator.TabIndex = 78;
            this.pictBoxAdvancedSeparator.TabStop = false;
            // 
            // pictBoxMidSeparator
            // 
            this.pictBoxMidSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxMidSeparator.BackgroundImage = Resource.YouTubeSetting_SeparationLine;
            this.pictBoxMidSeparator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictBoxMidSeparator.Location = new System.Drawing.Point(16, 74);
            this.pictBoxMidSeparator.Name = "pictBoxMidSeparator";
            this.pictBoxMidSeparator.Size = new System.Drawing.Size(694, 1);
            this.pictBoxMidSeparator.TabIndex = 77;
            this.pictBoxMidSeparator.TabStop = false;
            // 
            // pictBoxTopSeparator
            // 
            this.pictBoxTopSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxTopSeparator.BackgroundImage = Resource.YouTubeSetting_SeparationLine;
            this.pictBoxTopSeparator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictBoxTopSeparator.Location = new System.Drawing.Point(16, 40);
            this.pictBoxTopSeparator.Name = "pictBoxTopSeparator";
            this.pictBoxTopSeparator.Size = new System.Drawing.Size(694, 1);
            this.pictBoxTopSeparator.TabIndex = 76;
            this.pictBoxTopSeparator.TabStop = false;
            // 
            // lblNamePasswordError
            // 
            this.lblNamePasswordError.BackColor = System.Drawing.Color.Transparent;
            this.lblNamePasswordError.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblNamePasswordError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblNamePasswordError.Location = new System.Drawing.Point(28, 4);
            this.lblNamePasswordError.Name = "lblNamePasswordError";
            this.lblNamePasswordError.Size = new System.Drawing.Size(444, 19);
            this.lblNamePasswordError.TabIndex = 25;
            this.lblNamePasswordError.Text = "Invalid username or password";
            this.lblNamePasswordError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlError
            // 
            this.pnlError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlError.BackgroundImage = Resource.YouTubeSetting_InvalidUsrPasswordError;
            this.pnlError.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlError.Controls.Add(this.lblNamePasswordError);
            this.pnlError.Location = new System.Drawing.Point(10, 437);
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(675, 25);
            this.pnlError.TabIndex = 34;
            this.pnlError.Visible = false;
            // 
            // btnDone
            // 
            this.btnDone.AutoSize = true;
            this.btnDone.BackColor = System.Drawing.Color.Transparent;
            this.btnDone.DownImage = null;
            this.btnDone.FlatAppearance.BorderSize = 0;
            this.btnDone.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDone.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDone.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnDone.HoverImage = Resource.YouTubeSetting_DoneButton_Hover;
            this.btnDone.Image = Resource.YouTubeSetting_DoneButton;
            this.btnDone.Location = new System.Drawing.Point(164, 368);
            this.btnDone.Name = "picBtnDone";
            this.btnDone.NormalImage = Resource.YouTubeSetting_DoneButton;
            this.btnDone.Size = new System.Drawing.Size(102, 37);
            this.btnDone.TabIndex = 2;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = false;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // lnkCancel
            // 
            this.lnkCancel.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.lnkCancel.AutoSize = true;
            this.lnkCancel.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lnkCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lnkCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkCancel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkCancel.Location = new System.Drawing.Point(315, 379);
            this.lnkCancel.Name = "linkCancel";
            this.lnkCancel.Size = new System.Drawing.Size(42, 14);
            this.lnkCancel.TabIndex = 5;
            this.lnkCancel.TabStop = true;
            this.lnkCancel.Text = "Cancel";
            this.lnkCancel.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCancel_LinkClicked);
            // 
            // YouTubeSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lnkCancel);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.pictBoxMidSeparator);
            this.Controls.Add(this.pictBoxTopSeparator);
            this.Controls.Add(this.pnlError);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.lblSetup);
            this.Controls.Add(this.pictboxBreadCrumIcon);
            this.Controls.Add(this.lblServiceName);
            this.Controls.Add(this.pictBoxNavigateBack);
            this.Controls.Add(this.lblServiceSetup);
            this.Controls.Add(this.pnlAdvanced);
            this.Controls.Add(this.picBoxCloseAdvanced);
            this.Controls.Add(this.lblAdvanced);
            this.Controls.Add(this.txtBoxYouTubePassword);
            this.Controls.Add(this.txtboxYouTubeUserName);
            this.Controls.Add(this.lblYouTubePassword);
            this.Controls.Add(this.lblYouTubeUserName);
            this.Controls.Add(this.lblAccountDetails);
            this.Controls.Add(this.pictBoxAdvancedSeparator);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Location = new System.Drawing.Point(10, 0);
            this.Name = "YouTubeSettings";
            this.Size = new System.Drawing.Size(687, 576);
            this.Click += new System.EventHandler(this.pnlAdvanced_Click);
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTerminateBackupFacebookService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLimitFileTypeToBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDropDownDisable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackupOnlyItamNewerThan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxYouTubeBackupEnableDisable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCloseAdvanced)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxNavigateBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictboxBreadCrumIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxAdvancedSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMidSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxTopSeparator)).EndInit();
            this.pnlError.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblAccountDetails;
        private System.Windows.Forms.Label lblYouTubeUserName;
        private System.Windows.Forms.Label lblYouTubePassword;
        private Selletor.CloudBackup.Common.CustomTextBox txtboxYouTubeUserName;
        private Selletor.CloudBackup.Common.CustomTextBox txtBoxYouTubePassword;
        private System.Windows.Forms.Label lblAdvanced;
        private System.Windows.Forms.PictureBox picBoxCloseAdvanced;
        private System.Windows.Forms.PictureBox picBoxBackupOnlyItamNewerThan;
        private System.Windows.Forms.Label lblBoxBackupOnlyItamNewerThan;
        private System.Windows.Forms.PictureBox picBoxYouTubeBackupEnableDisable;
        private System.Windows.Forms.Label lblYouTubeBackupEnable;
        private System.Windows.Forms.LinkLabel linkDisable;
        private System.Windows.Forms.Panel pnlAdvanced;
        private Selletor.CloudBackup.Common.ImageButton picBoxCalendarDisable;
        private Selletor.CloudBackup.Common.CustomTextBox txtBoxCalendar;
        private System.Windows.Forms.Label lblServiceSetup;
        private System.Windows.Forms.PictureBox pictBoxNavigateBack;
        private System.Windows.Forms.Label lblServiceName;
        private System.Windows.Forms.PictureBox pictboxBreadCrumIcon;
        private System.Windows.Forms.Label lblSetup;
        private System.Windows.Forms.LinkLabel lnkHelp;
        private System.Windows.Forms.PictureBox picBoxLimitFileTypeToBackup;
        private System.Windows.Forms.Label lblLimitFileTypeToBackup;
        private System.Windows.Forms.PictureBox picBoxDropDownDisable;
        private Selletor.CloudBackup.Common.CustomTextBox txtBoxBackupDataType;
        private System.Windows.Forms.PictureBox picBoxTerminateBackupFacebookService;
        private System.Windows.Forms.LinkLabel lblTerminateBackupYouTubeService;
        private System.Windows.Forms.PictureBox pictBoxAdvancedSeparator;
        private System.Windows.Forms.PictureBox pictBoxMidSeparator;
        private System.Windows.Forms.PictureBox pictBoxTopSeparator;
        private System.Windows.Forms.Label lblNamePasswordError;
        private System.Windows.Forms.Panel pnlError;
        private Selletor.CloudBackup.Common.ImageButton btnDone;
        private System.Windows.Forms.LinkLabel lnkCancel;
        private Selletor.CloudBackup.Common.CalendarControl ctrlCalendar;
    }
}
