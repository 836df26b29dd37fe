/*
 * Small bubble showing one service's icon and display name, set through SetCurrentService. It
 * follows the owner's moves with the same delta scheme as the other bubbles and closes when the
 * owner closes. It hides when the owner is minimized or hidden but never shows itself again, so
 * the caller must show it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Bubble beside the service pane that points, in turn, at each service still to be added
    /// (the pane's timer moves it and calls SetCurrentService). It closes with the main form and
    /// is hidden while the main form is minimized or hidden.
    /// </summary>
    public class ServiceNotificationBubbleForm : Form
    {
        private PictureBox pictBoxServiceIcon;
        private Label lblMessage;
        private Point parentLocation;

        public ServiceNotificationBubbleForm()
        {
            InitializeComponent();
        }

        public void SetCurrentService(ServiceControl serviceControl)
        {
            // Takes both the icon and the name from the given tile; a null tile throws here.
            pictBoxServiceIcon.Image = serviceControl.NormalServiceIcon;
            lblMessage.Text = serviceControl.DisplayName;
        }

        public void ParentMoved(object sender, EventArgs e)
        {
            Form parent = (Form)sender;
            Location = new Point(Left + parent.Left - parentLocation.X, Top + parent.Top - parentLocation.Y);
            parentLocation = parent.Location;
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            if (Owner != null)
            {
                parentLocation = Owner.Location;
            }
            base.OnLocationChanged(e);
        }

        public void ParentFormClosing(object sender, FormClosingEventArgs e)
        {
            Close();
        }

        public void ParentFormMinimizing(object sender, EventArgs e)
        {
            // Only the minimized state hides the bubble. A resize to normal or maximized leaves it
            // as it is.
            if (((Form)sender).WindowState == FormWindowState.Minimized)
            {
                Hide();
            }
        }

        public void ParentFormHiding(object sender, EventArgs e)
        {
            if (!((Form)sender).Visible)
            {
                Hide();
            }
        }

        private void InitializeComponent()
        {
            this.pictBoxServiceIcon = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxServiceIcon)).BeginInit();
            this.SuspendLayout();
            //
            // pictBoxServiceIcon
            //
            this.pictBoxServiceIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxServiceIcon.Location = new System.Drawing.Point(8, 8);
            this.pictBoxServiceIcon.Name = "pictBoxServiceIcon";
            this.pictBoxServiceIcon.Size = new System.Drawing.Size(24, 24);
            this.pictBoxServiceIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictBoxServiceIcon.TabStop = false;
            //
            // lblMessage
            //
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(38, 8);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(170, 24);
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // ServiceNotificationBubbleForm
            //
            this.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            this.ClientSize = new System.Drawing.Size(216, 40);
            this.Controls.Add(this.pictBoxServiceIcon);
            this.Controls.Add(this.lblMessage);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ServiceNotificationBubbleForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxServiceIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
