namespace SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Controls
{
    partial class GoogleDocsSettings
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
            this.lblAccountDetails = new System.Windows.Forms.Label();
            this.lblGoogleDocsUserName = new System.Windows.Forms.Label();
            this.lblGoogleDocsPassword = new System.Windows.Forms.Label();
            this.txtboxGoogleDocsUserName = new Selletor.CloudBackup.Common.CustomTextBox();
            this.txtBoxGoogleDocsPassword = new Selletor.CloudBackup.Common.CustomTextBox();
            this.lblAdvanced = new System.Windows.Forms.Label();
            this.lblBoxBackupOnlyItamNewerThan = new System.Windows.Forms.Label();
            this.lblGoogleDocsBackupEnable = new System.Windows.Forms.Label();
            this.linkDisable = new System.Windows.Forms.LinkLabel();
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this.ctrlCalendar = new Selletor.CloudBackup.Common.CalendarControl();
            this.picBoxDropDownDisable = new System.Windows.Forms.PictureBox();
            this.pnlBackupDataType = new System.Windows.Forms.Panel();
            this.picBtnOK = new Selletor.CloudBackup.Common.ImageButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lnkCancelBackupDataType = new System.Windows.Forms.LinkLabel();
            this.chkBoxBackupDataType = new System.Windows.Forms.CheckedListBox();
            this.picBoxTerminateBackupGoogleDocsService = new System.Windows.Forms.PictureBox();
            this.lblTerminateBackupGoogleDocsService = new System.Windows.Forms.LinkLabel();
            this.picBoxLimitFileTypeToBackup = new System.Windows.Forms.PictureBox();
            this.picBoxCalendarDisable = new Selletor.CloudBackup.Common.ImageButton();
            this.txtBoxCalendar = new Selletor.CloudBackup.Common.CustomTextBox();
            this.picBoxBackupOnlyItemNewerThan = new System.Windows.Forms.PictureBox();
            this.picBoxGoogleDocsBackupEnableDisable = new System.Windows.Forms.PictureBox();
            this.txtBoxBackupDataType = new Selletor.CloudBackup.Common.CustomTextBox();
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
            this.picBoxNamePasswordError = new System.Windows.Forms.PictureBox();
            this.lblNamePasswordError = new System.Windows.Forms.Label();
            this.pnlError = new System.Windows.Forms.Panel();
            this.picBtnDone = new Selletor.CloudBackup.Common.ImageButton();
            this.linkCancel = new System.Windows.Forms.LinkLabel();
            this.pnlAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDropDownDisable)).BeginInit();
            this.pnlBackupDataType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTerminateBackupGoogleDocsService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLimitFileTypeToBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackupOnlyItemNewerThan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGoogleDocsBackupEnableDisable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCloseAdvanced)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxNavigateBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictboxBreadCrumIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxAdvancedSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMidSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxTopSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxNamePasswordError)).BeginInit();
            this.pnlError.SuspendLayout();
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
            // lblGoogleDocsUserName
            // 
            this.lblGoogleDocsUserName.AutoSize = true;
            this.lblGoogleDocsUserName.Location = new System.Drawing.Point(20, 135);
            this.lblGoogleDocsUserName.Name = "lblGoogleDocsUserName";
            this.lblGoogleDocsUserName.Size = new System.Drawing.Size(136, 14);
            this.lblGoogleDocsUserName.TabIndex = 2;
            this.lblGoogleDocsUserName.Text = "Google Docs username:";
            // 
            // lblGoogleDocsPassword
            // 
            this.lblGoogleDocsPassword.AutoSize = true;
            this.lblGoogleDocsPassword.Location = new System.Drawing.Point(20, 166);
            this.lblGoogleDocsPassword.Name = "lblGoogleDocsPassword";
            this.lblGoogleDocsPassword.Size = new System.Drawing.Size(134, 14);
            this.lblGoogleDocsPassword.TabIndex = 3;
            this.lblGoogleDocsPassword.Text = "Google Docs password:";
            // 
            // txtboxGoogleDocsUserName
            // 
            this.txtboxGoogleDocsUserName.BackColor = System.Drawing.Color.Transparent;
            this.txtboxGoogleDocsUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.txtboxGoogleDocsUserName.IsPassword = false;
            this.txtboxGoogleDocsUserName.IsReadOnly = false;
            this.txtboxGoogleDocsUserName.Location = new System.Drawing.Point(174, 128);
            this.txtboxGoogleDocsUserName.Name = "txtboxGoogleDocsUserName";
            this.txtboxGoogleDocsUserName.PasswordChar = '\0';
            this.txtboxGoogleDocsUserName.Size = new System.Drawing.Size(294, 28);
            this.txtboxGoogleDocsUserName.TabIndex = 0;
            this.txtboxGoogleDocsUserName.UseSystemPasswordChar = false;
            this.txtboxGoogleDocsUserName.WatermarkText = null;
            this.txtboxGoogleDocsUserName.TextChanged += new System.EventHandler(this.txtboxGoogleDocsUserNamePassword_TextChanged);
            this.txtboxGoogleDocsUserName.TextBox_TextChanged += new Selletor.CloudBackup.Common.CustomTextBox.CustomTextBox_TextChanged(this.txtboxGoogleDocsUserNamePassword_TextChanged);
            // 
            // txtBoxGoogleDocsPassword
            // 
            this.txtBoxGoogleDocsPassword.BackColor = System.Drawing.Color.Transparent;
            this.txtBoxGoogleDocsPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.txtBoxGoogleDocsPassword.IsPassword = true;
            this.txtBoxGoogleDocsPassword.IsReadOnly = false;
            this.txtBoxGoogleDocsPassword.Location = new System.Drawing.Point(174, 159);
            this.txtBoxGoogleDocsPassword.Name = "txtBoxGoogleDocsPassword";
            this.txtBoxGoogleDocsPassword.PasswordChar = '●';
            this.txtBoxGoogleDocsPassword.Size = new System.Drawing.Size(294, 28);
            this.txtBoxGoogleDocsPassword.TabIndex = 1;
            this.txtBoxGoogleDocsPassword.UseSystemPasswordChar = true;
            this.txtBoxGoogleDocsPassword.WatermarkText = null;
            this.txtBoxGoogleDocsPassword.TextChanged += new System.EventHandler(this.txtboxGoogleDocsUserNamePassword_TextChanged);
            this.txtBoxGoogleDocsPassword.TextBox_TextChanged += new Selletor.CloudBackup.Common.CustomTextBox.CustomTextBox_TextChanged(this.txtboxGoogleDocsUserNamePassword_TextChanged);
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
            // lblGoogleDocsBackupEnable
            // 
            this.lblGoogleDocsBackupEnable.AutoSize = true;
            this.lblGoogleDocsBackupEnable.Location = new System.Drawing.Point(31, 82);
            this.lblGoogleDocsBackupEnable.Name = "lblGoogleDocsBackupEnable";
            this.lblGoogleDocsBackupEnable.Size = new System.Drawing.Size(165, 14);
            this.lblGoogleDocsBackupEnable.TabIndex = 17;
            this.lblGoogleDocsBackupEnable.Text = "Google Docs backup enabled";
            // 
            // linkDisable
            // 
            this.linkDisable.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.linkDisable.AutoSize = true;
            this.linkDisable.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.linkDisable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkDisable.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkDisable.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkDisable.Location = new System.Drawing.Point(199, 82);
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
            this.pnlAdvanced.Controls.Add(this.picBoxDropDownDisable);
            this.pnlAdvanced.Controls.Add(this.pnlBackupDataType);
            this.pnlAdvanced.Controls.Add(this.picBoxTerminateBackupGoogleDocsService);
            this.pnlAdvanced.Controls.Add(this.lblTerminateBackupGoogleDocsService);
            this.pnlAdvanced.Controls.Add(this.picBoxLimitFileTypeToBackup);
            this.pnlAdvanced.Controls.Add(this.picBoxCalendarDisable);
            this.pnlAdvanced.Controls.Add(this.txtBoxCalendar);
            this.pnlAdvanced.Controls.Add(this.picBoxBackupOnlyItemNewerThan);
            this.pnlAdvanced.Controls.Add(this.linkDisable);
            this.pnlAdvanced.Controls.Add(this.lblGoogleDocsBackupEnable);
            this.pnlAdvanced.Controls.Add(this.picBoxGoogleDocsBackupEnableDisable);
            this.pnlAdvanced.Controls.Add(this.txtBoxBackupDataType);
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
            this.ctrlCalendar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlCalendar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.ctrlCalendar.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ctrlCalendar.Location = new System.Drawing.Point(268, 37);
            this.ctrlCalendar.MaximumSize = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.MinimumSize = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.Name = "ctrlCalendar";
            this.ctrlCalendar.Size = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.TabIndex = 26;
            this.ctrlCalendar.TabStop = false;
            this.ctrlCalendar.Visible = false;
            this.ctrlCalendar.CalendarDateSelected += new Selletor.CloudBackup.Common.CalendarControl.CalendarDateSelectedEvent(this.calender_DateSelected);
            this.ctrlCalendar.Leave += new System.EventHandler(this.calender_Leave);
            // 
            // picBoxDropDownDisable
            // 
            this.picBoxDropDownDisable.Enabled = false;
            this.picBoxDropDownDisable.Image = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_ButtonDropDownDisable;
            this.picBoxDropDownDisable.Location = new System.Drawing.Point(423, 46);
            this.picBoxDropDownDisable.Name = "picBoxDropDownDisable";
            this.picBoxDropDownDisable.Size = new System.Drawing.Size(21, 20);
            this.picBoxDropDownDisable.TabIndex = 30;
            this.picBoxDropDownDisable.TabStop = false;
            this.picBoxDropDownDisable.Click += new System.EventHandler(this.picBoxDropDownDisable_Click);
            // 
            // pnlBackupDataType
            // 
            this.pnlBackupDataType.BackColor = System.Drawing.Color.Transparent;
            this.pnlBackupDataType.BackgroundImage = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSetting_DataType_Background;
            this.pnlBackupDataType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBackupDataType.Controls.Add(this.picBtnOK);
            this.pnlBackupDataType.Controls.Add(this.pictureBox1);
            this.pnlBackupDataType.Controls.Add(this.lnkCancelBackupDataType);
            this.pnlBackupDataType.Controls.Add(this.chkBoxBackupDataType);
            this.pnlBackupDataType.Location = new System.Drawing.Point(268, 69);
            this.pnlBackupDataType.Name = "pnlBackupDataType";
            this.pnlBackupDataType.Size = new System.Drawing.Size(180, 128);
            this.pnlBackupDataType.TabIndex = 37;
            this.pnlBackupDataType.Visible = false;
            // 
            // picBtnOK
            // 
            this.picBtnOK.BackColor = System.Drawing.Color.Transparent;
            this.picBtnOK.DownImage = null;
            this.picBtnOK.FlatAppearance.BorderSize = 0;
            this.picBtnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.picBtnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.picBtnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picBtnOK.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.picBtnOK.HoverImage = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSetting_OkButton_Hover;
            this.picBtnOK.Image = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_OkButton;
            this.picBtnOK.Location = new System.Drawing.Point(31, 87);
            this.picBtnOK.Name = "picBtnOK";
            this.picBtnOK.NormalImage = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_OkButton;
            this.picBtnOK.Size = new System.Drawing.Size(53, 32);
            this.picBtnOK.TabIndex = 5;
            this.picBtnOK.Text = "Ok";
            this.picBtnOK.UseVisualStyleBackColor = false;
            this.picBtnOK.Click += new System.EventHandler(this.btnOkBackupDataType_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackgroundImage = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_SeparationLine;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(7, 86);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(169, 1);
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
            this.lnkCancelBackupDataType.Location = new System.Drawing.Point(102, 96);
            this.lnkCancelBackupDataType.Name = "lnkCancelBackupDataType";
            this.lnkCancelBackupDataType.Size = new System.Drawing.Size(42, 14);
            this.lnkCancelBackupDataType.TabIndex = 6;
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
            "Images",
            "Videos",
            "Messages"});
            this.chkBoxBackupDataType.Location = new System.Drawing.Point(13, 10);
            this.chkBoxBackupDataType.Name = "chkBoxBackupDataType";
            this.chkBoxBackupDataType.Size = new System.Drawing.Size(151, 68);
            this.chkBoxBackupDataType.TabIndex = 0;
            // 
            // picBoxTerminateBackupGoogleDocsService
            // 
            this.picBoxTerminateBackupGoogleDocsService.Image = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_RoundX;
            this.picBoxTerminateBackupGoogleDocsService.Location = new System.Drawing.Point(11, 112);
            this.picBoxTerminateBackupGoogleDocsService.Name = "picBoxTerminateBackupGoogleDocsService";
            this.picBoxTerminateBackupGoogleDocsService.Size = new System.Drawing.Size(15, 15);
            this.picBoxTerminateBackupGoogleDocsService.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxTerminateBackupGoogleDocsService.TabIndex = 34;
            this.picBoxTerminateBackupGoogleDocsService.TabStop = false;
            // 
            // lblTerminateBackupGoogleDocsService
            // 
            this.lblTerminateBackupGoogleDocsService.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.lblTerminateBackupGoogleDocsService.AutoSize = true;
            this.lblTerminateBackupGoogleDocsService.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lblTerminateBackupGoogleDocsService.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblTerminateBackupGoogleDocsService.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblTerminateBackupGoogleDocsService.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblTerminateBackupGoogleDocsService.Location = new System.Drawing.Point(31, 113);
            this.lblTerminateBackupGoogleDocsService.Name = "lblTerminateBackupGoogleDocsService";
            this.lblTerminateBackupGoogleDocsService.Size = new System.Drawing.Size(356, 14);
            this.lblTerminateBackupGoogleDocsService.TabIndex = 4;
            this.lblTerminateBackupGoogleDocsService.TabStop = true;
            this.lblTerminateBackupGoogleDocsService.Text = "Terminate backing up this service,and delete all backed-up data";
            this.lblTerminateBackupGoogleDocsService.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblTerminateBackupGoogleDocsService.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblTerminateBackupFacebookService_LinkClicked);
            // 
            // picBoxLimitFileTypeToBackup
            // 
            this.picBoxLimitFileTypeToBackup.Image = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_CheckBoxNoCheck;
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
            this.picBoxCalendarDisable.HoverImage = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSetting_ButtonCalendarHover;
            this.picBoxCalendarDisable.Image = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_ButtonCalendarDisable;
            this.picBoxCalendarDisable.Location = new System.Drawing.Point(423, 14);
            this.picBoxCalendarDisable.Name = "picBoxCalendarDisable";
            this.picBoxCalendarDisable.NormalImage = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_ButtonCalendarDisable;
            this.picBoxCalendarDisable.Size = new System.Drawing.Size(21, 21);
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
            this.picBoxBackupOnlyItemNewerThan.Image = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_CheckBoxNoCheck;
            this.picBoxBackupOnlyItemNewerThan.Location = new System.Drawing.Point(12, 16);
            this.picBoxBackupOnlyItemNewerThan.Name = "picBoxBackupOnlyItemNewerThan";
            this.picBoxBackupOnlyItemNewerThan.Size = new System.Drawing.Size(12, 12);
            this.picBoxBackupOnlyItemNewerThan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxBackupOnlyItemNewerThan.TabIndex = 8;
            this.picBoxBackupOnlyItemNewerThan.TabStop = false;
            this.picBoxBackupOnlyItemNewerThan.Click += new System.EventHandler(this.picBoxBackupOnlyItamNewerThan_Click);
            // 
            // picBoxGoogleDocsBackupEnableDisable
            // 
            this.picBoxGoogleDocsBackupEnableDisable.Image = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_RoundCheckMark;
            this.picBoxGoogleDocsBackupEnableDisable.Location = new System.Drawing.Point(11, 80);
            this.picBoxGoogleDocsBackupEnableDisable.Name = "picBoxGoogleDocsBackupEnableDisable";
            this.picBoxGoogleDocsBackupEnableDisable.Size = new System.Drawing.Size(15, 15);
            this.picBoxGoogleDocsBackupEnableDisable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxGoogleDocsBackupEnableDisable.TabIndex = 14;
            this.picBoxGoogleDocsBackupEnableDisable.TabStop = false;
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
            // lblLimitFileTypeToBackup
            // 
            this.lblLimitFileTypeToBackup.AutoSize = true;
            this.lblLimitFileTypeToBackup.Location = new System.Drawing.Point(31, 48);
            this.lblLimitFileTypeToBackup.Name = "lblLimitFileTypeToBackup";
            this.lblLimitFileTypeToBackup.Size = new System.Drawing.Size(152, 14);
            this.lblLimitFileTypeToBackup.TabIndex = 29;
            this.lblLimitFileTypeToBackup.Text = "Limit file types to back up:";
            // 
            // picBoxCloseAdvanced
            // 
            this.picBoxCloseAdvanced.Image = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_IconOpenAdvanced;
            this.picBoxCloseAdvanced.Location = new System.Drawing.Point(86, 202);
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
            this.lblServiceSetup.Size = new System.Drawing.Size(337, 24);
            this.lblServiceSetup.TabIndex = 28;
            this.lblServiceSetup.Text = "Set up your Google Docs backup";
            // 
            // pictBoxNavigateBack
            // 
            this.pictBoxNavigateBack.Image = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSetting_BackButton_Disabled;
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
            this.lblServiceName.Size = new System.Drawing.Size(75, 14);
            this.lblServiceName.TabIndex = 30;
            this.lblServiceName.Text = "Google Docs";
            // 
            // pictboxBreadCrumIcon
            // 
            this.pictboxBreadCrumIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictboxBreadCrumIcon.Image = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_BreadCrumb;
            this.pictboxBreadCrumIcon.Location = new System.Drawing.Point(121, 55);
            this.pictboxBreadCrumIcon.Name = "pictboxBreadCrumIcon";
            this.pictboxBreadCrumIcon.Size = new System.Drawing.Size(5, 5);
            this.pictboxBreadCrumIcon.TabIndex = 31;
            this.pictboxBreadCrumIcon.TabStop = false;
            // 
            // lblSetup
            // 
            this.lblSetup.AutoSize = true;
            this.lblSetup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetup.Location = new System.Drawing.Point(129, 50);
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
            this.lnkHelp.Location = new System.Drawing.Point(123, 95);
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
            this.pictBoxAdvancedSeparator.BackgroundImage = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_SeparationLine;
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
            this.pictBoxMidSeparator.BackgroundImage = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_SeparationLine;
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
            this.pictBoxTopSeparator.BackgroundImage = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_SeparationLine;
            this.pictBoxTopSeparator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictBoxTopSeparator.Location = new System.Drawing.Point(16, 40);
            this.pictBoxTopSeparator.Name = "pictBoxTopSeparator";
            this.pictBoxTopSeparator.Size = new System.Drawing.Size(694, 1);
            this.pictBoxTopSeparator.TabIndex = 76;
            this.pictBoxTopSeparator.TabStop = false;
            // 
            // picBoxNamePasswordError
            // 
            this.picBoxNamePasswordError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picBoxNamePasswordError.Image = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_InvalidUsrPasswordError;
            this.picBoxNamePasswordError.Location = new System.Drawing.Point(69, 44);
            this.picBoxNamePasswordError.Name = "picBoxNamePasswordError";
            this.picBoxNamePasswordError.Size = new System.Drawing.Size(675, 41);
            this.picBoxNamePasswordError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBoxNamePasswordError.TabIndex = 24;
            this.picBoxNamePasswordError.TabStop = false; 
            // 
            // lblNamePasswordError
            // 
            this.lblNamePasswordError.BackColor = System.Drawing.Color.Transparent;
            this.lblNamePasswordError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblNamePasswordError.Location = new System.Drawing.Point(35, 4);
            this.lblNamePasswordError.Name = "lblNamePasswordError";
            this.lblNamePasswordError.Size = new System.Drawing.Size(441, 19);
            this.lblNamePasswordError.TabIndex = 25;
            this.lblNamePasswordError.Text = "Invalid username or password";
            this.lblNamePasswordError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlError
            // 
            this.pnlError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlError.BackgroundImage = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_InvalidUsrPasswordError;
            this.pnlError.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlError.Controls.Add(this.lblNamePasswordError);
            this.pnlError.Controls.Add(this.picBoxNamePasswordError);
            this.pnlError.Location = new System.Drawing.Point(10, 446);
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(675, 26);
            this.pnlError.TabIndex = 34;
            this.pnlError.Visible = false;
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
            this.picBtnDone.HoverImage = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_DoneButton_Hover;
            this.picBtnDone.Image = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_DoneButton;
            this.picBtnDone.Location = new System.Drawing.Point(164, 369);
            this.picBtnDone.Name = "picBtnDone";
            this.picBtnDone.NormalImage = global::SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Resource.GoogleDocsSettings_DoneButton;
            this.picBtnDone.Size = new System.Drawing.Size(95, 34);
            this.picBtnDone.TabIndex = 2;
            this.picBtnDone.Text = "Done";
            this.picBtnDone.UseVisualStyleBackColor = false;
            this.picBtnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // linkCancel
            // 
            this.linkCancel.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.linkCancel.AutoSize = true;
            this.linkCancel.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.linkCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkCancel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkCancel.Location = new System.Drawing.Point(315, 379);
            this.linkCancel.Name = "linkCancel";
            this.linkCancel.Size = new System.Drawing.Size(42, 14);
            this.linkCancel.TabIndex = 7;
            this.linkCancel.TabStop = true;
            this.linkCancel.Text = "Cancel";
            this.linkCancel.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCancel_LinkClicked);
            // 
            // GoogleDocsSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.linkCancel);
            this.Controls.Add(this.picBtnDone);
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
            this.Controls.Add(this.txtBoxGoogleDocsPassword);
            this.Controls.Add(this.txtboxGoogleDocsUserName);
            this.Controls.Add(this.lblGoogleDocsPassword);
            this.Controls.Add(this.lblGoogleDocsUserName);
            this.Controls.Add(this.lblAccountDetails);
            this.Controls.Add(this.pictBoxAdvancedSeparator);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Location = new System.Drawing.Point(10, 0);
            this.Name = "GoogleDocsSettings";
            this.Size = new System.Drawing.Size(687, 576);
            this.Click += new System.EventHandler(this.pnlAdvanced_Click);
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDropDownDisable)).EndInit();
            this.pnlBackupDataType.ResumeLayout(false);
            this.pnlBackupDataType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTerminateBackupGoogleDocsService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLimitFileTypeToBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackupOnlyItemNewerThan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGoogleDocsBackupEnableDisable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCloseAdvanced)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxNavigateBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictboxBreadCrumIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxAdvancedSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMidSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxTopSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxNamePasswordError)).EndInit();
            this.pnlError.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblAccountDetails;
        private System.Windows.Forms.Label lblGoogleDocsUserName;
        private System.Windows.Forms.Label lblGoogleDocsPassword;
        private Selletor.CloudBackup.Common.CustomTextBox txtboxGoogleDocsUserName;
        private Selletor.CloudBackup.Common.CustomTextBox txtBoxGoogleDocsPassword;
        private System.Windows.Forms.Label lblAdvanced;
        private System.Windows.Forms.PictureBox picBoxCloseAdvanced;
        private System.Windows.Forms.PictureBox picBoxBackupOnlyItemNewerThan;
        private System.Windows.Forms.Label lblBoxBackupOnlyItamNewerThan;
        private System.Windows.Forms.PictureBox picBoxGoogleDocsBackupEnableDisable;
        private System.Windows.Forms.Label lblGoogleDocsBackupEnable;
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
        private System.Windows.Forms.PictureBox picBoxTerminateBackupGoogleDocsService;
        private System.Windows.Forms.LinkLabel lblTerminateBackupGoogleDocsService;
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
        private Selletor.CloudBackup.Common.ImageButton picBtnOK;
        private Selletor.CloudBackup.Common.ImageButton picBtnDone;
        private System.Windows.Forms.LinkLabel linkCancel;        
    }
}
