namespace SelleTor.CloudCatcher
{
    partial class AppMessagePane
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppMessagePane));
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblAdditionalInfo = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblMainText = new System.Windows.Forms.Label();
            this.pnlNoDeviceConnected = new System.Windows.Forms.Panel();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblMessage_7 = new System.Windows.Forms.Label();
            this.lnklblBuy = new System.Windows.Forms.LinkLabel();
            this.lblMessage_6 = new System.Windows.Forms.Label();
            this.lblMessage_5 = new System.Windows.Forms.Label();
            this.lblMessage_4 = new System.Windows.Forms.Label();
            this.lblMessage_3 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblMessage_2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblMessage_1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlNoServiceConfigured = new System.Windows.Forms.Panel();
            this.lblMessageNoServiceConfigured_2 = new System.Windows.Forms.Label();
            this.lblMessageNoServiceConfigured_1 = new System.Windows.Forms.Label();
            this.pnlNoServiceData = new System.Windows.Forms.Panel();
            this.pictBoxClockIcon = new System.Windows.Forms.PictureBox();
            this.pictBoxServiceSettings = new System.Windows.Forms.PictureBox();
            this.pictBackButton = new System.Windows.Forms.PictureBox();
            this.pnlSeperatorTop = new System.Windows.Forms.Panel();
            this.pnlSeperatorMiddle = new System.Windows.Forms.Panel();
            this.lblServiceName = new System.Windows.Forms.Label();
            this.lnkServiceSetup = new System.Windows.Forms.LinkLabel();
            this.lblNoServiceDataMesg = new System.Windows.Forms.Label();
            this.pnlNoDeviceConnected.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlNoServiceConfigured.SuspendLayout();
            this.pnlNoServiceData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxClockIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxServiceSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBackButton)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 100);
            this.panel2.TabIndex = 0;
            // 
            // lblAdditionalInfo
            // 
            this.lblAdditionalInfo.AutoSize = true;
            this.lblAdditionalInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAdditionalInfo.Location = new System.Drawing.Point(0, 0);
            this.lblAdditionalInfo.Name = "lblAdditionalInfo";
            this.lblAdditionalInfo.Size = new System.Drawing.Size(35, 13);
            this.lblAdditionalInfo.TabIndex = 5;
            this.lblAdditionalInfo.Text = "label1";
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 100);
            this.panel1.TabIndex = 0;
            // 
            // lblMainText
            // 
            this.lblMainText.AutoSize = true;
            this.lblMainText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMainText.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMainText.Location = new System.Drawing.Point(0, 0);
            this.lblMainText.Name = "lblMainText";
            this.lblMainText.Size = new System.Drawing.Size(46, 17);
            this.lblMainText.TabIndex = 4;
            this.lblMainText.Text = "label1";
            // 
            // pnlNoDeviceConnected
            // 
            this.pnlNoDeviceConnected.Controls.Add(this.lblCopyright);
            this.pnlNoDeviceConnected.Controls.Add(this.lblMessage);
            this.pnlNoDeviceConnected.Controls.Add(this.panel3);
            this.pnlNoDeviceConnected.Controls.Add(this.lblMessage_5);
            this.pnlNoDeviceConnected.Controls.Add(this.lblMessage_4);
            this.pnlNoDeviceConnected.Controls.Add(this.lblMessage_3);
            this.pnlNoDeviceConnected.Controls.Add(this.pictureBox3);
            this.pnlNoDeviceConnected.Controls.Add(this.lblMessage_2);
            this.pnlNoDeviceConnected.Controls.Add(this.pictureBox2);
            this.pnlNoDeviceConnected.Controls.Add(this.lblMessage_1);
            this.pnlNoDeviceConnected.Controls.Add(this.pictureBox1);
            this.pnlNoDeviceConnected.Location = new System.Drawing.Point(3, 23);
            this.pnlNoDeviceConnected.Name = "pnlNoDeviceConnected";
            this.pnlNoDeviceConnected.Size = new System.Drawing.Size(745, 348);
            this.pnlNoDeviceConnected.TabIndex = 7;
            this.pnlNoDeviceConnected.Visible = false;
            // 
            // lblCopyright
            // 
            this.lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCopyright.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCopyright.Location = new System.Drawing.Point(6, 316);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(689, 17);
            this.lblCopyright.TabIndex = 13;
            this.lblCopyright.Text = "© 2011 SelleTor Corporation. All rights reserved.";
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(6, 38);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(643, 43);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "label1";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblMessage_7);
            this.panel3.Controls.Add(this.lnklblBuy);
            this.panel3.Controls.Add(this.lblMessage_6);
            this.panel3.Location = new System.Drawing.Point(6, 265);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(512, 26);
            this.panel3.TabIndex = 12;
            // 
            // lblMessage_7
            // 
            this.lblMessage_7.AutoSize = true;
            this.lblMessage_7.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMessage_7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage_7.Location = new System.Drawing.Point(65, 0);
            this.lblMessage_7.Name = "lblMessage_7";
            this.lblMessage_7.Size = new System.Drawing.Size(38, 14);
            this.lblMessage_7.TabIndex = 13;
            this.lblMessage_7.Text = "label7";
            // 
            // lnklblBuy
            // 
            this.lnklblBuy.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.lnklblBuy.AutoSize = true;
            this.lnklblBuy.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lnklblBuy.Dock = System.Windows.Forms.DockStyle.Left;
            this.lnklblBuy.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnklblBuy.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnklblBuy.Location = new System.Drawing.Point(38, 0);
            this.lnklblBuy.Name = "lnklblBuy";
            this.lnklblBuy.Size = new System.Drawing.Size(27, 14);
            this.lnklblBuy.TabIndex = 12;
            this.lnklblBuy.TabStop = true;
            this.lnklblBuy.Text = "buy";
            this.lnklblBuy.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnklblBuy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblBuy_LinkClicked);
            // 
            // lblMessage_6
            // 
            this.lblMessage_6.AutoSize = true;
            this.lblMessage_6.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMessage_6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage_6.Location = new System.Drawing.Point(0, 0);
            this.lblMessage_6.Name = "lblMessage_6";
            this.lblMessage_6.Size = new System.Drawing.Size(38, 14);
            this.lblMessage_6.TabIndex = 10;
            this.lblMessage_6.Text = "label6";
            // 
            // lblMessage_5
            // 
            this.lblMessage_5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage_5.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblMessage_5.Location = new System.Drawing.Point(6, 223);
            this.lblMessage_5.Name = "lblMessage_5";
            this.lblMessage_5.Size = new System.Drawing.Size(722, 36);
            this.lblMessage_5.TabIndex = 8;
            this.lblMessage_5.Text = "label5";
            // 
            // lblMessage_4
            // 
            this.lblMessage_4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage_4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage_4.Location = new System.Drawing.Point(6, 184);
            this.lblMessage_4.Name = "lblMessage_4";
            this.lblMessage_4.Size = new System.Drawing.Size(689, 25);
            this.lblMessage_4.TabIndex = 7;
            this.lblMessage_4.Text = "label4";
            // 
            // lblMessage_3
            // 
            this.lblMessage_3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage_3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage_3.Location = new System.Drawing.Point(38, 145);
            this.lblMessage_3.Name = "lblMessage_3";
            this.lblMessage_3.Size = new System.Drawing.Size(689, 19);
            this.lblMessage_3.TabIndex = 6;
            this.lblMessage_3.Text = "label3";
            this.lblMessage_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(6, 145);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(23, 22);
            this.pictureBox3.TabIndex = 5;
            this.pictureBox3.TabStop = false;
            // 
            // lblMessage_2
            // 
            this.lblMessage_2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage_2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage_2.Location = new System.Drawing.Point(38, 118);
            this.lblMessage_2.Name = "lblMessage_2";
            this.lblMessage_2.Size = new System.Drawing.Size(689, 19);
            this.lblMessage_2.TabIndex = 4;
            this.lblMessage_2.Text = "label2";
            this.lblMessage_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(6, 118);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(23, 22);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // lblMessage_1
            // 
            this.lblMessage_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage_1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage_1.Location = new System.Drawing.Point(38, 89);
            this.lblMessage_1.Name = "lblMessage_1";
            this.lblMessage_1.Size = new System.Drawing.Size(689, 19);
            this.lblMessage_1.TabIndex = 2;
            this.lblMessage_1.Text = "label1";
            this.lblMessage_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(6, 89);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(23, 22);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // pnlNoServiceConfigured
            // 
            this.pnlNoServiceConfigured.Controls.Add(this.lblMessageNoServiceConfigured_2);
            this.pnlNoServiceConfigured.Controls.Add(this.lblMessageNoServiceConfigured_1);
            this.pnlNoServiceConfigured.Location = new System.Drawing.Point(20, 3);
            this.pnlNoServiceConfigured.Name = "pnlNoServiceConfigured";
            this.pnlNoServiceConfigured.Size = new System.Drawing.Size(719, 342);
            this.pnlNoServiceConfigured.TabIndex = 13;
            this.pnlNoServiceConfigured.Visible = false;
            // 
            // lblMessageNoServiceConfigured_2
            // 
            this.lblMessageNoServiceConfigured_2.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessageNoServiceConfigured_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(74)))), ((int)(((byte)(79)))));
            this.lblMessageNoServiceConfigured_2.Location = new System.Drawing.Point(117, 225);
            this.lblMessageNoServiceConfigured_2.Name = "lblMessageNoServiceConfigured_2";
            this.lblMessageNoServiceConfigured_2.Size = new System.Drawing.Size(471, 54);
            this.lblMessageNoServiceConfigured_2.TabIndex = 2;
            this.lblMessageNoServiceConfigured_2.Text = "label1";
            // 
            // lblMessageNoServiceConfigured_1
            // 
            this.lblMessageNoServiceConfigured_1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessageNoServiceConfigured_1.Location = new System.Drawing.Point(117, 28);
            this.lblMessageNoServiceConfigured_1.Name = "lblMessageNoServiceConfigured_1";
            this.lblMessageNoServiceConfigured_1.Size = new System.Drawing.Size(471, 181);
            this.lblMessageNoServiceConfigured_1.TabIndex = 1;
            this.lblMessageNoServiceConfigured_1.Text = "label1";
            // 
            // pnlNoServiceData
            // 
            this.pnlNoServiceData.Controls.Add(this.pictBoxClockIcon);
            this.pnlNoServiceData.Controls.Add(this.pictBoxServiceSettings);
            this.pnlNoServiceData.Controls.Add(this.pictBackButton);
            this.pnlNoServiceData.Controls.Add(this.pnlSeperatorTop);
            this.pnlNoServiceData.Controls.Add(this.pnlSeperatorMiddle);
            this.pnlNoServiceData.Controls.Add(this.lblServiceName);
            this.pnlNoServiceData.Controls.Add(this.lnkServiceSetup);
            this.pnlNoServiceData.Controls.Add(this.lblNoServiceDataMesg);
            this.pnlNoServiceData.Location = new System.Drawing.Point(6, 3);
            this.pnlNoServiceData.Name = "pnlNoServiceData";
            this.pnlNoServiceData.Size = new System.Drawing.Size(733, 373);
            this.pnlNoServiceData.TabIndex = 8;
            // 
            // pictBoxClockIcon
            // 
            this.pictBoxClockIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxClockIcon.Image = global::SelleTor.CloudCatcher.Properties.Resources.AppMessagePane_ServiceScheduleImage;
            this.pictBoxClockIcon.Location = new System.Drawing.Point(600, 115);
            this.pictBoxClockIcon.Name = "pictBoxClockIcon";
            this.pictBoxClockIcon.Size = new System.Drawing.Size(118, 122);
            this.pictBoxClockIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictBoxClockIcon.TabIndex = 0;
            this.pictBoxClockIcon.TabStop = false;
            // 
            // pictBoxServiceSettings
            // 
            this.pictBoxServiceSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxServiceSettings.Image = global::SelleTor.CloudCatcher.Properties.Resources.DataViewer_ServiceSetupIcon;
            this.pictBoxServiceSettings.Location = new System.Drawing.Point(561, 49);
            this.pictBoxServiceSettings.Name = "pictBoxServiceSettings";
            this.pictBoxServiceSettings.Size = new System.Drawing.Size(16, 17);
            this.pictBoxServiceSettings.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictBoxServiceSettings.TabIndex = 29;
            this.pictBoxServiceSettings.TabStop = false;
            this.pictBoxServiceSettings.MouseLeave += new System.EventHandler(this.pictBoxServiceSettings_MouseLeave);
            this.pictBoxServiceSettings.Click += new System.EventHandler(this.pictBoxServiceSettings_Click);
            this.pictBoxServiceSettings.MouseEnter += new System.EventHandler(this.pictBoxServiceSettings_MouseEnter);
            // 
            // pictBackButton
            // 
            this.pictBackButton.Image = global::SelleTor.CloudCatcher.Properties.Resources.AppMessagePane_btnBack_D;
            this.pictBackButton.Location = new System.Drawing.Point(20, 47);
            this.pictBackButton.Name = "pictBackButton";
            this.pictBackButton.Size = new System.Drawing.Size(20, 20);
            this.pictBackButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictBackButton.TabIndex = 28;
            this.pictBackButton.TabStop = false;
            // 
            // pnlSeperatorTop
            // 
            this.pnlSeperatorTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSeperatorTop.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlSeperatorTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlSeperatorTop.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pnlSeperatorTop.Location = new System.Drawing.Point(16, 40);
            this.pnlSeperatorTop.Name = "pnlSeperatorTop";
            this.pnlSeperatorTop.Size = new System.Drawing.Size(635, 1);
            this.pnlSeperatorTop.TabIndex = 27;
            // 
            // pnlSeperatorMiddle
            // 
            this.pnlSeperatorMiddle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSeperatorMiddle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlSeperatorMiddle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pnlSeperatorMiddle.Location = new System.Drawing.Point(16, 74);
            this.pnlSeperatorMiddle.Name = "pnlSeperatorMiddle";
            this.pnlSeperatorMiddle.Size = new System.Drawing.Size(635, 1);
            this.pnlSeperatorMiddle.TabIndex = 27;
            // 
            // lblServiceName
            // 
            this.lblServiceName.AutoSize = true;
            this.lblServiceName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceName.Location = new System.Drawing.Point(42, 49);
            this.lblServiceName.Name = "lblServiceName";
            this.lblServiceName.Size = new System.Drawing.Size(88, 14);
            this.lblServiceName.TabIndex = 4;
            this.lblServiceName.Text = "lblServiceName";
            // 
            // lnkServiceSetup
            // 
            this.lnkServiceSetup.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.lnkServiceSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkServiceSetup.AutoSize = true;
            this.lnkServiceSetup.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lnkServiceSetup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkServiceSetup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkServiceSetup.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkServiceSetup.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkServiceSetup.Location = new System.Drawing.Point(577, 49);
            this.lnkServiceSetup.Name = "lnkServiceSetup";
            this.lnkServiceSetup.Size = new System.Drawing.Size(59, 14);
            this.lnkServiceSetup.TabIndex = 3;
            this.lnkServiceSetup.TabStop = true;
            this.lnkServiceSetup.Tag = "ServiceSetup";
            this.lnkServiceSetup.Text = "linkLabel1";
            this.lnkServiceSetup.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkServiceSetup.MouseLeave += new System.EventHandler(this.pictBoxServiceSettings_MouseLeave);
            this.lnkServiceSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkServiceSetup_LinkClicked);
            this.lnkServiceSetup.MouseEnter += new System.EventHandler(this.pictBoxServiceSettings_MouseEnter);
            // 
            // lblNoServiceDataMesg
            // 
            this.lblNoServiceDataMesg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNoServiceDataMesg.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoServiceDataMesg.Location = new System.Drawing.Point(38, 134);
            this.lblNoServiceDataMesg.Name = "lblNoServiceDataMesg";
            this.lblNoServiceDataMesg.Size = new System.Drawing.Size(556, 135);
            this.lblNoServiceDataMesg.TabIndex = 1;
            this.lblNoServiceDataMesg.Text = "label1";
            // 
            // AppMessagePane
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlNoServiceData);
            this.Controls.Add(this.pnlNoDeviceConnected);
            this.Controls.Add(this.pnlNoServiceConfigured);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Name = "AppMessagePane";
            this.Size = new System.Drawing.Size(751, 408);
            this.pnlNoDeviceConnected.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlNoServiceConfigured.ResumeLayout(false);
            this.pnlNoServiceData.ResumeLayout(false);
            this.pnlNoServiceData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxClockIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxServiceSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBackButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblAdditionalInfo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblMainText;
        private System.Windows.Forms.Panel pnlNoDeviceConnected;
        private System.Windows.Forms.Label lblMessage_4;
        private System.Windows.Forms.Label lblMessage_3;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label lblMessage_2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblMessage_1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblMessage_5;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblMessage_7;
        private System.Windows.Forms.LinkLabel lnklblBuy;
        private System.Windows.Forms.Label lblMessage_6;
        private System.Windows.Forms.Panel pnlNoServiceConfigured;
        private System.Windows.Forms.Label lblMessageNoServiceConfigured_2;
        private System.Windows.Forms.Label lblMessageNoServiceConfigured_1;
        private System.Windows.Forms.Panel pnlNoServiceData;
        private System.Windows.Forms.Label lblNoServiceDataMesg;
        private System.Windows.Forms.PictureBox pictBoxClockIcon;
        private System.Windows.Forms.LinkLabel lnkServiceSetup;
        private System.Windows.Forms.Label lblServiceName;
        private System.Windows.Forms.Panel pnlSeperatorTop;
        private System.Windows.Forms.Panel pnlSeperatorMiddle;
        private System.Windows.Forms.PictureBox pictBackButton;
        private System.Windows.Forms.PictureBox pictBoxServiceSettings;
        private System.Windows.Forms.Label lblCopyright;
    }
}
