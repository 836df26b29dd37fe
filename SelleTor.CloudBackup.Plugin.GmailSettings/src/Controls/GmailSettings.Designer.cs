namespace SelleTor.CloudBackup.Plugin.GmailSettings.Controls
{
    partial class GmailSettings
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

        private void InitializeComponent()
        {
            this.lblAccountDetails = new System.Windows.Forms.Label();
            this.lblGmailUserName = new System.Windows.Forms.Label();
            this.lblGmailPassword = new System.Windows.Forms.Label();
            this.lblAdvanced = new System.Windows.Forms.Label();
            this.lblBoxBackupOnlyItamNewerThan = new System.Windows.Forms.Label();
            this.lblGmailBackupEnable = new System.Windows.Forms.Label();
            this.linkDisable = new System.Windows.Forms.LinkLabel();
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this.picBoxDropDownDisable = new System.Windows.Forms.PictureBox();
            this.pnlBackupDataType = new System.Windows.Forms.Panel();
            this.btnOK = new Selletor.CloudBackup.Common.ImageButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lnkCancelBackupDataType = new System.Windows.Forms.LinkLabel();
            this.chkBoxBackupDataType = new System.Windows.Forms.CheckedListBox();
            this.txtBoxBackupDataType = new Selletor.CloudBackup.Common.CustomTextBox();
            this.picBoxTerminateBackupGmailService = new System.Windows.Forms.PictureBox();
            this.lblTerminateBackupGmailService = new System.Windows.Forms.LinkLabel();
            this.picBoxLimitFileTypeToBackup = new System.Windows.Forms.PictureBox();
            this.picBoxCalendarDisable = new Selletor.CloudBackup.Common.ImageButton();
            this.txtBoxCalendar = new Selletor.CloudBackup.Common.CustomTextBox();
            this.picBoxBackupOnlyItemNewerThan = new System.Windows.Forms.PictureBox();
            this.picBoxGmailBackupEnableDisable = new System.Windows.Forms.PictureBox();
            this.lblLimitFileTypeToBackup = new System.Windows.Forms.Label();
            this.ctrlCalendar = new Selletor.CloudBackup.Common.CalendarControl();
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
            this.picBoxNamePasswordError = new System.Windows.Forms.PictureBox();
            this.lblNamePasswordError = new System.Windows.Forms.Label();
            this.pnlError = new System.Windows.Forms.Panel();
            this.lnkCancel = new System.Windows.Forms.LinkLabel();
            this.btnDone = new Selletor.CloudBackup.Common.ImageButton();
            this.txtBoxGmailPassword = new Selletor.CloudBackup.Common.CustomTextBox();
            this.txtboxGmailUserName = new Selletor.CloudBackup.Common.CustomTextBox();
            this.pnlIMAPError = new System.Windows.Forms.Panel();
            this.lnkImapHelp = new System.Windows.Forms.LinkLabel();
            this.lblImapError = new System.Windows.Forms.Label();
            this.pnlAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDropDownDisable)).BeginInit();
            this.pnlBackupDataType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTerminateBackupGmailService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLimitFileTypeToBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackupOnlyItemNewerThan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGmailBackupEnableDisable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCloseAdvanced)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxNavigateBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictboxBreadCrumIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxAdvancedSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMidSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxTopSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxNamePasswordError)).BeginInit();
            this.pnlError.SuspendLayout();
            this.pnlIMAPError.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAccountDetails
            // 
            this.lblAccountDetails.AutoSize = true;
            this.lblAccountDetails.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccountDetails.Location = new System.Drawing.Point(20, 94);
            this.lblAccountDetails.Name = "lblAccountDetails";
            this.lblAccountDetails.Size = new System.Drawing.Size(103, 14);
            this.lblAccountDetails.TabIndex = 0;
            this.lblAccountDetails.Text = "Account Details";
            // 
            // lblGmailUserName
            // 
            this.lblGmailUserName.AutoSize = true;
            this.lblGmailUserName.Location = new System.Drawing.Point(20, 135);
            this.lblGmailUserName.Name = "lblGmailUserName";
            this.lblGmailUserName.Size = new System.Drawing.Size(96, 14);
            this.lblGmailUserName.TabIndex = 2;
            this.lblGmailUserName.Text = "Gmail username:";
            // 
            // lblGmailPassword
            // 
            this.lblGmailPassword.AutoSize = true;
            this.lblGmailPassword.Location = new System.Drawing.Point(20, 166);
            this.lblGmailPassword.Name = "lblGmailPassword";
            this.lblGmailPassword.Size = new System.Drawing.Size(94, 14);
            this.lblGmailPassword.TabIndex = 3;
            this.lblGmailPassword.Text = "Gmail password:";
            // 
            // lblAdvanced
            // 
            this.lblAdvanced.AutoSize = true;
            this.lblAdvanced.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.lblBoxBackupOnlyItamNewerThan.Location = new System.Drawing.Point(31, 16);
            this.lblBoxBackupOnlyItamNewerThan.Name = "lblBoxBackupOnlyItamNewerThan";
            this.lblBoxBackupOnlyItamNewerThan.Size = new System.Drawing.Size(177, 14);
            this.lblBoxBackupOnlyItamNewerThan.TabIndex = 10;
            this.lblBoxBackupOnlyItamNewerThan.Text = "Backup only items newer than:";
            // 
            // lblGmailBackupEnable
            // 
            this.lblGmailBackupEnable.AutoSize = true;
            this.lblGmailBackupEnable.Location = new System.Drawing.Point(31, 81);
            this.lblGmailBackupEnable.Name = "lblGmailBackupEnable";
            this.lblGmailBackupEnable.Size = new System.Drawing.Size(125, 14);
            this.lblGmailBackupEnable.TabIndex = 17;
            this.lblGmailBackupEnable.Text = "Gmail backup enabled";
            // 
            // linkDisable
            // 
            this.linkDisable.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.linkDisable.AutoSize = true;
            this.linkDisable.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.linkDisable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkDisable.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkDisable.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkDisable.Location = new System.Drawing.Point(157, 81);
            this.linkDisable.Name = "linkDisable";
            this.linkDisable.Size = new System.Drawing.Size(44, 14);
            this.linkDisable.TabIndex = 4;
            this.linkDisable.TabStop = true;
            this.linkDisable.Text = "Disable";
            this.linkDisable.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkDisable.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDisable_LinkClicked);
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAdvanced.Controls.Add(this.picBoxDropDownDisable);
            this.pnlAdvanced.Controls.Add(this.pnlBackupDataType);
            this.pnlAdvanced.Controls.Add(this.txtBoxBackupDataType);
            this.pnlAdvanced.Controls.Add(this.picBoxTerminateBackupGmailService);
            this.pnlAdvanced.Controls.Add(this.lblTerminateBackupGmailService);
            this.pnlAdvanced.Controls.Add(this.picBoxLimitFileTypeToBackup);
            this.pnlAdvanced.Controls.Add(this.picBoxCalendarDisable);
            this.pnlAdvanced.Controls.Add(this.txtBoxCalendar);
            this.pnlAdvanced.Controls.Add(this.picBoxBackupOnlyItemNewerThan);
            this.pnlAdvanced.Controls.Add(this.linkDisable);
            this.pnlAdvanced.Controls.Add(this.lblGmailBackupEnable);
            this.pnlAdvanced.Controls.Add(this.picBoxGmailBackupEnableDisable);
            this.pnlAdvanced.Controls.Add(this.lblBoxBackupOnlyItamNewerThan);
            this.pnlAdvanced.Controls.Add(this.lblLimitFileTypeToBackup);
            this.pnlAdvanced.Controls.Add(this.ctrlCalendar);
            this.pnlAdvanced.Location = new System.Drawing.Point(10, 225);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(608, 220);
            this.pnlAdvanced.TabIndex = 3;
            this.pnlAdvanced.TabStop = true;
            this.pnlAdvanced.Visible = false;
            this.pnlAdvanced.Click += new System.EventHandler(this.pnlAdvanced_Click);
            // 
            // picBoxDropDownDisable
            // 
            this.picBoxDropDownDisable.Enabled = false;
            this.picBoxDropDownDisable.Image = Resource.GmailSetting_ButtonDropDownDisable;
            this.picBoxDropDownDisable.Location = new System.Drawing.Point(424, 46);
            this.picBoxDropDownDisable.Name = "picBoxDropDownDisable";
            this.picBoxDropDownDisable.Size = new System.Drawing.Size(21, 21);
            this.picBoxDropDownDisable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxDropDownDisable.TabIndex = 30;
            this.picBoxDropDownDisable.TabStop = false;
            this.picBoxDropDownDisable.Click += new System.EventHandler(this.picBoxDropDownDisable_Click);
            // 
            // pnlBackupDataType
            // 
            this.pnlBackupDataType.BackColor = System.Drawing.Color.Transparent;
            this.pnlBackupDataType.BackgroundImage = Resource.GmailSetting_DataType_Background;
            this.pnlBackupDataType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBackupDataType.Controls.Add(this.btnOK);
            this.pnlBackupDataType.Controls.Add(this.pictureBox1);
            this.pnlBackupDataType.Controls.Add(this.lnkCancelBackupDataType);
            this.pnlBackupDataType.Controls.Add(this.chkBoxBackupDataType);
            this.pnlBackupDataType.Location = new System.Drawing.Point(268, 69);
            this.pnlBackupDataType.Name = "pnlBackupDataType";
            this.pnlBackupDataType.Size = new System.Drawing.Size(180, 91);
            this.pnlBackupDataType.TabIndex = 36;
            this.pnlBackupDataType.Visible = false;
            this.pnlBackupDataType.Leave += new System.EventHandler(this.pnlBackupDataType_Leave);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.DownImage = null;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.HoverImage = Resource.GmailSetting_OkButton_Hover;
            this.btnOK.Image = Resource.GmailSetting_OkButton;
            this.btnOK.Location = new System.Drawing.Point(29, 52);
            this.btnOK.Name = "picBtnOK";
            this.btnOK.NormalImage = Resource.GmailSetting_OkButton;
            this.btnOK.Size = new System.Drawing.Size(53, 31);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOkBackupDataType_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackgroundImage = Resource.GmailSetting_SeparationLine;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(6, 49);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(170, 1);
            this.pictureBox1.TabIndex = 79;
            this.pictureBox1.TabStop = false;
            // 
            // lnkCancelBackupDataType
            // 
            this.lnkCancelBackupDataType.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.lnkCancelBackupDataType.AutoSize = true;
            this.lnkCancelBackupDataType.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lnkCancelBackupDataType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkCancelBackupDataType.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkCancelBackupDataType.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkCancelBackupDataType.Location = new System.Drawing.Point(94, 60);
            this.lnkCancelBackupDataType.Name = "lnkCancelBackupDataType";
            this.lnkCancelBackupDataType.Size = new System.Drawing.Size(42, 14);
            this.lnkCancelBackupDataType.TabIndex = 7;
            this.lnkCancelBackupDataType.TabStop = true;
            this.lnkCancelBackupDataType.Text = "Cancel";
            this.lnkCancelBackupDataType.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkCancelBackupDataType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCancelBackupDataType_LinkClicked);
            // 
            // chkBoxBackupDataType
            // 
            this.chkBoxBackupDataType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.chkBoxBackupDataType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chkBoxBackupDataType.CheckOnClick = true;
            this.chkBoxBackupDataType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.chkBoxBackupDataType.FormattingEnabled = true;
            this.chkBoxBackupDataType.Items.AddRange(new object[] {
            "Friends",
            "Messages"});
            this.chkBoxBackupDataType.Location = new System.Drawing.Point(13, 10);
            this.chkBoxBackupDataType.Name = "chkBoxBackupDataType";
            this.chkBoxBackupDataType.Size = new System.Drawing.Size(151, 34);
            this.chkBoxBackupDataType.TabIndex = 0;
            // 
            // txtBoxBackupDataType
            // 
            this.txtBoxBackupDataType.Enabled = false;
            this.txtBoxBackupDataType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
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
            // picBoxTerminateBackupGmailService
            // 
            this.picBoxTerminateBackupGmailService.Image = Resource.GmailSetting_RoundX;
            this.picBoxTerminateBackupGmailService.Location = new System.Drawing.Point(11, 112);
            this.picBoxTerminateBackupGmailService.Name = "picBoxTerminateBackupGmailService";
            this.picBoxTerminateBackupGmailService.Size = new System.Drawing.Size(15, 15);
            this.picBoxTerminateBackupGmailService.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxTerminateBackupGmailService.TabIndex = 34;
            this.picBoxTerminateBackupGmailService.TabStop = false;
            // 
            // lblTerminateBackupGmailService
            // 
            this.lblTerminateBackupGmailService.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.lblTerminateBackupGmailService.AutoSize = true;
            this.lblTerminateBackupGmailService.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lblTerminateBackupGmailService.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblTerminateBackupGmailService.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblTerminateBackupGmailService.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblTerminateBackupGmailService.Location = new System.Drawing.Point(31, 113);
            this.lblTerminateBackupGmailService.Name = "lblTerminateBackupGmailService";
            this.lblTerminateBackupGmailService.Size = new System.Drawing.Size(360, 14);
            this.lblTerminateBackupGmailService.TabIndex = 5;
            this.lblTerminateBackupGmailService.TabStop = true;
            this.lblTerminateBackupGmailService.Text = "Terminate backing up this service, and delete all backed-up data";
            this.lblTerminateBackupGmailService.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblTerminateBackupGmailService.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblTerminateBackupGmailService_LinkClicked);
            // 
            // picBoxLimitFileTypeToBackup
            // 
            this.picBoxLimitFileTypeToBackup.Image = Resource.GmailSetting_ButtonCheckBoxNormallimitFile;
            this.picBoxLimitFileTypeToBackup.Location = new System.Drawing.Point(12, 48);
            this.picBoxLimitFileTypeToBackup.Name = "picBoxLimitFileTypeToBackup";
            this.picBoxLimitFileTypeToBackup.Size = new System.Drawing.Size(12, 12);
            this.picBoxLimitFileTypeToBackup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxLimitFileTypeToBackup.TabIndex = 28;
            this.picBoxLimitFileTypeToBackup.TabStop = false;
            this.picBoxLimitFileTypeToBackup.Click += new System.EventHandler(this.picBoxLimitFileTypeToBackup_Click);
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
            this.picBoxCalendarDisable.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.picBoxCalendarDisable.HoverImage = null;
            this.picBoxCalendarDisable.Image = Resource.GmailSetting_ButtonCalendarDisable;
            this.picBoxCalendarDisable.Location = new System.Drawing.Point(424, 14);
            this.picBoxCalendarDisable.Name = "picBoxCalendarDisable";
            this.picBoxCalendarDisable.NormalImage = Resource.GmailSetting_ButtonCalendarDisable;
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
            // picBoxBackupOnlyItemNewerThan
            // 
            this.picBoxBackupOnlyItemNewerThan.Image = Resource.GmailSetting_CheckBoxNoCheck;
            this.picBoxBackupOnlyItemNewerThan.Location = new System.Drawing.Point(12, 16);
            this.picBoxBackupOnlyItemNewerThan.Name = "picBoxBackupOnlyItemNewerThan";
            this.picBoxBackupOnlyItemNewerThan.Size = new System.Drawing.Size(12, 12);
            this.picBoxBackupOnlyItemNewerThan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxBackupOnlyItemNewerThan.TabIndex = 8;
            this.picBoxBackupOnlyItemNewerThan.TabStop = false;
            this.picBoxBackupOnlyItemNewerThan.Click += new System.EventHandler(this.picBoxBackupOnlyItamNewerThan_Click);
            // 
            // picBoxGmailBackupEnableDisable
            // 
            this.picBoxGmailBackupEnableDisable.Image = Resource.GmailSetting_RoundCheckMark;
            this.picBoxGmailBackupEnableDisable.Location = new System.Drawing.Point(11, 80);
            this.picBoxGmailBackupEnableDisable.Name = "picBoxGmailBackupEnableDisable";
            this.picBoxGmailBackupEnableDisable.Size = new System.Drawing.Size(15, 15);
            this.picBoxGmailBackupEnableDisable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxGmailBackupEnableDisable.TabIndex = 14;
            this.picBoxGmailBackupEnableDisable.TabStop = false;
            // 
            // lblLimitFileTypeToBackup
            // 
            this.lblLimitFileTypeToBackup.AutoSize = true;
            this.lblLimitFileTypeToBackup.Location = new System.Drawing.Point(31, 48);
            this.lblLimitFileTypeToBackup.Name = "lblLimitFileTypeToBackup";
            this.lblLimitFileTypeToBackup.Size = new System.Drawing.Size(152, 14);
            this.lblLimitFileTypeToBackup.TabIndex = 29;
            this.lblLimitFileTypeToBackup.Text = "Limit file types to back up:";
            // 
            // ctrlCalendar
            // 
            this.ctrlCalendar.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCalendar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlCalendar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlCalendar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.ctrlCalendar.Location = new System.Drawing.Point(268, 38);
            this.ctrlCalendar.MaximumSize = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.MinimumSize = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.Name = "ctrlCalendar";
            this.ctrlCalendar.Size = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.TabIndex = 26;
            this.ctrlCalendar.Visible = false;
            this.ctrlCalendar.CalendarDateSelected += new Selletor.CloudBackup.Common.CalendarControl.CalendarDateSelectedEvent(this.calender_DateSelected);
            // 
            // picBoxCloseAdvanced
            // 
            this.picBoxCloseAdvanced.Image = Resource.GmailSetting_IconOpenAdvanced;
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
            this.lblServiceSetup.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceSetup.Location = new System.Drawing.Point(16, 9);
            this.lblServiceSetup.Name = "lblServiceSetup";
            this.lblServiceSetup.Size = new System.Drawing.Size(271, 24);
            this.lblServiceSetup.TabIndex = 28;
            this.lblServiceSetup.Text = "Set up your Gmail backup";
            // 
            // pictBoxNavigateBack
            // 
            this.pictBoxNavigateBack.Image = Resource.GmailSetting_BackButton_Disabled;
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
            this.lblServiceName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblServiceName.Location = new System.Drawing.Point(42, 50);
            this.lblServiceName.Name = "lblServiceName";
            this.lblServiceName.Size = new System.Drawing.Size(89, 14);
            this.lblServiceName.TabIndex = 30;
            this.lblServiceName.Text = "My Gmail Items";
            // 
            // pictboxBreadCrumIcon
            // 
            this.pictboxBreadCrumIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictboxBreadCrumIcon.Image = Resource.GmailSetting_BreadCrumb;
            this.pictboxBreadCrumIcon.Location = new System.Drawing.Point(83, 55);
            this.pictboxBreadCrumIcon.Name = "pictboxBreadCrumIcon";
            this.pictboxBreadCrumIcon.Size = new System.Drawing.Size(5, 5);
            this.pictboxBreadCrumIcon.TabIndex = 31;
            this.pictboxBreadCrumIcon.TabStop = false;
            // 
            // lblSetup
            // 
            this.lblSetup.AutoSize = true;
            this.lblSetup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetup.Location = new System.Drawing.Point(91, 50);
            this.lblSetup.Name = "lblSetup";
            this.lblSetup.Size = new System.Drawing.Size(44, 14);
            this.lblSetup.TabIndex = 32;
            this.lblSetup.Text = "Setup";
            // 
            // lnkHelp
            // 
            this.lnkHelp.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lnkHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkHelp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkHelp.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkHelp.Location = new System.Drawing.Point(125, 95);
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
            this.pictBoxAdvancedSeparator.BackgroundImage = Resource.GmailSetting_SeparationLine;
            this.pictBoxAdvancedSeparator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictBoxAdvancedSeparator.Location = new System.Drawing.Point(99, 209);
            this.pictBoxAdvancedSeparator.Name = "pictBoxAdvancedSeparator";
            this.pictBoxAdvancedSeparator.Size = new System.Drawing.Size(589, 1);
            this.pictBoxAdvancedSeparator.TabIndex = 78;
            this.pictBoxAdvancedSeparator.TabStop = false;
            // 
            // pictBoxMidSeparator
            // 
            this.pictBoxMidSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxMidSeparator.BackgroundImage = Resource.GmailSetting_SeparationLine;
            this.pictBoxMidSeparator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictBoxMidSeparator.Location = new System.Drawing.Point(16, 74);
            this.pictBoxMidSeparator.Name = "pictBoxMidSeparator";
            this.pictBoxMidSeparator.Size = new System.Drawing.Size(695, 1);
            this.pictBoxMidSeparator.TabIndex = 77;
            this.pictBoxMidSeparator.TabStop = false;
            // 
            // pictBoxTopSeparator
            // 
            this.pictBoxTopSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxTopSeparator.BackgroundImage = Resource.GmailSetting_SeparationLine;
            this.pictBoxTopSeparator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictBoxTopSeparator.Location = new System.Drawing.Point(16, 43);
            this.pictBoxTopSeparator.Name = "pictBoxTopSeparator";
            this.pictBoxTopSeparator.Size = new System.Drawing.Size(695, 1);
            this.pictBoxTopSeparator.TabIndex = 76;
            this.pictBoxTopSeparator.TabStop = false;
            // 
            // picBoxNamePasswordError
            // 
            this.picBoxNamePasswordError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picBoxNamePasswordError.Image = Resource.GmailSetting_InvalidUsrPasswordError;
            this.picBoxNamePasswordError.Location = new System.Drawing.Point(69, 44);
            this.picBoxNamePasswordError.Name = "picBoxNamePasswordError";
            this.picBoxNamePasswordError.Size = new System.Drawing.Size(676, 41);
            this.picBoxNamePasswordError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBoxNamePasswordError.TabIndex = 24;
            this.picBoxNamePasswordError.TabStop = false;
            // 
            // lblNamePasswordError
            // 
            this.lblNamePasswordError.BackColor = System.Drawing.Color.Transparent;
            this.lblNamePasswordError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblNamePasswordError.Location = new System.Drawing.Point(32, 3);
            this.lblNamePasswordError.Name = "lblNamePasswordError";
            this.lblNamePasswordError.Size = new System.Drawing.Size(417, 19);
            this.lblNamePasswordError.TabIndex = 25;
            this.lblNamePasswordError.Text = "Invalid username or password";
            this.lblNamePasswordError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlError
            // 
            this.pnlError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlError.BackgroundImage = Resource.GmailSetting_InvalidUsrPasswordError;
            this.pnlError.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlError.Controls.Add(this.lblNamePasswordError);
            this.pnlError.Controls.Add(this.picBoxNamePasswordError);
            this.pnlError.Location = new System.Drawing.Point(10, 451);
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(676, 25);
            this.pnlError.TabIndex = 34;
            this.pnlError.Visible = false;
            // 
            // lnkCancel
            // 
            this.lnkCancel.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.lnkCancel.AutoSize = true;
            this.lnkCancel.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lnkCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkCancel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkCancel.Location = new System.Drawing.Point(315, 379);
            this.lnkCancel.Name = "linkCancel";
            this.lnkCancel.Size = new System.Drawing.Size(42, 14);
            this.lnkCancel.TabIndex = 8;
            this.lnkCancel.TabStop = true;
            this.lnkCancel.Text = "Cancel";
            this.lnkCancel.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCancel_LinkClicked);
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
            this.btnDone.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.HoverImage = Resource.GmailSetting_DoneButton_Hover;
            this.btnDone.Image = Resource.GmailSetting_DoneButton;
            this.btnDone.Location = new System.Drawing.Point(164, 368);
            this.btnDone.Name = "picBtnDone";
            this.btnDone.NormalImage = Resource.GmailSetting_DoneButton;
            this.btnDone.Size = new System.Drawing.Size(102, 37);
            this.btnDone.TabIndex = 2;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = false;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // txtBoxGmailPassword
            // 
            this.txtBoxGmailPassword.BackColor = System.Drawing.Color.Transparent;
            this.txtBoxGmailPassword.IsPassword = true;
            this.txtBoxGmailPassword.IsReadOnly = false;
            this.txtBoxGmailPassword.Location = new System.Drawing.Point(174, 159);
            this.txtBoxGmailPassword.Name = "txtBoxGmailPassword";
            this.txtBoxGmailPassword.PasswordChar = '●';
            this.txtBoxGmailPassword.Size = new System.Drawing.Size(294, 28);
            this.txtBoxGmailPassword.TabIndex = 1;
            this.txtBoxGmailPassword.UseSystemPasswordChar = true;
            this.txtBoxGmailPassword.WatermarkText = null;
            this.txtBoxGmailPassword.TextChanged += new System.EventHandler(this.txtboxGmailUserNamePassword_TextChanged);
            this.txtBoxGmailPassword.TextBox_TextChanged += new Selletor.CloudBackup.Common.CustomTextBox.CustomTextBox_TextChanged(this.txtboxGmailUserNamePassword_TextChanged);
            // 
            // txtboxGmailUserName
            // 
            this.txtboxGmailUserName.BackColor = System.Drawing.Color.Transparent;
            this.txtboxGmailUserName.IsPassword = false;
            this.txtboxGmailUserName.IsReadOnly = false;
            this.txtboxGmailUserName.Location = new System.Drawing.Point(174, 128);
            this.txtboxGmailUserName.Name = "txtboxGmailUserName";
            this.txtboxGmailUserName.PasswordChar = '\0';
            this.txtboxGmailUserName.Size = new System.Drawing.Size(294, 28);
            this.txtboxGmailUserName.TabIndex = 0;
            this.txtboxGmailUserName.UseSystemPasswordChar = false;
            this.txtboxGmailUserName.WatermarkText = null;
            this.txtboxGmailUserName.TextChanged += new System.EventHandler(this.txtboxGmailUserNamePassword_TextChanged);
            this.txtboxGmailUserName.TextBox_TextChanged += new Selletor.CloudBackup.Common.CustomTextBox.CustomTextBox_TextChanged(this.txtboxGmailUserNamePassword_TextChanged);
            // 
            // pnlIMAPError
            // 
            this.pnlIMAPError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlIMAPError.BackgroundImage = Resource.GmailSetting_InvalidUsrPasswordError;
            this.pnlIMAPError.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlIMAPError.Controls.Add(this.lnkImapHelp);
            this.pnlIMAPError.Controls.Add(this.lblImapError);
            this.pnlIMAPError.Location = new System.Drawing.Point(10, 443);
            this.pnlIMAPError.Name = "pnlIMAPError";
            this.pnlIMAPError.Size = new System.Drawing.Size(676, 54);
            this.pnlIMAPError.TabIndex = 35;
            this.pnlIMAPError.Visible = false;
            // 
            // lnkImapHelp
            // 
            this.lnkImapHelp.AutoSize = true;
            this.lnkImapHelp.BackColor = System.Drawing.Color.Transparent;
            this.lnkImapHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkImapHelp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkImapHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkImapHelp.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkImapHelp.Location = new System.Drawing.Point(8, 36);
            this.lnkImapHelp.Name = "lnkImapHelp";
            this.lnkImapHelp.Size = new System.Drawing.Size(147, 13);
            this.lnkImapHelp.TabIndex = 26;
            this.lnkImapHelp.TabStop = true;
            this.lnkImapHelp.Text = "[ IMAP enabling instructions ]";
            this.lnkImapHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkImapHelp_LinkClicked);
            // 
            // lblImapError
            // 
            this.lblImapError.BackColor = System.Drawing.Color.Transparent;
            this.lblImapError.Font = new System.Drawing.Font("Tahoma", 7.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImapError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblImapError.Location = new System.Drawing.Point(7, 5);
            this.lblImapError.Name = "lblImapError";
            this.lblImapError.Size = new System.Drawing.Size(619, 28);
            this.lblImapError.TabIndex = 25;
            this.lblImapError.Text = "Cloud Catcher™ Software requires IMAP to be enabled for your Gmail account. Your IMAP access is disabled in Gmail. Please set up the service again after you enable IMAP.";
            // 
            // GmailSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlIMAPError);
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
            this.Controls.Add(this.txtBoxGmailPassword);
            this.Controls.Add(this.txtboxGmailUserName);
            this.Controls.Add(this.lblGmailPassword);
            this.Controls.Add(this.lblGmailUserName);
            this.Controls.Add(this.lblAccountDetails);
            this.Controls.Add(this.pictBoxAdvancedSeparator);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Location = new System.Drawing.Point(10, 0);
            this.Name = "GmailSettings";
            this.Size = new System.Drawing.Size(688, 583);
            this.Click += new System.EventHandler(this.pnlAdvanced_Click);
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDropDownDisable)).EndInit();
            this.pnlBackupDataType.ResumeLayout(false);
            this.pnlBackupDataType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTerminateBackupGmailService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLimitFileTypeToBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackupOnlyItemNewerThan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGmailBackupEnableDisable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCloseAdvanced)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxNavigateBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictboxBreadCrumIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxAdvancedSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMidSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxTopSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxNamePasswordError)).EndInit();
            this.pnlError.ResumeLayout(false);
            this.pnlIMAPError.ResumeLayout(false);
            this.pnlIMAPError.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblAccountDetails;
        private System.Windows.Forms.Label lblGmailUserName;
        private System.Windows.Forms.Label lblGmailPassword;
        private Selletor.CloudBackup.Common.CustomTextBox txtboxGmailUserName;
        private Selletor.CloudBackup.Common.CustomTextBox txtBoxGmailPassword;
        private System.Windows.Forms.Label lblAdvanced;
        private System.Windows.Forms.PictureBox picBoxCloseAdvanced;
        private System.Windows.Forms.PictureBox picBoxBackupOnlyItemNewerThan;
        private System.Windows.Forms.Label lblBoxBackupOnlyItamNewerThan;
        private System.Windows.Forms.PictureBox picBoxGmailBackupEnableDisable;
        private System.Windows.Forms.Label lblGmailBackupEnable;
        private System.Windows.Forms.LinkLabel linkDisable;
        private System.Windows.Forms.Panel pnlAdvanced;
        private Selletor.CloudBackup.Common.ImageButton picBoxCalendarDisable;
        private Selletor.CloudBackup.Common.CustomTextBox txtBoxCalendar;
        private Selletor.CloudBackup.Common.CalendarControl ctrlCalendar;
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
        private System.Windows.Forms.PictureBox picBoxTerminateBackupGmailService;
        private System.Windows.Forms.LinkLabel lblTerminateBackupGmailService;
        private System.Windows.Forms.PictureBox pictBoxAdvancedSeparator;
        private System.Windows.Forms.PictureBox pictBoxMidSeparator;
        private System.Windows.Forms.PictureBox pictBoxTopSeparator;
        private System.Windows.Forms.PictureBox picBoxNamePasswordError;
        private System.Windows.Forms.Label lblNamePasswordError;
        private System.Windows.Forms.Panel pnlError;
        private System.Windows.Forms.Panel pnlBackupDataType;
        private System.Windows.Forms.LinkLabel lnkCancelBackupDataType;
        private System.Windows.Forms.CheckedListBox chkBoxBackupDataType;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Selletor.CloudBackup.Common.ImageButton btnOK;
        private Selletor.CloudBackup.Common.ImageButton btnDone;
        private System.Windows.Forms.LinkLabel lnkCancel;
        private System.Windows.Forms.Panel pnlIMAPError;
        private System.Windows.Forms.Label lblImapError;
        private System.Windows.Forms.LinkLabel lnkImapHelp;
    }
}
