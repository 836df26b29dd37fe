namespace Selletor.CloudBackup.plugin.FacebookSettings
{
    partial class FacebookSettings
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
            this.lblAdvanced = new System.Windows.Forms.Label();
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this.ctrlCalendar = new Selletor.CloudBackup.Common.CalendarControl();
            this.pnlBackupDataType = new System.Windows.Forms.Panel();
            this.picBtnOK = new Selletor.CloudBackup.Common.ImageButton();
            this.picBoxDatatypeDivider = new System.Windows.Forms.PictureBox();
            this.lnkCancelBackupDataType = new System.Windows.Forms.LinkLabel();
            this.chkBoxBackupDataType = new System.Windows.Forms.CheckedListBox();
            this.picBoxCalendarDisable = new Selletor.CloudBackup.Common.ImageButton();
            this.txtBoxCalendar = new Selletor.CloudBackup.Common.CustomTextBox();
            this.picBoxBackupOnlyItamNewerThan = new System.Windows.Forms.PictureBox();
            this.linkDisable = new System.Windows.Forms.LinkLabel();
            this.picBoxTerminateBackupFacebookService = new System.Windows.Forms.PictureBox();
            this.lblBoxBackupOnlyItamNewerThan = new System.Windows.Forms.Label();
            this.lblFacebookBackupEnable = new System.Windows.Forms.Label();
            this.picBoxLimitFileTypeToBackup = new System.Windows.Forms.PictureBox();
            this.picBoxFacebookBackupEnableDisable = new System.Windows.Forms.PictureBox();
            this.picBoxDropDownDisable = new System.Windows.Forms.PictureBox();
            this.txtBoxBackupDataType = new Selletor.CloudBackup.Common.CustomTextBox();
            this.lblTerminateBackupFacebookService = new System.Windows.Forms.LinkLabel();
            this.lblLimitFileTypeToBackup = new System.Windows.Forms.Label();
            this.picBoxCloseAdvanced = new System.Windows.Forms.PictureBox();
            this.lblSetup = new System.Windows.Forms.Label();
            this.pictboxBreadCrumIcon = new System.Windows.Forms.PictureBox();
            this.pictBoxNavigateBack = new System.Windows.Forms.PictureBox();
            this.lblServiceSetup = new System.Windows.Forms.Label();
            this.pnlError = new System.Windows.Forms.Panel();
            this.lblError = new System.Windows.Forms.Label();
            this.pictBoxMidSeparator = new System.Windows.Forms.PictureBox();
            this.pictBoxAdvanceSeparator = new System.Windows.Forms.PictureBox();
            this.pnlSeperatorTop = new System.Windows.Forms.Panel();
            this.lblServiceName = new System.Windows.Forms.Label();
            this.picBtnDone = new Selletor.CloudBackup.Common.ImageButton();
            this.linkCancel = new System.Windows.Forms.LinkLabel();
            this.picbtnGetFacebookAccess = new Selletor.CloudBackup.Common.ImageButton();
            this.lblFacebookAccessIsSetup = new System.Windows.Forms.Label();
            this.lnkRenew = new System.Windows.Forms.Label();
            this.lblOAUTHDescription2 = new System.Windows.Forms.Label();
            this.lblOAUTHDescription1 = new System.Windows.Forms.Label();
            this.lnkHelp = new System.Windows.Forms.Label();
            this.lblOAUTHDescription1_1 = new System.Windows.Forms.Label();
            this.pnlAdvanced.SuspendLayout();
            this.pnlBackupDataType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDatatypeDivider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackupOnlyItamNewerThan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTerminateBackupFacebookService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLimitFileTypeToBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxFacebookBackupEnableDisable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDropDownDisable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCloseAdvanced)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictboxBreadCrumIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxNavigateBack)).BeginInit();
            this.pnlError.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMidSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxAdvanceSeparator)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAdvanced
            // 
            this.lblAdvanced.AutoSize = true;
            this.lblAdvanced.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdvanced.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblAdvanced.Location = new System.Drawing.Point(20, 163);
            this.lblAdvanced.Name = "lblAdvanced";
            this.lblAdvanced.Size = new System.Drawing.Size(67, 14);
            this.lblAdvanced.TabIndex = 36;
            this.lblAdvanced.Text = "Advanced";
            this.lblAdvanced.Click += new System.EventHandler(this.picBoxCloseAdvanced_Click);
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.AutoSize = true;
            this.pnlAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.pnlAdvanced.Controls.Add(this.ctrlCalendar);
            this.pnlAdvanced.Controls.Add(this.pnlBackupDataType);
            this.pnlAdvanced.Controls.Add(this.picBoxCalendarDisable);
            this.pnlAdvanced.Controls.Add(this.txtBoxCalendar);
            this.pnlAdvanced.Controls.Add(this.picBoxBackupOnlyItamNewerThan);
            this.pnlAdvanced.Controls.Add(this.linkDisable);
            this.pnlAdvanced.Controls.Add(this.picBoxTerminateBackupFacebookService);
            this.pnlAdvanced.Controls.Add(this.lblBoxBackupOnlyItamNewerThan);
            this.pnlAdvanced.Controls.Add(this.lblFacebookBackupEnable);
            this.pnlAdvanced.Controls.Add(this.picBoxLimitFileTypeToBackup);
            this.pnlAdvanced.Controls.Add(this.picBoxFacebookBackupEnableDisable);
            this.pnlAdvanced.Controls.Add(this.picBoxDropDownDisable);
            this.pnlAdvanced.Controls.Add(this.txtBoxBackupDataType);
            this.pnlAdvanced.Controls.Add(this.lblTerminateBackupFacebookService);
            this.pnlAdvanced.Controls.Add(this.lblLimitFileTypeToBackup);
            this.pnlAdvanced.Location = new System.Drawing.Point(11, 190);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(574, 223);
            this.pnlAdvanced.TabIndex = 3;
            this.pnlAdvanced.TabStop = true;
            this.pnlAdvanced.Visible = false;
            this.pnlAdvanced.Click += new System.EventHandler(this.pnlAdvanced_Click);
            // 
            // ctrlCalendar
            // 
            this.ctrlCalendar.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCalendar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlCalendar.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ctrlCalendar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.ctrlCalendar.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ctrlCalendar.Location = new System.Drawing.Point(268, 37);
            this.ctrlCalendar.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ctrlCalendar.MaximumSize = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.MinimumSize = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.Name = "ctrlCalendar";
            this.ctrlCalendar.Size = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.TabIndex = 60;
            this.ctrlCalendar.Visible = false;
            this.ctrlCalendar.CalendarDateSelected += new Selletor.CloudBackup.Common.CalendarControl.CalendarDateSelectedEvent(this.calender_DateSelected);
            // 
            // pnlBackupDataType
            // 
            this.pnlBackupDataType.BackColor = System.Drawing.Color.Transparent;
            this.pnlBackupDataType.BackgroundImage = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_DataType_Background;
            this.pnlBackupDataType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBackupDataType.Controls.Add(this.picBtnOK);
            this.pnlBackupDataType.Controls.Add(this.picBoxDatatypeDivider);
            this.pnlBackupDataType.Controls.Add(this.lnkCancelBackupDataType);
            this.pnlBackupDataType.Controls.Add(this.chkBoxBackupDataType);
            this.pnlBackupDataType.Location = new System.Drawing.Point(268, 69);
            this.pnlBackupDataType.Name = "pnlBackupDataType";
            this.pnlBackupDataType.Size = new System.Drawing.Size(180, 148);
            this.pnlBackupDataType.TabIndex = 61;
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
            this.picBtnOK.HoverImage = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_OkButton_Hover;
            this.picBtnOK.Image = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_OkButton;
            this.picBtnOK.Location = new System.Drawing.Point(29, 105);
            this.picBtnOK.Name = "picBtnOK";
            this.picBtnOK.NormalImage = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_OkButton;
            this.picBtnOK.Size = new System.Drawing.Size(53, 31);
            this.picBtnOK.TabIndex = 4;
            this.picBtnOK.Text = "Ok";
            this.picBtnOK.UseVisualStyleBackColor = false;
            this.picBtnOK.Click += new System.EventHandler(this.btnOkBackupDataType_Click);
            // 
            // picBoxDatatypeDivider
            // 
            this.picBoxDatatypeDivider.BackgroundImage = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_SeparationLine;
            this.picBoxDatatypeDivider.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picBoxDatatypeDivider.Location = new System.Drawing.Point(6, 102);
            this.picBoxDatatypeDivider.Name = "picBoxDatatypeDivider";
            this.picBoxDatatypeDivider.Size = new System.Drawing.Size(170, 1);
            this.picBoxDatatypeDivider.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBoxDatatypeDivider.TabIndex = 84;
            this.picBoxDatatypeDivider.TabStop = false;
            // 
            // lnkCancelBackupDataType
            // 
            this.lnkCancelBackupDataType.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.lnkCancelBackupDataType.AutoSize = true;
            this.lnkCancelBackupDataType.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lnkCancelBackupDataType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkCancelBackupDataType.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkCancelBackupDataType.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkCancelBackupDataType.Location = new System.Drawing.Point(100, 113);
            this.lnkCancelBackupDataType.Name = "lnkCancelBackupDataType";
            this.lnkCancelBackupDataType.Size = new System.Drawing.Size(42, 14);
            this.lnkCancelBackupDataType.TabIndex = 5;
            this.lnkCancelBackupDataType.TabStop = true;
            this.lnkCancelBackupDataType.Text = "Cancel";
            this.lnkCancelBackupDataType.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkCancelBackupDataType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCancelBackupDataType_LinkClicked);
            // 
            // chkBoxBackupDataType
            // 
            this.chkBoxBackupDataType.BackColor = System.Drawing.Color.WhiteSmoke;
            this.chkBoxBackupDataType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chkBoxBackupDataType.CheckOnClick = true;
            this.chkBoxBackupDataType.FormattingEnabled = true;
            this.chkBoxBackupDataType.Items.AddRange(new object[] {
            "Friends",
            "Images",
            "Videos",
            "Messages",
            "Wall"});
            this.chkBoxBackupDataType.Location = new System.Drawing.Point(13, 10);
            this.chkBoxBackupDataType.Name = "chkBoxBackupDataType";
            this.chkBoxBackupDataType.Size = new System.Drawing.Size(132, 85);
            this.chkBoxBackupDataType.TabIndex = 0;
            // 
            // picBoxCalendarDisable
            // 
            this.picBoxCalendarDisable.BackColor = System.Drawing.Color.Transparent;
            this.picBoxCalendarDisable.DownImage = null;
            this.picBoxCalendarDisable.FlatAppearance.BorderSize = 0;
            this.picBoxCalendarDisable.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.picBoxCalendarDisable.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.picBoxCalendarDisable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picBoxCalendarDisable.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.picBoxCalendarDisable.HoverImage = null;
            this.picBoxCalendarDisable.Image = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_ButtonCalendarDisable;
            this.picBoxCalendarDisable.Location = new System.Drawing.Point(423, 14);
            this.picBoxCalendarDisable.Name = "picBoxCalendarDisable";
            this.picBoxCalendarDisable.NormalImage = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_ButtonCalendarDisable;
            this.picBoxCalendarDisable.Size = new System.Drawing.Size(21, 20);
            this.picBoxCalendarDisable.TabIndex = 20;
            this.picBoxCalendarDisable.TabStop = false;
            this.picBoxCalendarDisable.UseVisualStyleBackColor = false;
            this.picBoxCalendarDisable.Click += new System.EventHandler(this.picBoxCalendarDisable_Click);
            // 
            // txtBoxCalendar
            // 
            this.txtBoxCalendar.IsPassword = false;
            this.txtBoxCalendar.IsReadOnly = true;
            this.txtBoxCalendar.Location = new System.Drawing.Point(268, 9);
            this.txtBoxCalendar.Name = "txtBoxCalendar";
            this.txtBoxCalendar.PasswordChar = '\0';
            this.txtBoxCalendar.Size = new System.Drawing.Size(180, 29);
            this.txtBoxCalendar.TabIndex = 87;
            this.txtBoxCalendar.TabStop = false;
            this.txtBoxCalendar.UseSystemPasswordChar = false;
            this.txtBoxCalendar.WatermarkText = null;
            // 
            // picBoxBackupOnlyItamNewerThan
            // 
            this.picBoxBackupOnlyItamNewerThan.Image = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_ButtonCheckBoxNormal;
            this.picBoxBackupOnlyItamNewerThan.Location = new System.Drawing.Point(12, 16);
            this.picBoxBackupOnlyItamNewerThan.Name = "picBoxBackupOnlyItamNewerThan";
            this.picBoxBackupOnlyItamNewerThan.Size = new System.Drawing.Size(12, 12);
            this.picBoxBackupOnlyItamNewerThan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxBackupOnlyItamNewerThan.TabIndex = 8;
            this.picBoxBackupOnlyItamNewerThan.TabStop = false;
            this.picBoxBackupOnlyItamNewerThan.Click += new System.EventHandler(this.picBoxBackupOnlyItamNewerThan_Click);
            // 
            // linkDisable
            // 
            this.linkDisable.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.linkDisable.AutoSize = true;
            this.linkDisable.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.linkDisable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkDisable.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkDisable.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkDisable.LinkVisited = true;
            this.linkDisable.Location = new System.Drawing.Point(179, 80);
            this.linkDisable.Name = "linkDisable";
            this.linkDisable.Size = new System.Drawing.Size(44, 14);
            this.linkDisable.TabIndex = 4;
            this.linkDisable.TabStop = true;
            this.linkDisable.Text = "Disable";
            this.linkDisable.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkDisable.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDisable_LinkClicked);
            // 
            // picBoxTerminateBackupFacebookService
            // 
            this.picBoxTerminateBackupFacebookService.Image = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_RoundX;
            this.picBoxTerminateBackupFacebookService.Location = new System.Drawing.Point(11, 112);
            this.picBoxTerminateBackupFacebookService.Name = "picBoxTerminateBackupFacebookService";
            this.picBoxTerminateBackupFacebookService.Size = new System.Drawing.Size(15, 15);
            this.picBoxTerminateBackupFacebookService.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxTerminateBackupFacebookService.TabIndex = 15;
            this.picBoxTerminateBackupFacebookService.TabStop = false;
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
            // lblFacebookBackupEnable
            // 
            this.lblFacebookBackupEnable.AutoSize = true;
            this.lblFacebookBackupEnable.Location = new System.Drawing.Point(31, 80);
            this.lblFacebookBackupEnable.Name = "lblFacebookBackupEnable";
            this.lblFacebookBackupEnable.Size = new System.Drawing.Size(149, 14);
            this.lblFacebookBackupEnable.TabIndex = 17;
            this.lblFacebookBackupEnable.Text = "Facebook backup enabled";
            // 
            // picBoxLimitFileTypeToBackup
            // 
            this.picBoxLimitFileTypeToBackup.Image = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_ButtonCheckBoxNormal;
            this.picBoxLimitFileTypeToBackup.Location = new System.Drawing.Point(12, 48);
            this.picBoxLimitFileTypeToBackup.Name = "picBoxLimitFileTypeToBackup";
            this.picBoxLimitFileTypeToBackup.Size = new System.Drawing.Size(12, 12);
            this.picBoxLimitFileTypeToBackup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxLimitFileTypeToBackup.TabIndex = 9;
            this.picBoxLimitFileTypeToBackup.TabStop = false;
            this.picBoxLimitFileTypeToBackup.Click += new System.EventHandler(this.picBoxLimitFileTypeToBackup_Click);
            // 
            // picBoxFacebookBackupEnableDisable
            // 
            this.picBoxFacebookBackupEnableDisable.Image = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_RoundCheckMarkBackupEnable;
            this.picBoxFacebookBackupEnableDisable.Location = new System.Drawing.Point(11, 80);
            this.picBoxFacebookBackupEnableDisable.Name = "picBoxFacebookBackupEnableDisable";
            this.picBoxFacebookBackupEnableDisable.Size = new System.Drawing.Size(15, 15);
            this.picBoxFacebookBackupEnableDisable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxFacebookBackupEnableDisable.TabIndex = 14;
            this.picBoxFacebookBackupEnableDisable.TabStop = false;
            // 
            // picBoxDropDownDisable
            // 
            this.picBoxDropDownDisable.Enabled = false;
            this.picBoxDropDownDisable.Image = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_ButtonDropDownDisable;
            this.picBoxDropDownDisable.Location = new System.Drawing.Point(423, 46);
            this.picBoxDropDownDisable.Name = "picBoxDropDownDisable";
            this.picBoxDropDownDisable.Size = new System.Drawing.Size(21, 20);
            this.picBoxDropDownDisable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBoxDropDownDisable.TabIndex = 21;
            this.picBoxDropDownDisable.TabStop = false;
            this.picBoxDropDownDisable.Click += new System.EventHandler(this.picBoxDropDownDisable_Click);
            // 
            // txtBoxBackupDataType
            // 
            this.txtBoxBackupDataType.IsPassword = false;
            this.txtBoxBackupDataType.IsReadOnly = true;
            this.txtBoxBackupDataType.Location = new System.Drawing.Point(268, 41);
            this.txtBoxBackupDataType.Margin = new System.Windows.Forms.Padding(0);
            this.txtBoxBackupDataType.Name = "txtBoxBackupDataType";
            this.txtBoxBackupDataType.PasswordChar = '\0';
            this.txtBoxBackupDataType.Size = new System.Drawing.Size(180, 28);
            this.txtBoxBackupDataType.TabIndex = 88;
            this.txtBoxBackupDataType.TabStop = false;
            this.txtBoxBackupDataType.UseSystemPasswordChar = false;
            this.txtBoxBackupDataType.WatermarkText = null;
            // 
            // lblTerminateBackupFacebookService
            // 
            this.lblTerminateBackupFacebookService.AutoSize = true;
            this.lblTerminateBackupFacebookService.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTerminateBackupFacebookService.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblTerminateBackupFacebookService.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblTerminateBackupFacebookService.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblTerminateBackupFacebookService.Location = new System.Drawing.Point(31, 113);
            this.lblTerminateBackupFacebookService.Name = "lblTerminateBackupFacebookService";
            this.lblTerminateBackupFacebookService.Size = new System.Drawing.Size(360, 14);
            this.lblTerminateBackupFacebookService.TabIndex = 5;
            this.lblTerminateBackupFacebookService.TabStop = true;
            this.lblTerminateBackupFacebookService.Text = "Terminate backing up this service, and delete all backed-up data";
            this.lblTerminateBackupFacebookService.MouseLeave += new System.EventHandler(this.lblTerminateBackupFacebookService_MouseLeave);
            this.lblTerminateBackupFacebookService.Click += new System.EventHandler(this.lblTerminateBackupFacebookService_Click);
            this.lblTerminateBackupFacebookService.MouseEnter += new System.EventHandler(this.lblTerminateBackupFacebookService_MouseEnter);
            // 
            // lblLimitFileTypeToBackup
            // 
            this.lblLimitFileTypeToBackup.AutoSize = true;
            this.lblLimitFileTypeToBackup.Location = new System.Drawing.Point(31, 48);
            this.lblLimitFileTypeToBackup.Name = "lblLimitFileTypeToBackup";
            this.lblLimitFileTypeToBackup.Size = new System.Drawing.Size(152, 14);
            this.lblLimitFileTypeToBackup.TabIndex = 11;
            this.lblLimitFileTypeToBackup.Text = "Limit file types to back up:";
            // 
            // picBoxCloseAdvanced
            // 
            this.picBoxCloseAdvanced.Image = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_ButtonOpenAdvanced;
            this.picBoxCloseAdvanced.Location = new System.Drawing.Point(85, 163);
            this.picBoxCloseAdvanced.Name = "picBoxCloseAdvanced";
            this.picBoxCloseAdvanced.Size = new System.Drawing.Size(17, 15);
            this.picBoxCloseAdvanced.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBoxCloseAdvanced.TabIndex = 37;
            this.picBoxCloseAdvanced.TabStop = false;
            this.picBoxCloseAdvanced.Click += new System.EventHandler(this.picBoxCloseAdvanced_Click);
            // 
            // lblSetup
            // 
            this.lblSetup.AutoSize = true;
            this.lblSetup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblSetup.Location = new System.Drawing.Point(113, 50);
            this.lblSetup.Name = "lblSetup";
            this.lblSetup.Size = new System.Drawing.Size(44, 14);
            this.lblSetup.TabIndex = 53;
            this.lblSetup.Text = "Setup";
            // 
            // pictboxBreadCrumIcon
            // 
            this.pictboxBreadCrumIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictboxBreadCrumIcon.Image = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_BreadCrum;
            this.pictboxBreadCrumIcon.Location = new System.Drawing.Point(104, 55);
            this.pictboxBreadCrumIcon.Name = "pictboxBreadCrumIcon";
            this.pictboxBreadCrumIcon.Size = new System.Drawing.Size(5, 5);
            this.pictboxBreadCrumIcon.TabIndex = 52;
            this.pictboxBreadCrumIcon.TabStop = false;
            // 
            // pictBoxNavigateBack
            // 
            this.pictBoxNavigateBack.Image = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_BackButton_Disabled;
            this.pictBoxNavigateBack.Location = new System.Drawing.Point(20, 47);
            this.pictBoxNavigateBack.Name = "pictBoxNavigateBack";
            this.pictBoxNavigateBack.Size = new System.Drawing.Size(20, 20);
            this.pictBoxNavigateBack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictBoxNavigateBack.TabIndex = 50;
            this.pictBoxNavigateBack.TabStop = false;
            this.pictBoxNavigateBack.Click += new System.EventHandler(this.pictBoxNavigateBack_Click);
            // 
            // lblServiceSetup
            // 
            this.lblServiceSetup.AutoSize = true;
            this.lblServiceSetup.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceSetup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblServiceSetup.Location = new System.Drawing.Point(16, 9);
            this.lblServiceSetup.Name = "lblServiceSetup";
            this.lblServiceSetup.Size = new System.Drawing.Size(309, 24);
            this.lblServiceSetup.TabIndex = 49;
            this.lblServiceSetup.Text = "Set up your Facebook backup";
            // 
            // pnlError
            // 
            this.pnlError.BackgroundImage = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_InvalidUsrPasswordError;
            this.pnlError.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlError.Controls.Add(this.lblError);
            this.pnlError.Location = new System.Drawing.Point(11, 419);
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(676, 27);
            this.pnlError.TabIndex = 55;
            this.pnlError.Visible = false;
            // 
            // lblError
            // 
            this.lblError.BackColor = System.Drawing.Color.Transparent;
            this.lblError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblError.Location = new System.Drawing.Point(9, 5);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(449, 19);
            this.lblError.TabIndex = 25;
            this.lblError.Text = "Invalid username or password";
            this.lblError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictBoxMidSeparator
            // 
            this.pictBoxMidSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxMidSeparator.BackgroundImage = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_SeparationLine;
            this.pictBoxMidSeparator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictBoxMidSeparator.Location = new System.Drawing.Point(16, 74);
            this.pictBoxMidSeparator.Name = "pictBoxMidSeparator";
            this.pictBoxMidSeparator.Size = new System.Drawing.Size(669, 1);
            this.pictBoxMidSeparator.TabIndex = 57;
            this.pictBoxMidSeparator.TabStop = false;
            // 
            // pictBoxAdvanceSeparator
            // 
            this.pictBoxAdvanceSeparator.BackgroundImage = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_SeparationLine;
            this.pictBoxAdvanceSeparator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictBoxAdvanceSeparator.Location = new System.Drawing.Point(104, 171);
            this.pictBoxAdvanceSeparator.Name = "pictBoxAdvanceSeparator";
            this.pictBoxAdvanceSeparator.Size = new System.Drawing.Size(586, 1);
            this.pictBoxAdvanceSeparator.TabIndex = 57;
            this.pictBoxAdvanceSeparator.TabStop = false;
            // 
            // pnlSeperatorTop
            // 
            this.pnlSeperatorTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSeperatorTop.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlSeperatorTop.Location = new System.Drawing.Point(16, 40);
            this.pnlSeperatorTop.Name = "pnlSeperatorTop";
            this.pnlSeperatorTop.Size = new System.Drawing.Size(673, 1);
            this.pnlSeperatorTop.TabIndex = 58;
            // 
            // lblServiceName
            // 
            this.lblServiceName.AutoSize = true;
            this.lblServiceName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblServiceName.Location = new System.Drawing.Point(42, 50);
            this.lblServiceName.Name = "lblServiceName";
            this.lblServiceName.Size = new System.Drawing.Size(59, 14);
            this.lblServiceName.TabIndex = 59;
            this.lblServiceName.Text = "Facebook";
            // 
            // picBtnDone
            // 
            this.picBtnDone.BackColor = System.Drawing.Color.Transparent;
            this.picBtnDone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picBtnDone.DownImage = null;
            this.picBtnDone.FlatAppearance.BorderSize = 0;
            this.picBtnDone.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.picBtnDone.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.picBtnDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picBtnDone.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.picBtnDone.HoverImage = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_DoneButton_Hover;
            this.picBtnDone.Image = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_DoneButton;
            this.picBtnDone.Location = new System.Drawing.Point(164, 353);
            this.picBtnDone.Name = "picBtnDone";
            this.picBtnDone.NormalImage = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_DoneButton;
            this.picBtnDone.Size = new System.Drawing.Size(99, 28);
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
            this.linkCancel.Location = new System.Drawing.Point(315, 360);
            this.linkCancel.Name = "linkCancel";
            this.linkCancel.Size = new System.Drawing.Size(42, 14);
            this.linkCancel.TabIndex = 7;
            this.linkCancel.TabStop = true;
            this.linkCancel.Text = "Cancel";
            this.linkCancel.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCancel_LinkClicked);
            // 
            // picbtnGetFacebookAccess
            // 
            this.picbtnGetFacebookAccess.BackColor = System.Drawing.Color.Transparent;
            this.picbtnGetFacebookAccess.DownImage = null;
            this.picbtnGetFacebookAccess.FlatAppearance.BorderSize = 0;
            this.picbtnGetFacebookAccess.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.picbtnGetFacebookAccess.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.picbtnGetFacebookAccess.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picbtnGetFacebookAccess.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.picbtnGetFacebookAccess.HoverImage = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_GetFacebookAccessButton_Hover;
            this.picbtnGetFacebookAccess.Image = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_GetFacebookAccessButton;
            this.picbtnGetFacebookAccess.Location = new System.Drawing.Point(19, 104);
            this.picbtnGetFacebookAccess.Name = "picbtnGetFacebookAccess";
            this.picbtnGetFacebookAccess.NormalImage = global::SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_GetFacebookAccessButton;
            this.picbtnGetFacebookAccess.Size = new System.Drawing.Size(200, 31);
            this.picbtnGetFacebookAccess.TabIndex = 1;
            this.picbtnGetFacebookAccess.Text = "Get Facebook Access";
            this.picbtnGetFacebookAccess.UseVisualStyleBackColor = false;
            this.picbtnGetFacebookAccess.Click += new System.EventHandler(this.btnGetFacebookAccess_Click);
            // 
            // lblFacebookAccessIsSetup
            // 
            this.lblFacebookAccessIsSetup.AutoSize = true;
            this.lblFacebookAccessIsSetup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFacebookAccessIsSetup.Location = new System.Drawing.Point(19, 114);
            this.lblFacebookAccessIsSetup.Name = "lblFacebookAccessIsSetup";
            this.lblFacebookAccessIsSetup.Size = new System.Drawing.Size(162, 14);
            this.lblFacebookAccessIsSetup.TabIndex = 88;
            this.lblFacebookAccessIsSetup.Text = "Facebook access is set up";
            this.lblFacebookAccessIsSetup.Visible = false;
            // 
            // lnkRenew
            // 
            this.lnkRenew.AutoSize = true;
            this.lnkRenew.BackColor = System.Drawing.Color.Transparent;
            this.lnkRenew.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkRenew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkRenew.Location = new System.Drawing.Point(197, 114);
            this.lnkRenew.Name = "lnkRenew";
            this.lnkRenew.Size = new System.Drawing.Size(49, 13);
            this.lnkRenew.TabIndex = 98;
            this.lnkRenew.Text = "Renew it";
            this.lnkRenew.MouseLeave += new System.EventHandler(this.lnkHelp_MouseLeave);
            this.lnkRenew.Click += new System.EventHandler(this.lnkRenew_Click);
            this.lnkRenew.MouseEnter += new System.EventHandler(this.lnkHelp_MouseEnter);
            // 
            // lblOAUTHDescription2
            // 
            this.lblOAUTHDescription2.AutoSize = true;
            this.lblOAUTHDescription2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOAUTHDescription2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            this.lblOAUTHDescription2.Location = new System.Drawing.Point(227, 114);
            this.lblOAUTHDescription2.Name = "lblOAUTHDescription2";
            this.lblOAUTHDescription2.Size = new System.Drawing.Size(280, 13);
            this.lblOAUTHDescription2.TabIndex = 96;
            this.lblOAUTHDescription2.Text = "To grant Cloud Catcher™ access, you will need to sign-in";
            // 
            // lblOAUTHDescription1
            // 
            this.lblOAUTHDescription1.AutoSize = true;
            this.lblOAUTHDescription1.Location = new System.Drawing.Point(20, 85);
            this.lblOAUTHDescription1.Name = "lblOAUTHDescription1";
            this.lblOAUTHDescription1.Size = new System.Drawing.Size(375, 14);
            this.lblOAUTHDescription1.TabIndex = 95;
            this.lblOAUTHDescription1.Text = "Allow Cloud Catcher™ software to access your Facebook account (";
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.BackColor = System.Drawing.Color.Transparent;
            this.lnkHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkHelp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkHelp.Location = new System.Drawing.Point(391, 85);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(32, 13);
            this.lnkHelp.TabIndex = 99;
            this.lnkHelp.Text = "why?";
            this.lnkHelp.MouseLeave += new System.EventHandler(this.lnkHelp_MouseLeave);
            this.lnkHelp.Click += new System.EventHandler(this.lnkHelp_Click);
            this.lnkHelp.MouseEnter += new System.EventHandler(this.lnkHelp_MouseEnter);
            // 
            // lblOAUTHDescription1_1
            // 
            this.lblOAUTHDescription1_1.AutoSize = true;
            this.lblOAUTHDescription1_1.Location = new System.Drawing.Point(419, 85);
            this.lblOAUTHDescription1_1.Name = "lblOAUTHDescription1_1";
            this.lblOAUTHDescription1_1.Size = new System.Drawing.Size(16, 14);
            this.lblOAUTHDescription1_1.TabIndex = 100;
            this.lblOAUTHDescription1_1.Text = "):";
            // 
            // FacebookSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblOAUTHDescription1_1);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.lnkRenew);
            this.Controls.Add(this.lblOAUTHDescription2);
            this.Controls.Add(this.lblOAUTHDescription1);
            this.Controls.Add(this.picbtnGetFacebookAccess);
            this.Controls.Add(this.lblFacebookAccessIsSetup);
            this.Controls.Add(this.linkCancel);
            this.Controls.Add(this.lblServiceName);
            this.Controls.Add(this.pnlSeperatorTop);
            this.Controls.Add(this.pictBoxAdvanceSeparator);
            this.Controls.Add(this.pictBoxMidSeparator);
            this.Controls.Add(this.pnlError);
            this.Controls.Add(this.lblSetup);
            this.Controls.Add(this.pictboxBreadCrumIcon);
            this.Controls.Add(this.pictBoxNavigateBack);
            this.Controls.Add(this.lblServiceSetup);
            this.Controls.Add(this.picBoxCloseAdvanced);
            this.Controls.Add(this.lblAdvanced);
            this.Controls.Add(this.picBtnDone);
            this.Controls.Add(this.pnlAdvanced);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Location = new System.Drawing.Point(10, 0);
            this.Name = "FacebookSettings";
            this.Size = new System.Drawing.Size(688, 469);
            this.Click += new System.EventHandler(this.FacebookSettings_Click);
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvanced.PerformLayout();
            this.pnlBackupDataType.ResumeLayout(false);
            this.pnlBackupDataType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDatatypeDivider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackupOnlyItamNewerThan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTerminateBackupFacebookService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLimitFileTypeToBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxFacebookBackupEnableDisable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDropDownDisable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCloseAdvanced)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictboxBreadCrumIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxNavigateBack)).EndInit();
            this.pnlError.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMidSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxAdvanceSeparator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Common.ImageButton picBoxCalendarDisable;
        private System.Windows.Forms.Label lblAdvanced;
        private System.Windows.Forms.Panel pnlAdvanced;
        private System.Windows.Forms.PictureBox picBoxTerminateBackupFacebookService;
        private System.Windows.Forms.PictureBox picBoxCloseAdvanced;
        private System.Windows.Forms.Label lblFacebookBackupEnable;
        private System.Windows.Forms.LinkLabel linkDisable;
        private System.Windows.Forms.PictureBox picBoxFacebookBackupEnableDisable;
        private System.Windows.Forms.Label lblLimitFileTypeToBackup;
        private System.Windows.Forms.Label lblBoxBackupOnlyItamNewerThan;
        private System.Windows.Forms.PictureBox picBoxLimitFileTypeToBackup;
        private System.Windows.Forms.PictureBox picBoxDropDownDisable;
        private System.Windows.Forms.Label lblSetup;
        private System.Windows.Forms.PictureBox pictboxBreadCrumIcon;
        private System.Windows.Forms.PictureBox pictBoxNavigateBack;
        private System.Windows.Forms.Label lblServiceSetup;
        private System.Windows.Forms.PictureBox picBoxBackupOnlyItamNewerThan;
        private System.Windows.Forms.Panel pnlError;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.PictureBox pictBoxMidSeparator;
        private System.Windows.Forms.PictureBox pictBoxAdvanceSeparator;
        private System.Windows.Forms.Panel pnlSeperatorTop;
        private System.Windows.Forms.Label lblServiceName;
        private System.Windows.Forms.Panel pnlBackupDataType;
        private System.Windows.Forms.LinkLabel lnkCancelBackupDataType;
        private System.Windows.Forms.CheckedListBox chkBoxBackupDataType;
        private Common.CalendarControl ctrlCalendar;
        private Common.ImageButton picBtnDone;
        private System.Windows.Forms.LinkLabel linkCancel;
        private System.Windows.Forms.LinkLabel lblTerminateBackupFacebookService;
        private Common.CustomTextBox txtBoxCalendar;
        private Common.CustomTextBox txtBoxBackupDataType;
        private System.Windows.Forms.PictureBox picBoxDatatypeDivider;
        private Common.ImageButton picBtnOK;
        private Common.ImageButton picbtnGetFacebookAccess;
        private System.Windows.Forms.Label lblFacebookAccessIsSetup;
        private System.Windows.Forms.Label lnkRenew;
        private System.Windows.Forms.Label lblOAUTHDescription2;
        private System.Windows.Forms.Label lblOAUTHDescription1;
        private System.Windows.Forms.Label lnkHelp;
        private System.Windows.Forms.Label lblOAUTHDescription1_1;
    }
}
