/*
 * Exception carrying a code and separate log and GUI messages besides the base message; the
 * constructor sets none of these, so callers assign them through the properties after creating it.
 */
using System;


namespace Selletor.CloudBackup.ExceptionBlock
{
    public class JALREMEXException : Exception
    {
        private JALREMEXExceptionCode code;//the exception's code.
        private string messageToLog;//Exception class message.
        private string messageToPublish;//Exception message to the GUI.


		/// <summary>
		/// Only message and innerException reach the base class.
		/// </summary>
		public JALREMEXException(string message, Exception innerException) : base(message, innerException)
		{
		}

		

        public string MessageToPublish
        {
            get { return messageToPublish; }
            set { messageToPublish = value; }
        }

        public string MessageToLog
        {
            get { return messageToLog; }
            set { messageToLog = value; }
        }

        public JALREMEXExceptionCode Code
        {
            get { return code; }
            set { code = value; }
        }



    }
}
