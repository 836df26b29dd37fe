/*
 * Borderless bubble that tells the main form about clicks on its two controls by passing an action
 * string through OnControlClicked. It never closes or hides itself on those clicks; the listener
 * decides what to do. It tracks the owner's moves by applying the owner's position change to its
 * own position. FollowParent hides the bubble along with the owner and shows it again only if
 * FollowParent was what hid it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Bubble over the main form telling that the device is almost full. Its link asks for a new
    /// device to be set up ("SetupDevice"), its close button closes it ("Close"); the main form
    /// acts on both through OnControlClicked. It follows the main form's moves, minimizing and
    /// hiding through the handlers the main form subscribes.
    /// </summary>
    public class BubbleForm : Form
    {
        public delegate void ControlClicked(string action, BubbleForm frm);

        public event ControlClicked OnControlClicked;

        private Label lblMessage;
        private LinkLabel lnkSetupDevice;
        private PictureBox pictBoxClose;
        /// <summary>
        /// Owner position at the last sync. ParentMoved shifts the bubble by the difference: if the
        /// owner moves from (100,100) to (130,90), the bubble moves by (30,-10).
        /// </summary>
        private Point parentLocation;
        /// <summary>
        /// Set only when FollowParent hides a visible bubble. A bubble that was already hidden for
        /// another reason is therefore not brought back when the owner reappears.
        /// </summary>
        private bool hiddenWithParent;

        public BubbleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Moves the bubble by as much as the main form moved.
        /// </summary>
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
        /// Hidden while the main form is minimized, shown again when it is restored.
        /// </summary>
        public void ParentFormResize(object sender, EventArgs e)
        {
            FollowParent((Form)sender);
        }

        /// <summary>
        /// Hides the form's VisibleChanged event: the handler the main form subscribes to its own
        /// VisibleChanged, so the bubble is hidden and shown with it.
        /// </summary>
        public new void VisibleChanged(object sender, EventArgs e)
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

        /// <summary>
        /// Every move of the bubble, including the one ParentMoved makes, reads the owner's
        /// position again. Later deltas are therefore measured from where the owner is now. Without
        /// an Owner the last baseline is kept.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            if (Owner != null)
            {
                parentLocation = Owner.Location;
            }
            base.OnLocationChanged(e);
        }

        private void RaiseControlClicked(string action)
        {
            // With no subscriber, a click does nothing at all.
            if (OnControlClicked != null)
            {
                OnControlClicked(action, this);
            }
        }

        private void lnkSetupDevice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RaiseControlClicked("SetupDevice");
        }

        private void pictBoxClose_Click(object sender, EventArgs e)
        {
            RaiseControlClicked("Close");
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.lnkSetupDevice = new System.Windows.Forms.LinkLabel();
            this.pictBoxClose = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxClose)).BeginInit();
            this.SuspendLayout();
            //
            // lblMessage
            //
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(240, 48);
            this.lblMessage.Text = "Your backup device is almost full. Set up a new device to keep your backups going.";
            //
            // lnkSetupDevice
            //
            this.lnkSetupDevice.AutoSize = true;
            this.lnkSetupDevice.BackColor = System.Drawing.Color.Transparent;
            this.lnkSetupDevice.LinkColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lnkSetupDevice.Location = new System.Drawing.Point(12, 64);
            this.lnkSetupDevice.Name = "lnkSetupDevice";
            this.lnkSetupDevice.Text = global::SelleTor.CloudCatcher.Properties.Resources.TrayMenu_BackupOnNewDrive_Text;
            this.lnkSetupDevice.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSetupDevice_LinkClicked);
            //
            // pictBoxClose
            //
            this.pictBoxClose.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictBoxClose.Image = global::SelleTor.CloudCatcher.Properties.Resources.DeviceFullNotification_CloseButton;
            this.pictBoxClose.Location = new System.Drawing.Point(258, 6);
            this.pictBoxClose.Name = "pictBoxClose";
            this.pictBoxClose.Size = new System.Drawing.Size(16, 16);
            this.pictBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictBoxClose.TabStop = false;
            this.pictBoxClose.Click += new System.EventHandler(this.pictBoxClose_Click);
            this.pictBoxClose.MouseEnter += delegate { this.pictBoxClose.Image = global::SelleTor.CloudCatcher.Properties.Resources.DeviceFullNotification_CloseButton_Hover; };
            this.pictBoxClose.MouseLeave += delegate { this.pictBoxClose.Image = global::SelleTor.CloudCatcher.Properties.Resources.DeviceFullNotification_CloseButton; };
            //
            // BubbleForm
            //
            this.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            this.ClientSize = new System.Drawing.Size(280, 90);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lnkSetupDevice);
            this.Controls.Add(this.pictBoxClose);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BubbleForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
