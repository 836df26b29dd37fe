/*
 * Lets the user configure the Gmail backup service: credentials, an optional start date, which
 * data types to back up, whether the service is enabled, and ending the service. The host calls
 * SetServiceSettings, which reads a ServiceSettings object into the controls, keeps a snapshot of
 * the original credentials, enabled flag and date, and builds the data-type list from the plugin.
 * On Done, control values are written back into that same ServiceSettings object; a connectivity
 * test runs only if the credentials changed. Every outcome reaches the host through
 * SettingsDoneClicked, and the sender's Tag ("Done", "Error", "Cancel" or "TerminateService")
 * tells which one it is.
 */
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.Host;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Common = Selletor.CloudBackup.Common;

namespace SelleTor.CloudBackup.Plugin.GmailSettings.Controls
{
    public partial class GmailSettings : UserControl, IPluginSettings
    {
        /// <summary>
        /// Baseline DPI used to work out the font scale factor in the constructor.
        /// </summary>
        private const float defaultDPI = 96;
        /// <summary>
        /// Raised for every outcome (done, error, cancel, terminate). The subscriber tells them
        /// apart by the Tag of the sender.
        /// </summary>
        public event Selletor.CloudBackup.Common.PluginSettingsControlClicked SettingsDoneClicked;

        /// <summary>
        /// Toggle flags for the expandable sections and pop-ups. Click handlers read them to choose
        /// between opening and closing, so each must stay in step with the visibility it tracks.
        /// </summary>
        private bool isAdvancedTabExpanded;
        private bool isBackupDateClicked;
        private bool isCalendarClicked;
        private bool isFileTypeToBackup;
        private bool isDataTypeDropDownClicked;
        /// <summary>
        /// Set through DeviceInLockMode. When true, PopulateServiceSettings makes sure a
        /// service.CEK value exists.
        /// </summary>
        private bool deviceInLockMode;

        /// <summary>
        /// Shared settings object passed in by SetServiceSettings and edited in place. Every
        /// handler that reads or writes settings needs it to be set first.
        /// </summary>
        private ServiceSettings srvSettings;
        /// <summary>
        /// Holds the state the next SetBackupEnabledUI call will show, not the current state. Each
        /// call shows the state this flag names and then flips it.
        /// </summary>
        private bool isBackupEnableClicked = true;
        private bool serviceEnabled;
        /// <summary>
        /// Snapshot of the stored credentials, enabled flag and backup date, taken in
        /// InitializeControl. Cancel and a failed connectivity test write these back into
        /// srvSettings.
        /// </summary>
        private string strUserId = string.Empty;
        private string strPwd = string.Empty;
        private string strDate = string.Empty;
        /// <summary>
        /// Stored data-type selection captured at load, written back on Cancel.
        /// </summary>
        private List<string> tempDataTypes = new List<string>();
        /// <summary>
        /// Multiplier applied to font sizes when the screen DPI differs from 96.
        /// </summary>
        private float currentScaleFactor = 1;
        /// <summary>
        /// Credentials as loaded, compared on Done to decide whether a new connectivity test is
        /// needed.
        /// </summary>
        string initialValidUserName = string.Empty;
        string initialValidPwd = string.Empty;

        /// <summary>
        /// Signature used with BeginInvoke so the result of the connectivity test is handled on
        /// this control's UI thread.
        /// </summary>
        private delegate void HandleTestConnectivityDoneCallback(bool status, ServiceConnectivityTestingForm frm, int errorCode);

        public GmailSettings()
        {
            InitializeComponent();

            // The advanced panel starts hidden, so Done sits just below its top edge. With the
            // designer's panel top of 225, Done goes to 255 and Cancel to 264, which centres the
            // link against the 37-pixel button.
            btnDone.Top = pnlAdvanced.Top + 30;
            lnkCancel.Top = btnDone.Top + 9;

            // Both error panels sit 2 pixels under Done. With Done at 255 and a height of 37, that
            // is 294.
            pnlError.Top = btnDone.Top + btnDone.Height + 2;
            pnlIMAPError.Top = btnDone.Top + btnDone.Height + 2;

            using (Graphics g = this.CreateGraphics())
            {
                float dpix = 0;
                dpix = g.DpiX;
                // At 120 DPI the factor is 96/120 = 0.8, so a 9pt font becomes 7.2pt. At 96 DPI no
                // fonts are touched.
                if (dpix != defaultDPI)
                {
                    currentScaleFactor = defaultDPI / dpix;
                    SetFontFactorDPIChange();
                }
            }
            // Captions are set after scaling because several positions are worked out from label
            // widths that depend on both the font and the text.
            SetCaptions();
        }

        /// <summary>
        /// Rebuilds the font of each top-level control at the scaled size. Children of the panels
        /// are not in this.Controls, so the two controls inside the data-type pop-up are scaled
        /// separately below.
        /// </summary>
        private void SetFontFactorDPIChange()
        { 
            foreach (Control ctr in this.Controls)
            {
                ctr.Font = new Font(ctr.Font.Name, ctr.Font.Size * currentScaleFactor, ctr.Font.Style, GraphicsUnit.Point);

            }
            btnOK.Font = new Font(btnOK.Font.Name, btnOK.Font.Size * currentScaleFactor, GraphicsUnit.Point);
            lnkCancelBackupDataType.Font = new Font(btnOK.Font.Name, btnOK.Font.Size * currentScaleFactor, GraphicsUnit.Point);
        }

