using System;
using System.Drawing;
using System.Windows.Forms;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;

namespace SelleTor.CloudCatcher
{
    public delegate void MouseHoverEventHandler(object sender, EventArgs e);

    public delegate void MouseLeaveEventHandler(object sender, EventArgs e);

    /// <summary>
    /// One service tile of the service pane: the service's icon and name and, once the service is
    /// configured, an icon for its backup state. A click selects the tile and raises
    /// ControlButtons_Click; the pane and the main form then show the service's data or settings.
    /// </summary>
    public class ServiceControl : JALREMEXControlBase
    {
        private PictureBox pictBoxServiceIcon;
        private Label lblDisplayName;
        private PictureBox pictBoxStatusIcon;
        private Image normalServiceIcon;
        private bool isConfigured;
        private bool isStatusIconEnabled = true;

        /// <summary>
        /// Hides the control's MouseHover: raised when the mouse rests anywhere over the tile,
        /// its icons and name included.
        /// </summary>
        public new event MouseHoverEventHandler MouseHover;

        /// <summary>
        /// Hides the control's MouseLeave: raised once the mouse is outside the whole tile.
        /// </summary>
        public new event MouseLeaveEventHandler MouseLeave;

        public ServiceControl()
        {
            InitializeComponent();
            foreach (Control child in this.Controls)
            {
                child.Click += new EventHandler(this.ServiceControl_Click);
                child.MouseEnter += new EventHandler(this.ServiceControl_MouseEnter);
                child.MouseHover += new EventHandler(this.ServiceControl_MouseHover);
                child.MouseLeave += new EventHandler(this.ServiceControl_MouseLeave);
            }
            this.Click += new EventHandler(this.ServiceControl_Click);
            base.MouseEnter += new EventHandler(this.ServiceControl_MouseEnter);
            base.MouseHover += new EventHandler(this.ServiceControl_MouseHover);
            base.MouseLeave += new EventHandler(this.ServiceControl_MouseLeave);
        }

        public string ServiceName { get; set; }

        public string ServiceId { get; set; }

        public ServiceSettings ServiceObject { get; set; }

        /// <summary>
        /// True while this tile is the selected one.
        /// </summary>
        public bool ClickedStatus { get; set; }

        /// <summary>
        /// Text of the last backup state given to SetBackupStatus, shown in the pane's bubbles.
        /// </summary>
        public string StatusInfo { get; private set; }

        public string DisplayName
        {
            get { return lblDisplayName.Text; }
            set { lblDisplayName.Text = value; }
        }

        public Image NormalServiceIcon
        {
            get { return normalServiceIcon; }
            set
            {
                normalServiceIcon = value;
                pictBoxServiceIcon.Image = value;
            }
        }

        public Image HoverServiceIcon { get; set; }

        /// <summary>
        /// Shows the tile as a configured service (name and backup state) or as one still to be
        /// added; the selected tile is highlighted.
        /// </summary>
        public void SetState(bool configured)
        {
            isConfigured = configured;
            pictBoxStatusIcon.Visible = configured;
            lblDisplayName.ForeColor = configured ? Color.FromArgb(57, 54, 54) : Color.Gray;
            BackColor = ClickedStatus ? Color.FromArgb(225, 225, 225) : Color.Transparent;
        }

        public bool GetState()
        {
            return isConfigured;
        }

        public void SetBackupStatus(BackupStatus backupStatus, string statusInfo)
        {
            StatusInfo = statusInfo;
            switch (backupStatus)
            {
                case BackupStatus.SUCCESS:
                case BackupStatus.Success:
                case BackupStatus.SYNCED_SUCCESSFULLY:
                case BackupStatus.BACKUP_COMPLETED:
                case BackupStatus.BackupCompleted:
                    pictBoxStatusIcon.Image = Properties.Resources.ServicePane_BackupSuccessIcon;
                    break;
                case BackupStatus.ERROR:
                case BackupStatus.Error:
                case BackupStatus.FAILURE:
                case BackupStatus.Failure:
                case BackupStatus.Failed:
                case BackupStatus.BackupStartFail:
                case BackupStatus.BACKUP_STOPPED:
                    pictBoxStatusIcon.Image = Properties.Resources.TopPane_BackupFailureIcon;
                    break;
                case BackupStatus.INPROGRESS:
                case BackupStatus.InProgress:
                case BackupStatus.BackupInProgress:
                case BackupStatus.BACKUP_IN_PROGRESS:
                case BackupStatus.ONGOING:
                case BackupStatus.Started:
                    pictBoxStatusIcon.Image = Properties.Resources.TopPane_DownloadProgressIcon_gif;
                    break;
                case BackupStatus.YET_TO_SYNC:
                case BackupStatus.NOT_YET_BACKEDUP:
                    pictBoxStatusIcon.Image = Properties.Resources.TopPane_BackupNotYetDoneIcon;
                    break;
                case BackupStatus.WAITING:
                case BackupStatus.Waiting:
                case BackupStatus.Hold:
                case BackupStatus.Paused:
                    pictBoxStatusIcon.Image = Properties.Resources.TopPane_BackupWaitIcon;
                    break;
                default:
                    // A disabled or stopped service shows no state icon.
                    pictBoxStatusIcon.Image = null;
                    break;
            }
        }

