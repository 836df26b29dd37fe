/*
 * Runs the settings panel for one Picasa backup service. SetServiceSettings hands in a
 * ServiceSettings object, and the panel shows its credentials, an optional "newer than" date
 * picked from a calendar, and an enabled/disabled toggle. Done validates the two text boxes and
 * copies the fields into the settings. It runs a connectivity test form only when the credentials
 * differ from those loaded, and the result comes back through BeginInvoke to
 * HandleTestConnectivityDone. Results reach the host through the SettingsDoneClicked event, with
 * this control's Tag set to Done, Error or Cancel, or with the terminate label as sender. Loaded
 * values are kept in private strings so Cancel and a failed test can restore them.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Host;
using Common = Selletor.CloudBackup.Common;

namespace SelleTor.CloudBackup.Plugin.PicasaSettings.Controls
{
    public partial class PicasaSettings : UserControl, IPluginSettings
    {

        /// <summary>
        /// Reference DPI for the designer font sizes; any other screen DPI triggers font rescaling
        /// in the constructor.
        /// </summary>
        private const float defaultDPI = 96.0F;
        /// <summary>
        /// Snapshot of the stored user id taken in InitializeControl, written back to the settings
        /// on Cancel or on a failed connectivity test.
        /// </summary>
        private string strUserId = string.Empty;
        /// <summary>
        /// Snapshot of the stored password, restored together with strUserId on Cancel or on a
        /// failed test.
        /// </summary>
        private string strPwd = string.Empty;
        /// <summary>
        /// Snapshot of the stored backup-from date as text; if it is empty, Cancel and the error
        /// path leave service.backupFrom untouched.
        /// </summary>
        private string strDate = string.Empty; 
        /// <summary>
        /// Multiplier applied to font sizes, 1.0 at the default DPI. At 120 DPI it becomes 96 / 120
        /// = 0.8, so a 9 pt font turns into 7.2 pt.
        /// </summary>
        private float currentScaleFactor = 1.0F;

        #region PrivateFields

        /// <summary>
        /// Tracks whether the advanced panel is open; AdvancedButtonClick flips it on every call.
        /// </summary>
        private bool isAdvancedTabExpanded;
        /// <summary>
        /// Acts as a toggle consumed by SetBackupFromDateUI and BackupItemNewerThanCheckBoxClick.
        /// Those methods check the box when it is false and uncheck it when it is true, then store
        /// the new state.
        /// </summary>
        private bool isBackupDateClicked;
        /// <summary>
        /// Kept equal to the calendar's visibility by SetCalendar, so the calendar button can open
        /// or close it as a toggle.
        /// </summary>
        private bool isCalendarClicked;
        /// <summary>
        /// Holds the state SetBackupEnabledUI will show next, not the current one. After "enabled"
        /// is shown it becomes false, so the next Disable click shows "disabled".
        /// </summary>
        private bool isBackupEnableClicked = true;

        /// <summary>
        /// Only set from outside; when true, PopulateServiceSettings makes sure service.CEK has a
        /// value before the settings are handed on.
        /// </summary>
        private bool deviceInLockMode = false;

        /// <summary>
        /// The settings being edited. It stays null until SetServiceSettings runs, and Done, Cancel
        /// and terminate all read it.
        /// </summary>
        ServiceSettings srvSettings;

        /// <summary>
        /// Credentials as loaded, compared on Done to decide whether a new connectivity test is
        /// needed.
        /// </summary>
        private string initialValidUserName = string.Empty;
        private string initialValidPwd = string.Empty;

        /// <summary>
        /// Parsed from service.enabled at load; it stays false if the stored text is not a valid
        /// bool. It is restored on Cancel or on a failed test.
        /// </summary>
        private bool serviceEnabled;

        #endregion

        #region Public Methods

        public PicasaSettings()
        {
            // Designer layout must exist before the positions and fonts below are adjusted.
            InitializeComponent();

            // Places Done just below the collapsed advanced header: with the designer values 225 +
            // 30 gives 255. Cancel then sits at 264, and the error panel at 255 + 31 + 5 = 291.
            picBtnDone.Top = pnlAdvanced.Top + 30;

            linkCancel.Top = picBtnDone.Top + 9;
            pnlError.Top = picBtnDone.Top + picBtnDone.Height + 5;

            // CreateGraphics reads the current screen DPI; the Graphics is disposed right after by
            // the using block.
            using (Graphics gfx = this.CreateGraphics())
            {
                float Dpi = 0;
                Dpi = gfx.DpiX;
                if (Dpi != defaultDPI)
                {
                    // A ratio below 1 on high-DPI screens shrinks the fonts.
                    currentScaleFactor = defaultDPI / Dpi;
                    SetFontFactorDPIChange();
                }
            }
            SetCaptions();
        }

        private void SetFontFactorDPIChange()
        {
            // Only direct children are visited, so controls inside pnlAdvanced and pnlError keep
            // their size unless handled explicitly.
            foreach (Control ctrl in this.Controls)
            {
                ctrl.Font = new Font(ctrl.Font.Name, ctrl.Font.Size * currentScaleFactor, ctrl.Font.Style, GraphicsUnit.Point);
            }
            // This label sits inside pnlAdvanced and is missed by the loop above, so it is scaled
            // on its own.
            lblTerminateBackupFacebookService.Font = new Font(lblTerminateBackupFacebookService.Font.Name, lblTerminateBackupFacebookService.Font.Size * currentScaleFactor, GraphicsUnit.Point);
        }

        private void SetCaptions()
        {
            // The culture name comes from the host's app.culture setting. Setting both the thread
            // UI culture and Resource.Culture makes the lookups below return the localized
            // strings.
            CultureInfo crl = new CultureInfo(HostController.Instance.AppSettings.GetSetting("app.culture").ToString());

            Thread.CurrentThread.CurrentUICulture = crl;
            Resource.Culture = crl;

            lblServiceSetup.Text = Resource.PicasaSetting_lblSetupYourPicasaBackup_Text;
            lblServiceName.Text = Resource.PicasaSetting_lblServiceName_Text;
            lblSetup.Text = Resource.PicasaSetting_lblSetup_Text;

            lblAccountDetails.Text = Resource.PicasaSetting_lblAccountDetails_Text;
            lnkHelp.Text = Resource.PicasaSetting_lblWhyAmIAsked_Text;
            lblPicasaUserName.Text = Resource.PicasaSetting_lblUserName_Text;
            lblPicasaPassword.Text = Resource.PicasaSetting_lblPassword_Text;
            lblAdvanced.Text = Resource.PicasaSetting_lblAdvanced_Text;
            lblBoxBackupOnlyItamNewerThan.Text = Resource.PicasaSetting_lblBackupOnlyItemNewerThan_Text;
            lblLimitFileTypeToBackup.Text = Resource.PicasaSetting_lblLimitFileTypeToBackup_Text;
            lblTerminateBackupFacebookService.Text = Resource.PicasaSetting_lblTerminateBackingupService_Text; ;
            linkCancel.Text = Resource.PicasaSetting_lnkCancel_Text;
            picBtnDone.Text = Resource.PicasaSetting_btnDone_Text;

            // Localized texts change label widths, so the breadcrumb icon, Setup label, advanced
            // arrow and help text are re-chained to the right edge of their neighbours with a 2 px
            // gap.
            pictboxBreadCrumIcon.Left = lblServiceName.Right + 2;
            lblSetup.Left = pictboxBreadCrumIcon.Right + 2;
            picBoxCloseAdvanced.Location = new Point(lblAdvanced.Location.X + lblAdvanced.Width, picBoxCloseAdvanced.Location.Y);
            lnkHelp.Location = new Point(lblAccountDetails.Location.X + lblAccountDetails.Width + 2, lnkHelp.Location.Y);
        }

        /// <summary>
        /// Write-only; the host sets it before Done to request the CEK check in
        /// PopulateServiceSettings.
        /// </summary>
        public bool DeviceInLockMode
        {
            set { deviceInLockMode = value; }
        }

        public void ShowError(string strMessage)
        {
            // A null message is ignored and the panel stays as it was; any other string, even
            // empty, shows the error panel.
            if (strMessage != null)
            {
                pnlError.Visible = true;
                lblNamePasswordError.Text = strMessage;
            }
        }

        private void picBoxCalendarDisable_Click(object sender, EventArgs e)
        {
            // The button toggles the calendar: closed opens it and shows the normal calendar
            // image, open closes it.
            if (!isCalendarClicked)
            {
                SetCalendar(true);
                picBoxCalendarDisable.NormalImage = Resource.PicasaSetting_ButtonCalendarNormal;
            }
            else
            {
                SetCalenderInvisible();
            }
        }

        private void SetCalenderInvisible()
        {
            // Closing the calendar with no date in the text box also unchecks the "newer than" box
            // and disables the calendar button. This keeps a checked box from ever standing with
            // an empty date.
            if (ctrlCalendar.Visible == true && string.IsNullOrEmpty(txtBoxCalendar.Text.Trim()))
            {
                isBackupDateClicked = false;
                picBoxBackupOnlyItamNewerThan.Image = Resource.PicasaSetting_CheckBoxNoCheck;
                picBoxCalendarDisable.Enabled = false;
                picBoxCalendarDisable.NormalImage = Resource.PicasaSetting_ButtonCalendarDisable;
                picBoxCalendarDisable.HoverImage = null;
                txtBoxCalendar.Text = "";
            }
            SetCalendar(false);
        }

        private void picBoxBackupOnlyItamNewerThan_Click(object sender, EventArgs e)
        {
            // The click is handled only when Common.Common.RaiseEvent accepts the event args.
            if (Common.Common.RaiseEvent(e))
            {
                BackupItemNewerThanCheckBoxClick();
            }
        }

        private void BackupItemNewerThanCheckBoxClick()
        {

            // Checking the box enables the calendar button and opens the calendar right away.
            // Unchecking clears the date text, so PopulateServiceSettings later stores an empty
            // backupFrom.
            if (!isBackupDateClicked)
            {
                picBoxBackupOnlyItamNewerThan.Image = Resource.PicasaSetting_CheckBoxwithCheckMarkNormal;
                isBackupDateClicked = true;

                picBoxCalendarDisable.NormalImage = Resource.PicasaSetting_ButtonCalendarNormal;
                picBoxCalendarDisable.Enabled = true;
                picBoxCalendarDisable.HoverImage = Resource.PicasaSetting_ButtonCalendarHover;
                txtBoxCalendar.Enabled = true;

                ctrlCalendar.Select();
                ctrlCalendar.Focus();
                SetCalendar(true);
            }
            else
            {
                picBoxBackupOnlyItamNewerThan.Image = Resource.PicasaSetting_CheckBoxNoCheck;
                picBoxCalendarDisable.NormalImage = Resource.PicasaSetting_ButtonCalendarDisable;
                isBackupDateClicked = false;
                SetCalendar(false);
                picBoxCalendarDisable.Enabled = false;
                picBoxCalendarDisable.HoverImage = null;
                txtBoxCalendar.Text = "";     
            }
        }

        /// <summary>
        /// Before the panel is opened or closed, an open calendar with no date is closed and the
        /// checkbox reset, so nothing is left floating.
        /// </summary>
        private void picBoxCloseAdvanced_Click(object sender, EventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                SetCalenderInvisible();

                AdvancedButtonClick();
                // Refresh forces an immediate repaint of the panel after its visibility changes.
                pnlAdvanced.Refresh();
            }
        }

        private void AdvancedButtonClick()
        {
            if (!isAdvancedTabExpanded)
            {
                picBoxCloseAdvanced.Image = Resource.PicasaSetting_CloseAdvanced;
                isAdvancedTabExpanded = true;
                pnlAdvanced.Visible = true;
                picBtnDone.BringToFront();

                // Moves Done below the advanced options: with the designer height of 217, 225 +
                // 217 - 63 = 379. The error panel then sits at 379 + 31 + 5 = 415.
                picBtnDone.Top = pnlAdvanced.Top + pnlAdvanced.Height - 63;

                pnlError.Top = picBtnDone.Top + picBtnDone.Height + 5;
            }
            else
            {
                picBoxCloseAdvanced.Image = Resource.PicasaSetting_IconOpenAdvanced;
                isAdvancedTabExpanded = false;
                pnlAdvanced.Visible = false;

                // Collapsing puts Done back to the constructor position, 30 px below the panel's
                // top.
                picBtnDone.Top = pnlAdvanced.Top + 30;
                pnlError.Top = picBtnDone.Top + picBtnDone.Height + 5;
            }

            // Cancel is always kept 9 px below the top of Done and brought to front, whichever
            // branch ran.
            linkCancel.Top = picBtnDone.Top + 9;
            linkCancel.BringToFront();
        }

        /// <summary>
        /// Same toggle as the checkbox click, but used during load: when checking, it fills the
        /// text box from service.backupFrom and leaves the calendar closed. The calendar opens only
        /// when no settings object is present.
        /// </summary>
        private void SetBackupFromDateUI()
        {
            if (!isBackupDateClicked)
            {
                picBoxBackupOnlyItamNewerThan.Image = Resource.PicasaSetting_CheckBoxwithCheckMarkNormal;
                isBackupDateClicked = true;
                picBoxCalendarDisable.NormalImage = Resource.PicasaSetting_ButtonCalendarNormal;
                picBoxCalendarDisable.HoverImage = Resource.PicasaSetting_ButtonCalendarHover;

                if (srvSettings != null)
                {
                    // GetSetting is called with ToString here, so this branch expects
                    // service.backupFrom to be non-null whenever srvSettings is set.
                    if (!String.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
                    {
                        txtBoxCalendar.Text = Common.Common.GetDateFromSettingsObjectAsString(srvSettings.GetSetting("service.backupFrom"), false);
                    }
                    SetCalendar(false);
                }
                else
                {
                    SetCalendar(true);
                }

                picBoxCalendarDisable.Enabled = true;
                ctrlCalendar.Focus();
            }
            else
            {
                picBoxBackupOnlyItamNewerThan.Image = Resource.PicasaSetting_CheckBoxNoCheck;
                picBoxCalendarDisable.NormalImage = Resource.PicasaSetting_ButtonCalendarDisable;
                picBoxCalendarDisable.HoverImage = null;
                isBackupDateClicked = false;
                SetCalendar(false);
                picBoxCalendarDisable.Enabled = false;
                txtBoxCalendar.Text = "";
            }
        }

        private void calender_Leave(object sender, EventArgs e)
        {
            // Hides the calendar, which also clears a pending future-date warning inside
            // SetCalendar.
            SetCalendar(false);
        }

        private void SetupPicasaBackupCtrl_Click(object sender, EventArgs e)
        {
            // Applies the same reset as SetCalenderInvisible when the calendar is open with an
            // empty date, but leaves the hover image of the calendar button set.
            if (ctrlCalendar.Visible == true && string.IsNullOrEmpty(txtBoxCalendar.Text.Trim()))
            {
                isBackupDateClicked = false;
                picBoxBackupOnlyItamNewerThan.Image = Resource.PicasaSetting_CheckBoxNoCheck;
                picBoxCalendarDisable.Enabled = false;
                picBoxCalendarDisable.NormalImage = Resource.PicasaSetting_ButtonCalendarDisable;
                picBoxCalendarDisable.HoverImage = Resource.PicasaSetting_ButtonCalendarHover;
                txtBoxCalendar.Text = "";
            }
            SetCalendar(false);
        }

        /// <summary>
        /// Wired to clicks on both the advanced panel and the control itself, so clicking anywhere
        /// empty dismisses the calendar.
        /// </summary>
        private void pnlAdvanced_Click(object sender, EventArgs e)
        {
            if (ctrlCalendar.Visible == true && string.IsNullOrEmpty(txtBoxCalendar.Text.Trim()))
            {
                isBackupDateClicked = false;
                picBoxBackupOnlyItamNewerThan.Image = Resource.PicasaSetting_CheckBoxNoCheck;
                picBoxCalendarDisable.Enabled = false;
                picBoxCalendarDisable.NormalImage = Resource.PicasaSetting_ButtonCalendarDisable;
                picBoxCalendarDisable.HoverImage = null;
                txtBoxCalendar.Text = "";
            }
            SetCalendar(false);
        }

        private void calender_DateSelected(DateTime date)
        {
            // A date later than today is refused. For a date one day after today, the warning
            // appears in the error panel and the calendar stays open for another pick, and the
            // text box keeps its old value.
            if (date.Date > DateTime.Today)
            {
                pnlError.Visible = true;
                lblNamePasswordError.Text = Resource.Calendar_FutureDateWarningMessage;
                
                ctrlCalendar.Visible = true;
                ctrlCalendar.Show();
            }
            else
            {
                // An accepted date is formatted into the text box. Closing the calendar then hides
                // a future-date warning left from an earlier pick.
                this.txtBoxCalendar.Text = Common.Common.GetDateFromSettingsObjectAsString(date, false);
                SetCalendar(false);
            }
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            // Nothing is saved or tested unless both credential boxes hold non-blank text.
            if (IsValid())
            {
                // The form values go into srvSettings before the test, so the connectivity form
                // tests the new credentials.
                PopulateServiceSettings();

                //login again if user entered a different name or password
                //or if initial settings were empty
                if (initialValidUserName != txtboxPicasaUserName.Text.Trim() ||
                    initialValidPwd != txtBoxPicasaPassword.Text.Trim())
                {
                    // The test form owns the outcome and reports back through
                    // OnAuthenticationDone. The cast below needs the parent form to implement
                    // ISCBUPluginVisible, or an InvalidCastException is thrown.
                    ServiceConnectivityTestingForm frmTestService = new ServiceConnectivityTestingForm(srvSettings);
                    frmTestService.Owner = this.ParentForm;
                    frmTestService.StartPosition = FormStartPosition.CenterParent;
                    frmTestService.OnAuthenticationDone += new ServiceConnectivityTestingForm.AuthenticationDone(frmTestService_OnAuthenticationDone);
                    ((ISCBUPluginVisible)this.ParentForm).ShowPopUpForm(frmTestService, true, true);
                }
                else
                {
                    //no change in credentials, call handler directly
                    BeginInvoke(new HandleTestConnectivityDoneCallback(HandleTestConnectivityDone), true, null, 0);
                }

                // Takes focus back to this control after the popup or the queued call.
                this.Focus();
            }
      
        }           
  
        /// <summary>
        /// Called when is authenticated
        /// validation is done separately
        /// </summary>
        /// <param name="status"></param>
        private void frmTestService_OnAuthenticationDone(bool status, ServiceConnectivityTestingForm frm, int errorCode)
        {
            // BeginInvoke queues the handler onto this control's UI thread, so it runs there
            // whichever thread raised the event, after the current call has returned.
            BeginInvoke(new HandleTestConnectivityDoneCallback(HandleTestConnectivityDone),
                status, frm, errorCode);
        }

        /// <summary>
        /// Signature shared by the test callback and the direct call from Done, where the form is
        /// null and the code is 0.
        /// </summary>
        private delegate void HandleTestConnectivityDoneCallback(bool status, ServiceConnectivityTestingForm frm, int errorCode);
        private void HandleTestConnectivityDone(bool status, ServiceConnectivityTestingForm frm, int errorCode)
        {
            //close testing form if given
            if (frm != null)
            {
                // The testing form is closed here rather than by itself; on the
                // unchanged-credentials path frm is null and this is skipped.
                frm.Close();                
            }

            if (status)
            {                
                // The handler is copied to a local so the null check and the call use the same
                // delegate.
                PluginSettingsControlClicked handler = SettingsDoneClicked;
                if (handler != null)
                {
                    // The Tag tells the subscriber which action raised the event: Done, Error or
                    // Cancel.
                    this.Tag = "Done";
                    PluginSettingsEventArgs psEventArgs = new PluginSettingsEventArgs(srvSettings);
                    handler(this, psEventArgs);
                }

                // Done is re-enabled so the user can submit again.
                picBtnDone.Enabled = true;

            }
            else
            {
                pnlError.Visible = true;

                // Set string if string is missing in resources.
                string strErrorMsg = Resource.ResourceManager.GetString("Error_" + errorCode.ToString());
                if (string.IsNullOrEmpty(strErrorMsg))
                {
                    strErrorMsg = Resource.PicasaSetting_lblInvalidUserPassword;
                }

                // The message may contain a {0} placeholder, which receives the service name from
                // the settings.
                lblNamePasswordError.Text = string.Format(strErrorMsg, srvSettings.GetSetting("service.name").ToString());
                picBtnDone.Enabled = true;
                // On failure the snapshot values from load replace what PopulateServiceSettings
                // wrote, so the subscriber gets the last stored state. This only happens when
                // someone is subscribed.
                PluginSettingsControlClicked handler = SettingsDoneClicked;
                if (handler != null)
                {
                    srvSettings.SetSetting("service.authenticationPwd", strPwd);
                    srvSettings.SetSetting("service.autheticationId", strUserId);
                    srvSettings.SetSetting("service.enabled", serviceEnabled.ToString().ToLower());
                    if(!String.IsNullOrEmpty(strDate))
                    {
                        // The stored date is re-formatted, and the flag is set to match whether a
                        // date exists.
                        srvSettings.SetSetting("service.backupFrom", Common.Common.GetDateFromSettingsObjectAsString(strDate,false));
                        isBackupDateClicked = true;
                    }
                    else
                    {
                        isBackupDateClicked = false;
                    }
                    this.Tag = "Error";
                    PluginSettingsEventArgs psEventArgs = new PluginSettingsEventArgs(srvSettings);
                    handler(this, psEventArgs);
                }
            }
        }

        private void PopulateServiceSettings()
        {
            // Raw, untrimmed text is stored, while validity and change checks use the trimmed
            // text.
            srvSettings.SetSetting("service.authenticationPwd", txtBoxPicasaPassword.Text);
            srvSettings.SetSetting("service.autheticationId", txtboxPicasaUserName.Text);

            // The enabled state is read back from the label text: only the exact localized "backup
            // disabled" string yields false.
            if (lblPicasaBackupEnable.Text == Resource.PicasaSetting_lblBackupDisable_Text)
            {
                srvSettings.SetSetting("service.enabled", "false");
            }
            else
            {
                srvSettings.SetSetting("service.enabled", "true");
            }
            // The text box is copied as is, so an unchecked box (empty text) clears the
            // backup-from date.
            srvSettings.SetSetting("service.backupFrom", txtBoxCalendar.Text);

            if (deviceInLockMode)
            {
                Security objSecurity = new Security();
                string strCEK = Convert.ToString(srvSettings.GetSetting("service.CEK"));
                // An existing CEK is kept; a new one is generated only when the setting is null or
                // empty.
                if (strCEK == null || strCEK == string.Empty)
                {
                    strCEK = objSecurity.GetNewUserDataSaltValue();
                    srvSettings.SetSetting("service.CEK", strCEK);
                }
            }
        }

        private void GetPluginSettings()
        {
            IPlugin objPlugin = null;

            // Looks up the plugin by service.serviceId. On success its own settings replace
            // srvSettings; otherwise the object given to SetServiceSettings is kept.
            int iResult = PluginRepository.Instance.GetPlugin(srvSettings.GetSetting("service.serviceId").ToString(), out objPlugin);

            if (iResult == (int)PluginMessage.Success)
            {
                srvSettings = objPlugin.GetPluginSettings();
            }
        }

        private bool IsValid()
        {
            // Closes the calendar first, so a pending future-date warning does not stay visible.
            SetCalendar(false);
            bool isValid = false;

            // Whitespace-only input counts as empty. On failure the error panel shows whatever
            // message the label currently holds.
            if (String.IsNullOrEmpty(txtboxPicasaUserName.Text.Trim()) || String.IsNullOrEmpty(txtBoxPicasaPassword.Text.Trim()))
            {
                pnlError.Visible = true;
                isValid = false;
            }
            else
            {
                pnlError.Visible = false;
                isValid = true;
            }
            return isValid;
        }

        private void InitializeControl()
        {
            // A null password marks a service not yet set up: plugin defaults are loaded and the
            // terminate option is hidden. A configured service shows it.
            if (srvSettings.GetSetting("service.authenticationPwd") == null)
            {
                GetPluginSettings();
                lblTerminateBackupFacebookService.Visible = false;
                picBoxTerminateBackupFacebookService.Visible = false;
                pictBoxNavigateBack.Image = Resource.PicasaSetting_BackButton_Disabled;
            }
            else
            {
                lblTerminateBackupFacebookService.Visible = true;
                picBoxTerminateBackupFacebookService.Visible = true;
                pictBoxNavigateBack.Image = Resource.PicasaSetting_BackButton_Disabled;
            }

            // These snapshot values feed Cancel and the error path. The ToString calls require the
            // keys to be non-null after any reload.
            strPwd = srvSettings.GetSetting("service.authenticationPwd").ToString();
            strUserId = srvSettings.GetSetting("service.autheticationId").ToString();
            Boolean.TryParse(srvSettings.GetSetting("service.enabled").ToString(), out serviceEnabled);

            if (srvSettings.GetSetting("service.backupFrom") != null && !string.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
            {
                strDate = Common.Common.GetDateFromSettingsObjectAsString(srvSettings.GetSetting("service.backupFrom"), false);
            }

            txtBoxPicasaPassword.Text = srvSettings.GetSetting("service.authenticationPwd").ToString();
            txtboxPicasaUserName.Text = srvSettings.GetSetting("service.autheticationId").ToString();

            // Stored untrimmed and later compared against trimmed text, so surrounding spaces
            // count as a change.
            initialValidUserName = txtboxPicasaUserName.Text;
            initialValidPwd = txtBoxPicasaPassword.Text;

            // The flag is set to the opposite of the wanted state because SetBackupFromDateUI
            // flips it. An empty date leaves the box unchecked, and a stored date checks it and
            // fills the text box.
            if (string.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
            {
                isBackupDateClicked = true;
            }
            else
            {
                isBackupDateClicked = false;
            }
            SetBackupFromDateUI();

            // Same inversion as above: a stored "true" sets the flag so that SetBackupEnabledUI
            // shows "enabled" and then flips the flag.
            if ((srvSettings.GetSetting("service.enabled")).ToString().ToLower() == "true")
            {
                isBackupEnableClicked = true;
            }
            else
            {
                isBackupEnableClicked = false;
            }
            SetBackupEnabledUI();

            // The initial Done state follows the same rule as the text-changed handler: both
            // fields must be non-blank.
            if (!string.IsNullOrEmpty(txtBoxPicasaPassword.Text.Trim()) && !string.IsNullOrEmpty(txtboxPicasaUserName.Text.Trim()))
            {
                picBtnDone.Enabled = true;
            }
            else
            {
                picBtnDone.Enabled = false;
            }

            if (this.ParentForm != null)
            {
                // Pressing Enter in the hosting form then activates Done.
                this.ParentForm.AcceptButton = picBtnDone;
            }

            txtboxPicasaUserName.Focus();
        }

        private void linkDisable_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                // Only the labels and icon change here; the choice is saved when Done reads
                // lblPicasaBackupEnable.Text.
                SetBackupEnabledUI();
            }
        }

        /// <summary>
        /// Central switch for the calendar: it shows or hides it, keeps isCalendarClicked in step,
        /// and hides Cancel while the calendar is open, since the two overlap.
        /// </summary>
        private void SetCalendar(bool isVisible)
        {
            ctrlCalendar.Visible = isVisible;
            isCalendarClicked = isVisible;
            linkCancel.Visible = !isVisible;
            if (isVisible)
            {
                // The calendar opens on the date in the text box if there is one, otherwise on the
                // current date.
                if (txtBoxCalendar.Text != null && txtBoxCalendar.Text != "")
                {
                    ctrlCalendar.SetCalendarDate(Common.Common.GetDateFromSettingsObject(txtBoxCalendar.Text));
                }
                else
                {
                    ctrlCalendar.SetCalendarDate(DateTime.Now);
                }
                ctrlCalendar.Select();
                ctrlCalendar.Focus();
                ctrlCalendar.BringToFront();
            }
            else if ((lblNamePasswordError.Text == Resource.Calendar_FutureDateWarningMessage) && pnlError.Visible)
            {
                // Only the future-date warning is cleared here; any other error message stays
                // visible.
                pnlError.Visible = false;
            }
        }

        private void SetBackupEnabledUI()
        {
            if (isBackupEnableClicked)
            {
                lblPicasaBackupEnable.Text = Resource.PicasaSetting_lblBackupEnable_Text;
                linkDisable.Text = Resource.PicasaSetting_lnkBackupDisable_Text;
                picBoxPicasaBackupEnableDisable.Image = Resource.PicasaSetting_RoundCheckMark;
                isBackupEnableClicked = false;
            }
            else
            {
                lblPicasaBackupEnable.Text = Resource.PicasaSetting_lblBackupDisable_Text;
                linkDisable.Text = Resource.PicasaSetting_lnkBackupEnable_Text;
                picBoxPicasaBackupEnableDisable.Image = Resource.PicasaSetting_RoundX;
                isBackupEnableClicked = true;
            }
            // The link is kept flush with the label's right edge, since the localized texts differ
            // in width.
            linkDisable.Left = lblPicasaBackupEnable.Right;
        }
        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The help address comes from the host's picasa.setupURL setting and opens in a
            // browser.
            string helpUrl = HostController.Instance.AppSettings.GetSetting("picasa.setupURL").ToString();
            Common.Common.LaunchBrowser(helpUrl);
        }

        void frmConfirmation_onUserAction(object sender)
        {
            // The confirmation form reports which control was pressed. Only the names picBtnCancel
            // and lblCancel count as cancel, and they just return focus to the parent form.
            Control btn = (Control)sender;
            if (btn.Name == "picBtnCancel" || btn.Name == "lblCancel")
            {
                if (this.ParentForm != null)
                {
                    this.ParentForm.Focus();
                }
            }
            else
            {                
                PluginSettingsControlClicked handler = SettingsDoneClicked;
                if (handler != null)
                {                   
                    // Any other button confirms termination. The terminate label is passed as
                    // sender with Tag TerminateService, so the subscriber can tell it from this
                    // control's Done, Error and Cancel.
                    lblTerminateBackupFacebookService.Tag = "TerminateService";                    
                    PluginSettingsEventArgs psEventArgs = new PluginSettingsEventArgs(srvSettings);
                    handler(lblTerminateBackupFacebookService, psEventArgs);
                }
            }
        }

        #endregion

        #region IPluginSettings Members

        /// <summary>
        /// Raised for every result the host must act on; the sender and its Tag carry which one.
        /// </summary>
        public event PluginSettingsControlClicked SettingsDoneClicked;

        public void SetServiceSettings(ServiceSettings srvSettings)
        {
            // Entry point from the host: it must be called before Done, Cancel or terminate,
            // because they all dereference srvSettings.
            this.srvSettings = srvSettings;

            InitializeControl();
        }      

        #endregion

        #region cancel link on settings click

        /// <summary>
        /// Goes back to dashboard home UI
        /// </summary>
        private void linkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The snapshot values are put back whether or not anyone is subscribed, discarding
            // edits already written by an earlier Done.
            if (Common.Common.RaiseEvent(e))
            {               
                srvSettings.SetSetting("service.authenticationPwd", strPwd);
                srvSettings.SetSetting("service.autheticationId", strUserId);
                srvSettings.SetSetting("service.enabled", serviceEnabled.ToString().ToLower());
                if (!String.IsNullOrEmpty(strDate))
                {
                    srvSettings.SetSetting("service.backupFrom", Common.Common.GetDateFromSettingsObjectAsString(strDate, false));
                    isBackupDateClicked = true;
                }
                else
                {
                    isBackupDateClicked = false;
                }
                PluginSettingsControlClicked handler = SettingsDoneClicked;
                if (handler != null)
                {
                    this.Tag = "Cancel";
                    PluginSettingsEventArgs psEventArgs = new PluginSettingsEventArgs(srvSettings);
                    handler(this, psEventArgs);
                }
            }
        }

        private void pictBoxNavigateBack_Click(object sender, EventArgs e)
        {
        }
        #endregion

        private void txtboxPicasaUserNamePassword_TextChanged(object sender, EventArgs e)
        {
            // Wired to both the standard and the custom text-changed events of both boxes, so Done
            // tracks every edit and is enabled only when both fields are non-blank.
            if (!string.IsNullOrEmpty(txtBoxPicasaPassword.Text.Trim()) && !string.IsNullOrEmpty(txtboxPicasaUserName.Text.Trim()))
            {
                picBtnDone.Enabled = true;
            }
            else
            {
                picBtnDone.Enabled = false;
            }
        }

        private void lnkHelp_MouseEnter(object sender, EventArgs e)
        {
            // Both labels act as links, so a hand cursor is shown while the pointer is over them.
            lnkHelp.Cursor = Cursors.Hand;
        }

        private void lnkHelp_MouseLeave(object sender, EventArgs e)
        {
            lnkHelp.Cursor = Cursors.Default;
        }

        private void lnkHelp_MouseClick(object sender, MouseEventArgs e)
        {
            // The same help address as the link handler, opened on mouse click on the plain label.
            if (Common.Common.RaiseEvent(e))
            {
                string helpUrl = HostController.Instance.AppSettings.GetSetting("picasa.setupURL").ToString();
                Common.Common.LaunchBrowser(helpUrl);
            }
        }

        private void lblTerminateBackupFacebookService_MouseEnter(object sender, EventArgs e)
        {
            lblTerminateBackupFacebookService.Cursor = Cursors.Hand;
        }

        private void lblTerminateBackupFacebookService_MouseLeave(object sender, EventArgs e)
        {
            lblTerminateBackupFacebookService.Cursor = Cursors.Default;
        }

        private void lblTerminateBackupFacebookService_Click(object sender, EventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                // The confirmation form reports the choice through onUserAction. The cast needs
                // the parent form to implement ISCBUPluginVisible.
                PicasaDeleteBackupConfirmationForm frmConfirmation = new PicasaDeleteBackupConfirmationForm();
                frmConfirmation.Owner = this.ParentForm;
                frmConfirmation.StartPosition = FormStartPosition.CenterParent;
                frmConfirmation.onUserAction += new PicasaDeleteBackupConfirmationForm.UserAction(frmConfirmation_onUserAction);

                ((ISCBUPluginVisible)this.ParentForm).ShowPopUpForm(frmConfirmation, true, true);
            }
        }
    }
}
