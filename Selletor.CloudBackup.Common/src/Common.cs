using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Selletor.CloudBackup.Common
{
    public class Common
    {
        /// <summary>
        /// Launches the given url in the default browser. 
        /// </summary>
        /// <param name="url">Url to be navigated.</param>
        /// <returns>True for success, false otherwise.</returns>
        public static bool LaunchBrowser(string url)
        {
            bool retVal = false;
            try
            {
                System.Diagnostics.Process.Start(url);
                retVal = true;
            }
            catch (Exception ex)
            {
                if (ex.GetType().ToString() != "System.ComponentModel.Win32Exception")
                {
                    try
                    {
                        System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("IExplore.exe", url);
                        System.Diagnostics.Process.Start(psi);
                        retVal = true;
                        psi = null;
                    }
                    catch (Exception) { }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns true if the event arguments passed satisfies a left mouse button clicked or if its of LinkLabelLinkClickedEventArgs type.
        /// </summary>
        /// <param name="e">Event arguments to be checked.</param>
        /// <returns></returns>
        public static bool RaiseEvent(EventArgs e)
        {
            bool retVal = false;
            switch (e.GetType().Name)
            {
                case "LinkLabelLinkClickedEventArgs":
                    if (((LinkLabelLinkClickedEventArgs)e).Button == MouseButtons.Left)
                    {
                        retVal = true;
                    }
                    break;

                case "MouseEventArgs":
                    if (((MouseEventArgs)e).Button == MouseButtons.Left)
                    {
                        retVal = true;
                    }
                    break;

                case "EventArgs":
                    if (e.GetType().Name == "MouseEventArgs")
                    {
                        if (((MouseEventArgs)e).Button == MouseButtons.Left)
                        {
                            retVal = true;
                        }
                    }
                    else
                        retVal = true;
                    break;
                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the date entered in the setting object.
        /// </summary>
        /// <param name="settingsObject">Object to return date from.</param>
        /// <param name="includeTime">Indicates whether time needs to be included or not.</param>
        /// <returns>Date from object.</returns>
        public static DateTime GetDateFromSettingsObject(Object settingsObject, bool includeTime)
        {
            DateTime dtTmp;
            try
            {
                dtTmp = DateTime.MinValue;

                if (settingsObject != null)
                {
                    if (settingsObject.GetType().Name == "DateTime")
                    {
                        if (!includeTime)
                        {
                            dtTmp = new DateTime(((DateTime)settingsObject).Year, ((DateTime)settingsObject).Month, ((DateTime)settingsObject).Day);
                        }
                        else
                        {
                            dtTmp = new DateTime(((DateTime)settingsObject).Year, ((DateTime)settingsObject).Month, ((DateTime)settingsObject).Day
                                                 , ((DateTime)settingsObject).Hour, ((DateTime)settingsObject).Minute, ((DateTime)settingsObject).Second);
                        }
                    }
                    return dtTmp;
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
            catch (Exception ex)
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Returns the date and time from the entered object. Currently handled setting objects of type string and datetime.
        /// </summary>
        /// <param name="settingsObject">Object to return date and time from.</param>
        /// <returns>Date and time from the entered object.</returns>
        public static DateTime GetDateFromSettingsObject(Object settingsObject)
        {
            try
            {
                if (settingsObject != null)
                {
                    DateTime dtTmp = DateTime.MinValue;
                    if (settingsObject.GetType().Name == "String")
                    {
                        if (string.IsNullOrEmpty(settingsObject.ToString()))
                        {
                            return DateTime.MinValue;
                        }
                        string[] values = settingsObject.ToString().Split('/');
                        if (values.Length == 3)
                        {
                            if (values[2].Contains(","))
                            {
                                values[2] = values[2].Remove(values[2].IndexOf(","));
                            }
                            if (values[2].Contains(" "))
                            {
                                values[2] = values[2].Remove(values[2].IndexOf(" "));
                            }

                            values[2] = values[2].Trim();
                            dtTmp = new DateTime(int.Parse(values[2]), int.Parse(values[0]), int.Parse(values[1]));

                        }
                    }
                    else if (settingsObject.GetType().Name == "DateTime")
                    {
                        dtTmp = new DateTime(((DateTime)settingsObject).Year, ((DateTime)settingsObject).Month, ((DateTime)settingsObject).Day);
                    }
                    return dtTmp;
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
            catch (Exception ex)
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Returns the date entered in the setting object.
        /// </summary>
        /// <param name="settingsObject">Object to return date from.</param>
        /// <param name="includeTime">Indicates whether time needs to be included or not.</param>
        /// <returns></returns>
        public static string GetDateFromSettingsObjectAsString(Object settingsObject, bool includeTime)
        {
            try
            {
                if (!includeTime)
                {
                    DateTime serviceTime = GetDateFromSettingsObject(settingsObject);
                    return serviceTime.ToString("M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    DateTime serviceTime = GetDateFromSettingsObject(settingsObject, includeTime);
                    return serviceTime.ToString("G", System.Globalization.CultureInfo.InvariantCulture);
                }

            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the date entered in the setting object as M/d/yyyy, without time.
        /// </summary>
        public static string GetDateFromSettingsObjectAsString(Object settingsObject)
        {
            return GetDateFromSettingsObjectAsString(settingsObject, false);
        }

        /// <summary>
        /// Does version comparison between given two versions
        /// </summary>
        /// <param name="appVersion">Current application version</param>
        /// <param name="versionToCompare">Version to compare</param>
        /// <returns>Returns zero, if both the version are equal
        /// Returns 1, if appversion is greater than version to compare
        /// Returns 2, if appversion is less than version to compare</returns>
        public static int CompareVersionWithAppVersion(string appVersion,string versionToCompare)
        {            
            Version appBuildVersion = new Version(appVersion);
            Version settingsBuildVersion = new Version(versionToCompare);

            if (appBuildVersion > settingsBuildVersion)
            {
                return 1;
            }
            else if (appBuildVersion < settingsBuildVersion)
            {
                return 2;
            }
            return 0;
        }
    }
}