        void SetCaptions()
        {
            // The UI culture comes from the host's app.culture setting and is applied to both the
            // thread and Resource.Culture before any string is read, so all captions come out in
            // that language.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(HostController.Instance.AppSettings.GetSetting("app.culture").ToString());
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            Resource.Culture = culture;

            lblServiceSetup.Text = Resource.GmailSetting_lblSetupYourGmailBackup_Text;
            lblServiceName.Text = Resource.GmailSetting_lblServiceName_Text;
            lblSetup.Text = Resource.GmailSetting_lblSetup_Text;
            lblAccountDetails.Text = Resource.GmailSetting_lblAccountDetails_Text;
            lnkHelp.Text = Resource.GmailSetting_lblWhyAmIAsked_Text;
            lblGmailUserName.Text = Resource.GmailSetting_lblUserName_Text;
            lblGmailPassword.Text = Resource.GmailSetting_lblPassword_Text;
            lblAdvanced.Text = Resource.GmailSetting_lblAdvanced_Text;
            lblBoxBackupOnlyItamNewerThan.Text = Resource.GmailSetting_lblBackupOnlyItemNewerThan_Text;
            lblLimitFileTypeToBackup.Text = Resource.GmailSetting_lblLimitFileTypeToBackup_Text;
            lblTerminateBackupGmailService.Text = Resource.GmailSetting_lblTerminateBackingupService_Text;
            lnkCancel.Text = Resource.GmailSetting_lnkCancel_Text;
            lnkCancelBackupDataType.Text = Resource.GmailSetting_lnkCancel_Text;
            btnOK.Text = Resource.GmailSetting_btnOkBackupData_Text;
            lnkImapHelp.Text = Resource.GmailSetting_lnkImapHelp_Text;
            lblImapError.Text = Resource.Error_516;
            // Labels are AutoSize, so after their text changes the breadcrumb icon and Setup label
            // are moved 2 pixels right of the previous element to follow the new widths.
            pictboxBreadCrumIcon.Left = lblServiceName.Right + 2;
            lblSetup.Left = pictboxBreadCrumIcon.Right + 2;
            btnDone.Text = Resource.GmailSetting_btnDone_Text;
            // The advanced toggle icon and the help link are placed next to their labels for the
            // same reason: the localized text changes the label widths.
            picBoxCloseAdvanced.Location = new Point(lblAdvanced.Location.X + lblAdvanced.Width, picBoxCloseAdvanced.Location.Y);
            lnkHelp.Location = new Point(lblAccountDetails.Location.X + lblAccountDetails.Width + 2, lnkHelp.Location.Y);
        }

        /// <summary>
        /// Write-only. The value is read only in PopulateServiceSettings.
        /// </summary>
        public bool DeviceInLockMode
        {
            set
            {
                deviceInLockMode = value;
            }
        }

        /// <summary>
        /// Shows a message in the shared error panel. A null message leaves the panel as it is.
        /// </summary>
        public void ShowError(string strMessage)
        {
            if (strMessage != null)
            {
                pnlError.Visible = true;
                lblNamePasswordError.Text = strMessage;
            }
        }

        /// <summary>
        /// Calendar button handler. When the calendar is already open it closes it, and if no date
        /// was entered yet the whole "newer than" option is reverted to unchecked and disabled.
        /// </summary>
        private void picBoxCalendarDisable_Click(object sender, EventArgs e)
        {
            // Any open data-type pop-up is closed first, so only one pop-up is visible at a time.
            SetFileTypeInvisible();
            if (!isCalendarClicked)
            {
                SetCalendar(true);
                picBoxCalendarDisable.NormalImage = Resource.GmailSetting_ButtonCalendarNormal;
            }
            else
            {
                if (ctrlCalendar.Visible)
                {
                    if (string.IsNullOrEmpty(txtBoxCalendar.Text.Trim()))
                    {
                        isBackupDateClicked = false;
                        picBoxBackupOnlyItemNewerThan.Image = Resource.GmailSetting_CheckBoxNoCheck;
                        picBoxCalendarDisable.Enabled = false;
                        picBoxCalendarDisable.HoverImage = null;
                        picBoxCalendarDisable.NormalImage = Resource.GmailSetting_ButtonCalendarDisable;
                        txtBoxCalendar.Text = "";
                    }
                }
                SetCalendar(false);
            }
        }

        /// <summary>
        /// Toggles the "backup only items newer than" option. Checking it enables the calendar
        /// button and opens the calendar. Unchecking it closes the calendar and clears the date, so
        /// nothing is saved for service.backupFrom.
        /// </summary>
        private void picBoxBackupOnlyItamNewerThan_Click(object sender, EventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                SetFileTypeInvisible();
                if (!isBackupDateClicked)
                {
                    picBoxBackupOnlyItemNewerThan.Image = Resource.GmailSetting_CheckBoxwithCheckMarkNormal;
                    isBackupDateClicked = true;
                    picBoxCalendarDisable.NormalImage = Resource.GmailSetting_ButtonCalendarNormal;
                    picBoxCalendarDisable.HoverImage = Resource.GmailSetting_ButtonCalendarHover;
                    picBoxCalendarDisable.Enabled = true;
                    txtBoxCalendar.Enabled = true;
                    ctrlCalendar.Select();
                    ctrlCalendar.Focus();
                    SetCalendar(true);
                }
                else
                {
                    picBoxBackupOnlyItemNewerThan.Image = Resource.GmailSetting_CheckBoxNoCheck;
                    picBoxCalendarDisable.NormalImage = Resource.GmailSetting_ButtonCalendarDisable;
                    picBoxCalendarDisable.HoverImage = null;
                    isBackupDateClicked = false;
                    SetCalendar(false);
                    picBoxCalendarDisable.Enabled = false;
                    txtBoxCalendar.Text = "";
                }
            }
        }

