/*
 * Turns a JALREMEXException into a localized message, logs it and shows it through the chosen
 * publisher. PublishException stores the caller's ResourceManager and writes the looked-up text
 * into MessageToPublish before it logs and publishes. That order matters because GetDisplayMessage
 * reads the stored manager, and both LogException and Publisher read MessageToPublish.
 */
using System;
using System.Text;
using System.Resources;
using System.Globalization;

namespace Selletor.CloudBackup.ExceptionBlock
{
    public class ExceptionManager
    {
        private ResourceManager _uiResourceManager;
        private void Initialize()
        {
        }
        /// <summary>
        /// Joins the exception message, up to two levels of inner messages and both custom
        /// messages. It adds only the first inner exception's stack trace, not the outer
        /// exception's own.
        /// </summary>
        public void LogException(JALREMEXException ex)
        {
            StringBuilder logMsg = new StringBuilder();
            logMsg.Append("Exception Message -- " + ex.Message + " -- \n\n");
            if (ex.InnerException != null)
            {
                logMsg.Append("Exception Inner Message -- " + ex.InnerException.Message + " -- \n\n");
            }
            if (ex.InnerException != null && ex.InnerException.InnerException != null)
            {
                logMsg.Append("Exception inner Inner Message -- " + ex.InnerException.InnerException.Message + " -- \n\n");
            }
            logMsg.Append("Published Message -- " + ex.MessageToPublish + " -- \n\n");
            logMsg.Append("Extra Information -- " + ex.MessageToLog + " -- \n\n");
            if (ex.InnerException != null)
            {
                logMsg.Append("STACK TRACE -- \n\n" + ex.InnerException.StackTrace + " -- \n\n ");
            }

            Logger.LogMessage(logMsg.ToString());
        }

        public void PublishException(JALREMEXException ex, CultureInfo culture, JALREMEXExceptionPublisherType publisherType, object UIObj, ResourceManager resMgr)
        {
            // Kept in a field for GetDisplayMessage; each call replaces the manager stored by the
            // previous one.
            _uiResourceManager = resMgr;
            ex.MessageToPublish = GetDisplayMessage(ex.Code, culture);

            LogException(ex);
            Publisher publisher = new Publisher();
            publisher.Publish(ex, publisherType, UIObj);
        }

        private string GetDisplayMessage(JALREMEXExceptionCode exceptionCode, CultureInfo culture)
        {
            // The resource key is the enum member name, so renaming a member of JALREMEXExceptionCode
            // breaks its lookup.
            string resName = exceptionCode.ToString();
            // GetString returns null when no resource has this name, so MessageToPublish can end
            // up null.
            string message = _uiResourceManager.GetString(resName, culture);
            return message;
        }
    }
}
