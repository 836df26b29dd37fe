/*
 * Base user control that raises a ControlButtons_Click event through the protected virtual
 * OnControlButtonClick, so derived controls can fire it or change how it is raised.
 * InitializeComponent gives the control a white background, dark grey text and a 9-point font.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Summary description for JALREMEXControlBase.
    /// </summary>
    public class JALREMEXControlBase : System.Windows.Forms.UserControl
    {
        #region Data Members

        public delegate void ControlButtonsClickHandler(object sender, ControlButtonsClickEventHandler e);

        #endregion

        #region Events

        public event ControlButtonsClickHandler ControlButtons_Click;

        protected virtual void OnControlButtonClick(object sender, ControlButtonsClickEventHandler e)
        {
            if (ControlButtons_Click != null)
            {
                // Passes this rather than sender, so handlers always see this control as the
                // source, even when a derived control forwards another object as sender.
                ControlButtons_Click(this, e);
            }
        }

        #endregion Events

        #region Functions

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.Color.White;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.Name = "JALREMEXControlBase";
            this.ResumeLayout(false);

        }
        #endregion (Component Designer generated code)

        #endregion Functions
    }
}
