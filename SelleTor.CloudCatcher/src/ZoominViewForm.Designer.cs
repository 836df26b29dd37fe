namespace SelleTor.CloudCatcher
{
    partial class ZoominViewForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pbCloseBtn = new Selletor.CloudBackup.Common.ImageButton();
            this.lblCaption = new System.Windows.Forms.Label();
            this.btnMediaMediaType = new System.Windows.Forms.Button();
            this.btnMediaServices = new System.Windows.Forms.Button();
            this.pnlServices = new System.Windows.Forms.Panel();
            this.pnlMediaTypes = new System.Windows.Forms.Panel();
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlTop.Controls.Add(this.pbCloseBtn);
            this.pnlTop.Controls.Add(this.lblCaption);
            this.pnlTop.Controls.Add(this.btnMediaMediaType);
            this.pnlTop.Controls.Add(this.btnMediaServices);
            this.pnlTop.Location = new System.Drawing.Point(13, -2);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(655, 135);
            this.pnlTop.TabIndex = 55;
            this.pnlTop.Visible = false;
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
            this.pbCloseBtn.HoverImage = SelleTor.CloudCatcher.Properties.Resources.DeviceFullNotification_CloseButton_Hover;
            this.pbCloseBtn.Image = SelleTor.CloudCatcher.Properties.Resources.DeviceFullNotification_CloseButton;
            this.pbCloseBtn.Location = new System.Drawing.Point(623, 11);
            this.pbCloseBtn.Name = "pbCloseBtn";
            this.pbCloseBtn.NormalImage = SelleTor.CloudCatcher.Properties.Resources.DeviceFullNotification_CloseButton;
            this.pbCloseBtn.Size = new System.Drawing.Size(19, 19);
            this.pbCloseBtn.TabIndex = 59;
            this.pbCloseBtn.TabStop = false;
            this.pbCloseBtn.Tag = "Close";
            this.pbCloseBtn.UseVisualStyleBackColor = false;
            this.pbCloseBtn.Click += new System.EventHandler(this.btnMediaClose_Click);
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.Location = new System.Drawing.Point(241, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(380, 15);
            this.lblCaption.TabIndex = 60;
            this.lblCaption.Text = SelleTor.CloudCatcher.Properties.Resources.ZoominForm_lblCaption_Text;
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnMediaMediaType
            // 
            this.btnMediaMediaType.BackColor = System.Drawing.Color.White;
            this.btnMediaMediaType.BackgroundImage = SelleTor.CloudCatcher.Properties.Resources.ZoominView_Tab_Selected;
            this.btnMediaMediaType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnMediaMediaType.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnMediaMediaType.FlatAppearance.BorderSize = 0;
            this.btnMediaMediaType.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnMediaMediaType.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnMediaMediaType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMediaMediaType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMediaMediaType.ForeColor = System.Drawing.Color.White;
            this.btnMediaMediaType.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnMediaMediaType.Location = new System.Drawing.Point(429, 56);
            this.btnMediaMediaType.Name = "btnMediaMediaType";
            this.btnMediaMediaType.Size = new System.Drawing.Size(130, 36);
            this.btnMediaMediaType.TabIndex = 12;
            this.btnMediaMediaType.Text = SelleTor.CloudCatcher.Properties.Resources.ZoominForm_btnMediaTypes_Text;
            this.btnMediaMediaType.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnMediaMediaType.UseVisualStyleBackColor = false;
            this.btnMediaMediaType.Click += new System.EventHandler(this.btnMediaMediaType_Click);
            // 
            // btnMediaServices
            // 
            this.btnMediaServices.BackColor = System.Drawing.Color.White;
            this.btnMediaServices.BackgroundImage = SelleTor.CloudCatcher.Properties.Resources.ZoominView_Tab_UnSelected;
            this.btnMediaServices.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnMediaServices.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnMediaServices.FlatAppearance.BorderSize = 0;
            this.btnMediaServices.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnMediaServices.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnMediaServices.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMediaServices.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMediaServices.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnMediaServices.Location = new System.Drawing.Point(296, 56);
            this.btnMediaServices.Name = "btnMediaServices";
            this.btnMediaServices.Size = new System.Drawing.Size(130, 36);
            this.btnMediaServices.TabIndex = 11;
            this.btnMediaServices.Text = SelleTor.CloudCatcher.Properties.Resources.ZoominForm_btnServices_Text;
            this.btnMediaServices.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnMediaServices.UseVisualStyleBackColor = false;
            this.btnMediaServices.Click += new System.EventHandler(this.btnMediaServices_Click);
            // 
            // pnlServices
            // 
            this.pnlServices.BackColor = System.Drawing.Color.White;
            this.pnlServices.Location = new System.Drawing.Point(233, 98);
            this.pnlServices.Name = "pnlServices";
            this.pnlServices.Size = new System.Drawing.Size(415, 79);
            this.pnlServices.TabIndex = 1;
            // 
            // pnlMediaTypes
            // 
            this.pnlMediaTypes.BackColor = System.Drawing.Color.White;
            this.pnlMediaTypes.Location = new System.Drawing.Point(233, 98);
            this.pnlMediaTypes.Name = "pnlMediaTypes";
            this.pnlMediaTypes.Size = new System.Drawing.Size(415, 90);
            this.pnlMediaTypes.TabIndex = 0;
            // 
            // pnlCenter
            // 
            this.pnlCenter.BackColor = System.Drawing.Color.Transparent;
            this.pnlCenter.BackgroundImage = SelleTor.CloudCatcher.Properties.Resources.ZoominFormBackground_Center;
            this.pnlCenter.Location = new System.Drawing.Point(13, 126);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(655, 63);
            this.pnlCenter.TabIndex = 1;
            this.pnlCenter.Visible = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.BackgroundImage = SelleTor.CloudCatcher.Properties.Resources.ZoominFormBackground_Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(13, 188);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(655, 28);
            this.pnlBottom.TabIndex = 0;
            this.pnlBottom.Visible = false;
            // 
            // ZoominViewForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(702, 230);
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlServices);
            this.Controls.Add(this.pnlMediaTypes);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ZoominViewForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Zoom-in View";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.Deactivate += new System.EventHandler(this.ZoominViewForm_Deactivate);
            this.Load += new System.EventHandler(this.ZoominViewForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ZoominViewForm_Paint);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Button btnMediaMediaType;
        private System.Windows.Forms.Button btnMediaServices;
        private Selletor.CloudBackup.Common.ImageButton pbCloseBtn;
        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlMediaTypes;
        private System.Windows.Forms.Panel pnlServices;
    }
}
