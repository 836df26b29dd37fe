/*
 * Event payload with a display message and a JALREMEXExceptionCode. Publisher builds one for the
 * CUSTOM publisher type and passes it to RaiseExceptionEvent.
 */
using System;

namespace Selletor.CloudBackup.ExceptionBlock
{
    public class ExceptionEventArgs : EventArgs
    {
        private string message;
        private JALREMEXExceptionCode exCode;

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public JALREMEXExceptionCode ExceptionCode
        {
            get { return exCode; }
            set { exCode = value; }
        }

        /// <summary>
        /// Stores both arguments as given; a null message stays null.
        /// </summary>
        public ExceptionEventArgs(string msg, JALREMEXExceptionCode exceptionCode)
        {
            this.message = msg;
            this.exCode = exceptionCode;
        }
    }
}
