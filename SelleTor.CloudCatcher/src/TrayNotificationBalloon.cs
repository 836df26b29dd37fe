/*
 * Topmost window that shows a message with an optional image to its left. ShowToolTip resizes the
 * window around them and starts timerClose, and the timer's Tick closes the form. StartPosition is
 * Manual, so whoever shows the balloon must set its Location.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Tooltip window near the tray icon with the devices' backup state. The main form places and
    /// shows it and closes it once the mouse leaves the icon.
    /// </summary>
    public class TrayNotificationBalloon : Form
    {
        private PictureBox pictBoxImage;
        private Label lblText;
        private Timer timerClose;

        public TrayNotificationBalloon()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the balloon with the text and, when given, the image, sized to fit the text. A
        /// timeout above 0 closes the balloon that many milliseconds after it is shown.
        /// </summary>
        public void ShowToolTip(string text, Image image, int timeout)
        {
            pictBoxImage.Image = image;
            pictBoxImage.Visible = image != null;
            // The text starts 6 px past the image (8 + 32 + 6 = 46). Without an image it starts at
            // x = 8, where the image would be.
            lblText.Left = image != null ? pictBoxImage.Right + 6 : pictBoxImage.Left;
            lblText.Text = text;
            Size textSize = TextRenderer.MeasureText(text ?? string.Empty, lblText.Font);
            lblText.Size = textSize;
            // Example: a text 20 px high next to the image ends at 28 and the image at 40, so the
            // height is max(28, 40) + 8 = 48.
            ClientSize = new Size(lblText.Right + 10, Math.Max(lblText.Bottom, pictBoxImage.Visible ? pictBoxImage.Bottom : 0) + 8);
            // Stopping first lets a repeated call restart the countdown. A timeout of 0 or less
            // leaves the balloon open.
            timerClose.Stop();
            if (timeout > 0)
            {
                timerClose.Interval = timeout;
                timerClose.Start();
            }
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            timerClose.Stop();
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timerClose.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictBoxImage = new System.Windows.Forms.PictureBox();
            this.lblText = new System.Windows.Forms.Label();
            this.timerClose = new System.Windows.Forms.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxImage)).BeginInit();
            this.SuspendLayout();
            //
            // pictBoxImage
            //
            this.pictBoxImage.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxImage.Location = new System.Drawing.Point(8, 8);
            this.pictBoxImage.Name = "pictBoxImage";
            this.pictBoxImage.Size = new System.Drawing.Size(32, 32);
            this.pictBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictBoxImage.TabStop = false;
            //
            // lblText
            //
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Location = new System.Drawing.Point(8, 8);
            this.lblText.Name = "lblText";
            //
            // timerClose
            //
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            //
            // TrayNotificationBalloon
            //
            this.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            this.ClientSize = new System.Drawing.Size(200, 48);
            this.Controls.Add(this.pictBoxImage);
            this.Controls.Add(this.lblText);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.Name = "TrayNotificationBalloon";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxImage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
