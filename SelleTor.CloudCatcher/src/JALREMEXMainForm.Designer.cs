namespace SelleTor.CloudCatcher
{
    public partial class JALREMEXMainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        public delegate void DeviceEvent(bool attached, string deviceLetter);

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JALREMEXMainForm));
            this.pnlBase = new System.Windows.Forms.Panel();
            this.pictBoxLogo = new System.Windows.Forms.PictureBox();
            this.pnlLeftCenter = new System.Windows.Forms.Panel();
            this.pnlLeftBottom = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlDeviceViewer = new System.Windows.Forms.Panel();
            this.pnlServiceSettings = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.notiIconTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.mnuTrayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItmOpenApp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItmBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItmSetupNewDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItmHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.pictBoxMainBkgLC = new System.Windows.Forms.PictureBox();
            this.pictBoxMainBkgOL = new System.Windows.Forms.PictureBox();
            this.pictBoxMainBkgTR = new System.Windows.Forms.PictureBox();
            this.pictBoxMainBkgTL = new System.Windows.Forms.PictureBox();
            this.pictBoxMainBkgOR = new SelleTor.CloudCatcher.Code.HitTestCapablePictureBox();
            this.pictBoxMainBkgRC = new SelleTor.CloudCatcher.Code.HitTestCapablePictureBox();
            this.ctrlDeviceStorage = new SelleTor.CloudCatcher.DeviceStorage();
            this.serPane = new SelleTor.CloudCatcher.ServicePane();
            this.ctrlAppMessagePane = new SelleTor.CloudCatcher.AppMessagePane();
            this.ctrldataViewerPane = new SelleTor.CloudCatcher.DataViewerPane();
            this.ctrlTopPane = new SelleTor.CloudCatcher.TopPane();
            this.picBoxMainBkgTC = new SelleTor.CloudCatcher.Code.HitTestCapablePictureBox();
            this.pictBoxMainBkgOC = new SelleTor.CloudCatcher.Code.HitTestCapablePictureBox();
            this.pnlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxLogo)).BeginInit();
            this.pnlLeftCenter.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.mnuTrayMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMainBkgLC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMainBkgOL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMainBkgTR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMainBkgTL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMainBkgOR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMainBkgRC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMainBkgTC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMainBkgOC)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBase
            // 
            this.pnlBase.BackColor = System.Drawing.Color.White;
            this.pnlBase.Controls.Add(this.pictBoxLogo);
            this.pnlBase.Controls.Add(this.ctrlDeviceStorage);
            this.pnlBase.Controls.Add(this.pnlLeftCenter);
            this.pnlBase.Controls.Add(this.pnlRight);
            this.pnlBase.Controls.Add(this.pnlTop);
            this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBase.Location = new System.Drawing.Point(22, 24);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(998, 668);
            this.pnlBase.TabIndex = 0;
            // 
            // pictBoxLogo
            // 
            this.pictBoxLogo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(149)))), ((int)(((byte)(9)))), ((int)(((byte)(10)))));
            this.pictBoxLogo.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_SelleTorLogo;
            this.pictBoxLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictBoxLogo.Location = new System.Drawing.Point(7, 3);
            this.pictBoxLogo.Name = "pictBoxLogo";
            this.pictBoxLogo.Size = new System.Drawing.Size(272, 24);
            this.pictBoxLogo.TabIndex = 106;
            this.pictBoxLogo.TabStop = false;
            this.pictBoxLogo.Tag = "Logo";
            this.pictBoxLogo.Click += new System.EventHandler(this.iconSelleTorLogo_Click);
            // 
            // pnlLeftCenter
            // 
            this.pnlLeftCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlLeftCenter.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeftCenter.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.ServicePane_Background_C;
            this.pnlLeftCenter.Controls.Add(this.pnlLeftBottom);
            this.pnlLeftCenter.Controls.Add(this.serPane);
            this.pnlLeftCenter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlLeftCenter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.pnlLeftCenter.Location = new System.Drawing.Point(3, 199);
            this.pnlLeftCenter.Name = "pnlLeftCenter";
            this.pnlLeftCenter.Size = new System.Drawing.Size(242, 466);
            this.pnlLeftCenter.TabIndex = 0;
            // 
            // pnlLeftBottom
            // 
            this.pnlLeftBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlLeftBottom.BackColor = System.Drawing.Color.White;
            this.pnlLeftBottom.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.ServicePane_Background_O;
            this.pnlLeftBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlLeftBottom.Location = new System.Drawing.Point(0, 456);
            this.pnlLeftBottom.Name = "pnlLeftBottom";
            this.pnlLeftBottom.Size = new System.Drawing.Size(240, 10);
            this.pnlLeftBottom.TabIndex = 103;
            // 
            // pnlRight
            // 
            this.pnlRight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlRight.Controls.Add(this.ctrlAppMessagePane);
            this.pnlRight.Controls.Add(this.ctrldataViewerPane);
            this.pnlRight.Controls.Add(this.pnlDeviceViewer);
            this.pnlRight.Controls.Add(this.pnlServiceSettings);
            this.pnlRight.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlRight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.pnlRight.Location = new System.Drawing.Point(258, 193);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(735, 466);
            this.pnlRight.TabIndex = 1;
            // 
            // pnlDeviceViewer
            // 
            this.pnlDeviceViewer.Location = new System.Drawing.Point(261, 171);
            this.pnlDeviceViewer.Name = "pnlDeviceViewer";
            this.pnlDeviceViewer.Size = new System.Drawing.Size(200, 100);
            this.pnlDeviceViewer.TabIndex = 1;
            this.pnlDeviceViewer.Visible = false;
            // 
            // pnlServiceSettings
            // 
            this.pnlServiceSettings.Location = new System.Drawing.Point(5, 118);
            this.pnlServiceSettings.Name = "pnlServiceSettings";
            this.pnlServiceSettings.Size = new System.Drawing.Size(250, 226);
            this.pnlServiceSettings.TabIndex = 2;
            this.pnlServiceSettings.Visible = false;
            // 
            // pnlTop
            // 
            this.pnlTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.Controls.Add(this.ctrlTopPane);
            this.pnlTop.ForeColor = System.Drawing.Color.Black;
            this.pnlTop.Location = new System.Drawing.Point(250, 1);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(722, 193);
            this.pnlTop.TabIndex = 2;
            // 
            // notiIconTray
            // 
            this.notiIconTray.ContextMenuStrip = this.mnuTrayMenu;
            this.notiIconTray.Visible = true;
            this.notiIconTray.BalloonTipClosed += new System.EventHandler(this.notiIconTray_BalloonTipClosed);
            this.notiIconTray.MouseMove += new System.Windows.Forms.MouseEventHandler(this.notiIconTray_MouseMove);
            this.notiIconTray.BalloonTipShown += new System.EventHandler(this.notiIconTray_BalloonTipShown);
            this.notiIconTray.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notiIconTray_MouseClick);
            this.notiIconTray.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notiIconTray_MouseDoubleClick);
            // 
            // mnuTrayMenu
            // 
            this.mnuTrayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItmOpenApp,
            this.toolStripSeparator1,
            this.toolStripMenuItmBackup,
            this.toolStripMenuItmSetupNewDevice,
            this.toolStripSeparator2,
            this.toolStripMenuItmHelp,
            this.toolStripMenuItmExit});
            this.mnuTrayMenu.Name = "mnuStripTray";
            this.mnuTrayMenu.Size = new System.Drawing.Size(270, 126);
            this.mnuTrayMenu.Opened += new System.EventHandler(this.mnuTrayMenu_Opened);
            // 
            // toolStripMenuItmOpenApp
            // 
            this.toolStripMenuItmOpenApp.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripMenuItmOpenApp.Name = "toolStripMenuItmOpenApp";
            this.toolStripMenuItmOpenApp.Size = new System.Drawing.Size(269, 22);
            this.toolStripMenuItmOpenApp.Text = global::SelleTor.CloudCatcher.Properties.Resources.TrayMenu_OpenExplorer_Text;
            this.toolStripMenuItmOpenApp.Click += new System.EventHandler(this.toolStripMenuItmOpenApp_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(266, 6);
            // 
            // toolStripMenuItmBackup
            // 
            this.toolStripMenuItmBackup.Name = "toolStripMenuItmBackup";
            this.toolStripMenuItmBackup.Size = new System.Drawing.Size(269, 22);
            this.toolStripMenuItmBackup.Text = global::SelleTor.CloudCatcher.Properties.Resources.TrayMenu_BackupNow_Text;
            this.toolStripMenuItmBackup.Click += new System.EventHandler(this.toolStripMenuItmBackup_Click);
            // 
            // toolStripMenuItmSetupNewDevice
            // 
            this.toolStripMenuItmSetupNewDevice.Name = "toolStripMenuItmSetupNewDevice";
            this.toolStripMenuItmSetupNewDevice.Size = new System.Drawing.Size(269, 22);
            this.toolStripMenuItmSetupNewDevice.Text = global::SelleTor.CloudCatcher.Properties.Resources.TrayMenu_BackupOnNewDrive_Text;
            this.toolStripMenuItmSetupNewDevice.Click += new System.EventHandler(this.toolStripMenuItmSetupNewDevice_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(266, 6);
            // 
            // toolStripMenuItmHelp
            // 
            this.toolStripMenuItmHelp.Name = "toolStripMenuItmHelp";
            this.toolStripMenuItmHelp.Size = new System.Drawing.Size(269, 22);
            this.toolStripMenuItmHelp.Text = global::SelleTor.CloudCatcher.Properties.Resources.TrayMenu_Help_Text;
            this.toolStripMenuItmHelp.Click += new System.EventHandler(this.toolStripMenuItmHelp_Click);
            // 
            // toolStripMenuItmExit
            // 
            this.toolStripMenuItmExit.Name = "toolStripMenuItmExit";
            this.toolStripMenuItmExit.Size = new System.Drawing.Size(269, 22);
            this.toolStripMenuItmExit.Text = global::SelleTor.CloudCatcher.Properties.Resources.TrayMenu_Exit_Text;
            this.toolStripMenuItmExit.Click += new System.EventHandler(this.toolStripMenuItmExit_Click);
            // 
            // pictBoxMainBkgLC
            // 
            this.pictBoxMainBkgLC.BackColor = System.Drawing.Color.Beige;
            this.pictBoxMainBkgLC.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.MainForm_MainBckgrnd_LC;
            this.pictBoxMainBkgLC.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictBoxMainBkgLC.Location = new System.Drawing.Point(0, 0);
            this.pictBoxMainBkgLC.Margin = new System.Windows.Forms.Padding(0);
            this.pictBoxMainBkgLC.Name = "pictBoxMainBkgLC";
            this.pictBoxMainBkgLC.Size = new System.Drawing.Size(22, 692);
            this.pictBoxMainBkgLC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictBoxMainBkgLC.TabIndex = 7;
            this.pictBoxMainBkgLC.TabStop = false;
            // 
            // pictBoxMainBkgOL
            // 
            this.pictBoxMainBkgOL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictBoxMainBkgOL.BackColor = System.Drawing.Color.Beige;
            this.pictBoxMainBkgOL.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.MainForm_MainBckgrnd_OL;
            this.pictBoxMainBkgOL.Location = new System.Drawing.Point(0, 692);
            this.pictBoxMainBkgOL.Name = "pictBoxMainBkgOL";
            this.pictBoxMainBkgOL.Size = new System.Drawing.Size(22, 23);
            this.pictBoxMainBkgOL.TabIndex = 3;
            this.pictBoxMainBkgOL.TabStop = false;
            // 
            // pictBoxMainBkgTR
            // 
            this.pictBoxMainBkgTR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxMainBkgTR.BackColor = System.Drawing.Color.Beige;
            this.pictBoxMainBkgTR.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.MainForm_MainBckgrnd_TR;
            this.pictBoxMainBkgTR.Location = new System.Drawing.Point(998, 0);
            this.pictBoxMainBkgTR.Name = "pictBoxMainBkgTR";
            this.pictBoxMainBkgTR.Size = new System.Drawing.Size(24, 25);
            this.pictBoxMainBkgTR.TabIndex = 1;
            this.pictBoxMainBkgTR.TabStop = false;
            // 
            // pictBoxMainBkgTL
            // 
            this.pictBoxMainBkgTL.BackColor = System.Drawing.Color.Beige;
            this.pictBoxMainBkgTL.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.MainForm_MainBckgrnd_TL;
            this.pictBoxMainBkgTL.Location = new System.Drawing.Point(0, 0);
            this.pictBoxMainBkgTL.Name = "pictBoxMainBkgTL";
            this.pictBoxMainBkgTL.Size = new System.Drawing.Size(24, 23);
            this.pictBoxMainBkgTL.TabIndex = 2;
            this.pictBoxMainBkgTL.TabStop = false;
            // 
            // pictBoxMainBkgOR
            // 
            this.pictBoxMainBkgOR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxMainBkgOR.BackColor = System.Drawing.Color.Beige;
            this.pictBoxMainBkgOR.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.MainForm_MainBckgrnd_OR_main;
            this.pictBoxMainBkgOR.Location = new System.Drawing.Point(980, 674);
            this.pictBoxMainBkgOR.Name = "pictBoxMainBkgOR";
            this.pictBoxMainBkgOR.Size = new System.Drawing.Size(92, 44);
            this.pictBoxMainBkgOR.TabIndex = 4;
            this.pictBoxMainBkgOR.TabStop = false;
            this.pictBoxMainBkgOR.MouseLeave += new System.EventHandler(this.pictBoxMainBkgOR_MouseLeave);
            this.pictBoxMainBkgOR.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictBoxMainBkgOR_MouseMove);
            this.pictBoxMainBkgOR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictBoxMainBkgOR_MouseDown);
            this.pictBoxMainBkgOR.MouseHover += new System.EventHandler(this.pictBoxMainBkgOR_MouseHover);
            this.pictBoxMainBkgOR.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictBoxMainBkgOR_MouseUp);
            // 
            // pictBoxMainBkgRC
            // 
            this.pictBoxMainBkgRC.BackColor = System.Drawing.Color.Beige;
            this.pictBoxMainBkgRC.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.MainForm_MainBckgrnd_RC;
            this.pictBoxMainBkgRC.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictBoxMainBkgRC.Location = new System.Drawing.Point(998, 24);
            this.pictBoxMainBkgRC.Margin = new System.Windows.Forms.Padding(0);
            this.pictBoxMainBkgRC.Name = "pictBoxMainBkgRC";
            this.pictBoxMainBkgRC.Size = new System.Drawing.Size(22, 668);
            this.pictBoxMainBkgRC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictBoxMainBkgRC.TabIndex = 8;
            this.pictBoxMainBkgRC.TabStop = false;
            // 
            // ctrlDeviceStorage
            // 
            this.ctrlDeviceStorage.BackColor = System.Drawing.Color.Transparent;
            this.ctrlDeviceStorage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctrlDeviceStorage.BackgroundImage")));
            this.ctrlDeviceStorage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlDeviceStorage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlDeviceStorage.Location = new System.Drawing.Point(-1, 1);
            this.ctrlDeviceStorage.Name = "ctrlDeviceStorage";
            this.ctrlDeviceStorage.Size = new System.Drawing.Size(252, 298);
            this.ctrlDeviceStorage.TabIndex = 107;
            this.ctrlDeviceStorage.TabStop = false;
            // 
            // serPane
            // 
            this.serPane.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.serPane.BackColor = System.Drawing.Color.Transparent;
            this.serPane.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.serPane.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serPane.Location = new System.Drawing.Point(4, 106);
            this.serPane.Name = "serPane";
            this.serPane.Size = new System.Drawing.Size(242, 349);
            this.serPane.TabIndex = 99;
            this.serPane.TabStop = false;
            // 
            // ctrlAppMessagePane
            // 
            this.ctrlAppMessagePane.BackColor = System.Drawing.Color.Transparent;
            this.ctrlAppMessagePane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlAppMessagePane.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlAppMessagePane.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.ctrlAppMessagePane.Location = new System.Drawing.Point(0, 0);
            this.ctrlAppMessagePane.Name = "ctrlAppMessagePane";
            this.ctrlAppMessagePane.Size = new System.Drawing.Size(735, 466);
            this.ctrlAppMessagePane.SrvSettings = null;
            this.ctrlAppMessagePane.TabIndex = 4;
            // 
            // ctrldataViewerPane
            // 
            this.ctrldataViewerPane.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrldataViewerPane.CurrentNavigatedPageUrl = "blank";
            this.ctrldataViewerPane.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrldataViewerPane.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.ctrldataViewerPane.IsCallFromApplication = true;
            this.ctrldataViewerPane.Location = new System.Drawing.Point(0, 0);
            this.ctrldataViewerPane.Name = "ctrldataViewerPane";
            this.ctrldataViewerPane.ServiceCounters = null;
            this.ctrldataViewerPane.ServiceDetails = null;
            this.ctrldataViewerPane.ServiceHistory = ((System.Collections.Generic.List<System.Uri>)(resources.GetObject("ctrldataViewerPane.ServiceHistory")));
            this.ctrldataViewerPane.ServiceRootPath = null;
            this.ctrldataViewerPane.ServiceSettingsLinkText = null;
            this.ctrldataViewerPane.Size = new System.Drawing.Size(729, 466);
            this.ctrldataViewerPane.SrvSettings = null;
            this.ctrldataViewerPane.TabIndex = 3;
            this.ctrldataViewerPane.TabStop = false;
            // 
            // ctrlTopPane
            // 
            this.ctrlTopPane.BackColor = System.Drawing.Color.Transparent;
            this.ctrlTopPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlTopPane.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlTopPane.Location = new System.Drawing.Point(0, 0);
            this.ctrlTopPane.Name = "ctrlTopPane";
            this.ctrlTopPane.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ctrlTopPane.Size = new System.Drawing.Size(722, 193);
            this.ctrlTopPane.TabIndex = 0;
            this.ctrlTopPane.TabStop = false;
            // 
            // picBoxMainBkgTC
            // 
            this.picBoxMainBkgTC.BackColor = System.Drawing.Color.Beige;
            this.picBoxMainBkgTC.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.MainForm_MainBckgrnd_TC;
            this.picBoxMainBkgTC.Dock = System.Windows.Forms.DockStyle.Top;
            this.picBoxMainBkgTC.Location = new System.Drawing.Point(22, 0);
            this.picBoxMainBkgTC.Margin = new System.Windows.Forms.Padding(0);
            this.picBoxMainBkgTC.Name = "picBoxMainBkgTC";
            this.picBoxMainBkgTC.Size = new System.Drawing.Size(998, 24);
            this.picBoxMainBkgTC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxMainBkgTC.TabIndex = 6;
            this.picBoxMainBkgTC.TabStop = false;
            this.picBoxMainBkgTC.MouseMove += new System.Windows.Forms.MouseEventHandler(this.JALREMEXMainForm_MouseMove);
            this.picBoxMainBkgTC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.JALREMEXMainForm_MouseDown);
            this.picBoxMainBkgTC.MouseUp += new System.Windows.Forms.MouseEventHandler(this.JALREMEXMainForm_MouseUp);
            // 
            // pictBoxMainBkgOC
            // 
            this.pictBoxMainBkgOC.BackColor = System.Drawing.Color.Beige;
            this.pictBoxMainBkgOC.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.MainForm_MainBckgrnd_OC;
            this.pictBoxMainBkgOC.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictBoxMainBkgOC.Location = new System.Drawing.Point(0, 692);
            this.pictBoxMainBkgOC.Margin = new System.Windows.Forms.Padding(0);
            this.pictBoxMainBkgOC.Name = "pictBoxMainBkgOC";
            this.pictBoxMainBkgOC.Size = new System.Drawing.Size(1020, 22);
            this.pictBoxMainBkgOC.TabIndex = 9;
            this.pictBoxMainBkgOC.TabStop = false;
            // 
            // JALREMEXMainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1020, 714);
            this.Controls.Add(this.pictBoxMainBkgOR);
            this.Controls.Add(this.pictBoxMainBkgRC);
            this.Controls.Add(this.pictBoxMainBkgTR);
            this.Controls.Add(this.pictBoxMainBkgTL);
            this.Controls.Add(this.pictBoxMainBkgOL);
            this.Controls.Add(this.pnlBase);
            this.Controls.Add(this.picBoxMainBkgTC);
            this.Controls.Add(this.pictBoxMainBkgLC);
            this.Controls.Add(this.pictBoxMainBkgOC);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1020, 712);
            this.Name = "JALREMEXMainForm";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TransparencyKey = System.Drawing.Color.Beige;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.JALREMEXMainForm_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.JALREMEXMainForm_MouseUp);
            this.Shown += new System.EventHandler(this.JALREMEXMainForm_Shown);
            this.Activated += new System.EventHandler(this.JALREMEXMainForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.JALREMEXMainForm_FormClosed);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.JALREMEXMainForm_MouseDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.JALREMEXMainForm_FormClosing);
            this.Resize += new System.EventHandler(this.JALREMEXMainForm_Resize);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.JALREMEXMainForm_MouseMove);
            this.pnlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxLogo)).EndInit();
            this.pnlLeftCenter.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.mnuTrayMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMainBkgLC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMainBkgOL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMainBkgTR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMainBkgTL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMainBkgOR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMainBkgRC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMainBkgTC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMainBkgOC)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlBase;
        private System.Windows.Forms.Panel pnlRight;
        private DataViewerPane ctrldataViewerPane;
        private System.Windows.Forms.Panel pnlTop;
        private TopPane ctrlTopPane;
        private System.Windows.Forms.NotifyIcon notiIconTray;
        private System.Windows.Forms.ContextMenuStrip mnuTrayMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItmOpenApp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItmBackup;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItmSetupNewDevice;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItmHelp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItmExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private Code.HitTestCapablePictureBox picBoxMainBkgTC;
        private Code.HitTestCapablePictureBox pictBoxMainBkgOC;
        private Code.HitTestCapablePictureBox pictBoxMainBkgRC;
        private System.Windows.Forms.PictureBox pictBoxMainBkgLC;
        private System.Windows.Forms.Panel pnlServiceSettings;
        private System.Windows.Forms.Panel pnlDeviceViewer;
        private System.Windows.Forms.Panel pnlLeftCenter;
        private AppMessagePane ctrlAppMessagePane;
        private System.Windows.Forms.Panel pnlLeftBottom;
        private ServicePane serPane;
        private System.Windows.Forms.PictureBox pictBoxMainBkgOL;
        private Code.HitTestCapablePictureBox pictBoxMainBkgOR;
        private System.Windows.Forms.PictureBox pictBoxMainBkgTR;
        private System.Windows.Forms.PictureBox pictBoxMainBkgTL;
        private System.Windows.Forms.PictureBox pictBoxLogo;
        private DeviceStorage ctrlDeviceStorage;
    } 
}