        /// <summary>
        /// Frames the service icon while the pane's notification bubble points at this tile.
        /// </summary>
        public void ShowAddIconBorder(bool show)
        {
            pictBoxServiceIcon.BorderStyle = show ? BorderStyle.FixedSingle : BorderStyle.None;
        }

        /// <summary>
        /// A disabled tile (a service still to be added, while a backup runs) ignores clicks.
        /// </summary>
        public void EnableStatusIcon(bool enable)
        {
            isStatusIconEnabled = enable;
            pictBoxStatusIcon.Enabled = enable;
            lblDisplayName.Enabled = enable;
        }

        public void SelectControl()
        {
            Control_Clicked();
        }

        /// <summary>
        /// Selects this tile and tells the pane, as a click on it does.
        /// </summary>
        public void Control_Clicked()
        {
            ClickedStatus = true;
            SetState(isConfigured);
            ControlButtonsClickEventHandler args = new ControlButtonsClickEventHandler();
            args.Action = "ServiceClicked";
            OnControlButtonClick(this, args);
        }

        private void ServiceControl_Click(object sender, EventArgs e)
        {
            if (isConfigured || isStatusIconEnabled)
            {
                Control_Clicked();
            }
        }

        private void ServiceControl_MouseEnter(object sender, EventArgs e)
        {
            if (HoverServiceIcon != null)
            {
                pictBoxServiceIcon.Image = HoverServiceIcon;
            }
        }

        private void ServiceControl_MouseHover(object sender, EventArgs e)
        {
            if (MouseHover != null)
            {
                MouseHover(this, e);
            }
        }

        private void ServiceControl_MouseLeave(object sender, EventArgs e)
        {
            // Moving from the tile onto one of its own controls is no leave.
            if (ClientRectangle.Contains(PointToClient(Cursor.Position)))
            {
                return;
            }
            pictBoxServiceIcon.Image = normalServiceIcon;
            if (MouseLeave != null)
            {
                MouseLeave(this, e);
            }
        }

        private void InitializeComponent()
        {
            this.pictBoxServiceIcon = new System.Windows.Forms.PictureBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.pictBoxStatusIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxServiceIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxStatusIcon)).BeginInit();
            this.SuspendLayout();
            //
            // pictBoxServiceIcon
            //
            this.pictBoxServiceIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxServiceIcon.Location = new System.Drawing.Point(6, 4);
            this.pictBoxServiceIcon.Name = "pictBoxServiceIcon";
            this.pictBoxServiceIcon.Size = new System.Drawing.Size(32, 32);
            this.pictBoxServiceIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictBoxServiceIcon.TabStop = false;
            //
            // lblDisplayName
            //
            this.lblDisplayName.AutoEllipsis = true;
            this.lblDisplayName.BackColor = System.Drawing.Color.Transparent;
            this.lblDisplayName.Location = new System.Drawing.Point(44, 4);
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Size = new System.Drawing.Size(156, 32);
            this.lblDisplayName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // pictBoxStatusIcon
            //
            this.pictBoxStatusIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxStatusIcon.Location = new System.Drawing.Point(204, 12);
            this.pictBoxStatusIcon.Name = "pictBoxStatusIcon";
            this.pictBoxStatusIcon.Size = new System.Drawing.Size(16, 16);
            this.pictBoxStatusIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictBoxStatusIcon.TabStop = false;
            //
            // ServiceControl
            //
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pictBoxServiceIcon);
            this.Controls.Add(this.lblDisplayName);
            this.Controls.Add(this.pictBoxStatusIcon);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ServiceControl";
            this.Size = new System.Drawing.Size(228, 40);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxServiceIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxStatusIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
