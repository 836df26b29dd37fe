/*
 * Holds static UI helpers shared across the app: a scale factor and DPI pair, localized error
 * message lookup with placeholder filling, byte counts turned into a number string plus unit, and
 * dates rendered as a localized month, day and year. The methods are independent of each other.
 * Error messages and month names come from the resource manager, and messages for drive-related
 * codes also read the current device's settings from HostController.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;
using Selletor.CloudBackup.Host;

namespace SelleTor.CloudCatcher
{
    public class Common
    {
        /// <summary>
        /// This value used to keep track of the current scale factor.
        /// </summary>
        public static float CurrentScaleFactor = 1.0f;
        /// <summary>
        /// 96 is the Windows baseline DPI at 100% scaling.
        /// </summary>
        public const float DefaultDPI = 96;  
     

        /// <summary>
        /// This function gets the Error Message  For the the Corresponding Error string.
        /// </summary>
        public static string GetErrorMessage(string errorCode,string serviceName)
        {
            TextInfo textInfo = CultureInfo.CurrentCulture.TextInfo;

            // Contains matches anywhere in the string, so both "25" and "250" map to the shared
            // key "Error_25x"; a null code throws here.
            if (errorCode.Contains("25"))
                    errorCode = "25x";

            string errorMessage = Properties.Resources.ResourceManager.GetString("Error_"+errorCode);

            // An unknown key falls back to the generic Error_500 text.
            if (string.IsNullOrEmpty(errorMessage))
                errorMessage = Properties.Resources.ResourceManager.GetString("Error_500");
            // Substring match again: "1500" and "126" both take this branch and fill {0} with the
            // drive name and {1} with the drive letter, while "25x" never does. The name is
            // lowercased first because ToTitleCase leaves all-caps words unchanged.
            if (errorCode.Contains("15")||errorCode.Contains("26"))
            {
                errorMessage = string.Format(errorMessage,
                    textInfo.ToTitleCase(HostController.Instance.CurrentDevice.GetSetting("device.driveName").ToString().ToLower()),
                    HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString());
            }
            else
            {
                // All other messages get the service name as {0}.
                errorMessage = string.Format(errorMessage, serviceName);
            }            
            return errorMessage;
        }

        
       
        
        /// <summary>
        /// This function is used to format a string with appropriate file size units eg 120 GB ,120 MB,. etc..
        /// </summary>
        /// <returns>Returns the Correct Quota as a formatted string.</returns>
        public static string DataSizeToShow(double numberOfBytes, int roundOffDigit, out string unit)
        {
            double mydouble = numberOfBytes;
            string formatteddouble = "0";
            unit = "B";
            // Thresholds are powers of 1024. For example, 1536 bytes gives 1.5 KB, shown as "1.5"
            // when roundOffDigit is 1 and "1.50" for any other value. Bytes use plain ToString,
            // and negative input also lands here. A NaN input fails every test and returns "0"
            // with unit "B".
            if (mydouble < (1 << 10))
            {
                formatteddouble = mydouble.ToString();
                unit = "B";
            }
            else if ((mydouble >= (1 << 10)) & (mydouble < (1 << 20)))
            {
                if (roundOffDigit == 1)
                    formatteddouble = (mydouble / (1 << 10)).ToString("#.0", CultureInfo.InvariantCulture);
                else
                    formatteddouble = (mydouble / (1 << 10)).ToString("#.00", CultureInfo.InvariantCulture);
                unit = "KB";
            }
            else if ((mydouble >= (1 << 20)) & (mydouble <(1 << 30)))
            {
                if (roundOffDigit == 1)
                    formatteddouble = (mydouble / (1 << 20)).ToString("#.0", CultureInfo.InvariantCulture);
                else
                    formatteddouble = (mydouble / (1 << 20)).ToString("#.00", CultureInfo.InvariantCulture);
                unit = "MB";
            }
            else if (mydouble >= (1 << 30))
            {
                if (roundOffDigit == 1)
                    formatteddouble = (mydouble / (1 << 30)).ToString("#.0", CultureInfo.InvariantCulture);
                else
                    formatteddouble = (mydouble / (1 << 30)).ToString("#.00", CultureInfo.InvariantCulture);
                unit = "GB";

            }
            return formatteddouble;
        }

        /// <summary>
        /// This method accepts the date in DateTime format and returns it as "month day, year"
        /// </summary>
        /// <param name="lastSuccessfulBackupDate">Date in DateTime Format</param>
        /// <returns>string in the required format</returns>
        public static string GetDateInJALREMEXFormat(DateTime lastSuccessfulBackupDate)
        {
            // MinValue stands for no date and yields an empty string.
            if (lastSuccessfulBackupDate == DateTime.MinValue)
                return string.Empty;

            StringBuilder CloudUxStringBuilder = new StringBuilder();
            string monthAbbreviation = lastSuccessfulBackupDate.ToString("MMM", CultureInfo.InvariantCulture);
            // The invariant abbreviation, e.g. "Mar", selects the localized month name under the
            // resource key "Mar_Text".
            string sLastBackupMonth = Properties.Resources.ResourceManager.GetString(monthAbbreviation+"_Text");
            CloudUxStringBuilder.Append(sLastBackupMonth);
            CloudUxStringBuilder.Append(" ");
            // Converting "dd" to a number drops the leading zero, so "05" is appended as 5.
            CloudUxStringBuilder.Append(Convert.ToInt16(lastSuccessfulBackupDate.ToString("dd", CultureInfo.InvariantCulture)));
            CloudUxStringBuilder.Append(", ");
            CloudUxStringBuilder.Append(lastSuccessfulBackupDate.ToString("yyyy", CultureInfo.InvariantCulture));

            return CloudUxStringBuilder.ToString();
        }
       
    }
}
