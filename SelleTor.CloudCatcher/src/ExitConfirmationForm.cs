/*
 * Confirmation dialog whose Exit and Cancel buttons both go through Answer. Answer sets
 * DialogResult to OK or Cancel and posts the result to ExitConfirmationResult. Cancel is both the
 * accept and the cancel button, so Enter and Escape both keep the program running.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Asks, while backups are queued, whether the program is to exit all the same. The answer
    /// goes to ExitConfirmationResult: true to exit, false to keep running.
    /// </summary>
    public class ExitConfirmationForm : Form
    {
        public delegate void ExitConfirmation(bool result);

        /// <summary>
        /// Raised once per button press, after DialogResult is set, from a call posted to the
        /// form's message queue.
        /// </summary>
        public event ExitConfirmation ExitConfirmationResult;

        private Label lblMessage;
        private Selletor.CloudBackup.Common.ImageButton btnExit;
        private Selletor.CloudBackup.Common.ImageButton btnCancel;

        public ExitConfirmationForm()
        {
            InitializeComponent();
        }

        private void Answer(bool result)
        {
            // The answer is handed on once the dialog has closed: a form under a modal dialog
            // can't close.
            DialogResult = result ? DialogResult.OK : DialogResult.Cancel;
            BeginInvoke(new MethodInvoker(delegate
            {
                // The subscriber list is read when the posted call runs, not at the moment of the
                // click.
                if (ExitConfirmationResult != null)
                {
                    ExitConfirmationResult(result);
                }
            }));
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Answer(true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Answer(false);
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnExit = new Selletor.CloudBackup.Common.ImageButton();
            this.btnCancel = new Selletor.CloudBackup.Common.ImageButton();
            this.SuspendLayout();
            //
            // lblMessage
            //
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(20, 20);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(320, 50);
            this.lblMessage.Text = "Backups are waiting to run. Exiting now stops them. Do you want to exit?";
            //
            // btnExit
            //
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.HoverImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton_Hover;
            this.btnExit.Image = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton;
            this.btnExit.Location = new System.Drawing.Point(130, 80);
            this.btnExit.Name = "btnExit";
            this.btnExit.NormalImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton;
            this.btnExit.Size = new System.Drawing.Size(97, 30);
            this.btnExit.Text = global::SelleTor.CloudCatcher.Properties.Resources.TrayMenu_Exit_Text;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            //
            // btnCancel
            //
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.HoverImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton_Hover;
            this.btnCancel.Image = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton;
            this.btnCancel.Location = new System.Drawing.Point(240, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton;
            this.btnCancel.Size = new System.Drawing.Size(97, 30);
            this.btnCancel.Text = global::SelleTor.CloudCatcher.Properties.Resources.BackupSettings_lblCancel_Text;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // ExitConfirmationForm
            //
            this.AcceptButton = this.btnCancel;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 126);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExitConfirmationForm";
            this.ShowInTaskbar = false;
            this.Text = global::SelleTor.CloudCatcher.Properties.Resources.Application_Name;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
