/*
 * Shows a borderless dialog that asks whether to delete backed-up data, offering a "No" image
 * button and a "Yes" link. The constructor builds the designer controls and scales their fonts
 * down by 96 divided by the screen DPI. It then adds a bold label with the resource question text,
 * centred across the form, and sets both button captions from resources. Either choice raises
 * onUserAction with the clicked control as sender, so the subscriber can tell cancel from delete,
 * then closes the form. The delete link does this only when Common.RaiseEvent returns true for its
 * event args.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Selletor.CloudBackup.Common;
using SelleTor.CloudBackup.Plugin.PicasaSettings;

namespace SelleTor.CloudBackup.Plugin.PicasaSettings
{
    public class PicasaDeleteBackupConfirmationForm : Form
    {
        const float defaultDPI = 96;     //Default DPI
        
        public delegate void UserAction(object sender);

        public event UserAction onUserAction;

        /// <summary>
        /// Remains 1 at 96 DPI; otherwise it is set in the constructor before the bold label is
        /// built, since that label's font uses it.
        /// </summary>
        float currentScaleFactor = 1;       // Factor to scale fonts based on curent DPI.
        public PicasaDeleteBackupConfirmationForm()
        {
            InitializeComponent();
            using (Graphics g = this.CreateGraphics())
            {
                float currentDPI = 0;

                currentDPI = g.DpiX;
                //Check if currentDPI is not equal to default DPI.
                if (currentDPI != defaultDPI)
                {
                    // At 120 DPI the factor is 96 / 120 = 0.8, so a 9 pt font becomes 7.2 pt.
                    currentScaleFactor = defaultDPI / currentDPI;

                    // The bold label is added only after this call, so it is not scaled here and
                    // receives 9 * currentScaleFactor directly below.
                    this.SetFontFactorDPIChange();
                }
            }

            //Bold Label
            LabelBold l = new LabelBold();
            pictBoxBackground.Controls.Add(l);
            l.AutoSize = true;
            l.TextAlign = ContentAlignment.MiddleCenter;

            l.Text = Resource.PicasaSetting_TerminateConfirmation_Text;
            // Centres the label across the 460-pixel-wide borderless form: a 260-pixel label gets
            // x = (460 - 260) / 2 = 100, with its top at 35.
            l.Location = new Point(System.Convert.ToInt16((Width - l.Width) / 2), 35);
            l.ForeColor = Color.FromArgb(57, 54, 54);
            l.Font = new Font("Tahoma", 9 * currentScaleFactor);

            // Runs last, so the resource captions overwrite the designer texts.
            SetCaptions();
        }

        /// <summary>
        /// Sets the Captions for all the controls that are part of this form. This function will be 
        /// invoked from Constructor only.
        /// </summary>
        void SetCaptions()
        {
            picBtnCancel.Text = Resource.PicasaSetting_TerminateConfirmation_btnNo_Text;
            lnkDelete.Text = Resource.PicasaSetting_TerminateConfirmation_btnYes_Text;
        }

        /// <summary>
        /// This function will be called when resolution value is changed. Here we consider default resolution is 96 DPI.
        /// Fonts used in the all the controls are changed as per the new resolution.
        /// </summary>
        void SetFontFactorDPIChange()
        {
            // The form's own Controls holds only pictBoxBackground, so this loop reaches only that
            // box.
            foreach (Control c in this.Controls)
            {
                c.Font = new Font(c.Font.Name, c.Font.Size * currentScaleFactor, c.Font.Style, GraphicsUnit.Point);
            }

            // The link and the image button live inside pictBoxBackground and have designer-set
            // fonts that do not inherit the parent's change, so each is rescaled explicitly.
            lnkDelete.Font = new Font(lnkDelete.Font.Name, lnkDelete.Font.Size * currentScaleFactor, lnkDelete.Font.Style, GraphicsUnit.Point);
            picBtnCancel.Font = new Font(picBtnCancel.Font.Name, picBtnCancel.Font.Size * currentScaleFactor, picBtnCancel.Font.Style, GraphicsUnit.Point);
        }

        /// <summary>
        /// This function will be invoked when cancel button is clicked.
        /// </summary>
        /// <param name="sender">Cancel Button</param>
        /// <param name="e"></param>
        private void btnCancel_Click(Object sender, EventArgs e)
        {
            // The event field is null when nobody has subscribed, hence the check.
            if (null != onUserAction)
                onUserAction(sender);
            this.Close();
        }

        private void lnkDelete_Click(object sender, EventArgs e)
        {
            // A false result from RaiseEvent leaves the dialog open and raises nothing.
            if (Selletor.CloudBackup.Common.Common.RaiseEvent(e))
            {
                if (null != onUserAction)
                    onUserAction(sender);
                this.Close();
            }
        }

        #region " User generated fx's "

        /// <summary>
        /// This will be invokeed before termination of this plugin.
        /// </summary>
        /// <param name="disposing">Boolean value, wheter to dispose</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictBoxBackground;
        private System.Windows.Forms.Label lblEnterPIN;
        private ImageButton picBtnCancel;
        private System.Windows.Forms.LinkLabel lnkDelete;

        /// <summary>
        /// BackColor equals TransparencyKey, making the border around pictBoxBackground
        /// see-through, and CenterParent places the form over its owner when it is shown as a
        /// dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictBoxBackground = new System.Windows.Forms.PictureBox();
            this.lblEnterPIN = new System.Windows.Forms.Label();
            this.lnkDelete = new System.Windows.Forms.LinkLabel();
            this.picBtnCancel = new ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxBackground)).BeginInit();
            this.pictBoxBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictBoxBackground
            // 
            this.pictBoxBackground.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxBackground.BackgroundImage = Resource.PicasaSetting_MessageBox_Background;
            this.pictBoxBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictBoxBackground.Controls.Add(this.lblEnterPIN);
            this.pictBoxBackground.Controls.Add(this.lnkDelete);
            this.pictBoxBackground.Controls.Add(this.picBtnCancel);
            this.pictBoxBackground.Location = new System.Drawing.Point(1, 1);
            this.pictBoxBackground.Name = "pictBoxBackground";
            this.pictBoxBackground.Size = new System.Drawing.Size(455, 138);
            this.pictBoxBackground.TabIndex = 0;
            this.pictBoxBackground.TabStop = false;
            // 
            // lblEnterPIN
            // 
            this.lblEnterPIN.BackColor = System.Drawing.Color.Transparent;
            this.lblEnterPIN.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnterPIN.Location = new System.Drawing.Point(33, 22);
            this.lblEnterPIN.Name = "lblEnterPIN";
            this.lblEnterPIN.Size = new System.Drawing.Size(389, 49);
            this.lblEnterPIN.TabIndex = 1;
            this.lblEnterPIN.Text = "Are you sure? this will |delete| all your backed-up data";
            this.lblEnterPIN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEnterPIN.Visible = false;
            // 
            // lnkDelete
            // 
            this.lnkDelete.AutoSize = true;
            this.lnkDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkDelete.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkDelete.ForeColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lnkDelete.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkDelete.LinkColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lnkDelete.Location = new System.Drawing.Point(68, 81);
            this.lnkDelete.Name = "lnkDelete";
            this.lnkDelete.Size = new System.Drawing.Size(71, 14);
            this.lnkDelete.TabIndex = 0;
            this.lnkDelete.TabStop = true;
            this.lnkDelete.Text = "Yes, Delete";
            this.lnkDelete.Click += new System.EventHandler(this.lnkDelete_Click);
            // 
            // picBtnCancel
            // 
            this.picBtnCancel.BackColor = System.Drawing.Color.Transparent;
            this.picBtnCancel.DownImage = null;
            this.picBtnCancel.FlatAppearance.BorderSize = 0;
            this.picBtnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.picBtnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.picBtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picBtnCancel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.picBtnCancel.HoverImage = Resource.PicasaSetting_DoneButton_Hover;
            this.picBtnCancel.Image = Resource.PicasaSetting_DoneButton;
            this.picBtnCancel.Location = new System.Drawing.Point(283, 73);
            this.picBtnCancel.Name = "picBtnCancel";
            this.picBtnCancel.NormalImage = Resource.PicasaSetting_DoneButton;
            this.picBtnCancel.Size = new System.Drawing.Size(98, 30);
            this.picBtnCancel.TabIndex = 1;
            this.picBtnCancel.Text = "No, Back";
            this.picBtnCancel.UseVisualStyleBackColor = false;
            this.picBtnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PicasaDeleteBackupConfirmationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(460, 146);
            this.Controls.Add(this.pictBoxBackground);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PicasaDeleteBackupConfirmationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TransparencyKey = System.Drawing.Color.FromArgb(127, 127, 127);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxBackground)).EndInit();
            this.pictBoxBackground.ResumeLayout(false);
            this.pictBoxBackground.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
