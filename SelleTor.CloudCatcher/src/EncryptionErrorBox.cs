/*
 * Shows a borderless dialog with an encryption error message and an OK button that closes it. The
 * constructor scales the fonts, loads the captions from resources and then fixes the window size.
 */
#region using

using System;
using System.Drawing;
using System.Windows.Forms;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using SelleTor.CloudCatcher.Properties;

#endregion using


namespace SelleTor.CloudCatcher
{
    public partial class EncryptionErrorBox : Form
    {
        #region Variable Declaration

        private const float defaultDPI = 96F;

        #endregion Variable Declaration


        #region Events, Delegate Declaration

        public delegate void ConfirmationDone(bool status, EncryptionErrorBox frm);
        public event ConfirmationDone OnConfirmationDone;

        #endregion Events, Delegate Declaration


        #region Constructor

        public EncryptionErrorBox()
        {
            this.InitializeComponent();
            this.SetFontFactorDPIChange(Common.CurrentScaleFactor);
            this.SetCaptions();
            this.Size = new Size(469, 173);
        }

        #endregion Constructor


        #region Private Methods

        /// <summary>
        /// The fonts are rebuilt in points at the scaled size, so a factor of 1.5 turns 9pt text
        /// into 13.5pt.
        /// </summary>
        private void SetFontFactorDPIChange(float currentScaleFactor)
        {
            this.lblConfirmation.Font = new System.Drawing.Font(this.lblConfirmation.Font.Name, this.lblConfirmation.Font.Size * currentScaleFactor, this.lblConfirmation.Font.Style, System.Drawing.GraphicsUnit.Point);
            this.btnOk.Font = new System.Drawing.Font(this.btnOk.Font.Name, this.btnOk.Font.Size * currentScaleFactor, this.btnOk.Font.Style, System.Drawing.GraphicsUnit.Point);
        }

        private void SetCaptions()
        {
            this.lblConfirmation.Text = Resources.Error_EncryptionAlgoError;
            this.btnOk.Text = Resources.LockModePasswordForm_Ok_Text;
        }

        /// <summary>
        /// Closing is the only action; no result is passed back from here.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion Private Methods
    }
}
