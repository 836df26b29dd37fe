/*
 * Shows an exception's MessageToPublish according to the publisher type, after casting UIObj to
 * the type that publisher needs.
 */
using System;
using System.Windows.Forms;

namespace Selletor.CloudBackup.ExceptionBlock
{
    class Publisher
    {
        public void Publish(JALREMEXException jalremexException, JALREMEXExceptionPublisherType type, object UIObj)
        {
            try
            {
                // Types without a case, such as WINDOWS_SYSTEM_TRAY, show nothing.
                switch (type)
                {
                    case JALREMEXExceptionPublisherType.WINDOWS_UI_ELEMENT:
                        // UIObj must be a WinForms Control; its Text is overwritten and it is made
                        // visible.
                        Control winFormsCtrl = (Control)UIObj;
                        winFormsCtrl.Text = jalremexException.MessageToPublish;
                        winFormsCtrl.Visible = true;
                        break;
                    case JALREMEXExceptionPublisherType.CUSTOM:
                        ExceptionEventArgs ex = new ExceptionEventArgs(jalremexException.MessageToPublish, jalremexException.Code);
                        ((IExceptionPublishable)UIObj).RaiseExceptionEvent(ex);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Cast failures and handler errors are logged here rather than thrown back to the
                // caller of PublishException.
                Logger.LogMessage("Exception while publishing another exception. Message :- " + ex.Message);
            }
        }
    }
}
