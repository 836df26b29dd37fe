using System.Drawing;
using System.Windows.Forms;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Dark, half transparent layer the main form lays over itself while a pop-up is open. It is
    /// found among the open forms by its name, "FaddedForm".
    /// </summary>
    public class FaddedForm : Form
    {
        public FaddedForm()
        {
            this.BackColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FaddedForm";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// Called once the layer is shown: it darkens what lies under it, letting it show through.
        /// </summary>
        public void MakeTransparent()
        {
            this.Opacity = 0.5;
        }
    }
}
