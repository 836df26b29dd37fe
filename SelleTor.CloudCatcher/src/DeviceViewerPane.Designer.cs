namespace SelleTor.CloudCatcher
{
    partial class DeviceViewerPane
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
            this.pnlBase = new System.Windows.Forms.Panel();
            this.scrollDeviceSelectionPane = new CustomScrollbar();
            this.btnNext = new Selletor.CloudBackup.Common.ImageButton();
            this.pnlDeviceOuter = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.picboxDeviceBorderTop = new System.Windows.Forms.PictureBox();
            this.pnlDevices = new System.Windows.Forms.Panel();
            this.pnlError = new System.Windows.Forms.Panel();
            this.lblPasswordError = new System.Windows.Forms.Label();
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this.picBoxCloseAdvanced = new System.Windows.Forms.PictureBox();
            this.lblAdvanced = new System.Windows.Forms.Label();
            this.pictBoxAdvancedSeparator = new System.Windows.Forms.PictureBox();
            this.pnlAdvancedSettings = new System.Windows.Forms.Panel();
            this.lblPasswordProtect = new System.Windows.Forms.Label();
            this.lblPasswordProtect_2 = new System.Windows.Forms.Label();
            this.picBoxPasswordProtect = new System.Windows.Forms.PictureBox();
            this.lblImportant_2 = new System.Windows.Forms.Label();
            this.lblInfo_2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlTxtBox_CurrentPassword_Right = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlTxtBox_CurrentPassword_Left = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtRePassword = new System.Windows.Forms.TextBox();
            this.lblImportant = new System.Windows.Forms.Label();
            this.pnlTxtBox_CurrentPassword_Center = new System.Windows.Forms.Panel();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblInfo_1 = new System.Windows.Forms.Label();
            this.lblInsertNewDeviceMsg = new System.Windows.Forms.Label();
            this.lblSelectDeviceMessage = new System.Windows.Forms.Label();
            this.pnlBase.SuspendLayout();
            this.pnlDeviceOuter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxDeviceBorderTop)).BeginInit();
            this.pnlError.SuspendLayout();
            this.pnlAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCloseAdvanced)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxAdvancedSeparator)).BeginInit();
            this.pnlAdvancedSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPasswordProtect)).BeginInit();
            this.panel3.SuspendLayout();
            this.pnlTxtBox_CurrentPassword_Center.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBase
            // 
            this.pnlBase.Controls.Add(this.scrollDeviceSelectionPane);
            this.pnlBase.Controls.Add(this.btnNext);
            this.pnlBase.Controls.Add(this.pnlDeviceOuter);
            this.pnlBase.Controls.Add(this.pnlError);
            this.pnlBase.Controls.Add(this.pnlAdvanced);
            this.pnlBase.Controls.Add(this.lblInsertNewDeviceMsg);
            this.pnlBase.Controls.Add(this.lblSelectDeviceMessage);
            this.pnlBase.Location = new System.Drawing.Point(3, 3);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(660, 496);
            this.pnlBase.TabIndex = 0;
            // 
            // scrollDeviceSelectionPane
            // 
            this.scrollDeviceSelectionPane.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.scrollDeviceSelectionPane.LargeChange = 2;
            this.scrollDeviceSelectionPane.LinkedControlScrolled = false;
            this.scrollDeviceSelectionPane.Location = new System.Drawing.Point(637, 30);
            this.scrollDeviceSelectionPane.Maximum = 100;
            this.scrollDeviceSelectionPane.Minimum = 0;
            this.scrollDeviceSelectionPane.MinimumSize = new System.Drawing.Size(11, 34);
            this.scrollDeviceSelectionPane.Name = "scrollDeviceSelectionPane";
            this.scrollDeviceSelectionPane.Size = new System.Drawing.Size(11, 81);
            this.scrollDeviceSelectionPane.SmallChange = 1;
            this.scrollDeviceSelectionPane.TabIndex = 6;
            this.scrollDeviceSelectionPane.Value = 0;
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnNext.DownImage = null;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.HoverImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton_Hover;
            this.btnNext.Image = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton;
            this.btnNext.Location = new System.Drawing.Point(540, 384);
            this.btnNext.Name = "btnNext";
            this.btnNext.NormalImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton;
            this.btnNext.Size = new System.Drawing.Size(95, 30);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // pnlDeviceOuter
            // 
            this.pnlDeviceOuter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDeviceOuter.Controls.Add(this.pictureBox3);
            this.pnlDeviceOuter.Controls.Add(this.pictureBox2);
            this.pnlDeviceOuter.Controls.Add(this.pictureBox1);
            this.pnlDeviceOuter.Controls.Add(this.picboxDeviceBorderTop);
            this.pnlDeviceOuter.Controls.Add(this.pnlDevices);
            this.pnlDeviceOuter.Location = new System.Drawing.Point(4, 28);
            this.pnlDeviceOuter.Name = "pnlDeviceOuter";
            this.pnlDeviceOuter.Size = new System.Drawing.Size(631, 38);
            this.pnlDeviceOuter.TabIndex = 1;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.SeparatorLine;
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBox3.Location = new System.Drawing.Point(2, 36);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(627, 2);
            this.pictureBox3.TabIndex = 3;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.SeparatorLine;
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox2.Location = new System.Drawing.Point(629, 2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(2, 36);
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.SeparatorLine;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Location = new System.Drawing.Point(0, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(2, 36);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // picboxDeviceBorderTop
            // 
            this.picboxDeviceBorderTop.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.SeparatorLine;
            this.picboxDeviceBorderTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.picboxDeviceBorderTop.Location = new System.Drawing.Point(0, 0);
            this.picboxDeviceBorderTop.Name = "picboxDeviceBorderTop";
            this.picboxDeviceBorderTop.Size = new System.Drawing.Size(631, 2);
            this.picboxDeviceBorderTop.TabIndex = 0;
            this.picboxDeviceBorderTop.TabStop = false;
            // 
            // pnlDevices
            // 
            this.pnlDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDevices.AutoScroll = true;
            this.pnlDevices.Location = new System.Drawing.Point(6, 7);
            this.pnlDevices.Name = "pnlDevices";
            this.pnlDevices.Size = new System.Drawing.Size(639, 25);
            this.pnlDevices.TabIndex = 0;
            this.pnlDevices.TabStop = true;
            // 
            // pnlError
            // 
            this.pnlError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlError.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.InvalidUsrPasswordError;
            this.pnlError.Controls.Add(this.lblPasswordError);
            this.pnlError.Location = new System.Drawing.Point(3, 419);
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(657, 26);
            this.pnlError.TabIndex = 2;
            this.pnlError.Visible = false;
            // 
            // lblPasswordError
            // 
            this.lblPasswordError.BackColor = System.Drawing.Color.Transparent;
            this.lblPasswordError.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPasswordError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblPasswordError.Location = new System.Drawing.Point(28, 5);
            this.lblPasswordError.Name = "lblPasswordError";
            this.lblPasswordError.Size = new System.Drawing.Size(579, 16);
            this.lblPasswordError.TabIndex = 0;
            this.lblPasswordError.Text = "password is either blank or do not match, please re-enter them";
            this.lblPasswordError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAdvanced.Controls.Add(this.picBoxCloseAdvanced);
            this.pnlAdvanced.Controls.Add(this.lblAdvanced);
            this.pnlAdvanced.Controls.Add(this.pictBoxAdvancedSeparator);
            this.pnlAdvanced.Controls.Add(this.pnlAdvancedSettings);
            this.pnlAdvanced.Location = new System.Drawing.Point(0, 95);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(660, 279);
            this.pnlAdvanced.TabIndex = 3;
            // 
            // picBoxCloseAdvanced
            // 
            this.picBoxCloseAdvanced.Image = global::SelleTor.CloudCatcher.Properties.Resources.OpenAdvanced;
            this.picBoxCloseAdvanced.Location = new System.Drawing.Point(73, 5);
            this.picBoxCloseAdvanced.Name = "picBoxCloseAdvanced";
            this.picBoxCloseAdvanced.Size = new System.Drawing.Size(16, 14);
            this.picBoxCloseAdvanced.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBoxCloseAdvanced.TabIndex = 0;
            this.picBoxCloseAdvanced.TabStop = false;
            this.picBoxCloseAdvanced.Click += new System.EventHandler(this.picBoxCloseAdvanced_Click);
            // 
            // lblAdvanced
            // 
            this.lblAdvanced.AutoSize = true;
            this.lblAdvanced.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdvanced.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblAdvanced.Location = new System.Drawing.Point(6, 5);
            this.lblAdvanced.Name = "lblAdvanced";
            this.lblAdvanced.Size = new System.Drawing.Size(67, 14);
            this.lblAdvanced.TabIndex = 1;
            this.lblAdvanced.Text = "Advanced";
            this.lblAdvanced.Click += new System.EventHandler(this.picBoxCloseAdvanced_Click);
            // 
            // pictBoxAdvancedSeparator
            // 
            this.pictBoxAdvancedSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxAdvancedSeparator.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.SeparatorLine;
            this.pictBoxAdvancedSeparator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictBoxAdvancedSeparator.Image = global::SelleTor.CloudCatcher.Properties.Resources.SeparatorLine;
            this.pictBoxAdvancedSeparator.Location = new System.Drawing.Point(97, 12);
            this.pictBoxAdvancedSeparator.Name = "pictBoxAdvancedSeparator";
            this.pictBoxAdvancedSeparator.Size = new System.Drawing.Size(544, 1);
            this.pictBoxAdvancedSeparator.TabIndex = 2;
            this.pictBoxAdvancedSeparator.TabStop = false;
            // 
            // pnlAdvancedSettings
            // 
            this.pnlAdvancedSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAdvancedSettings.Controls.Add(this.lblPasswordProtect);
            this.pnlAdvancedSettings.Controls.Add(this.lblPasswordProtect_2);
            this.pnlAdvancedSettings.Controls.Add(this.picBoxPasswordProtect);
            this.pnlAdvancedSettings.Controls.Add(this.lblImportant_2);
            this.pnlAdvancedSettings.Controls.Add(this.lblInfo_2);
            this.pnlAdvancedSettings.Controls.Add(this.panel1);
            this.pnlAdvancedSettings.Controls.Add(this.pnlTxtBox_CurrentPassword_Right);
            this.pnlAdvancedSettings.Controls.Add(this.panel2);
            this.pnlAdvancedSettings.Controls.Add(this.pnlTxtBox_CurrentPassword_Left);
            this.pnlAdvancedSettings.Controls.Add(this.panel3);
            this.pnlAdvancedSettings.Controls.Add(this.lblImportant);
            this.pnlAdvancedSettings.Controls.Add(this.pnlTxtBox_CurrentPassword_Center);
            this.pnlAdvancedSettings.Controls.Add(this.lblInfo_1);
            this.pnlAdvancedSettings.Location = new System.Drawing.Point(3, 23);
            this.pnlAdvancedSettings.Name = "pnlAdvancedSettings";
            this.pnlAdvancedSettings.Size = new System.Drawing.Size(656, 266);
            this.pnlAdvancedSettings.TabIndex = 3;
            // 
            // lblPasswordProtect
            // 
            this.lblPasswordProtect.AutoSize = true;
            this.lblPasswordProtect.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPasswordProtect.Location = new System.Drawing.Point(25, 13);
            this.lblPasswordProtect.Name = "lblPasswordProtect";
            this.lblPasswordProtect.Size = new System.Drawing.Size(77, 14);
            this.lblPasswordProtect.TabIndex = 54;
            this.lblPasswordProtect.Text = "Lock Mode:";
            this.lblPasswordProtect.Click += new System.EventHandler(this.lblPasswordProtect_Click);
            // 
            // lblPasswordProtect_2
            // 
            this.lblPasswordProtect_2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPasswordProtect_2.Location = new System.Drawing.Point(108, 13);
            this.lblPasswordProtect_2.Name = "lblPasswordProtect_2";
            this.lblPasswordProtect_2.Size = new System.Drawing.Size(272, 54);
            this.lblPasswordProtect_2.TabIndex = 53;
            this.lblPasswordProtect_2.Text = "This will encrypt your local data using a password you provide.You will be asked for the password every time you access your data. \r\n";
            // 
            // picBoxPasswordProtect
            // 
            this.picBoxPasswordProtect.Image = global::SelleTor.CloudCatcher.Properties.Resources.ButtonCheckBoxNormal;
            this.picBoxPasswordProtect.Location = new System.Drawing.Point(7, 13);
            this.picBoxPasswordProtect.Name = "picBoxPasswordProtect";
            this.picBoxPasswordProtect.Size = new System.Drawing.Size(12, 12);
            this.picBoxPasswordProtect.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxPasswordProtect.TabIndex = 16;
            this.picBoxPasswordProtect.TabStop = false;
            this.picBoxPasswordProtect.Click += new System.EventHandler(this.picBoxPasswordProtect_Click);
            // 
            // lblImportant_2
            // 
            this.lblImportant_2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportant_2.Location = new System.Drawing.Point(7, 216);
            this.lblImportant_2.Name = "lblImportant_2";
            this.lblImportant_2.Size = new System.Drawing.Size(625, 48);
            this.lblImportant_2.TabIndex = 51;
            this.lblImportant_2.Text = "The Lock Mode password will not be stored on the device. If you lose or forget this password, you will be unable to access your backed-up data.";
            // 
            // lblInfo_2
            // 
            this.lblInfo_2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo_2.Location = new System.Drawing.Point(7, 137);
            this.lblInfo_2.Name = "lblInfo_2";
            this.lblInfo_2.Size = new System.Drawing.Size(625, 48);
            this.lblInfo_2.TabIndex = 50;
            this.lblInfo_2.Text = "To activate Lock Mode, you will need to select a password. You will be asked to enter your Lock Mode password each time you access data on your removable storage device.";
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Right_Normal;
            this.panel1.Location = new System.Drawing.Point(618, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(5, 25);
            this.panel1.TabIndex = 49;
            // 
            // pnlTxtBox_CurrentPassword_Right
            // 
            this.pnlTxtBox_CurrentPassword_Right.AutoSize = true;
            this.pnlTxtBox_CurrentPassword_Right.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBox_CurrentPassword_Right.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Right_Normal;
            this.pnlTxtBox_CurrentPassword_Right.Location = new System.Drawing.Point(617, 7);
            this.pnlTxtBox_CurrentPassword_Right.Name = "pnlTxtBox_CurrentPassword_Right";
            this.pnlTxtBox_CurrentPassword_Right.Size = new System.Drawing.Size(5, 25);
            this.pnlTxtBox_CurrentPassword_Right.TabIndex = 46;
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Left_Normal;
            this.panel2.Location = new System.Drawing.Point(397, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(5, 25);
            this.panel2.TabIndex = 48;
            // 
            // pnlTxtBox_CurrentPassword_Left
            // 
            this.pnlTxtBox_CurrentPassword_Left.AutoSize = true;
            this.pnlTxtBox_CurrentPassword_Left.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBox_CurrentPassword_Left.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Left_Normal;
            this.pnlTxtBox_CurrentPassword_Left.Location = new System.Drawing.Point(396, 7);
            this.pnlTxtBox_CurrentPassword_Left.Name = "pnlTxtBox_CurrentPassword_Left";
            this.pnlTxtBox_CurrentPassword_Left.Size = new System.Drawing.Size(5, 25);
            this.pnlTxtBox_CurrentPassword_Left.TabIndex = 45;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Center_Normal;
            this.panel3.Controls.Add(this.txtRePassword);
            this.panel3.Location = new System.Drawing.Point(401, 42);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(222, 25);
            this.panel3.TabIndex = 47;
            // 
            // txtRePassword
            // 
            this.txtRePassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.txtRePassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRePassword.Enabled = false;
            this.txtRePassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.txtRePassword.Location = new System.Drawing.Point(3, 5);
            this.txtRePassword.Name = "txtRePassword";
            this.txtRePassword.Size = new System.Drawing.Size(213, 15);
            this.txtRePassword.TabIndex = 3;
            this.txtRePassword.Text = "< Re-enter Password >";
            this.txtRePassword.Leave += new System.EventHandler(this.txtPassword_Leave);
            this.txtRePassword.Enter += new System.EventHandler(this.txtPassword_Enter);
            // 
            // lblImportant
            // 
            this.lblImportant.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportant.Location = new System.Drawing.Point(7, 185);
            this.lblImportant.Name = "lblImportant";
            this.lblImportant.Size = new System.Drawing.Size(643, 31);
            this.lblImportant.TabIndex = 3;
            this.lblImportant.Text = "Important: Keep your Lock Mode password in a safe and secure place.";
            // 
            // pnlTxtBox_CurrentPassword_Center
            // 
            this.pnlTxtBox_CurrentPassword_Center.BackColor = System.Drawing.Color.Transparent;
            this.pnlTxtBox_CurrentPassword_Center.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TextBox_Background_Center_Normal;
            this.pnlTxtBox_CurrentPassword_Center.Controls.Add(this.txtPassword);
            this.pnlTxtBox_CurrentPassword_Center.Location = new System.Drawing.Point(400, 7);
            this.pnlTxtBox_CurrentPassword_Center.Name = "pnlTxtBox_CurrentPassword_Center";
            this.pnlTxtBox_CurrentPassword_Center.Size = new System.Drawing.Size(222, 25);
            this.pnlTxtBox_CurrentPassword_Center.TabIndex = 44;
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPassword.Enabled = false;
            this.txtPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.txtPassword.Location = new System.Drawing.Point(1, 5);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(216, 15);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.Text = "< Enter Password >";
            this.txtPassword.Leave += new System.EventHandler(this.txtPassword_Leave);
            this.txtPassword.Enter += new System.EventHandler(this.txtPassword_Enter);
            // 
            // lblInfo_1
            // 
            this.lblInfo_1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo_1.Location = new System.Drawing.Point(7, 71);
            this.lblInfo_1.Name = "lblInfo_1";
            this.lblInfo_1.Size = new System.Drawing.Size(625, 62);
            this.lblInfo_1.TabIndex = 2;
            this.lblInfo_1.Text = "This will encrypt your local data using a password you provide.You will be asked for the password every time you access your data. \r\n";
            // 
            // lblInsertNewDeviceMsg
            // 
            this.lblInsertNewDeviceMsg.Enabled = false;
            this.lblInsertNewDeviceMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            this.lblInsertNewDeviceMsg.Location = new System.Drawing.Point(64, 72);
            this.lblInsertNewDeviceMsg.Name = "lblInsertNewDeviceMsg";
            this.lblInsertNewDeviceMsg.Size = new System.Drawing.Size(543, 17);
            this.lblInsertNewDeviceMsg.TabIndex = 4;
            this.lblInsertNewDeviceMsg.Text = "If you would like to use another device, insert it now.";
            this.lblInsertNewDeviceMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSelectDeviceMessage
            // 
            this.lblSelectDeviceMessage.AutoSize = true;
            this.lblSelectDeviceMessage.Location = new System.Drawing.Point(6, 7);
            this.lblSelectDeviceMessage.Name = "lblSelectDeviceMessage";
            this.lblSelectDeviceMessage.Size = new System.Drawing.Size(275, 14);
            this.lblSelectDeviceMessage.TabIndex = 5;
            this.lblSelectDeviceMessage.Text = "Select a SelleTor device to backup your cloud to:";
            // 
            // DeviceViewerPane
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlBase);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Name = "DeviceViewerPane";
            this.Size = new System.Drawing.Size(691, 543);
            this.pnlBase.ResumeLayout(false);
            this.pnlBase.PerformLayout();
            this.pnlDeviceOuter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxDeviceBorderTop)).EndInit();
            this.pnlError.ResumeLayout(false);
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCloseAdvanced)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxAdvancedSeparator)).EndInit();
            this.pnlAdvancedSettings.ResumeLayout(false);
            this.pnlAdvancedSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPasswordProtect)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlTxtBox_CurrentPassword_Center.ResumeLayout(false);
            this.pnlTxtBox_CurrentPassword_Center.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBase;
        private System.Windows.Forms.Panel pnlError;
        private System.Windows.Forms.Label lblPasswordError;
        private System.Windows.Forms.Panel pnlAdvanced;
        private System.Windows.Forms.PictureBox picBoxCloseAdvanced;
        private System.Windows.Forms.Label lblAdvanced;
        private System.Windows.Forms.PictureBox pictBoxAdvancedSeparator;
        private System.Windows.Forms.Panel pnlAdvancedSettings;
        private System.Windows.Forms.TextBox txtRePassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.PictureBox picBoxPasswordProtect;
        private System.Windows.Forms.Label lblInsertNewDeviceMsg;
        private System.Windows.Forms.Panel pnlDevices;
        private System.Windows.Forms.Label lblSelectDeviceMessage;
        private System.Windows.Forms.Label lblImportant;
        private System.Windows.Forms.Panel pnlDeviceOuter;
        private System.Windows.Forms.PictureBox picboxDeviceBorderTop;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblInfo_1;
        private Selletor.CloudBackup.Common.ImageButton btnNext;
        private System.Windows.Forms.Panel pnlTxtBox_CurrentPassword_Center;
        private System.Windows.Forms.Panel pnlTxtBox_CurrentPassword_Right;
        private System.Windows.Forms.Panel pnlTxtBox_CurrentPassword_Left;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private CustomScrollbar scrollDeviceSelectionPane;
        private System.Windows.Forms.Label lblInfo_2;
        private System.Windows.Forms.Label lblImportant_2;
        private System.Windows.Forms.Label lblPasswordProtect_2;
        private System.Windows.Forms.Label lblPasswordProtect;
    }
}
