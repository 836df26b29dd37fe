/*
 * A settings panel for a Facebook backup service that lets the user authorize account access and
 * set advanced options: a backup-from date, a limit on which data types to back up, and an enabled
 * or disabled state. The host calls SetServiceSettings, which stores the ServiceSettings and runs
 * InitializeControl to fill the type list from the plugin repository and draw the saved state.
 * After that, clicks only change controls and the private flags that mirror them. Done checks for
 * an authentication token, writes the controls back through PopulateServiceSettings and raises
 * SettingsDoneClicked. Cancel and service termination raise the same event, told apart by a Tag
 * value. Authorization runs in a FacebookAuthenticationForm whose completion callback is sent to
 * the UI thread with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.Common;
using System.Globalization;
using System.Threading;
using SelleTor.CloudBackup.Plugin.FacebookSettings;
using Selletor.CloudBackup.Common.Interfaces;
using System.Net.NetworkInformation;


namespace Selletor.CloudBackup.plugin.FacebookSettings
{
    public partial class FacebookSettings : UserControl, IPluginSettings
    {
        #region variables
        /// <summary>
        /// Reference DPI for the scale factor: at 120 DPI the factor is 96 / 120 = 0.8, so a 9pt
        /// font is recreated at 7.2pt.
        /// </summary>
        private const float defaultDPI = 96f;
        /// <summary>
        /// Whether the advanced panel is open. Only AdvancedButtonClick flips it, and the same
        /// branch also moves Done, Cancel and the error panel.
        /// </summary>
        private bool isAdvancedTabExpanded;
        /// <summary>
        /// Drawn state of the "newer than" checkbox. InitializeControl sets it to the opposite of
        /// the wanted state, because SetBackupFromDateUI flips it.
        /// </summary>
        private bool isBackupDateClicked;
        /// <summary>
        /// Checked state of the "limit types" checkbox. It can be cleared when the data type panel
        /// closes with no summary text.
        /// </summary>
        private bool isFileTypeToBackup;
        /// <summary>
        /// Mirrors ctrlCalendar.Visible and is only assigned inside SetCalendar, so the two cannot
        /// drift apart.
        /// </summary>
        private bool isCalendarClicked;
        /// <summary>
        /// Mirrors pnlBackupDataType.Visible and is only assigned inside SetBackupDataTypePanel.
        /// The drop-down click reads it to decide between opening and closing the panel.
        /// </summary>
        private bool isDataTypeDropDownClicked;
        /// <summary>
        /// Read by SetBackupEnabledUI to pick which state to draw, then flipped by it. After each
        /// call it holds the opposite of what is shown, so the next call toggles.
        /// </summary>
        private bool isBackupEnableClicked = true;
        /// <summary>
        /// Settings object shared by every handler. It is null until SetServiceSettings runs,
        /// replaced by HandleAuthentication on a successful login, and replaced by
        /// GetPluginSettings for an unconfigured service.
        /// </summary>
        private ServiceSettings srvSettings;
        /// <summary>
        /// Stays 1.0 at the reference DPI. Otherwise the constructor sets it to defaultDPI /
        /// current DPI.
        /// </summary>
        private float currentScaleFactor = 1.0f;
        /// <summary>
        /// Set through the write-only DeviceInLockMode property. When true, PopulateServiceSettings
        /// makes sure a "service.CEK" value exists.
        /// </summary>
        private bool deviceInLockMode = false;
        /// <summary>
        /// Wired to both lnkHelp and lnkRenew, which are plain Labels, so the sender is cast to
        /// Label to show a hand cursor.
        /// </summary>
        private void lnkHelp_MouseEnter(object sender, EventArgs e)
        {
            ((Label)sender).Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Restores the default cursor for whichever Label the pointer left.
        /// </summary>
        private void lnkHelp_MouseLeave(object sender, EventArgs e)
        {
            ((Label)sender).Cursor = Cursors.Default;
        }
        /// <summary>
        /// Set to true when an authorization window opens and cleared by HandleAuthentication. If
        /// it is still true when Done is clicked, validation and PopulateServiceSettings are
        /// skipped and the settings are passed back unchanged.
        /// </summary>
        private bool browserClosedByUserBeforeAuth = false;
        #endregion

        #region constructor
        /// <summary>
        /// InitializeComponent must run first, because every later step reads control positions,
        /// fonts and widths it creates.
        /// </summary>
        public FacebookSettings()
        {
            InitializeComponent();
            // Places Done with the same offsets AdvancedButtonClick uses for a collapsed panel.
            // With pnlAdvanced.Top at 190, Done sits at 220, Cancel at 229 and the error panel at
            // 220 + 28 + 5 = 253.
            picBtnDone.Top = (pnlAdvanced.Top + 30);

            linkCancel.Top = picBtnDone.Top + 9;
            pnlError.Top = (picBtnDone.Top + picBtnDone.Height + 5);
            // A Graphics object for this control is needed only to read the horizontal DPI. The
            // using block disposes it immediately.
            using (Graphics g = this.CreateGraphics())
            {
                float currentDpi = 0f;
                currentDpi = g.DpiX;
                // Fonts are rebuilt only when DPI differs from 96, so at standard DPI they stay as
                // InitializeComponent set them.
                if (currentDpi != defaultDPI)
                {
                    currentScaleFactor = defaultDPI / currentDpi;
                    SetFontFactorDPIChange();
                }
            }
            // Captions are set after scaling because SetCaptions positions labels from their
            // widths, and those widths depend on the final fonts.
            SetCaptions();
        }

        /// <summary>
        /// Recreates fonts at size times currentScaleFactor, keeping name and style.
        /// </summary>
        private void SetFontFactorDPIChange()
        {
            // Only direct children of this control are visited, not controls nested inside
            // pnlAdvanced or pnlBackupDataType. The nested OK button, data type Cancel link and
            // terminate link are therefore rescaled explicitly after the loop.
            foreach (Control c in this.Controls)
            {
                // Controls that derive from TextBox keep their original font.
                if (!(c is TextBox))
                    c.Font = new Font(c.Font.Name, c.Font.Size * currentScaleFactor, c.Font.Style, GraphicsUnit.Point);
            }

            picBtnOK.Font = new Font(picBtnOK.Font.Name, picBtnOK.Font.Size * currentScaleFactor, GraphicsUnit.Point);
            lnkCancelBackupDataType.Font = new Font(picBtnOK.Font.Name, picBtnOK.Font.Size * currentScaleFactor, GraphicsUnit.Point);
            lblTerminateBackupFacebookService.Font = new Font(lblTerminateBackupFacebookService.Font.Name, lblTerminateBackupFacebookService.Font.Size * currentScaleFactor, GraphicsUnit.Point);
        }

        /// <summary>
        /// The UI culture comes from the host's "app.culture" setting and is applied to both the
        /// thread and the Resource class, so every Resource string below resolves in that language.
        /// </summary>
        private void SetCaptions()
        {
            CultureInfo culture;
            culture = new CultureInfo(HostController.Instance.AppSettings.GetSetting("app.culture").ToString());
            Thread.CurrentThread.CurrentUICulture = culture;
            SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.Culture = culture;


            // Replaces the fixed English text from InitializeComponent with localized resource
            // text.
            lblServiceSetup.Text = Resource.FacebookSetting_lblSetupYrFacebookBackup_Text;
            lblServiceName.Text = Resource.FacebookSetting_lblServiceName_Text;
            lblSetup.Text = Resource.FacebookSetting_lblSetup_Text;
            lblFacebookAccessIsSetup.Text = Resource.FacebookSetting_lblFacebookAccessIsSetup_Text;
            picbtnGetFacebookAccess.Text = Resource.FacebookSetting_BtnGetFacebookAccess_Text;

            lnkHelp.Text = Resource.FacebookSetting_lblWhyClickHere_Text;
            lblAdvanced.Text = Resource.FacebookSetting_lblAdvanced_Text;
            lblBoxBackupOnlyItamNewerThan.Text = Resource.FacebookSetting_lblBackupOnlyItemNewerThan_Text;
            lblLimitFileTypeToBackup.Text = Resource.FacebookSetting_lblLimitFileTypeToBackup_Text;
            lblTerminateBackupFacebookService.Text = Resource.FacebookSetting_lblTerminateBackupService_Text;
            linkCancel.Text = Resource.FacebookSetting_lnkCancel_Text;
            lnkCancelBackupDataType.Text = Resource.FacebookSetting_lnkCancelBackupData_Text;
            picBtnOK.Text = Resource.FacebookSetting_btnOkBackupData_Text;

            // Gives the access button keyboard focus, so it is the default target before any other
            // interaction.
            picbtnGetFacebookAccess.Focus();
            lblOAUTHDescription1.Text = Resource.FacebookSetting_OAUTH_Description1;
            // Places lnkHelp right after the end of the first description label, so the localized
            // sentence and its "why?" link read as one line whatever the text length.
            lnkHelp.Location = new Point(lblOAUTHDescription1.Location.X + lblOAUTHDescription1.Width, lnkHelp.Location.Y);

            lblOAUTHDescription1_1.Text=Resource.FacebookSetting_OAUTH_Description1_Part;
            // The closing text goes right after the link, which completes that chain of positions.
            lblOAUTHDescription1_1.Location = new Point(lnkHelp.Location.X + lnkHelp.Width, lblOAUTHDescription1_1.Location.Y);

            lblOAUTHDescription2.Text = Resource.FacebookSetting_OAUTH_Description2;
            lnkRenew.Text = Resource.FacebookSetting_lblRenew_Text;
            // The renew link starts hidden. InitializeControl shows it only when the service
            // already has a token.
            lnkRenew.Visible = false;
            // Chains the breadcrumb icon and the "Setup" label 2 pixels apart after the localized
            // service name.
            pictboxBreadCrumIcon.Left = this.lblServiceName.Right + 2;
            lblSetup.Left = this.pictboxBreadCrumIcon.Right + 2;
            picBtnDone.Text = Resource.FacebookSetting_btnDone_Text;
            // Keeps the expand/collapse arrow directly to the right of the localized "Advanced"
            // label.
            this.picBoxCloseAdvanced.Location = new System.Drawing.Point(this.lblAdvanced.Location.X + this.lblAdvanced.Width, this.picBoxCloseAdvanced.Location.Y);
        }

        #endregion

        #region EventHandlers
        /// <summary>
        /// Closes the data type panel first, so only one popup is open at a time. It then opens the
        /// calendar, or closes it through SetCalenderInvisible, which also unchecks the option if
        /// no date was ever chosen.
        /// </summary>
        private void picBoxCalendarDisable_Click(object sender, EventArgs e)
        {
            SetFileTypeInvisible();
            if (!isCalendarClicked)
            {
                SetCalendar(true);
                this.picBoxCalendarDisable.NormalImage = Resource.FacebookSetting_ButtonCalendarNormal;
            }
            else
            {
                SetCalenderInvisible();
            }

        }

        /// <summary>
        /// Runs only when Common.Common.RaiseEvent accepts the event args. Any open data type panel
        /// is closed before the checkbox toggles.
        /// </summary>
        private void picBoxBackupOnlyItamNewerThan_Click(object sender, EventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                SetFileTypeInvisible();
                BackupItemNewerThanCheckBoxClick();
            }
        }

        /// <summary>
        /// Checking the box enables and highlights the calendar button and opens the calendar.
        /// Unchecking disables the button and clears the date text, which PopulateServiceSettings
        /// later saves as an empty "service.backupFrom".
        /// </summary>
        private void BackupItemNewerThanCheckBoxClick()
        {

            if (!isBackupDateClicked)
            {
                picBoxBackupOnlyItamNewerThan.Image = Resource.FacebookSetting_CheckBoxwithCheckMarkNormal;
                isBackupDateClicked = true;
                this.picBoxCalendarDisable.NormalImage = Resource.FacebookSetting_ButtonCalendarNormal;
                this.picBoxCalendarDisable.HoverImage = Resource.FacebookSetting_ButtonCalendarHover;
                picBoxCalendarDisable.Enabled = true;
                this.ctrlCalendar.Select();
                ctrlCalendar.Focus();
                SetCalendar(true);
            }
            else
            {
                picBoxBackupOnlyItamNewerThan.Image = Resource.FacebookSetting_ButtonCheckBoxNormal;
                this.picBoxCalendarDisable.NormalImage = Resource.FacebookSetting_ButtonCalendarDisable;
                this.picBoxCalendarDisable.HoverImage = null;
                isBackupDateClicked = false;
                SetCalendar(false);
                picBoxCalendarDisable.Enabled = false;
                this.txtBoxCalendar.Text = "";
            }
        }

        /// <summary>
        /// Both popups are closed before the panel toggles, so neither stays open over a collapsed
        /// panel. Refresh repaints the panel after the visibility change.
        /// </summary>
        private void picBoxCloseAdvanced_Click(object sender, EventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                SetCalenderInvisible();
                SetFileTypeInvisible();
                AdvancedButtonClick();
                pnlAdvanced.Refresh();
            }
        }

        /// <summary>
        /// Expanded with the panel at Top 190 and height 223, Done moves to 190 + 223 - 61 = 352
        /// and the error panel to 418. Collapsed, they go back to 220 and 253. Because the panel
        /// AutoSizes, its actual Height may differ from 223.
        /// </summary>
        private void AdvancedButtonClick()
        {
            if (!isAdvancedTabExpanded)
            {
                picBoxCloseAdvanced.Image = Resource.FacebookSetting_CloseAdvanced;
                isAdvancedTabExpanded = true;
                pnlAdvanced.Visible = true;
                picBtnDone.Top = pnlAdvanced.Top + (pnlAdvanced.Height) - 61;
                pnlError.Top = pnlAdvanced.Top + pnlAdvanced.Height + 5;
            }
            else
            {
                picBoxCloseAdvanced.Image = Resource.FacebookSetting_ButtonOpenAdvanced;
                isAdvancedTabExpanded = false;
                pnlAdvanced.Visible = false;
                picBtnDone.Top = pnlAdvanced.Top + 30;
                pnlError.Top = picBtnDone.Top + picBtnDone.Height + 5;
            }
            // Cancel always follows Done 9 pixels lower, in both branches.
            this.linkCancel.Top = picBtnDone.Top + 9;
        }

        /// <summary>
        /// Closes the calendar popup before the checkbox toggles, mirroring the date checkbox
        /// handler.
        /// </summary>
        private void picBoxLimitFileTypeToBackup_Click(object sender, EventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                SetCalenderInvisible();
                FileTypeCheckBoxClick();
            }
        }

        /// <summary>
        /// Checking the box opens the data type panel and enables the drop-down. Unchecking
        /// re-ticks every type, because "all" is how no limit is stored, then clears the summary
        /// text and disables the drop-down.
        /// </summary>
        private void FileTypeCheckBoxClick()
        {
            if (!isFileTypeToBackup)
            {
                picBoxLimitFileTypeToBackup.Image = Resource.FacebookSetting_CheckBoxwithCheckMarkNormal;
                isFileTypeToBackup = true;
                SetBackupDataTypePanel(true);
                this.picBoxDropDownDisable.Image = Resource.FacebookSetting_ButtonDropDownNormal;
                pnlBackupDataType.Focus();
                picBoxDropDownDisable.Enabled = true;
            }
            else
            {
                SelectAllDataType(true);
                picBoxLimitFileTypeToBackup.Image = Resource.FacebookSetting_ButtonCheckBoxNormal;
                this.picBoxDropDownDisable.Image = Resource.FacebookSetting_ButtonDropDownDisable;
                isFileTypeToBackup = false;
                SetBackupDataTypePanel(false);
                this.txtBoxBackupDataType.Text = "";
                picBoxDropDownDisable.Enabled = false;
            }
        }

        /// <summary>
        /// Clicking empty space in the advanced panel dismisses both popups.
        /// </summary>
        private void pnlAdvanced_Click(object sender, EventArgs e)
        {
            SetCalenderInvisible();
            SetFileTypeInvisible();
        }

        /// <summary>
        /// If the panel is open and no summary text has ever been committed with OK, closing it
        /// also reverts the checkbox to unchecked. Dismissing the panel without OK therefore leaves
        /// no limit. The panel is hidden in every case.
        /// </summary>
        private void SetFileTypeInvisible()
        {
            if (pnlBackupDataType.Visible)
            {
                if (string.IsNullOrEmpty(txtBoxBackupDataType.Text.Trim()))
                {
                    isFileTypeToBackup = false;
                    picBoxLimitFileTypeToBackup.Image = Resource.FacebookSetting_ButtonCheckBoxNormal;
                    this.picBoxDropDownDisable.Image = Resource.FacebookSetting_ButtonDropDownDisable;
                    picBoxDropDownDisable.Enabled = false;
                }
            }

            SetBackupDataTypePanel(false);
        }

        /// <summary>
        /// If the calendar is open and no date text exists, the "newer than" option is reset to
        /// unchecked and its calendar button disabled before the calendar is hidden.
        /// </summary>
        private void SetCalenderInvisible()
        {
            if (ctrlCalendar.Visible)
            {
                if (string.IsNullOrEmpty(txtBoxCalendar.Text.Trim()))
                {
                    isBackupDateClicked = false;
                    picBoxBackupOnlyItamNewerThan.Image = Resource.FacebookSetting_ButtonCheckBoxNormal;
                    picBoxCalendarDisable.Enabled = false;
                    this.picBoxCalendarDisable.NormalImage = Resource.FacebookSetting_ButtonCalendarDisable;
                    this.picBoxCalendarDisable.HoverImage = null;
                    txtBoxCalendar.Text = "";
                }
            }
            SetCalendar(false);
        }

        /// <summary>
        /// Dates after today are rejected: the error panel shows a warning and the calendar stays
        /// open. Today's date is accepted. An accepted date is formatted into the text box, and
        /// SetCalendar(false) also removes any earlier future-date warning.
        /// </summary>
        private void calender_DateSelected(DateTime date)
        {
            if (date.Date > DateTime.Today)
            {
                pnlError.Visible = true;
                lblError.Text = Resource.Calendar_FutureDateWarningMessage;
                ctrlCalendar.Visible = true;
                ctrlCalendar.Show();
                return;
            }
            txtBoxCalendar.Text = Common.Common.GetDateFromSettingsObjectAsString(date, false);
            SetCalendar(false);
        }

        private void btnOkBackupDataType_Click(object sender, EventArgs e)
        {
            SetBackupDataType();
        }

        /// <summary>
        /// Zero checked and all checked both mean no limit. With five items, checking 0 or 5 clears
        /// the summary, unchecks the box and re-ticks all five. Checking 2 formats the summary
        /// resource with arguments 2 and 5 and keeps the box checked. The panel is closed either
        /// way.
        /// </summary>
        private void SetBackupDataType()
        {
            if (chkBoxBackupDataType.CheckedItems.Count == 0 || (chkBoxBackupDataType.CheckedItems.Count == chkBoxBackupDataType.Items.Count))
            {
                txtBoxBackupDataType.Text = string.Empty;
                isFileTypeToBackup = false;
                picBoxLimitFileTypeToBackup.Image = Resource.FacebookSetting_ButtonCheckBoxNormal;
                this.picBoxDropDownDisable.Image = Resource.FacebookSetting_ButtonDropDownDisable;
                picBoxDropDownDisable.Enabled = false;
                SelectAllDataType(true);

            }
            else
            {
                txtBoxBackupDataType.Text = string.Format(Resource.FacebookSetting_FileTypeLimit_Text, chkBoxBackupDataType.CheckedItems.Count, chkBoxBackupDataType.Items.Count);
                picBoxLimitFileTypeToBackup.Image = Resource.FacebookSetting_CheckBoxwithCheckMarkNormal;
                isFileTypeToBackup = true;
                picBoxDropDownDisable.Enabled = true;
                picBoxDropDownDisable.Image = Resource.FacebookSetting_ButtonDropDownNormal;
            }

            SetBackupDataTypePanel(false);
        }

        /// <summary>
        /// Uses the panel-open flag as a toggle. Closing goes through SetFileTypeInvisible, so a
        /// panel with no committed summary also unchecks the limit option.
        /// </summary>
        private void picBoxDropDownDisable_Click(object sender, EventArgs e)
        {
            if (!isDataTypeDropDownClicked)
            {
                this.picBoxDropDownDisable.Image = Resource.FacebookSetting_ButtonDropDownNormal;
                SetBackupDataTypePanel(true);
            }
            else
            {
                this.SetFileTypeInvisible();
            }
        }


        private void pnlBackupDataType_Leave(object sender, EventArgs e)
        {
            SetBackupDataTypePanel(false);
        }

        /// <summary>
        /// The flag is raised before the window opens, so Done can tell whether a login result has
        /// arrived yet. The button is disabled while the authentication form is prepared and
        /// re-enabled at the end on both paths.
        /// </summary>
        private void btnGetFacebookAccess_Click(object sender, EventArgs e)
        {
            pnlError.Visible = false;
            browserClosedByUserBeforeAuth = true;
            picbtnGetFacebookAccess.Enabled = false;
            FacebookAuthenticationForm frmAuthentication = new FacebookAuthenticationForm(srvSettings);
            frmAuthentication.Owner = this.ParentForm;
            frmAuthentication.StartPosition = FormStartPosition.CenterParent;
            if (frmAuthentication.NetworkAvailable())
            {

                // Starts the token request and subscribes the completion handler before the form
                // is shown as a popup through the parent form's ISCBUPluginVisible interface.
                frmAuthentication.GetToken();
                frmAuthentication.OnAuthenticationCompleted += new FacebookAuthenticationForm.AuthenticationCompleted(frmAuthentication_OnAuthenticationCompleted);
                if (this.ParentForm != null)
                {
                    this.ParentForm.Activate();
                    this.ParentForm.BringToFront();
                }

                (this.ParentForm as ISCBUPluginVisible).ShowPopUpForm(frmAuthentication, true, true);
                this.Refresh();
            }
            else
            {
                // With no network the form is never shown. Done is disabled, and the error text is
                // Resource.Error_304 formatted with the "service.name" setting.
                picBtnDone.Enabled = false;
                pnlError.Visible = true;

                lblError.Text = String.Format(Resource.Error_304, srvSettings.GetSetting("service.name").ToString());
                frmAuthentication.Close();
                frmAuthentication.Dispose();
                frmAuthentication = null;
            }
            picbtnGetFacebookAccess.Enabled = true;
        }

        /// <summary>
        /// Always runs on the UI thread by way of BeginInvoke and first clears the pending-login
        /// flag. A non-empty token makes the returned settings the current srvSettings and switches
        /// the view to "access is set up" with Done enabled.
        /// </summary>
        private void HandleAuthentication(ServiceSettings facebookService, FacebookAuthenticationForm frm)
        {
            browserClosedByUserBeforeAuth = false;
            if (facebookService.GetSetting("service.autheticationToken")!= null && !string.IsNullOrEmpty(facebookService.GetSetting("service.autheticationToken").ToString()))
            {
                srvSettings = facebookService;
                lblFacebookAccessIsSetup.Top = picbtnGetFacebookAccess.Top + 10;
                picbtnGetFacebookAccess.Visible = false;
                lblFacebookAccessIsSetup.Visible = true;
                lnkHelp.Visible = false;
                lblOAUTHDescription1.Visible = false;
                lblOAUTHDescription1_1.Visible = false;
                lblOAUTHDescription2.Visible = false;
                lnkRenew.Visible = false;
                pnlError.Visible = false;
                picBtnDone.Enabled = true;
            }
            else
            {
                // A "User Denied" result returns with no message and leaves Done's enabled state
                // as it was.
                if(facebookService.GetSetting("service.backupError").ToString().Equals("User Denied"))
                {
                    //no message
                    return;
                }
                picBtnDone.Enabled = false;
                pnlError.Visible = true;

                // An empty error string still shows the error panel, but lblError keeps whatever
                // text it already had. Any other error is shown as given, unless it contains the
                // Error_304 text, which is reformatted with the service name.
                if (!String.IsNullOrEmpty(facebookService.GetSetting("service.backupError").ToString()))
                {
                    if (facebookService.GetSetting("service.backupError").ToString().Contains(Resource.Error_304))
                    {
                        // 304 is the error code for Host machine doesn't have an internet connection
                        lblError.Text = String.Format(Resource.Error_304, facebookService.GetSetting("service.name").ToString());
                    }
                    else
                        lblError.Text = facebookService.GetSetting("service.backupError").ToString();
                }
            }
        }

        /// <summary>
        /// Signature that BeginInvoke needs in order to call HandleAuthentication with both
        /// arguments.
        /// </summary>
        private delegate void HandleAuthenticationCallback(ServiceSettings facebookService, FacebookAuthenticationForm frm);

        /// <summary>
        /// The form may signal completion from a non-UI thread. BeginInvoke queues
        /// HandleAuthentication on this control's thread and returns without waiting for it, so the
        /// control's window handle must already exist.
        /// </summary>
        private void frmAuthentication_OnAuthenticationCompleted(ServiceSettings facebookService, FacebookAuthenticationForm frm)
        {
            HandleAuthenticationCallback handlerCallback = new HandleAuthenticationCallback(this.HandleAuthentication);
            this.BeginInvoke(handlerCallback, new object[] { facebookService, frm });
        }

        /// <summary>
        /// Looks up the plugin by the "service.serviceId" setting, and only a return value of 1 is
        /// treated as found. For an unconfigured service, the plugin's default settings replace
        /// srvSettings before anything else reads them.
        /// </summary>
        private void GetPluginSettings(bool isConfigured)
        {
            IPlugin iFacebookPlugin = null;
            int retVal = HostController.Instance.PluginRepository.GetPlugin((string)srvSettings.GetSetting("service.serviceId"), out iFacebookPlugin);
            if (retVal == 1)
            {
                if (!isConfigured)
                    srvSettings = iFacebookPlugin.GetPluginSettings();

                List<string> listSupportedData = iFacebookPlugin.SupportedDataType;
                // The five items from InitializeComponent are replaced by the plugin's
                // SupportedDataType list. Each name is shown through the resource key
                // "FacebookSetting_<name>_Text", so "Videos" is shown as
                // FacebookSetting_Videos_Text.
                chkBoxBackupDataType.Items.Clear();
                if (listSupportedData.Count > 0)
                {
                    foreach (string supportedData in listSupportedData)
                    {
                        chkBoxBackupDataType.Items.Add(Resource.ResourceManager.GetString("FacebookSetting_" + supportedData + "_Text"));
                    }
                }
                else
                {
                    // A plugin with no supported types disables both the limit checkbox and its
                    // drop-down.
                    picBoxLimitFileTypeToBackup.Enabled = false;
                    picBoxDropDownDisable.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Only a null "service.autheticationToken" counts as unconfigured here. A token setting
        /// that exists but is empty takes the configured branch, unlike IsValid, which also rejects
        /// empty values.
        /// </summary>
        private void InitializeControl()
        {
            if (null == srvSettings.GetSetting("service.autheticationToken"))
            {
                GetPluginSettings(false);
                lblTerminateBackupFacebookService.Visible = false;
                picBoxTerminateBackupFacebookService.Visible = false;
                pictBoxNavigateBack.Image = Resource.FacebookSetting_BackButton_Disabled;
                picBtnDone.Enabled = false;
                lblOAUTHDescription1.Visible = true;
                lblOAUTHDescription1_1.Visible = true;
                lblOAUTHDescription2.Visible = true;
            }
            else //configured already
            {
                GetPluginSettings(true);
                lblFacebookAccessIsSetup.Top = picbtnGetFacebookAccess.Top + 10;
                lblFacebookAccessIsSetup.Visible = true;
                picbtnGetFacebookAccess.Visible = false;
                lnkHelp.Visible = false;
                lblOAUTHDescription1.Visible = false;

                lblOAUTHDescription1_1.Visible = false;
               
                lblOAUTHDescription2.Visible = false;

                // The renew link is placed 20 pixels right of the "access is set up" label, on the
                // same row.
                lnkRenew.Visible = true;
                lnkRenew.Left = lblFacebookAccessIsSetup.Right+20;
                lnkRenew.Top = lblFacebookAccessIsSetup.Top;
                pnlError.Visible = false;
                picBtnDone.Enabled = true;
                pictBoxNavigateBack.Image = Resource.FacebookSetting_BackButton_Disabled;
                lblTerminateBackupFacebookService.Visible = true;
                picBoxTerminateBackupFacebookService.Visible = true;

            }
            // The flag is stored inverted because SetBackupFromDateUI flips it. An empty
            // "service.backupFrom" sets true, which draws the box unchecked. A saved date sets
            // false, which draws the box checked and fills in the date.
            if (string.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
            {
                isBackupDateClicked = true;
            }
            else
            {
                isBackupDateClicked = false;
            }
            SetBackupFromDateUI();
            // Compares case-insensitively with "true". SetBackupEnabledUI then draws that state
            // and flips the flag for the next toggle.
            if (srvSettings.GetSetting("service.enabled").ToString().ToLower() == "true")
            {
                isBackupEnableClicked = true;
                this.picBoxFacebookBackupEnableDisable.Image = Resource.FacebookSetting_RoundCheckMarkBackupEnable;
            }
            else
            {
                isBackupEnableClicked = false;
                this.picBoxFacebookBackupEnableDisable.Image = Resource.FacebookSetting_RoundX;
            }

            SetBackupEnabledUI();

            // Saved types are ticked first, and SetBackupDataType then derives the checkbox and
            // summary from them. With nothing saved, zero ticked counts as all types.
            SelectUserSelectedDataType();

            SetBackupDataType();

            // Makes Enter in the parent form act as a Done click.
            if (this.ParentForm != null)
                this.ParentForm.AcceptButton = this.picBtnDone;
        }

        /// <summary>
        /// The saved list holds internal names such as "WallMessages". Each is matched against the
        /// localized item text through the same resource key pattern, and only the first matching
        /// item is ticked.
        /// </summary>
        private void SelectUserSelectedDataType()
        {
            //generic code for all plugins
            if ((null != srvSettings.GetSetting("service.userSelectedDataType")) && !string.IsNullOrEmpty(srvSettings.GetSetting("service.userSelectedDataType").ToString()))
            {
                // The setting is cast directly to List<string>, so it must have been stored as
                // that type, as PopulateServiceSettings does.
                List<string> listUserSelectedDataType = (List<string>)srvSettings.GetSetting("service.userSelectedDataType");
                if (listUserSelectedDataType != null)
                {
                    foreach (string eachData in listUserSelectedDataType)
                    {
                        for (int i = 0; i < chkBoxBackupDataType.Items.Count; i++)
                        {
                            if (chkBoxBackupDataType.Items[i].ToString() == Resource.ResourceManager.GetString("FacebookSetting_" + eachData + "_Text"))
                            {
                                chkBoxBackupDataType.SetItemChecked(i, true);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same toggle as BackupItemNewerThanCheckBoxClick, but when srvSettings is present it
        /// fills in the saved date and closes the calendar right away, so loading the page does not
        /// leave the calendar open.
        /// </summary>
        private void SetBackupFromDateUI()
        {
            if (!isBackupDateClicked)
            {
                picBoxBackupOnlyItamNewerThan.Image = Resource.FacebookSetting_CheckBoxwithCheckMarkNormal;
                isBackupDateClicked = true;
                this.picBoxCalendarDisable.NormalImage = Resource.FacebookSetting_ButtonCalendarNormal;
                this.picBoxCalendarDisable.HoverImage = Resource.FacebookSetting_ButtonCalendarHover;
                SetCalendar(true);
                this.picBoxCalendarDisable.Enabled = true;
                this.ctrlCalendar.Focus();
                if (srvSettings != null)
                {
                    if (!string.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
                    {
                        this.txtBoxCalendar.Text = Common.Common.GetDateFromSettingsObjectAsString(srvSettings.GetSetting("service.backupFrom"), false);
                    }
                    SetCalendar(false);
                }
            }
            else
            {
                picBoxBackupOnlyItamNewerThan.Image = Resource.FacebookSetting_ButtonCheckBoxNormal;
                this.picBoxCalendarDisable.NormalImage = Resource.FacebookSetting_ButtonCalendarDisable;
                this.picBoxCalendarDisable.HoverImage = null;
                isBackupDateClicked = false;
                SetCalendar(false);
                this.picBoxCalendarDisable.Enabled = false;
                this.txtBoxCalendar.Text = "";
            }
        }

        /// <summary>
        /// Draws the state chosen by isBackupEnableClicked and then inverts the flag, so repeated
        /// Disable/Enable link clicks alternate. PopulateServiceSettings later reads the state back
        /// from the label text, not from this flag.
        /// </summary>
        private void SetBackupEnabledUI()
        {
            if (isBackupEnableClicked)
            {
                this.lblFacebookBackupEnable.Text = Resource.FacebookSetting_lblFacebookBackupEnable_Text;
                this.linkDisable.Text = Resource.FacebookSetting_lnkFacebookBackupDisable_Text;
                this.picBoxFacebookBackupEnableDisable.Image = Resource.FacebookSetting_RoundCheckMarkBackupEnable;
                isBackupEnableClicked = false;
            }
            else
            {
                this.lblFacebookBackupEnable.Text = Resource.FacebookSetting_lblBackupDisable__Text;
                this.linkDisable.Text = Resource.FacebookSetting_lnkBackupEnable_Text;
                this.picBoxFacebookBackupEnableDisable.Image = Resource.FacebookSetting_RoundX;
                isBackupEnableClicked = true;
            }
            // The link is moved to the label's right edge, because the enabled and disabled texts
            // differ in width.
            this.linkDisable.Left = this.lblFacebookBackupEnable.Right;
        }
        #endregion

        #region IPluginSettings Members

        /// <summary>
        /// Raised for Done and Cancel with this control as sender and Tag set to "Done" or
        /// "Cancel". It is also raised for termination with lblTerminateBackupFacebookService as
        /// sender and its Tag set to "TerminateService".
        /// </summary>
        public event PluginSettingsControlClicked SettingsDoneClicked;

        /// <summary>
        /// Entry point for the host. Most handlers read srvSettings, so it must run before the user
        /// interacts with the control.
        /// </summary>
        public void SetServiceSettings(ServiceSettings srvSettings)
        {
            this.srvSettings = srvSettings;
            InitializeControl();
        }

        /// <summary>
        /// A null message is ignored. An empty string still shows the panel, with blank text.
        /// </summary>
        public void ShowError(string strMessage)
        {
            if (null != strMessage)
            {
                pnlError.Visible = true;
                lblError.Text = strMessage;
            }
        }

        /// <summary>
        /// Closes both popups first, which can also uncheck the limit option when it has no
        /// committed summary. The page is valid only with a non-empty authentication token. On
        /// failure the panel shows whatever lblError currently holds.
        /// </summary>
        private bool IsValid()
        {
            SetCalendar(false);
            SetFileTypeInvisible();
            bool isUserDetailsValid = false;
            if ((null != srvSettings.GetSetting("service.autheticationToken")) && !string.IsNullOrEmpty(srvSettings.GetSetting("service.autheticationToken").ToString()))
            {
                pnlError.Visible = false;
                isUserDetailsValid = true;
            }
            else
            {
                pnlError.Visible = true;
                isUserDetailsValid = false;
            }
            return isUserDetailsValid;
        }

        private void PopulateServiceSettings()
        {
            // Enabled state is decided by which localized caption the label shows, so it must stay
            // in step with SetBackupEnabledUI.
            if (this.lblFacebookBackupEnable.Text == Resource.FacebookSetting_lblBackupDisable__Text)
            {
                srvSettings.SetSetting("service.enabled", "false");
            }
            else
            {
                srvSettings.SetSetting("service.enabled", "true");
            }
            // Saves the displayed date text as it is. An empty string means no start date.
            srvSettings.SetSetting("service.backupFrom", this.txtBoxCalendar.Text);
            List<string> checkedItems = null;
            checkedItems = new List<string>();
            // Zero or all ticked saves every listed type. Otherwise only the ticked ones are
            // saved, in list order. Ticking Friends and Videos stores ["Friends", "Videos"] if
            // that is their list order. Items whose text matches none of the five resources are
            // skipped.
            if (chkBoxBackupDataType.CheckedItems.Count == 0 || (chkBoxBackupDataType.CheckedItems.Count == chkBoxBackupDataType.Items.Count))
            {
                for (int i = 0; i < chkBoxBackupDataType.Items.Count; i++)
                {
                    if (chkBoxBackupDataType.Items[i].ToString() == Resource.FacebookSetting_Images_Text)
                    {
                        checkedItems.Add("Images");
                    }
                    else if (chkBoxBackupDataType.Items[i].ToString() == Resource.FacebookSetting_Videos_Text)
                    {
                        checkedItems.Add("Videos");
                    }
                    else if (chkBoxBackupDataType.Items[i].ToString() == Resource.FacebookSetting_Friends_Text)
                    {
                        checkedItems.Add("Friends");
                    }
                    else if (chkBoxBackupDataType.Items[i].ToString() == Resource.FacebookSetting_Messages_Text)
                    {
                        checkedItems.Add("Messages");
                    }
                    else if (chkBoxBackupDataType.Items[i].ToString() == Resource.FacebookSetting_WallMessages_Text)
                    {
                        checkedItems.Add("WallMessages");
                    }
                }
            }
            else
            {
                for (int i = 0; i < chkBoxBackupDataType.CheckedItems.Count; i++)
                {
                    if (chkBoxBackupDataType.CheckedItems[i].ToString() == Resource.FacebookSetting_Images_Text)
                    {
                        checkedItems.Add("Images");
                    }
                    else if (chkBoxBackupDataType.CheckedItems[i].ToString() == Resource.FacebookSetting_Videos_Text)
                    {
                        checkedItems.Add("Videos");
                    }
                    else if (chkBoxBackupDataType.CheckedItems[i].ToString() == Resource.FacebookSetting_Friends_Text)
                    {
                        checkedItems.Add("Friends");
                    }
                    else if (chkBoxBackupDataType.CheckedItems[i].ToString() == Resource.FacebookSetting_Messages_Text)
                    {
                        checkedItems.Add("Messages");
                    }
                    else if (chkBoxBackupDataType.CheckedItems[i].ToString() == Resource.FacebookSetting_WallMessages_Text)
                    {
                        checkedItems.Add("WallMessages");
                    }
                }
            }
            srvSettings.SetSetting("service.userSelectedDataType", checkedItems);
            // In lock mode a new salt is generated only when "service.CEK" is missing or empty, so
            // an existing value is never replaced.
            if (deviceInLockMode)
            {
                Security security = new Security();
                // Convert.ToString returns an empty string for a null object, so both missing and
                // empty values reach the generation branch.
                string newCEKSltValue = Convert.ToString(srvSettings.GetSetting("service.CEK"));
                if (newCEKSltValue == null || newCEKSltValue == string.Empty)
                {
                    newCEKSltValue = security.GetNewUserDataSaltValue();
                    srvSettings.SetSetting("service.CEK", newCEKSltValue);
                }
            }
        }

        /// <summary>
        /// While a login result is still pending, Done passes srvSettings back without validating
        /// or copying the UI into it. Otherwise it validates, writes the UI into srvSettings and
        /// raises the event. A failed validation raises nothing.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {
            if (browserClosedByUserBeforeAuth)
            {
                browserClosedByUserBeforeAuth = false;
                // The event is copied to a local before the null check, so it is invoked only when
                // it has subscribers.
                PluginSettingsControlClicked saveSettingsDelegate = SettingsDoneClicked;
                if (null != saveSettingsDelegate)
                {
                    Tag = "Done";
                    PluginSettingsEventArgs eventArgs = new PluginSettingsEventArgs(srvSettings);
                    saveSettingsDelegate(this, eventArgs);
                }
                this.Focus();
            }
            else
            {
                if (IsValid())
                {
                    PopulateServiceSettings();
                    PluginSettingsControlClicked saveSettingsDelegate = SettingsDoneClicked;
                    if (null != saveSettingsDelegate)
                    {
                        Tag = "Done";
                        PluginSettingsEventArgs eventArgs = new PluginSettingsEventArgs(srvSettings);
                        saveSettingsDelegate(this, eventArgs);
                    }
                    this.Focus();
                }
            }
        }

        /// <summary>
        /// Handle DISABLE button functionality
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkDisable_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only left-button clicks toggle the enabled state.
            if (e.Button == MouseButtons.Left)
            {
                SetBackupEnabledUI();
            }
        }

        /// <summary>
        /// Clicking the control's background dismisses both popups.
        /// </summary>
        private void FacebookSettings_Click(object sender, EventArgs e)
        {
            SetCalenderInvisible();
            SetFileTypeInvisible();
        }

        /// <summary>
        /// Reuses the checkbox handler. With the limit option checked, this unchecks it, re-ticks
        /// every type and clears the summary, discarding the panel's changes.
        /// </summary>
        private void lnkCancelBackupDataType_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                picBoxLimitFileTypeToBackup_Click(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Opening seeds the calendar with the date in the text box, or with the current time if
        /// the box is empty. The main Cancel link is hidden while the calendar is shown. Closing
        /// hides the error panel only when it shows the future-date warning.
        /// </summary>
        private void SetCalendar(bool isVisible)
        {
            ctrlCalendar.Visible = isVisible;
            this.isCalendarClicked = isVisible;
            this.linkCancel.Visible = !isVisible;

            if (isVisible)
            {
                if (txtBoxCalendar.Text != null && txtBoxCalendar.Text != "")
                {
                    ctrlCalendar.SetCalendarDate(Common.Common.GetDateFromSettingsObject(txtBoxCalendar.Text));
                }
                else
                {
                    ctrlCalendar.SetCalendarDate(System.DateTime.Now);
                }
                ctrlCalendar.Select();
                ctrlCalendar.Focus();
            }
            else
            {
                if (this.lblError.Text == Resource.Calendar_FutureDateWarningMessage)
                {
                    if (pnlError.Visible)
                    {
                        pnlError.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the panel's visibility, its flag and the opposite visibility of the main Cancel
        /// link in step.
        /// </summary>
        private void SetBackupDataTypePanel(bool isVisible)
        {
            this.pnlBackupDataType.Visible = isVisible;
            isDataTypeDropDownClicked = isVisible;
            this.linkCancel.Visible = !isVisible;
        }

        private void pictBoxNavigateBack_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Raises the event with Tag "Cancel" and srvSettings as it is, without
        /// PopulateServiceSettings, so edits on the page are not written into it.
        /// </summary>
        private void linkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                PluginSettingsControlClicked exitSettingsDelegate = SettingsDoneClicked;
                if (null != exitSettingsDelegate)
                {
                    Tag = "Cancel";
                    PluginSettingsEventArgs eventArgs = new PluginSettingsEventArgs(srvSettings);
                    exitSettingsDelegate(this, eventArgs);
                }
            }
        }

        private void picBoxTerminateBackupFacebookService_Click(object sender, EventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                PluginSettingsControlClicked exitSettingsDelegate = SettingsDoneClicked;
                if (null != exitSettingsDelegate)
                {
                    lblTerminateBackupFacebookService.Tag = "TerminateService";
                    PluginSettingsEventArgs eventArgs = new PluginSettingsEventArgs(srvSettings);
                    exitSettingsDelegate(lblTerminateBackupFacebookService, eventArgs);
                }
            }
        }

        /// <summary>
        /// Write-only. Its value matters only when PopulateServiceSettings runs.
        /// </summary>
        public bool DeviceInLockMode { set { this.deviceInLockMode = value; } }
        #endregion

        /// <summary>
        /// Opens the URL in the host's "facebook.setupURL" setting through
        /// Common.Common.LaunchBrowser.
        /// </summary>
        private void lnkHelp_Click(object sender, EventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                Common.Common.LaunchBrowser(HostController.Instance.AppSettings.GetSetting("facebook.setupURL").ToString());
            }
        }

        /// <summary>
        /// Ticks or unticks every item. Ticking all is how the page records no type limit.
        /// </summary>
        private void SelectAllDataType(bool isSelected)
        {
            for (int i = 0; i < chkBoxBackupDataType.Items.Count; i++)
            {
                chkBoxBackupDataType.SetItemChecked(i, isSelected);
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

        /// <summary>
        /// Shows a confirmation popup and subscribes frmConfirmation_onUserAction, which decides
        /// whether termination is requested.
        /// </summary>
        private void lblTerminateBackupFacebookService_Click(object sender, EventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                FacebookDeleteBackupConfirmationForm frmDelete = new FacebookDeleteBackupConfirmationForm();
                frmDelete.Owner = this.ParentForm;
                frmDelete.StartPosition = FormStartPosition.CenterParent;
                frmDelete.onUserAction += new FacebookDeleteBackupConfirmationForm.UserAction(frmConfirmation_onUserAction);
                (this.ParentForm as ISCBUPluginVisible).ShowPopUpForm(frmDelete, true, true);
            }
        }

        /// <summary>
        /// The sender's control name identifies the choice. "picBtnCancel" or "lblCancel" only
        /// reactivates the parent form. Any other control raises SettingsDoneClicked with the
        /// terminate label as sender and Tag "TerminateService".
        /// </summary>
        private void frmConfirmation_onUserAction(object sender)
        {
            Control c = (Control)sender;
            if (c.Name == "picBtnCancel" || c.Name == "lblCancel")
            {
                if (this.ParentForm != null)
                {
                    this.ParentForm.Activate();
                    this.ParentForm.BringToFront();
                }
            }
            else
            {
                PluginSettingsControlClicked exitSettingsDelegate = SettingsDoneClicked;
                if (null != exitSettingsDelegate)
                {
                    lblTerminateBackupFacebookService.Tag = "TerminateService";
                    PluginSettingsEventArgs eventArgs = new PluginSettingsEventArgs(this.srvSettings);
                    exitSettingsDelegate(lblTerminateBackupFacebookService, eventArgs);
                }
            }
        }

        /// <summary>
        /// Same flow as the Get Facebook Access button, with the same completion handler. After a
        /// successful login HandleAuthentication hides this link along with the other access
        /// controls.
        /// </summary>
        private void lnkRenew_Click(object sender, EventArgs e)
        {
            pnlError.Visible = false;
            browserClosedByUserBeforeAuth = true;
            picbtnGetFacebookAccess.Enabled = false;
            FacebookAuthenticationForm frmAuthentication = new FacebookAuthenticationForm(srvSettings);
            frmAuthentication.Owner = this.ParentForm;
            frmAuthentication.StartPosition = FormStartPosition.CenterParent;
            if (frmAuthentication.NetworkAvailable())
            {

                frmAuthentication.GetToken();
                frmAuthentication.OnAuthenticationCompleted += new FacebookAuthenticationForm.AuthenticationCompleted(frmAuthentication_OnAuthenticationCompleted);
                if (this.ParentForm != null)
                {
                    this.ParentForm.Activate();
                    this.ParentForm.BringToFront();
                }
                (this.ParentForm as ISCBUPluginVisible).ShowPopUpForm(frmAuthentication, true, true);
                this.Refresh();
            }
            else
            {
                picBtnDone.Enabled = false;
                pnlError.Visible = true;

                lblError.Text = String.Format(Resource.Error_304, srvSettings.GetSetting("service.name").ToString());
                frmAuthentication.Close();
                frmAuthentication.Dispose();
                frmAuthentication = null;
            }
            picbtnGetFacebookAccess.Enabled = true;
        }
    }
}
