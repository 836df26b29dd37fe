/*
 * Main window of a tray-based backup client that reacts to device insertion and removal,
 * splash-screen closing, power changes and backup events. The constructor reads the backup
 * schedule from the host's application settings and wires pane buttons, backup-facade events, host
 * device events and the splash-close event to handlers on this form. It then starts the timers and
 * rescales fonts when the screen DPI differs from the default. When the splash closes, one
 * follow-up screen is chosen in a fixed order: an unsupported-version popup first, then a
 * lock-mode password prompt, then the device panel. Balloon tips and an encryption-error dialog
 * may follow. Device events branch on whether a current device exists and whether the device
 * viewer is showing. Most UI work is queued with BeginInvoke. The handlers share flags such as
 * backupInProgress and formIsClosing, and the two prompt fields, which change how later events are
 * handled.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Timers;
using System.Drawing.Imaging;
using Microsoft.Win32;
using SelleTor.CloudCatcher;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.DeviceInterface;
using Selletor.CloudBackup.ExceptionBlock;
using SelleTor.CloudCatcher.Code;
using Timer = System.Timers.Timer;

namespace SelleTor.CloudCatcher
{
    public partial class JALREMEXMainForm : Form, ISCBUPluginVisible
    {
        /// <summary>
        /// Win32 call that sets where this process falls in the system's shutdown order (dwLevel)
        /// and the shutdown flags (dwFlags).
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool SetProcessShutdownParameters(uint dwLevel, uint dwFlags);

        /// <summary>
        /// Raw Win32 message, window-style and class-style numbers kept as named constants.
        /// </summary>
        private const int WM_USER = 0x0400;
        private const int WS_MINIMIZEBOX = 0x00020000;
        private const int WS_MAXIMIZEBOX = 0x00010000;
        private const int WS_SYSMENU = 0x00080000;
        /// <summary>
        /// Used as the wParam of WM_POWERBROADCAST, where the system asks whether it may suspend.
        /// </summary>
        private const int PBT_APMQUERYSUSPEND = 0;
        private const int CS_DBLCLKS = 0x8;
        /// <summary>
        /// Sent by Windows when it asks applications whether the session may end.
        /// </summary>
        private const int WM_QUERYENDSESSION = 0x0011;
        private const int WM_POWERBROADCAST = 0x218;
        private const int WM_NCHITTEST = 0x0084;
        private const int CS_DROPSHADOW = 0x00020000;
        /// <summary>
        /// Backup facade whose started, state-update and finished events the constructor subscribes
        /// to this form's handlers.
        /// </summary>
        private ServiceFacade srvFacade = new ServiceFacade();
        private AnimationManager aniNotifyIconAniMgr = new AnimationManager();
        private DeviceManager deviceMgr = new DeviceManager();
        /// <summary>
        /// Default lock state text. Elsewhere in this code, lock checks compare the device's
        /// "device.mode" setting, lower-cased, with "locked".
        /// </summary>
        private string strLockMode = "Unlocked";
        /// <summary>
        /// Two-part format with a trailing separator: string.Format with "E:" and "Backup" gives
        /// E:\Backup\ on Windows.
        /// </summary>
        private static readonly string CLOUD_BACKUP_PATH = "{0}" + System.IO.Path.DirectorySeparatorChar + "{1}" + System.IO.Path.DirectorySeparatorChar;
        /// <summary>
        /// Non-null while a lock-mode password prompt exists. The device-event handler then skips
        /// the landing refresh on insertion and tells the prompt when its drive is removed.
        /// </summary>
        private LockModePasswordForm LockModePasswordfrm;
        /// <summary>
        /// Non-null while an unsupported-version popup is pending. At splash close it is shown
        /// before any password prompt.
        /// </summary>
        private UnSupportedVersionForm unsupportedVersionFrm;
        private Dictionary<string, Dictionary<string, string>> dServiceStorageDetails = new Dictionary<string, Dictionary<string, string>>();
        private Dictionary<MediaTypes, Dictionary<string, long>> dMediaStorageDetails = new Dictionary<MediaTypes, Dictionary<string, long>>();
        private Dictionary<string, Dictionary<string, string>> servicesValue = new Dictionary<string, Dictionary<string, string>>();
        private Dictionary<MediaTypes, Dictionary<string, string>> mediaValue = new Dictionary<MediaTypes, Dictionary<string, string>>();
        private ExceptionManager exMgr = new ExceptionManager();
        /// <summary>
        /// True while a backup runs. A suspend or a device removal then triggers StopBackup.
        /// </summary>
        private bool backupInProgress;
        private bool backupStoppingForAll;
        private bool backupStopping;
        /// <summary>
        /// Bubble notification that subscribes to this form's Move, FormClosing, Resize and
        /// VisibleChanged events. Those subscriptions are removed before it is closed on device
        /// removal.
        /// </summary>
        private BubbleForm frmDeviceFullNotification;
        private long lBackupSize = 0;
        private long lTotalSize = 0;
        private Point SizeOffset = Point.Empty;
        /// <summary>
        /// While true, device insertions are ignored and the queued removal cleanup is not
        /// scheduled.
        /// </summary>
        private bool formIsClosing = false;
        private bool isInitialized = false;
        private bool showNotification = false;
        /// <summary>
        /// Reset to false in the constructor and set to true just before the landing screen is
        /// refreshed for a newly inserted device.
        /// </summary>
        private bool showNotificationOnDeviceInsert = false;
        private ConfigurationManager configMgr = new ConfigurationManager();
        /// <summary>
        /// Schedule frequency, day and time strings, read from the "backup." settings when the form
        /// is built.
        /// </summary>
        private string backupScheduleFrequency;
        private string backupScheduleDay;
        private string backupScheduleTime;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread unless a SynchronizingObject
        /// is set, so UI access from its handler needs marshalling.
        /// </summary>
        private System.Timers.Timer timerScheduler = new System.Timers.Timer();
        private System.Timers.Timer timerUpgrader = new System.Timers.Timer();
        private bool registerTrayIconClick = true;
        private Dictionary<int, bool> menuStatus_BackupSettings = new Dictionary<int, bool>();
        private bool showTooltip = true;
        /// <summary>
        /// Created up front. The splash-close path replaces it with a new instance if it has been
        /// disposed before showing it again.
        /// </summary>
        private EncryptionErrorBox box = new EncryptionErrorBox();
        private Point notifyIconPos = new Point();
        private ServiceControl lastServiceControl;
        private Form currentopenLightBox;
        private Form frmFadded;
        private ExitConfirmationForm frmExitConfirmation;
        private long totalBackedupItemCount = 0;
        private double totalBackedupItemSize = 0;
        private bool isSetupDeviceClicked;
        private bool isOpenTrayMenuClicked;
        /// <summary>
        /// Set when the system suspends during a backup.
        /// </summary>
        private bool systemStandBy = false;
        /// <summary>
        /// When true at splash close, a one-time balloon is shown and the flag is cleared.
        /// </summary>
        private bool wakeupBalloon40Days;
        /// <summary>
        /// State for dragging the form with the mouse: whether a drag is active, plus the cursor
        /// and form positions where it began.
        /// </summary>
        private bool dragging;
        private Point dragCursorPoint;
        private Point dragFormPoint;

        public bool UIReady { get; set; }

        public bool PasswordValidIfLockMode { get; set; }

        /// <summary>
        /// Set from the constructor argument.
        /// </summary>
        public bool HideForm { get; set; }

        /// <summary>
        /// Starts equal to the constructor argument. On device insertion it becomes true exactly
        /// when the form is not visible, and while true the bubble is not shown at splash close.
        /// </summary>
        public bool HideBubbleForm { get; set; }

        /// <summary>
        /// The whole body is inside one try. Any exception, for example a missing schedule setting
        /// whose ToString throws, is caught and only its stack trace is logged, so every later step
        /// is skipped.
        /// </summary>
        public JALREMEXMainForm(bool hideForm)
        {
            try
            {
                this.HideForm = hideForm;
                this.HideBubbleForm = hideForm;
                Selletor.CloudBackup.Common.DomainModel.Settings appSettings = Selletor.CloudBackup.Host.HostController.Instance
                                        .AppSettings;
                // The schedule settings are read before InitializeComponent. A null setting
                // therefore fails before any control exists.
                this.backupScheduleFrequency = appSettings.GetSetting("backup.backupFrequency")
                                                          .ToString();
                this.backupScheduleDay =
                    appSettings.GetSetting("backup.weeklyBackupDay").ToString();
                this.backupScheduleTime = appSettings.GetSetting("backup.dayTime").ToString();
                // Must run before the handler wiring below, because the panes and the tray icon
                // are created here.
                InitializeComponent();
                isInitialized = true;
                this.showNotification = false;
                this.showNotificationOnDeviceInsert = false;

                this.ctrlTopPane.ControlButtons_Click += new JALREMEXControlBase.ControlButtonsClickHandler(this.TopPane_ControlButtonClick);
                this.ctrldataViewerPane.ControlButtons_Click += new JALREMEXControlBase.ControlButtonsClickHandler(this.ctrldataViewerPane_ControlButtons_Click);
                this.serPane.ControlClicked += new ServicePane.ServiceControlClicked(serPane_ControlClicked);
                this.ctrlDeviceStorage.ControlButtons_Click += new JALREMEXControlBase.ControlButtonsClickHandler(this.ctrldataStorage_Control_Click);
                srvFacade.OnBackupFinished += new BackupFinished(srvFacade_OnBackupFinished);
                srvFacade.OnBackupStateUpdate += new BackupStateUpdate(this.srvFacade_OnBackupStateUpdate);
                srvFacade.OnBackupStarted += new BackupStarted(srvFacade_OnBackupStarted);
                this.ctrlAppMessagePane.ControlButtons_Click += new JALREMEXControlBase.ControlButtonsClickHandler(this.ctrlAppMessagePane_ControlButtons_Click);
                // The host's device events arrive at Instance_OnDeviceEvent, which queues its UI
                // changes through BeginInvoke.
                HostController.Instance.OnDeviceEvent += new DeviceOperation(Instance_OnDeviceEvent);
                // The handler removes this subscription itself near its end. If it throws earlier,
                // the subscription stays.
                Splasher.Instance().OnSplashClosing += new SplashClose(this.JALREMEXMainForm_OnSplashClosing);
                this.notiIconTray.Icon = global::SelleTor.CloudCatcher.Properties.Resources.Tray_Icon_Default;
                // Starts in the landing state with no drive letter.
                this.SetUILandingScenarios(string.Empty, true);
                this.DoubleBuffered = true;
                this.SetStyle(ControlStyles.ResizeRedraw, true);
                timerScheduler.Elapsed += new ElapsedEventHandler(this.timerScheduler_Elapsed);
                timerUpgrader.Elapsed += new ElapsedEventHandler(this.timerUpgrader_Elapsed);
                SetBackupScheduler(false);
                this.Text = global::SelleTor.CloudCatcher.Properties.Resources.Application_Name;
                // CreateGraphics creates the window handle if needed, so the DPI read here is the
                // real screen's.
                using (Graphics g = CreateGraphics())
                {
                    float dpiX = g.DpiX;
                    if (dpiX != Common.DefaultDPI)
                    {
                        // The factor is default DPI divided by screen DPI. For a screen at 1.25
                        // times the default, it is 0.8, and a 10-point font becomes 8 points.
                        Common.CurrentScaleFactor = Common.DefaultDPI / dpiX;
                        SetFontFactorDPIChange();
                    }
                }

                // First Elapsed comes 7 seconds after enabling. AutoReset is left at its default
                // of true here, so it repeats every 7 seconds unless the handler changes that.
                timerUpgrader.Interval = 7000;
                timerUpgrader.Enabled = true;
                // The tooltip object is local. It shows the logo text when the pointer rests on
                // the logo picture box.
                ToolTip tip = new ToolTip();
                tip.SetToolTip(this.pictBoxLogo, global::SelleTor.CloudCatcher.Properties.Resources.TopPane_Logo_Tooltip);
            }
            catch (Exception exception)
            {
                // Logs only the stack trace, not the exception message.
                Logger.LogMessage(exception.StackTrace);
            }
        }

        /// <summary>
        /// Scales fonts by Common.CurrentScaleFactor. The loop reaches only the form's direct child
        /// controls, not controls nested inside panels.
        /// </summary>
        private void SetFontFactorDPIChange()
        {
            foreach (Control control in this.Controls)
            {
                {
                    // This Font constructor takes no style, so these controls get a regular-style
                    // font, while the menu items below keep their style.
                    control.Font = new Font(control.Font.Name, control.Font.Size * Common.CurrentScaleFactor, GraphicsUnit.Point);
                }
            }

            // Tray menu items are ToolStripItems, not members of this.Controls, so each is
            // rescaled one by one.
            this.toolStripMenuItmBackup.Font = new Font(toolStripMenuItmBackup.Font.Name, toolStripMenuItmBackup.Font.Size * Common.CurrentScaleFactor, this.toolStripMenuItmBackup.Font.Style, GraphicsUnit.Point);
            this.toolStripMenuItmExit.Font = new Font(toolStripMenuItmExit.Font.Name, toolStripMenuItmExit.Font.Size * Common.CurrentScaleFactor, this.toolStripMenuItmExit.Font.Style, GraphicsUnit.Point);
            this.toolStripMenuItmOpenApp.Font = new Font(toolStripMenuItmOpenApp.Font.Name, toolStripMenuItmOpenApp.Font.Size * Common.CurrentScaleFactor, this.toolStripMenuItmOpenApp.Font.Style, GraphicsUnit.Point);
            this.toolStripMenuItmHelp.Font = new Font(toolStripMenuItmHelp.Font.Name, toolStripMenuItmHelp.Font.Size * Common.CurrentScaleFactor, this.toolStripMenuItmHelp.Font.Style, GraphicsUnit.Point);
            this.toolStripMenuItmSetupNewDevice.Font = new Font(toolStripMenuItmSetupNewDevice.Font.Name, toolStripMenuItmSetupNewDevice.Font.Size * Common.CurrentScaleFactor, this.toolStripMenuItmSetupNewDevice.Font.Style, GraphicsUnit.Point);
        }

        /// <summary>
        /// Runs once when the splash closes. It shows the pending bubble, then exactly one of: the
        /// unsupported-version popup, the password prompt, or the device panel. It then handles
        /// balloons and the encryption-error dialog.
        /// </summary>
        private void JALREMEXMainForm_OnSplashClosing()
        {
            try
            {
                // Application settings, used below for the "backup.maidenBackupTaken" flag.
                Selletor.CloudBackup.Common.DomainModel.ApplicationSettings settings = Selletor.CloudBackup.Host.HostController.Instance.AppSettings;
                if (this.frmDeviceFullNotification != null && !this.HideBubbleForm)
                {
                    this.frmDeviceFullNotification.Show();
                }
                // The unsupported-version popup wins over the lock prompt. The service pane's
                // timer is stopped first.
                if (this.unsupportedVersionFrm != null)
                {
                    serPane.ActivateTimer(false);
                    // The second argument is true when the form is minimized or hidden, and false
                    // otherwise.
                    if (this.WindowState == FormWindowState.Minimized || this.Visible == false)
                    {
                        ShowPopUpForm(this.unsupportedVersionFrm, true, true);
                    }
                    else
                    {
                        ShowPopUpForm(this.unsupportedVersionFrm, false, true);
                    }
                }
                else if (Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice != null &&
                    ((Settings) Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice).GetSetting("device.mode").ToString().ToLower().Equals("locked") && Selletor.CloudBackup.Host.HostController.Instance.ShowPasswordPromptOnStartup)
                {
                    // The left centre pane stays hidden while the password prompt is pending.
                    this.pnlLeftCenter.Visible = false;
                    // Only one prompt is created. ShowDialog blocks, so the rest of this method
                    // runs only after the prompt closes.
                    if (this.LockModePasswordfrm == null)
                    {
                        this.LockModePasswordfrm = new LockModePasswordForm(Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice);
                        // frm_OnDone receives the prompt's result.
                        this.LockModePasswordfrm.OnDone += new LockModePasswordForm.DoneCallback(this.frm_OnDone);
                        this.LockModePasswordfrm.StartPosition = FormStartPosition.CenterScreen;
                        this.LockModePasswordfrm.TopMost = true;
                        this.LockModePasswordfrm.Tag = this;
                        this.LockModePasswordfrm.ShowDialog();
                    }
                }
                else if (Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice != null && !this.pnlDeviceViewer.Visible)
                {
                    this.pnlLeftCenter.Visible = true;
                    // Moves the right pane only if it still sits at left 150. It goes 10 pixels
                    // past the left centre pane's right edge: for a Right of 200, Left becomes
                    // 210.
                    if (this.pnlRight.Left == 150)
                    {
                        this.pnlRight.Left = this.pnlLeftCenter.Right + 10;
                    }
                }

                // bool.Parse accepts only "True" or "False", ignoring case. Any other value throws
                // into the catch, which skips every later step.
                if (!bool.Parse(((Settings)settings).GetSetting("backup.maidenBackupTaken").ToString()) &&
                    Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice != null)
                {
                    // The current device is looked up again by its "device.driveletter" setting.
                    Selletor.CloudBackup.Common.DomainModel.DeviceSettings device = Selletor.CloudBackup.Host.HostController.Instance.GetDevice(
                        Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice.GetSetting(
                            "device.driveletter").ToString());
                    if (device != null)
                    {
                        // A balloon is shown when the device is not configured ("false", ignoring
                        // case) or the device manager reports no services.
                        if (((Settings)device).GetSetting("device.isConfigured").ToString().ToLower() == "false" || (deviceMgr.GetAllServices(device).Count == 0))
                        {
                            // The click handler is attached just before the tip is shown, so a
                            // click on this balloon reaches
                            // notiIconTray_MaidenBackup_BalloonTipClicked.
                            this.notiIconTray.BalloonTipClicked += new EventHandler(this.notiIconTray_MaidenBackup_BalloonTipClicked);
                            this.notiIconTray.ShowBalloonTip(30000, global::SelleTor.CloudCatcher.Properties.Resources.WakeupBalloonMaidenBackup_Title, global::SelleTor.CloudCatcher.Properties.Resources.WakeupBalloonMaidenBackup_Text, ToolTipIcon.Info);
                        }
                    }
                    ((Settings)settings).SetSetting("backup.maidenBackupTaken", true);
                    // The flag is saved as true even if no balloon was shown, so this check runs
                    // once, and only when a current device exists.
                    configMgr.SetApplicationConfiguration(settings);
                }

                // Shown at most once per setting of the flag, because the flag is cleared right
                // after.
                if (this.wakeupBalloon40Days == true)
                {
                    this.notiIconTray.BalloonTipClicked += new EventHandler(this.notiIconTray_BalloonTipClicked);
                    this.notiIconTray.ShowBalloonTip(30000, global::SelleTor.CloudCatcher.Properties.Resources.WakeupBalloon40DaysNoBackup_Title, global::SelleTor.CloudCatcher.Properties.Resources.WakeupBalloon40DaysNoBackup_Text, ToolTipIcon.Info);
                    wakeupBalloon40Days = false;
                }


                // Removal works with a new delegate instance because delegates compare equal by
                // target and method.
                Splasher.Instance().OnSplashClosing -= new SplashClose(this.JALREMEXMainForm_OnSplashClosing);
                // Needs "device.encryptionError" to be "true", ignoring case, and the form to be
                // visible.
                if (((Selletor.CloudBackup.Common.DomainModel.Settings) (Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice)).GetSetting("device.encryptionError") != null && ((Selletor.CloudBackup.Common.DomainModel.Settings) (Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice)).GetSetting("device.encryptionError").ToString().ToLower().Equals("true") && this.Visible)
                {
                    // Goes on unless the device is locked and a startup password prompt is due.
                    if ((!((Selletor.CloudBackup.Common.DomainModel.Settings) (Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice)).GetSetting("device.mode").ToString().ToLower().Equals("locked")) || (!Selletor.CloudBackup.Host.HostController.Instance.ShowPasswordPromptOnStartup))
                    {
                        // Only when exactly one device is configured.
                        if (Selletor.CloudBackup.Host.HostController.Instance.GetNumberOfConfiguredDevices() == 1)
                        {
                            if (this.box.IsDisposed)
                            {
                                this.box = new EncryptionErrorBox();
                            }

                            // Modal with this form as owner. After it closes, the fade overlay is
                            // closed, the lightbox is hidden and device setup starts.
                            this.box.ShowDialog(this);
                            if (this.frmFadded != null)
                            {
                                frmFadded.Close();
                            }

                            if (this.currentopenLightBox != null)
                            {
                                currentopenLightBox.Hide();
                            }

                            this.SetupDevice();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Logs the message and stack trace, then the inner exception's message and, if
                // present, its stack trace with an "ST" prefix.
                Selletor.CloudBackup.ExceptionBlock.Logger.LogMessage("EXCEPTION " + exception.Message);
                Selletor.CloudBackup.ExceptionBlock.Logger.LogMessage("EXCEPTION " + exception.StackTrace);
                if (exception.InnerException != null)
                {
                    Selletor.CloudBackup.ExceptionBlock.Logger.LogMessage("EXCEPTION " + exception.InnerException.Message);
                    if (exception.InnerException.StackTrace != null)
                    {
                        Selletor.CloudBackup.ExceptionBlock.Logger.LogMessage("ST " + exception.InnerException.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on Suspend while a backup runs. It records the standby and stops backups with
        /// no device given. Every mode change is logged, and other modes, including Resume, change
        /// nothing here.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            Selletor.CloudBackup.ExceptionBlock.Logger.LogMessage("SystemEvents Power Mode Changed " + e.Mode.ToString());
            if (e.Mode == PowerModes.Suspend && backupInProgress)
            {
                Selletor.CloudBackup.ExceptionBlock.Logger.LogMessage("Suspend occured!!");
                this.systemStandBy = true;
                this.StopBackup(true, null);
            }
        }

        /// <summary>
        /// Assigning a non-null prompt changes how device insertions and removals are handled.
        /// </summary>
        public LockModePasswordForm PasswordForm
        {
            get
            {
                return this.LockModePasswordfrm;
            }

            set
            {
                LockModePasswordfrm = value;
            }
        }

        /// <summary>
        /// While set, the splash-close path shows this popup, and removing its drive closes it.
        /// </summary>
        public UnSupportedVersionForm UnsupportedVersionFrm
        {
            get
            {
                return this.unsupportedVersionFrm;
            }

            set
            {
                this.unsupportedVersionFrm = value;
            }
        }

        /// <summary>
        /// Two main branches. With no current device, or with the device viewer showing, insertions
        /// refresh the landing screen and removals tear down prompts, the bubble and the form.
        /// Otherwise, removals stop backups for other drives or return to landing, and insertions
        /// may enable the tray Backup item. Paths that don't return early end with the first-backup
        /// balloon check.
        /// </summary>
        private void Instance_OnDeviceEvent(string deviceLetter, bool isInserted)
        {
            if (HostController.Instance.CurrentDevice == null || this.pnlDeviceViewer.Visible == true)
            {
                if (isInserted)
                {
                    // Insertions are ignored while the form is closing.
                    if (this.formIsClosing == false)
                    {
                        // The bubble is suppressed when the form is hidden in the tray.
                        this.HideBubbleForm = !this.Visible;

                        // The landing refresh is skipped while a password or unsupported-version
                        // prompt is pending. BeginInvoke needs the window handle to exist.
                        if (this.LockModePasswordfrm == null && this.unsupportedVersionFrm == null)
                        {
                            this.showNotificationOnDeviceInsert = true;
                            this.BeginInvoke(new SetLandingScenariosCallback(this.SetUILandingScenarios), new object[] { deviceLetter, false });
                        }
                    }
                }
                else
                {
                    // A removed drive the host doesn't know: the prompt is told, the host entry is
                    // removed, and the method returns before the balloon check.
                    if (HostController.Instance.GetDevice(deviceLetter) == null)
                    {
                        if (this.LockModePasswordfrm != null)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                                                                    {
                                                                        this.LockModePasswordfrm.DeviceRemoved();
                                                                    }));
                        }

                        HostController.Instance.RemoveDevice(deviceLetter);
                        return;
                    }
                    else
                    {
                        if (this.LockModePasswordfrm != null)
                        {
                            // The prompt belongs to this drive. Notifying the prompt and removing
                            // the device are both queued on the UI thread, in that order, and
                            // execution continues to the checks below.
                            if (((Settings)this.LockModePasswordfrm.DeviceSettings).GetSetting("device.driveletter").ToString().Equals(deviceLetter))
                            {
                                this.BeginInvoke(new MethodInvoker(() =>
                                                                    {
                                                                        this.LockModePasswordfrm.DeviceRemoved();
                                                                        HostController.Instance.RemoveDevice(deviceLetter);
                                                                    }));
                            }
                            else
                            {
                                // The prompt belongs to another drive: only the host entry is
                                // removed.
                                HostController.Instance.RemoveDevice(deviceLetter);
                                return;
                            }
                        }
                        else if (this.unsupportedVersionFrm != null)
                        {
                            // The host entry is removed at once. The popup and its FaddedForm in
                            // Tag are closed later, on the UI thread, and only if the popup is for
                            // this drive.
                            HostController.Instance.RemoveDevice(deviceLetter);
                            this.BeginInvoke(new MethodInvoker(() =>
                                                                {
                                                                    if (this.unsupportedVersionFrm.DriveLetter == deviceLetter)
                                                                    {
                                                                        if (this.unsupportedVersionFrm.Tag is FaddedForm)
                                                                        {
                                                                            ((FaddedForm)this.unsupportedVersionFrm.Tag).Close();
                                                                        }

                                                                        this.unsupportedVersionFrm.Close();
                                                                        this.unsupportedVersionFrm = null;
                                                                        this.SetUILandingScenarios(string.Empty, true);
                                                                    }
                                                                }));
                        }

                        // With the viewer showing, removal returns to the landing screen with
                        // false as the second argument, and the method returns.
                        if (this.pnlDeviceViewer.Visible)
                        {
                            HostController.Instance.RemoveDevice(deviceLetter);
                            this.BeginInvoke(new SetLandingScenariosCallback(this.SetUILandingScenarios), new object[] { string.Empty, false });
                            return;
                        }

                        if (backupInProgress)
                        {
                            // Queued: find the device, stop its backup, clear its queue, then
                            // remove it from the host.
                            this.BeginInvoke(new MethodInvoker(() =>
                                                                    {
                                                                        DeviceSettings device1 = HostController.Instance.GetDevice(deviceLetter);
                                                                        StopBackup(false, device1);
                                                                        BackupEngine.Instance.ClearBackupQueue(device1);
                                                                        HostController.Instance.RemoveDevice(deviceLetter);
                                                                    }));
                        }
                    }

                    // Off the UI thread, the full teardown is queued. On the UI thread, only the
                    // form is hidden and the device removed.
                    if (this.InvokeRequired)
                    {
                        if (!this.formIsClosing)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                                                                {
                                                                    if (this.frmDeviceFullNotification != null)
                                                                    {
                                                                        // The bubble's subscriptions to this form are
                                                                        // removed before it closes, so later moves or
                                                                        // resizes don't reach a closed form.
                                                                        this.Move -= new EventHandler(this.frmDeviceFullNotification.ParentMoved);
                                                                        this.FormClosing -= new FormClosingEventHandler(this.frmDeviceFullNotification.ParentFormClosing);
                                                                        this.Resize -= new EventHandler(this.frmDeviceFullNotification.ParentFormResize);
                                                                        this.VisibleChanged -= new EventHandler(this.frmDeviceFullNotification.VisibleChanged);
                                                                        this.frmDeviceFullNotification.OnControlClicked -= new BubbleForm.ControlClicked(this.frmDeviceFullNotification_OnControlClicked);
                                                                        this.frmDeviceFullNotification.Close();
                                                                        this.frmDeviceFullNotification = null;
                                                                    }

                                                                    if (this.frmFadded != null)
                                                                    {
                                                                        this.frmFadded.Close();
                                                                        this.frmFadded = null;
                                                                    }

                                                                    if (this.currentopenLightBox != null)
                                                                    {
                                                                        currentopenLightBox.Close();
                                                                    }

                                                                    this.Hide();
                                                                    this.notiIconTray.Icon = global::SelleTor.CloudCatcher.Properties.Resources.Tray_Icon_Default;

                                                                    if (this.LockModePasswordfrm != null)
                                                                    {
                                                                        this.LockModePasswordfrm.Hide();
                                                                        // Uses the prompt's own device when it has one,
                                                                        // otherwise the current device.
                                                                        DeviceSettings device1 = Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice;
                                                                        if (this.LockModePasswordfrm.DeviceSettings != null)
                                                                        {
                                                                            device1 = this.LockModePasswordfrm.DeviceSettings;
                                                                        }

                                                                        // The prompt is resolved with a false result when
                                                                        // its device is unknown or is the removed drive.
                                                                        if (device1 == null || ((Settings)device1).GetSetting("device.driveletter").ToString().Equals(deviceLetter))
                                                                        {
                                                                            this.frm_OnDone(false, this.LockModePasswordfrm, deviceLetter, this.Visible, false);
                                                                        }
                                                                    }

                                                                    if (this.unsupportedVersionFrm != null)
                                                                    {
                                                                        this.unsupportedVersionFrm.Close();
                                                                        this.unsupportedVersionFrm = null;
                                                                    }

                                                                    // Can run after an earlier queued or immediate
                                                                    // RemoveDevice for the same drive.
                                                                    HostController.Instance.RemoveDevice(deviceLetter);
                                                                }));
                        }
                    }
                    else
                    {
                        this.Hide();
                        HostController.Instance.RemoveDevice(deviceLetter);
                    }
                }
            }
            else if (Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice != null && !this.pnlDeviceViewer.Visible)
            {
                if (!isInserted)
                {
                    // During a backup, only removals of drives other than the current one are
                    // handled here. Removing the current drive queues nothing on this path.
                    if (this.backupInProgress)
                    {
                        if (deviceLetter != Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString())
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                                                                   {
                                                                        // Found when the lambda runs. Nothing happens if the
                                                                        // host no longer knows the drive.
                                                                        DeviceSettings device = Selletor.CloudBackup.Host.HostController.Instance.GetDevice(deviceLetter);
                                                                        if (device != null)
                                                                        {
                                                                            // On this path the queue is cleared before
                                                                            // StopBackup.
                                                                            BackupEngine.Instance.ClearBackupQueue(device);
                                                                            StopBackup(false, device);
                                                                            Selletor.CloudBackup.Host.HostController.Instance.RemoveDevice(deviceLetter);
                                                                        }
                                                                    }));
                        }
                    }
                    else
                    {
                        // The explored device pulled out brings back the landing screen.
                        bool explored = deviceLetter == Selletor.CloudBackup.Host.HostController.Instance.CurrentDevice.GetSetting("device.driveletter").ToString();
                        // explored is computed before removal, so the comparison uses the current
                        // device as it stood before the removal.
                        Selletor.CloudBackup.Host.HostController.Instance.RemoveDevice(deviceLetter);
                        if (explored)
                        {
                            // The landing screen is refreshed with true as the second argument.
                            this.BeginInvoke(new SetLandingScenariosCallback(this.SetUILandingScenarios), new object[] { string.Empty, true });
                        }
                    }
                }
                else if (isInserted)
                {
                    DeviceSettings device = Selletor.CloudBackup.Host.HostController.Instance.GetDevice(deviceLetter);
                    if (device != null)
                    {
                        // Find returns the first service whose "service.enabled" is "true",
                        // ignoring case, or null.
                        ServiceSettings serveice =
                            device.ServiceSettings.Find(
                                setting =>
                                ((Settings) setting).GetSetting("service.enabled").ToString().ToLower() == "true");
                        if (serveice != null)
                        {
                            // The tray Backup item is enabled on the UI thread when the inserted
                            // device has at least one enabled service.
                            this.BeginInvoke(new MethodInvoker(() =>
                                {
                                this.toolStripMenuItmBackup.Enabled = true;
                            }));
                        }
                    }
                }
            }
            else if (HostController.Instance.CurrentDevice != null)
            {
                HostController.Instance.RemoveDevice(deviceLetter);
            }

            // The first-backup check, run after every event that didn't return early. After a
            // synchronous removal, GetDevice may no longer find the drive, and then no balloon
            // shows.
            Settings settings = Selletor.CloudBackup.Host.HostController.Instance.AppSettings;
            if (!bool.Parse(settings.GetSetting("backup.maidenBackupTaken").ToString()))
            {
                DeviceSettings device = Selletor.CloudBackup.Host.HostController.Instance.GetDevice(deviceLetter);
                if (device != null)
                {
                    // Unlike the splash path, this counts the device's ServiceSettings directly.
                    // Here the flag is not saved.
                    if (((Settings)device).GetSetting("device.isConfigured").ToString().ToLower() == "false" || (device.ServiceSettings.Count == 0))
                    {
                        this.notiIconTray.BalloonTipClicked += new EventHandler(this.notiIconTray_MaidenBackup_BalloonTipClicked);
                        this.notiIconTray.ShowBalloonTip(30000, global::SelleTor.CloudCatcher.Properties.Resources.WakeupBalloonMaidenBackup_Title, global::SelleTor.CloudCatcher.Properties.Resources.WakeupBalloonMaidenBackup_Text, ToolTipIcon.Info);
                    }
                }
            }
        }
    }
}
