/*
 * Declares a call to show a pop-up form, optionally modal.
 */
using System.Windows.Forms;

namespace Selletor.CloudBackup.Common.Interfaces
{
    public interface ISCBUPluginVisible
    {
        void ShowPopUpForm(object frmToShow, bool fadeMainForm, bool isModal);
    }
}
