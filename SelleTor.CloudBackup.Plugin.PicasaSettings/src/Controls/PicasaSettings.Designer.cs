namespace SelleTor.CloudBackup.Plugin.PicasaSettings.Controls
{
    partial class PicasaSettings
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblAccountDetails = new System.Windows.Forms.Label();
            this.lblPicasaUserName = new System.Windows.Forms.Label();
            this.lblPicasaPassword = new System.Windows.Forms.Label();
            this.lblAdvanced = new System.Windows.Forms.Label();
            this.lblBoxBackupOnlyItamNewerThan = new System.Windows.Forms.Label();
            this.lblPicasaBackupEnable = new System.Windows.Forms.Label();
            this.linkDisable = new System.Windows.Forms.LinkLabel();
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this.picBoxCalendarDisable = new Selletor.CloudBackup.Common.ImageButton();
            this.ctrlCalendar = new Selletor.CloudBackup.Common.CalendarControl();
            this.picBoxTerminateBackupFacebookService = new System.Windows.Forms.PictureBox();
            this.picBoxLimitFileTypeToBackup = new System.Windows.Forms.PictureBox();
            this.picBoxDropDownDisable = new System.Windows.Forms.PictureBox();
            this.picBoxBackupOnlyItamNewerThan = new System.Windows.Forms.PictureBox();
            this.picBoxPicasaBackupEnableDisable = new System.Windows.Forms.PictureBox();
            this.lblTerminateBackupFacebookService = new System.Windows.Forms.LinkLabel();
            this.txtBoxBackupDataType = new Selletor.CloudBackup.Common.CustomTextBox();
            this.txtBoxCalendar = new Selletor.CloudBackup.Common.CustomTextBox();
            this.lblLimitFileTypeToBackup = new System.Windows.Forms.Label();
            this.picBoxCloseAdvanced = new System.Windows.Forms.PictureBox();
            this.lblServiceSetup = new System.Windows.Forms.Label();
            this.pictBoxNavigateBack = new System.Windows.Forms.PictureBox();
            this.lblServiceName = new System.Windows.Forms.Label();
            this.pictboxBreadCrumIcon = new System.Windows.Forms.PictureBox();
            this.lblSetup = new System.Windows.Forms.Label();
            this.pictBoxAdvancedSeparator = new System.Windows.Forms.PictureBox();
            this.pictBoxMidSeparator = new System.Windows.Forms.PictureBox();
            this.pictBoxTopSeparator = new System.Windows.Forms.PictureBox();
            this.picBoxNamePasswordError = new System.Windows.Forms.PictureBox();
            this.lblNamePasswordError = new System.Windows.Forms.Label();
            this.pnlError = new System.Windows.Forms.Panel();
            this.linkCancel = new System.Windows.Forms.LinkLabel();
            this.lnkHelp = new System.Windows.Forms.Label();
            this.picBtnDone = new Selletor.CloudBackup.Common.ImageButton();
            this.txtBoxPicasaPassword = new Selletor.CloudBackup.Common.CustomTextBox();
            this.txtboxPicasaUserName = new Selletor.CloudBackup.Common.CustomTextBox();
            this.pnlAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTerminateBackupFacebookService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLimitFileTypeToBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDropDownDisable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackupOnlyItamNewerThan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPicasaBackupEnableDisable)).BeginInit();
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
            // lblPicasaUserName
            // 
            this.lblPicasaUserName.AutoSize = true;
            this.lblPicasaUserName.Location = new System.Drawing.Point(20, 135);
            this.lblPicasaUserName.Name = "lblPicasaUserName";
            this.lblPicasaUserName.Size = new System.Drawing.Size(100, 14);
            this.lblPicasaUserName.TabIndex = 2;
            this.lblPicasaUserName.Text = "Picasa username:";
            // 
            // lblPicasaPassword
            // 
            this.lblPicasaPassword.AutoSize = true;
            this.lblPicasaPassword.Location = new System.Drawing.Point(20, 166);
            this.lblPicasaPassword.Name = "lblPicasaPassword";
            this.lblPicasaPassword.Size = new System.Drawing.Size(98, 14);
            this.lblPicasaPassword.TabIndex = 3;
            this.lblPicasaPassword.Text = "Picasa password:";
            // 
            // lblAdvanced
            // 
            this.lblAdvanced.AutoSize = true;
            this.lblAdvanced.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdvanced.ForeColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lblAdvanced.Location = new System.Drawing.Point(20, 202);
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
            // lblPicasaBackupEnable
            // 
            this.lblPicasaBackupEnable.AutoSize = true;
            this.lblPicasaBackupEnable.Location = new System.Drawing.Point(31, 82);
            this.lblPicasaBackupEnable.Name = "lblPicasaBackupEnable";
            this.lblPicasaBackupEnable.Size = new System.Drawing.Size(129, 14);
            this.lblPicasaBackupEnable.TabIndex = 17;
            this.lblPicasaBackupEnable.Text = "Picasa backup enabled";
            // 
            // linkDisable
            // 
            this.linkDisable.ActiveLinkColor = System.Drawing.Color.FromArgb(145, 13, 17);
            this.linkDisable.AutoSize = true;
            this.linkDisable.DisabledLinkColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.linkDisable.ForeColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.linkDisable.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkDisable.LinkColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.linkDisable.Location = new System.Drawing.Point(166, 82);
            this.linkDisable.Name = "linkDisable";
            this.linkDisable.Size = new System.Drawing.Size(44, 14);
            this.linkDisable.TabIndex = 5;
            this.linkDisable.TabStop = true;
            this.linkDisable.Text = "Disable";
            this.linkDisable.VisitedLinkColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.linkDisable.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDisable_LinkClicked);
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAdvanced.AutoSize = true;
            this.pnlAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.pnlAdvanced.Controls.Add(this.picBoxCalendarDisable);
            this.pnlAdvanced.Controls.Add(this.ctrlCalendar);
            this.pnlAdvanced.Controls.Add(this.picBoxTerminateBackupFacebookService);
            this.pnlAdvanced.Controls.Add(this.picBoxLimitFileTypeToBackup);
            this.pnlAdvanced.Controls.Add(this.picBoxDropDownDisable);
            this.pnlAdvanced.Controls.Add(this.picBoxBackupOnlyItamNewerThan);
            this.pnlAdvanced.Controls.Add(this.linkDisable);
            this.pnlAdvanced.Controls.Add(this.lblPicasaBackupEnable);
            this.pnlAdvanced.Controls.Add(this.picBoxPicasaBackupEnableDisable);
            this.pnlAdvanced.Controls.Add(this.lblTerminateBackupFacebookService);
            this.pnlAdvanced.Controls.Add(this.txtBoxBackupDataType);
            this.pnlAdvanced.Controls.Add(this.txtBoxCalendar);
            this.pnlAdvanced.Controls.Add(this.lblBoxBackupOnlyItamNewerThan);
            this.pnlAdvanced.Controls.Add(this.lblLimitFileTypeToBackup);
            this.pnlAdvanced.Location = new System.Drawing.Point(10, 225);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(608, 217);
            this.pnlAdvanced.TabIndex = 4;
            this.pnlAdvanced.TabStop = true;
            this.pnlAdvanced.Visible = false;
            this.pnlAdvanced.Click += new System.EventHandler(this.pnlAdvanced_Click);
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
            this.picBoxCalendarDisable.Image = Resource.PicasaSetting_ButtonCalendarDisable;
            this.picBoxCalendarDisable.Location = new System.Drawing.Point(423, 14);
            this.picBoxCalendarDisable.Name = "picBoxCalendarDisable";
            this.picBoxCalendarDisable.NormalImage = Resource.PicasaSetting_ButtonCalendarDisable;
            this.picBoxCalendarDisable.Size = new System.Drawing.Size(21, 20);
            this.picBoxCalendarDisable.TabIndex = 20;
            this.picBoxCalendarDisable.UseVisualStyleBackColor = false;
            this.picBoxCalendarDisable.Click += new System.EventHandler(this.picBoxCalendarDisable_Click);
            // 
            // ctrlCalendar
            // 
            this.ctrlCalendar.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCalendar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlCalendar.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ctrlCalendar.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.ctrlCalendar.Location = new System.Drawing.Point(268, 37);
            this.ctrlCalendar.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlCalendar.MaximumSize = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.MinimumSize = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.Name = "ctrlCalendar";
            this.ctrlCalendar.Size = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.TabIndex = 91;
            this.ctrlCalendar.Visible = false;
            this.ctrlCalendar.CalendarDateSelected += new Selletor.CloudBackup.Common.CalendarControl.CalendarDateSelectedEvent(this.calender_DateSelected);
            // 
            // picBoxTerminateBackupFacebookService
            // 
            this.picBoxTerminateBackupFacebookService.Image = Resource.PicasaSetting_RoundX;
            this.picBoxTerminateBackupFacebookService.Location = new System.Drawing.Point(11, 112);
            this.picBoxTerminateBackupFacebookService.Name = "picBoxTerminateBackupFacebookService";
            this.picBoxTerminateBackupFacebookService.Size = new System.Drawing.Size(15, 15);
            this.picBoxTerminateBackupFacebookService.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxTerminateBackupFacebookService.TabIndex = 34;
            this.picBoxTerminateBackupFacebookService.TabStop = false;
            // 
            // picBoxLimitFileTypeToBackup
            // 
            this.picBoxLimitFileTypeToBackup.Enabled = false;
            this.picBoxLimitFileTypeToBackup.Image = Resource.PicasaSetting_ButtonCheckBoxNormallimitFile;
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
            this.picBoxDropDownDisable.Image = Resource.PicasaSetting_ButtonDropDownDisable;
            this.picBoxDropDownDisable.Location = new System.Drawing.Point(423, 46);
            this.picBoxDropDownDisable.Name = "picBoxDropDownDisable";
            this.picBoxDropDownDisable.Size = new System.Drawing.Size(21, 20);
            this.picBoxDropDownDisable.TabIndex = 30;
            this.picBoxDropDownDisable.TabStop = false;
            // 
            // picBoxBackupOnlyItamNewerThan
            // 
            this.picBoxBackupOnlyItamNewerThan.Image = Resource.PicasaSetting_CheckBoxNoCheck;
            this.picBoxBackupOnlyItamNewerThan.Location = new System.Drawing.Point(12, 16);
            this.picBoxBackupOnlyItamNewerThan.Name = "picBoxBackupOnlyItamNewerThan";
            this.picBoxBackupOnlyItamNewerThan.Size = new System.Drawing.Size(12, 12);
            this.picBoxBackupOnlyItamNewerThan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxBackupOnlyItamNewerThan.TabIndex = 8;
            this.picBoxBackupOnlyItamNewerThan.TabStop = false;
            this.picBoxBackupOnlyItamNewerThan.Click += new System.EventHandler(this.picBoxBackupOnlyItamNewerThan_Click);
            // 
            // picBoxPicasaBackupEnableDisable
            // 
            this.picBoxPicasaBackupEnableDisable.Image = Resource.PicasaSetting_RoundCheckMark;
            this.picBoxPicasaBackupEnableDisable.Location = new System.Drawing.Point(11, 80);
            this.picBoxPicasaBackupEnableDisable.Name = "picBoxPicasaBackupEnableDisable";
            this.picBoxPicasaBackupEnableDisable.Size = new System.Drawing.Size(15, 15);
            this.picBoxPicasaBackupEnableDisable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxPicasaBackupEnableDisable.TabIndex = 14;
            this.picBoxPicasaBackupEnableDisable.TabStop = false;
            // 
            // lblTerminateBackupFacebookService
            // 
            this.lblTerminateBackupFacebookService.AutoSize = true;
            this.lblTerminateBackupFacebookService.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTerminateBackupFacebookService.ForeColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lblTerminateBackupFacebookService.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblTerminateBackupFacebookService.LinkColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lblTerminateBackupFacebookService.Location = new System.Drawing.Point(31, 113);
            this.lblTerminateBackupFacebookService.Name = "lblTerminateBackupFacebookService";
            this.lblTerminateBackupFacebookService.Size = new System.Drawing.Size(360, 14);
            this.lblTerminateBackupFacebookService.TabIndex = 6;
            this.lblTerminateBackupFacebookService.TabStop = true;
            this.lblTerminateBackupFacebookService.Text = "Terminate backing up this service, and delete all backed-up data";
            this.lblTerminateBackupFacebookService.MouseLeave += new System.EventHandler(this.lblTerminateBackupFacebookService_MouseLeave);
            this.lblTerminateBackupFacebookService.Click += new System.EventHandler(this.lblTerminateBackupFacebookService_Click);
            this.lblTerminateBackupFacebookService.MouseEnter += new System.EventHandler(this.lblTerminateBackupFacebookService_MouseEnter);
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
            this.txtBoxBackupDataType.TabIndex = 90;
            this.txtBoxBackupDataType.TabStop = false;
            this.txtBoxBackupDataType.UseSystemPasswordChar = false;
            this.txtBoxBackupDataType.WatermarkText = null;
            // 
            // txtBoxCalendar
            // 
            this.txtBoxCalendar.IsPassword = false;
            this.txtBoxCalendar.IsReadOnly = true;
            this.txtBoxCalendar.Location = new System.Drawing.Point(268, 9);
            this.txtBoxCalendar.Name = "txtBoxCalendar";
            this.txtBoxCalendar.PasswordChar = '\0';
            this.txtBoxCalendar.Size = new System.Drawing.Size(180, 28);
            this.txtBoxCalendar.TabIndex = 89;
            this.txtBoxCalendar.TabStop = false;
            this.txtBoxCalendar.UseSystemPasswordChar = false;
            this.txtBoxCalendar.WatermarkText = null;
            // 
            // lblLimitFileTypeToBackup
            // 
            this.lblLimitFileTypeToBackup.AutoSize = true;
            this.lblLimitFileTypeToBackup.Enabled = false;
            this.lblLimitFileTypeToBackup.Location = new System.Drawing.Point(31, 48);
            this.lblLimitFileTypeToBackup.Name = "lblLimitFileTypeToBackup";
            this.lblLimitFileTypeToBackup.Size = new System.Drawing.Size(152, 14);
            this.lblLimitFileTypeToBackup.TabIndex = 29;
            this.lblLimitFileTypeToBackup.Text = "Limit file types to back up:";
            // 
            // picBoxCloseAdvanced
            // 
            this.picBoxCloseAdvanced.BackColor = System.Drawing.Color.White;
            this.picBoxCloseAdvanced.Image = Resource.PicasaSetting_IconOpenAdvanced;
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
            this.lblServiceSetup.Size = new System.Drawing.Size(277, 24);
            this.lblServiceSetup.TabIndex = 0;
            this.lblServiceSetup.Text = "Set up your Picasa backup";
            // 
            // pictBoxNavigateBack
            // 
            this.pictBoxNavigateBack.Image = Resource.PicasaSetting_BackButton_Disabled;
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
            this.lblServiceName.ForeColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lblServiceName.Location = new System.Drawing.Point(42, 50);
            this.lblServiceName.Name = "lblServiceName";
            this.lblServiceName.Size = new System.Drawing.Size(39, 14);
            this.lblServiceName.TabIndex = 30;
            this.lblServiceName.Text = "Picasa";
            // 
            // pictboxBreadCrumIcon
            // 
            this.pictboxBreadCrumIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictboxBreadCrumIcon.Image = Resource.PicasaSetting_BreadCrumb;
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
            // pictBoxAdvancedSeparator
            // 
            this.pictBoxAdvancedSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxAdvancedSeparator.BackgroundImage = Resource.PicasaSetting_SeparationLine;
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
            this.pictBoxMidSeparator.BackgroundImage = Resource.PicasaSetting_SeparationLine;
            this.pictBoxMidSeparator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictBoxMidSeparator.Location = new System.Drawing.Point(16, 74);
            this.pictBoxMidSeparator.Name = "pictBoxMidSeparator";
            this.pictBoxMidSeparator.Size = new System.Drawing.Size(675, 1);
            this.pictBoxMidSeparator.TabIndex = 77;
            this.pictBoxMidSeparator.TabStop = false;
            // 
            // pictBoxTopSeparator
            // 
            this.pictBoxTopSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxTopSeparator.BackgroundImage = Resource.PicasaSetting_SeparationLine;
            this.pictBoxTopSeparator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictBoxTopSeparator.Location = new System.Drawing.Point(16, 40);
            this.pictBoxTopSeparator.Name = "pictBoxTopSeparator";
            this.pictBoxTopSeparator.Size = new System.Drawing.Size(672, 1);
            this.pictBoxTopSeparator.TabIndex = 76;
            this.pictBoxTopSeparator.TabStop = false;
            // 
            // picBoxNamePasswordError
            // 
            this.picBoxNamePasswordError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picBoxNamePasswordError.Image = Resource.PicasaSetting_InvalidUsrPasswordError;
            this.picBoxNamePasswordError.Location = new System.Drawing.Point(69, 44);
            this.picBoxNamePasswordError.Name = "picBoxNamePasswordError";
            this.picBoxNamePasswordError.Size = new System.Drawing.Size(667, 41);
            this.picBoxNamePasswordError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBoxNamePasswordError.TabIndex = 24;
            this.picBoxNamePasswordError.TabStop = false;
            // 
            // lblNamePasswordError
            // 
            this.lblNamePasswordError.BackColor = System.Drawing.Color.Transparent;
            this.lblNamePasswordError.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNamePasswordError.ForeColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lblNamePasswordError.Location = new System.Drawing.Point(31, 4);
            this.lblNamePasswordError.Name = "lblNamePasswordError";
            this.lblNamePasswordError.Size = new System.Drawing.Size(438, 17);
            this.lblNamePasswordError.TabIndex = 25;
            this.lblNamePasswordError.Text = "Invalid username or password";
            this.lblNamePasswordError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlError
            // 
            this.pnlError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlError.BackgroundImage = Resource.PicasaSetting_InvalidUsrPasswordError;
            this.pnlError.Controls.Add(this.lblNamePasswordError);
            this.pnlError.Controls.Add(this.picBoxNamePasswordError);
            this.pnlError.Location = new System.Drawing.Point(10, 437);
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(667, 27);
            this.pnlError.TabIndex = 34;
            this.pnlError.Visible = false;
            // 
            // linkCancel
            // 
            this.linkCancel.ActiveLinkColor = System.Drawing.Color.FromArgb(145, 13, 17);
            this.linkCancel.AutoSize = true;
            this.linkCancel.DisabledLinkColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.linkCancel.ForeColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.linkCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkCancel.LinkColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.linkCancel.Location = new System.Drawing.Point(315, 379);
            this.linkCancel.Name = "linkCancel";
            this.linkCancel.Size = new System.Drawing.Size(42, 14);
            this.linkCancel.TabIndex = 7;
            this.linkCancel.TabStop = true;
            this.linkCancel.Text = "Cancel";
            this.linkCancel.VisitedLinkColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.linkCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCancel_LinkClicked);
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkHelp.ForeColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lnkHelp.Location = new System.Drawing.Point(125, 95);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(176, 13);
            this.lnkHelp.TabIndex = 83;
            this.lnkHelp.Text = "Why am I asked for account details";
            this.lnkHelp.MouseLeave += new System.EventHandler(this.lnkHelp_MouseLeave);
            this.lnkHelp.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lnkHelp_MouseClick);
            this.lnkHelp.MouseEnter += new System.EventHandler(this.lnkHelp_MouseEnter);
            // 
            // picBtnDone
            // 
            this.picBtnDone.BackColor = System.Drawing.Color.Transparent;
            this.picBtnDone.DownImage = Resource.PicasaSetting_DoneButton;
            this.picBtnDone.FlatAppearance.BorderSize = 0;
            this.picBtnDone.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.picBtnDone.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.picBtnDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picBtnDone.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.picBtnDone.HoverImage = Resource.PicasaSetting_DoneButton_Hover;
            this.picBtnDone.Image = Resource.PicasaSetting_DoneButton;
            this.picBtnDone.Location = new System.Drawing.Point(164, 371);
            this.picBtnDone.Name = "picBtnDone";
            this.picBtnDone.NormalImage = Resource.PicasaSetting_DoneButton;
            this.picBtnDone.Size = new System.Drawing.Size(98, 31);
            this.picBtnDone.TabIndex = 3;
            this.picBtnDone.Text = "Done";
            this.picBtnDone.UseVisualStyleBackColor = false;
            this.picBtnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // txtBoxPicasaPassword
            // 
            this.txtBoxPicasaPassword.BackColor = System.Drawing.Color.Transparent;
            this.txtBoxPicasaPassword.IsPassword = true;
            this.txtBoxPicasaPassword.IsReadOnly = false;
            this.txtBoxPicasaPassword.Location = new System.Drawing.Point(174, 159);
            this.txtBoxPicasaPassword.Name = "txtBoxPicasaPassword";
            this.txtBoxPicasaPassword.PasswordChar = '●';
            this.txtBoxPicasaPassword.Size = new System.Drawing.Size(294, 28);
            this.txtBoxPicasaPassword.TabIndex = 1;
            this.txtBoxPicasaPassword.UseSystemPasswordChar = true;
            this.txtBoxPicasaPassword.WatermarkText = null;
            this.txtBoxPicasaPassword.TextChanged += new System.EventHandler(this.txtboxPicasaUserNamePassword_TextChanged);
            this.txtBoxPicasaPassword.TextBox_TextChanged += new Selletor.CloudBackup.Common.CustomTextBox.CustomTextBox_TextChanged(this.txtboxPicasaUserNamePassword_TextChanged);
            // 
            // txtboxPicasaUserName
            // 
            this.txtboxPicasaUserName.BackColor = System.Drawing.Color.Transparent;
            this.txtboxPicasaUserName.IsPassword = false;
            this.txtboxPicasaUserName.IsReadOnly = false;
            this.txtboxPicasaUserName.Location = new System.Drawing.Point(174, 128);
            this.txtboxPicasaUserName.Name = "txtboxPicasaUserName";
            this.txtboxPicasaUserName.PasswordChar = '\0';
            this.txtboxPicasaUserName.Size = new System.Drawing.Size(294, 28);
            this.txtboxPicasaUserName.TabIndex = 0;
            this.txtboxPicasaUserName.UseSystemPasswordChar = false;
            this.txtboxPicasaUserName.WatermarkText = null;
            this.txtboxPicasaUserName.TextChanged += new System.EventHandler(this.txtboxPicasaUserNamePassword_TextChanged);
            this.txtboxPicasaUserName.TextBox_TextChanged += new Selletor.CloudBackup.Common.CustomTextBox.CustomTextBox_TextChanged(this.txtboxPicasaUserNamePassword_TextChanged);
            // 
            // PicasaSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.picBtnDone);
            this.Controls.Add(this.linkCancel);
            this.Controls.Add(this.pictBoxMidSeparator);
            this.Controls.Add(this.pictBoxTopSeparator);
            this.Controls.Add(this.pnlError);
            this.Controls.Add(this.lblSetup);
            this.Controls.Add(this.pictboxBreadCrumIcon);
            this.Controls.Add(this.lblServiceName);
            this.Controls.Add(this.pictBoxNavigateBack);
            this.Controls.Add(this.lblServiceSetup);
            this.Controls.Add(this.picBoxCloseAdvanced);
            this.Controls.Add(this.lblAdvanced);
            this.Controls.Add(this.txtBoxPicasaPassword);
            this.Controls.Add(this.txtboxPicasaUserName);
            this.Controls.Add(this.lblPicasaPassword);
            this.Controls.Add(this.lblPicasaUserName);
            this.Controls.Add(this.lblAccountDetails);
            this.Controls.Add(this.pictBoxAdvancedSeparator);
            this.Controls.Add(this.pnlAdvanced);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.Location = new System.Drawing.Point(10, 0);
            this.Name = "PicasaSettings";
            this.Size = new System.Drawing.Size(688, 583);
            this.Click += new System.EventHandler(this.pnlAdvanced_Click);
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTerminateBackupFacebookService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLimitFileTypeToBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDropDownDisable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackupOnlyItamNewerThan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPicasaBackupEnableDisable)).EndInit();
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
        private System.Windows.Forms.Label lblPicasaUserName;
        private System.Windows.Forms.Label lblPicasaPassword;
        private Selletor.CloudBackup.Common.CustomTextBox txtboxPicasaUserName;
        private Selletor.CloudBackup.Common.CustomTextBox txtBoxPicasaPassword;
        private System.Windows.Forms.Label lblAdvanced;
        private System.Windows.Forms.PictureBox picBoxCloseAdvanced;
        private System.Windows.Forms.PictureBox picBoxBackupOnlyItamNewerThan;
        private System.Windows.Forms.Label lblBoxBackupOnlyItamNewerThan;
        private System.Windows.Forms.PictureBox picBoxPicasaBackupEnableDisable;
        private System.Windows.Forms.Label lblPicasaBackupEnable;
        private System.Windows.Forms.LinkLabel linkDisable;
        private System.Windows.Forms.Panel pnlAdvanced;
        private Selletor.CloudBackup.Common.ImageButton picBoxCalendarDisable;
        private System.Windows.Forms.Label lblServiceSetup;
        private System.Windows.Forms.PictureBox pictBoxNavigateBack;
        private System.Windows.Forms.Label lblServiceName;
        private System.Windows.Forms.PictureBox pictboxBreadCrumIcon;
        private System.Windows.Forms.Label lblSetup;
        private System.Windows.Forms.PictureBox picBoxLimitFileTypeToBackup;
        private System.Windows.Forms.Label lblLimitFileTypeToBackup;
        private System.Windows.Forms.PictureBox picBoxDropDownDisable;
        private System.Windows.Forms.PictureBox picBoxTerminateBackupFacebookService;
        private System.Windows.Forms.PictureBox pictBoxAdvancedSeparator;
        private System.Windows.Forms.PictureBox pictBoxMidSeparator;
        private System.Windows.Forms.PictureBox pictBoxTopSeparator;
        private System.Windows.Forms.PictureBox picBoxNamePasswordError;
        private System.Windows.Forms.Label lblNamePasswordError;
        private System.Windows.Forms.Panel pnlError;
        private Selletor.CloudBackup.Common.ImageButton picBtnDone;
        private System.Windows.Forms.LinkLabel linkCancel;
        private System.Windows.Forms.Label lnkHelp;
        private System.Windows.Forms.LinkLabel lblTerminateBackupFacebookService;
        private Selletor.CloudBackup.Common.CustomTextBox txtBoxCalendar;
        private Selletor.CloudBackup.Common.CustomTextBox txtBoxBackupDataType;
        private Selletor.CloudBackup.Common.CalendarControl ctrlCalendar;
    }
}
