/*
 * Runs a borderless settings dialog for backup scheduling, yielding bandwidth, automatic updates,
 * launching at Windows startup and, when a locked device is present, changing that device's
 * password. The constructor applies localized captions and binds the frequency, day and time
 * lists. Assigning AppSettings then loads the stored values into private flags and labels, and
 * SetDeviceInformation decides whether the password section shows and lays out the lower half.
 * Panels stand in for checkboxes and picture boxes for drop-down arrows; their state lives in
 * flags and in label Tags, which hold the list values that do not change with the language. Done
 * validates, may change the device password through HostController, writes everything back into
 * the ApplicationSettings and the user's Run registry key, and raises onUserAction; Cancel raises
 * it too. A background thread started on Load checks for updates and posts its result back with
 * BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.BootStrapper;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.Host;
using SelleTor.CloudCatcher.Code;
using SelleTor.CloudCatcher.Properties;
using System.IO;

namespace SelleTor.CloudCatcher
{
    public partial class CloudBackupSettings : Form
    {
        /// <summary>
        /// Signature for onUserAction handlers; the event args wrap the ApplicationSettings
        /// instance this form reads and writes.
        /// </summary>
        public delegate void UserAction(object sender, BackupSchedulingEventArgs eventArgs);




        #region Private fields(s)
        private const float defaultDPI = 96.0f;

        /// <summary>
        /// Starts false to match the unchecked image the designer gives pnlChkBoxYieldBandwidth;
        /// PopulateData then overwrites it from backup.politeness.
        /// </summary>
        private bool isYieldBandwidthClicked;
        /// <summary>
        /// The three setting flags start true to match the checked images on their designer panels
        /// until PopulateData reads the stored values. The isDropDown flags record which list is
        /// showing, so an arrow click can toggle it and CloseAllDropDown knows what to hide.
        /// </summary>
        private bool isScheduleBackupClicked = true, isAutomaticUpdateClicked = true, isLaunchAtStartupClicked = true, isChangePasswordClicked, isDropDownFrequencyOpen, isDropDownDayOpen, isDropDownTimeOpen;
        /// <summary>
        /// Set only by SetDeviceInformation. While it is false, IsValid passes without reading the
        /// password boxes and Done never tries a password change.
        /// </summary>
        private bool isDeviceLocked;
        /// <summary>
        /// The same instance is read by PopulateData, changed in place by PopulateAppSettings and
        /// handed to onUserAction, so it must be assigned before Done or Cancel is clicked.
        /// </summary>
        private ApplicationSettings appSettings;
        /// <summary>
        /// Used only by IsValid, which compares the typed current password against this object's
        /// device.password setting.
        /// </summary>
        private DeviceSettings deviceSettings;
       


        #endregion

        #region Public Event(s)
        /// <summary>
        /// Raised by Done and by Cancel but not by the close button. The sender is the clicked
        /// control, which lets a listener tell the two apart.
        /// </summary>
        public event UserAction onUserAction;
        #endregion

        #region Constructor
        /// <summary>
        /// Order matters: controls must exist before captions are set, and the lists are bound
        /// before AppSettings can be assigned and select values in them.
        /// </summary>
        public CloudBackupSettings()
        {

            try
            {
                InitializeComponent();
                // Localized captions go in first. PopulateUI then replaces the frequency, day and
                // time labels with the bound defaults: Week, Sunday and 0:00 AM.
                SetCaptions();
                PopulateUI();
                
                // Scales fonts by Common.CurrentScaleFactor. For example, a factor of 1.25 turns
                // the inherited 9-point Tahoma into 11.25 points.
                SetFontFactorDPIChange(Common.CurrentScaleFactor);

                // Fixes the window at 707 by 542 pixels, the designer's client size, after the
                // font changes.
                this.Size = new Size(707, 542);


            }
            catch (Exception exception)
            {
                // A failure during construction is only logged, message first and then stack
                // trace. The constructor still returns, and the form can be shown partly
                // initialized.
                Logger.LogMessage("Error in settings form " + exception.Message);
                Logger.LogMessage("Error in settings form " + exception.StackTrace);
            }

        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Property to populate the application settings.
        /// </summary>
        public ApplicationSettings AppSettings
        {
            get
            {
                return this.appSettings;
            }
            // Assigning runs PopulateData at once. That needs the lists already bound, which the
            // constructor does, and every key PopulateData reads must return a non-null value,
            // because each result is converted with ToString.
            set
            {
                this.appSettings = value;
                this.PopulateData();
            }
        }

        /// <summary>
        /// Property to populate the device information.
        /// </summary>
        public DeviceSettings DeviceSettings
        {
            get
            {
                return this.deviceSettings;
            }
            // Stored without refreshing anything on screen; it is consulted only when Done
            // validates a password change.
            set
            {
                this.deviceSettings = value;
            }
        }
        #endregion


        #region Private method(s)

        /// <summary>
        /// Only the form's direct children (the top, center and bottom background panels) are
        /// scaled in the loop. The Font constructor used there takes no style, so their fonts come
        /// out regular. Child controls whose Font was never set in the designer inherit the new
        /// panel font.
        /// </summary>
        private void SetFontFactorDPIChange(float currentScaleFactor)
        {
            foreach (Control control in this.Controls)
            {
                control.Font = new Font(control.Font.Name, control.Font.Size * currentScaleFactor, GraphicsUnit.Point);
            }
            // lblCaption, lblUpdateAvailable, lblChangePassword, lblImportant, picBtnDone,
            // linkCancel and lnkUpdateNow have a Font set in the designer. They do not inherit
            // from their panel, so each is scaled on its own line.
            lblCaption.Font = new Font(lblCaption.Font.Name, lblCaption.Font.Size * currentScaleFactor, lblCaption.Font.Style);
            lblUpdateAvailable.Font = new Font(lblUpdateAvailable.Font.Name, lblUpdateAvailable.Font.Size * currentScaleFactor, lblUpdateAvailable.Font.Style);
            lblChangePassword.Font = new Font(lblChangePassword.Font.Name, lblChangePassword.Font.Size * currentScaleFactor, lblChangePassword.Font.Style);
            lblImportant.Font = new Font(lblImportant.Font.Name, lblImportant.Font.Size * currentScaleFactor, lblImportant.Font.Style);
            picBtnDone.Font = new Font(picBtnDone.Font.Name, picBtnDone.Font.Size * currentScaleFactor, picBtnDone.Font.Style, GraphicsUnit.Point);
            linkCancel.Font = new Font(linkCancel.Font.Name, linkCancel.Font.Size * currentScaleFactor, GraphicsUnit.Point);
            lstBoxDay.Font = new Font(lstBoxDay.Font.Name, lstBoxDay.Font.Size * currentScaleFactor, lstBoxDay.Font.Style);
            lstBoxFrequency.Font = new Font(lstBoxFrequency.Font.Name, lstBoxFrequency.Font.Size * currentScaleFactor, lstBoxFrequency.Font.Style);
            lstBoxTime.Font = new Font(lstBoxTime.Font.Name, lstBoxTime.Font.Size * currentScaleFactor, lstBoxTime.Font.Style);
            lnkUpdateNow.Font = new Font(lnkUpdateNow.Font.Name, lnkUpdateNow.Font.Size * currentScaleFactor, GraphicsUnit.Point);
        }


        /// <summary>
        /// Replaces the designer text with Resources strings. The three password boxes get their
        /// hint strings as real Text, and later code recognizes an untouched box by comparing its
        /// Text with these same resources.
        /// </summary>
        private void SetCaptions()
        {
            lblCaption.Text = Resources.BackupSettings_lblCaption_Text;
            lblScheduleBackup.Text = Resources.BackupSettings_lblScheduleBackup_Text;
            lblBackupFrequency.Text = Resources.BackupSettings_lblBackupFrequency_Text;
            // Tag is set before Text because assigning Text raises lblFrequency_TextChanged, which
            // reads Tag to choose the month, week or day layout.
            lblFrequency.Tag = "Week";
            lblFrequency.Text = Resources.BackupSettings_Frequency_Week_Text;
            lblAt.Text = Resources.BackupSettings_lblAt_Text;
            lblYieldBandwidth.Text = Resources.BackupSettings_lblYieldBandwidth_Text;
            lblAutomaticUpdateInstall.Text = Resources.BackupSettings_lblAutomaticUpdateInstall_Text;
            lblUpdateAvailable.Text = Resources.BackupSettings_lblUpdateAvailable_DefaultText;
            lblLaunchAtStartup.Text = Resources.BackupSettings_lblLaunchAtStartup_Text;
            lblChangePassword.Text = Resources.BackupSettings_lblChangePassword_Text;
            lblNote.Text = Resources.BackupSettings_lblNote_Text;
            lblImportant.Text = Resources.BackupSettings_lblImportant_Text;
            lblImportant_2.Text = Resources.BackupSettings_lblImportant_Text_2;
            txtBoxCurrPassword.Text = Resources.BackupSettings_txtCurrPassword_Hint;
            txtBoxEnterPassword.Text = Resources.BackupSettings_txtPassword_Hint;
            txtBoxReEnterPassword.Text = Resources.DeviceViewer_txtRePassword_Hint;
            picBtnDone.Text = Resources.BackupSettings_lblDone_Text;
            linkCancel.Text = Resources.BackupSettings_lblCancel_Text;
            lnkUpdateNow.Text = Resources.BackupSettings_lblUpdateUpdateNow_Text;
            lblDay.Text = Resources.BackupSettings_Frequency_Day_Text;

            //Align-ment of the lock at the end of the "change password" text
            pnlChangePasswordIcon.Location = new Point(lblChangePassword.Location.X + lblChangePassword.Width + 1, pnlChangePasswordIcon.Location.Y);


        }

        /// <summary>
        /// Binds the frequency list, which also binds the weekday list, and then the 24-entry time
        /// list; it is called once, from the constructor.
        /// </summary>
        private void PopulateUI()
        {
            this.PopulateFrequency();
            this.PopulateTime();
        }


        /// <summary>
        /// Copies stored settings into the flags, checkbox images and drop-downs. Example:
        /// frequency "Month", day "15th" and time "3:00 PM" select Month, which rebinds the day
        /// list to 1st–28th; then 15th is selected, and the time label shows "3:00 " followed by
        /// the PM resource.
        /// </summary>
        private void PopulateData()
        {
            // Values are compared in lower case, so "True" and "TRUE" both check the box. Any
            // other value, including "", leaves it unchecked.
            if ((appSettings.GetSetting("backup.politeness")).ToString().ToLower() == "true")
            {
                isYieldBandwidthClicked = true;
                pnlChkBoxYieldBandwidth.BackgroundImage = Resources.CheckBoxwithCheckMarkNormal;
            }
            else
            {
                isYieldBandwidthClicked = false;
                pnlChkBoxYieldBandwidth.BackgroundImage = Resources.ButtonCheckBoxNormal;
            }

            if ((appSettings.GetSetting("appUpdate.checkUpdate")).ToString().ToLower() == "true")
            {
                isAutomaticUpdateClicked = true;
                pnlChkBoxAutomaticUpdateInstall.BackgroundImage = Resources.CheckBoxwithCheckMarkNormal;
            }
            else
            {
                isAutomaticUpdateClicked = false;
                pnlChkBoxAutomaticUpdateInstall.BackgroundImage = Resources.ButtonCheckBoxNormal;
            }

            if ((appSettings.GetSetting("app.launchAtStartup")).ToString().ToLower() == "true")
            {
                isLaunchAtStartupClicked = true;
                pnlChkBoxLaunchAtStartup.BackgroundImage = Resources.CheckBoxwithCheckMarkNormal;
            }
            else
            {
                isLaunchAtStartupClicked = false;
                pnlChkBoxLaunchAtStartup.BackgroundImage = Resources.ButtonCheckBoxNormal;
            }
            // An empty backup.backupFrequency means scheduling is off. The box is unchecked and
            // the drop-downs show the defaults Week, Sunday and 2:00 AM.
            if ((appSettings.GetSetting("backup.backupFrequency")).ToString() == "")
            {
                isScheduleBackupClicked = false;
                pnlChkBoxScheduleBackup.BackgroundImage = Resources.ButtonCheckBoxNormal;

                this.lblFrequency.Tag = "Week";
                this.lblFrequency.Text = Resources.BackupSettings_Frequency_Week_Text;
                this.lstBoxFrequency.SelectedValue = "Week";

                this.lblDay.Text = Resources.BackupSettings_Day_Sun_Text;
                this.lblDay.Tag = "Sunday";
                this.lstBoxDay.SelectedValue = "Sunday";

                // The label shows the localized AM text, but Tag keeps "2:00 AM", the Value form
                // used by the time list and the settings.
                this.lblTime.Text = "2:00 " + Resources.AM_Text;
                this.lblTime.Tag = "2:00 AM";
                this.lstBoxTime.SelectedValue = "2:00 AM";

            }
            else
            {
                isScheduleBackupClicked = true;
                pnlChkBoxScheduleBackup.BackgroundImage = Resources.CheckBoxwithCheckMarkNormal;

                //Backup Frequency
                this.lstBoxFrequency.SelectedValue = appSettings.GetSetting("backup.backupFrequency").ToString();
                // Tag is assigned before Text so the TextChanged handler sees the new frequency
                // and rebinds lstBoxDay to that frequency's default. This rebinding is why the
                // stored day can only be applied afterwards.
                this.lblFrequency.Tag = this.lstBoxFrequency.SelectedValue;
                this.lblFrequency.Text = ((ListItemData)this.lstBoxFrequency.SelectedItem).Text;


                //Week Backup Day
                if ((appSettings.GetSetting("backup.weeklyBackupDay")) != null && !String.IsNullOrEmpty((appSettings.GetSetting("backup.weeklyBackupDay")).ToString()))
                {
                    // weeklyBackupDay holds either a weekday name such as "Friday" or a month day
                    // such as "15th". It has to match the list the frequency has just bound.
                    this.lstBoxDay.SelectedValue = appSettings.GetSetting("backup.weeklyBackupDay").ToString();
                    this.lblDay.Tag = this.lstBoxDay.SelectedValue;
                    this.lblDay.Text = ((ListItemData)this.lstBoxDay.SelectedItem).Text;
                }

                //Day Backup Time
                this.lstBoxTime.SelectedValue = (appSettings.GetSetting("backup.dayTime")).ToString();
                this.lblTime.Tag = this.lstBoxTime.SelectedValue;
                this.lblTime.Text = ((ListItemData)this.lstBoxTime.SelectedItem).Text;
            }

            // Enables or greys out the three arrows to match the checkbox. When scheduling is off,
            // this also resets the selections to the defaults again.
            EnableAllDropDown(isScheduleBackupClicked);
        }

        /// <summary>
        /// Binds Day, Week and Month, selects Week, and binds the weekday list for it directly.
        /// </summary>
        private void PopulateFrequency()
        {
            List<ListItemData> source = new List<ListItemData> 
                                { 
                                    new ListItemData { Value = "Day",Text = Resources.BackupSettings_Frequency_Day_Text.ToString() }, 
                                    new ListItemData { Value = "Week", Text = Resources.BackupSettings_Frequency_Week_Text.ToString() }, 
                                    new ListItemData { Value = "Month", Text = Resources.BackupSettings_Frequency_Month_Text.ToString() }, 
                                   
                                };

            this.lstBoxFrequency.DataSource = source;
            this.lstBoxFrequency.DisplayMember = "Text";
            this.lstBoxFrequency.ValueMember = "Value";
            // Index 1 is Week in the order Day, Week, Month, so a fresh form shows weekly backup.
            this.lstBoxFrequency.SelectedIndex = 1;
            this.lblFrequency.Tag = this.lstBoxFrequency.SelectedValue;
            this.lblFrequency.Text = ((ListItemData)this.lstBoxFrequency.SelectedItem).Text;
            PopulateDay(this.lblFrequency.Tag.ToString());
        }

        /// <summary>
        /// Rebinds lstBoxDay for the given frequency, compared case-insensitively, and copies the
        /// default selection into lblDay. Any other frequency, such as "Day", leaves the list empty
        /// and lblDay unchanged.
        /// </summary>
        private void PopulateDay(string strFrequency)
        {
            // DataSource is cleared first because a ListBox's Items collection cannot be changed
            // while a data source is bound to it.
            lstBoxDay.DataSource = null;
            lstBoxDay.Items.Clear();


            if (strFrequency.ToLower() == "week")
            {

                List<ListItemData> source = new List<ListItemData> 
                                { 
                                    new ListItemData { Value = "Monday", Text = Resources.BackupSettings_Day_Mon_Text.ToString() }, 
                                    new ListItemData { Value = "Tuesday", Text = Resources.BackupSettings_Day_Tue_Text.ToString() }, 
                                    new ListItemData { Value = "Wednesday", Text = Resources.BackupSettings_Day_Wed_Text.ToString() }, 
                                    new ListItemData { Value = "Thursday", Text = Resources.BackupSettings_Day_Thu_Text.ToString() }, 
                                    new ListItemData { Value = "Friday", Text = Resources.BackupSettings_Day_Fri_Text.ToString() }, 
                                    new ListItemData { Value = "Saturday", Text = Resources.BackupSettings_Day_Sat_Text.ToString() }, 
                                    new ListItemData { Value = "Sunday", Text = Resources.BackupSettings_Day_Sun_Text.ToString() }  
                                 
                                };
                lstBoxDay.DataSource = source;
                lstBoxDay.DisplayMember = "Text";
                lstBoxDay.ValueMember = "Value";
                // Count - 1 is index 6, the last entry, Sunday, so Sunday is the weekly default.
                lstBoxDay.SelectedIndex = lstBoxDay.Items.Count - 1;
                this.lblDay.Text = ((ListItemData)this.lstBoxDay.SelectedItem).Text;
                this.lblDay.Tag = this.lstBoxDay.SelectedValue;
            }
            else if (strFrequency.ToLower() == "month")
            {
                // Month days run from 1st to 28th, 28 entries. Value holds the English ordinal
                // that is saved; Text holds the localized caption.
                List<ListItemData> sourceMonth = new List<ListItemData> 
                                { 
                                    new ListItemData { Value = "1st", Text = Resources.BackupSettings_Day_1_Text.ToString() }, 
                                    new ListItemData { Value = "2nd", Text = Resources.BackupSettings_Day_2_Text.ToString() }, 
                                    new ListItemData { Value = "3rd", Text = Resources.BackupSettings_Day_3_Text.ToString() }, 
                                    new ListItemData { Value = "4th", Text = Resources.BackupSettings_Day_4_Text.ToString() }, 
                                    new ListItemData { Value = "5th", Text = Resources.BackupSettings_Day_5_Text.ToString() }, 
                                    new ListItemData { Value = "6th", Text = Resources.BackupSettings_Day_6_Text.ToString() }, 
                                    new ListItemData { Value = "7th", Text = Resources.BackupSettings_Day_7_Text.ToString() },
                                    new ListItemData { Value = "8th", Text = Resources.BackupSettings_Day_8_Text.ToString() }, 
                                    new ListItemData { Value = "9th", Text = Resources.BackupSettings_Day_9_Text.ToString() },
                                    new ListItemData { Value = "10th", Text = Resources.BackupSettings_Day_10_Text.ToString() },
                                    new ListItemData { Value = "11th", Text = Resources.BackupSettings_Day_11_Text.ToString() },
                                    new ListItemData { Value = "12th", Text = Resources.BackupSettings_Day_12_Text.ToString() },
                                    new ListItemData { Value = "13th", Text = Resources.BackupSettings_Day_13_Text.ToString() },
                                    new ListItemData { Value = "14th", Text = Resources.BackupSettings_Day_14_Text.ToString() },
                                    new ListItemData { Value = "15th", Text = Resources.BackupSettings_Day_15_Text.ToString() },
                                    new ListItemData { Value = "16th", Text = Resources.BackupSettings_Day_16_Text.ToString() },
                                    new ListItemData { Value = "17th", Text = Resources.BackupSettings_Day_17_Text.ToString() },
                                    new ListItemData { Value = "18th", Text = Resources.BackupSettings_Day_18_Text.ToString() },
                                    new ListItemData { Value = "19th", Text = Resources.BackupSettings_Day_19_Text.ToString() },
                                    new ListItemData { Value = "20th", Text = Resources.BackupSettings_Day_20_Text.ToString() },
                                    new ListItemData { Value = "21st", Text = Resources.BackupSettings_Day_21_Text.ToString() },
                                    new ListItemData { Value = "22nd", Text = Resources.BackupSettings_Day_22_Text.ToString() },
                                    new ListItemData { Value = "23rd", Text = Resources.BackupSettings_Day_23_Text.ToString() },
                                    new ListItemData { Value = "24th", Text = Resources.BackupSettings_Day_24_Text.ToString() },
                                    new ListItemData { Value = "25th", Text = Resources.BackupSettings_Day_25_Text.ToString() },
                                    new ListItemData { Value = "26th", Text = Resources.BackupSettings_Day_26_Text.ToString() },
                                    new ListItemData { Value = "27th", Text = Resources.BackupSettings_Day_27_Text.ToString() },
                                    new ListItemData { Value = "28th", Text = Resources.BackupSettings_Day_28_Text.ToString() }
                                 
                                };
                lstBoxDay.DataSource = sourceMonth;
                lstBoxDay.DisplayMember = "Text";
                lstBoxDay.ValueMember = "Value";
                // Index 0 makes the 1st the monthly default.
                lstBoxDay.SelectedIndex = 0;
                this.lblDay.Text = ((ListItemData)this.lstBoxDay.SelectedItem).Text;
                this.lblDay.Tag = this.lstBoxDay.SelectedValue;
            }


        }

        /// <summary>
        /// Builds 24 hourly entries. Each Value uses a fixed English form from "0:00 AM" to "11:00
        /// PM" and is what gets stored in backup.dayTime; Text pairs the same digits with the
        /// localized AM or PM resource. For example, index 14 has Value "2:00 PM" and Text "2:00 "
        /// plus PM_Text.
        /// </summary>
        private void PopulateTime()
        {
            lstBoxTime.DataSource = null;
            lstBoxTime.Items.Clear();
            List<ListItemData> source = new List<ListItemData> 
                                { 
                                    new ListItemData { Value = "0:00 AM", Text ="0:00 " +  Resources.AM_Text },
                                    new ListItemData { Value = "1:00 AM", Text = "1:00 " + Resources.AM_Text }, 
                                    new ListItemData { Value = "2:00 AM", Text = "2:00 " + Resources.AM_Text }, 
                                    new ListItemData { Value = "3:00 AM", Text = "3:00 " + Resources.AM_Text }, 
                                    new ListItemData { Value = "4:00 AM", Text = "4:00 " + Resources.AM_Text },
                                    new ListItemData { Value = "5:00 AM", Text = "5:00 " + Resources.AM_Text }, 
                                    new ListItemData { Value = "6:00 AM", Text = "6:00 " + Resources.AM_Text }, 
                                    new ListItemData { Value = "7:00 AM", Text = "7:00 " + Resources.AM_Text }, 
                                    new ListItemData { Value = "8:00 AM", Text = "8:00 " + Resources.AM_Text },
                                    new ListItemData { Value = "9:00 AM", Text = "9:00 " + Resources.AM_Text }, 
                                    new ListItemData { Value = "10:00 AM", Text = "10:00 " + Resources.AM_Text }, 
                                    new ListItemData { Value = "11:00 AM", Text = "11:00 " + Resources.AM_Text }, 
                                    new ListItemData { Value = "12:00 PM", Text = "12:00 " + Resources.PM_Text }, 
                                    new ListItemData { Value = "1:00 PM", Text = "1:00 " + Resources.PM_Text },
                                    new ListItemData { Value = "2:00 PM", Text = "2:00 " + Resources.PM_Text }, 
                                    new ListItemData { Value = "3:00 PM", Text = "3:00 " + Resources.PM_Text }, 
                                    new ListItemData { Value = "4:00 PM", Text = "4:00 " + Resources.PM_Text },
                                    new ListItemData { Value = "5:00 PM", Text = "5:00 " + Resources.PM_Text }, 
                                    new ListItemData { Value = "6:00 PM", Text = "6:00 " + Resources.PM_Text }, 
                                    new ListItemData { Value = "7:00 PM", Text = "7:00 " + Resources.PM_Text }, 
                                    new ListItemData { Value = "8:00 PM", Text = "8:00 " + Resources.PM_Text },
                                    new ListItemData { Value = "9:00 PM", Text = "9:00 " + Resources.PM_Text }, 
                                    new ListItemData { Value = "10:00 PM", Text = "10:00 " + Resources.PM_Text },
                                    new ListItemData { Value = "11:00 PM", Text = "11:00 " + Resources.PM_Text },
                                   
                                };
            lstBoxTime.DataSource = source;
            lstBoxTime.DisplayMember = "Text";
            lstBoxTime.ValueMember = "Value";
            // Index 0 is "0:00 AM". PopulateData and EnableAllDropDown replace it with 2:00 AM
            // when no schedule is stored.
            lstBoxTime.SelectedIndex = 0;
            this.lblTime.Text = ((ListItemData)lstBoxTime.SelectedItem).Text;
            this.lblTime.Tag = lstBoxTime.SelectedValue;
        }


        /// <summary>
        /// Closes without raising onUserAction and without writing settings. FormClosing can still
        /// cancel the close while the update check is running.
        /// </summary>
        private void pbCloseBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Raises onUserAction with appSettings unchanged, because PopulateAppSettings is not
        /// called here. It then closes and focuses Owner, so the form has to be shown with an
        /// owner.
        /// </summary>
        private void linkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BackupSchedulingEventArgs eventArgs = new BackupSchedulingEventArgs(appSettings);
            if (this.onUserAction != null)
            {
                this.onUserAction(sender, eventArgs);
            }
            this.Close();
            Owner.Focus();
        }

        /// <summary>
        /// Validates, attempts a password change if one was requested, saves the settings, notifies
        /// the listener and closes. Any failure returns early with the form still open.
        /// </summary>
        private void picBtnDone_Click(object sender, EventArgs e)
        {
            // Hides any earlier error, so only a message produced by this click stays visible.
            pnlError.Visible = false;
            if (IsValid())
            {
                bool isPasswordChange = false;

                if (isDeviceLocked)
                {
                   // A change is attempted only when at least one of the three boxes no longer
                   // shows its hint. IsValid has already rejected partial or mismatched entries by
                   // this point.
                   if (!(txtBoxCurrPassword.Text == Resources.BackupSettings_txtCurrPassword_Hint && txtBoxEnterPassword.Text == Resources.BackupSettings_txtPassword_Hint && txtBoxReEnterPassword.Text == Resources.DeviceViewer_txtRePassword_Hint))
                    {
                        // The change targets the drive letter of HostController's current device,
                        // not the drive letter passed to SetDeviceInformation.
                        isPasswordChange = HostController.Instance.ChangeDevicePassword(txtBoxCurrPassword.Text, txtBoxEnterPassword.Text, HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString());
                        // If the change fails, nothing is saved, the current-password message is
                        // shown, and focus returns to that box.
                        if (!isPasswordChange)
                        {
                            pnlError.Visible = true;
                            lblPasswordError.Text = Resources.BackupSettings_Invalid_CurrentPassword;
                            txtBoxCurrPassword.Focus();
                            return;
                        }
                    }
                }
                // Settings are written only after validation and any password change have
                // succeeded, so an earlier failure leaves appSettings untouched.
                PopulateAppSettings();
                BackupSchedulingEventArgs eventArgs = new BackupSchedulingEventArgs(appSettings);
                if (this.onUserAction != null)
                {
                    // The listener receives the same appSettings instance, now holding the values
                    // taken from the form.
                    this.onUserAction(sender, eventArgs);
                }
                this.Close();
                Owner.Focus();
            }

        }

        /// <summary>
        /// Decides whether Done may go ahead. On rejection it shows a message, focuses the relevant
        /// box and returns false. The checks run in order, and the first match wins.
        /// </summary>
        private bool IsValid()
        {
            bool isValid = false;
            if (isDeviceLocked)
            {
                // All three boxes still showing their hints means no password change was asked
                // for, which is accepted.
                if (txtBoxCurrPassword.Text == Resources.BackupSettings_txtCurrPassword_Hint && txtBoxEnterPassword.Text == Resources.BackupSettings_txtPassword_Hint && txtBoxReEnterPassword.Text == Resources.DeviceViewer_txtRePassword_Hint)
                {
                    return true;
                }
                else if (txtBoxCurrPassword.Text != Resources.BackupSettings_txtCurrPassword_Hint && txtBoxEnterPassword.Text == Resources.BackupSettings_txtPassword_Hint && txtBoxReEnterPassword.Text == Resources.DeviceViewer_txtRePassword_Hint)
                {
                    // The current password was typed, but both new-password boxes still hold their
                    // hints.
                    pnlError.Visible = true;
                    lblPasswordError.Text = Resources.BackupSettings_Invalid_NewPassword;
                    isValid = false;
                    txtBoxEnterPassword.Focus();
                }
                else if (txtBoxCurrPassword.Text == null || txtBoxCurrPassword.Text == "")
                {
                    // An empty current box is rejected. A box that still shows its hint is not
                    // empty, so it falls through to the later checks.
                    pnlError.Visible = true;
                    lblPasswordError.Text = Resources.BackupSettings_Invalid_CurrentPassword;
                    isValid = false;
                    txtBoxCurrPassword.Focus();
                }
                else if (txtBoxEnterPassword.Text == null || txtBoxEnterPassword.Text == "" || txtBoxEnterPassword.Text != txtBoxReEnterPassword.Text)
                {
                    // Rejects a new password that is empty or differs from the re-entered one. A
                    // re-enter box still on its hint counts as a mismatch, because its Text is the
                    // hint string.
                    pnlError.Visible = true;
                    lblPasswordError.Text = Resources.BackupSettings_Invalid_Password;
                    isValid = false;
                    txtBoxEnterPassword.Focus();
                }
                else if (txtBoxCurrPassword.Text != deviceSettings.GetSetting("device.password").ToString())
                {
                    // The typed current password must equal deviceSettings' device.password. For
                    // example, if the current box is left on its hint while new passwords are
                    // typed, it reaches this check and fails.
                    pnlError.Visible = true;
                    lblPasswordError.Text = Resources.BackupSettings_Invalid_CurrentPassword;
                    isValid = false;
                    txtBoxCurrPassword.Focus();
                }
                else
                {
                    isValid = true;
                }

            }
            else
            {
                // An unlocked device has no password section, so this branch accepts.
                isValid = true;
            }

            return isValid;


        }

        /// <summary>
        /// Method to populate the data of the application setting.
        /// </summary>

        private void PopulateAppSettings()
        {
            //Backup Frequency
            if (lblFrequency.Text.Trim() != "" && this.isScheduleBackupClicked)
            {
                // Saves the list's SelectedValue, for example "Month", rather than the localized
                // label text. Frequency is written only when scheduling is checked and the label
                // is not blank.
                appSettings.SetSetting("backup.backupFrequency", this.lstBoxFrequency.SelectedValue);
                //Monthly, Weekly Backup Day Time
                if (lstBoxFrequency.SelectedValue.ToString().Trim() == "Week" || lstBoxFrequency.SelectedValue.ToString().Trim() == "Month")
                {
                    // Week and Month both store their day under weeklyBackupDay, so the key holds
                    // "Friday" in one case and "15th" in the other.
                    appSettings.SetSetting("backup.weeklyBackupDay", lstBoxDay.SelectedValue);
                    appSettings.SetSetting("backup.dayTime", lstBoxTime.SelectedValue);
                }
                else if (lstBoxFrequency.SelectedValue.ToString().Trim() == "Day")
                {
                    // A daily backup stores an empty day and keeps the time.
                    appSettings.SetSetting("backup.weeklyBackupDay", "");
                    appSettings.SetSetting("backup.dayTime", lstBoxTime.SelectedValue);
                }


            }
            else if (!this.isScheduleBackupClicked)
            {
                // Unchecking the schedule clears frequency, day and time. PopulateData reads the
                // empty frequency as "scheduling off" the next time.
                appSettings.SetSetting("backup.backupFrequency", "");
                appSettings.SetSetting("backup.weeklyBackupDay", "");
                appSettings.SetSetting("backup.dayTime", "");
            }



            //Backup politeness
            if (this.isYieldBandwidthClicked)
            {
                // Flags are saved as the strings "true" and "false", the form PopulateData checks
                // for.
                appSettings.SetSetting("backup.politeness", "true");
            }
            else
            {
                appSettings.SetSetting("backup.politeness", "false");
            }

            //Automatic update and install
            if (this.isAutomaticUpdateClicked)
            {
                appSettings.SetSetting("appUpdate.checkUpdate", "true");
            }
            else
            {
                appSettings.SetSetting("appUpdate.checkUpdate", "false");
            }

            //Launch at startup
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
            // CreateSubKey opens the current user's Run key, creating it if missing. Windows runs
            // each command stored under that key when the user logs on. The registry is written on
            // every Done, whether or not the box changed.
            if (isLaunchAtStartupClicked)
            {
                appSettings.SetSetting("app.launchAtStartup", "true");

                // The SCC value holds the executable path in quotes, so a path with spaces stays
                // one argument, followed by the argument Minimized.
                rk.SetValue("SCC", "\"" + Application.ExecutablePath + "\" Minimized");


            }
            else
            {
                appSettings.SetSetting("app.launchAtStartup", "false");
                // Passing false means a missing SCC value is ignored rather than raising an
                // exception.
                rk.DeleteValue("SCC", false);
            }
        }

        #endregion

        #region Control Events

        /// <summary>
        /// lstBoxFrequency sits directly on the center panel, so unlike the day and time lists no
        /// container needs to grow when it opens.
        /// </summary>
        private void pictBoxDropDownFrequency_Click(object sender, EventArgs e)
        {
            if (this.isDropDownFrequencyOpen)
            {
                this.lstBoxFrequency.Visible = false;
                this.isDropDownFrequencyOpen = false;
            }
            else
            {
                this.lstBoxFrequency.Visible = true;

                if (lblFrequency.Text.Trim() != "" && lblFrequency.Tag != null)
                {
                    // Reselects the value held in the label's Tag, so the opened list highlights
                    // what is shown rather than any highlight that was never committed.
                    this.lstBoxFrequency.SelectedValue = this.lblFrequency.Tag;
                }
                this.isDropDownFrequencyOpen = true;
            }
        }

        /// <summary>
        /// The day list sits inside pnlDay. While the list is open the panel grows from 50 to 145
        /// pixels, so a list at y 28 that is 88 high (ending at 116) is not clipped; closing
        /// restores 50.
        /// </summary>
        private void pictBoxDropDownDay_Click(object sender, EventArgs e)
        {
            if (this.isDropDownDayOpen)
            {
                this.lstBoxDay.Visible = false;
                this.isDropDownDayOpen = false;
                this.pnlDay.Height = 50;
            }
            else
            {
                this.lstBoxDay.Visible = true;
                this.pnlDay.Height = 145;
                if (lblDay.Text.Trim() != "" && lblDay.Tag != null)
                {
                    this.lstBoxDay.SelectedValue = this.lblDay.Tag.ToString();
                }
                this.isDropDownDayOpen = true;
            }
        }

        /// <summary>
        /// Works like the day toggle: pnlTime grows to 145 while its list is open and returns to
        /// 50.
        /// </summary>
        private void pictBoxDropDownTime_Click(object sender, EventArgs e)
        {
            if (this.isDropDownTimeOpen)
            {
                this.lstBoxTime.Visible = false;
                this.isDropDownTimeOpen = false;
                this.pnlTime.Height = 50;
            }
            else
            {
                this.lstBoxTime.Visible = true;
                this.pnlTime.Height = 145;
                if (lblTime.Text.Trim() != "" && lblTime.Tag != null)
                {
                    this.lstBoxTime.SelectedValue = this.lblTime.Tag.ToString();
                }
                this.isDropDownTimeOpen = true;
            }
        }

        /// <summary>
        /// Shows or hides the password boxes and restacks everything below them. The designer wires
        /// both the icon and the "Change Password" label to this handler. SuspendLayout and
        /// ResumeLayout batch the moves into a single layout pass.
        /// </summary>
        private void pnlChangePasswordIcon_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();
            if (isChangePasswordClicked)
            {
                pnlChangePasswordIcon.BackgroundImage = Resources.OpenAdvanced;
                pnlPassword.Visible = false;
                isChangePasswordClicked = false;
                // When collapsed, the note moves to 20 pixels below the password panel's top: 28 +
                // 20 = 48 with designer positions.
                lblNote.Top = pnlPassword.Top + 20;
                // Collapsing shrinks pnlDataProtection by the password panel's height, 96 in the
                // designer. Expanding sets no height here and leaves it to the panel's AutoSize.
                pnlDataProtection.Height = pnlDataProtection.Height - pnlPassword.Height;
            }
            else
            {
                pnlChangePasswordIcon.BackgroundImage = Resources.CloseAdvanced;
                pnlPassword.Visible = true;
                isChangePasswordClicked = true;
                // When expanded, the note sits 20 pixels below the password panel: 28 + 96 + 20 =
                // 144.
                lblNote.Top = pnlPassword.Top + pnlPassword.Height + 20;

            }
            // Each control below is placed from the one above it. With the note at 48 and 38
            // pixels high, lblImportant lands at 92 and lblImportant_2 at 114. Done sits 10 below
            // the data-protection panel, Cancel 6 below Done's top, the error strip 3 below Done,
            // and the center background ends 40 below Done.
            lblImportant.Top = lblNote.Top + lblNote.Height + 6;
            lblImportant_2.Top = lblImportant.Top + 22;
            picBtnDone.Top = pnlDataProtection.Top + pnlDataProtection.Height + 10;
            linkCancel.Top = picBtnDone.Top + 6;
            pnlError.Top = picBtnDone.Top + picBtnDone.Height + 3;
            pnlSettingBackground_Center.Height = picBtnDone.Top + picBtnDone.Height + 40;
            // The bottom background overlaps the center one by 2 pixels, and the form's height
            // ends exactly at the bottom background's lower edge.
            pnlSettingBackground_Bottom.Top = pnlSettingBackground_Center.Top + pnlSettingBackground_Center.Height - 2;
            Height = pnlSettingBackground_Bottom.Top + pnlSettingBackground_Bottom.Height;

            this.ResumeLayout();
        }

        /// <summary>
        /// Toggles scheduling. The change is saved only on Done, through PopulateAppSettings.
        /// </summary>
        private void pnlChkBoxScheduleBackup_Click(object sender, EventArgs e)
        {
            if (isScheduleBackupClicked)
            {
                pnlChkBoxScheduleBackup.BackgroundImage = Resources.ButtonCheckBoxNormal;
                isScheduleBackupClicked = false;
            }
            else
            {
                pnlChkBoxScheduleBackup.BackgroundImage = Resources.CheckBoxwithCheckMarkNormal;
                isScheduleBackupClicked = true;
            }

            EnableAllDropDown(isScheduleBackupClicked);
        }

        /// <summary>
        /// Enabling only restores the arrow images and keeps the current selections. Disabling
        /// resets Week, Sunday and 2:00 AM, greys the arrows, hides any open list and shrinks the
        /// day and time panels to 50. Re-checking the box therefore starts from those defaults.
        /// </summary>
        private void EnableAllDropDown(bool IsActivate)
        {
            pictBoxDropDownFrequency.Enabled = IsActivate;
            pictBoxDropDownDay.Enabled = IsActivate;
            pictBoxDropDownTime.Enabled = IsActivate;

            if (IsActivate)
            {
                pictBoxDropDownFrequency.BackgroundImage = Resources.ButtonDropDown_Normal;
                pictBoxDropDownDay.BackgroundImage = Resources.ButtonDropDown_Normal;
                pictBoxDropDownTime.BackgroundImage = Resources.ButtonDropDown_Normal;
            }
            else
            {
                // Tag is set before Text again, so the TextChanged handler rebinds the weekday
                // list before Sunday is selected in it.
                this.lblFrequency.Tag = "Week";
                this.lblFrequency.Text = Resources.BackupSettings_Frequency_Week_Text;
                this.lstBoxFrequency.SelectedValue = "Week";

                this.lblDay.Text = Resources.BackupSettings_Day_Sun_Text;
                this.lblDay.Tag = "Sunday";
                this.lstBoxDay.SelectedValue = "Sunday";

                this.lblTime.Text = "2:00 " + Resources.AM_Text;
                this.lblTime.Tag = "2:00 AM";
                this.lstBoxTime.SelectedValue = "2:00 AM";

                pictBoxDropDownFrequency.BackgroundImage = Resources.ButtonDropDown_Disable;
                pictBoxDropDownDay.BackgroundImage = Resources.ButtonDropDown_Disable;
                pictBoxDropDownTime.BackgroundImage = Resources.ButtonDropDown_Disable;

                lstBoxFrequency.Visible = false;
                isDropDownFrequencyOpen = false;


                lstBoxDay.Visible = false;
                isDropDownDayOpen = false;
                this.pnlDay.Height = 50;

                lstBoxTime.Visible = false;
                isDropDownTimeOpen = false;
                this.pnlTime.Height = 50;
            }



        }

        /// <summary>
        /// Each click swaps the panel image between the checked and unchecked resources and flips
        /// the flag that PopulateAppSettings writes on Done.
        /// </summary>
        private void pnlChkBoxYieldBandwidth_Click(object sender, EventArgs e)
        {
            if (isYieldBandwidthClicked)
            {
                pnlChkBoxYieldBandwidth.BackgroundImage = Resources.ButtonCheckBoxNormal;
                isYieldBandwidthClicked = false;
            }
            else
            {
                pnlChkBoxYieldBandwidth.BackgroundImage = Resources.CheckBoxwithCheckMarkNormal;
                isYieldBandwidthClicked = true;
            }
        }

        /// <summary>
        /// Same toggle, for appUpdate.checkUpdate.
        /// </summary>
        private void pnlChkBoxAutomaticUpdateInstall_Click(object sender, EventArgs e)
        {
            if (isAutomaticUpdateClicked)
            {
                pnlChkBoxAutomaticUpdateInstall.BackgroundImage = Resources.ButtonCheckBoxNormal;
                isAutomaticUpdateClicked = false;

            }
            else
            {
                pnlChkBoxAutomaticUpdateInstall.BackgroundImage = Resources.CheckBoxwithCheckMarkNormal;
                isAutomaticUpdateClicked = true;

            }
        }

        /// <summary>
        /// Same toggle, for app.launchAtStartup and the Run registry value.
        /// </summary>
        private void pnlChkBoxLaunchAtStartup_Click(object sender, EventArgs e)
        {
            if (isLaunchAtStartupClicked)
            {
                pnlChkBoxLaunchAtStartup.BackgroundImage = Resources.ButtonCheckBoxNormal;
                isLaunchAtStartupClicked = false;
            }
            else
            {
                pnlChkBoxLaunchAtStartup.BackgroundImage = Resources.CheckBoxwithCheckMarkNormal;
                isLaunchAtStartupClicked = true;
            }
        }


        /// <summary>
        /// Clicking an item commits it, setting Tag and then Text on lblFrequency. If the text
        /// changes, lblFrequency_TextChanged rebinds the day list and resets it to that frequency's
        /// default, Sunday or 1st.
        /// </summary>
        private void lstBoxFrequency_Click(object sender, EventArgs e)
        {
            this.lblFrequency.Tag = this.lstBoxFrequency.SelectedValue;
            this.lblFrequency.Text = ((ListItemData)this.lstBoxFrequency.SelectedItem).Text;
            this.lstBoxFrequency.Visible = false;
            this.isDropDownFrequencyOpen = false;
        }


        /// <summary>
        /// Commits the clicked time and collapses pnlTime to 50. PopulateAppSettings later reads
        /// lstBoxTime.SelectedValue, which the click has already set.
        /// </summary>
        private void lstBoxTime_Click(object sender, EventArgs e)
        {
            this.lblTime.Text = ((ListItemData)this.lstBoxTime.SelectedItem).Text;
            this.lblTime.Tag = this.lstBoxTime.SelectedValue;
            this.lstBoxTime.Visible = false;
            this.isDropDownTimeOpen = false;
            this.pnlTime.Height = 50;
        }

        /// <summary>
        /// Commits the clicked day and collapses pnlDay to 50. The saved value is
        /// lstBoxDay.SelectedValue.
        /// </summary>
        private void lstBoxDay_Click(object sender, EventArgs e)
        {
            this.lblDay.Text = ((ListItemData)this.lstBoxDay.SelectedItem).Text;
            this.lblDay.Tag = this.lstBoxDay.SelectedValue;
            this.lstBoxDay.Visible = false;
            this.isDropDownDayOpen = false;
            this.pnlDay.Height = 50;
        }

        /// <summary>
        /// Runs on every change to the frequency label's text, including changes from SetCaptions,
        /// PopulateData, EnableAllDropDown and the list click. Tag, compared in lower case, picks
        /// the layout.
        /// </summary>
        private void lblFrequency_TextChanged(object sender, EventArgs e)
        {
            if (lblFrequency.Text != null && lblFrequency.Tag != null)
            {
                if (lblFrequency.Tag.ToString().ToLower() == "month")
                {
                    // Month uses the "on the" wording and binds the 1st–28th list.
                    lblOn.Text = Resources.BackupSettings_lblOnThe_Text;
                    this.PopulateDay(lblFrequency.Tag.ToString());
                    pnlDay.Visible = true;
                    pnlTime.Visible = true;
                    // The time panel follows the day panel with a 6-pixel gap: 398 + 142 + 6 = 546
                    // with designer sizes.
                    pnlTime.Left = pnlDay.Left + pnlDay.Width + 6;
                }
                else if (lblFrequency.Tag.ToString().ToLower() == "week")
                {
                    lblOn.Text = Resources.BackupSettings_lblOn_Text;
                    this.PopulateDay(lblFrequency.Tag.ToString());
                    pnlDay.Visible = true;
                    pnlTime.Visible = true;
                    pnlTime.Left = pnlDay.Left + pnlDay.Width + 6;
                }
                else if (lblFrequency.Tag.ToString().ToLower() == "day")
                {
                    // Daily backups hide the day picker and move the time panel 15 pixels right of
                    // where the day panel starts, which is 413 with designer positions.
                    pnlDay.Visible = false;
                    pnlTime.Left = pnlDay.Left + 15;
                }
            }


        }

        /// <summary>
        /// The hint is the box's real text in grey. The first click on a hint clears it, turns on
        /// masking and switches the text to black; typed text is left alone.
        /// </summary>
        private void txtBoxCurrPassword_Click(object sender, EventArgs e)
        {
            txtBoxCurrPassword.ForeColor = Color.Black;
            if (txtBoxCurrPassword.Text == Resources.BackupSettings_txtCurrPassword_Hint)
            {
                txtBoxCurrPassword.Text = "";
                // PasswordChar and UseSystemPasswordChar both turn on masking; when both are set,
                // the system character takes precedence.
                txtBoxCurrPassword.PasswordChar = '*';
                txtBoxCurrPassword.UseSystemPasswordChar = true;
            }
        }

        /// <summary>
        /// Leaving an empty box puts the hint back, turns masking off so the hint is readable, and
        /// restores the grey hint colors. A box with typed text keeps it.
        /// </summary>
        private void txtBoxCurrPassword_Leave(object sender, EventArgs e)
        {
            if (txtBoxCurrPassword.Text == "")
            {
                txtBoxCurrPassword.PasswordChar = '\0';
                txtBoxCurrPassword.UseSystemPasswordChar = false;
                txtBoxCurrPassword.Text = Resources.BackupSettings_txtCurrPassword_Hint;
                txtBoxCurrPassword.BackColor = Color.FromArgb(246, 246, 246);
                txtBoxCurrPassword.ForeColor = Color.FromArgb(156, 154, 154);
            }
        }

        /// <summary>
        /// Same hint handling as the current-password box, for the new password.
        /// </summary>
        private void txtBoxEnterPassword_Click(object sender, EventArgs e)
        {
            txtBoxEnterPassword.ForeColor = Color.Black;
            if (txtBoxEnterPassword.Text == Resources.BackupSettings_txtPassword_Hint)
            {
                txtBoxEnterPassword.Text = "";
                txtBoxEnterPassword.PasswordChar = '*';
                txtBoxEnterPassword.UseSystemPasswordChar = true;
            }


        }

        /// <summary>
        /// Restores the new-password hint when the box is left empty.
        /// </summary>
        private void txtBoxEnterPassword_Leave(object sender, EventArgs e)
        {
            if (txtBoxEnterPassword.Text == "")
            {
                txtBoxEnterPassword.PasswordChar = '\0';
                txtBoxEnterPassword.UseSystemPasswordChar = false;
                txtBoxEnterPassword.Text = Resources.BackupSettings_txtPassword_Hint;
                txtBoxEnterPassword.BackColor = Color.FromArgb(246, 246, 246);
                txtBoxEnterPassword.ForeColor = Color.FromArgb(156, 154, 154);
            }


        }

        /// <summary>
        /// Restores the re-enter hint when the box is left empty.
        /// </summary>
        private void txtBoxReEnterPassword_Leave(object sender, EventArgs e)
        {
            if (txtBoxReEnterPassword.Text == "")
            {
                txtBoxReEnterPassword.PasswordChar = '\0';
                txtBoxReEnterPassword.UseSystemPasswordChar = false;
                txtBoxReEnterPassword.Text = Resources.DeviceViewer_txtRePassword_Hint;
                txtBoxReEnterPassword.BackColor = Color.FromArgb(246, 246, 246);
                txtBoxReEnterPassword.ForeColor = Color.FromArgb(156, 154, 154);
            }

        }

        /// <summary>
        /// Same hint handling, for the re-entered password.
        /// </summary>
        private void txtBoxReEnterPassword_Click(object sender, EventArgs e)
        {
            txtBoxReEnterPassword.ForeColor = Color.Black;
            if (txtBoxReEnterPassword.Text == Resources.DeviceViewer_txtRePassword_Hint)
            {
                txtBoxReEnterPassword.Text = "";
                txtBoxReEnterPassword.PasswordChar = '*';
                txtBoxReEnterPassword.UseSystemPasswordChar = true;
            }

        }

        /// <summary>
        /// Fills in the data-protection caption, sets isDeviceLocked and moves Done, Cancel, the
        /// error strip and the background panels to match. It does not change the form's own
        /// height.
        /// </summary>
        public void SetDeviceInformation(string driveLetter, string lockMode)
        {
            // A null drive letter, or one with no existing directory, is treated like an unlocked
            // device.
            if (driveLetter != null && Directory.Exists(driveLetter))
            {
                DriveInfo info = new DriveInfo(driveLetter);
                // Fills the {0} and {1} placeholders with the volume label and the drive letter.
                lblDataProtection.Text = string.Format(Resources.BackupSettings_lblDataProtection_Text, info.VolumeLabel, driveLetter);
                // The lock icon follows the label's right edge, which depends on the formatted
                // text because the label sizes itself to fit.
                pnlLockIcon.Left = lblDataProtection.Left + lblDataProtection.Width;
                // lockMode is compared with "locked" case-insensitively.
                if (lockMode.ToLower() == "locked")
                {
                    isDeviceLocked = true;
                    pnlDataProtection.Visible = true;
                    // Locked: Done goes 10 pixels below the section, 205 + 135 + 10 = 350 with the
                    // designer height.
                    picBtnDone.Top = pnlDataProtection.Top + pnlDataProtection.Height + 10;
                }
                else
                {
                    isDeviceLocked = false;
                    pnlDataProtection.Visible = false;
                    // Unlocked: Done takes the section's place, 205 + 10 = 215.
                    picBtnDone.Top = pnlDataProtection.Top + 10;
                }
            }
            else
            {
                isDeviceLocked = false;
                pnlDataProtection.Visible = false;
                picBtnDone.Top = pnlDataProtection.Top + 10;
            }
            // Same stacking as the change-password toggle. With Done at 215 and 30 high, Cancel
            // sits at 221, the error strip at 248, the center panel is 285 high, and the bottom
            // background starts at 36 + 285 - 2 = 319.
            linkCancel.Top = picBtnDone.Top + 6;
            pnlError.Top = picBtnDone.Top + picBtnDone.Height + 3;
            pnlSettingBackground_Center.Height = picBtnDone.Top + picBtnDone.Height + 40;
            pnlSettingBackground_Bottom.Top = pnlSettingBackground_Center.Top + pnlSettingBackground_Center.Height - 2;
        }

        #endregion

        #region Fix the flickering drop-down issue
        /// <summary>
        /// That extended style makes Windows paint the form and all its child windows bottom to top
        /// with double buffering. Showing lists and resizing panels then repaint in a single pass.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle |= (int)0x02000000;// WS_EX_COMPOSITED       
                return createParams;
            }
        }
        #endregion

        #region Click to close the drop down list

        /// <summary>
        /// Clicking empty background closes any open list. pnlDay, pnlTime and pnlDataProtection
        /// send their clicks to the same method.
        /// </summary>
        private void pnlSettingBackground_Center_Click(object sender, EventArgs e)
        {
            CloseAllDropDown();
        }

        /// <summary>
        /// Hides only the lists marked open and resets their flags. The day and time containers
        /// return to their closed height of 50.
        /// </summary>
        private void CloseAllDropDown()
        {
            if (isDropDownFrequencyOpen)
            {
                this.lstBoxFrequency.Visible = false;
                this.isDropDownFrequencyOpen = false;
            }

            if (this.isDropDownDayOpen)
            {
                this.lstBoxDay.Visible = false;
                this.isDropDownDayOpen = false;
                this.pnlDay.Height = 50;
            }

            if (this.isDropDownTimeOpen)
            {
                this.lstBoxTime.Visible = false;
                this.isDropDownTimeOpen = false;
                this.pnlTime.Height = 50;
            }
        }
        private void pnlDay_Click(object sender, EventArgs e)
        {
            CloseAllDropDown();
        }

        private void pnlTime_Click(object sender, EventArgs e)
        {
            CloseAllDropDown();
        }

        private void pnlDataProtection_Click(object sender, EventArgs e)
        {
            CloseAllDropDown();
        }

        /// <summary>
        /// Entering the box by keyboard, such as with Tab, clears the hint the same way Click does.
        /// </summary>
        private void txtBoxCurrPassword_Enter(object sender, EventArgs e)
        {
            txtBoxCurrPassword.ForeColor = Color.Black;
            if (txtBoxCurrPassword.Text == Resources.BackupSettings_txtCurrPassword_Hint)
            {
                txtBoxCurrPassword.Text = "";
                txtBoxCurrPassword.PasswordChar = '*';
                txtBoxCurrPassword.UseSystemPasswordChar = true;
            }
        }

        /// <summary>
        /// Keyboard-entry twin of txtBoxEnterPassword_Click.
        /// </summary>
        private void txtBoxEnterPassword_Enter(object sender, EventArgs e)
        {
            txtBoxEnterPassword.ForeColor = Color.Black;
            if (txtBoxEnterPassword.Text == Resources.BackupSettings_txtPassword_Hint)
            {
                txtBoxEnterPassword.Text = "";
                txtBoxEnterPassword.PasswordChar = '*';
                txtBoxEnterPassword.UseSystemPasswordChar = true;
            }
        }

        /// <summary>
        /// Keyboard-entry twin of txtBoxReEnterPassword_Click.
        /// </summary>
        private void txtBoxReEnterPassword_Enter(object sender, EventArgs e)
        {
            txtBoxReEnterPassword.ForeColor = Color.Black;
            if (txtBoxReEnterPassword.Text == Resources.DeviceViewer_txtRePassword_Hint)
            {
                txtBoxReEnterPassword.Text = "";
                txtBoxReEnterPassword.PasswordChar = '*';
                txtBoxReEnterPassword.UseSystemPasswordChar = true;
            }
        }


        #region Update Available

        /// <summary>
        /// Swaps the link for the "starts shortly" text and starts a download through
        /// AppUpdateManager, which is given this form.
        /// </summary>
        private void lnkUpdateNow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.lnkUpdateNow.Visible = false;
            this.lblUpdateAvailable.Visible = true;
            this.lblUpdateAvailable.Text = Resources.AppUpdate_StartShortly;
            // If the host already has an upgrade waiting, only the message changes and no second
            // download starts.
            if (!HostController.Instance.IsAppWaitingforUpgrade)
            {
                AppUpdateManager appUpdateManager = new AppUpdateManager(this);
                appUpdateManager.StartDownload();
            }
        }

        /// <summary>
        /// Started on Load. FormClosing checks whether it is still alive.
        /// </summary>
        private Thread checkForUpdateThread;
        /// <summary>
        /// Checked before CheckForUpdate posts any work to the UI thread.
        /// </summary>
        private bool isClosing;
        /// <summary>
        /// Runs on checkForUpdateThread, not the UI thread, so every control change is posted with
        /// BeginInvoke. IsUpgradeAvailable therefore blocks only this worker thread.
        /// </summary>
        private void CheckForUpdate()
        {
            if (HostController.Instance.IsAppWaitingforUpgrade)
            {
                if (!isClosing)
                {
                    this.BeginInvoke(new MethodInvoker(delegate()
                    {
                        this.lnkUpdateNow.Visible = false;
                        this.lblUpdateAvailable.Visible = true;
                        this.lblUpdateAvailable.Text = Resources.AppUpdate_StartShortly;
                    }));
                }
            }
            else
            {
                AppUpdateManager appUpdateManager = new AppUpdateManager(this);
                // Result 1 shows the Update now link, 0 shows the no-updates text, and 600 shows
                // the Error_600 resource text. Any other value leaves both controls as they were.
                int result = appUpdateManager.IsUpgradeAvailable();
                appUpdateManager = null;
                if (!isClosing)
                {
                    this.BeginInvoke(new MethodInvoker(delegate()
                    {
                        switch (result)
                        {
                            case 1:
                                this.lnkUpdateNow.Visible = true;
                                this.lblUpdateAvailable.Visible = false;
                                break;
                            case 0:
                                this.lnkUpdateNow.Visible = false;
                                this.lblUpdateAvailable.Visible = true;
                                this.lblUpdateAvailable.Text = Resources.AboutForm_lblNoUpdates_Text;
                                break;
                            case 600: this.lnkUpdateNow.Visible = false;
                                this.lblUpdateAvailable.Visible = true;
                                this.lblUpdateAvailable.Text = Resources.Error_600;
                                break;
                        }
                    }
                    ));
                }
            }
        }
        #endregion

        /// <summary>
        /// The window handle exists by the time Load runs, which BeginInvoke needs when called from
        /// the worker thread.
        /// </summary>
        private void CloudBackupSettings_Load(object sender, EventArgs e)
        {
            checkForUpdateThread = new Thread(new ThreadStart(CheckForUpdate));
            checkForUpdateThread.Start();
        }

        /// <summary>
        /// While the update thread is alive, every close request is cancelled and the form stays
        /// open, including requests from Done, Cancel and the close button. A later close after the
        /// thread ends goes through.
        /// </summary>
        private void CloudBackupSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (checkForUpdateThread != null && checkForUpdateThread.IsAlive)
            {
                e.Cancel = true;
            }
        }

        #endregion

        /// <summary>
        /// Bound through DisplayMember "Text" and ValueMember "Value", so these property names must
        /// not change. Value is the fixed key stored in settings; Text is the localized caption
        /// shown.
        /// </summary>
        private class ListItemData
        {
            public string Value { get; set; }
            public string Text { get; set; }
        }
    }
}
