namespace SelleTor.CloudCatcher
{
    partial class DataViewerPane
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
            this.components = new System.ComponentModel.Container();
            this.pnlNavigation = new System.Windows.Forms.Panel();
            this.lblBreadCrumServiceName = new System.Windows.Forms.Label();
            this.lblOpenInBrowser = new System.Windows.Forms.Label();
            this.pictBoxFolderIcon = new System.Windows.Forms.PictureBox();
            this.lnkCurrentPagePath = new System.Windows.Forms.LinkLabel();
            this.lblOpenFolder = new System.Windows.Forms.Label();
            this.pnlSeperatorMiddle = new System.Windows.Forms.Panel();
            this.pnlSeperatorTop = new System.Windows.Forms.Panel();
            this.pictBoxNavigateBack = new Selletor.CloudBackup.Common.ImageButton();
            this.linkServiceSettings = new System.Windows.Forms.LinkLabel();
            this.pictBoxServiceSettingsIcon = new System.Windows.Forms.PictureBox();
            this.lblBackedUpData = new System.Windows.Forms.Label();
            this.ctrlBreadCrumb = new SelleTor.CloudCatcher.BreadcrumbCtrl();
            this.pnlStatusBar = new System.Windows.Forms.Panel();
            this.pnlSeperatorBottom = new System.Windows.Forms.Panel();
            this.lblLastUpdatedItem = new System.Windows.Forms.Label();
            this.lblStatusText = new System.Windows.Forms.Label();
            this.pnlBrowser = new System.Windows.Forms.Panel();
            this.webBrowserMain = new System.Windows.Forms.WebBrowser();
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlExportPane = new System.Windows.Forms.Panel();
            this.pnlNavigation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxFolderIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxServiceSettingsIcon)).BeginInit();
            this.pnlStatusBar.SuspendLayout();
            this.pnlBrowser.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNavigation
            // 
            this.pnlNavigation.Controls.Add(this.lblBreadCrumServiceName);
            this.pnlNavigation.Controls.Add(this.lblOpenInBrowser);
            this.pnlNavigation.Controls.Add(this.pictBoxFolderIcon);
            this.pnlNavigation.Controls.Add(this.lnkCurrentPagePath);
            this.pnlNavigation.Controls.Add(this.lblOpenFolder);
            this.pnlNavigation.Controls.Add(this.pnlSeperatorMiddle);
            this.pnlNavigation.Controls.Add(this.pnlSeperatorTop);
            this.pnlNavigation.Controls.Add(this.pictBoxNavigateBack);
            this.pnlNavigation.Controls.Add(this.linkServiceSettings);
            this.pnlNavigation.Controls.Add(this.pictBoxServiceSettingsIcon);
            this.pnlNavigation.Controls.Add(this.lblBackedUpData);
            this.pnlNavigation.Controls.Add(this.ctrlBreadCrumb);
            this.pnlNavigation.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNavigation.Location = new System.Drawing.Point(0, 0);
            this.pnlNavigation.Name = "pnlNavigation";
            this.pnlNavigation.Size = new System.Drawing.Size(657, 86);
            this.pnlNavigation.TabIndex = 3;
            // 
            // lblBreadCrumServiceName
            // 
            this.lblBreadCrumServiceName.AutoSize = true;
            this.lblBreadCrumServiceName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBreadCrumServiceName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblBreadCrumServiceName.Location = new System.Drawing.Point(37, 51);
            this.lblBreadCrumServiceName.Name = "lblBreadCrumServiceName";
            this.lblBreadCrumServiceName.Size = new System.Drawing.Size(38, 14);
            this.lblBreadCrumServiceName.TabIndex = 0;
            this.lblBreadCrumServiceName.Text = "label1";
            this.lblBreadCrumServiceName.Visible = false;
            // 
            // lblOpenInBrowser
            // 
            this.lblOpenInBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOpenInBrowser.AutoSize = true;
            this.lblOpenInBrowser.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpenInBrowser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblOpenInBrowser.Location = new System.Drawing.Point(351, 16);
            this.lblOpenInBrowser.Name = "lblOpenInBrowser";
            this.lblOpenInBrowser.Size = new System.Drawing.Size(111, 14);
            this.lblOpenInBrowser.TabIndex = 1;
            this.lblOpenInBrowser.Text = "in your file browser";
            this.lblOpenInBrowser.MouseLeave += new System.EventHandler(this.lblOpenInBrowser_MouseLeave);
            this.lblOpenInBrowser.MouseEnter += new System.EventHandler(this.lblOpenInBrowser_MouseEnter);
            // 
            // pictBoxFolderIcon
            // 
            this.pictBoxFolderIcon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxFolderIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxFolderIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictBoxFolderIcon.Image = global::SelleTor.CloudCatcher.Properties.Resources.DataViewer_FolderIcon;
            this.pictBoxFolderIcon.Location = new System.Drawing.Point(254, 16);
            this.pictBoxFolderIcon.Name = "pictBoxFolderIcon";
            this.pictBoxFolderIcon.Size = new System.Drawing.Size(21, 14);
            this.pictBoxFolderIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictBoxFolderIcon.TabIndex = 1;
            this.pictBoxFolderIcon.TabStop = false;
            this.pictBoxFolderIcon.MouseLeave += new System.EventHandler(this.pictBoxFolderIcon_MouseLeave);
            this.pictBoxFolderIcon.MouseEnter += new System.EventHandler(this.pictBoxFolderIcon_MouseEnter);
            // 
            // lnkCurrentPagePath
            // 
            this.lnkCurrentPagePath.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.lnkCurrentPagePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkCurrentPagePath.AutoSize = true;
            this.lnkCurrentPagePath.BackColor = System.Drawing.Color.Transparent;
            this.lnkCurrentPagePath.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lnkCurrentPagePath.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkCurrentPagePath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lnkCurrentPagePath.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkCurrentPagePath.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lnkCurrentPagePath.Location = new System.Drawing.Point(322, 15);
            this.lnkCurrentPagePath.Name = "lnkCurrentPagePath";
            this.lnkCurrentPagePath.Size = new System.Drawing.Size(0, 14);
            this.lnkCurrentPagePath.TabIndex = 24;
            this.lnkCurrentPagePath.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkCurrentPagePath.MouseLeave += new System.EventHandler(this.lnkCurrentPagePath_MouseLeave);
            this.lnkCurrentPagePath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCurrentPagePath_LinkClicked);
            this.lnkCurrentPagePath.MouseEnter += new System.EventHandler(this.lnkCurrentPagePath_MouseEnter);
            // 
            // lblOpenFolder
            // 
            this.lblOpenFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOpenFolder.AutoSize = true;
            this.lblOpenFolder.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpenFolder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblOpenFolder.Location = new System.Drawing.Point(275, 16);
            this.lblOpenFolder.Name = "lblOpenFolder";
            this.lblOpenFolder.Size = new System.Drawing.Size(37, 14);
            this.lblOpenFolder.TabIndex = 25;
            this.lblOpenFolder.Text = "Open";
            this.lblOpenFolder.MouseLeave += new System.EventHandler(this.lblOpenFolder_MouseLeave);
            this.lblOpenFolder.MouseEnter += new System.EventHandler(this.lblOpenFolder_MouseEnter);
            // 
            // pnlSeperatorMiddle
            // 
            this.pnlSeperatorMiddle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSeperatorMiddle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlSeperatorMiddle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pnlSeperatorMiddle.Location = new System.Drawing.Point(16, 74);
            this.pnlSeperatorMiddle.Name = "pnlSeperatorMiddle";
            this.pnlSeperatorMiddle.Size = new System.Drawing.Size(636, 1);
            this.pnlSeperatorMiddle.TabIndex = 26;
            // 
            // pnlSeperatorTop
            // 
            this.pnlSeperatorTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSeperatorTop.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlSeperatorTop.Location = new System.Drawing.Point(16, 40);
            this.pnlSeperatorTop.Name = "pnlSeperatorTop";
            this.pnlSeperatorTop.Size = new System.Drawing.Size(635, 1);
            this.pnlSeperatorTop.TabIndex = 27;
            // 
            // pictBoxNavigateBack
            // 
            this.pictBoxNavigateBack.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxNavigateBack.DownImage = null;
            this.pictBoxNavigateBack.FlatAppearance.BorderSize = 0;
            this.pictBoxNavigateBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.pictBoxNavigateBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.pictBoxNavigateBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pictBoxNavigateBack.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pictBoxNavigateBack.HoverImage = global::SelleTor.CloudCatcher.Properties.Resources.DataViewer_BackButton_Hover;
            this.pictBoxNavigateBack.Image = global::SelleTor.CloudCatcher.Properties.Resources.DataViewer_BackButton_Normal;
            this.pictBoxNavigateBack.Location = new System.Drawing.Point(14, 47);
            this.pictBoxNavigateBack.Name = "pictBoxNavigateBack";
            this.pictBoxNavigateBack.NormalImage = global::SelleTor.CloudCatcher.Properties.Resources.DataViewer_BackButton_Normal;
            this.pictBoxNavigateBack.Size = new System.Drawing.Size(20, 20);
            this.pictBoxNavigateBack.TabIndex = 25;
            this.pictBoxNavigateBack.TabStop = false;
            this.pictBoxNavigateBack.UseVisualStyleBackColor = false;
            this.pictBoxNavigateBack.Click += new System.EventHandler(this.pictBoxNavigateBack_Click);
            // 
            // linkServiceSettings
            // 
            this.linkServiceSettings.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.linkServiceSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkServiceSettings.AutoSize = true;
            this.linkServiceSettings.BackColor = System.Drawing.Color.Transparent;
            this.linkServiceSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkServiceSettings.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.linkServiceSettings.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkServiceSettings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkServiceSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkServiceSettings.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkServiceSettings.Location = new System.Drawing.Point(577, 50);
            this.linkServiceSettings.Name = "linkServiceSettings";
            this.linkServiceSettings.Size = new System.Drawing.Size(40, 14);
            this.linkServiceSettings.TabIndex = 27;
            this.linkServiceSettings.TabStop = true;
            this.linkServiceSettings.Tag = "ServiceSetup";
            this.linkServiceSettings.Text = "Setup";
            this.linkServiceSettings.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkServiceSettings.MouseLeave += new System.EventHandler(this.pictBoxServiceSettingsIcon_MouseLeave);
            this.linkServiceSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkServiceSettings_LinkClicked);
            this.linkServiceSettings.MouseEnter += new System.EventHandler(this.pictBoxServiceSettingsIcon_MouseEnter);
            // 
            // pictBoxServiceSettingsIcon
            // 
            this.pictBoxServiceSettingsIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxServiceSettingsIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxServiceSettingsIcon.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.DataViewer_ServiceSetupIcon;
            this.pictBoxServiceSettingsIcon.Location = new System.Drawing.Point(561, 49);
            this.pictBoxServiceSettingsIcon.Name = "pictBoxServiceSettingsIcon";
            this.pictBoxServiceSettingsIcon.Size = new System.Drawing.Size(17, 17);
            this.pictBoxServiceSettingsIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictBoxServiceSettingsIcon.TabIndex = 5;
            this.pictBoxServiceSettingsIcon.TabStop = false;
            this.pictBoxServiceSettingsIcon.MouseLeave += new System.EventHandler(this.pictBoxServiceSettingsIcon_MouseLeave);
            this.pictBoxServiceSettingsIcon.Click += new System.EventHandler(this.pictBoxServiceSettingsIcon_Click);
            this.pictBoxServiceSettingsIcon.MouseEnter += new System.EventHandler(this.pictBoxServiceSettingsIcon_MouseEnter);
            // 
            // lblBackedUpData
            // 
            this.lblBackedUpData.AutoSize = true;
            this.lblBackedUpData.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBackedUpData.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblBackedUpData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBackedUpData.Location = new System.Drawing.Point(16, 9);
            this.lblBackedUpData.Name = "lblBackedUpData";
            this.lblBackedUpData.Size = new System.Drawing.Size(227, 24);
            this.lblBackedUpData.TabIndex = 28;
            this.lblBackedUpData.Text = "Your Backed-Up Data";
            // 
            // ctrlBreadCrumb
            // 
            this.ctrlBreadCrumb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlBreadCrumb.BackColor = System.Drawing.Color.Transparent;
            this.ctrlBreadCrumb.BreadcrumbLength = 0;
            this.ctrlBreadCrumb.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlBreadCrumb.Location = new System.Drawing.Point(29, 41);
            this.ctrlBreadCrumb.Name = "ctrlBreadCrumb";
            this.ctrlBreadCrumb.Size = new System.Drawing.Size(600, 24);
            this.ctrlBreadCrumb.TabIndex = 26;
            // 
            // pnlStatusBar
            // 
            this.pnlStatusBar.Controls.Add(this.pnlSeperatorBottom);
            this.pnlStatusBar.Controls.Add(this.lblLastUpdatedItem);
            this.pnlStatusBar.Controls.Add(this.lblStatusText);
            this.pnlStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStatusBar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlStatusBar.Location = new System.Drawing.Point(0, 444);
            this.pnlStatusBar.Name = "pnlStatusBar";
            this.pnlStatusBar.Size = new System.Drawing.Size(657, 26);
            this.pnlStatusBar.TabIndex = 2;
            // 
            // pnlSeperatorBottom
            // 
            this.pnlSeperatorBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSeperatorBottom.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlSeperatorBottom.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pnlSeperatorBottom.Location = new System.Drawing.Point(4, 2);
            this.pnlSeperatorBottom.Name = "pnlSeperatorBottom";
            this.pnlSeperatorBottom.Size = new System.Drawing.Size(649, 1);
            this.pnlSeperatorBottom.TabIndex = 0;
            // 
            // lblLastUpdatedItem
            // 
            this.lblLastUpdatedItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastUpdatedItem.AutoSize = true;
            this.lblLastUpdatedItem.Location = new System.Drawing.Point(239, 9);
            this.lblLastUpdatedItem.Name = "lblLastUpdatedItem";
            this.lblLastUpdatedItem.Size = new System.Drawing.Size(0, 13);
            this.lblLastUpdatedItem.TabIndex = 1;
            // 
            // lblStatusText
            // 
            this.lblStatusText.AutoSize = true;
            this.lblStatusText.Location = new System.Drawing.Point(18, 9);
            this.lblStatusText.Name = "lblStatusText";
            this.lblStatusText.Size = new System.Drawing.Size(0, 13);
            this.lblStatusText.TabIndex = 2;
            // 
            // pnlBrowser
            // 
            this.pnlBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBrowser.Controls.Add(this.webBrowserMain);
            this.pnlBrowser.Location = new System.Drawing.Point(13, 79);
            this.pnlBrowser.Name = "pnlBrowser";
            this.pnlBrowser.Size = new System.Drawing.Size(643, 365);
            this.pnlBrowser.TabIndex = 1;
            // 
            // webBrowserMain
            // 
            this.webBrowserMain.AllowWebBrowserDrop = false;
            this.webBrowserMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.webBrowserMain.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserMain.Location = new System.Drawing.Point(0, 0);
            this.webBrowserMain.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserMain.Name = "webBrowserMain";
            this.webBrowserMain.ScriptErrorsSuppressed = true;
            this.webBrowserMain.ScrollBarsEnabled = false;
            this.webBrowserMain.Size = new System.Drawing.Size(643, 365);
            this.webBrowserMain.TabIndex = 0;
            this.webBrowserMain.TabStop = false;
            this.webBrowserMain.Tag = "Application";
            this.webBrowserMain.WebBrowserShortcutsEnabled = false;
            this.webBrowserMain.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowserMain_Navigating);
            this.webBrowserMain.SizeChanged += new System.EventHandler(this.webBrowserMain_SizeChanged);
            this.webBrowserMain.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowserMain_Navigated);
            // 
            // pnlExportPane
            // 
            this.pnlExportPane.Location = new System.Drawing.Point(361, 163);
            this.pnlExportPane.Name = "pnlExportPane";
            this.pnlExportPane.Size = new System.Drawing.Size(200, 100);
            this.pnlExportPane.TabIndex = 0;
            this.pnlExportPane.TabStop = true;
            // 
            // DataViewerPane
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlExportPane);
            this.Controls.Add(this.pnlBrowser);
            this.Controls.Add(this.pnlStatusBar);
            this.Controls.Add(this.pnlNavigation);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Name = "DataViewerPane";
            this.Size = new System.Drawing.Size(657, 470);
            this.Resize += new System.EventHandler(this.DataViewerPane_Resize);
            this.pnlNavigation.ResumeLayout(false);
            this.pnlNavigation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxFolderIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxServiceSettingsIcon)).EndInit();
            this.pnlStatusBar.ResumeLayout(false);
            this.pnlStatusBar.PerformLayout();
            this.pnlBrowser.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlNavigation;
        private System.Windows.Forms.Label lblBackedUpData;
        private System.Windows.Forms.PictureBox pictBoxFolderIcon;
        private System.Windows.Forms.Label lblOpenFolder;
        private System.Windows.Forms.PictureBox pictBoxServiceSettingsIcon;
        private System.Windows.Forms.LinkLabel linkServiceSettings;
        private System.Windows.Forms.Panel pnlStatusBar;
        private System.Windows.Forms.Panel pnlBrowser;
        private System.Windows.Forms.WebBrowser webBrowserMain;        
        private System.Windows.Forms.Label lblStatusText;
        private System.Windows.Forms.LinkLabel lnkCurrentPagePath;        
        private System.Windows.Forms.Label lblOpenInBrowser;
        private System.Windows.Forms.Label lblLastUpdatedItem;
        private BreadcrumbCtrl ctrlBreadCrumb;
        private Selletor.CloudBackup.Common.ImageButton pictBoxNavigateBack;
        private System.Windows.Forms.Panel pnlSeperatorTop;
        private System.Windows.Forms.Panel pnlSeperatorMiddle;
        private System.Windows.Forms.Panel pnlSeperatorBottom;
        private System.Windows.Forms.ToolTip tooltip;
        private System.Windows.Forms.Label lblBreadCrumServiceName;
        private System.Windows.Forms.Panel pnlExportPane;
    }    
}
