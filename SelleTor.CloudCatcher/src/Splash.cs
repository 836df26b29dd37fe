/*
 * Shows a borderless, always-on-top 400 by 220 window centred on the screen, with the logo above
 * the program's name, both read from the program's resources. It stays out of the taskbar.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Raised by Splasher once the splash is closed and the main form is ready.
    /// </summary>
    public delegate void SplashClose();

    /// <summary>
    /// Start-up screen with the logo and the program's name. It is shown while the host starts and
    /// closed through Splasher.Instance().CloseSplash().
    /// </summary>
    public class Splash : Form
    {
        private PictureBox pictBoxLogo;
        private Label lblApplicationName;

        public Splash()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pictBoxLogo = new System.Windows.Forms.PictureBox();
            this.lblApplicationName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxLogo)).BeginInit();
            this.SuspendLayout();
            //
            // pictBoxLogo
            //
            this.pictBoxLogo.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxLogo.Image = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_SelleTorLogo;
            this.pictBoxLogo.Location = new System.Drawing.Point(20, 20);
            this.pictBoxLogo.Name = "pictBoxLogo";
            this.pictBoxLogo.Size = new System.Drawing.Size(360, 120);
            this.pictBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictBoxLogo.TabStop = false;
            //
            // lblApplicationName
            //
            this.lblApplicationName.BackColor = System.Drawing.Color.Transparent;
            this.lblApplicationName.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApplicationName.Location = new System.Drawing.Point(20, 150);
            this.lblApplicationName.Name = "lblApplicationName";
            this.lblApplicationName.Size = new System.Drawing.Size(360, 40);
            this.lblApplicationName.Text = global::SelleTor.CloudCatcher.Properties.Resources.Application_Name;
            this.lblApplicationName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // Splash
            //
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 220);
            this.Controls.Add(this.pictBoxLogo);
            this.Controls.Add(this.lblApplicationName);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Splash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = global::SelleTor.CloudCatcher.Properties.Resources.Application_Name;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxLogo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
