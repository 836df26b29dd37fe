/*
 * Borderless bubble with an optional failure icon, an optional close picture and a message label
 * whose height follows its text. It tracks the owner by move deltas, synced again in
 * OnLocationChanged. FollowParent hides it along with the owner and restores it only if
 * FollowParent was what hid it. The close picture only hides the form, so the same instance can be
 * shown again with new text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Bubble beside a service tile with the text of its backup state (an error, mostly). The
    /// service pane raises one per failed service, with a close button, and reuses one without it
    /// for the tile under the mouse. It follows the main form's moves, minimizing and hiding
    /// through the handlers the pane subscribes.
    /// </summary>
    public class ServiceErrorBubbleForm : Form
    {
        private PictureBox pictBoxMessageIcon;
        private Label lblMessage;
        private PictureBox pictBoxClose;
        private Point parentLocation;
        /// <summary>
        /// True only while the owner's minimize or hide has hidden the bubble. The close picture
        /// clears it, so a dismissed bubble stays hidden when the owner comes back.
        /// </summary>
        private bool hiddenWithParent;

        public ServiceErrorBubbleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The service tile the bubble points at.
        /// </summary>
        public Control AttachedControl { get; set; }

        public void DisplayMessageIcon(bool display)
        {
            pictBoxMessageIcon.Visible = display;
            // Without the icon the label moves left into the icon's place, from x 32 to x 10, and
            // keeps its width.
            lblMessage.Left = display ? pictBoxMessageIcon.Right + 6 : pictBoxMessageIcon.Left;
        }

        public void DisplayCloseButton(bool display)
        {
            pictBoxClose.Visible = display;
        }

        /// <summary>
        /// Shows the text, the bubble growing in height to hold it.
        /// </summary>
        public void SetErrorMessage(string message)
        {
            lblMessage.Text = message;
            // Height the text needs when wrapped at the label's width. A null message is measured
            // as empty.
            Size needed = TextRenderer.MeasureText(message ?? string.Empty, lblMessage.Font, new Size(lblMessage.Width, 0), TextFormatFlags.WordBreak);
            lblMessage.Height = Math.Max(needed.Height, 20);
            // The client height is the label's bottom plus a 10-pixel margin. A label at top 10
            // that measures 45 pixels gives 65; short text still gets the 20-pixel minimum, giving
            // 40.
            ClientSize = new Size(ClientSize.Width, lblMessage.Bottom + 10);
        }

        public void ParentMoved(object sender, EventArgs e)
        {
            Form parent = (Form)sender;
            Location = new Point(Left + parent.Left - parentLocation.X, Top + parent.Top - parentLocation.Y);
            parentLocation = parent.Location;
        }

        public void ParentFormClosing(object sender, FormClosingEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Both owner handlers check the owner's whole state rather than the event that fired, so
        /// either one may be wired to either event.
        /// </summary>
        public void ParentFormMinimizing(object sender, EventArgs e)
        {
            FollowParent((Form)sender);
        }

        public void ParentFormHiding(object sender, EventArgs e)
        {
            FollowParent((Form)sender);
        }

        private void FollowParent(Form parent)
        {
            if (!parent.Visible || parent.WindowState == FormWindowState.Minimized)
            {
                if (Visible)
                {
                    hiddenWithParent = true;
                    Hide();
                }
            }
            else if (hiddenWithParent && !IsDisposed)
            {
                hiddenWithParent = false;
                Show();
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            if (Owner != null)
            {
                parentLocation = Owner.Location;
            }
            base.OnLocationChanged(e);
        }

        private void pictBoxClose_Click(object sender, EventArgs e)
        {
            hiddenWithParent = false;
            Hide();
        }

        private void InitializeComponent()
        {
            this.pictBoxMessageIcon = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pictBoxClose = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMessageIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxClose)).BeginInit();
            this.SuspendLayout();
            //
            // pictBoxMessageIcon
            //
            this.pictBoxMessageIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxMessageIcon.Image = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_BackupFailureIcon;
            this.pictBoxMessageIcon.Location = new System.Drawing.Point(10, 10);
            this.pictBoxMessageIcon.Name = "pictBoxMessageIcon";
            this.pictBoxMessageIcon.Size = new System.Drawing.Size(16, 16);
            this.pictBoxMessageIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictBoxMessageIcon.TabStop = false;
            //
            // lblMessage
            //
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(32, 10);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(210, 20);
            //
            // pictBoxClose
            //
            this.pictBoxClose.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictBoxClose.Image = global::SelleTor.CloudCatcher.Properties.Resources.DeviceFullNotification_CloseButton;
            this.pictBoxClose.Location = new System.Drawing.Point(248, 4);
            this.pictBoxClose.Name = "pictBoxClose";
            this.pictBoxClose.Size = new System.Drawing.Size(16, 16);
            this.pictBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictBoxClose.TabStop = false;
            this.pictBoxClose.Click += new System.EventHandler(this.pictBoxClose_Click);
            //
            // ServiceErrorBubbleForm
            //
            this.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            this.ClientSize = new System.Drawing.Size(270, 40);
            this.Controls.Add(this.pictBoxMessageIcon);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pictBoxClose);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ServiceErrorBubbleForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxMessageIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxClose)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
