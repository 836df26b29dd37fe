using System.Drawing;
using System.Windows.Forms;

namespace Selletor.CloudBackup.Common
{
    /// <summary>
    /// Label whose text is drawn in the bold style of its font.
    /// </summary>
    public class LabelBold : Label
    {
        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value == null ? null : new Font(value, FontStyle.Bold); }
        }

        public LabelBold()
        {
            Font = base.Font;
        }
    }
}
