/*
 * Shows a borderless confirmation dialog whose grey back colour equals its TransparencyKey, so
 * only the background picture and its controls appear. The constructor builds the controls, scales
 * their fonts by the shared scale factor and then swaps in resource captions. Clicking the link
 * raises OnConfirmationDone with true and clicking the button raises it with false, each time
 * passing this form. Neither handler closes or hides the form, so the subscriber must do that.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Selletor.CloudBackup.Host;

namespace SelleTor.CloudCatcher
{
    public class LockModeConfirmationForm : Form
    {
        /// <summary>
        /// The bool carries the user's choice, and the form lets one handler serve several dialogs
        /// and dismiss the right one.
        /// </summary>
        public delegate void ConfirmationDone(bool status, LockModeConfirmationForm frm);
        public event ConfirmationDone OnConfirmationDone;
        private const float defaultDPI = 96F;

        public LockModeConfirmationForm()
        {
            InitializeComponent();
            // Must run after InitializeComponent because it reads the fonts set there, for example
            // 9 pt at factor 1.25 becomes 11.25 pt.
            SetFontFactorDPIChange(Common.CurrentScaleFactor);
            // Overwrites the literal texts set in InitializeComponent with resource strings.
            SetCaptions();
            this.Size = new System.Drawing.Size(469, 173);
        }


        private void SetFontFactorDPIChange(float currentScaleFactor)
        {
            // Each font is rebuilt from name, scaled size and style, because Font.Size cannot be
            // changed in place.
            lblConfirmation.Font = new Font(lblConfirmation.Font.Name, lblConfirmation.Font.Size * currentScaleFactor, lblConfirmation.Font.Style, GraphicsUnit.Point);
            btnBack.Font = new Font(btnBack.Font.Name, btnBack.Font.Size * currentScaleFactor, btnBack.Font.Style, GraphicsUnit.Point);
            lnkYesOverwrite.Font = new Font(lnkYesOverwrite.Font.Name, lnkYesOverwrite.Font.Size * currentScaleFactor, lnkYesOverwrite.Font.Style, GraphicsUnit.Point);
        }


        private void SetCaptions()
        {
            this.lblConfirmation.Text = Properties.Resources.LockModeConfirmation_lblMessage_Text;
            this.lnkYesOverwrite.Text = Properties.Resources.LockModeConfirmation_lblYes_Text;
            this.btnBack.Text = Properties.Resources.LockModeConfirmation_btnNo_Text;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing, and the dialog stays open.
            if (OnConfirmationDone != null)
            {
                OnConfirmationDone(false, this);
            }
        }

        private void lnkYesOverwrite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (OnConfirmationDone != null)
            {
                OnConfirmationDone(true, this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picBoxBackground = new System.Windows.Forms.PictureBox();
            this.btnBack = new Selletor.CloudBackup.Common.ImageButton();
            this.lnkYesOverwrite = new System.Windows.Forms.LinkLabel();
            this.lblConfirmation = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackground)).BeginInit();
            this.picBoxBackground.SuspendLayout();
            this.SuspendLayout();
            //
            // picBoxBackground
            //
            this.picBoxBackground.BackColor = System.Drawing.Color.Transparent;
            this.picBoxBackground.Controls.Add(this.btnBack);
            this.picBoxBackground.Controls.Add(this.lnkYesOverwrite);
            this.picBoxBackground.Controls.Add(this.lblConfirmation);
            this.picBoxBackground.Image = global::SelleTor.CloudCatcher.Properties.Resources.DeviceViewerPane_LockModeConfirm_Background;
            this.picBoxBackground.Location = new System.Drawing.Point(4, 2);
            this.picBoxBackground.Name = "picBoxBackground";
            this.picBoxBackground.Size = new System.Drawing.Size(456, 157);
            this.picBoxBackground.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBoxBackground.TabIndex = 0;
            this.picBoxBackground.TabStop = false;
            //
            // btnBack
            //
            this.btnBack.BackColor = System.Drawing.Color.Transparent;
            this.btnBack.DownImage = null;
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBack.HoverImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton_Hover;
            this.btnBack.Image = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton;
            this.btnBack.Location = new System.Drawing.Point(254, 86);
            this.btnBack.Name = "btnBack";
            this.btnBack.NormalImage = global::SelleTor.CloudCatcher.Properties.Resources.RoundButton;
            this.btnBack.Size = new System.Drawing.Size(97, 30);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = Properties.Resources.LockModeConfirmation_btnNo_Text;
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            //
            // lnkYesOverwrite
            //
            this.lnkYesOverwrite.ActiveLinkColor = System.Drawing.Color.FromArgb(145, 13, 17);
            this.lnkYesOverwrite.AutoSize = true;
            this.lnkYesOverwrite.BackColor = System.Drawing.Color.Transparent;
            this.lnkYesOverwrite.DisabledLinkColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.lnkYesOverwrite.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkYesOverwrite.ForeColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lnkYesOverwrite.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkYesOverwrite.LinkColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lnkYesOverwrite.Location = new System.Drawing.Point(92, 94);
            this.lnkYesOverwrite.Name = "lnkYesOverwrite";
            this.lnkYesOverwrite.Size = new System.Drawing.Size(89, 14);
            this.lnkYesOverwrite.TabIndex = 1;
            this.lnkYesOverwrite.TabStop = true;
            this.lnkYesOverwrite.Text = "Yes, Overwrite";
            this.lnkYesOverwrite.VisitedLinkColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lnkYesOverwrite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkYesOverwrite_LinkClicked);
            //
            // lblConfirmation
            //
            this.lblConfirmation.BackColor = System.Drawing.Color.Transparent;
            this.lblConfirmation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfirmation.Location = new System.Drawing.Point(35, 25);
            this.lblConfirmation.Name = "lblConfirmation";
            this.lblConfirmation.Size = new System.Drawing.Size(376, 52);
            this.lblConfirmation.TabIndex = 5;
            this.lblConfirmation.Text = "Selecting the device will overwrite the  cloud backup data  that exists on it.";
            //
            // LockModeConfirmationForm
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.ClientSize = new System.Drawing.Size(469, 173);
            this.Controls.Add(this.picBoxBackground);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LockModeConfirmationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LockModeConfirmationForm";
            this.TransparencyKey = System.Drawing.Color.FromArgb(127, 127, 127);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackground)).EndInit();
            this.picBoxBackground.ResumeLayout(false);
            this.picBoxBackground.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox picBoxBackground;
        private System.Windows.Forms.Label lblConfirmation;
        private System.Windows.Forms.LinkLabel lnkYesOverwrite;
        private Selletor.CloudBackup.Common.ImageButton btnBack;
    }
}
