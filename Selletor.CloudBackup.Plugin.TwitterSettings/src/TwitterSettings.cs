/*
 * Lets the user authorize an online account through a PIN form and set backup options, then writes
 * them into a ServiceSettings object and reports the outcome through SettingsDoneClicked. The host
 * hands in settings with SetServiceSettings, which runs InitializeControl to draw the stored
 * state. Every later handler reads or replaces the shared srvSettings field, so that call must
 * come first. Several bool fields act as toggles that each click inverts, and SetCalendar keeps
 * calendar visibility and its flag in step. Done writes settings only after IsValid passes, Cancel
 * raises the same event without writing, and terminate raises it with the terminate label as
 * sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.ComponentModel;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.Common.DomainModel;

namespace Selletor.CloudBackup.Plugin.TwitterSettings
{
    /// <summary>
    /// Implements IPluginSettings. The host tells Done, Cancel and terminate apart by the Tag on
    /// the event's sender.
    /// </summary>
    public class TwitterSettings : UserControl, IPluginSettings
    {
        /// <summary>
        /// Holds the state the next click on linkDisable switches to, not the state on screen:
        /// SetBackupEnabledUI draws the current state and then inverts this flag.
        /// </summary>
        private bool isBackupEnableClicked = true;
        /// <summary>
        /// Stays 1 at 96 DPI. Otherwise it is multiplied into font sizes once, in the constructor.
        /// </summary>
        private float currentScaleFactor = 1;
        private const float defaultDPI = 96f; // default dpi

        /// <summary>
        /// Mirrors pnlAdvanced.Visible. Only AdvancedButtonClick changes it, and it starts false to
        /// match the designer's hidden panel.
        /// </summary>
        private bool isAdvancedTabExpanded = false;
        /// <summary>
        /// True while the "newer than" box is drawn checked. InitializeControl sets it to the
        /// inverse of the stored state before calling SetBackupFromDateUI, which flips it.
        /// </summary>
        private bool isBackupDateClicked;
        /// <summary>
        /// Written only by SetCalendar, so it always matches ctrlCalendar.Visible after that call.
        /// </summary>
        private bool isCalendarClicked = false;
        /// <summary>
        /// False until the host sets DeviceInLockMode. Read only by PopulateServiceSettings.
        /// </summary>
        private bool deviceInLockMode;

        //For Twitter specific

        TwitterPINForm frmPIN;
        /// <summary>
        /// Null until SetServiceSettings. HandleGetPIN and GetPluginSettings can swap in another
        /// object, and PopulateServiceSettings changes whichever object is current before it is
        /// passed out in the event.
        /// </summary>
        private ServiceSettings srvSettings = null;

        /// <summary>
        /// Order matters: the controls must exist before they are moved, and SetCaptions runs after
        /// font scaling, so positions taken from auto-sized label widths use the scaled fonts.
        /// </summary>
        public TwitterSettings()
        {
            InitializeComponent();

            // Layout for the collapsed Advanced panel. With pnlAdvanced.Top = 190, Done is at 220,
            // Cancel at 229, and the error panel at 220 + 37 + 5 = 262.
            picBtnDone.Top = pnlAdvanced.Top + 30;
            linkCancel.Top = picBtnDone.Top + 9;
            pnlError.Top = picBtnDone.Top + picBtnDone.Height + 5;
                        
            // Reads the horizontal DPI of the surface this control draws on. The using block
            // disposes the Graphics once the value is taken.
            using (Graphics g = this.CreateGraphics())
            {
                float DPIX = 0;
                DPIX = g.DpiX;

                // An exact comparison, so at 96 DPI no font is rebuilt and the factor stays 1.
                if (DPIX != defaultDPI)
                {
                    // Cancels the system's font scaling. At 120 DPI the factor is 96/120 = 0.8, so
                    // a 9 pt font becomes 7.2 pt.
                    currentScaleFactor = defaultDPI / DPIX;
                    SetFontFactorDPIChange();
                }
            }
            SetCaptions();
        }
        /// <summary>
        /// Rescales fonts once. Calling it again would multiply the factor in a second time.
        /// </summary>
        private void SetFontFactorDPIChange()
        {
            // Only direct children are rescaled. Children of pnlAdvanced that do not set their own
            // Font take it from the panel.
            foreach (Control control in this.Controls)
            {
                // A Font cannot be resized in place, so a new one is built from the old name, size
                // and style.
                control.Font = new Font(control.Font.Name, control.Font.Size * currentScaleFactor, control.Font.Style, GraphicsUnit.Point);
            }

            // These two sit inside pnlAdvanced and set their own Font, so they do not inherit the
            // panel's scaled font and must be scaled here.
            lblTerminateBackupFacebookService.Font = new Font(lblTerminateBackupFacebookService.Font.Name, lblTerminateBackupFacebookService.Font.Size * currentScaleFactor, GraphicsUnit.Point);
            linkDisable.Font = new Font(linkDisable.Font.Name, linkDisable.Font.Size * currentScaleFactor, GraphicsUnit.Point);
        }

        /// <summary>
        /// Must run after InitializeComponent. The "app.culture" setting has to be a culture name
        /// that CultureInfo accepts, or the constructor throws.
        /// </summary>
        private void SetCaptions()
        {
            // Both the thread UI culture and Resource.Culture are set so every caption below is
            // looked up in the configured language.
            CultureInfo culture = new CultureInfo(HostController.Instance.AppSettings.GetSetting("app.culture").ToString());
            // Sets the UI culture of the whole calling thread, not only of this control.
            Thread.CurrentThread.CurrentUICulture = culture;
            Resource.Culture = culture;

            lblServiceSetup.Text = Resource.TwitterSetting_lblSetupUrTwitterBackup_Text;
            lblServiceName.Text = Resource.TwitterSetting_lblServiceName_Text;
            lblSetup.Text = Resource.TwitterSetting_lblSetup_Text;


            lblTwitterAccessPinIsSetup.Text = Resource.TwitterSetting_lblTwitterAccessPin_Text;
            picbtnGetTwitterAccess.Text = Resource.TwitterSetting_btnGetTwitterAccess__Text;

            lnkHelp.Text = Resource.TwitterSetting_lblWhyClickHere_Text;
            lnkRenew.Text = Resource.TwitterSetting_lblRenew_Text;
            // Hidden here and shown by InitializeControl only when a token is already stored.
            lnkRenew.Visible = false;
            lblAdvanced.Text = Resource.TwitterSetting_lblAdvanced__Text;
            lblBoxBackupOnlyItamNewerThan.Text = Resource.TwitterSetting_lblBackupOnlyItem__Text;
            lblLimitFileTypeToBackup.Text = Resource.TwitterSetting_lblLimitFileTypeToBackup_Text;
            lblTerminateBackupFacebookService.Text = Resource.TwitterSetting_lblTerminateBackingupService_Text;
            linkCancel.Text = Resource.TwitterSetting_lnkCancel__Text;

            lblOAUTHDescription1.Text = Resource.TwitterSetting_OAUTH_Description1;
            // The labels auto-size, so each position is taken from the width of the translated
            // text. The text must be assigned before Right or Width is read.
            lnkHelp.Location = new Point(lblOAUTHDescription1.Location.X + lblOAUTHDescription1.Width, lnkHelp.Location.Y);
            lblOAUTHDescription1_1.Text = Resource.TwitterSetting_OAUTH_Description1_Part;
            lblOAUTHDescription1_1.Location = new Point(lnkHelp.Location.X + lnkHelp.Width, lblOAUTHDescription1_1.Location.Y);
            lblOAUTHDescription2.Text = Resource.TwitterSetting_OAUTH_Description2;
            lblOAUTHDescription3.Text = Resource.TwitterSetting_OAUTH_Description3;
            
            

            // Lays out the breadcrumb row with 2 px gaps. If lblServiceName.Right is 90, the 5 px
            // icon sits at 92 to 97 and lblSetup starts at 99.
            pictboxBreadCrumIcon.Left = lblServiceName.Right + 2;
            lblSetup.Left = pictboxBreadCrumIcon.Right + 2;

            // Keeps the expand arrow just right of the translated Advanced caption.
            picBoxCloseAdvanced.Location = new Point(lblAdvanced.Location.X + lblAdvanced.Width, picBoxCloseAdvanced.Location.Y);
        }

        /// <summary>
        /// Write-only. It decides whether PopulateServiceSettings makes sure a CEK exists.
        /// </summary>
        public bool DeviceInLockMode
        {
            // No getter, so the flag can be set but not read back from outside.
            set
            {
                deviceInLockMode = value;
            }
        }

        /// <summary>
        /// Works as a toggle on isCalendarClicked. Opening also resets the button's normal image to
        /// its enabled form.
        /// </summary>
        private void picBoxCalendarDisable_Click(object sender, EventArgs e)
        {
            if (!isCalendarClicked)
            {
                SetCalendar(true);
                picBoxCalendarDisable.NormalImage = Resource.TwitterSetting_ButtonCalendarNormal;
            }
            else
            {
                SetCalenderInvisible();
            }
        }

        /// <summary>
        /// Closing the calendar with no date chosen also unchecks the option, so it is never left
        /// checked with an empty date. Several click handlers repeat this rule.
        /// </summary>
        private void SetCalenderInvisible()
        {
            // Checking Visible first means a closed calendar never clears the option, even with an
            // empty date box.
            if (ctrlCalendar.Visible == true && String.IsNullOrEmpty(txtBoxCalendar.Text.Trim()))
            {
                isBackupDateClicked = false;
                picBoxBackupOnlyItamNewerThan.Image = Resource.TwitterSetting_ButtonCheckBoxNormal;
                picBoxCalendarDisable.Enabled = false;
                picBoxCalendarDisable.NormalImage = Resource.TwitterSetting_ButtonCalendarDisable;
                picBoxCalendarDisable.HoverImage = null;
                txtBoxCalendar.Text = "";
            }
            SetCalendar(false);
        }

        /// <summary>
        /// The work runs only when Common.Common.RaiseEvent returns true. The same gate guards the
        /// other click handlers in this control.
        /// </summary>
        private void picBoxBackupOnlyItamNewerThan_Click(object sender, EventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                BackupItemNewerThanCheckBoxClick();
            }
        }

        /// <summary>
        /// Checking enables the calendar button and opens the calendar. Unchecking closes it and
        /// empties the date box, so Done then stores an empty service.backupFrom.
        /// </summary>
        private void BackupItemNewerThanCheckBoxClick()
        {
            if (!isBackupDateClicked)
            {
                picBoxBackupOnlyItamNewerThan.Image = Resource.TwitterSetting_CheckBoxwithCheckMarkNormal;
                isBackupDateClicked = true;
                picBoxCalendarDisable.NormalImage = Resource.TwitterSetting_ButtonCalendarNormal;
                picBoxCalendarDisable.HoverImage = Resource.TwitterSetting_ButtonCalendarHover;
                picBoxCalendarDisable.Enabled = true;
                txtBoxCalendar.Enabled = true;
                ctrlCalendar.Select();
                ctrlCalendar.Focus();
                SetCalendar(true);
            }
            else
            {
                picBoxBackupOnlyItamNewerThan.Image = Resource.TwitterSetting_ButtonCheckBoxNormal;
                picBoxCalendarDisable.NormalImage = Resource.TwitterSetting_ButtonCalendarDisable;
                picBoxCalendarDisable.HoverImage = null;
                isBackupDateClicked = false;
                SetCalendar(false);
                picBoxCalendarDisable.Enabled = false;
                txtBoxCalendar.Text = "";
            }
        }

        /// <summary>
        /// The calendar is closed before the panel toggles, so an open calendar never ends up
        /// inside a hidden panel.
        /// </summary>
        private void picBoxCloseAdvanced_Click(object sender, EventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                // Runs before the toggle, so the empty-date rule is applied while the calendar is
                // still in a visible panel.
                SetCalenderInvisible();
                AdvancedButtonClick();
                // Repaints the panel at once after its children changed position and visibility.
                pnlAdvanced.Refresh();
            }
        }

        /// <summary>
        /// Toggles the panel and moves Done and the error panel between the collapsed and expanded
        /// layouts.
        /// </summary>
        private void AdvancedButtonClick()
        {
            if (!isAdvancedTabExpanded)
            {
                picBoxCloseAdvanced.Image = Resource.TwitterSetting_CloseAdvanced;
                isAdvancedTabExpanded = true;
                pnlAdvanced.Visible = true;
                // Expanded layout. With Top 190 and Height 223, Done moves to 352 and the error
                // panel to 418, below the panel.
                picBtnDone.Top = pnlAdvanced.Top + pnlAdvanced.Height - 61;
                pnlError.Top = pnlAdvanced.Top + pnlAdvanced.Height + 5;

            }
            else
            {
                picBoxCloseAdvanced.Image = Resource.TwitterSetting_ButtonOpenAdvanced;
                isAdvancedTabExpanded = false;
                pnlAdvanced.Visible = false;
                picBtnDone.Top = pnlAdvanced.Top + 30;
                pnlError.Top = picBtnDone.Top + picBtnDone.Height + 5;
            }
            // Keeps Cancel level with Done in both layouts.
            linkCancel.Top = picBtnDone.Top + 9;
        }

        /// <summary>
        /// Called from InitializeControl, unlike the click path. When checking, it loads the stored
        /// date into the box and leaves the calendar closed, opening it only when there are no
        /// settings.
        /// </summary>
        private void SetBackupFromDateUI()
        {
            if (!isBackupDateClicked)
            {
                picBoxBackupOnlyItamNewerThan.Image = Resource.TwitterSetting_CheckBoxwithCheckMarkNormal;
                isBackupDateClicked = true;
                picBoxCalendarDisable.NormalImage = Resource.TwitterSetting_ButtonCalendarNormal;
                picBoxCalendarDisable.HoverImage = Resource.TwitterSetting_ButtonCalendarHover;

                //If backup from is not empty then set it
                if (srvSettings != null)
                {
                    // Tests the string form of the stored value. An empty string leaves the date
                    // box as it is.
                    if (!string.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
                    {
                        txtBoxCalendar.Text = Common.Common.GetDateFromSettingsObjectAsString(srvSettings.GetSetting("service.backupFrom"), false);
                    }

                    // Closed because the stored date is already shown in the box.
                    SetCalendar(false);
                }
                else
                {
                    // The box is empty on this path, so SetCalendar opens the calendar at the
                    // current date.
                    SetCalendar(true);
                }

                picBoxCalendarDisable.Enabled = true;
                ctrlCalendar.Focus();
            }
            else
            {
                picBoxBackupOnlyItamNewerThan.Image = Resource.TwitterSetting_ButtonCheckBoxNormal;
                picBoxCalendarDisable.NormalImage = Resource.TwitterSetting_ButtonCalendarDisable;
                picBoxCalendarDisable.HoverImage = null;
                isBackupDateClicked = false;
                SetCalendar(false);
                picBoxCalendarDisable.Enabled = false;
                txtBoxCalendar.Text = "";
            }
        }

        private void calender_Leave(object sender, EventArgs e)
        {

        }

        private void SetupPicasaBackupCtrl_Click(object sender, EventArgs e)
        {
            if (ctrlCalendar.Visible == true && String.IsNullOrEmpty(txtBoxCalendar.Text.Trim()))
            {
                isBackupDateClicked = false;
                picBoxBackupOnlyItamNewerThan.Image = Resource.TwitterSetting_ButtonCheckBoxNormal;
                picBoxCalendarDisable.Enabled = false;
                picBoxCalendarDisable.NormalImage = Resource.TwitterSetting_ButtonCalendarDisable;
                picBoxCalendarDisable.HoverImage = null;
                txtBoxCalendar.Text = "";
            }
            SetCalendar(false);
        }

        /// <summary>
        /// A click on the panel background closes the calendar under the same empty-date rule as
        /// SetCalenderInvisible.
        /// </summary>
        private void pnlAdvanced_Click(object sender, EventArgs e)
        {
            if (ctrlCalendar.Visible == true && String.IsNullOrEmpty(txtBoxCalendar.Text.Trim()))
            {
                isBackupDateClicked = false;
                picBoxBackupOnlyItamNewerThan.Image = Resource.TwitterSetting_ButtonCheckBoxNormal;
                picBoxCalendarDisable.Enabled = false;
                picBoxCalendarDisable.NormalImage = Resource.TwitterSetting_ButtonCalendarDisable;
                picBoxCalendarDisable.HoverImage = null;
                txtBoxCalendar.Text = "";
            }
            SetCalendar(false);
        }

        /// <summary>
        /// Raised by ctrlCalendar's CalendarDateSelected. A date picked at 23:59 today has Date
        /// equal to Today, so it is accepted.
        /// </summary>
        private void calender_DateSelected(DateTime date)
        {
            // Only the day is compared, so today is accepted. A future day keeps the calendar open
            // and shows a warning instead of taking the date.
            if (date.Date > System.DateTime.Today)
            {
                // Reuses the shared error label. SetCalendar(false) later clears only this exact
                // message.
                pnlError.Visible = true;
                lblNamePasswordError.Text = Resource.Calendar_FutureDateWarningMessage;

                ctrlCalendar.Visible = true;
                ctrlCalendar.Show();
            }
            else
            {
                // Uses the same formatter as the stored value, so SetCalendar can parse the box
                // text back with GetDateFromSettingsObject.
                txtBoxCalendar.Text = Common.Common.GetDateFromSettingsObjectAsString(date, false);
                SetCalendar(false);
            }
        }

        /// <summary>
        /// Done path: IsValid, then PopulateServiceSettings, then the event. With no token secret,
        /// nothing is written and an error is shown.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {
            // Settings are written only when a token secret exists. Tag tells the
            // SettingsDoneClicked handler which action raised the event.
            if (IsValid())
            {
                PopulateServiceSettings();

                if (null != SettingsDoneClicked)
                {
                    Tag = "Done";
                    SettingsDoneClicked(this, new PluginSettingsEventArgs(srvSettings));
                }

                // Takes focus back to this control once the host's handler returns.
                this.Focus();

            }
            
        }

        /// <summary>
        /// Starts the first authorization. The outcome arrives later through
        /// frmPIN_OnAuthenticationCompleted.
        /// </summary>
        private void btnGetTwitterAccess_Click(object sender, EventArgs e)
        {
            pnlError.Visible = false;

            // Disabled while Authenticate runs so a second click cannot open a second PIN form.
            picbtnGetTwitterAccess.Enabled = false;

            // Kept in a field so TwitterSettings_VisibleChanged can close it if this control is
            // hidden while it is open.
            frmPIN = new TwitterPINForm(srvSettings);
            frmPIN.Owner = this.ParentForm;
            frmPIN.StartPosition = FormStartPosition.CenterParent;
            // The completion handler is attached only when Authenticate succeeds. On failure the
            // form is dropped and Done stays disabled.
            if (frmPIN.Authenticate())
            {
                frmPIN.OnAuthenticationCompleted += new TwitterPINForm.TwitterAuthenticationCompleted(frmPIN_OnAuthenticationCompleted);
                // The parent form must implement ISCBUPluginVisible, because the cast below is not
                // checked.
                if (this.ParentForm != null)
                {
                    this.ParentForm.Activate();
                    this.ParentForm.BringToFront();
                }
                ((ISCBUPluginVisible)this.ParentForm).ShowPopUpForm(frmPIN, true, true);
                this.Refresh();
            }
            else
            {
                frmPIN.Hide();
                frmPIN = null;

                pnlError.Visible = true;
                // Error_304 is a format string. The value of service.name is inserted at its
                // placeholder.
                lblNamePasswordError.Text = string.Format(Resource.Error_304, srvSettings.GetSetting("service.name").ToString());
                picBtnDone.Enabled = false;
            }

            // Runs on both branches, so the button is usable again once Authenticate returns.
            picbtnGetTwitterAccess.Enabled = true;
        }

        /// <summary>
        /// Shared by the first-time and renew forms. Reaching this handler re-enables the access
        /// button as well.
        /// </summary>
        void frmPIN_OnAuthenticationCompleted(ServiceSettings twitterService, TwitterPINForm frm)
        {
            picbtnGetTwitterAccess.Enabled = true;
            // BeginInvoke queues HandleGetPIN on this control's UI thread, so the PIN form is
            // closed and the panel updated after this handler returns.
            this.BeginInvoke(new HandleGetPINCallback(HandleGetPIN), new object[] { twitterService, frm });
        }

        /// <summary>
        /// Matches HandleGetPIN's parameters so the call can be queued through BeginInvoke.
        /// </summary>
        private delegate void HandleGetPINCallback(ServiceSettings twitterService, TwitterPINForm frm);

        /// <summary>
        /// Closes the PIN form, then shows either the authorized layout or the invalid-PIN error,
        /// depending on the returned token secret.
        /// </summary>
        private void HandleGetPIN(ServiceSettings twitterService, TwitterPINForm frm)
        {
            // Hidden first, so the form disappears before Close runs its own handlers.
            frm.Visible = false;
            frm.Close();
            // Success means a non-null, non-empty token secret. The returned settings object then
            // replaces srvSettings.
            if (twitterService.GetSetting("service.tokenSecret") != null && !string.IsNullOrEmpty(twitterService.GetSetting("service.tokenSecret").ToString()))
            {
                srvSettings = twitterService;
                // Puts the label 10 px below the button's top, for example 104 + 10 = 114, which
                // is the label's designer position.
                lblTwitterAccessPinIsSetup.Top = picbtnGetTwitterAccess.Top + 10;
                picbtnGetTwitterAccess.Visible = false;
                lblTwitterAccessPinIsSetup.Visible = true;
                lnkHelp.Visible = false;
                lblOAUTHDescription1.Visible = false;
                lblOAUTHDescription1_1.Visible = false;
                lblOAUTHDescription2.Visible = false;
                lblOAUTHDescription3.Visible = false;
                lnkRenew.Visible = false;
                pnlError.Visible = false;
                picBtnDone.Enabled = true;
            }
            else
            {
                pnlError.Visible = true;
                lblNamePasswordError.Text = Resource.TwitterSetting_lblInvalidUserPassword__Text;

                picBtnDone.Enabled = false;
            }            
        }

        /// <summary>
        /// Looks up the plugin by service.serviceId. Only a return of 1 replaces srvSettings, and
        /// the object passed to SetServiceSettings is then dropped.
        /// </summary>
        private void GetPluginSettings()
        {
            IPlugin plugin = null;
            // A return value of 1 means success. On any other value srvSettings stays as it was.
            int functionReturnValue = PluginRepository.Instance.GetPlugin((srvSettings.GetSetting("service.serviceId").ToString()), out plugin);
            if (functionReturnValue == 1) //Success
                srvSettings = plugin.GetPluginSettings();
        }

        private void InitializeControl()
        {
            // A null authentication token means the account is not yet authorized. Plugin settings
            // are loaded, termination is hidden, and Done is disabled until a PIN is set up.
            if (srvSettings.GetSetting("service.autheticationToken") == null)
            {
                // Every read after this point in InitializeControl, such as backupFrom and
                // enabled, comes from the object GetPluginSettings may have swapped in.
                GetPluginSettings();
                lblTerminateBackupFacebookService.Visible = false;
                picBoxTerminateBackupFacebookService.Visible = false;
                // Both branches set the disabled back-button image.
                pictBoxNavigateBack.BackgroundImage = Resource.TwitterSetting_BackButton_Disabled;
                picBtnDone.Enabled = false;
                lblOAUTHDescription1.Visible = true;
                lblOAUTHDescription2.Visible = true;
                lblOAUTHDescription1_1.Visible = true;
                lblOAUTHDescription3.Visible = true;
            }
            else
            {
                // Already authorized: the PIN prompt is replaced by the "set up" label, with the
                // Renew link placed 20 px to its right.
                lblTwitterAccessPinIsSetup.Top = picbtnGetTwitterAccess.Top + 10;
                picbtnGetTwitterAccess.Visible = false;
                lblTwitterAccessPinIsSetup.Visible = true;
                lnkHelp.Visible = false;
                lblOAUTHDescription1.Visible = false;
                lblOAUTHDescription2.Visible = false;
                lblOAUTHDescription3.Visible = false;
                lblOAUTHDescription1_1.Visible = false;
                lnkRenew.Visible = true;
                // If the label's Right is 186, Renew starts at 206 on the same Top.
                lnkRenew.Left = lblTwitterAccessPinIsSetup.Right + 20;
                lnkRenew.Top = lblTwitterAccessPinIsSetup.Top;

                pnlError.Visible = false;
                picBtnDone.Enabled = true;
                pictBoxNavigateBack.BackgroundImage = Resource.TwitterSetting_BackButton_Disabled;
                lblTerminateBackupFacebookService.Visible = true;
                picBoxTerminateBackupFacebookService.Visible = true;

            }

            // Deliberately inverted. SetBackupFromDateUI toggles, so true here makes it take its
            // unchecked branch when backupFrom is empty, and false makes it check the box and load
            // the stored date.
            if (string.IsNullOrEmpty(srvSettings.GetSetting("service.backupFrom").ToString()))
            {
                isBackupDateClicked = true;
            }
            else
            {
                isBackupDateClicked = false;
            }
            SetBackupFromDateUI();


            // The flag is set to the stored state because SetBackupEnabledUI draws from it and
            // then flips it.
            if (srvSettings.GetSetting("service.enabled").ToString().ToLower() == "true")
            {
                isBackupEnableClicked = true;
            }
            else
            {
                isBackupEnableClicked = false;
            }

            // A stored "True" lowercases to "true", so the flag is set true. SetBackupEnabledUI
            // then shows the enabled text and flips the flag, so the next click on linkDisable
            // shows disabled.
            SetBackupEnabledUI();

            if (this.ParentForm != null)
            {
                // Pressing Enter on the parent form then acts as a click on Done.
                this.ParentForm.AcceptButton = picBtnDone;
            }
        }

        /// <summary>
        /// Closes the calendar first. The result depends only on a non-empty service.tokenSecret,
        /// and the backup date is not checked.
        /// </summary>
        private bool IsValid()
        {
            // Closing the calendar first also clears a future-date warning before any new error is
            // written.
            SetCalendar(false);
            bool isValid = false;

            if (srvSettings.GetSetting("service.tokenSecret") != null && !string.IsNullOrEmpty(srvSettings.GetSetting("service.tokenSecret").ToString()))
            {
                pnlError.Visible = false;
                isValid = true;
            }
            else
            {
                pnlError.Visible = true;
                lblNamePasswordError.Text = Resource.TwitterSetting_lblInvalidUserPassword__Text;
                isValid = false;
            }
            return isValid;
        }
        /// <summary>
        /// Draws from the flag and then inverts it, so each call, whether from InitializeControl or
        /// linkDisable, shows the other state.
        /// </summary>
        private void SetBackupEnabledUI()
        {
            if (isBackupEnableClicked)
            {
                lblTwitterBackupEnable.Text = Resource.TwitterSetting_lblBackupEnable__Text;
                linkDisable.Text = Resource.TwitterSetting_lnkBackupDisable_Text;
                picBoxPicasaBackupEnableDisable.Image = Resource.TwitterSetting_RoundCheckMarkBackupEnable;
                // Inverted after drawing so the next call shows the opposite state.
                // PopulateServiceSettings reads the label text, not this flag, to decide
                // service.enabled.
                isBackupEnableClicked = false;
            }
            else
            {
                lblTwitterBackupEnable.Text = Resource.TwitterSetting_lblBackupDisable__Text;
                linkDisable.Text = Resource.TwitterSetting_lnkBackupEnable_Text;
                picBoxPicasaBackupEnableDisable.Image = Resource.TwitterSetting_RoundX;
                isBackupEnableClicked = true;
            }

            // Places the link right after the label's translated text. A label at 31 with width
            // 138 puts the link at 169.
            linkDisable.Left = lblTwitterBackupEnable.Right;
        }

        /// <summary>
        /// Raised for Done and Cancel with this control as sender and Tag "Done" or "Cancel", and
        /// for terminate with the terminate label as sender and Tag "TerminateService".
        /// </summary>
        public event PluginSettingsControlClicked SettingsDoneClicked;

        /// <summary>
        /// Must be called before any handler that reads srvSettings. Calling it again redraws the
        /// checkbox and enabled state from the new object.
        /// </summary>
        public void SetServiceSettings(ServiceSettings srvSettings)
        {
            this.srvSettings = srvSettings;
            InitializeControl();
        }

        /// <summary>
        /// A null message is ignored and the error panel keeps its current state.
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
        /// Only changes what is shown. The choice reaches srvSettings when Done calls
        /// PopulateServiceSettings.
        /// </summary>
        private void linkDisable_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                SetBackupEnabledUI();
            }
        }

        /// <summary>
        /// Called only from btnDone_Click after IsValid passes. It changes the current srvSettings
        /// object in place.
        /// </summary>
        private void PopulateServiceSettings()
        {
            // Compares against the same resource string SetBackupEnabledUI assigns. Both are read
            // under the culture set in SetCaptions.
            if (lblTwitterBackupEnable.Text == Resource.TwitterSetting_lblBackupDisable__Text)
            {
                srvSettings.SetSetting("service.enabled", "false");
            }
            else
            {
                srvSettings.SetSetting("service.enabled", "true");
            }
            // When the option is off, the box has been cleared, so an empty backupFrom is stored.
            srvSettings.SetSetting("service.backupFrom", txtBoxCalendar.Text);

            // In lock mode a CEK is created only when none is stored. An existing value is kept
            // across saves.
            if (deviceInLockMode)
            {
                Security cryptoInterface = new Security();
                string CEK;
                // Convert.ToString turns a null value into an empty string, so a missing key takes
                // the empty branch below.
                CEK = Convert.ToString(srvSettings.GetSetting("service.CEK"));
                if (CEK == null || CEK == string.Empty)
                {
                    CEK = cryptoInterface.GetNewUserDataSaltValue();
                    srvSettings.SetSetting("service.CEK", CEK);
                }
            }
        }

        /// <summary>
        /// A click on this control's own background closes the calendar under the same empty-date
        /// rule.
        /// </summary>
        private void TwitterSettings_Click(object sender, EventArgs e)
        {
            if (ctrlCalendar.Visible == true && String.IsNullOrEmpty(txtBoxCalendar.Text.Trim()))
            {
                isBackupDateClicked = false;
                picBoxBackupOnlyItamNewerThan.Image = Resource.TwitterSetting_ButtonCheckBoxNormal;
                picBoxCalendarDisable.Enabled = false;
                picBoxCalendarDisable.NormalImage = Resource.TwitterSetting_ButtonCalendarDisable;
                picBoxCalendarDisable.HoverImage = null;
                txtBoxCalendar.Text = "";
            }
            SetCalendar(false);
        }

        /// <summary>
        /// isCalendarClicked always mirrors calendar visibility, which lets
        /// picBoxCalendarDisable_Click work as a toggle.
        /// </summary>
        private void SetCalendar(bool isVisible)
        {
            // Visibility and isCalendarClicked are always set together here, and no other code
            // writes the flag.
            ctrlCalendar.Visible = isVisible;
            isCalendarClicked = isVisible;
            // The open calendar reaches y = 190 + 37 + 180 = 407 in this control. That covers
            // Cancel, which sits at 229 or 361.
            linkCancel.Visible = !isVisible;

            if (isVisible)
            {
                // An empty box opens the calendar at today. Otherwise the box text is parsed back
                // into a date.
                if (txtBoxCalendar.Text != null && txtBoxCalendar.Text != "")
                    ctrlCalendar.SetCalendarDate(Common.Common.GetDateFromSettingsObject(txtBoxCalendar.Text));
                else
                    ctrlCalendar.SetCalendarDate(DateTime.Now);

                ctrlCalendar.Select();
                ctrlCalendar.Focus();
                // Bringing the calendar to the front lifts it above the file-type row it overlaps.
                // The date box and its button are then raised again so they stay visible above it.
                ctrlCalendar.BringToFront();
                txtBoxCalendar.BringToFront();
                picBoxCalendarDisable.BringToFront();
            }
            else
            {
                // Only the future-date warning is cleared on close. Any other error stays shown.
                if ((lblNamePasswordError.Text == Resource.Calendar_FutureDateWarningMessage) && (pnlError.Visible))
                {
                    pnlError.Visible = false;
                }
            }
        }

        /// <summary>
        /// Cancel raises the event with the current srvSettings, including any object HandleGetPIN
        /// swapped in.
        /// </summary>
        private void linkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                // PopulateServiceSettings is not called here, so the choices on screen are not
                // written into srvSettings.
                if (null != SettingsDoneClicked)
                {
                    Tag = "Cancel";
                    SettingsDoneClicked(this, new PluginSettingsEventArgs(srvSettings));
                }
            }
        }

        private void pictBoxNavigateBack_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shared with lnkRenew, so the sender must be a Label.
        /// </summary>
        private void lnkHelp_MouseEnter(object sender, EventArgs e)
        {
            ((Label)sender).Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Shared with lnkRenew like the MouseEnter handler, so the sender must be a Label.
        /// </summary>
        private void lnkHelp_MouseLeave(object sender, EventArgs e)
        {
            ((Label)sender).Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the address stored in the "twitter.setupURL" app setting through
        /// Common.Common.LaunchBrowser.
        /// </summary>
        private void lnkHelp_Click(object sender, EventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                Common.Common.LaunchBrowser(HostController.Instance.AppSettings.GetSetting("twitter.setupURL").ToString());
            }
        }

        /// <summary>
        /// Sets a hand cursor on the terminate label, and the MouseLeave handler restores the
        /// default.
        /// </summary>
        private void lblTerminateBackupFacebookService_MouseEnter(object sender, EventArgs e)
        {
            lblTerminateBackupFacebookService.Cursor = Cursors.Hand;
        }

        private void lblTerminateBackupFacebookService_MouseLeave(object sender, EventArgs e)
        {
            lblTerminateBackupFacebookService.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Only shows the confirmation form. The decision comes back through
        /// frmConfirmation_onUserAction.
        /// </summary>
        private void lblTerminateBackupFacebookService_Click(object sender, EventArgs e)
        {
            if (Common.Common.RaiseEvent(e))
            {
                TwitterDeleteBackupConfirmationForm frmConfirmation = new TwitterDeleteBackupConfirmationForm();
                frmConfirmation.Owner = this.ParentForm;
                frmConfirmation.StartPosition = FormStartPosition.CenterParent;
                frmConfirmation.onUserAction += new TwitterDeleteBackupConfirmationForm.UserAction(frmConfirmation_onUserAction);
                ((ISCBUPluginVisible)this.ParentForm).ShowPopUpForm(frmConfirmation, true, true);
            }
        }

        /// <summary>
        /// Receives the control the user clicked on the confirmation form. The cast below requires
        /// it to be a Control.
        /// </summary>
        void frmConfirmation_onUserAction(object sender)
        {
            // Only the control's Name is checked, so renaming the form's cancel controls changes
            // which clicks terminate.
            Control control = (Control)sender;
            // Only the two cancel controls count as cancel. Any other sender is taken as
            // confirmation and raises the event with the terminate label as sender.
            if (control.Name == "picBtnCancel" || control.Name == "lblCancel")
            {
                if (this.ParentForm != null)
                {
                    // Cancel only returns focus to the parent form. No event is raised and
                    // srvSettings is untouched.
                    this.ParentForm.Focus();
                }
            }
            else
            {
                if (null != SettingsDoneClicked)
                {
                    // The Tag is set on the label, which is passed as the sender, rather than on
                    // this control.
                    lblTerminateBackupFacebookService.Tag = "TerminateService";
                    SettingsDoneClicked(lblTerminateBackupFacebookService, new PluginSettingsEventArgs(srvSettings));
                }
            }
        }

        /// <summary>
        /// The renew form lives in a local variable, not frmPIN, so nothing else here holds a
        /// reference to it.
        /// </summary>
        private void lnkRenew_Click(object sender, EventArgs e)
        {
            // The handler is attached before Authenticate, and the form is shown whatever
            // Authenticate returns. The shared completion handler applies the outcome.
            TwitterPINForm frmRenewPIN = new TwitterPINForm(srvSettings);
            frmRenewPIN.Owner = this.ParentForm;
            frmRenewPIN.StartPosition = FormStartPosition.CenterParent;
            frmRenewPIN.OnAuthenticationCompleted += new TwitterPINForm.TwitterAuthenticationCompleted(frmPIN_OnAuthenticationCompleted);
            // The return value is not checked. The form is shown either way, and the completion
            // handler reports the outcome.
            frmRenewPIN.Authenticate();
            if (this.ParentForm != null)
            {
                this.ParentForm.Activate();
                this.ParentForm.BringToFront();
            }
            ((ISCBUPluginVisible)this.ParentForm).ShowPopUpForm(frmRenewPIN, true, true);
        }
        /// <summary>
        /// The sender is cast to TwitterSettings, so this handler only suits this control's own
        /// VisibleChanged event.
        /// </summary>
        private void TwitterSettings_VisibleChanged(object sender, EventArgs e)
        {
            // Closes a pending PIN form when the panel is hidden. Only frmPIN is tracked, so a
            // renew form is not affected.
            if (((TwitterSettings)sender).Visible == false && frmPIN != null && frmPIN.Visible)
            {
                // Hide, Dispose and null in that order, so a later check of frmPIN sees no pending
                // form.
                frmPIN.Hide();
                frmPIN.Dispose();
                frmPIN = null;
            }
        }

        /// <summary>
        /// Disposes the components container, and then the base class disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Sets the starting layout. The constructor, SetCaptions and AdvancedButtonClick then move
        /// Done, Cancel, the error panel and the caption-dependent labels, and pnlAdvanced,
        /// ctrlCalendar and pnlError start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TwitterSettings));
            this.lblAdvanced = new System.Windows.Forms.Label();
            this.picBoxCloseAdvanced = new System.Windows.Forms.PictureBox();
            this.lblNamePasswordError = new System.Windows.Forms.Label();
            this.pnlError = new System.Windows.Forms.Panel();
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this.picBoxCalendarDisable = new Selletor.CloudBackup.Common.ImageButton();
            this.txtBoxCalendar = new Selletor.CloudBackup.Common.CustomTextBox();
            this.ctrlCalendar = new Selletor.CloudBackup.Common.CalendarControl();
            this.picBoxDropDownDisable = new System.Windows.Forms.PictureBox();
            this.picBoxTerminateBackupFacebookService = new System.Windows.Forms.PictureBox();
            this.picBoxLimitFileTypeToBackup = new System.Windows.Forms.PictureBox();
            this.picBoxBackupOnlyItamNewerThan = new System.Windows.Forms.PictureBox();
            this.linkDisable = new System.Windows.Forms.LinkLabel();
            this.lblTwitterBackupEnable = new System.Windows.Forms.Label();
            this.picBoxPicasaBackupEnableDisable = new System.Windows.Forms.PictureBox();
            this.lblTerminateBackupFacebookService = new System.Windows.Forms.LinkLabel();
            this.txtBoxBackupDataType = new Selletor.CloudBackup.Common.CustomTextBox();
            this.lblBoxBackupOnlyItamNewerThan = new System.Windows.Forms.Label();
            this.lblLimitFileTypeToBackup = new System.Windows.Forms.Label();
            this.lblSetup = new System.Windows.Forms.Label();
            this.pictboxBreadCrumIcon = new System.Windows.Forms.PictureBox();
            this.lblServiceName = new System.Windows.Forms.Label();
            this.pictBoxNavigateBack = new System.Windows.Forms.PictureBox();
            this.lblServiceSetup = new System.Windows.Forms.Label();
            this.pictBoxAdvancedSeparator = new System.Windows.Forms.PictureBox();
            this.pnlSeperatorTop = new System.Windows.Forms.Panel();
            this.pnlMidSeperator = new System.Windows.Forms.Panel();
            this.linkCancel = new System.Windows.Forms.LinkLabel();
            this.picBtnDone = new Selletor.CloudBackup.Common.ImageButton();
            this.lnkHelp = new System.Windows.Forms.Label();
            this.picbtnGetTwitterAccess = new Selletor.CloudBackup.Common.ImageButton();
            this.lblTwitterAccessPinIsSetup = new System.Windows.Forms.Label();
            this.lblOAUTHDescription1 = new System.Windows.Forms.Label();
            this.lblOAUTHDescription2 = new System.Windows.Forms.Label();
            this.lblOAUTHDescription3 = new System.Windows.Forms.Label();
            this.lnkRenew = new System.Windows.Forms.Label();
            this.lblOAUTHDescription1_1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCloseAdvanced)).BeginInit();
            this.pnlError.SuspendLayout();
            this.pnlAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDropDownDisable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTerminateBackupFacebookService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLimitFileTypeToBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackupOnlyItamNewerThan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPicasaBackupEnableDisable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictboxBreadCrumIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxNavigateBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxAdvancedSeparator)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAdvanced
            // 
            this.lblAdvanced.AutoSize = true;
            this.lblAdvanced.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdvanced.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblAdvanced.Location = new System.Drawing.Point(20, 172);
            this.lblAdvanced.Name = "lblAdvanced";
            this.lblAdvanced.Size = new System.Drawing.Size(67, 14);
            this.lblAdvanced.TabIndex = 35;
            this.lblAdvanced.Text = "Advanced";
            this.lblAdvanced.Click += new System.EventHandler(this.picBoxCloseAdvanced_Click);
            // 
            // picBoxCloseAdvanced
            // 
            this.picBoxCloseAdvanced.Image = Resource.TwitterSetting_ButtonOpenAdvanced;
            this.picBoxCloseAdvanced.Location = new System.Drawing.Point(86, 171);
            this.picBoxCloseAdvanced.Name = "picBoxCloseAdvanced";
            this.picBoxCloseAdvanced.Size = new System.Drawing.Size(20, 17);
            this.picBoxCloseAdvanced.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBoxCloseAdvanced.TabIndex = 36;
            this.picBoxCloseAdvanced.TabStop = false;
            this.picBoxCloseAdvanced.Click += new System.EventHandler(this.picBoxCloseAdvanced_Click);
            // 
            // lblNamePasswordError
            // 
            this.lblNamePasswordError.BackColor = System.Drawing.Color.Transparent;
            this.lblNamePasswordError.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNamePasswordError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblNamePasswordError.Location = new System.Drawing.Point(31, 5);
            this.lblNamePasswordError.Name = "lblNamePasswordError";
            this.lblNamePasswordError.Size = new System.Drawing.Size(445, 17);
            this.lblNamePasswordError.TabIndex = 25;
            this.lblNamePasswordError.Text = "Invalid PIN";
            this.lblNamePasswordError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlError
            // 
            this.pnlError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlError.BackgroundImage = Resource.TwitterSetting_InvalidUsrPasswordError;
            this.pnlError.Controls.Add(this.lblNamePasswordError);
            this.pnlError.Location = new System.Drawing.Point(9, 411);
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(676, 29);
            this.pnlError.TabIndex = 41;
            this.pnlError.Visible = false;
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAdvanced.Controls.Add(this.picBoxCalendarDisable);
            this.pnlAdvanced.Controls.Add(this.txtBoxCalendar);
            this.pnlAdvanced.Controls.Add(this.ctrlCalendar);
            this.pnlAdvanced.Controls.Add(this.picBoxDropDownDisable);
            this.pnlAdvanced.Controls.Add(this.picBoxTerminateBackupFacebookService);
            this.pnlAdvanced.Controls.Add(this.picBoxLimitFileTypeToBackup);
            this.pnlAdvanced.Controls.Add(this.picBoxBackupOnlyItamNewerThan);
            this.pnlAdvanced.Controls.Add(this.linkDisable);
            this.pnlAdvanced.Controls.Add(this.lblTwitterBackupEnable);
            this.pnlAdvanced.Controls.Add(this.picBoxPicasaBackupEnableDisable);
            this.pnlAdvanced.Controls.Add(this.lblTerminateBackupFacebookService);
            this.pnlAdvanced.Controls.Add(this.txtBoxBackupDataType);
            this.pnlAdvanced.Controls.Add(this.lblBoxBackupOnlyItamNewerThan);
            this.pnlAdvanced.Controls.Add(this.lblLimitFileTypeToBackup);
            this.pnlAdvanced.Location = new System.Drawing.Point(11, 190);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(539, 223);
            this.pnlAdvanced.TabIndex = 2;
            this.pnlAdvanced.TabStop = true;
            this.pnlAdvanced.Visible = false;
            this.pnlAdvanced.Click += new System.EventHandler(this.pnlAdvanced_Click);
            // 
            // picBoxCalendarDisable
            // 
            this.picBoxCalendarDisable.BackColor = System.Drawing.Color.Transparent;
            this.picBoxCalendarDisable.DownImage = null;
            this.picBoxCalendarDisable.Enabled = false;
            this.picBoxCalendarDisable.FlatAppearance.BorderSize = 0;
            this.picBoxCalendarDisable.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.picBoxCalendarDisable.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.picBoxCalendarDisable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picBoxCalendarDisable.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.picBoxCalendarDisable.HoverImage = null;
            this.picBoxCalendarDisable.Image = Resource.TwitterSetting_ButtonCalendarDisable;
            this.picBoxCalendarDisable.Location = new System.Drawing.Point(424, 14);
            this.picBoxCalendarDisable.Name = "picBoxCalendarDisable";
            this.picBoxCalendarDisable.NormalImage = Resource.TwitterSetting_ButtonCalendarDisable;
            this.picBoxCalendarDisable.Size = new System.Drawing.Size(21, 20);
            this.picBoxCalendarDisable.TabIndex = 20;
            this.picBoxCalendarDisable.TabStop = false;
            this.picBoxCalendarDisable.UseVisualStyleBackColor = false;
            this.picBoxCalendarDisable.Click += new System.EventHandler(this.picBoxCalendarDisable_Click);
            // 
            // txtBoxCalendar
            // 
            this.txtBoxCalendar.IsPassword = false;
            this.txtBoxCalendar.IsReadOnly = true;
            this.txtBoxCalendar.Location = new System.Drawing.Point(268, 9);
            this.txtBoxCalendar.Name = "txtBoxCalendar";
            this.txtBoxCalendar.PasswordChar = '\0';
            this.txtBoxCalendar.Size = new System.Drawing.Size(180, 28);
            this.txtBoxCalendar.TabIndex = 90;
            this.txtBoxCalendar.TabStop = false;
            this.txtBoxCalendar.UseSystemPasswordChar = false;
            this.txtBoxCalendar.WatermarkText = null;
            // 
            // ctrlCalendar
            // 
            this.ctrlCalendar.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCalendar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ctrlCalendar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlCalendar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.ctrlCalendar.Location = new System.Drawing.Point(268, 37);
            this.ctrlCalendar.MaximumSize = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.MinimumSize = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.Name = "ctrlCalendar";
            this.ctrlCalendar.Size = new System.Drawing.Size(180, 180);
            this.ctrlCalendar.TabIndex = 26;
            this.ctrlCalendar.Visible = false;
            this.ctrlCalendar.CalendarDateSelected += new Selletor.CloudBackup.Common.CalendarControl.CalendarDateSelectedEvent(this.calender_DateSelected);
            this.ctrlCalendar.Leave += new System.EventHandler(this.calender_Leave);
            // 
            // picBoxDropDownDisable
            // 
            this.picBoxDropDownDisable.Enabled = false;
            this.picBoxDropDownDisable.Image = Resource.TwitterSetting_ButtonDropDownDisable;
            this.picBoxDropDownDisable.Location = new System.Drawing.Point(424, 47);
            this.picBoxDropDownDisable.Name = "picBoxDropDownDisable";
            this.picBoxDropDownDisable.Size = new System.Drawing.Size(21, 20);
            this.picBoxDropDownDisable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBoxDropDownDisable.TabIndex = 30;
            this.picBoxDropDownDisable.TabStop = false;
            // 
            // picBoxTerminateBackupFacebookService
            // 
            this.picBoxTerminateBackupFacebookService.Image = Resource.TwitterSetting_RoundX;
            this.picBoxTerminateBackupFacebookService.Location = new System.Drawing.Point(11, 112);
            this.picBoxTerminateBackupFacebookService.Name = "picBoxTerminateBackupFacebookService";
            this.picBoxTerminateBackupFacebookService.Size = new System.Drawing.Size(15, 15);
            this.picBoxTerminateBackupFacebookService.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxTerminateBackupFacebookService.TabIndex = 32;
            this.picBoxTerminateBackupFacebookService.TabStop = false;
            // 
            // picBoxLimitFileTypeToBackup
            // 
            this.picBoxLimitFileTypeToBackup.Enabled = false;
            this.picBoxLimitFileTypeToBackup.Image = Resource.TwitterSetting_ButtonCheckBoxNormal;
            this.picBoxLimitFileTypeToBackup.Location = new System.Drawing.Point(12, 48);
            this.picBoxLimitFileTypeToBackup.Name = "picBoxLimitFileTypeToBackup";
            this.picBoxLimitFileTypeToBackup.Size = new System.Drawing.Size(12, 12);
            this.picBoxLimitFileTypeToBackup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxLimitFileTypeToBackup.TabIndex = 28;
            this.picBoxLimitFileTypeToBackup.TabStop = false;
            // 
            // picBoxBackupOnlyItamNewerThan
            // 
            this.picBoxBackupOnlyItamNewerThan.Image = Resource.TwitterSetting_ButtonCheckBoxNormal;
            this.picBoxBackupOnlyItamNewerThan.Location = new System.Drawing.Point(12, 16);
            this.picBoxBackupOnlyItamNewerThan.Name = "picBoxBackupOnlyItamNewerThan";
            this.picBoxBackupOnlyItamNewerThan.Size = new System.Drawing.Size(12, 12);
            this.picBoxBackupOnlyItamNewerThan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxBackupOnlyItamNewerThan.TabIndex = 8;
            this.picBoxBackupOnlyItamNewerThan.TabStop = false;
            this.picBoxBackupOnlyItamNewerThan.Click += new System.EventHandler(this.picBoxBackupOnlyItamNewerThan_Click);
            // 
            // linkDisable
            // 
            this.linkDisable.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.linkDisable.AutoSize = true;
            this.linkDisable.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.linkDisable.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkDisable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkDisable.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkDisable.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkDisable.Location = new System.Drawing.Point(171, 81);
            this.linkDisable.Name = "linkDisable";
            this.linkDisable.Size = new System.Drawing.Size(51, 14);
            this.linkDisable.TabIndex = 2;
            this.linkDisable.TabStop = true;
            this.linkDisable.Text = "Disabled";
            this.linkDisable.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkDisable.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDisable_LinkClicked);
            // 
            // lblTwitterBackupEnable
            // 
            this.lblTwitterBackupEnable.AutoSize = true;
            this.lblTwitterBackupEnable.Location = new System.Drawing.Point(31, 81);
            this.lblTwitterBackupEnable.Name = "lblTwitterBackupEnable";
            this.lblTwitterBackupEnable.Size = new System.Drawing.Size(138, 14);
            this.lblTwitterBackupEnable.TabIndex = 17;
            this.lblTwitterBackupEnable.Text = "Twitter backup enabled";
            // 
            // picBoxPicasaBackupEnableDisable
            // 
            this.picBoxPicasaBackupEnableDisable.Image = ((System.Drawing.Image)(resources.GetObject("picBoxPicasaBackupEnableDisable.Image")));
            this.picBoxPicasaBackupEnableDisable.Location = new System.Drawing.Point(11, 80);
            this.picBoxPicasaBackupEnableDisable.Name = "picBoxPicasaBackupEnableDisable";
            this.picBoxPicasaBackupEnableDisable.Size = new System.Drawing.Size(15, 15);
            this.picBoxPicasaBackupEnableDisable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxPicasaBackupEnableDisable.TabIndex = 14;
            this.picBoxPicasaBackupEnableDisable.TabStop = false;
            // 
            // lblTerminateBackupFacebookService
            // 
            this.lblTerminateBackupFacebookService.AutoSize = true;
            this.lblTerminateBackupFacebookService.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTerminateBackupFacebookService.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblTerminateBackupFacebookService.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblTerminateBackupFacebookService.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblTerminateBackupFacebookService.Location = new System.Drawing.Point(31, 113);
            this.lblTerminateBackupFacebookService.Name = "lblTerminateBackupFacebookService";
            this.lblTerminateBackupFacebookService.Size = new System.Drawing.Size(360, 14);
            this.lblTerminateBackupFacebookService.TabIndex = 3;
            this.lblTerminateBackupFacebookService.TabStop = true;
            this.lblTerminateBackupFacebookService.Text = "Terminate backing up this service, and delete all backed-up data";
            this.lblTerminateBackupFacebookService.MouseLeave += new System.EventHandler(this.lblTerminateBackupFacebookService_MouseLeave);
            this.lblTerminateBackupFacebookService.Click += new System.EventHandler(this.lblTerminateBackupFacebookService_Click);
            this.lblTerminateBackupFacebookService.MouseEnter += new System.EventHandler(this.lblTerminateBackupFacebookService_MouseEnter);
            // 
            // txtBoxBackupDataType
            // 
            this.txtBoxBackupDataType.Enabled = false;
            this.txtBoxBackupDataType.IsPassword = false;
            this.txtBoxBackupDataType.IsReadOnly = true;
            this.txtBoxBackupDataType.Location = new System.Drawing.Point(268, 41);
            this.txtBoxBackupDataType.Name = "txtBoxBackupDataType";
            this.txtBoxBackupDataType.PasswordChar = '\0';
            this.txtBoxBackupDataType.Size = new System.Drawing.Size(180, 28);
            this.txtBoxBackupDataType.TabIndex = 91;
            this.txtBoxBackupDataType.UseSystemPasswordChar = false;
            this.txtBoxBackupDataType.WatermarkText = null;
            // 
            // lblBoxBackupOnlyItamNewerThan
            // 
            this.lblBoxBackupOnlyItamNewerThan.AutoSize = true;
            this.lblBoxBackupOnlyItamNewerThan.Location = new System.Drawing.Point(31, 16);
            this.lblBoxBackupOnlyItamNewerThan.Name = "lblBoxBackupOnlyItamNewerThan";
            this.lblBoxBackupOnlyItamNewerThan.Size = new System.Drawing.Size(177, 14);
            this.lblBoxBackupOnlyItamNewerThan.TabIndex = 10;
            this.lblBoxBackupOnlyItamNewerThan.Text = "Backup only items newer than:";
            // 
            // lblLimitFileTypeToBackup
            // 
            this.lblLimitFileTypeToBackup.AutoSize = true;
            this.lblLimitFileTypeToBackup.Enabled = false;
            this.lblLimitFileTypeToBackup.Location = new System.Drawing.Point(31, 48);
            this.lblLimitFileTypeToBackup.Name = "lblLimitFileTypeToBackup";
            this.lblLimitFileTypeToBackup.Size = new System.Drawing.Size(152, 14);
            this.lblLimitFileTypeToBackup.TabIndex = 29;
            this.lblLimitFileTypeToBackup.Text = "Limit file types to back up:";
            // 
            // lblSetup
            // 
            this.lblSetup.AutoSize = true;
            this.lblSetup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblSetup.Location = new System.Drawing.Point(101, 50);
            this.lblSetup.Name = "lblSetup";
            this.lblSetup.Size = new System.Drawing.Size(44, 14);
            this.lblSetup.TabIndex = 48;
            this.lblSetup.Text = "Setup";
            // 
            // pictboxBreadCrumIcon
            // 
            this.pictboxBreadCrumIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictboxBreadCrumIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictboxBreadCrumIcon.Image = Resource.TwitterSetting_BreadCrum;
            this.pictboxBreadCrumIcon.Location = new System.Drawing.Point(93, 55);
            this.pictboxBreadCrumIcon.Name = "pictboxBreadCrumIcon";
            this.pictboxBreadCrumIcon.Size = new System.Drawing.Size(5, 5);
            this.pictboxBreadCrumIcon.TabIndex = 47;
            this.pictboxBreadCrumIcon.TabStop = false;
            // 
            // lblServiceName
            // 
            this.lblServiceName.AutoSize = true;
            this.lblServiceName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lblServiceName.Location = new System.Drawing.Point(42, 50);
            this.lblServiceName.Name = "lblServiceName";
            this.lblServiceName.Size = new System.Drawing.Size(48, 14);
            this.lblServiceName.TabIndex = 46;
            this.lblServiceName.Text = "Twitter";
            // 
            // pictBoxNavigateBack
            // 
            this.pictBoxNavigateBack.BackgroundImage = Resource.TwitterSetting_BackButton_Disabled;
            this.pictBoxNavigateBack.Location = new System.Drawing.Point(20, 47);
            this.pictBoxNavigateBack.Name = "pictBoxNavigateBack";
            this.pictBoxNavigateBack.Size = new System.Drawing.Size(20, 20);
            this.pictBoxNavigateBack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictBoxNavigateBack.TabIndex = 45;
            this.pictBoxNavigateBack.TabStop = false;
            this.pictBoxNavigateBack.Click += new System.EventHandler(this.pictBoxNavigateBack_Click);
            // 
            // lblServiceSetup
            // 
            this.lblServiceSetup.AutoSize = true;
            this.lblServiceSetup.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceSetup.Location = new System.Drawing.Point(16, 9);
            this.lblServiceSetup.Name = "lblServiceSetup";
            this.lblServiceSetup.Size = new System.Drawing.Size(282, 24);
            this.lblServiceSetup.TabIndex = 44;
            this.lblServiceSetup.Text = "Set up your twitter backup";
            // 
            // pictBoxAdvancedSeparator
            // 
            this.pictBoxAdvancedSeparator.BackgroundImage = Resource.TwitterSetting_SeparationLine;
            this.pictBoxAdvancedSeparator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictBoxAdvancedSeparator.Location = new System.Drawing.Point(104, 178);
            this.pictBoxAdvancedSeparator.Name = "pictBoxAdvancedSeparator";
            this.pictBoxAdvancedSeparator.Size = new System.Drawing.Size(594, 1);
            this.pictBoxAdvancedSeparator.TabIndex = 77;
            this.pictBoxAdvancedSeparator.TabStop = false;
            // 
            // pnlSeperatorTop
            // 
            this.pnlSeperatorTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSeperatorTop.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlSeperatorTop.Location = new System.Drawing.Point(16, 40);
            this.pnlSeperatorTop.Name = "pnlSeperatorTop";
            this.pnlSeperatorTop.Size = new System.Drawing.Size(679, 1);
            this.pnlSeperatorTop.TabIndex = 78;
            // 
            // pnlMidSeperator
            // 
            this.pnlMidSeperator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMidSeperator.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlMidSeperator.Location = new System.Drawing.Point(16, 74);
            this.pnlMidSeperator.Name = "pnlMidSeperator";
            this.pnlMidSeperator.Size = new System.Drawing.Size(682, 1);
            this.pnlMidSeperator.TabIndex = 79;
            // 
            // linkCancel
            // 
            this.linkCancel.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(13)))), ((int)(((byte)(17)))));
            this.linkCancel.AutoSize = true;
            this.linkCancel.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.linkCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkCancel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkCancel.Location = new System.Drawing.Point(315, 360);
            this.linkCancel.Name = "linkCancel";
            this.linkCancel.Size = new System.Drawing.Size(42, 14);
            this.linkCancel.TabIndex = 4;
            this.linkCancel.TabStop = true;
            this.linkCancel.Text = "Cancel";
            this.linkCancel.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.linkCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCancel_LinkClicked);
            // 
            // picBtnDone
            // 
            this.picBtnDone.AutoSize = true;
            this.picBtnDone.BackColor = System.Drawing.Color.Transparent;
            this.picBtnDone.DownImage = null;
            this.picBtnDone.FlatAppearance.BorderSize = 0;
            this.picBtnDone.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.picBtnDone.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.picBtnDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picBtnDone.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.picBtnDone.HoverImage = Resource.TwitterSetting_DoneButton_Hover;
            this.picBtnDone.Image = Resource.TwitterSetting_DoneButton;
            this.picBtnDone.Location = new System.Drawing.Point(164, 349);
            this.picBtnDone.Name = "picBtnDone";
            this.picBtnDone.NormalImage = Resource.TwitterSetting_DoneButton;
            this.picBtnDone.Size = new System.Drawing.Size(102, 37);
            this.picBtnDone.TabIndex = 1;
            this.picBtnDone.Text = Resource.TwitterSetting_btnDone__Text;
            this.picBtnDone.UseVisualStyleBackColor = false;
            this.picBtnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.BackColor = System.Drawing.Color.Transparent;
            this.lnkHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkHelp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkHelp.Location = new System.Drawing.Point(380, 85);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(32, 13);
            this.lnkHelp.TabIndex = 90;
            this.lnkHelp.Text = "why?";
            this.lnkHelp.MouseLeave += new System.EventHandler(this.lnkHelp_MouseLeave);
            this.lnkHelp.Click += new System.EventHandler(this.lnkHelp_Click);
            this.lnkHelp.MouseEnter += new System.EventHandler(this.lnkHelp_MouseEnter);
            // 
            // picbtnGetTwitterAccess
            // 
            this.picbtnGetTwitterAccess.BackColor = System.Drawing.Color.Transparent;
            this.picbtnGetTwitterAccess.DownImage = null;
            this.picbtnGetTwitterAccess.FlatAppearance.BorderSize = 0;
            this.picbtnGetTwitterAccess.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.picbtnGetTwitterAccess.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.picbtnGetTwitterAccess.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picbtnGetTwitterAccess.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.picbtnGetTwitterAccess.HoverImage = Resource.TwitterSetting_GetTwitterAccessButton_Hover;
            this.picbtnGetTwitterAccess.Image = Resource.TwitterSetting_GetTwitterAccessButton;
            this.picbtnGetTwitterAccess.Location = new System.Drawing.Point(19, 104);
            this.picbtnGetTwitterAccess.Name = "picbtnGetTwitterAccess";
            this.picbtnGetTwitterAccess.NormalImage = Resource.TwitterSetting_GetTwitterAccessButton;
            this.picbtnGetTwitterAccess.Size = new System.Drawing.Size(170, 31);
            this.picbtnGetTwitterAccess.TabIndex = 88;
            this.picbtnGetTwitterAccess.Text = Resource.TwitterSetting_btnGetTwitterAccess__Text;
            this.picbtnGetTwitterAccess.UseVisualStyleBackColor = false;
            this.picbtnGetTwitterAccess.Click += new System.EventHandler(this.btnGetTwitterAccess_Click);
            // 
            // lblTwitterAccessPinIsSetup
            // 
            this.lblTwitterAccessPinIsSetup.AutoSize = true;
            this.lblTwitterAccessPinIsSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblTwitterAccessPinIsSetup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.lblTwitterAccessPinIsSetup.Location = new System.Drawing.Point(19, 114);
            this.lblTwitterAccessPinIsSetup.Name = "lblTwitterAccessPinIsSetup";
            this.lblTwitterAccessPinIsSetup.Size = new System.Drawing.Size(167, 13);
            this.lblTwitterAccessPinIsSetup.TabIndex = 89;
            this.lblTwitterAccessPinIsSetup.Text = "Twitter access PIN is set up";
            this.lblTwitterAccessPinIsSetup.Visible = false;
            // 
            // lblOAUTHDescription1
            // 
            this.lblOAUTHDescription1.AutoSize = true;
            this.lblOAUTHDescription1.Location = new System.Drawing.Point(20, 85);
            this.lblOAUTHDescription1.Name = "lblOAUTHDescription1";
            this.lblOAUTHDescription1.Size = new System.Drawing.Size(401, 14);
            this.lblOAUTHDescription1.TabIndex = 91;
            this.lblOAUTHDescription1.Text = "Allow Cloud Catcher™ software to access your Twitter account (       ):";
            // 
            // lblOAUTHDescription2
            // 
            this.lblOAUTHDescription2.AutoSize = true;
            this.lblOAUTHDescription2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOAUTHDescription2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            this.lblOAUTHDescription2.Location = new System.Drawing.Point(197, 106);
            this.lblOAUTHDescription2.Name = "lblOAUTHDescription2";
            this.lblOAUTHDescription2.Size = new System.Drawing.Size(247, 13);
            this.lblOAUTHDescription2.TabIndex = 92;
            this.lblOAUTHDescription2.Text = "Twitter will ask you to sign-in and allow our access";
            // 
            // lblOAUTHDescription3
            // 
            this.lblOAUTHDescription3.AutoSize = true;
            this.lblOAUTHDescription3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOAUTHDescription3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            this.lblOAUTHDescription3.Location = new System.Drawing.Point(197, 122);
            this.lblOAUTHDescription3.Name = "lblOAUTHDescription3";
            this.lblOAUTHDescription3.Size = new System.Drawing.Size(238, 13);
            this.lblOAUTHDescription3.TabIndex = 93;
            this.lblOAUTHDescription3.Text = "(you will get a PIN that you will then enter here)";
            // 
            // lnkRenew
            // 
            this.lnkRenew.AutoSize = true;
            this.lnkRenew.BackColor = System.Drawing.Color.Transparent;
            this.lnkRenew.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkRenew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            this.lnkRenew.Location = new System.Drawing.Point(197, 114);
            this.lnkRenew.Name = "lnkRenew";
            this.lnkRenew.Size = new System.Drawing.Size(49, 13);
            this.lnkRenew.TabIndex = 94;
            this.lnkRenew.Text = "Renew it";
            this.lnkRenew.MouseLeave += new System.EventHandler(this.lnkHelp_MouseLeave);
            this.lnkRenew.Click += new System.EventHandler(this.lnkRenew_Click);
            this.lnkRenew.MouseEnter += new System.EventHandler(this.lnkHelp_MouseEnter);
            // 
            // lblOAUTHDescription1_1
            // 
            this.lblOAUTHDescription1_1.AutoSize = true;
            this.lblOAUTHDescription1_1.Location = new System.Drawing.Point(411, 85);
            this.lblOAUTHDescription1_1.Name = "lblOAUTHDescription1_1";
            this.lblOAUTHDescription1_1.Size = new System.Drawing.Size(16, 14);
            this.lblOAUTHDescription1_1.TabIndex = 95;
            this.lblOAUTHDescription1_1.Text = "):";
            // 
            // TwitterSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblOAUTHDescription1_1);
            this.Controls.Add(this.lnkRenew);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.lblOAUTHDescription3);
            this.Controls.Add(this.lblOAUTHDescription2);
            this.Controls.Add(this.lblOAUTHDescription1);
            this.Controls.Add(this.picbtnGetTwitterAccess);
            this.Controls.Add(this.lblTwitterAccessPinIsSetup);
            this.Controls.Add(this.pnlError);
            this.Controls.Add(this.picBtnDone);
            this.Controls.Add(this.linkCancel);
            this.Controls.Add(this.pnlMidSeperator);
            this.Controls.Add(this.pnlSeperatorTop);
            this.Controls.Add(this.pictBoxAdvancedSeparator);
            this.Controls.Add(this.lblSetup);
            this.Controls.Add(this.pictboxBreadCrumIcon);
            this.Controls.Add(this.lblServiceName);
            this.Controls.Add(this.pictBoxNavigateBack);
            this.Controls.Add(this.lblServiceSetup);
            this.Controls.Add(this.pnlAdvanced);
            this.Controls.Add(this.picBoxCloseAdvanced);
            this.Controls.Add(this.lblAdvanced);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Location = new System.Drawing.Point(10, 0);
            this.Name = "TwitterSettings";
            this.Size = new System.Drawing.Size(688, 469);
            this.VisibleChanged += new System.EventHandler(this.TwitterSettings_VisibleChanged);
            this.Click += new System.EventHandler(this.TwitterSettings_Click);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCloseAdvanced)).EndInit();
            this.pnlError.ResumeLayout(false);
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDropDownDisable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTerminateBackupFacebookService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLimitFileTypeToBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBackupOnlyItamNewerThan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPicasaBackupEnableDisable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictboxBreadCrumIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxNavigateBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxAdvancedSeparator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblAdvanced;
        private System.Windows.Forms.PictureBox picBoxCloseAdvanced;
        /// <summary>
        /// The one error label for every message: invalid PIN, Error_304, the future-date warning
        /// and ShowError text.
        /// </summary>
        private System.Windows.Forms.Label lblNamePasswordError;
        private System.Windows.Forms.Panel pnlError;
        private System.Windows.Forms.Panel pnlAdvanced;
        /// <summary>
        /// Sits inside pnlAdvanced at (268, 37) with a fixed 180 by 180 size, just under
        /// txtBoxCalendar.
        /// </summary>
        private Selletor.CloudBackup.Common.CalendarControl ctrlCalendar;
        private Selletor.CloudBackup.Common.ImageButton picBoxCalendarDisable;
        private System.Windows.Forms.PictureBox picBoxBackupOnlyItamNewerThan;
        private System.Windows.Forms.LinkLabel linkDisable;
        private System.Windows.Forms.Label lblBoxBackupOnlyItamNewerThan;
        private System.Windows.Forms.Label lblTwitterBackupEnable;
        private System.Windows.Forms.PictureBox picBoxPicasaBackupEnableDisable;
        private System.Windows.Forms.Label lblSetup;
        private System.Windows.Forms.PictureBox pictboxBreadCrumIcon;
        private System.Windows.Forms.Label lblServiceName;
        private System.Windows.Forms.PictureBox pictBoxNavigateBack;
        private System.Windows.Forms.Label lblServiceSetup;
        private System.Windows.Forms.PictureBox picBoxLimitFileTypeToBackup;
        private System.Windows.Forms.Label lblLimitFileTypeToBackup;
        private System.Windows.Forms.PictureBox picBoxDropDownDisable;
        private System.Windows.Forms.PictureBox picBoxTerminateBackupFacebookService;
        private System.Windows.Forms.PictureBox pictBoxAdvancedSeparator;
        private System.Windows.Forms.Panel pnlSeperatorTop;
        private System.Windows.Forms.Panel pnlMidSeperator;
        private System.Windows.Forms.LinkLabel linkCancel;
        private System.Windows.Forms.LinkLabel lblTerminateBackupFacebookService;
        /// <summary>
        /// Read-only. It holds the formatted date, and its text is what PopulateServiceSettings
        /// stores as service.backupFrom.
        /// </summary>
        private Selletor.CloudBackup.Common.CustomTextBox txtBoxCalendar;
        private Selletor.CloudBackup.Common.CustomTextBox txtBoxBackupDataType;
        private Selletor.CloudBackup.Common.ImageButton picBtnDone;
        /// <summary>
        /// A plain Label rather than a LinkLabel, so the hand cursor and click are wired by hand.
        /// </summary>
        private System.Windows.Forms.Label lnkHelp;
        private Selletor.CloudBackup.Common.ImageButton picbtnGetTwitterAccess;
        private System.Windows.Forms.Label lblTwitterAccessPinIsSetup;
        private System.Windows.Forms.Label lblOAUTHDescription1;
        private System.Windows.Forms.Label lblOAUTHDescription2;
        private System.Windows.Forms.Label lblOAUTHDescription3;
        private System.Windows.Forms.Label lnkRenew;
        private System.Windows.Forms.Label lblOAUTHDescription1_1;
    }
}
