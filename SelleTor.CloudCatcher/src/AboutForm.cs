using System;
using System.Drawing;
using System.Windows.Forms;
using Selletor.CloudBackup.Host;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// The About box: the logo, the program's name and version and the copyright line. The main
    /// form shows it over its faded layer.
    /// </summary>
    public class AboutForm : Form
    {
        private PictureBox pictBoxLogo;
        private Label lblApplicationName;
        private Label lblVersion;
        private Label lblCopyright;
        private PictureBox pictBoxClose;

        public AboutForm()
        {
            InitializeComponent();
            // The designer code leaves the version label empty, so this must run after
            // InitializeComponent.
            this.lblVersion.Text = "Version " + HostController.Instance.AppSettings.GetSetting("app.Version").ToString();
        }

        private void pictBoxClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.pictBoxLogo = new System.Windows.Forms.PictureBox();
            this.lblApplicationName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.pictBoxClose = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxClose)).BeginInit();
            this.SuspendLayout();
            //
            // pictBoxLogo
            //
            this.pictBoxLogo.Image = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_SelleTorLogo;
            this.pictBoxLogo.Location = new System.Drawing.Point(20, 20);
            this.pictBoxLogo.Name = "pictBoxLogo";
            this.pictBoxLogo.Size = new System.Drawing.Size(340, 80);
            this.pictBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictBoxLogo.TabStop = false;
            //
            // lblApplicationName
            //
            this.lblApplicationName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApplicationName.Location = new System.Drawing.Point(20, 110);
            this.lblApplicationName.Name = "lblApplicationName";
            this.lblApplicationName.Size = new System.Drawing.Size(340, 24);
            this.lblApplicationName.Text = global::SelleTor.CloudCatcher.Properties.Resources.Application_Name;
            this.lblApplicationName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblVersion
            //
            this.lblVersion.Location = new System.Drawing.Point(20, 138);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(340, 20);
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblCopyright
            //
            this.lblCopyright.Location = new System.Drawing.Point(20, 162);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(340, 20);
            this.lblCopyright.Text = global::SelleTor.CloudCatcher.Properties.Resources.AppMessage_Copyright_Text;
            this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // pictBoxClose
            //
            this.pictBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictBoxClose.Image = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_CloseButton;
            this.pictBoxClose.Location = new System.Drawing.Point(356, 6);
            this.pictBoxClose.Name = "pictBoxClose";
            this.pictBoxClose.Size = new System.Drawing.Size(18, 18);
            this.pictBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictBoxClose.TabStop = false;
            this.pictBoxClose.Click += new System.EventHandler(this.pictBoxClose_Click);
            this.pictBoxClose.MouseEnter += delegate { this.pictBoxClose.Image = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_CloseButton_M; };
            this.pictBoxClose.MouseLeave += delegate { this.pictBoxClose.Image = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_CloseButton; };
            //
            // AboutForm
            //
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(380, 200);
            this.Controls.Add(this.pictBoxLogo);
            this.Controls.Add(this.lblApplicationName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.pictBoxClose);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_AboutText;
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxClose)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