        /// <summary>
        /// Expands or collapses the advanced panel, shared by the Advanced label and its arrow
        /// icon. Open pop-ups are closed first, and a calendar left open with no date reverts the
        /// date option to unchecked.
        /// </summary>
        private void picBoxCloseAdvanced_Click(object sender, EventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                SetFileTypeInvisible();
                if (ctrlCalendar.Visible)
                {
                    if (string.IsNullOrEmpty(txtBoxCalendar.Text.Trim()))
                    {
                        isBackupDateClicked = false;
                        picBoxBackupOnlyItemNewerThan.Image = Resource.GmailSetting_CheckBoxNoCheck;
                        picBoxCalendarDisable.Enabled = false;
                        picBoxCalendarDisable.NormalImage = Resource.GmailSetting_ButtonCalendarDisable;
                        picBoxCalendarDisable.HoverImage = null;
                        txtBoxCalendar.Text = "";
                    }
                }

                SetCalendar(false);
                if (!isAdvancedTabExpanded)
                {
                    picBoxCloseAdvanced.Image = Resource.GmailSetting_CloseAdvanced;
                    isAdvancedTabExpanded = true;
                    pnlAdvanced.Visible = true;

                    // When expanded, Done moves over the bottom of the panel: 225 + 220 - 63 = 382
                    // with the designer values. The credentials error panel goes to 382 + 37 + 5 =
                    // 424 and the IMAP panel to 421.
                    btnDone.BringToFront();
                    btnDone.Top = pnlAdvanced.Top + pnlAdvanced.Height - 63;
                    pnlError.Top = btnDone.Top + btnDone.Height + 5;
                    pnlIMAPError.Top = btnDone.Top + btnDone.Height + 2;
                }
                else
                {
                    picBoxCloseAdvanced.Image = Resource.GmailSetting_IconOpenAdvanced;
                    isAdvancedTabExpanded = false;
                    pnlAdvanced.Visible = false;
                    // When collapsed, Done returns to the constructor's position of 255, with the
                    // error panel at 297, which is 5 pixels lower than the constructor's 294.
                    btnDone.Top = pnlAdvanced.Top + 30;
                    pnlError.Top = btnDone.Top + btnDone.Height + 5;
                    pnlIMAPError.Top = btnDone.Top + btnDone.Height + 2;
                }
                // The Cancel link is kept 9 pixels below the top of Done in both layouts and
                // brought to the front so the panel does not cover it.
                lnkCancel.Top = btnDone.Top + 9;
                lnkCancel.BringToFront();
                pnlAdvanced.Refresh();
            }
        }

        /// <summary>
        /// Toggles the date option from the current isBackupDateClicked value, and is used by
        /// InitializeControl to set up the date UI. The caller sets the flag to the opposite of the
        /// wanted state, so the checked branch runs when a stored date exists.
        /// </summary>
        private void SetBackupFromDateUI()
        {
            if (!isBackupDateClicked)
            {
                picBoxBackupOnlyItemNewerThan.Image = Resource.GmailSetting_CheckBoxwithCheckMarkNormal;
                isBackupDateClicked = true;
                picBoxCalendarDisable.NormalImage = Resource.GmailSetting_ButtonCalendarNormal;
                picBoxCalendarDisable.HoverImage = Resource.GmailSetting_ButtonCalendarHover;
                // With settings loaded, the stored date is copied into the text box and the
                // calendar stays closed. Without settings, the calendar opens for the user to pick
                // a date.
                if (srvSettings != null)
                {
                    if (!string.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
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
                picBoxBackupOnlyItemNewerThan.Image = Resource.GmailSetting_CheckBoxNoCheck;
                picBoxCalendarDisable.NormalImage = Resource.GmailSetting_ButtonCalendarDisable;
                picBoxCalendarDisable.HoverImage = null;
                isBackupDateClicked = false;
                SetCalendar(false);
                picBoxCalendarDisable.Enabled = false;
                txtBoxCalendar.Text = "";
            }   
        }

        /// <summary>
        /// Clicking empty space on the panel or the control closes both pop-ups. A calendar closed
        /// with no date reverts the date option to unchecked, as in the other handlers.
        /// </summary>
        private void pnlAdvanced_Click(object sender, EventArgs e)
        {
            if (ctrlCalendar.Visible)
            {
                if (string.IsNullOrEmpty(txtBoxCalendar.Text.Trim()))
                {
                    isBackupDateClicked = false;
                    picBoxBackupOnlyItemNewerThan.Image = Resource.GmailSetting_CheckBoxNoCheck;
                    picBoxCalendarDisable.Enabled = false;
                    picBoxCalendarDisable.NormalImage = Resource.GmailSetting_ButtonCalendarDisable;
                    picBoxCalendarDisable.HoverImage = null;
                    txtBoxCalendar.Text = "";
                }
            }
            SetCalendar(false);  
            SetFileTypeInvisible();
        }

        /// <summary>
        /// Dates after today are refused. A warning appears in the shared error panel and the
        /// calendar stays open. A valid date is written to the text box, and SetCalendar(false)
        /// then closes the calendar and removes the warning.
        /// </summary>
        private void calender_DateSelected(DateTime date)
        {
            if (date.Date > DateTime.Today)
            {
                pnlError.Visible = true;
                lblNamePasswordError.Text = Resource.Calendar_FutureDateWarningMessage;
                ctrlCalendar.Visible = true;
                ctrlCalendar.Show();
            }
            else
            {
                txtBoxCalendar.Text = Common.Common.GetDateFromSettingsObjectAsString(date, false);
                SetCalendar(false);   
            }
        }

        /// <summary>
        /// Done first validates that both credentials are filled in, then writes all control values
        /// into srvSettings before any test, so the test form and the event handler see the edited
        /// values.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {
            if (IsValid())
            {
                PopulateServiceSettings();

                // A connectivity test runs only when the trimmed username or password differs from
                // the values loaded. Otherwise success is reported directly.
                if (initialValidUserName != txtboxGmailUserName.Text.Trim() || initialValidPwd != txtBoxGmailPassword.Text.Trim())
                {
                    ServiceConnectivityTestingForm frmTestService = new ServiceConnectivityTestingForm(srvSettings);
                    frmTestService.Owner = this.ParentForm;
                    frmTestService.StartPosition = FormStartPosition.CenterParent;
                    frmTestService.OnAuthenticationDone += new ServiceConnectivityTestingForm.AuthenticationDone(frmTestService_OnAuthenticationDone);
                    ((ISCBUPluginVisible)this.ParentForm).ShowPopUpForm(frmTestService, true, true);
                }
                else
                {
                    // BeginInvoke posts the success path so it runs after this click handler
                    // returns, the same way it runs after a real test.
                    this.BeginInvoke(new HandleTestConnectivityDoneCallback(HandleTestConnectivityDone), new object[] { true, null, 0 });
                }
                this.Focus();
            }
        }

        /// <summary>
        /// Called when the test form finishes. The result is posted onto this control's UI thread
        /// before any control is touched.
        /// </summary>
        private void frmTestService_OnAuthenticationDone(bool status, ServiceConnectivityTestingForm frm, int errorCode)
        {
            this.BeginInvoke(new HandleTestConnectivityDoneCallback(HandleTestConnectivityDone), new object[] { status, frm, errorCode });
        }

        /// <summary>
        /// Closes the test form if there is one, then reports the result. On success the host
        /// receives the edited settings tagged "Done". On failure an error is shown and the
        /// settings are rolled back before the host is notified.
        /// </summary>
        private void HandleTestConnectivityDone(bool status, ServiceConnectivityTestingForm frm, int errorCode)
        {
            if (frm != null)
            {
                frm.Close();
            }
            if (status)
            {
                Selletor.CloudBackup.Common.PluginSettingsControlClicked p = SettingsDoneClicked;
                if (p != null)
                {
                    this.Tag = "Done";
                    PluginSettingsEventArgs eventArgs = new PluginSettingsEventArgs(srvSettings);
                    p(this, eventArgs);
                }
                btnDone.Enabled = true;
            }
            else
            {
                // Error code 516 has its own IMAP panel with a help link. It replaces the general
                // error panel, and the other branch does the reverse.
                if (errorCode == 516)
                {
                    pnlIMAPError.Visible = true;
                    pnlError.Visible = false;
                }
                else
                {
                    pnlError.Visible = true;
                    pnlIMAPError.Visible = false;
                    // Other codes look up a resource named "Error_" plus the code, for example
                    // "Error_7" for code 7. A code with no resource falls back to the invalid
                    // username or password text. The message is formatted with the service name.
                    string errorMessage = Resource.ResourceManager.GetString("Error_" + errorCode.ToString());
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessage = Resource.GmailSetting_lblInvalidUserPassword;
                    }
                    lblNamePasswordError.Text = string.Format(errorMessage, srvSettings.GetSetting("service.name").ToString());
                }
                btnDone.Enabled = true;
                Selletor.CloudBackup.Common.PluginSettingsControlClicked p = SettingsDoneClicked;
                if (p != null)
                {
                    // The failed credentials, enabled flag and date are replaced by the snapshot
                    // from load before the host receives the settings tagged "Error".
                    srvSettings.SetSetting("service.authenticationPwd", strPwd);
                    srvSettings.SetSetting("service.autheticationId", strUserId);
                    srvSettings.SetSetting("service.enabled", serviceEnabled.ToString().ToLower());
                    if (!string.IsNullOrEmpty(strDate))
                    {
                        srvSettings.SetSetting("service.backupFrom", Common.Common.GetDateFromSettingsObjectAsString(strDate, false));
                        isBackupDateClicked = true;
                    }
                    else
                    { 
                        isBackupDateClicked = false; 
                    }
                    this.Tag = "Error";
                    PluginSettingsEventArgs eventArgs = new PluginSettingsEventArgs(srvSettings);
                    p(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// Copies the control values into srvSettings. Credentials are written untrimmed. The
        /// enabled flag is worked out by comparing the status label with the "disabled" caption, so
        /// it depends on SetBackupEnabledUI having set that label.
        /// </summary>
        private void PopulateServiceSettings()
        {
            srvSettings.SetSetting("service.authenticationPwd", txtBoxGmailPassword.Text);
            srvSettings.SetSetting("service.autheticationId", txtboxGmailUserName.Text);
            if (lblGmailBackupEnable.Text == Resource.GmailSetting_lblBackupDisable_Text)
            {
                srvSettings.SetSetting("service.enabled", "false");
            }
            else
            {
                srvSettings.SetSetting("service.enabled", "true");
            }
            // The date is stored as the text shown in the box. An empty box stores an empty
            // string, which InitializeControl reads as no date limit.
            srvSettings.SetSetting("service.backupFrom", txtBoxCalendar.Text);
            List<string> alist = new List<string>();
            // Checking none or all of the items both mean no limit, and every listed type is
            // stored. Localized item text is mapped back to the fixed names "Contacts" and
            // "Messages". Items matching neither resource string are left out.
            if (chkBoxBackupDataType.CheckedItems.Count == 0 || chkBoxBackupDataType.CheckedItems.Count == chkBoxBackupDataType.Items.Count)
            {
                for (int i = 0; i < chkBoxBackupDataType.Items.Count; i++)
                {
                    if (chkBoxBackupDataType.Items[i].ToString() == Resource.GmailSetting_Contacts_Text)
                    {
                        alist.Add("Contacts");
                    }
                    else if (chkBoxBackupDataType.Items[i].ToString() == Resource.GmailSetting_Messages_Text)
                    {
                        alist.Add("Messages");
                    }
                }
            }
            else
            {
                for (int i = 0; i < chkBoxBackupDataType.CheckedItems.Count; i++)
                {
                    if (chkBoxBackupDataType.CheckedItems[i].ToString() == Resource.GmailSetting_Contacts_Text)
                    {
                        alist.Add("Contacts");
                    }
                    else if (chkBoxBackupDataType.CheckedItems[i].ToString() == Resource.GmailSetting_Messages_Text)
                    {
                        alist.Add("Messages");
                    }
                }
            }
            srvSettings.SetSetting("service.userSelectedDataType", alist);
            // In lock mode a service.CEK value must exist. An existing non-empty value is kept,
            // and a missing one (which Convert.ToString turns into an empty string) is replaced by
            // a new salt from Security.
            if (deviceInLockMode)
            {
                Security security = new Security();
                String strCEK = Convert.ToString(srvSettings.GetSetting("service.CEK"));
                if (strCEK == null || strCEK == String.Empty)
                {
                    strCEK = security.GetNewUserDataSaltValue();
                    srvSettings.SetSetting("service.CEK", strCEK);
                }
            }
        }


        /// <summary>
        /// Looks up the plugin by service.serviceId and fills the data-type list from its
        /// SupportedDataType. For a service not yet configured, srvSettings is replaced by the
        /// plugin's default settings. If the plugin is not found, nothing changes.
        /// </summary>
        void GetPluginSettings(bool isConfigured )
        {
            
            IPlugin mailPlugin = null;
            int ret = PluginRepository.Instance.GetPlugin(srvSettings.GetSetting("service.serviceId").ToString(), out mailPlugin);
            if (ret == Errors.PLUGIN_FOUND)
            {
               
                if (!isConfigured)
                {
                    srvSettings = mailPlugin.GetPluginSettings();
                }
                List<String> dataType = mailPlugin.SupportedDataType;
                chkBoxBackupDataType.Items.Clear();
                if (dataType.Count > 0)
                {

                    foreach (String type in dataType)
                    {
                        // Each type name is shown through the resource "GmailSetting_" plus the
                        // name plus "_Text". SelectUserSelectedDataType and
                        // PopulateServiceSettings match items by this same localized text.
                        chkBoxBackupDataType.Items.Add(Resource.ResourceManager.GetString("GmailSetting_" + type + "_Text"));
                    }
                }
                else
                {
                    // When the plugin lists no data types, the limit option and its drop-down are
                    // disabled.
                    picBoxLimitFileTypeToBackup.Enabled = false;
                    txtBoxBackupDataType.Enabled = false;
                    picBoxDropDownDisable.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Closes both pop-ups and accepts only when the trimmed username and password are both
        /// non-empty. A blank field shows the general error panel. Success hides both error panels.
        /// </summary>
        private bool IsValid()
        {
            SetCalendar(false);
            SetFileTypeInvisible();
            bool isValid = false;

            if (string.IsNullOrEmpty(txtboxGmailUserName.Text.Trim()) || string.IsNullOrEmpty(txtBoxGmailPassword.Text.Trim()))
            {
                pnlError.Visible = true;
                isValid = false;
            }
            else
            {
                pnlError.Visible = false;
                pnlIMAPError.Visible = false;
                isValid = true;
            }
            return isValid;
        }

        /// <summary>
        /// Loads srvSettings into the controls. A null service.authenticationPwd marks a service
        /// that is not configured yet: the plugin defaults are loaded, the terminate option is
        /// hidden and Done starts disabled.
        /// </summary>
        private void InitializeControl()
        {           
            if (srvSettings.GetSetting("service.authenticationPwd") == null)
            {
                GetPluginSettings(false);
                lblTerminateBackupGmailService.Visible = false;
                picBoxTerminateBackupGmailService.Visible = false;
                btnDone.Enabled = false;
                pictBoxNavigateBack.Image = Resource.GmailSetting_BackButton_Disabled;
            }
            else
            {
                GetPluginSettings(true);  
                lblTerminateBackupGmailService.Visible = true;
                picBoxTerminateBackupGmailService.Visible = true;
                pictBoxNavigateBack.Image = Resource.GmailSetting_BackButton_Disabled;
            }
            // Snapshot used by Cancel and by the failure path of HandleTestConnectivityDone to
            // restore the stored values.
            strPwd = srvSettings.GetSetting("service.authenticationPwd").ToString();
            strUserId = srvSettings.GetSetting("service.autheticationId").ToString();
            // TryParse leaves serviceEnabled false if the stored text is not "true" or "false".
            Boolean.TryParse(srvSettings.GetSetting("service.enabled").ToString(),out serviceEnabled);
            if (srvSettings.GetSetting("service.backupFrom") != null)
            {
                if (!string.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
                {
                    strDate = Common.Common.GetDateFromSettingsObjectAsString(srvSettings.GetSetting("service.backupFrom"), false);
                }
            }
            tempDataTypes = (List<string>)srvSettings.GetSetting("service.userSelectedDataType");
            txtBoxGmailPassword.Text = srvSettings.GetSetting("service.authenticationPwd").ToString();
            txtboxGmailUserName.Text = srvSettings.GetSetting("service.autheticationId").ToString();
            // Baseline for the change check in btnDone_Click.
            initialValidUserName = txtboxGmailUserName.Text;
            initialValidPwd = txtBoxGmailPassword.Text;
            // The flag is set to the opposite of the wanted state because SetBackupFromDateUI
            // toggles it. An empty date ends up unchecked, and a stored date ends up checked with
            // the date shown.
            if (string.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
            {
                 isBackupDateClicked = true;
            }
            else
            {
                isBackupDateClicked = false;
            }
            SetBackupFromDateUI();

            // Same inversion trick: the flag names the state SetBackupEnabledUI will show, and
            // that call then flips it so the next Disable/Enable click shows the other state.
            if(srvSettings.GetSetting("service.enabled").ToString().ToLower()=="true")
            {
                isBackupEnableClicked = true;
            }
            else
            {
                isBackupEnableClicked = false;
            }
            SetBackupEnabledUI();
            
            // The stored types are checked first, then SetBackupDataType builds the summary text
            // from them, or resets the list to all checked when none or all are selected.
            SelectUserSelectedDataType();
            SetBackupDataType();

            if(!String.IsNullOrEmpty(txtBoxGmailPassword.Text.Trim ())&& !String.IsNullOrEmpty(txtboxGmailUserName.Text.Trim()))
            {
                btnDone.Enabled = true;
            }
            else
            {
                btnDone.Enabled = false;
            }
            // Done becomes the form's accept button, so Enter submits it. This needs the control
            // to already be on a form.
            if (this.ParentForm != null)
            {
                this.ParentForm.AcceptButton = btnDone;
            }
            txtboxGmailUserName.Focus();
        }

        /// <summary>
        /// Checks each list item whose localized text matches a stored type name. Stored names with
        /// no matching item are ignored, and the inner loop stops at the first match.
        /// </summary>
        private void SelectUserSelectedDataType()
        {
            if (srvSettings.GetSetting("service.userSelectedDataType") != null)
            {
                if (!string.IsNullOrEmpty(srvSettings.GetSetting("service.userSelectedDataType").ToString()))
                {
                    List<string> checkedDataType = (List<string>)srvSettings.GetSetting("service.userSelectedDataType");
                    if (checkedDataType != null)
                    {
                        foreach (string dataType in checkedDataType)
                        {
                            for (int j = 0; j < chkBoxBackupDataType.Items.Count; j++)
                            {
                                if (chkBoxBackupDataType.Items[j].ToString() == Resource.ResourceManager.GetString("GmailSetting_"+dataType+"_Text"))
                                {
                                    chkBoxBackupDataType.SetItemChecked(j, true);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each click flips between enabled and disabled. Only the UI changes here; the value is
        /// read from the label text when PopulateServiceSettings runs.
        /// </summary>
        private void linkDisable_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                SetBackupEnabledUI();  
            }
        }

        /// <summary>
        /// Shows or hides the calendar and keeps isCalendarClicked in step. The main Cancel link is
        /// hidden while the calendar is open.
        /// </summary>
        private void SetCalendar(bool isVisible)
        {
            ctrlCalendar.Visible = isVisible;
            isCalendarClicked = isVisible;
            lnkCancel.Visible = !isVisible;
            if (isVisible)
            {
                // The calendar opens on the date already in the text box, or on today if the box
                // is empty.
                if (!string.IsNullOrEmpty(txtBoxCalendar.Text))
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
            else
            {
                // When closing, the error panels are cleared only if they currently show the
                // future-date warning, so credential or connectivity errors stay visible.
                if (lblNamePasswordError.Text == Resource.Calendar_FutureDateWarningMessage && pnlError.Visible)
                {
                    pnlError.Visible = false;
                    pnlIMAPError.Visible = false;
                }
            }
        }

        /// <summary>
        /// Shows the state that isBackupEnableClicked names, then flips the flag. The
        /// Disable/Enable link is moved to the label's new right edge because the caption width
        /// changes.
        /// </summary>
        private void SetBackupEnabledUI()
        {
            if (isBackupEnableClicked)
            {
                lblGmailBackupEnable.Text = Resource.GmailSetting_lblBackupEnable_Text;
                linkDisable.Text = Resource.GmailSetting_lnkBackupDisable_Text;
                picBoxGmailBackupEnableDisable.Image = Resource.GmailSetting_RoundCheckMark;
                isBackupEnableClicked = false;
            }
            else
            {
                lblGmailBackupEnable.Text = Resource.GmailSetting_lblBackupDisable_Text;
                linkDisable.Text = Resource.GmailSetting_lnkBackupEnable_Text;
                picBoxGmailBackupEnableDisable.Image = Resource.GmailSetting_RoundX;
                isBackupEnableClicked = true;
            }
            linkDisable.Left = lblGmailBackupEnable.Right;
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                // Opens the help page whose address comes from the host's gmail.setupURL setting.
                Common.Common.LaunchBrowser(HostController.Instance.AppSettings.GetSetting ("gmail.setupURL").ToString());
            }
        }

        /// <summary>
        /// Entry point for the host. It stores the settings object, which this control then edits
        /// in place, and loads it into the controls. It must be called before Done, Cancel or
        /// terminate is used.
        /// </summary>
        public void SetServiceSettings(ServiceSettings serviceSettings)
        {
            this.srvSettings = serviceSettings;
            InitializeControl();
        }

        /// <summary>
        /// Puts the snapshot taken at load back into srvSettings, dropping any edits already
        /// written by an earlier Done, and tells the host with Tag "Cancel".
        /// </summary>
        private void lnkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                srvSettings.SetSetting("service.authenticationPwd", strPwd);
                srvSettings.SetSetting("service.autheticationId", strUserId);
                srvSettings.SetSetting("service.enabled", serviceEnabled.ToString().ToLower());
                // A date is written back only if one was stored. Without one, the
                // service.backupFrom value already in srvSettings is left as it is.
                if (!string.IsNullOrEmpty(strDate))
                {
                    srvSettings.SetSetting("service.backupFrom", Common.Common.GetDateFromSettingsObjectAsString(strDate, false));
                    isBackupDateClicked = true;
                }
                else
                {
                    isBackupDateClicked = false;
                }
                srvSettings.SetSetting("service.userSelectedDataType", tempDataTypes);
                Selletor.CloudBackup.Common.PluginSettingsControlClicked p = SettingsDoneClicked;
                if (p != null)
                {
                    this.Tag = "Cancel";
                    PluginSettingsEventArgs eventArgs = new PluginSettingsEventArgs(srvSettings);
                    p(this, eventArgs);
                }
            }
           
        }

        private void pictBoxNavigateBack_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shared by both credential boxes and both of their text-changed events: Done is enabled
        /// only while both trimmed values are non-empty.
        /// </summary>
        private void txtboxGmailUserNamePassword_TextChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(txtBoxGmailPassword.Text.Trim()) && !String.IsNullOrEmpty(txtboxGmailUserName.Text.Trim()))
            {
                btnDone.Enabled = true;
            }
            else
            {
                btnDone.Enabled = false;
            }
        }

        /// <summary>
        /// Toggles the limit option. Checking it opens the type pop-up. Unchecking it closes the
        /// pop-up, re-checks every item and clears the summary, which means all types are backed
        /// up. A calendar left open with no date is reverted first.
        /// </summary>
        private void picBoxLimitFileTypeToBackup_Click(object sender, EventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                if (ctrlCalendar.Visible)
                {
                    if (string.IsNullOrEmpty(txtBoxCalendar.Text.Trim()))
                    {
                        isBackupDateClicked = false;
                        picBoxBackupOnlyItemNewerThan.Image = Resource.GmailSetting_ButtonCheckBoxNormallimitFile;
                        picBoxCalendarDisable.Enabled = false;
                        picBoxCalendarDisable.NormalImage = Resource.GmailSetting_ButtonCalendarDisable;
                        picBoxCalendarDisable.HoverImage = null;
                        txtBoxCalendar.Text = "";
                    }
                }
                SetCalendar(false);

                if (!isFileTypeToBackup)
                {
                    picBoxLimitFileTypeToBackup.Image = Resource.GmailSetting_CheckBoxwithCheckMarkNormal;
                    isFileTypeToBackup = true;
                    txtBoxBackupDataType.Enabled = true;
                    SetBackupDataTypePanel(true);
                    picBoxDropDownDisable.Image = Resource.GmailSetting_ButtonDropDownNormal;
                    pnlBackupDataType.Focus();
                    picBoxDropDownDisable.Enabled = true;
                }
                else
                {

                    picBoxLimitFileTypeToBackup.Image = Resource.GmailSetting_ButtonCheckBoxNormallimitFile;
                    picBoxDropDownDisable.Image = Resource.GmailSetting_ButtonDropDownDisable;
                    isFileTypeToBackup = false;
                    txtBoxBackupDataType.Enabled = false;
                    SetBackupDataTypePanel(false);   
                    for (int i = 0; i < chkBoxBackupDataType.Items.Count; i++)
                    {
                        chkBoxBackupDataType.SetItemChecked(i, true);
                    }
                    txtBoxBackupDataType.Text = "";
                    picBoxDropDownDisable.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Closes the type pop-up. If the user closes it before any summary was set, the limit
        /// option reverts to unchecked and all items are re-checked, so there is no limit.
        /// </summary>
        private void SetFileTypeInvisible()
        {
            if (pnlBackupDataType.Visible)
            {
                if (string.IsNullOrEmpty(txtBoxBackupDataType.Text.Trim()))
                {
                    isFileTypeToBackup = false;
                    picBoxLimitFileTypeToBackup.Image = Resource.GmailSetting_ButtonCheckBoxNormallimitFile;
                    picBoxDropDownDisable.Image = Resource.GmailSetting_ButtonDropDownDisable;
                    picBoxDropDownDisable.Enabled = false;
                    for (int i = 0; i < chkBoxBackupDataType.Items.Count; i++)
                    {
                        chkBoxBackupDataType.SetItemChecked(i, true);
                    }
                }
            }
            SetBackupDataTypePanel(false);
        }
 
        /// <summary>
        /// Shows or hides the type pop-up and keeps isDataTypeDropDownClicked in step. The main
        /// Cancel link is hidden while the pop-up is open.
        /// </summary>
        private void SetBackupDataTypePanel(bool isVisible)
        {
            pnlBackupDataType.Visible = isVisible;
            isDataTypeDropDownClicked = isVisible;
            lnkCancel.Visible = !isVisible;
            if (isVisible)
            {
                pnlBackupDataType.BringToFront();
            }
        }
 
        /// <summary>
        /// Cancel inside the pop-up drops the limit entirely: the summary is cleared, the option is
        /// unchecked and every item is re-checked.
        /// </summary>
        private void lnkCancelBackupDataType_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {

                txtBoxBackupDataType.Text = string.Empty;
                isFileTypeToBackup = false;
                picBoxLimitFileTypeToBackup.Image = Resource.GmailSetting_ButtonCheckBoxNormallimitFile;
                picBoxDropDownDisable.Image = Resource.GmailSetting_ButtonDropDownDisable;
                picBoxDropDownDisable.Enabled = false;
                for (int i = 0; i < chkBoxBackupDataType.Items.Count; i++)
                {
                    chkBoxBackupDataType.SetItemChecked(i, true);
                }
                SetBackupDataTypePanel(false);
            }
        }

        private void btnOkBackupDataType_Click(object sender, EventArgs e)
        {
            SetBackupDataType();
        }

        /// <summary>
        /// Turns the checked items into the option's state. For example, 1 of 2 checked gives a
        /// summary formatted with 1 and 2 and keeps the option checked. Checking 0 or 2 of 2 counts
        /// as no limit, which clears the summary and re-checks all items. The pop-up is always
        /// closed afterwards.
        /// </summary>
        private void SetBackupDataType()
        {
            if (chkBoxBackupDataType.CheckedItems.Count == 0 || chkBoxBackupDataType.CheckedItems.Count == chkBoxBackupDataType.Items.Count)
            {
                txtBoxBackupDataType.Text = string.Empty;
                isFileTypeToBackup = false;
                picBoxLimitFileTypeToBackup.Image = Resource.GmailSetting_ButtonCheckBoxNormallimitFile;
                picBoxDropDownDisable.Image = Resource.GmailSetting_ButtonDropDownDisable;
                picBoxDropDownDisable.Enabled = false;
                for (int i = 0; i < chkBoxBackupDataType.Items.Count; i++)
                {
                    chkBoxBackupDataType.SetItemChecked(i, true);
                }
            }
            else
            {
                txtBoxBackupDataType.Text = string.Format(Resource.GmailSetting_FileTypeLimit_Text, chkBoxBackupDataType.CheckedItems.Count, chkBoxBackupDataType.Items.Count);
                picBoxLimitFileTypeToBackup.Image = Resource.GmailSetting_CheckBoxwithCheckMarkNormal;
                isFileTypeToBackup = true;
                picBoxDropDownDisable.Enabled = true;
                picBoxDropDownDisable.Image = Resource.GmailSetting_ButtonDropDownNormal;
            }
            SetBackupDataTypePanel(false);
        }
       
        /// <summary>
        /// The drop-down button opens the pop-up, or closes it through SetFileTypeInvisible when it
        /// is already open.
        /// </summary>
        private void picBoxDropDownDisable_Click(object sender, EventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                if (!isDataTypeDropDownClicked)
                {
                    picBoxDropDownDisable.Image = Resource.GmailSetting_ButtonDropDownNormal;
                    SetBackupDataTypePanel(true);
                }
                else
                {
                    SetFileTypeInvisible();
                }
            }
        }

        /// <summary>
        /// Ending the service asks for confirmation in a pop-up form first. The answer arrives in
        /// frmConfirmation_onUserAction.
        /// </summary>
        private void lblTerminateBackupGmailService_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                GmailDeleteBackupConfirmationForm frmConfirmation = new GmailDeleteBackupConfirmationForm();
                frmConfirmation.Owner = this.ParentForm;
                frmConfirmation.StartPosition = FormStartPosition.CenterParent;
                frmConfirmation.onUserAction += new GmailDeleteBackupConfirmationForm.UserAction(frmConfirmation_onUserAction);
                ((ISCBUPluginVisible)this.ParentForm).ShowPopUpForm(frmConfirmation, true, true);
            }
        }

        private void frmConfirmation_onUserAction(object sender)
        {
            Control ctrl = (Control)sender;
            // The confirmation form's cancel controls are recognised by their Name. On cancel,
            // focus returns to the parent form and the host is not notified.
            if (ctrl.Name == "picBtnCancel" || ctrl.Name == "lblCancel")
            {
                if (this.ParentForm != null)
                {
                    this.ParentForm.Focus();
                }
                return;
            }
            else
            {
                Selletor.CloudBackup.Common.PluginSettingsControlClicked p = SettingsDoneClicked;
                if (p != null)
                {
                    // Any other answer is confirmation. The host is notified with the terminate
                    // link itself as the sender, tagged "TerminateService", instead of this
                    // control.
                    lblTerminateBackupGmailService.Tag = "TerminateService";
                    PluginSettingsEventArgs eventArgs = new PluginSettingsEventArgs(srvSettings);
                    p(lblTerminateBackupGmailService, eventArgs);
                }
            }
        }

        private void pnlBackupDataType_Leave(object sender, EventArgs e)
        {
        }

        private void lnkImapHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any exception while opening the IMAP help page (the gmail.ImapHelpURL setting) is
            // swallowed, so the click has no visible effect when it fails.
            try
            {
                Common.Common.LaunchBrowser(HostController.Instance.AppSettings.GetSetting("gmail.ImapHelpURL").ToString());
            }
            catch { }
        }

    }
}
