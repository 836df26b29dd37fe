/*
 * Edits one service's backup settings: the YouTube user name and password, whether backup is
 * enabled, and an optional "newer than" date picked from a pop-up calendar. A host calls
 * SetServiceSettings, which snapshots the stored values and sets up the controls. Done validates
 * the input, writes it into the shared ServiceSettings and, only when the user name or password
 * changed, runs a connectivity test in a pop-up form. All outcomes arrive on the UI thread through
 * HandleTestConnectivityDone, which raises SettingsDoneClicked with Tag set to "Done" or "Error".
 * On failure or Cancel, the snapshot is written back into the settings first.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using System.Timers;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.Host;

namespace SelleTor.CloudBackup.Plugin.YouTubeSettings.Controls
{
    public partial class YouTubeSettings : UserControl, IPluginSettings
    {
        /// <summary>
        /// Tells SetBackupEnabledUI which state to draw next; it flips on every call, so after
        /// drawing "enabled" it is false and the next click draws "disabled".
        /// </summary>
        bool isBackupEnableClicked = true;
        /// <summary>
        /// Whether the Advanced panel is showing; AdvancedButtonClick flips it and repositions
        /// Done, Cancel and the error panel to match.
        /// </summary>
        bool isAdvancedTabExpanded = false;
        /// <summary>
        /// Whether the "backup only items newer than" check box is drawn as checked; the toggle
        /// methods read it to choose their branch, then flip it.
        /// </summary>
        bool isBackupDateClicked = false;
        /// <summary>
        /// Mirrors the calendar's visibility as set by SetCalendar, so one click on the calendar
        /// button opens it and the next closes it.
        /// </summary>
        bool isCalendarClicked = false;
        /// <summary>
        /// Set by the host through DeviceInLockMode; when true, PopulateServiceSettings makes sure
        /// a "service.CEK" value exists.
        /// </summary>
        bool deviceInLockMode = false;
        /// <summary>
        /// strUserId, strPwd and strDate hold the settings as loaded by InitializeControl, and are
        /// written back on Cancel or a failed test.
        /// </summary>
        string strUserId = String.Empty;
        string strPwd = String.Empty;
        string strDate = String.Empty;
        /// <summary>
        /// Shared with the host: PopulateServiceSettings writes into this object, and the same
        /// instance is passed out in PluginSettingsEventArgs.
        /// </summary>
        ServiceSettings srvSettings;
        /// <summary>
        /// The loaded "service.enabled" value, parsed with TryParse, so text that does not parse
        /// counts as false; it is restored on Cancel or failure.
        /// </summary>
        bool serviceEnabled;
        /// <summary>
        /// Used with BeginInvoke so that test results are handled on this control's UI thread.
        /// </summary>
        private delegate void HandleTestConnectivityDoneCallback(bool status, ServiceConnectivityTestingForm frm, int errorCode);
        /// <summary>
        /// Raised for Done, Cancel, a failed test and service termination; the sender's Tag tells
        /// the host which one happened.
        /// </summary>
        public event PluginSettingsControlClicked SettingsDoneClicked;

        /// <summary>
        /// Screen DPI at which the designer font sizes apply unchanged.
        /// </summary>
        const float defaultDPI = 96.0F;
        /// <summary>
        /// Multiplier for every font size; it stays 1.0 unless the screen DPI differs from 96.
        /// </summary>
        float currentScaleFactor = 1.0f;
        /// <summary>
        /// Credentials as shown after loading; if Done is clicked with the same text, trimmed, the
        /// connectivity test is skipped.
        /// </summary>
        String initialValidUserName = String.Empty;
        String initialValidPwd = String.Empty;

        /// <summary>
        /// constructor to initialize all the components of the control.
        /// </summary>
        public YouTubeSettings()
        {
            // Must run first, because every statement below reads controls that
            // InitializeComponent creates.
            InitializeComponent();

            // Overrides the designer positions. With the panel top at 225, Done moves to 255,
            // Cancel to 264, and the error panel to 255 + 37 + 5 = 297, just below Done.
            btnDone.Top = pnlAdvanced.Top + 30;
            
            lnkCancel.Top = btnDone.Top + 9;
            pnlError.Top = btnDone.Top + btnDone.Height + 5;

            // A Graphics object from this control gives the DPI of the screen it is drawn on; the
            // using block disposes of it.
            using (Graphics g = this.CreateGraphics())
            {
                float xDpi = 0;  //set dpi scaling factor for X
                xDpi = g.DpiX; // For DPI setting of Win 7
                if (xDpi != defaultDPI)
                {
                    // For example, at 120 DPI the factor is 96 / 120 = 0.8, so a 9-point font
                    // becomes 7.2 points.
                    currentScaleFactor = defaultDPI / xDpi;
                    SetFontFactorDPIChange();
                }
            }

            // Runs after the DPI scaling, so the layout in SetCaptions measures labels at their
            // final font size.
            SetCaptions();
        }

        /// <summary>
        /// Sets the captions of the controls in the user control.
        /// The captions are based on the language specific culture.
        /// </summary>
        private void SetCaptions()
        {
            // The culture name comes from the host setting "app.culture"; an unknown name makes
            // the CultureInfo constructor throw.
            CultureInfo cultureInfo = new CultureInfo(HostController.Instance.AppSettings.GetSetting("app.culture").ToString());
            Thread.CurrentThread.CurrentUICulture = cultureInfo;

            // Setting Resource.Culture makes every Resource property below return text in that
            // culture.
            Resource.Culture = cultureInfo;

            lblServiceSetup.Text = Resource.YouTubeSetting_lblSetupYourYouTubeBackup_Text;
            lblServiceName.Text = Resource.YouTubeSetting_lblServiceName_Text;
            lblSetup.Text = Resource.YouTubeSetting_lblSetup_Text;
            lblAccountDetails.Text = Resource.YouTubeSetting_lblAccountDetails_Text;
            lnkHelp.Text = Resource.YouTubeSetting_lblWhyAmIAsked_Text;
            lblYouTubeUserName.Text = Resource.YouTubeSetting_lblUserName_Text;
            lblYouTubePassword.Text = Resource.YouTubeSetting_lblPassword_Text;
            lblAdvanced.Text = Resource.YouTubeSetting_lblAdvanced_Text;
            lblBoxBackupOnlyItamNewerThan.Text = Resource.YouTubeSetting_lblBackupOnlyItemNewerThan_Text;
            lblLimitFileTypeToBackup.Text = Resource.YouTubeSetting_lblLimitFileTypeToBackup_Text;
            lblTerminateBackupYouTubeService.Text = Resource.YouTubeSetting_lblTerminateBackingupService_Text;
            lnkCancel.Text = Resource.YouTubeSetting_lnkCancel_Text;
            // The localized texts change the widths of the AutoSize labels, so the breadcrumb
            // icon, the Setup label, the Advanced arrow and the help link are placed again against
            // the new right edges.
            pictboxBreadCrumIcon.Left = lblServiceName.Right + 2;
            lblSetup.Left = pictboxBreadCrumIcon.Right + 2;
            picBoxCloseAdvanced.Location = new Point(lblAdvanced.Location.X + lblAdvanced.Width, picBoxCloseAdvanced.Location.Y);
            lnkHelp.Location = new Point(lblAccountDetails.Location.X + lblAccountDetails.Width + 2, lnkHelp.Location.Y);
            btnDone.Text = Resource.YouTubeSetting_btnDone_Text;
        }

        /// <summary>
        /// Rebuilds each font at the scaled size. Only direct children of the control and of
        /// pnlAdvanced are visited, so controls nested deeper, such as the label inside the error
        /// panel, keep their size.
        /// </summary>
        private void SetFontFactorDPIChange()
        {
            foreach (Control ctrl in this.Controls)
            {
                ctrl.Font = new Font(ctrl.Font.Name, ctrl.Font.Size * currentScaleFactor, ctrl.Font.Style, GraphicsUnit.Point);
            }

            foreach (Control ctrl in pnlAdvanced.Controls)
            {
                ctrl.Font = new Font(ctrl.Font.Name, ctrl.Font.Size * currentScaleFactor, ctrl.Font.Style, GraphicsUnit.Point);
            }
        }

        /// <summary>
        /// Used to detect whether device is in Lock mode.
        /// The caller of this method can be either Tools settings or OOBE settings.
        /// </summary>
        public bool DeviceInLockMode
        {
            // Write-only; the value is used only when Done writes the settings.
            set { this.deviceInLockMode = value; }
        }

        /// <summary>
        /// Event Handler for Default Calendar 
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void picBoxCalendarDisable_Click(object sender, System.EventArgs e)
        {
            // The first click opens the calendar and shows the calendar button as active; the next
            // click goes through SetCalenderInvisible.
            if (isCalendarClicked == false)
            {
                SetCalendar(true);

                picBoxCalendarDisable.NormalImage = Resource.YouTubeSetting_ButtonCalendarNormal;
                picBoxCalendarDisable.HoverImage = Resource.YouTubeSetting_ButtonCalendarHover;
            }
            else
                SetCalenderInvisible();
        }

        /// <summary>
        /// Closes the calendar. If it was open and no date has been chosen, it also unchecks the
        /// "newer than" option, so the check box is never left checked with an empty date.
        /// </summary>
        private void SetCalenderInvisible()
        {
            if (ctrlCalendar.Visible == true)
            {
                if (string.IsNullOrEmpty(this.txtBoxCalendar.Text.Trim()))
                {
                    this.isBackupDateClicked = false;
                    picBoxBackupOnlyItamNewerThan.Image = Resource.YouTubeSetting_CheckBoxNoCheck;
                    picBoxCalendarDisable.Enabled = false;
                    picBoxCalendarDisable.NormalImage = Resource.YouTubeSetting_ButtonCalendarDisable;
                    picBoxCalendarDisable.HoverImage = null; ;

                    txtBoxCalendar.Text = "";
                }
            }
            SetCalendar(false);
        }

        /// <summary>
        /// Event Handler for Backup Items Newer than Checkbox
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void picBoxBackupOnlyItamNewerThan_Click(object sender, System.EventArgs e)
        {
            // Common.RaiseEvent decides whether this click is acted on; the toggle runs only when
            // it returns true.
            if (Common.RaiseEvent(e))
                BackupItemNewerThanCheckBoxClick();
        }

        /// <summary>
        /// Toggles the "newer than" option in response to a click. Checking it enables the calendar
        /// button and opens the calendar at once; unchecking it closes the calendar and clears the
        /// chosen date.
        /// </summary>
        private void BackupItemNewerThanCheckBoxClick()
        {
            if( this.isBackupDateClicked == false)
            {
                this.picBoxBackupOnlyItamNewerThan.Image = Resource.YouTubeSetting_CheckBoxwithCheckMarkNormal;
                this.isBackupDateClicked = true;
                this.picBoxCalendarDisable.NormalImage = Resource.YouTubeSetting_ButtonCalendarNormal;
                this.picBoxCalendarDisable.HoverImage = Resource.YouTubeSetting_ButtonCalendarHover;
                this.picBoxCalendarDisable.Enabled = true;
                this.txtBoxCalendar.Enabled = true;

                this.ctrlCalendar.Select();
                this.ctrlCalendar.Focus(); 

                SetCalendar(true);
            }
            else // is Clicked
            {
                picBoxBackupOnlyItamNewerThan.Image = Resource.YouTubeSetting_CheckBoxNoCheck;
                picBoxCalendarDisable.NormalImage = Resource.YouTubeSetting_ButtonCalendarDisable;
                picBoxCalendarDisable.HoverImage = null;
                isBackupDateClicked = false;
                SetCalendar(false);
                picBoxCalendarDisable.Enabled = false;
                txtBoxCalendar.Text = "";
            }
        }

        /// <summary>
        /// Event Handler for Advanced Label
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void picBoxCloseAdvanced_Click(object sender, EventArgs e)
        {
            // Wired both to the arrow picture and to the Advanced label; it closes any open
            // calendar before the panel is shown or hidden.
            if (Common.RaiseEvent(e))
            {
                SetCalenderInvisible();

                AdvancedButtonClick();

                pnlAdvanced.Refresh();
            }
        }

        /// <summary>
        /// When the panel opens, Done moves to 68 pixels above the panel's bottom, 225 + 220 - 68 =
        /// 377 at the designer height. When it closes, Done returns to 30 pixels below the panel's
        /// top. Cancel and the error panel always follow Done.
        /// </summary>
        private void AdvancedButtonClick()
        {
            if( this.isAdvancedTabExpanded == false)
            {
                this.picBoxCloseAdvanced.Image = Resource.YouTubeSetting_CloseAdvanced;
                this.isAdvancedTabExpanded = true;
                this.pnlAdvanced.Visible = true;
                // Done overlaps the panel area once the panel is shown, so it is brought in front
                // to stay clickable.
                btnDone.BringToFront();
                btnDone.Top = pnlAdvanced.Top + (pnlAdvanced.Height - 68);
                    
                    pnlError.Top = btnDone.Top + btnDone.Height  + 5;
            }
            else
            {
                picBoxCloseAdvanced.Image = Resource.YouTubeSetting_IconOpenAdvanced;
                isAdvancedTabExpanded = false;
                this.pnlAdvanced.Visible = false;
                btnDone.Top = pnlAdvanced.Top + 30;

                pnlError.Top = btnDone.Top + btnDone.Height + 5;
            }

            lnkCancel.Top = btnDone.Top + 9;
            lnkCancel.BringToFront();
        }

        /// <summary>
        /// Sets up the "newer than" option when settings are loaded, flipping isBackupDateClicked
        /// the same way the click handler does. When it checks the box with settings present, it
        /// loads the stored date and leaves the calendar closed; with no settings, it opens the
        /// calendar instead.
        /// </summary>
        private void SetBackupFromDateUI()
        {
            if (this.isBackupDateClicked == false)
            {
                this.picBoxBackupOnlyItamNewerThan.Image = Resource.YouTubeSetting_CheckBoxwithCheckMarkNormal;
                this.isBackupDateClicked = true;
                this.picBoxCalendarDisable.NormalImage = Resource.YouTubeSetting_ButtonCalendarNormal;
                this.picBoxCalendarDisable.HoverImage = Resource.YouTubeSetting_ButtonCalendarHover;

                if (this.srvSettings != null)
                {
                    // GetSetting is checked for both null and an empty string before the stored
                    // date is formatted for display.
                    if (this.srvSettings.GetSetting("service.backupFrom") != null &&
                        this.srvSettings.GetSetting("service.backupFrom").ToString() != String.Empty)
                        this.txtBoxCalendar.Text = Common.GetDateFromSettingsObjectAsString(srvSettings.GetSetting("service.backupFrom"), false);

                    SetCalendar(false);
                }
                else
                    SetCalendar(true);

                this.picBoxCalendarDisable.Enabled = true;
                this.ctrlCalendar.Focus();
            }
            else // is Clicked
            {
                picBoxBackupOnlyItamNewerThan.Image = Resource.YouTubeSetting_CheckBoxNoCheck;
                picBoxCalendarDisable.NormalImage = Resource.YouTubeSetting_ButtonCalendarDisable;
                picBoxCalendarDisable.HoverImage = null;
                isBackupDateClicked = false;
                SetCalendar(false);
                picBoxCalendarDisable.Enabled = false;
                txtBoxCalendar.Text = "";
            }
        }

        /// <summary>
        /// Event Handler for Lose Focus of Calendar - Picturebox
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void calender_Leave(object sender,EventArgs e)
        {
        }

        /// <summary>
        /// Event Handler for YouTube Backup Enabled Picturebox/Label
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void SetupYouTubeBackupCtrl_Click(object sender, EventArgs e)
        {
            // Same rule as pnlAdvanced_Click: closing an open calendar with no date chosen
            // unchecks the "newer than" option.
            if (ctrlCalendar.Visible == true && string.IsNullOrEmpty(this.txtBoxCalendar.Text.Trim()))
            {
                isBackupDateClicked = false;
                picBoxBackupOnlyItamNewerThan.Image = Resource.YouTubeSetting_CheckBoxNoCheck;
                picBoxCalendarDisable.Enabled = false;
                picBoxCalendarDisable.NormalImage = Resource.YouTubeSetting_ButtonCalendarDisable;
                picBoxCalendarDisable.HoverImage = null; ;

                txtBoxCalendar.Text = "";
            }
            SetCalendar(false);                
        }

        /// <summary>
        /// Wired to clicks on the Advanced panel and on the control itself, so clicking elsewhere
        /// closes the calendar.
        /// </summary>
        private void pnlAdvanced_Click(object sender, EventArgs e)
        {
            if (ctrlCalendar.Visible == true)
            {
                //if the textbox is empty then Uncheck the "Backup Only Items Newer than Checkbox"
                if (string.IsNullOrEmpty(this.txtBoxCalendar.Text.Trim()))
                {
                    this.isBackupDateClicked = false;
                    picBoxBackupOnlyItamNewerThan.Image = Resource.YouTubeSetting_CheckBoxNoCheck;
                    picBoxCalendarDisable.Enabled = false;
                    picBoxCalendarDisable.NormalImage = Resource.YouTubeSetting_ButtonCalendarDisable;
                    picBoxCalendarDisable.HoverImage = null; ;

                    txtBoxCalendar.Text = "";
                }
            }
            SetCalendar(false);
        }

        /// <summary>
        /// Event Handler for Select of Date in Calendar
        /// </summary>
        /// <param name="date">System.DateTime</param>
        private void calender_DateSelected(System.DateTime date)
        {
            // Only the date part is compared, so any time today is accepted. A future date keeps
            // the calendar open and shows a warning in the error panel, which SetCalendar(false)
            // removes later.
            if (date.Date > DateTime.Today)
            {
                pnlError.Visible = true;
                lblNamePasswordError.Text = Resource.Calendar_FutureDateWarningMessage;
                ctrlCalendar.Visible = true;
                ctrlCalendar.Show();
                return;
            }

            // The chosen date is stored as display text; PopulateServiceSettings saves this text
            // as "service.backupFrom".
            this.txtBoxCalendar.Text = Common.GetDateFromSettingsObjectAsString(date, false);
            SetCalendar(false);
        }

        /// <summary>
        /// Event Handler for Done Label
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnDone_Click(object sender, EventArgs e)
        {
            // IsValid closes the calendar and requires a user name and password that are not
            // blank; otherwise only the error panel is shown.
            if (IsValid())
            {
                PopulateServiceSettings();

                // The trimmed text is compared with the values loaded at start; any change in
                // either field sends the new values to the connectivity test form.
                if ( this.initialValidUserName != txtboxYouTubeUserName.Text.Trim() ||
                     this.initialValidPwd != txtBoxYouTubePassword.Text.Trim())
                {
                    // The test form gets the settings object that already holds the new values;
                    // its result comes back through frmTestService_OnAuthenticationDone.
                    ServiceConnectivityTestingForm frmTestService = new ServiceConnectivityTestingForm(this.srvSettings);
                    frmTestService.Owner = ParentForm;
                    frmTestService.StartPosition = FormStartPosition.CenterScreen;

                    frmTestService.OnAuthenticationDone += new ServiceConnectivityTestingForm.AuthenticationDone(frmTestService_OnAuthenticationDone);
                    (this.ParentForm as ISCBUPluginVisible).ShowPopUpForm(frmTestService, true, true);
                }
                else // No need to test, return success. At this point in case of error with other settings in Advanced tab, this settings will get saved, which will come for Edit
                {
                    // With unchanged credentials, success is posted through BeginInvoke, so
                    // completion goes through the same path as a real test but after this handler
                    // returns. The other settings are still saved, because PopulateServiceSettings
                    // has already run.
                    this.BeginInvoke(new HandleTestConnectivityDoneCallback(HandleTestConnectivityDone),
                                        new object[] { true, null, 0 });
                }

                this.Focus();
            }
        }

        /// <summary>
        /// event stating authentication issue
        /// </summary>
        /// <param name="status">bool</param>
        void frmTestService_OnAuthenticationDone(bool status, ServiceConnectivityTestingForm frm, Int32 errorCode)
        {
            // BeginInvoke moves the result onto this control's UI thread before
            // HandleTestConnectivityDone closes the form and updates the controls.
            this.BeginInvoke(new HandleTestConnectivityDoneCallback(HandleTestConnectivityDone),
                                        new object[] { status, frm, errorCode });
        }

        /// <summary>
        /// Closes the test form, if there is one, then reports the result. Success raises
        /// SettingsDoneClicked with Tag "Done". Failure shows an error and, if a listener is
        /// attached, restores the loaded values and raises the event with Tag "Error".
        /// </summary>
        private void HandleTestConnectivityDone(bool status, ServiceConnectivityTestingForm frm, Int32 errorCode)
        {
            if (frm != null)
                frm.Close();

            if (status == true)
            {
                if (this.SettingsDoneClicked != null)
                {
                    this.Tag = "Done";
                    PluginSettingsEventArgs args = new PluginSettingsEventArgs(this.srvSettings);
                    this.SettingsDoneClicked(this, args);
                }
                btnDone.Enabled = true;
            }
            else
            {
                pnlError.Visible = true;
                // Looks up a resource named "Error_" plus the code, such as "Error_5" for code 5;
                // if there is none, the generic invalid user name or password text is used. The
                // text is then formatted with the service name as argument {0}.
                string strError = Resource.ResourceManager.GetString("Error_" + errorCode.ToString());
                if (string.IsNullOrEmpty(strError))
                    strError = Resource.YouTubeSetting_lblInvalidUserPassword;

                lblNamePasswordError.Text = String.Format(strError, this.srvSettings.GetSetting("service.name").ToString());

                btnDone.Enabled = true;

                // Load Old Settings
                if (this.SettingsDoneClicked != null)
                {
                    // The values written by PopulateServiceSettings are replaced by the snapshot
                    // taken in InitializeControl, so the host receives the old settings along with
                    // the error.
                    this.srvSettings.SetSetting("service.authenticationPwd", this.strPwd);
                    this.srvSettings.SetSetting("service.autheticationId", this.strUserId);
                    this.srvSettings.SetSetting("service.enabled", this.serviceEnabled.ToString().ToLower());

                    if (!string.IsNullOrEmpty(this.strDate))
                    {
                        this.srvSettings.SetSetting("service.backupFrom", Common.GetDateFromSettingsObjectAsString(this.strDate, false));
                        isBackupDateClicked = true;
                    }
                    else
                        isBackupDateClicked = false;

                    this.Tag = "Error";
                    PluginSettingsEventArgs args = new PluginSettingsEventArgs(this.srvSettings);
                    this.SettingsDoneClicked(this, args);
                }
            }

        }

        /// <summary>
        /// Capture the User Selection and Populate the Values in the ServiceSettings object.        
        /// </summary>
        private void PopulateServiceSettings()
        {
            // The password and user name are stored as typed, without trimming, although
            // validation checks the trimmed text.
            this.srvSettings.SetSetting("service.authenticationPwd", this.txtBoxYouTubePassword.Text);
            this.srvSettings.SetSetting("service.autheticationId", this.txtboxYouTubeUserName.Text);

            // The enabled state is read from the displayed label text: only the "disabled" text
            // stores "false", and any other text stores "true".
            if (lblYouTubeBackupEnable.Text == Resource.YouTubeSetting_lblBackupDisable_Text)
            {
                this.srvSettings.SetSetting("service.enabled", "false");
            }
            else
            {
                this.srvSettings.SetSetting("service.enabled", "true");
            }
            // Stores the calendar text as shown; an empty text box stores an empty string.
            this.srvSettings.SetSetting("service.backupFrom", this.txtBoxCalendar.Text);
            //Add CEK Only if the device is in Lock mode.
            if (this.deviceInLockMode)
            {
                Security security = new Security();
                // Convert.ToString turns a missing value into an empty string, so both null and
                // empty lead to a new value being generated.
                string strCEK = Convert.ToString(this.srvSettings.GetSetting("service.CEK"));
                if ((strCEK == null) || (strCEK == String.Empty))
                {
                    strCEK = security.GetNewUserDataSaltValue();
                    this.srvSettings.SetSetting("service.CEK", strCEK);
                }
            }
        }


        /// <summary>
        /// Asks the plugin repository for the plugin with this service id; a status of 1 replaces
        /// srvSettings with the plugin's own settings object.
        /// </summary>
        private void GetPluginSettings()
        {
            IPlugin plugin = null;
            int pluginRepositoryStatus = PluginRepository.Instance.GetPlugin(this.srvSettings.GetSetting("service.serviceId").ToString(), out plugin);
            if (pluginRepositoryStatus == 1)
            {
                srvSettings = plugin.GetPluginSettings();
            }
        }

        /// <summary>
        /// Returns true only when both fields contain text that is not blank after trimming; as a
        /// side effect it closes the calendar and shows or hides the error panel.
        /// </summary>
        private bool IsValid()
        {
            SetCalendar(false);
            bool isValid = false;

            if (string.IsNullOrEmpty(this.txtboxYouTubeUserName.Text.Trim()) || string.IsNullOrEmpty(this.txtBoxYouTubePassword.Text.Trim()))
            {
                this.pnlError.Visible = true;
                isValid = false;
            }
            else
            {
                this.pnlError.Visible = false;
                isValid = true;
            }

            return isValid;
        }
         
        /// <summary>
        /// Iniitlalize the controls on the user control with the values of Service Settings
        /// </summary>
        private void InitializeControl()
        {

            // A missing password setting is treated as a new service. Its settings are fetched
            // from the plugin, and the terminate link is hidden because there is no backup to
            // delete yet.
            if (this.srvSettings.GetSetting("service.authenticationPwd") == null)
            {
                GetPluginSettings();

                this.lblTerminateBackupYouTubeService.Visible = false;
                this.picBoxTerminateBackupFacebookService.Visible = false;

                this.pictBoxNavigateBack.Image = Resource.YouTubeSetting_BackButton_Disabled;
            }
            else
            {
                this.lblTerminateBackupYouTubeService.Visible = true;
                this.picBoxTerminateBackupFacebookService.Visible = true;

                this.pictBoxNavigateBack.Image = Resource.YouTubeSetting_BackButton_Disabled;
            }

            // Snapshot of the loaded values, used by Cancel and by a failed test to put them back.
            strPwd = this.srvSettings.GetSetting("service.authenticationPwd").ToString();
            strUserId = this.srvSettings.GetSetting("service.autheticationId").ToString();
            Boolean.TryParse(this.srvSettings.GetSetting("service.enabled").ToString(), out this.serviceEnabled);


            if ((this.srvSettings.GetSetting("service.backupFrom") != null) && ! string.IsNullOrEmpty(this.srvSettings.GetSetting("service.backupFrom").ToString()))
                strDate = Common.GetDateFromSettingsObjectAsString(this.srvSettings.GetSetting("service.backupFrom"), false);

            this.txtBoxYouTubePassword.Text = this.srvSettings.GetSetting("service.authenticationPwd").ToString();
            this.txtboxYouTubeUserName.Text = this.srvSettings.GetSetting("service.autheticationId").ToString();
            initialValidUserName = txtboxYouTubeUserName.Text;
            initialValidPwd = txtBoxYouTubePassword.Text;

            // Set to the opposite of the wanted state, because SetBackupFromDateUI flips it. An
            // empty stored date gives true here, and SetBackupFromDateUI then draws the box
            // unchecked.
            if (String.IsNullOrEmpty(this.srvSettings.GetSetting("service.backupFrom").ToString()))
                isBackupDateClicked = true;
            else
                isBackupDateClicked = false;

            SetBackupFromDateUI();

            // A stored "true" (in any case) draws the "enabled" state; SetBackupEnabledUI then
            // flips the flag so the next click draws "disabled".
            if (this.srvSettings.GetSetting("service.enabled").ToString().ToLower() == "true")
                isBackupEnableClicked = true;
            else
                isBackupEnableClicked = false;

            SetBackupEnabledUI();

            // Same rule as the text-changed handler: Done starts enabled only when both loaded
            // credentials are not blank.
            if (!(string.IsNullOrEmpty(this.txtBoxYouTubePassword.Text.Trim())) && !(string.IsNullOrEmpty(this.txtboxYouTubeUserName.Text.Trim())))
                btnDone.Enabled = true;
            else
                btnDone.Enabled = false;

            // Makes Enter in the parent form trigger Done.
            if (ParentForm != null)
                ParentForm.AcceptButton = this.btnDone;

            txtboxYouTubeUserName.Focus();
        }
        
        /// <summary>
        /// Event Handler for YouTube Backup Enable/Disable Link
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void linkDisable_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each accepted click swaps between the enabled and disabled texts and images; the
            // stored value changes only when Done writes the label state.
            if (Common.RaiseEvent(e))
                SetBackupEnabledUI();
        }

        /// <summary>
        /// The only place that shows or hides the calendar. Cancel is hidden while the calendar is
        /// open. Opening the calendar sets it to the chosen date, or to now when none is chosen,
        /// and gives it focus.
        /// </summary>
        private void SetCalendar(bool isVisible)
        {
            ctrlCalendar.Visible = isVisible;
            isCalendarClicked = isVisible;
            lnkCancel.Visible = !isVisible;
            
            if (isVisible)
            {
                if (txtBoxCalendar.Text != null && txtBoxCalendar.Text != "")
                    ctrlCalendar.SetCalendarDate(Common.GetDateFromSettingsObject(txtBoxCalendar.Text));
                else
                    ctrlCalendar.SetCalendarDate(DateTime.Now);

                ctrlCalendar.Select();
                ctrlCalendar.Focus();
                ctrlCalendar.BringToFront();
            }
            else
            {
                // Closing the calendar clears the error panel only when it shows the future-date
                // warning, so credential errors stay visible.
                if ((lblNamePasswordError.Text == Resource.Calendar_FutureDateWarningMessage) && pnlError.Visible)
                    pnlError.Visible = false;
            } 
        }

        /// <summary>
        /// Draws the state the flag asks for, then flips the flag. The link is placed right after
        /// the label because the label's width changes with its text.
        /// </summary>
        private void SetBackupEnabledUI()
        {
            if (isBackupEnableClicked == true)
            {
                lblYouTubeBackupEnable.Text = Resource.YouTubeSetting_lblBackupEnable_Text;
                linkDisable.Text = Resource.YouTubeSetting_lnkBackupDisable_Text;
                picBoxYouTubeBackupEnableDisable.Image = Resource.YouTubeSetting_RoundCheckMark;
                this.isBackupEnableClicked = false;
            }
            else
            {
                lblYouTubeBackupEnable.Text = Resource.YouTubeSetting_lblBackupDisable_Text;
                linkDisable.Text = Resource.YouTubeSetting_lnkBackupEnable_Text;
                picBoxYouTubeBackupEnableDisable.Image = Resource.YouTubeSetting_RoundX;
                this.isBackupEnableClicked = true;
            } 
            linkDisable.Left = lblYouTubeBackupEnable.Right;
        }

        /// <summary>
        /// Event Handler for Why Am I Asked Link
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Common.RaiseEvent(e))
            {
              // Opens the help address stored in the host setting "youtube.setupURL".
              Common.LaunchBrowser(HostController.Instance.AppSettings.GetSetting("youtube.setupURL").ToString());
            }
        }
        /// <summary>
        /// external clients should call this method to set the settings in this object.
        /// </summary>
        /// <param name="srvSettings"></param>
        public void SetServiceSettings(ServiceSettings srvSettings)
        {
            // Entry point for hosts: the settings must be set here before Done or Cancel is used,
            // because both read srvSettings.
            this.srvSettings = srvSettings;
            this.InitializeControl();
        }

        /// <summary>
        /// To display any errors which pops up after validation
        /// </summary>
        /// <param name="strMessage"></param>
        public void ShowError(string strMessage)
        {
            // A null message leaves the error panel as it is.
            if (strMessage != null)
            {
                pnlError.Visible = true;
                lblNamePasswordError.Text = strMessage;
            }
        }


        /// <summary>
        /// Event Handler for Cancel Link
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void linkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Common.RaiseEvent(e))
            {
                // Do not Save the Settings Data
                // Load Old Settings
                    {
                        // Cancel writes the loaded snapshot back into the shared settings, undoing
                        // anything a failed Done may have written, before notifying the host.
                        this.srvSettings.SetSetting("service.authenticationPwd", this.strPwd);
                        this.srvSettings.SetSetting("service.autheticationId", this.strUserId);
                        this.srvSettings.SetSetting("service.enabled", this.serviceEnabled.ToString().ToLower());

                        if (!string.IsNullOrEmpty(this.strDate))
                        {
                            this.srvSettings.SetSetting("service.backupFrom", Common.GetDateFromSettingsObjectAsString(this.strDate, false));
                            isBackupDateClicked = true;
                        }
                        else
                            isBackupDateClicked = false;
                    }
                    if (this.SettingsDoneClicked != null)
                    {
                        // The host tells Cancel apart from Done and Error by this Tag value.
                        this.Tag = "Cancel";
                        PluginSettingsEventArgs args = new PluginSettingsEventArgs(this.srvSettings);
                        this.SettingsDoneClicked(this, args);
                    }
            }
        }

        private void pictBoxNavigateBack_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Wired to both credential boxes: Done is enabled only while both hold text that is not
        /// blank after trimming, so "  " counts as empty.
        /// </summary>
        private void txtboxYouTubeUserNamePassword_TextChanged(object sender, EventArgs e)
        {
            if (!(string.IsNullOrEmpty(this.txtBoxYouTubePassword.Text.Trim())) && !(string.IsNullOrEmpty(this.txtboxYouTubeUserName.Text.Trim())))
                btnDone.Enabled = true;
            else
                btnDone.Enabled = false;
        }
  
        private void lnkHelp_MouseEnter(object sender, EventArgs e)
        {
            // Shows a hand cursor while the pointer is over the help link.
            this.lnkHelp.Cursor = Cursors.Hand;
        }

        private void lnkHelp_MouseLeave(object sender, EventArgs e)
        {
            this.lnkHelp.Cursor = Cursors.Default;
        }

        private void lnkHelp_MouseClick(object sender, MouseEventArgs e)
        {
            // Opens the same help address as lnkHelp_LinkClicked, without the RaiseEvent check.
            Common.LaunchBrowser(HostController.Instance.AppSettings.GetSetting("youtube.setupURL").ToString());
        } 
  
        private void lblTerminateBackupYouTubeService_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Common.RaiseEvent(e))
            {
                // Asks for confirmation in a pop-up; the answer arrives in
                // frmConfirmation_onUserAction.
                YouTubeDeleteBackupConfirmationForm frmConfirmation = new YouTubeDeleteBackupConfirmationForm();
                frmConfirmation.Owner = ParentForm;
                frmConfirmation.StartPosition = FormStartPosition.CenterParent;

                frmConfirmation.onUserAction += new YouTubeDeleteBackupConfirmationForm.UserAction(frmConfirmation_onUserAction);

                (this.ParentForm as ISCBUPluginVisible).ShowPopUpForm(frmConfirmation, true, true); 
            }
        }

        private void frmConfirmation_onUserAction(object sender)
        {
            // The answer is identified by the sender control's name. "picBtnCancel" or "lblCancel"
            // only returns focus to the parent form; any other sender asks the host to terminate
            // the service.
            Control userButton = (Control)sender;
            if ((userButton.Name == "picBtnCancel") || (userButton.Name == "lblCancel"))
            {
                if (ParentForm != null)
                    ParentForm.Focus();
            }
            else
            {
                if (this.SettingsDoneClicked != null)
                {
                    // The termination request is raised with the link itself as sender, and its
                    // Tag, not this control's Tag, carries "TerminateService".
                    lblTerminateBackupYouTubeService.Tag = "TerminateService";
                    PluginSettingsEventArgs args = new PluginSettingsEventArgs(this.srvSettings);
                    this.SettingsDoneClicked(lblTerminateBackupYouTubeService, args);
                }
            }
        } 
    }
} 
