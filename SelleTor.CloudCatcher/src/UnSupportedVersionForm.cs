using System;
using System.Drawing;
using System.Windows.Forms;
using SelleTor.CloudCatcher.Code;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Shown for a device set up by a newer version of the program. The user upgrades the program
    /// ("ApplicationUpgrade": the update is looked for and downloaded), removes the device
    /// ("RemoveDevice") or exits ("ExitApp"); the main form acts on the choice through
    /// OnControlClicked.
    /// </summary>
    public class UnSupportedVersionForm : Form
    {
        public delegate void ControlClicked(ControlButtonsClickEventHandler e, UnSupportedVersionForm frm);

        public event ControlClicked OnControlClicked;

        private Label lblMessage;
        private Selletor.CloudBackup.Common.ImageButton btnUpgrade;
        private Selletor.CloudBackup.Common.ImageButton btnRemoveDevice;
        private Selletor.CloudBackup.Common.ImageButton btnExit;
        private string driveLetter;

        public UnSupportedVersionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The device's drive.
        /// </summary>
        public string DriveLetter
        {
            get { return driveLetter; }
            set
            {
                driveLetter = value;
                lblMessage.Text = string.Format("The device {0} was set up by a newer version of {1}. Upgrade {1} to use it, or remove the device.", value, global::SelleTor.CloudCatcher.Properties.Resources.Application_Name);
            }
        }

        /// <summary>
        /// The choice is handed on once the dialog has closed: under a modal dialog the program
        /// can't exit, and the landing that follows may show this form again.
        /// </summary>
        private void RaiseControlClicked(string action)
        {
            DialogResult = DialogResult.OK;
            BeginInvoke(new MethodInvoker(delegate
            {
                if (OnControlClicked != null)
                {
                    ControlButtonsClickEventHandler e = new ControlButtonsClickEventHandler();
                    e.Action = action;
                    OnControlClicked(e, this);
                }
            }));
        }

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            // The update is downloaded in the background and the program restarts once it is
            // ready: the dialog just closes, as the device would be offered again modally and the
            // program can't exit under a modal dialog. With no update, the device is offered again.
            AppUpdateManager updateManager = new AppUpdateManager(Owner != null ? (Control)Owner : this);
            if (updateManager.IsUpgradeAvailable() == 1)
            {
                updateManager.StartDownload();
                DialogResult = DialogResult.OK;
                return;
            }
            RaiseControlClicked("ApplicationUpgrade");
        }

        private void btnRemoveDevice_Click(object sender, EventArgs e)
        {
            RaiseControlClicked("RemoveDevice");
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            RaiseControlClicked("ExitApp");
        }

        private static Selletor.CloudBackup.Common.ImageButton NewButton(string name, string text, int left, EventHandler click)
        {
            Selletor.CloudBackup.Common.ImageButton button = new Selletor.CloudBackup.Common.ImageButton();
            button.FlatAppearance.BorderSize = 0;
            button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button.HoverImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton_Hover;
            button.Image = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton;
            button.Location = new System.Drawing.Point(left, 90);
            button.Name = name;
            button.NormalImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton;
            button.Size = new System.Drawing.Size(120, 30);
            button.Text = text;
            button.Click += click;
            return button;
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnUpgrade = NewButton("btnUpgrade", "Upgrade", 20, new System.EventHandler(this.btnUpgrade_Click));
            this.btnRemoveDevice = NewButton("btnRemoveDevice", "Remove device", 150, new System.EventHandler(this.btnRemoveDevice_Click));
            this.btnExit = NewButton("btnExit", global::SelleTor.CloudCatcher.Properties.Resources.TrayMenu_Exit_Text, 280, new System.EventHandler(this.btnExit_Click));
            this.SuspendLayout();
            //
            // lblMessage
            //
            this.lblMessage.Location = new System.Drawing.Point(20, 20);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(380, 60);
            //
            // UnSupportedVersionForm
            //
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(420, 136);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnUpgrade);
            this.Controls.Add(this.btnRemoveDevice);
            this.Controls.Add(this.btnExit);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "UnSupportedVersionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = global::SelleTor.CloudCatcher.Properties.Resources.Application_Name;
            this.ResumeLayout(false);
        }
    }
}
