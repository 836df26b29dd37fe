using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// Class for Top Pane
    /// </summary>
    public class TopPane:JALREMEXControlBase 
    {
        /// <summary>
        /// Default DPI
        /// </summary>
        private const float defaultDPI = 96.0f;
        /// <summary>
        /// BackupStatus Keyvalue
        /// </summary>
        private KeyValuePair<Selletor.CloudBackup.Common.BackupStatus, Dictionary<string, string>> backupStatusData;
        private ToolTip toolTip = new ToolTip();
        private bool showToolTip;
        private Selletor.CloudBackup.Common.BackupStatus status;
        private bool isBackupInProgress;
        /// <summary>
        /// Holds required designer variables
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Panel for No Device connected
        /// </summary>
        private System.Windows.Forms.Panel pnlNoDeviceConnectedMsg;
        /// <summary>
        /// Label for No Device Connected
        /// </summary>
        private System.Windows.Forms.Label lblNoDeviceConnected;
        /// <summary>
        /// Image Button for Settings.
        /// </summary>
        private Selletor.CloudBackup.Common.ImageButton btnSettings;
        /// <summary>
        /// Label for settings.
        /// </summary>
        private System.Windows.Forms.Label lblSettings;
        /// <summary>
        /// Label for Device Name and path
        /// </summary>
        private System.Windows.Forms.Label lblDeviceNameAndPath;
        /// <summary>
        /// Close button for the control
        /// </summary>
        private System.Windows.Forms.PictureBox picBoxClose;
        /// <summary>
        /// The back ground image for the control.
        /// </summary>
        private System.Windows.Forms.PictureBox pictBoxBackGround;
        /// <summary>
        /// Right panel of the control
        /// </summary>
        private System.Windows.Forms.Panel pnlRight;
        /// <summary>
        /// Image Button for Help 
        /// </summary>
        private Selletor.CloudBackup.Common.ImageButton btnHelp;
        /// <summary>
        /// Label for Help
        /// </summary>
        private System.Windows.Forms.Label lblHelp;
        /// <summary>
        /// Image button for About
        /// </summary>
        private Selletor.CloudBackup.Common.ImageButton btnAbout;
        /// <summary>
        /// Label for about 
        /// </summary>
        private System.Windows.Forms.Label lblAbout;
        /// <summary>
        /// Picture box for restore 
        /// </summary>
        private System.Windows.Forms.PictureBox picBoxRestore;
        /// <summary>
        /// Picture box for minimize.
        /// </summary>
        private System.Windows.Forms.PictureBox picBoxMinimize;
        /// <summary>
        /// Picture box for Icon Backup
        /// </summary>
        private System.Windows.Forms.PictureBox iconBackup;
        /// <summary>
        /// Label for last successful back up date
        /// </summary>
        private System.Windows.Forms.Label lblLastSuccessfulBackupDate;
        /// <summary>
        /// Picture box for device icon.
        /// </summary>
        private System.Windows.Forms.PictureBox iconDeviceImage;
        /// <summary>
        /// Label for details
        /// </summary>
        private System.Windows.Forms.Label lblDetails;
        /// <summary>
        /// Label for back up status information
        /// </summary>
        private System.Windows.Forms.Label lblBackupStatusInfo;
        /// <summary>
        /// Image button for "Backup now" Button
        /// </summary>
        private Selletor.CloudBackup.Common.ImageButton imgBtnBackupNow;
        /// <summary>
        /// Panel for Header
        /// </summary>
        private System.Windows.Forms.Panel pnlHeader;
        private float currentScaleFactor = 1.0f;
        /// <summary>
        /// Constructor for Top Pane
        /// </summary>
        public TopPane()
        {
            InitializeComponent();
            SetCaptions();

            //For High DPI Aware
            SetFontFactorDPIChange(Common.CurrentScaleFactor);
          
        }

        /// <summary>
        /// Method to set the Backup status for the control.
        /// </summary>
        /// <param name="backupStatusData">Backup Status Key Value Pair</param>
        /// <param name="isBackupInProgress">Boolean variable isBackupInProgress is true if "Backupnow" button is clicked; false otherwise</param>
        /// <param name="forBackupUpdates">True when only the backup progress details are updated</param>
        public void SetBackupStatus(KeyValuePair<Selletor.CloudBackup.Common.BackupStatus, Dictionary<string, string>> backupStatusData, bool isBackupInProgress, bool forBackupUpdates)
        {
            this.backupStatusData = backupStatusData;
            this.status = backupStatusData.Key;
            this.isBackupInProgress = isBackupInProgress;
            this.SetControlUI(forBackupUpdates);           
        }

        /// <summary>
        /// Method to enable "Backupnow" Button.
        /// </summary>
        /// <param name="IsEnabled">Backup now button is enabled if this parameter is true; disabled otherwise</param>
        public void EnableStartBackupButton(bool IsEnabled)
        {
            this.imgBtnBackupNow.Enabled = IsEnabled;
        }

        /// <summary>
        /// Method to stop all animations
        /// </summary>
        public void StopAllAnimations()
        {
        }

        /// <summary>
        /// Method to refresh the scheduled backup information while no backup is done yet.
        /// </summary>
        public void UpdateScheduledInformation()
        {
            if (this.lblBackupStatusInfo.Text.Contains(Properties.Resources.TopPane_NotYetBackedUpStateText) || this.lblBackupStatusInfo.Text.Contains(Properties.Resources.TopPane_StatusInfo_NotBackedupYet_Text))
            {
                if (this.lblBackupStatusInfo.Visible)
                {
                    UpdateTopPaneBackupStatusInfo();
                }
            }
        }

        /// <summary>
        /// FontFactorDPIChange
        /// </summary>
        /// <param name="currentScaleFactor">ScaleFactor to set</param>
        void SetFontFactorDPIChange(float currentScaleFactor) 
        {                       
            this.btnAbout.Font = new System.Drawing.Font(this.btnAbout.Font.Name, this.btnAbout.Font.Size * (currentScaleFactor), GraphicsUnit.Point);          
            this.btnHelp.Font = new System.Drawing.Font(this.btnHelp.Font.Name, this.btnHelp.Font.Size * (currentScaleFactor), GraphicsUnit.Point);
            this.btnSettings.Font = new System.Drawing.Font(this.btnSettings.Font.Name, this.btnSettings.Font.Size * (currentScaleFactor), GraphicsUnit.Point);

            this.lblAbout.Font = new System.Drawing.Font(this.lblAbout.Font.Name, this.lblAbout.Font.Size * (currentScaleFactor), GraphicsUnit.Point);
            this.lblHelp.Font = new System.Drawing.Font(this.lblHelp.Font.Name, this.lblHelp.Font.Size * (currentScaleFactor), GraphicsUnit.Point);
            this.lblSettings.Font = new System.Drawing.Font(this.lblSettings.Font.Name, this.lblSettings.Font.Size * (currentScaleFactor), GraphicsUnit.Point);
                        
            this.imgBtnBackupNow.Font = new System.Drawing.Font(this.imgBtnBackupNow.Font.Name, this.imgBtnBackupNow.Font.Size * (currentScaleFactor), this.imgBtnBackupNow.Font.Style);
            this.lblBackupStatusInfo.Font = new System.Drawing.Font(this.lblBackupStatusInfo.Font.Name, this.lblBackupStatusInfo.Font.Size * (currentScaleFactor), GraphicsUnit.Point);
            this.lblLastSuccessfulBackupDate.Font = new System.Drawing.Font(this.lblLastSuccessfulBackupDate.Font.Name, this.lblLastSuccessfulBackupDate.Font.Size * (currentScaleFactor), GraphicsUnit.Point);            
            this.lblDetails.Font = new System.Drawing.Font(this.lblDetails.Font.Name, this.lblDetails.Font.Size * (currentScaleFactor), GraphicsUnit.Point);
            this.lblDeviceNameAndPath.Font = new System.Drawing.Font(this.lblDeviceNameAndPath.Font.Name, this.lblDeviceNameAndPath.Font.Size * (currentScaleFactor), GraphicsUnit.Point);
            this.lblNoDeviceConnected.Font = new System.Drawing.Font(this.lblNoDeviceConnected.Font.Name, this.lblNoDeviceConnected.Font.Size * (currentScaleFactor), this.lblNoDeviceConnected.Font.Style);
        }          

        /// <summary>
        /// Method to set all captions.
        /// </summary>
        private void SetCaptions()
        {
            this.lblSettings.Text = Properties.Resources.TopPane_SettingsText;
            this.lblAbout.Text = Properties.Resources.TopPane_AboutText;
            this.lblHelp.Text = Properties.Resources.TopPane_HelpText;
            //Setting the Mouse Over images of Setings button.
            this.btnSettings.HoverImage = Properties.Resources.TopPane_SettingsButton_M;
            this.btnSettings.NormalImage = Properties.Resources.TopPane_SettingsButton;
            
            //Setting the About button images.
            this.btnAbout.HoverImage = Properties.Resources.TopPane_AboutButton_M;
            this.btnAbout.NormalImage = Properties.Resources.TopPane_AboutButton;
            
            //Setting the help button images
            this.btnHelp.HoverImage = Properties.Resources.TopPane_HelpButton_M;
            this.btnHelp.NormalImage = Properties.Resources.TopPane_HelpButton;

            this.imgBtnBackupNow.Padding = 5;
        }       

        /// <summary>
        /// Method to set the UI controls.
        /// </summary>
        /// <param name="forbackupPrgUpdate">Boolean parameter to determine whether the method is called due to backup progress or otherwise;
        /// true when backup progress updates the UI
        /// false otherwise</param>
        private void SetControlUI(bool forbackupPrgUpdate)
        {
            TextInfo textinfo = CultureInfo.CurrentCulture.TextInfo;

            if (forbackupPrgUpdate == true) 
            {
                lblDetails.Visible = true;

                //Convert the size to a number.
                double sizenum = double.Parse(backupStatusData.Value["SIZE"]);
                string sizesuffix = string.Empty;
                string datasizeText = Common.DataSizeToShow(sizenum, 1, out sizesuffix);
                lblDetails.Text = string.Format(Properties.Resources.TopPane_StatusInfo_OnGoing_Details, datasizeText, sizesuffix, backupStatusData.Value["NOF"]);
                lblDetails.Refresh();
                return;
            }
            
            this.showToolTip = false;            
            this.pnlNoDeviceConnectedMsg.Visible = false;

            SetControlVisibility(true);

            this.iconDeviceImage.SuspendLayout();
            this.lblDeviceNameAndPath.SuspendLayout();
            this.lblBackupStatusInfo.SuspendLayout();

            switch(this.backupStatusData.Key)
            {
                case Selletor.CloudBackup.Common.BackupStatus.SUCCESS:
                case Selletor.CloudBackup.Common.BackupStatus.Success:
                    this.StopAllAnimations();
                    this.iconBackup.Image = Properties.Resources.TopPane_BackupSuccessIcon;
                    this.iconBackup.Visible = true;

                    if (this.isBackupInProgress)
                    {
                        this.imgBtnBackupNow.Enabled = false;
                    }
                    else
                    {
                        Selletor.CloudBackup.Common.DomainModel.ServiceSettings srvStngs = Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice.ServiceSettings.Find(servSet => servSet.GetSetting("service.enabled").ToString() == "true");
                        if (srvStngs != null)
                            EnableStartBackupButton(true);
                        else
                            EnableStartBackupButton(false);
                    }
                    imgBtnBackupNow.NormalImage = Properties.Resources.TopPane_BackupNowButton_Success_Normal;
                    imgBtnBackupNow.HoverImage = Properties.Resources.TopPane_BackupNowButton_Success_MouseHover;
                    this.imgBtnBackupNow.Text = Properties.Resources.TopPane_BackupNowButton_BackupNow_Text;
                    this.imgBtnBackupNow.Tag = "BackupNow";
                    
                    DateTime lastBackupDate = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(this.backupStatusData.Value["LASTSUCCESSFULBACKUPDATE"]);
                    string lastBackupDateWithFormat = Common.GetDateInJALREMEXFormat(lastBackupDate);
                    this.lblLastSuccessfulBackupDate.Text = string.Format(Properties.Resources.TopPane_LastSuccessfulBackupDate, lastBackupDateWithFormat);
                    this.lblBackupStatusInfo.Text = Properties.Resources.TopPane_StatusInfo_Success_Text;

                    this.iconDeviceImage.Visible = true;
                    this.iconDeviceImage.Location = new System.Drawing.Point(this.lblBackupStatusInfo.Location.X + this.lblBackupStatusInfo.Width + 10, this.lblBackupStatusInfo.Location.Y - 5);
                    this.lblDeviceNameAndPath.Visible = true;
                    this.lblDeviceNameAndPath.Text = string.Format(Properties.Resources.TopPane_StatusInfo_DeviceInfo_Text,
                       textinfo.ToTitleCase(backupStatusData.Value["DEVICENAME"].ToLower()), backupStatusData.Value["DRIVELETTER"]);
                    this.lblDeviceNameAndPath.Location = new System.Drawing.Point(this.iconDeviceImage.Location.X + this.iconDeviceImage.Width + 5, this.iconDeviceImage.Location.Y + 5);
                    this.lblDetails.Visible = false;
                    break;
                case Selletor.CloudBackup.Common.BackupStatus.FAILURE:
                case Selletor.CloudBackup.Common.BackupStatus.Error:
                    this.StopAllAnimations();
                    this.iconBackup.Image = Properties.Resources.TopPane_BackupFailureIcon;
                    this.iconBackup.Visible = true;
                    if (this.isBackupInProgress)
                    {
                        this.imgBtnBackupNow.Enabled = false;
                    }
                    else
                    {
                        Selletor.CloudBackup.Common.DomainModel.ServiceSettings srvStngs = Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice.ServiceSettings.Find(servSet => servSet.GetSetting("service.enabled").ToString() == "true");
                        if (srvStngs != null)
                            EnableStartBackupButton(true);
                        else
                            EnableStartBackupButton(false);
                    }
                    imgBtnBackupNow.NormalImage = Properties.Resources.TopPane_BackupNowButton_Failure;
                    imgBtnBackupNow.HoverImage = Properties.Resources.TopPane_BackupNowButton_Failure_MouseOver;
                    this.imgBtnBackupNow.Text = Properties.Resources.TopPane_BackupNowButton_BackupNow_Text; 
                   
                    DateTime lastSuccessFulBackupDate = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(this.backupStatusData.Value["LASTSUCCESSFULBACKUPDATE"]);
                    string strsuccessfulBackupDate = Common.GetDateInJALREMEXFormat(lastSuccessFulBackupDate);
                    this.lblLastSuccessfulBackupDate.Text = string.Format(Properties.Resources.TopPane_LastSuccessfulBackupDate, strsuccessfulBackupDate);
                    this.imgBtnBackupNow.Tag = "BackupNow"; //For retry try as we are changing the top left button text to retry so for processing need to know current action.
                    this.lblBackupStatusInfo.Text = Properties.Resources.TopPane_StatusInfo_Failure_Text;
                    this.iconDeviceImage.Visible = true;
                    this.iconDeviceImage.Location = new System.Drawing.Point(this.lblBackupStatusInfo.Location.X + this.lblBackupStatusInfo.Width + 10, this.lblBackupStatusInfo.Location.Y - 5);
                    string deviceName = textinfo.ToTitleCase(backupStatusData.Value["DEVICENAME"].ToLower());
                    this.lblDeviceNameAndPath.Text = string.Format(Properties.Resources.TopPane_StatusInfo_DeviceInfo_Text, deviceName, backupStatusData.Value["DRIVELETTER"]);
                    this.lblDeviceNameAndPath.Visible = true;
                    this.lblDeviceNameAndPath.Location = new System.Drawing.Point(this.iconDeviceImage.Location.X + this.iconDeviceImage.Width + 5, this.iconDeviceImage.Location.Y + 5);
                    this.lblDetails.Visible = true;
                    var textWidth = GetTextLength(backupStatusData.Value["ERROR"], lblDetails); //hardcoded width 
                    if (textWidth > 280)
                    {
                        string errorMessage = backupStatusData.Value["ERROR"];
                        while (GetTextLength(errorMessage, lblDetails) > 277) //hard code length 
                        {
                            errorMessage = errorMessage.Remove(errorMessage.Length - 1);
                        }
                        this.lblDetails.Text = errorMessage + "...";
                        this.showToolTip = true;


                    }
                    else
                    {
                        this.lblDetails.Text = backupStatusData.Value["ERROR"];
                    }
                    break;
                case Selletor.CloudBackup.Common.BackupStatus.NOT_YET_DONE:
                case Selletor.CloudBackup.Common.BackupStatus.NotYetRun:
                case Selletor.CloudBackup.Common.BackupStatus.NewService:
                case Selletor.CloudBackup.Common.BackupStatus.NoServicesConfigured:
                    this.StopAllAnimations();
                    this.iconBackup.Image = Properties.Resources.TopPane_BackupNotYetDoneIcon;
                    this.iconBackup.Image = Properties.Resources.TopPane_BackupNotYetDoneIcon;
                    if (this.isBackupInProgress)
                    {
                        imgBtnBackupNow.Enabled = false;
                    }
                    else
                    {
                        Selletor.CloudBackup.Common.DomainModel.ServiceSettings srvStngs = Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice.ServiceSettings.Find(servSet => servSet.GetSetting("service.enabled").ToString() == "true");
                        if (srvStngs != null)
                            EnableStartBackupButton(true);
                        else
                            EnableStartBackupButton(false);
                    }
                    imgBtnBackupNow.NormalImage = Properties.Resources.TopPane_BackupNowButton_Success_Normal;
                    imgBtnBackupNow.HoverImage = Properties.Resources.TopPane_BackupNowButton_Success_MouseHover;
                    this.imgBtnBackupNow.Text = Properties.Resources.TopPane_BackupNowButton_BackupNow_Text; //For retry try as we are changing the top left button text to retry so for processing need to know current action.
                    this.imgBtnBackupNow.Tag = "BackupNow";
                    this.lblLastSuccessfulBackupDate.Text = string.Empty;

                    UpdateTopPaneBackupStatusInfo();

                    this.iconDeviceImage.Visible = false;
                    this.lblDeviceNameAndPath.Visible = false;
                    this.lblDetails.Visible = false;
                    break;
                case Selletor.CloudBackup.Common.BackupStatus.BACKUP_IN_PROGRESS:
                case Selletor.CloudBackup.Common.BackupStatus.InProgress:
                    this.StopAllAnimations();
                    this.iconBackup.Image = Properties.Resources.TopPane_DownloadProgressIcon_gif;
                    this.iconBackup.Visible = true;
                    imgBtnBackupNow.NormalImage = Properties.Resources.TopPane_BackupNowButton_InProgress;
                    imgBtnBackupNow.HoverImage = Properties.Resources.TopPane_BackupNowButton_InProgress_MouseOver;
                    this.imgBtnBackupNow.Text = Properties.Resources.TopPane_BackupNowButton_StopBackup_Text; //For retry try as we are changing the top left button text to retry so for processing need to know current action.
                    this.imgBtnBackupNow.Tag = "StopBackup";

                    DateTime backupDatetime = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(this.backupStatusData.Value["LASTSUCCESSFULBACKUPDATE"]);
                    string backupDateWithFormat = Common.GetDateInJALREMEXFormat(backupDatetime);
                    this.lblLastSuccessfulBackupDate.Text = string.Format(Properties.Resources.TopPane_LastSuccessfulBackupDate, backupDateWithFormat);
                    this.lblBackupStatusInfo.Text = Properties.Resources.TopPane_StatusInfo_Ongoing_Text;
                    this.iconDeviceImage.Visible = true;
                    this.iconDeviceImage.Location = new System.Drawing.Point(this.lblBackupStatusInfo.Location.X + this.lblBackupStatusInfo.Width + 10, this.lblBackupStatusInfo.Location.Y - 5);
                    this.lblDeviceNameAndPath.Location = new System.Drawing.Point(this.iconDeviceImage.Location.X + this.iconDeviceImage.Width + 5, this.iconDeviceImage.Location.Y + 5);
                    this.lblDeviceNameAndPath.Text = string.Format(Properties.Resources.TopPane_StatusInfo_DeviceInfo_Text,
                       textinfo.ToTitleCase(backupStatusData.Value["DEVICENAME"].ToLower()), backupStatusData.Value["DRIVELETTER"]);
                    this.lblDeviceNameAndPath.Visible = true;
                    this.lblDetails.Visible = true;

                    //Convert the size to a number.
                    long sizenum = long.Parse(backupStatusData.Value["SIZE"]);
                    string sizesuffix = string.Empty;
                    string datasizeText = Common.DataSizeToShow(sizenum, 1, out sizesuffix);
                    this.lblDetails.Text = "";
                    this.lblDetails.Refresh();
                    this.lblDetails.Text = string.Format(Properties.Resources.TopPane_StatusInfo_OnGoing_Details, datasizeText, sizesuffix, backupStatusData.Value["NOF"]);
                    this.lblDetails.Refresh();
                    break;
                case Selletor.CloudBackup.Common.BackupStatus.PAUSED:
                case Selletor.CloudBackup.Common.BackupStatus.Waiting:
                    this.StopAllAnimations();
                    this.iconBackup.Image = Properties.Resources.TopPane_BackupWaitIcon;
                    this.iconBackup.Visible = true;
                    this.imgBtnBackupNow.NormalImage = Properties.Resources.TopPane_BackupNowButton_InProgress;
                    this.imgBtnBackupNow.HoverImage = Properties.Resources.TopPane_BackupNowButton_InProgress_MouseOver;
                    this.imgBtnBackupNow.Text = Properties.Resources.TopPane_BackupNowButton_StopBackup_Text; 
                    this.iconDeviceImage.Visible = false;
                    this.lblDetails.Visible = false;
                    this.lblDeviceNameAndPath.Visible = false;
                    this.imgBtnBackupNow.Tag = "StopBackup"; //For retry try as we are changing the top left button text to retry so for processing need to know current action.
                    DateTime lastdatetimebackup = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(this.backupStatusData.Value["LASTSUCCESSFULBACKUPDATE"]);
                    string datewithFormat = Common.GetDateInJALREMEXFormat(lastdatetimebackup);
                    this.lblLastSuccessfulBackupDate.Text = string.Format(Properties.Resources.TopPane_LastSuccessfulBackupDate, datewithFormat);
                    if (this.backupStatusData.Value["BACKUPPAUSEDREASON"] == "NETWORK_POLITNESS")
                    {
                        this.lblBackupStatusInfo.Text = Properties.Resources.TopPane_StatusInfo_Waiting_Polite_Text;
                    }
                    else
                    {
                        this.lblBackupStatusInfo.Text = Properties.Resources.TopPane_StatusInfo_Waiting_ServiceLimitations_Text;
                    }
                    break;
            }
            this.lblBackupStatusInfo.ResumeLayout();
            this.iconDeviceImage.ResumeLayout();
            this.lblDeviceNameAndPath.ResumeLayout();

            if (this.backupStatusData.Value.ContainsKey("LASTSUCCESSFULBACKUPDATE")) {
                var backupDate = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(this.backupStatusData.Value["LASTSUCCESSFULBACKUPDATE"]);
                if (backupDate == DateTime.MinValue)
                {
                    this.lblLastSuccessfulBackupDate.Visible = false;
                }
                else
                {
                    this.lblLastSuccessfulBackupDate.Visible = true;
                }
            }

        }
        private int GetTextLength(string str, Control ctrl)
        {
            return TextRenderer.MeasureText(str, ctrl.Font).Width;
        }

        private void UpdateTopPaneBackupStatusInfo()
        {
            string schedule = Selletor.CloudBackup.Host.HostController.Instance.AppSettings.GetSetting("backup.backupFrequency").ToString();

            if (schedule != null && schedule != "")
            {
                string weekday = Selletor.CloudBackup.Host.HostController.Instance.AppSettings.GetSetting("backup.weeklyBackupDay").ToString();
                string timeOfDay = Selletor.CloudBackup.Host.HostController.Instance.AppSettings.GetSetting("backup.dayTime").ToString();

                if (timeOfDay != string.Empty || timeOfDay != "")
                {
                    DateTime time = Convert.ToDateTime(timeOfDay);
                    timeOfDay = time.ToLongTimeString();
                }

                DateTime backUptime = DateTime.Today;
                if (schedule.ToUpper() == "DAY")
                {
                    if (timeOfDay != null)
                    {
                        if (DateTime.Now.TimeOfDay > Convert.ToDateTime(timeOfDay).TimeOfDay)
                            backUptime = DateTime.Today.AddDays(1);
                        else
                            backUptime = DateTime.Today;
                    }
                }
                else if (schedule.ToUpper() == "WEEK")
                {

                    DayOfWeek weeklyDay;
                    if (weekday.ToUpper() == "MONDAY")
                        weeklyDay = DayOfWeek.Monday;
                    else if (weekday.ToUpper() == "TUESDAY")
                        weeklyDay = DayOfWeek.Tuesday;
                    else if (weekday.ToUpper() == "WEDNESDAY")
                        weeklyDay = DayOfWeek.Wednesday;
                    else if (weekday.ToUpper() == "THURSDAY")
                        weeklyDay = DayOfWeek.Thursday;
                    else if (weekday.ToUpper() == "FRIDAY")
                        weeklyDay = DayOfWeek.Friday;
                    else if (weekday.ToUpper() == "SATURDAY")
                        weeklyDay = DayOfWeek.Saturday;
                    else
                        weeklyDay = DayOfWeek.Sunday;

                    if (DateTime.Now.DayOfWeek == weeklyDay && DateTime.Now.TimeOfDay > Convert.ToDateTime(timeOfDay).TimeOfDay)
                        backUptime = DateTime.Now.AddDays(7);
                    else if (DateTime.Now.DayOfWeek > weeklyDay)
                        backUptime = DateTime.Today.AddDays(7 + (int)weeklyDay - (int)DateTime.Now.DayOfWeek);
                    else
                        backUptime = DateTime.Today.AddDays((int)weeklyDay - (int)DateTime.Now.DayOfWeek);

                }
                else if (schedule.ToUpper() == "MONTH")
                {
                    weekday = weekday.Substring(0, weekday.Length - 2);
                    int month = 1;
                    int year = DateTime.Now.Year;


                    if (DateTime.Now.Month == 12)
                    {
                        month = 1;
                        year = DateTime.Now.Year + 1;
                    }
                    else
                    {
                        month = DateTime.Now.Month + 1;
                    }

                    if (DateTime.Now.Day > Convert.ToInt16(weekday))
                    {
                        backUptime = new DateTime(year, month, Math.Min(Convert.ToInt16(weekday), DateTime.DaysInMonth(year, month)));
                    }
                    else if (DateTime.Now.Day == Convert.ToInt16(weekday) && DateTime.Now.TimeOfDay > Convert.ToDateTime(timeOfDay).TimeOfDay)
                    {

                        backUptime = new DateTime(year, month, Math.Min(Convert.ToInt16(weekday), DateTime.DaysInMonth(year, month)));
                    }

                    else
                    {

                        backUptime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, Math.Min(Convert.ToInt16(weekday), DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)));
                    }


                }

                string str = Properties.Resources.TopPane_StatusInfo_NotBackedupYet_Text + " " + Common.GetDateInJALREMEXFormat(backUptime) + " " + Properties.Resources.BackupSettings_lblAt_Text + " " + Convert.ToDateTime(timeOfDay).ToString("hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                str = str.Replace("AM", Properties.Resources.AM_Text);
                str = str.Replace("PM", Properties.Resources.PM_Text);
                this.lblBackupStatusInfo.Text = str;
            }
            else
            {
                this.lblBackupStatusInfo.Text = Properties.Resources.TopPane_NotYetBackedUpStateText;
            }


        }

        /// <summary>
        /// Method to handle the control button clicks.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void Button_Click(object sender, EventArgs e)
        {
            bool forMouseClickEvent = false;

            if (e.GetType().Name == "MouseEventArgs")
            {
                if (((MouseEventArgs)e).Button == MouseButtons.Left)
                {
                    forMouseClickEvent = true;
                }
            }
            else
            {
                forMouseClickEvent = true;
            }

            if (forMouseClickEvent == true)
            {
                Control thisControl = (Control)sender;
                ControlButtonsClickEventHandler thisParam = new ControlButtonsClickEventHandler();
                thisParam.Action = thisControl.Tag.ToString();
                base.OnControlButtonClick(sender, thisParam);
            }
        }

        private void lblDetails_MouseHover(object sender, System.EventArgs e)
        {
            if (this.showToolTip && this.backupStatusData.Key != Selletor.CloudBackup.Common.BackupStatus.BACKUP_IN_PROGRESS)
            {
                this.toolTip.Show(this.backupStatusData.Value["ERROR"], lblDetails);
            }
            else
            {
                this.toolTip.Hide(lblDetails);
            }
        }

        /// <summary>
        /// Method to set the No device connected info.
        /// </summary>
        internal void SetNoDeviceConnectedInfo()
        {
            try
            {
                //Setting the text
                this.lblNoDeviceConnected.Text = Properties.Resources.TopPane_NoDeviceConnectedMsg;

                SetControlVisibility(false);

                pnlNoDeviceConnectedMsg.Visible = true;
                pnlNoDeviceConnectedMsg.BringToFront();
            }
            catch (Exception err)
            {
                Selletor.CloudBackup.ExceptionBlock.Logger.LogMessage("Error in top pane no device connected info setter :" + err.Message);
            }
        }

        /// <summary>
        /// Method to set the visibility of the controls.
        /// </summary>
        /// <param name="isVisible">Boolean value determining visibility. </param>
        private void SetControlVisibility(bool isVisible)
        {
            //For status information control.
            this.imgBtnBackupNow.Visible = isVisible;
            this.lblBackupStatusInfo.Visible = isVisible;
            this.lblDeviceNameAndPath.Visible = isVisible;
            this.iconBackup.Visible = isVisible;
            this.lblDetails.Visible = isVisible;
            this.iconDeviceImage.Visible = isVisible;
            this.lblLastSuccessfulBackupDate.Visible = isVisible;

            if (Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice != null)
            {
                Selletor.CloudBackup.Common.DomainModel.ServiceSettings srvStngs = Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice.ServiceSettings.Find(servSet => servSet.GetSetting("service.enabled").ToString() == "true");
                if (srvStngs != null)
                    EnableStartBackupButton(true);
                else
                    EnableStartBackupButton(false);
            }
            else
            {
                EnableStartBackupButton(isVisible);
            }
        }

        /// <summary>
        /// Method to wire the mouse leave citeria on the control.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void HandleControlMouseLeave(object sender, EventArgs e)
        {
            PictureBox thisControl = (PictureBox)sender;

            if (thisControl.Tag.ToString().ToLower() == "minimize")
            {
                thisControl.BackgroundImage = Properties.Resources.TopPane_MinimizeButton;
            }
            else if (thisControl.Tag.ToString().ToLower() == "maximize")
            {
                thisControl.BackgroundImage = Properties.Resources.TopPane_MaximizeButton;
            }
            else if (thisControl.Tag.ToString().ToLower() == "close")
            {
                thisControl.BackgroundImage = Properties.Resources.TopPane_CloseButton;
            }

            return;
        }

        /// <summary>
        /// Method to wire mouse over event on the control.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void HandleControlMouseOver(object sender, EventArgs e)
        {
            PictureBox thisControl = (PictureBox)sender;

            if (thisControl.Tag.ToString().ToLower() == "minimize")
            {
                thisControl.BackgroundImage = Properties.Resources.TopPane_MinimizeButton_M;
            }
            else if (thisControl.Tag.ToString().ToLower() == "maximize")
            {
                thisControl.BackgroundImage = Properties.Resources.TopPane_MaximizeButton_M;
            }
            else if (thisControl.Tag.ToString().ToLower() == "close")
            {
                thisControl.BackgroundImage = Properties.Resources.TopPane_CloseButton_M;
            }
            return;
        }

        /// <summary>
        /// Method to handle the help button click.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            if (e.GetType().Name == "MouseEventArgs" && ((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                this.LaunchBrowser(Selletor.CloudBackup.Host.HostController.Instance.AppSettings.GetSetting("app.selletorWebURL").ToString());
            }

            return;
        }

        /// <summary>
        /// To launch the web browser.
        /// </summary>
        /// <param name="url">Url to open</param>
        /// <returns>boolean</returns>
        private bool LaunchBrowser(string url)
        {
            var result = false;
            try
            {
                Process.Start(url);
            }
            catch (Exception exception)
            {
                if (exception.GetType().ToString() != "System.ComponentModel.Win32Exception")
                {
                    try
                    {
                        var ps = new ProcessStartInfo("IExplore.exe", url);
                        Process.Start(ps);
                        ps = null;
                    }
                    catch (Exception ex)
                    {
                        if (MessageBox.Show("Unable to launch web browser: " + ex.Message + "\nPlease launch web browser and press OK") == DialogResult.OK)
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Method for event when Mouse Enters the Settings Label.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void lblSettings_MouseEnter(object sender, EventArgs e)
        {
            // We are not using btnSettings_Click as to when mouse is hovered state will change but action will perform
            // when user clicks the button
            this.btnSettings.Image = SelleTor.CloudCatcher.Properties.Resources.TopPane_SettingsButton_M;
        }

        /// <summary>
        /// Method for event when Mouse leaves the Settings Label.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void lblSettings_MouseLeave(object sender, EventArgs e)
        {
            this.btnSettings.Image = SelleTor.CloudCatcher.Properties.Resources.TopPane_SettingsButton;
        }

        /// <summary>
        /// Method for event when Mouse Enters the About Label.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void lblAbout_MouseEnter(object sender, EventArgs e)
        {
            // We are not using btnAbout_Click as to when mouse is hovered state will change but action will perform
            // when user clicks the button
            this.btnAbout.Image = SelleTor.CloudCatcher.Properties.Resources.TopPane_AboutButton_M;
        }

        /// <summary>
        /// Method for event when Mouse leaves the About Label.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void lblAbout_MouseLeave(object sender, EventArgs e)
        {
            this.btnAbout.Image = SelleTor.CloudCatcher.Properties.Resources.TopPane_AboutButton;
        }

        /// <summary>
        /// Method for event when Mouse Enters the Help Label.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void lblHelp_MouseEnter(object sender, EventArgs e)
        {
            // We are not using btnHelp_Click as to when mouse is hovered state will change but action will perform
            // when user clicks the button
            this.btnHelp.Image = SelleTor.CloudCatcher.Properties.Resources.TopPane_HelpButton_M;
        }

        /// <summary>
        /// Method for event when Mouse leaves the Help Label.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void lblHelp_MouseLeave(object sender, EventArgs e)
        {
            this.btnHelp.Image = SelleTor.CloudCatcher.Properties.Resources.TopPane_HelpButton;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlNoDeviceConnectedMsg = new System.Windows.Forms.Panel();
            this.lblNoDeviceConnected = new System.Windows.Forms.Label();
            this.btnSettings = new Selletor.CloudBackup.Common.ImageButton();
            this.lblSettings = new System.Windows.Forms.Label();
            this.lblDeviceNameAndPath = new System.Windows.Forms.Label();
            this.picBoxClose = new System.Windows.Forms.PictureBox();
            this.pictBoxBackGround = new System.Windows.Forms.PictureBox();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.btnHelp = new Selletor.CloudBackup.Common.ImageButton();
            this.lblHelp = new System.Windows.Forms.Label();
            this.btnAbout = new Selletor.CloudBackup.Common.ImageButton();
            this.lblAbout = new System.Windows.Forms.Label();
            this.picBoxRestore = new System.Windows.Forms.PictureBox();
            this.picBoxMinimize = new System.Windows.Forms.PictureBox();
            this.iconBackup = new System.Windows.Forms.PictureBox();
            this.lblLastSuccessfulBackupDate = new System.Windows.Forms.Label();
            this.iconDeviceImage = new System.Windows.Forms.PictureBox();
            this.lblDetails = new System.Windows.Forms.Label();
            this.lblBackupStatusInfo = new System.Windows.Forms.Label();
            this.imgBtnBackupNow = new Selletor.CloudBackup.Common.ImageButton();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlNoDeviceConnectedMsg.SuspendLayout();
            this.btnSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxBackGround)).BeginInit();
            this.pictBoxBackGround.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.btnHelp.SuspendLayout();
            this.btnAbout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxRestore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMinimize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconDeviceImage)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNoDeviceConnectedMsg
            // 
            this.pnlNoDeviceConnectedMsg.AutoSize = true;
            this.pnlNoDeviceConnectedMsg.Controls.Add(this.lblNoDeviceConnected);
            this.pnlNoDeviceConnectedMsg.Location = new System.Drawing.Point(41, 90);
            this.pnlNoDeviceConnectedMsg.Name = "pnlNoDeviceConnectedMsg";
            this.pnlNoDeviceConnectedMsg.Size = new System.Drawing.Size(230, 24);
            this.pnlNoDeviceConnectedMsg.TabIndex = 54;
            // 
            // lblNoDeviceConnected
            // 
            this.lblNoDeviceConnected.AutoSize = true;
            this.lblNoDeviceConnected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNoDeviceConnected.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoDeviceConnected.ForeColor = System.Drawing.Color.White;
            this.lblNoDeviceConnected.Location = new System.Drawing.Point(0, 0);
            this.lblNoDeviceConnected.Name = "lblNoDeviceConnected";
            this.lblNoDeviceConnected.Size = new System.Drawing.Size(59, 19);
            this.lblNoDeviceConnected.TabIndex = 0;
            this.lblNoDeviceConnected.Text = "label1";
            // 
            // btnSettings
            // 
            this.btnSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSettings.BackColor = System.Drawing.Color.Transparent;
            this.btnSettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSettings.Controls.Add(this.lblSettings);
            this.btnSettings.DownImage = null;
            this.btnSettings.FlatAppearance.BorderSize = 0;
            this.btnSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSettings.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSettings.ForeColor = System.Drawing.Color.White;
            this.btnSettings.HoverImage = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_SettingsButton_M;
            this.btnSettings.Image = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_SettingsButton;
            this.btnSettings.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSettings.Location = new System.Drawing.Point(2, 6);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.NormalImage = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_SettingsButton;
            this.btnSettings.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnSettings.Size = new System.Drawing.Size(96, 24);
            this.btnSettings.TabIndex = 44;
            this.btnSettings.Tag = "Settings";
            this.btnSettings.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSettings.UseVisualStyleBackColor = true;
            // 
            // lblSettings
            // 
            this.lblSettings.AutoSize = true;
            this.lblSettings.BackColor = System.Drawing.Color.Transparent;
            this.lblSettings.ForeColor = System.Drawing.Color.White;
            this.lblSettings.Location = new System.Drawing.Point(17, 3);
            this.lblSettings.Name = "lblSettings";
            this.lblSettings.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSettings.Size = new System.Drawing.Size(54, 16);
            this.lblSettings.TabIndex = 49;
            this.lblSettings.Tag = "Settings";
            this.lblSettings.Text = "Settings";
            this.lblSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSettings.MouseLeave += new System.EventHandler(this.lblSettings_MouseLeave);
            this.lblSettings.Click += new System.EventHandler(this.Button_Click);
            this.lblSettings.MouseEnter += new System.EventHandler(this.lblSettings_MouseEnter);
            // 
            // lblDeviceNameAndPath
            // 
            this.lblDeviceNameAndPath.AutoSize = true;
            this.lblDeviceNameAndPath.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceNameAndPath.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeviceNameAndPath.ForeColor = System.Drawing.Color.White;
            this.lblDeviceNameAndPath.Location = new System.Drawing.Point(300, 90);
            this.lblDeviceNameAndPath.Name = "lblDeviceNameAndPath";
            this.lblDeviceNameAndPath.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDeviceNameAndPath.Size = new System.Drawing.Size(123, 19);
            this.lblDeviceNameAndPath.TabIndex = 55;
            this.lblDeviceNameAndPath.Text = "MyDevice (D:)";
            this.lblDeviceNameAndPath.Visible = false;
            // 
            // picBoxClose
            // 
            this.picBoxClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picBoxClose.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_CloseButton;
            this.picBoxClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picBoxClose.Location = new System.Drawing.Point(304, 6);
            this.picBoxClose.Name = "picBoxClose";
            this.picBoxClose.Size = new System.Drawing.Size(22, 24);
            this.picBoxClose.TabIndex = 41;
            this.picBoxClose.TabStop = false;
            this.picBoxClose.Tag = "Close";
            this.picBoxClose.MouseLeave += new System.EventHandler(this.HandleControlMouseLeave);
            this.picBoxClose.Click += new System.EventHandler(this.Button_Click);
            this.picBoxClose.MouseHover += new System.EventHandler(this.HandleControlMouseOver);
            // 
            // pictBoxBackGround
            // 
            this.pictBoxBackGround.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pictBoxBackGround.Controls.Add(this.pnlRight);
            this.pictBoxBackGround.Controls.Add(this.iconBackup);
            this.pictBoxBackGround.Controls.Add(this.pnlNoDeviceConnectedMsg);
            this.pictBoxBackGround.Controls.Add(this.lblDeviceNameAndPath);
            this.pictBoxBackGround.Controls.Add(this.lblLastSuccessfulBackupDate);
            this.pictBoxBackGround.Controls.Add(this.iconDeviceImage);
            this.pictBoxBackGround.Controls.Add(this.lblDetails);
            this.pictBoxBackGround.Controls.Add(this.lblBackupStatusInfo);
            this.pictBoxBackGround.Controls.Add(this.imgBtnBackupNow);
            this.pictBoxBackGround.Image = global::SelleTor.CloudCatcher.Properties.Resources.Right_upper_bckgrnd;
            this.pictBoxBackGround.Location = new System.Drawing.Point(0, 0);
            this.pictBoxBackGround.Name = "pictBoxBackGround";
            this.pictBoxBackGround.Size = new System.Drawing.Size(736, 172);
            this.pictBoxBackGround.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictBoxBackGround.TabIndex = 43;
            this.pictBoxBackGround.TabStop = false;
            // 
            // pnlRight
            // 
            this.pnlRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlRight.Controls.Add(this.btnHelp);
            this.pnlRight.Controls.Add(this.btnAbout);
            this.pnlRight.Controls.Add(this.btnSettings);
            this.pnlRight.Controls.Add(this.picBoxClose);
            this.pnlRight.Controls.Add(this.picBoxRestore);
            this.pnlRight.Controls.Add(this.picBoxMinimize);
            this.pnlRight.Location = new System.Drawing.Point(398, 1);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.pnlRight.Size = new System.Drawing.Size(335, 32);
            this.pnlRight.TabIndex = 0;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnHelp.Controls.Add(this.lblHelp);
            this.btnHelp.DownImage = null;
            this.btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.HoverImage = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_HelpButton_M;
            this.btnHelp.Image = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_HelpButton;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnHelp.Location = new System.Drawing.Point(185, 6);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.NormalImage = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_HelpButton;
            this.btnHelp.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnHelp.Size = new System.Drawing.Size(71, 24);
            this.btnHelp.TabIndex = 46;
            this.btnHelp.Tag = "Help";
            this.btnHelp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnHelp.UseVisualStyleBackColor = true;
            // 
            // lblHelp
            // 
            this.lblHelp.AutoSize = true;
            this.lblHelp.ForeColor = System.Drawing.Color.White;
            this.lblHelp.Location = new System.Drawing.Point(16, 3);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblHelp.Size = new System.Drawing.Size(33, 16);
            this.lblHelp.TabIndex = 49;
            this.lblHelp.Tag = "Help";
            this.lblHelp.Text = "Help";
            this.lblHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHelp.MouseLeave += new System.EventHandler(this.lblHelp_MouseLeave);
            this.lblHelp.Click += new System.EventHandler(this.btnHelp_Click);
            this.lblHelp.MouseEnter += new System.EventHandler(this.lblHelp_MouseEnter);
            // 
            // btnAbout
            // 
            this.btnAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbout.BackColor = System.Drawing.Color.Transparent;
            this.btnAbout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnAbout.Controls.Add(this.lblAbout);
            this.btnAbout.DownImage = null;
            this.btnAbout.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnAbout.FlatAppearance.BorderSize = 0;
            this.btnAbout.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAbout.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAbout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAbout.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAbout.ForeColor = System.Drawing.Color.White;
            this.btnAbout.HoverImage = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_AboutButton_M;
            this.btnAbout.Image = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_AboutButton;
            this.btnAbout.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAbout.Location = new System.Drawing.Point(103, 6);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.NormalImage = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_AboutButton;
            this.btnAbout.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnAbout.Size = new System.Drawing.Size(76, 24);
            this.btnAbout.TabIndex = 45;
            this.btnAbout.Tag = "About";
            this.btnAbout.UseVisualStyleBackColor = true;
            // 
            // lblAbout
            // 
            this.lblAbout.AutoSize = true;
            this.lblAbout.BackColor = System.Drawing.Color.Transparent;
            this.lblAbout.ForeColor = System.Drawing.Color.White;
            this.lblAbout.Location = new System.Drawing.Point(16, 3);
            this.lblAbout.Name = "lblAbout";
            this.lblAbout.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblAbout.Size = new System.Drawing.Size(41, 16);
            this.lblAbout.TabIndex = 48;
            this.lblAbout.Tag = "About";
            this.lblAbout.Text = "About";
            this.lblAbout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAbout.MouseLeave += new System.EventHandler(this.lblAbout_MouseLeave);
            this.lblAbout.Click += new System.EventHandler(this.Button_Click);
            this.lblAbout.MouseEnter += new System.EventHandler(this.lblAbout_MouseEnter);
            // 
            // picBoxRestore
            // 
            this.picBoxRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picBoxRestore.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_MaximizeButton;
            this.picBoxRestore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picBoxRestore.Location = new System.Drawing.Point(282, 6);
            this.picBoxRestore.Name = "picBoxRestore";
            this.picBoxRestore.Size = new System.Drawing.Size(22, 24);
            this.picBoxRestore.TabIndex = 40;
            this.picBoxRestore.TabStop = false;
            this.picBoxRestore.Tag = "Maximize";
            this.picBoxRestore.MouseLeave += new System.EventHandler(this.HandleControlMouseLeave);
            this.picBoxRestore.Click += new System.EventHandler(this.Button_Click);
            this.picBoxRestore.MouseHover += new System.EventHandler(this.HandleControlMouseOver);
            // 
            // picBoxMinimize
            // 
            this.picBoxMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picBoxMinimize.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_MinimizeButton;
            this.picBoxMinimize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picBoxMinimize.Location = new System.Drawing.Point(260, 6);
            this.picBoxMinimize.Name = "picBoxMinimize";
            this.picBoxMinimize.Size = new System.Drawing.Size(22, 24);
            this.picBoxMinimize.TabIndex = 39;
            this.picBoxMinimize.TabStop = false;
            this.picBoxMinimize.Tag = "Minimize";
            this.picBoxMinimize.MouseLeave += new System.EventHandler(this.HandleControlMouseLeave);
            this.picBoxMinimize.Click += new System.EventHandler(this.Button_Click);
            this.picBoxMinimize.MouseHover += new System.EventHandler(this.HandleControlMouseOver);
            // 
            // iconBackup
            // 
            this.iconBackup.BackColor = System.Drawing.Color.Transparent;
            this.iconBackup.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.ServicePane_BackupSuccessIcon;
            this.iconBackup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.iconBackup.Location = new System.Drawing.Point(15, 88);
            this.iconBackup.Name = "iconBackup";
            this.iconBackup.Size = new System.Drawing.Size(25, 27);
            this.iconBackup.TabIndex = 45;
            this.iconBackup.TabStop = false;
            // 
            // lblLastSuccessfulBackupDate
            // 
            this.lblLastSuccessfulBackupDate.AutoSize = true;
            this.lblLastSuccessfulBackupDate.BackColor = System.Drawing.Color.Transparent;
            this.lblLastSuccessfulBackupDate.ForeColor = System.Drawing.Color.White;
            this.lblLastSuccessfulBackupDate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLastSuccessfulBackupDate.Location = new System.Drawing.Point(57, 6);
            this.lblLastSuccessfulBackupDate.Name = "lblLastSuccessfulBackupDate";
            this.lblLastSuccessfulBackupDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblLastSuccessfulBackupDate.Size = new System.Drawing.Size(76, 14);
            this.lblLastSuccessfulBackupDate.TabIndex = 56;
            this.lblLastSuccessfulBackupDate.Text = "Last Backup ";
            // 
            // iconDeviceImage
            // 
            this.iconDeviceImage.BackColor = System.Drawing.Color.Transparent;
            this.iconDeviceImage.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_DeviceIcon;
            this.iconDeviceImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.iconDeviceImage.Location = new System.Drawing.Point(286, 85);
            this.iconDeviceImage.Name = "iconDeviceImage";
            this.iconDeviceImage.Size = new System.Drawing.Size(12, 28);
            this.iconDeviceImage.TabIndex = 47;
            this.iconDeviceImage.TabStop = false;
            this.iconDeviceImage.Visible = false;
            // 
            // lblDetails
            // 
            this.lblDetails.AutoSize = true;
            this.lblDetails.BackColor = System.Drawing.Color.Transparent;
            this.lblDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(214)))), ((int)(((byte)(215)))));
            this.lblDetails.Location = new System.Drawing.Point(42, 116);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDetails.Size = new System.Drawing.Size(124, 13);
            this.lblDetails.TabIndex = 57;
            this.lblDetails.Text = "{0} MB in {1} file backup";
            this.lblDetails.Visible = false;
            this.lblDetails.MouseHover += new System.EventHandler(this.lblDetails_MouseHover);
            // 
            // lblBackupStatusInfo
            // 
            this.lblBackupStatusInfo.AutoSize = true;
            this.lblBackupStatusInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblBackupStatusInfo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBackupStatusInfo.ForeColor = System.Drawing.Color.White;
            this.lblBackupStatusInfo.Location = new System.Drawing.Point(43, 92);
            this.lblBackupStatusInfo.Name = "lblBackupStatusInfo";
            this.lblBackupStatusInfo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblBackupStatusInfo.Size = new System.Drawing.Size(54, 19);
            this.lblBackupStatusInfo.TabIndex = 58;
            this.lblBackupStatusInfo.Text = "label ";
            // 
            // imgBtnBackupNow
            // 
            this.imgBtnBackupNow.BackColor = System.Drawing.Color.Transparent;
            this.imgBtnBackupNow.DownImage = null;
            this.imgBtnBackupNow.FlatAppearance.BorderSize = 0;
            this.imgBtnBackupNow.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.imgBtnBackupNow.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.imgBtnBackupNow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.imgBtnBackupNow.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imgBtnBackupNow.HoverImage = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_BackupNowButton_Success_MouseHover;
            this.imgBtnBackupNow.Image = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_BackupNowButton_Success_Normal;
            this.imgBtnBackupNow.Location = new System.Drawing.Point(1, 43);
            this.imgBtnBackupNow.Name = "imgBtnBackupNow";
            this.imgBtnBackupNow.NormalImage = global::SelleTor.CloudCatcher.Properties.Resources.TopPane_BackupNowButton_Success_Normal;
            this.imgBtnBackupNow.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.imgBtnBackupNow.Size = new System.Drawing.Size(166, 35);
            this.imgBtnBackupNow.TabIndex = 0;
            this.imgBtnBackupNow.Tag = "BackupNow";
            this.imgBtnBackupNow.UseVisualStyleBackColor = false;
            this.imgBtnBackupNow.Click += new System.EventHandler(this.Button_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.Transparent;
            this.pnlHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlHeader.Controls.Add(this.pictBoxBackGround);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(736, 182);
            this.pnlHeader.TabIndex = 1;
            // 
            // TopPane
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlHeader);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TopPane";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(736, 182);
            this.pnlNoDeviceConnectedMsg.ResumeLayout(false);
            this.pnlNoDeviceConnectedMsg.PerformLayout();
            this.btnSettings.ResumeLayout(false);
            this.btnSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxBackGround)).EndInit();
            this.pictBoxBackGround.ResumeLayout(false);
            this.pictBoxBackGround.PerformLayout();
            this.pnlRight.ResumeLayout(false);
            this.btnHelp.ResumeLayout(false);
            this.btnHelp.PerformLayout();
            this.btnAbout.ResumeLayout(false);
            this.btnAbout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxRestore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMinimize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconDeviceImage)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
