/*
 * Edits the settings of one Google Docs backup service held in a ServiceSettings object.
 * SetServiceSettings hands in the object; InitializeControl snapshots the stored password, user
 * id, enabled flag, backup-from date and data types, then fills the UI. The advanced panel toggles
 * a backup-from date (calendar popup), a limit on data types (checked-list popup) and the enabled
 * state. Done validates, writes the UI into srvSettings, optionally runs a connectivity test, and
 * ends in HandleTestConnectivityDone, which raises SettingsDoneClicked with Tag "Done", or
 * restores the snapshot and raises it with Tag "Error". Cancel restores the snapshot and raises
 * the event with Tag "Cancel".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Selletor.CloudBackup.Common;
using System.Globalization;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.Common.DomainModel;
using System.Collections.Generic;


namespace SelleTor.CloudBackup.Plugin.GoogleDocsSettings.Controls
{
    public partial class GoogleDocsSettings : UserControl, IPluginSettings
    {
        /// <summary>
        /// Baseline of 96 DPI, the standard Windows logical DPI; the constructor compares the
        /// screen's DPI against it to get currentScaleFactor.
        /// </summary>
        private const float defaultDPI = 96f;
        /// <summary>
        /// Holds the state SetBackupEnabledUI will render on its next call, not the state on
        /// screen: that method shows the enabled captions when this is true and then flips it, so
        /// each linkDisable click alternates the display.
        /// </summary>
        private bool isBackupEnableClicked = true;       
        /// <summary>
        /// Whether pnlAdvanced is shown; flipped only by picBoxCloseAdvanced_Click, which the
        /// designer also wires to the Advanced label's Click.
        /// </summary>
        private bool isAdvancedTabExpanded =false;       
        /// <summary>
        /// Whether "backup only items newer than" is ticked. InitializeControl presets it to the
        /// opposite of the wanted state because SetBackupFromDateUI toggles it.
        /// </summary>
        private bool isBackupDateClicked = false;
        /// <summary>
        /// Mirrors ctrlCalendar.Visible; kept in step only through SetCalendar, and
        /// picBoxCalendarDisable_Click uses it to decide between opening and closing.
        /// </summary>
        private bool isCalendarClicked = false;
        /// <summary>
        /// Whether the data-type limit is ticked; cleared whenever no limit remains (none or all
        /// items checked).
        /// </summary>
        private bool isFileTypeToBackup = false;
        /// <summary>
        /// Mirrors pnlBackupDataType.Visible; kept in step by SetBackupDataTypePanel and read by
        /// the drop-down button to toggle the panel.
        /// </summary>
        private bool isDataTypeDropDownClicked = false;
        /// <summary>
        /// Set through DeviceInLockMode; when true, PopulateServiceSettings makes sure srvSettings
        /// holds a "service.CEK" value.
        /// </summary>
        private bool deviceLocked = false;
        /// <summary>
        /// Null until SetServiceSettings runs, and GetPluginSettings may replace it with plugin
        /// defaults, so handlers that touch it need SetServiceSettings first.
        /// </summary>
        private ServiceSettings srvSettings;
        /// <summary>
        /// strUserId, strPwd and strDate are the values stored when InitializeControl ran;
        /// linkCancel and a failed connectivity test write them back into srvSettings.
        /// </summary>
        private string strUserId = string.Empty;
        private string strPwd = string.Empty;
        private string strDate = string.Empty;
        /// <summary>
        /// Parsed from "service.enabled"; stays false if that text does not parse as a boolean.
        /// </summary>
        private bool serviceEnabled = false;
        /// <summary>
        /// Stored data-type list captured at load and written back on Cancel.
        /// </summary>
        private List<string> tempDataTypes = new List<string>();
        /// <summary>
        /// Credentials as loaded; btnDone_Click skips the connectivity test when the trimmed text
        /// boxes still equal these.
        /// </summary>
        private string initialValidUserName = string.Empty;
        private string initialValidPwd = string.Empty;


        /// <summary>
        /// Font multiplier; stays 1 at 96 DPI, otherwise 96 divided by the screen DPI.
        /// </summary>
        private float currentScaleFactor = 1;
        /// <summary>
        /// Raised on Done, on failed authentication, on Cancel and on confirmed termination;
        /// this.Tag ("Done", "Error", "Cancel") or the terminate link as sender tells subscribers
        /// which.
        /// </summary>
        public event PluginSettingsControlClicked SettingsDoneClicked;

        /// <summary>
        /// Signature shared by the test form's callback and the direct success path so both reach
        /// HandleTestConnectivityDone through BeginInvoke.
        /// </summary>
        private delegate void HandleTestConnectivityDoneCallback(bool status, ServiceConnectivityTestingForm frm, int errorCode);

        public GoogleDocsSettings()
        {
            // Must run first: the positioning below reads controls created here.
            InitializeComponent();

            // setting the Button Position
            this.picBtnDone.Top = pnlAdvanced.Top + 30;
            // Done sits 30 px below the top of the hidden advanced panel, Cancel 9 px below Done's
            // top, the error panel 5 px below Done's bottom. With the designer's values: 225 + 30
            // = 255, Cancel at 264, error panel at 255 + 34 + 5 = 294.
            linkCancel.Top = picBtnDone.Top + 9;
            pnlError.Top = (picBtnDone.Top + picBtnDone.Height) + 5;

            // A Graphics object is created only to read the screen's horizontal DPI and is
            // disposed at once.
            using (Graphics g = this.CreateGraphics())
            {
                float dpiX = 0;
                dpiX = g.DpiX;

                // At 120 DPI the factor is 96 / 120 = 0.8, so a 9 pt font becomes 7.2 pt; at 96
                // DPI fonts are left untouched.
                if (dpiX != defaultDPI)
                {
                    currentScaleFactor = defaultDPI / dpiX;
                    this.SetFontFactorDPIChange();
                }
            }

            // Runs after font scaling because SetCaptions lays out labels by their Width and
            // Right, which for auto-sized labels depend on font size and text.
            this.SetCaptions();
        }

        /// <summary>
        /// Scales fonts of the direct children only; picBtnOK and lnkCancelBackupDataType sit
        /// inside pnlBackupDataType and are handled separately below.
        /// </summary>
        private void SetFontFactorDPIChange()
        {
            foreach (Control ctrl in this.Controls)
            {
                // Same font name and style, only the size scaled, always in points.
                ctrl.Font = new Font(ctrl.Font.Name, ctrl.Font.Size * currentScaleFactor, ctrl.Font.Style, GraphicsUnit.Point);
            }
            this.picBtnOK.Font = new Font(this.picBtnOK.Font.Name, this.picBtnOK.Font.Size * currentScaleFactor, GraphicsUnit.Point);
            this.lnkCancelBackupDataType.Font = new Font(this.picBtnOK.Font.Name, this.picBtnOK.Font.Size * currentScaleFactor, GraphicsUnit.Point);

        }



        /// <summary>
        /// Set all control are graphic captions for this view
        /// </summary>
        private void SetCaptions()
        {
            // Takes the culture name from the host's "app.culture" setting; CultureInfo throws for
            // a name it does not recognise.
            string strSelectedLanguage = HostController.Instance.AppSettings.GetSetting("app.culture").ToString();
            CultureInfo culture = new CultureInfo(strSelectedLanguage);

            // Both the thread UI culture and Resource.Culture are set so the Resource lookups
            // below, and later ones, return strings for the chosen culture.
            Thread.CurrentThread.CurrentUICulture = culture;
            Resource.Culture = culture;
            this.lblServiceSetup.Text = Resource.GoogleDocsSettings_lblSetupYourGoogleDocsBackup_Text;
            this.lblServiceName.Text = Resource.GoogleDocsSettings_lblServiceName_Text;
            this.lblSetup.Text = Resource.GoogleDocsSettings_lblSetup_Text;
            this.lblAccountDetails.Text = Resource.GoogleDocsSettings_lblAccountDetails_Text;
            this.lnkHelp.Text = Resource.GoogleDocsSettings_lblWhyAmIAsked_Text;

            this.lblGoogleDocsUserName.Text = Resource.GoogleDocsSettings_lblUserName_Text;
            this.lblGoogleDocsPassword.Text = Resource.GoogleDocsSettings_lblPassword_Text;
            this.lblAdvanced.Text = Resource.GoogleDocsSettings_lblAdvanced_Text;
            this.lblBoxBackupOnlyItamNewerThan.Text = Resource.GoogleDocsSettings_lblBackupOnlyItemNewerThan_Text;
            this.lblLimitFileTypeToBackup.Text = Resource.GoogleDocsSettings_lblLimitFileTypeToBackup_Text;
            this.lblTerminateBackupGoogleDocsService.Text = Resource.GoogleDocsSettings_lblTerminateBackingupService_Text;
            this.picBtnDone.Text = Resource.GoogleDocsSettings_btnDone_Text;
            this.linkCancel.Text = Resource.GoogleDocsSettings_lnkCancel_Text;
            this.lnkCancelBackupDataType.Text = Resource.GoogleDocsSettings_lnkCancel_Text;
            this.picBtnOK.Text = Resource.GoogleDocsSettings_btnOkBackupData_Text;

            // Captions change label widths, so the breadcrumb is rebuilt: icon 2 px right of the
            // service name, Setup 2 px right of the icon. With the designer sizes: service name 42
            // + 75 = 117, icon at 119 ends at 124, Setup at 126.
            pictboxBreadCrumIcon.Left = lblServiceName.Right + 2;
            lblSetup.Left = pictboxBreadCrumIcon.Right + 2;
            // The advanced arrow follows the Advanced label directly; the help link goes 2 px
            // after the account-details label (designer values: 20 + 103 + 2 = 125).
            picBoxCloseAdvanced.Location = new Point(lblAdvanced.Location.X + lblAdvanced.Width, picBoxCloseAdvanced.Location.Y);
            lnkHelp.Location = new Point(lblAccountDetails.Location.X + lblAccountDetails.Width + 2, lnkHelp.Location.Y);
        }

        /// <summary>
        /// Opened calendar control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picBoxCalendarDisable_Click(object sender, EventArgs e)
        {
            // Any open data-type popup is closed first; with no confirmed selection it also
            // reverts the limit to off.
            SetFileTypeInvisible();

            // First click opens the calendar. A second click closes it, and if no date was picked
            // the newer-than option is unticked and the calendar button disabled, so a ticked
            // option never stays without a date.
            if (isCalendarClicked == false)
            {
                this.SetCalendar(true);
                picBoxCalendarDisable.NormalImage = Resource.GoogleDocsSettings_ButtonCalendarNormal;
            }
            else
            {
                if (ctrlCalendar.Visible && string.IsNullOrEmpty(txtBoxCalendar.Text.Trim()))
                {
                    isBackupDateClicked = false;
                    picBoxBackupOnlyItemNewerThan.Image = Resource.GoogleDocsSettings_CheckBoxNoCheck;
                    picBoxCalendarDisable.Enabled = false;
                    picBoxCalendarDisable.NormalImage = Resource.GoogleDocsSettings_ButtonCalendarDisable;
                    picBoxCalendarDisable.HoverImage = null;
                    txtBoxCalendar.Text = "";
                }

                this.SetCalendar(false);
            }
        }

        /// <summary>
        /// Backup only items newer than indication image.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picBoxBackupOnlyItamNewerThan_Click(object sender, EventArgs e)
        {
            if (Selletor.CloudBackup.Common.Common.RaiseEvent(e))
            {
                SetFileTypeInvisible();

                // Ticking enables the calendar button and opens the calendar; unticking disables
                // it and clears the date, which PopulateServiceSettings later writes as an empty
                // "service.backupFrom".
                if (isBackupDateClicked == false)
                {
                    picBoxBackupOnlyItemNewerThan.Image = Resource.GoogleDocsSettings_CheckBoxwithCheckMarkNormal;
                    isBackupDateClicked = true;
                    picBoxCalendarDisable.NormalImage = Resource.GoogleDocsSettings_ButtonCalendarNormal;
                    picBoxCalendarDisable.HoverImage = Resource.GoogleDocsSetting_ButtonCalendarHover;
                    picBoxCalendarDisable.Enabled = true;
                    txtBoxCalendar.Enabled = true;
                    ctrlCalendar.Select();
                    ctrlCalendar.Focus();
                    this.SetCalendar(true);
                }
                else
                {
                    picBoxBackupOnlyItemNewerThan.Image = Resource.GoogleDocsSettings_CheckBoxNoCheck;
                    picBoxCalendarDisable.NormalImage = Resource.GoogleDocsSettings_ButtonCalendarDisable;
                    picBoxCalendarDisable.HoverImage = null;
                    isBackupDateClicked = false;
                    this.SetCalendar(false);
                    picBoxCalendarDisable.Enabled = false;
                    txtBoxCalendar.Text = "";
                }
            }
        }

        /// <summary>
        /// Close and Expand again all advanced setting things.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picBoxCloseAdvanced_Click(object sender, EventArgs e)
        {
            if (Selletor.CloudBackup.Common.Common.RaiseEvent(e))
            {
                // Both popups are closed before expanding or collapsing, with the same rule as
                // elsewhere: an open calendar without a date reverts the newer-than option.
                SetFileTypeInvisible();

                if (ctrlCalendar.Visible && string.IsNullOrEmpty(txtBoxCalendar.Text.Trim()))
                {
                    isBackupDateClicked = false;
                    picBoxBackupOnlyItemNewerThan.Image = Resource.GoogleDocsSettings_CheckBoxNoCheck;
                    picBoxCalendarDisable.Enabled = false;
                    picBoxCalendarDisable.NormalImage = Resource.GoogleDocsSettings_ButtonCalendarDisable;
                    picBoxCalendarDisable.HoverImage = null;
                    txtBoxCalendar.Text = "";
                }
                this.SetCalendar(false);
                if (!this.isAdvancedTabExpanded)
                {
                    // Expanding places Done 62 px above the bottom of the panel. With the
                    // designer's 225 and 220 that is 383, and the error panel 383 + 34 + 5 = 422;
                    // collapsing returns Done to 255.
                    picBoxCloseAdvanced.Image = Resource.GoogleDocsSettings_CloseAdvanced;
                    this.isAdvancedTabExpanded = true;
                    this.pnlAdvanced.Visible = true;
                    // Done then lies inside the panel's area (225 to 445), so it is brought to the
                    // front to stay visible and clickable.
                    this.picBtnDone.BringToFront();
                    this.picBtnDone.Top = this.pnlAdvanced.Top + this.pnlAdvanced.Height - 62;
                    pnlError.Top = (picBtnDone.Top + picBtnDone.Height) + 5;
                }
                else
                {
                    picBoxCloseAdvanced.Image = Resource.GoogleDocsSettings_IconOpenAdvanced;
                    this.isAdvancedTabExpanded = false;
                    this.pnlAdvanced.Visible = false;
                    this.picBtnDone.Top = this.pnlAdvanced.Top + 30;
                    pnlError.Top = (picBtnDone.Top + picBtnDone.Height) + 5;
                }
                // Cancel is re-placed 9 px below Done after either branch and brought to the front
                // for the same overlap reason.
                linkCancel.Top = picBtnDone.Top + 9;
                linkCancel.BringToFront();
                this.pnlAdvanced.Refresh();

            }
        }

        /// <summary>
        /// Backup only items newer than indication image
        /// </summary>
        private void SetBackupFromDateUI()
        {
            if (isBackupDateClicked == false)
            {
                picBoxBackupOnlyItemNewerThan.Image = Resource.GoogleDocsSettings_CheckBoxwithCheckMarkNormal;
                isBackupDateClicked = true;
                picBoxCalendarDisable.NormalImage = Resource.GoogleDocsSettings_ButtonCalendarNormal;
                picBoxCalendarDisable.HoverImage = Resource.GoogleDocsSetting_ButtonCalendarHover;

                if (srvSettings != null)
                {
                    if (!string.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
                    {
                        txtBoxCalendar.Text = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(srvSettings.GetSetting("service.backupFrom"));
                    }
                    SetCalendar(false);
                }
                else
                {
                    // Reached only without srvSettings: the calendar opens instead of showing a
                    // stored date.
                    SetCalendar(true);
                }
                picBoxCalendarDisable.Enabled = true;
                ctrlCalendar.Focus();
            }
            else
            {
                picBoxBackupOnlyItemNewerThan.Image = Resource.GoogleDocsSettings_CheckBoxNoCheck;
                picBoxCalendarDisable.NormalImage = Resource.GoogleDocsSettings_ButtonCalendarDisable;
                picBoxCalendarDisable.HoverImage = null;
                isBackupDateClicked = false;
                this.SetCalendar(false);
                picBoxCalendarDisable.Enabled = false;
                txtBoxCalendar.Text = "";
            }
        }

        /// <summary>
        /// Leave handler of the calendar control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void calender_Leave(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// when panle is clicked  , BackupData type gets invisible
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlAdvanced_Click(object sender, EventArgs e)
        {
            // Wired to clicks on the advanced panel and on this control's own background, so
            // clicking empty space closes both popups under the usual revert rules.
            if (ctrlCalendar.Visible && string.IsNullOrEmpty(txtBoxCalendar.Text.Trim()))
            {
                isBackupDateClicked = false;
                picBoxBackupOnlyItemNewerThan.Image = Resource.GoogleDocsSettings_CheckBoxNoCheck;
                picBoxCalendarDisable.Enabled = false;
                picBoxCalendarDisable.NormalImage = Resource.GoogleDocsSettings_ButtonCalendarDisable;
                picBoxCalendarDisable.HoverImage = null;
                txtBoxCalendar.Text = "";
            }
            SetCalendar(false);
            SetFileTypeInvisible();
        }

        /// <summary>
        /// Sets the state as required upon the selection of date from calenderControl.
        /// </summary>
        /// <param name="date">Date selected in the calender control.</param>
        private void calender_DateSelected(DateTime date)
        {
            // Only the date parts are compared, so picking today is accepted and picking tomorrow
            // is rejected.
            if (date.Date > DateTime.Today)
            {
                // The future-date warning reuses the credential error panel; the calendar stays
                // open for another pick, and SetCalendar(false) later hides the warning.
                pnlError.Visible = true;
                lblNamePasswordError.Text = Resource.Calendar_FutureDateWarningMessage;
                ctrlCalendar.Visible = true;
                ctrlCalendar.Show();
            }
            else
            {
                // The accepted date is stored as formatted text; SetCalendar parses it back when
                // the calendar reopens.
                txtBoxCalendar.Text = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(date);
                SetCalendar(false);
            }           
        }
    
        /// <summary>
        /// Done runs only when both credentials are non-blank.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {
            if (IsValid())
            {
                // The UI is written into srvSettings before the test so the test form, which
                // receives srvSettings, checks the newly entered credentials.
                PopulateServiceSettings();               
                // Trimmed current text is compared with the credentials as loaded; only a change
                // triggers the connectivity test, shown as a popup through the parent form, which
                // must implement ISCBUPluginVisible.
                if (initialValidUserName != txtboxGoogleDocsUserName.Text.Trim() || initialValidPwd != txtBoxGoogleDocsPassword.Text.Trim())
                {
                    ServiceConnectivityTestingForm frmTestService = new ServiceConnectivityTestingForm(srvSettings);
                    frmTestService.Owner = this.ParentForm;
                    frmTestService.StartPosition = FormStartPosition.CenterParent;
                    frmTestService.OnAuthenticationDone += new ServiceConnectivityTestingForm.AuthenticationDone(frmTestService_OnAuthenticationDone);
                    ((ISCBUPluginVisible)this.ParentForm).ShowPopUpForm(frmTestService, true, true);
                }
                else {
                    // Unchanged credentials skip the test: success with no form and error code 0
                    // is queued through BeginInvoke so it follows the same path as a real result,
                    // after this handler returns.
                    this.BeginInvoke(new HandleTestConnectivityDoneCallback(HandleTestConnectivityDone), new object[] { true, null, 0 });
                }
                
                this.Focus();
            }
        }


        /// <summary>
        /// BeginInvoke runs HandleTestConnectivityDone on this control's UI thread whatever thread
        /// raises the authentication result.
        /// </summary>
        void frmTestService_OnAuthenticationDone(bool status, ServiceConnectivityTestingForm frm, int errorCode)
        {
            this.BeginInvoke(new HandleTestConnectivityDoneCallback(HandleTestConnectivityDone), new object[] { status, frm, errorCode });
        }

        private void HandleTestConnectivityDone(bool status, ServiceConnectivityTestingForm frm, int errorCode)
        {
            // The form is null on the path where the test was skipped.
            if (frm != null)
            {
                frm.Close();
            }

            if (status)
            {
                // Success: subscribers receive srvSettings as PopulateServiceSettings filled it,
                // with Tag "Done"; no event is raised when nobody subscribed.
                PluginSettingsControlClicked c = SettingsDoneClicked;
                if (c != null)
                {
                    this.Tag = "Done";
                    PluginSettingsEventArgs evntArgs = new PluginSettingsEventArgs(srvSettings);
                    c(this, evntArgs);
                }
                picBtnDone.Enabled = true;
            }
            else
            {
                pnlError.Visible = true;
                // The message is looked up by error code, e.g. code 7 reads key "Error_7";
                // ResourceManager.GetString returns null for a missing key, which triggers the
                // generic invalid-credentials text.
                string Message = Resource.ResourceManager.GetString("Error_" + errorCode.ToString());
                if (String.IsNullOrEmpty(Message))
                {
                    Message = Resource.GoogleDocsSettings_lblInvalidUserPassword;
                }
                // The chosen message is formatted with the service name as its {0} argument.
                lblNamePasswordError.Text = string.Format(Message, srvSettings.GetSetting("service.name").ToString());
                picBtnDone.Enabled = true;
                PluginSettingsControlClicked c = SettingsDoneClicked;
                if (c != null)
                {
                    // On failure the loaded credentials and enabled flag are restored before the
                    // event; data types stay as PopulateServiceSettings wrote them, and with no
                    // stored date the text-box date written earlier remains.
                    srvSettings.SetSetting("service.authenticationPwd", strPwd);
                    srvSettings.SetSetting("service.autheticationId", strUserId);
                    srvSettings.SetSetting("service.enabled", serviceEnabled.ToString().ToLower());
                    if (!string.IsNullOrEmpty(strDate))
                    {
                        srvSettings.SetSetting("service.backupFrom", Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(strDate));
                        isBackupDateClicked = true;
                    }
                    else
                    {
                        isBackupDateClicked = false;
                    }
                    
                    this.Tag = "Error";
                    PluginSettingsEventArgs evntArgs = new PluginSettingsEventArgs(srvSettings);
                    c(this, evntArgs);
                }
            }         
        }

        /// <summary>
        /// Writes the values entered in the control into the service settings.
        /// </summary>
        private void PopulateServiceSettings()
        {
            // Credentials are written untrimmed, exactly as typed.
            srvSettings.SetSetting("service.authenticationPwd", txtBoxGoogleDocsPassword.Text);
            srvSettings.SetSetting("service.autheticationId", txtboxGoogleDocsUserName.Text);

            // The enabled flag comes from the label caption, so the enabled and disabled caption
            // resources must differ for this test to work.
            if (lblGoogleDocsBackupEnable.Text == Resource.GoogleDocsSettings_lblBackupDisable_Text)
            {
                srvSettings.SetSetting("service.enabled", "false");
            }
            else
            {
                srvSettings.SetSetting("service.enabled", "true");
            }

            // The date text is written as shown; an unticked option gives an empty string.
            srvSettings.SetSetting("service.backupFrom", txtBoxCalendar.Text);

            List<string> lstDataTypes = new List<string>();

                // None checked and all checked both mean "no limit", so every item is listed. Each
                // localized caption maps back to an invariant name (Documents, Images, Videos,
                // Others); a caption matching none of these is skipped. Example: 4 items with
                // Images and Videos checked gives ["Images", "Videos"]; 0 checked gives all four
                // names.
                if (chkBoxBackupDataType.CheckedItems.Count == 0 || (chkBoxBackupDataType.CheckedItems.Count == chkBoxBackupDataType.Items.Count))
                {                   
                    for (int i = 0; i < chkBoxBackupDataType.Items.Count; i++)
                    {
                        if (chkBoxBackupDataType.Items[i].ToString() == Resource.GoogleDocsSettings_Documents_Text)
                        {
                            lstDataTypes.Add("Documents");
                        }
                        else if (chkBoxBackupDataType.Items[i].ToString() == Resource.GoogleDocsSettings_Images_Text)
                        {
                            lstDataTypes.Add("Images");
                        }
                        else if (chkBoxBackupDataType.Items[i].ToString() == Resource.GoogleDocsSettings_Videos_Text)
                        {
                            lstDataTypes.Add("Videos");
                        }
                        else if (chkBoxBackupDataType.Items[i].ToString() == Resource.GoogleDocsSettings_Others_Text)
                        {
                            lstDataTypes.Add("Others");
                        }
                    }
                    
                }
                
                else
                {
                    for (int i = 0; i < chkBoxBackupDataType.CheckedItems.Count; i++)
                    {
                        if (chkBoxBackupDataType.CheckedItems[i].ToString() == Resource.GoogleDocsSettings_Documents_Text)
                        {
                            lstDataTypes.Add("Documents");
                        }
                        else if (chkBoxBackupDataType.CheckedItems[i].ToString() == Resource.GoogleDocsSettings_Images_Text)
                        {
                            lstDataTypes.Add("Images");
                        }
                        else if (chkBoxBackupDataType.CheckedItems[i].ToString() == Resource.GoogleDocsSettings_Videos_Text)
                        {
                            lstDataTypes.Add("Videos");
                        }
                        else if (chkBoxBackupDataType.CheckedItems[i].ToString() == Resource.GoogleDocsSettings_Others_Text)
                        {
                            lstDataTypes.Add("Others");
                        }
                    }
                }
            

            srvSettings.SetSetting("service.userSelectedDataType", lstDataTypes);

            // In lock mode a "service.CEK" value is created once and kept afterwards.
            // Convert.ToString turns a missing setting into an empty string, so both cases get a
            // new value from Security.GetNewUserDataSaltValue.
            if (deviceLocked)
            {
                Security security = new Security();
                string strEncryptionKey = Convert.ToString(srvSettings.GetSetting("service.CEK"));
                if (strEncryptionKey == null || strEncryptionKey == String.Empty)
                {
                    strEncryptionKey = security.GetNewUserDataSaltValue();
                    srvSettings.SetSetting("service.CEK", strEncryptionKey);
                }
            }
        }

        private void GetPluginSettings(bool isConfigured)
        {
            IPlugin plugin = null;
            // The plugin is looked up by the settings' "service.serviceId"; everything below runs
            // only when GetPlugin returns 1.
            int value = PluginRepository.Instance.GetPlugin(srvSettings.GetSetting("service.serviceId").ToString(), out plugin);
            if (value == 1)
            {
                // For an unconfigured service the whole settings object is replaced by the
                // plugin's defaults, so srvSettings no longer points to the object passed in.
                if (!isConfigured)
                    srvSettings = plugin.GetPluginSettings();

                List<string> supportedDataTypes = plugin.SupportedDataType;
                // The checklist is rebuilt from the plugin's supported types, replacing the
                // designer's items; captions come from resource keys like
                // "GoogleDocsSettings_Images_Text" for "Images".
                chkBoxBackupDataType.Items.Clear();
                if (supportedDataTypes.Count > 0)
                {
                    foreach (string s in supportedDataTypes)
                    {
                        string caption = Resource.ResourceManager.GetString("GoogleDocsSettings_" + s + "_Text");
                        chkBoxBackupDataType.Items.Add(caption);
                    }
                }
                else
                {
                    // With no supported types, the limit controls are disabled.
                    picBoxLimitFileTypeToBackup.Enabled = false;
                    txtBoxBackupDataType.Enabled = false;
                    picBoxDropDownDisable.Enabled = false;
                }
            }
        }

        #region Validation Functions
        /// <summary>
        /// Checks that user name and password are entered and shows the error panel otherwise.
        /// </summary>
        /// <returns></returns>
        private bool IsValid()
        {
            // Both popups are closed first so their revert rules apply before the settings are
            // written.
            SetCalendar(false);
            SetFileTypeInvisible();
            bool isValid = false;
            // Whitespace-only input counts as empty. On failure pnlError shows whatever text
            // lblNamePasswordError currently holds.
            if (!String.IsNullOrEmpty(txtboxGoogleDocsUserName.Text.Trim()) && !string.IsNullOrEmpty(txtBoxGoogleDocsPassword.Text.Trim()))
            {
                pnlError.Visible = false;
                isValid = true;
            }
            else
            {
                pnlError.Visible = true;
                isValid = false;
            }
            return isValid;
        }

        #endregion

        /// <summary>
        /// If Service is not configured it open again panel and gets all attributes info from plugin DLL
        /// </summary>
        private void InitializeControl()
        {
            // A null stored password marks an unconfigured service: plugin defaults are loaded,
            // the terminate option hidden and Done disabled until credentials are typed.
            if (srvSettings.GetSetting("service.authenticationPwd") == null)
            {
                GetPluginSettings(false);
                lblTerminateBackupGoogleDocsService.Visible = false;
                picBoxTerminateBackupGoogleDocsService.Visible = false;
                picBtnDone.Enabled = false;
                pictBoxNavigateBack.Image = Resource.GoogleDocsSetting_BackButton_Disabled;
            }
            else
            {
                // Configured services keep their settings; only the data-type checklist is
                // rebuilt.
                GetPluginSettings(true);
                lblTerminateBackupGoogleDocsService.Visible = true;
                picBoxTerminateBackupGoogleDocsService.Visible = true;
                pictBoxNavigateBack.Image = Resource.GoogleDocsSetting_BackButton_Disabled;
            }

            // The snapshot is taken after GetPluginSettings, which may swap srvSettings. ToString
            // here needs these settings to be non-null, or a NullReferenceException follows.
            strPwd = srvSettings.GetSetting("service.authenticationPwd").ToString();
            strUserId = srvSettings.GetSetting("service.autheticationId").ToString();
            bool.TryParse(srvSettings.GetSetting("service.enabled").ToString(), out serviceEnabled);

            if (srvSettings.GetSetting("service.backupFrom") != null && !string.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
                strDate = Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(srvSettings.GetSetting("service.backupFrom"));
            // The cast requires srvSettings to be a Settings at runtime and the setting to be a
            // List<string> or null.
            tempDataTypes = (List<string>)((Settings)srvSettings).GetSetting("service.userSelectedDataType");

            txtBoxGoogleDocsPassword.Text = srvSettings.GetSetting("service.authenticationPwd").ToString();
            txtboxGoogleDocsUserName.Text = srvSettings.GetSetting("service.autheticationId").ToString();
            // Taken from the boxes after assignment, so btnDone_Click compares like with like.
            initialValidUserName = txtboxGoogleDocsUserName.Text;
            initialValidPwd = txtBoxGoogleDocsPassword.Text;

            // The flag is preset inversely: SetBackupFromDateUI toggles it, so an empty stored
            // date ends unticked and a stored date ends ticked.
            if (string.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
            {
                isBackupDateClicked = true;
            }
            else
            {
                isBackupDateClicked = false;
            }
            SetBackupFromDateUI();

            // "true" in any letter case shows the enabled captions; SetBackupEnabledUI then flips
            // the flag so the next linkDisable click shows disabled.
            if (srvSettings.GetSetting("service.enabled").ToString().ToLower() == "true")
            {
                isBackupEnableClicked = true;
            }
            else
            {
                isBackupEnableClicked = false;
            }
            SetBackupEnabledUI();

            // Each stored invariant name is matched to the item with the same localized caption
            // and checked. SetBackupDataType then decides the display: for 4 items and stored
            // ["Images"] the summary shows 1 of 4, while none or all checked means no limit and
            // rechecks every item.
            if (srvSettings.GetSetting("service.userSelectedDataType") != null && !string.IsNullOrEmpty(srvSettings.GetSetting("service.userSelectedDataType").ToString()))
            {
                List<string> lstDataTypes = (List<string>)((Settings)srvSettings).GetSetting("service.userSelectedDataType");
                if (lstDataTypes != null)
                {
                    foreach (string strDataType in lstDataTypes)
                    {
                        for (int i = 0; i < chkBoxBackupDataType.Items.Count; i++)
                        {
                            if (chkBoxBackupDataType.Items[i].ToString() == Resource.ResourceManager.GetString("GoogleDocsSettings_" + strDataType + "_Text"))
                            {
                                chkBoxBackupDataType.SetItemChecked(i, true);
                                break;
                            }
                        }
                    }
                    this.SetBackupDataType();
                }
            }
            // Same rule as the TextChanged handler, applied to the loaded values.
            if (!string.IsNullOrEmpty(txtBoxGoogleDocsPassword.Text.Trim()) && !string.IsNullOrEmpty(txtboxGoogleDocsUserName.Text.Trim()))
            {
                picBtnDone.Enabled = true;
            }
            else
            {
                picBtnDone.Enabled = false;
            }

            if (this.ParentForm != null)
            {
                // Makes Enter trigger Done when the control is hosted in a form.
                this.ParentForm.AcceptButton = picBtnDone;
            }
            txtboxGoogleDocsUserName.Focus();

        }

        private void linkDisable_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Selletor.CloudBackup.Common.Common.RaiseEvent(e))
            {
                // Each click flips the shown state; nothing reaches srvSettings until Done.
                this.SetBackupEnabledUI();
            }
        }

        /// <summary>
        /// Manage visibility of calendar and cancel link.
        /// </summary>
        /// <param name="isVisible"></param>

        private void SetCalendar(bool isVisible)
        {
            // Calendar visibility and isCalendarClicked always change together; the Cancel link is
            // hidden while the calendar is open.
            ctrlCalendar.Visible = isVisible;
            isCalendarClicked = isVisible;
            linkCancel.Visible = !isVisible;            

            if (isVisible == true)
            {
                // The calendar opens on the date already in the text box, otherwise on the current
                // date.
                if (txtBoxCalendar.Text != null && txtBoxCalendar.Text != "")
                {
                    ctrlCalendar.SetCalendarDate(Selletor.CloudBackup.Common.Common.GetDateFromSettingsObject(txtBoxCalendar.Text));
                }
                else
                {
                    ctrlCalendar.SetCalendarDate(DateTime.Now);
                }
                ctrlCalendar.Select();
                ctrlCalendar.Focus();
                ctrlCalendar.BringToFront();
            }
            else
            {
                // Closing hides the error panel only when it shows the future-date warning, so a
                // credential error stays visible.
                if (lblNamePasswordError.Text == Resource.Calendar_FutureDateWarningMessage && pnlError.Visible)
                {
                    pnlError.Visible = false;
                }
            }
        }

        /// <summary>
        /// Set image and text at service enabled.
        /// </summary>
        private void SetBackupEnabledUI()
        {
            if (isBackupEnableClicked == true)
            {
                // After rendering, the flag is flipped so the next call shows the other state.
                lblGoogleDocsBackupEnable.Text = Resource.GoogleDocsSettings_lblBackupEnable_Text;
                linkDisable.Text = Resource.GoogleDocsSettings_lnkBackupDisable_Text;
                picBoxGoogleDocsBackupEnableDisable.Image = Resource.GoogleDocsSettings_RoundCheckMark;
                isBackupEnableClicked = false;
            }
            else
            {
                lblGoogleDocsBackupEnable.Text = Resource.GoogleDocsSettings_lblBackupDisable_Text;
                linkDisable.Text = Resource.GoogleDocsSettings_lnkBackupEnable_Text;
                picBoxGoogleDocsBackupEnableDisable.Image = Resource.GoogleDocsSettings_RoundX;
                isBackupEnableClicked = true;
            }
            // The caption length changes the auto-sized label's width, so the link is moved to the
            // label's right edge.
            this.linkDisable.Left = this.lblGoogleDocsBackupEnable.Right;
        }

        /// <summary>
        /// When help link clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Selletor.CloudBackup.Common.Common.RaiseEvent(e))
            {
                // The help page address comes from the host's "gdoc.setupURL" setting.
                Selletor.CloudBackup.Common.Common.LaunchBrowser(HostController.Instance.AppSettings.GetSetting("gdoc.setupURL").ToString());
            }

        }

        /// <summary>
        /// Reset Settings of plugin
        /// </summary>
        /// <param name="srvSettings"></param>
        public void SetServiceSettings(ServiceSettings srvSettings)
        {
            // Entry point: each call rebinds the settings and reloads the whole UI from them.
            this.srvSettings = srvSettings;
            InitializeControl();
        }
        /// <summary>
        /// Shows the error in the Google Docs settings.
        /// </summary>
        /// <param name="strMessage">Message Content.</param>
        public void ShowError(string strMessage)
        {
            // A null message is ignored; any other text, even empty, shows the error panel.
            if (strMessage != null)
            {
                pnlError.Visible = true;
                lblNamePasswordError.Text = strMessage;
            }

        }
        /// <summary>
        /// when cancel is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Selletor.CloudBackup.Common.Common.RaiseEvent(e))
            {
                // Cancel writes the snapshot back into srvSettings, undoing values a failed Done
                // may have written; with no stored date, "service.backupFrom" is left as it is.
                srvSettings.SetSetting("service.authenticationPwd", strPwd);
                srvSettings.SetSetting("service.autheticationId", strUserId);
                srvSettings.SetSetting("service.enabled", serviceEnabled.ToString().ToLower());

                if (!string.IsNullOrEmpty(strDate))
                {
                    srvSettings.SetSetting("service.backupFrom", Selletor.CloudBackup.Common.Common.GetDateFromSettingsObjectAsString(strDate));
                    isBackupDateClicked = true;
                }
                else
                {
                    isBackupDateClicked = false;
                }


                // Unlike the failure path, Cancel also restores the stored data-type list.
                srvSettings.SetSetting("service.userSelectedDataType", tempDataTypes);

                PluginSettingsControlClicked c = SettingsDoneClicked;
                if (c != null)
                {
                    // The settings are restored even without a subscriber, but only subscribers
                    // learn of the cancel.
                    this.Tag = "Cancel";
                    PluginSettingsEventArgs evntArgs = new PluginSettingsEventArgs(srvSettings);
                    c(this, evntArgs);
                }
            }
        }

        private void pictBoxNavigateBack_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enables the done button only when both user name and password are entered.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtboxGoogleDocsUserNamePassword_TextChanged(object sender, EventArgs e)
        {
            // Wired by the designer to both TextChanged events of both credential boxes; Done
            // stays disabled while either is blank or whitespace.
            if (!string.IsNullOrEmpty(txtBoxGoogleDocsPassword.Text.Trim()) && !string.IsNullOrEmpty(txtboxGoogleDocsUserName.Text.Trim()))
            {
                picBtnDone.Enabled = true;
            }
            else
            {
                picBtnDone.Enabled = false;
            }
        }

        /// <summary>
        /// Show datatype panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picBoxLimitFileTypeToBackup_Click(object sender, EventArgs e)
        {
            if (Selletor.CloudBackup.Common.Common.RaiseEvent(e))
            {
                // An open calendar with no date is reverted before the data-type limit toggles.
                if (ctrlCalendar.Visible && string.IsNullOrEmpty(txtBoxCalendar.Text.Trim()))
                {
                    isBackupDateClicked = false;
                    picBoxBackupOnlyItemNewerThan.Image = Resource.GoogleDocsSettings_CheckBoxNoCheck;
                    picBoxCalendarDisable.Enabled = false;
                    picBoxCalendarDisable.NormalImage = Resource.GoogleDocsSettings_ButtonCalendarDisable;
                    picBoxCalendarDisable.HoverImage = null;
                    txtBoxCalendar.Text = "";
                }
                SetCalendar(false);
                // Ticking enables the drop-down and opens the popup. Unticking clears the summary
                // and checks every item, because all-checked is how "no limit" is stored.
                if (isFileTypeToBackup == false)
                {
                    picBoxLimitFileTypeToBackup.Image = Resource.GoogleDocsSettings_CheckBoxwithCheckMarkNormal;
                    isFileTypeToBackup = true;
                    txtBoxBackupDataType.Enabled = true;
                    SetBackupDataTypePanel(true);
                    picBoxDropDownDisable.Image = Resource.GoogleDocsSettings_ButtonDropDownNormal;
                    pnlBackupDataType.Focus();
                    picBoxDropDownDisable.Enabled = true;
                }
                else
                {
                    picBoxLimitFileTypeToBackup.Image = Resource.GoogleDocsSettings_CheckBoxNoCheck;
                    picBoxDropDownDisable.Image = Resource.GoogleDocsSettings_ButtonDropDownDisable;
                    isFileTypeToBackup = false;
                    txtBoxBackupDataType.Enabled = false;
                    SetBackupDataTypePanel(false);
                    txtBoxBackupDataType.Text = "";
                    picBoxDropDownDisable.Enabled = false;
                    for (int i = 0; i < chkBoxBackupDataType.Items.Count; i++)
                    {
                        chkBoxBackupDataType.SetItemChecked(i, true);
                    }
                }
            }
        }

        /// <summary>
        /// Data type control visibulity.
        /// </summary>
        private void SetFileTypeInvisible()
        {
            // Closing with an empty summary means no selection was confirmed, so the limit reverts
            // to off with every item checked; a confirmed limit keeps its summary and checks.
            if (pnlBackupDataType.Visible && string.IsNullOrEmpty(txtBoxBackupDataType.Text.Trim()))
            {
                isFileTypeToBackup = false;
                picBoxLimitFileTypeToBackup.Image = Resource.GoogleDocsSettings_CheckBoxNoCheck;
                picBoxDropDownDisable.Image = Resource.GoogleDocsSettings_ButtonDropDownDisable;
                picBoxDropDownDisable.Enabled = false;
                for (int i = 0; i < chkBoxBackupDataType.Items.Count; i++)
                {
                    chkBoxBackupDataType.SetItemChecked(i, true);
                }
            }
            SetBackupDataTypePanel(false);
        }

        /// <summary>
        /// Sets the visibility of BackupDatype panel appropriately.
        /// </summary>
        /// <param name="isVisible"></param>
        private void SetBackupDataTypePanel(bool isVisible)
        {
            // Panel visibility and isDataTypeDropDownClicked always change together; Cancel is
            // hidden while the panel is open.
            pnlBackupDataType.Visible = isVisible;
            isDataTypeDropDownClicked = isVisible;            
            linkCancel.Visible = !isVisible; 
            if (isVisible != false)
            {
                // The popup overlaps other controls in pnlAdvanced, such as the terminate link, so
                // it is drawn on top when shown.
                pnlBackupDataType.BringToFront();
            }            
        }

        /// <summary>
        /// Set panel visibility + limit filetype to backup indicator status
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkCancelBackupDataType_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Selletor.CloudBackup.Common.Common.RaiseEvent(e))
            {
                // Cancelling the popup drops any limit, including one confirmed earlier: summary
                // cleared, all items checked, popup closed.
                txtBoxBackupDataType.Text = string.Empty;
                isFileTypeToBackup = false;
                picBoxLimitFileTypeToBackup.Image = Resource.GoogleDocsSettings_CheckBoxNoCheck;
                picBoxDropDownDisable.Image = Resource.GoogleDocsSettings_ButtonDropDownDisable;
                picBoxDropDownDisable.Enabled = false;
                for (int i = 0; i < chkBoxBackupDataType.Items.Count; i++)
                {
                    chkBoxBackupDataType.SetItemChecked(i, true);
                }
                SetBackupDataTypePanel(false);
            }
        }

        /// <summary>
        /// Called when Ok button clicked window get closed and data type get set
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOkBackupDataType_Click(object sender, EventArgs e)
        {
            SetBackupDataType();
        }

        /// <summary>
        /// Verify Data type collection and set into Backuparameter
        /// </summary>
        private void SetBackupDataType()
        {
            // None or all checked counts as no limit: summary cleared, limit unticked, every item
            // rechecked. Otherwise the summary is formatted with checked and total counts, e.g. 2
            // and 4.
            if (chkBoxBackupDataType.CheckedItems.Count == 0 || chkBoxBackupDataType.CheckedItems.Count == chkBoxBackupDataType.Items.Count)
            {
                txtBoxBackupDataType.Text = string.Empty;
                isFileTypeToBackup = false;
                picBoxLimitFileTypeToBackup.Image = Resource.GoogleDocsSettings_CheckBoxNoCheck;
                picBoxDropDownDisable.Image = Resource.GoogleDocsSettings_ButtonDropDownDisable;
                picBoxDropDownDisable.Enabled = false;                
                for (int i = 0; i < chkBoxBackupDataType.Items.Count; i++)
                {
                    chkBoxBackupDataType.SetItemChecked(i, true);
                }
                
            }
            else
            {
                txtBoxBackupDataType.Text = String.Format(Resource.GoogleDocsSettings_FileTypeLimit_Text, chkBoxBackupDataType.CheckedItems.Count, chkBoxBackupDataType.Items.Count);
                picBoxLimitFileTypeToBackup.Image = Resource.GoogleDocsSettings_CheckBoxwithCheckMarkNormal;
                isFileTypeToBackup = true;
                picBoxDropDownDisable.Enabled = true;
                picBoxDropDownDisable.Image = Resource.GoogleDocsSettings_ButtonDropDownNormal;
            }
            SetBackupDataTypePanel(false);
        }

        /// <summary>
        /// Show data type control 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picBoxDropDownDisable_Click(object sender, EventArgs e)
        {
            if (Selletor.CloudBackup.Common.Common.RaiseEvent(e))
            {
                // The drop-down toggles the popup; closing goes through SetFileTypeInvisible and
                // its revert rule.
                if (isDataTypeDropDownClicked == false)
                {
                    picBoxDropDownDisable.Image = Resource.GoogleDocsSettings_ButtonDropDownNormal;
                    SetBackupDataTypePanel(true);
                }
            else
                {
                    SetFileTypeInvisible();
                }
            }
        }

        /// <summary>
        /// Write-only; must be set before Done for the encryption-key step in
        /// PopulateServiceSettings to apply.
        /// </summary>
        public bool DeviceInLockMode
        {
            set { deviceLocked = value; }
        }

        /// <summary>
        /// Terminate service backup clickes confirmation form 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTerminateBackupFacebookService_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Selletor.CloudBackup.Common.Common.RaiseEvent(e))
            {             
                // The confirmation is shown through the parent form, which must implement
                // ISCBUPluginVisible.
                GDocDeleteBackupConfirmationForm frmConfirmation = new GDocDeleteBackupConfirmationForm();
                frmConfirmation.Owner = this.ParentForm;
                frmConfirmation.StartPosition = FormStartPosition.CenterParent;
                frmConfirmation.onUserAction += new GDocDeleteBackupConfirmationForm.UserAction(frmConfirmation_onUserAction);
                ((ISCBUPluginVisible)this.ParentForm).ShowPopUpForm(frmConfirmation, true, true);
            }
        }

        void frmConfirmation_onUserAction(object sender)
        {
            // The clicked control's name decides the outcome: "picBtnCancel" or "lblCancel" only
            // returns focus to the parent form.
            Control ctrl = (Control)sender;          
            if (ctrl.Name == "picBtnCancel" || ctrl.Name == "lblCancel")
            {
                if (this.ParentForm != null)
                {
                    this.ParentForm.Focus();
                }
            }
            else
            {
                // Any other control confirms termination: the event is raised with the terminate
                // link as sender and "TerminateService" in that link's Tag, while this.Tag is left
                // unchanged.
                PluginSettingsControlClicked clickHandler = SettingsDoneClicked;
                if (clickHandler != null)
                {
                    this.lblTerminateBackupGoogleDocsService.Tag = "TerminateService";
                    PluginSettingsEventArgs evntArgs = new PluginSettingsEventArgs(srvSettings);
                    clickHandler(this.lblTerminateBackupGoogleDocsService, evntArgs);
                }
            }
        }
    }
}
