/*
 * Builds and maintains a WinForms side pane that lists backup services as ServiceControl entries,
 * with configured entries above a divider and unconfigured entries below it.
 * SetConfiguredServicesList reads the ordered service list from host settings and picks one of two
 * loaders. One loader lists every service as unconfigured. The other matches each id against the
 * current device's service settings, maps the stored backup state to a displayed status and
 * creates error bubbles. A click on any entry is forwarded through ControlClicked and clears the
 * clicked flag on every other entry, while a timer moves a notification bubble across the
 * unconfigured entries. Error bubbles and that timer wait until the main form reports its UI ready
 * or the splash screen closes, and every bubble is hooked to the parent form's move, close, resize
 * and visibility events until it is closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.Host;

namespace SelleTor.CloudCatcher
{
    /// <summary>
    /// ServicePane
    /// </summary>
    public class ServicePane : JALREMEXControlBase
    {
        /// <summary>
        /// Delay in milliseconds between bubble moves. The first tick after a start uses a 10 ms
        /// interval so the bubble appears almost at once, and each tick then resets the interval to
        /// this value.
        /// </summary>
        private const int iTimerDelay = 3000;
        /// <summary>
        /// Ordered service ids read from the "ServiceList" app setting; both loaders walk it in
        /// this order, so it fixes the vertical order of the entries.
        /// </summary>
        private List<string> lstService;
        /// <summary>
        /// One-based position of the unconfigured entry the notification bubble points to next; the
        /// tick reads index iControlCount - 1 and wraps the counter, and the list loader resets it
        /// to 1.
        /// </summary>
        private int iControlCount = 1;
        /// <summary>
        /// Screen top for the notification bubble, recomputed on every tick just before it is
        /// applied.
        /// </summary>
        private int iSerBubbleTopPosition;
        /// <summary>
        /// Single hover bubble reused for every configured entry; MouseHover fills and shows it and
        /// MouseLeave only hides it, so this class never closes it.
        /// </summary>
        private ServiceErrorBubbleForm sebForm = new ServiceErrorBubbleForm();
        /// <summary>
        /// Notification bubble that cycles over unconfigured entries. It is null until a load finds
        /// at least one unconfigured entry, and after CloseBubbleForm it stays set but disposed,
        /// which the tick handler detects.
        /// </summary>
        private ServiceNotificationBubbleForm serNotificationBubble;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timerServicePane;
        private System.Windows.Forms.Panel pnlTopScroll;
        private System.Windows.Forms.Panel pnlConfigured;
        private System.Windows.Forms.Panel pnlDivider;
        private System.Windows.Forms.Panel pnlUnConfigured;
        private System.Windows.Forms.Panel pnlBottomScroll;

        #region Events
        public delegate void ServiceControlClicked(ServiceControl sender, ControlButtonsClickEventHandler e);
        /// <summary>
        /// Backing delegate for ControlClicked; add and remove lock on the pane so concurrent
        /// subscriptions do not lose handlers, while serControl_Clicked reads it without the lock.
        /// </summary>
        private ServiceControlClicked serControlClicked;
        public event ServiceControlClicked ControlClicked
        {
            add { lock (this) { serControlClicked += value; } }
            remove { lock (this) { serControlClicked -= value; } }
        }
        #endregion Events

        /// <summary>
        /// Error bubbles created by DisplayErrorBubbleForm; each stays hooked to the parent form
        /// until CloseErrorBubbleForm unhooks, closes and removes it, which both loaders call
        /// before rebuilding.
        /// </summary>
        private List<ServiceErrorBubbleForm> ServErrBubbleForms = new List<ServiceErrorBubbleForm>();

        /// <summary>
        /// Constructor
        /// </summary>
        public ServicePane()
        {
            InitializeComponent();
            // The subscription lets ServicePane_OnSplashClosing show bubbles held back while the
            // splash screen was up; that handler removes itself after one run.
            Splasher.Instance().OnSplashClosing += new SplashClose(ServicePane_OnSplashClosing);
        }

        /// <summary>
        /// Sets the configured services.
        /// </summary>
        /// <param name="serviceIdToSelect">The service id to select.</param>
        public void SetConfiguredServicesList(string serviceIdToSelect, bool Initialized)
        {
            // Initialized passes straight through and decides whether failing configured services
            // may raise error bubbles.
            SetServiceDetails(serviceIdToSelect, Initialized);
        }

        public void SetServiceBackupStatus(ServiceSettings serviceSetting,
            BackupStatus backupStatus,
            string backupStateMessage)
        {
            // Controls.Find searches all nested children by Name, so only entries named after
            // their service id can match; with no match it returns an empty array, not null.
            Control[] c = Controls.Find(serviceSetting.GetSetting("service.serviceId").ToString(), true);
            if (c != null && c.Length > 0)
            {
                ServiceControl serCtrl = (ServiceControl)c[0];
                serCtrl.SetBackupStatus(backupStatus, backupStateMessage);
                // Replacing the settings object keeps the entry's stored state in line with the
                // status just shown, for later hover and click handling.
                serCtrl.ServiceObject = serviceSetting;
                if (serCtrl.ClickedStatus)
                {
                    // If this entry is the selected one, its click handling is run again so the
                    // selection reflects the updated settings.
                    serCtrl.Control_Clicked();
                }
            }
        }

        public void ActivateTimer(bool IsActivate)
        {
            // Without a notification bubble there is nothing to cycle, so the timer is left as it
            // is; re-enabling keeps whatever interval the timer last had.
            if (serNotificationBubble != null)
            {
                this.timerServicePane.Enabled = IsActivate;
            }
        }

        /// <summary>
        /// Close service notification bubble form.
        /// </summary>
        public void CloseBubbleForm()
        {
            if (serNotificationBubble != null)
            {
                // The foreach cast assumes every child of pnlUnConfigured is a ServiceControl,
                // which holds for the entries this class adds; borders are cleared because the
                // tick leaves one entry highlighted.
                foreach (ServiceControl serviceControlObj in pnlUnConfigured.Controls)
                {
                    serviceControlObj.ShowAddIconBorder(false);
                }

                this.timerServicePane.Stop();
                // The -= calls pass new delegate instances; .NET delegate equality compares target
                // and method, so these remove the handlers added in LoadServiceControls.
                this.ParentForm.Move -= new System.EventHandler(serNotificationBubble.ParentMoved);
                this.ParentForm.FormClosing -= new FormClosingEventHandler(serNotificationBubble.ParentFormClosing);
                this.ParentForm.Resize -= new EventHandler(serNotificationBubble.ParentFormMinimizing);
                this.ParentForm.VisibleChanged -= new EventHandler(serNotificationBubble.ParentFormHiding);
                // The field is not set to null, so a later ActivateTimer can still enable the
                // timer, whose tick then sees the disposed form and stops.
                serNotificationBubble.Close();
                serNotificationBubble.Dispose();
            }
        }

        /// <summary>
        /// Selects the service control.
        /// </summary>
        /// <param name="control">The control.</param>
        public void SelectServiceControl(ServiceControl control)
        {
            control.SelectControl();
        }

        /// <summary>
        /// Enables the UN configured panel.
        /// </summary>
        /// <param name="isEnabled">is enabled.</param>
        public void EnableUnConfiguredPanel(bool isEnabled)
        {
            // Only unconfigured entries are touched; configured entries keep their status icons.
            foreach (ServiceControl serviceControlObj in pnlUnConfigured.Controls)
            {
                serviceControlObj.EnableStatusIcon(isEnabled);
            }
        }

        public void CloseErrorBubbleForm()
        {
            // Walks backwards so RemoveAt does not shift entries not yet visited; a null slot is
            // removed without being closed or unhooked.
            for (int i = ServErrBubbleForms.Count; i > 0; i--)
            {
                if (ServErrBubbleForms[i - 1] != null)
                {
                    // Unhooks the same four parent form events DisplayErrorBubbleForm hooked,
                    // before closing, so the closed bubble stops following the parent form.
                    this.ParentForm.Move -= new System.EventHandler(ServErrBubbleForms[i - 1].ParentMoved);
                    this.ParentForm.FormClosing -= new FormClosingEventHandler(ServErrBubbleForms[i - 1].ParentFormClosing);
                    this.ParentForm.Resize -= new EventHandler(ServErrBubbleForms[i - 1].ParentFormMinimizing);
                    this.ParentForm.VisibleChanged -= new EventHandler(ServErrBubbleForms[i - 1].ParentFormHiding);
                    ServErrBubbleForms[i - 1].Close();
                }
                ServErrBubbleForms.RemoveAt(i - 1);
            }
        }

        #region Private Methods

        private void ServicePane_OnSplashClosing()
        {
            // The cast assumes the pane sits on a JALREMEXMainForm; when HideBubbleForm is set
            // nothing is shown, but the handler is still removed below.
            if (!((JALREMEXMainForm)this.ParentForm).HideBubbleForm)
            {
                // These bubbles were created while UIReady was false, so DisplayErrorBubbleForm
                // did not show them.
                foreach (ServiceErrorBubbleForm serEB in ServErrBubbleForms)
                {
                    serEB.Visible = true;
                    serEB.BringToFront();
                    serEB.Show();
                }
                // Cycling starts only if a bubble exists and the timer is not already running; the
                // 10 ms interval makes the first tick nearly immediate, after which the tick
                // switches to iTimerDelay.
                if (serNotificationBubble != null && !timerServicePane.Enabled)
                {
                    timerServicePane.Enabled = true;
                    timerServicePane.Interval = 10;
                    timerServicePane.Start();
                }
            }
            // Removing itself means the splash close is handled only once per pane.
            Splasher.Instance().OnSplashClosing -= new SplashClose(ServicePane_OnSplashClosing);
        }

        /// <summary>
        /// Sets the service details.
        /// </summary>
        /// <param name="serviceIdToSelect">The service id to select.</param>
        private void SetServiceDetails(string serviceIdToSelect, bool Initialized)
        {
            try
            {
                // The cast requires the "ServiceList" setting to hold a List<string>; any other
                // type throws and is logged by the catch below, leaving the panels as they were.
                lstService = (List<string>)HostController.Instance.AppSettings.GetSetting("ServiceList");

                // A device with any service settings gets the split configured and unconfigured
                // view; a device with none lists every service as unconfigured. The overload is
                // chosen by the argument type.
                if (HostController.Instance.CurrentDevice.ServiceSettings.Count > 0)
                {
                    LoadServiceControls(serviceIdToSelect, Initialized);
                }
                else
                {
                    LoadServiceControls(lstService, Initialized);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so callers get no sign that loading failed.
                JALREMEXException nimbleEx = new JALREMEXException("Exception inside SetServiceDetails method.", ex);
                ExceptionManager manager = new ExceptionManager();
                manager.LogException(nimbleEx);
            }
        }

        /// <summary>
        /// Loads the service controls.
        /// </summary>
        /// <param name="lstServices">The lst services.</param>
        private void LoadServiceControls(List<string> lstServices, bool isInitialized)
        {
            // Lists every service as unconfigured; the loop walks the lstService field that
            // SetServiceDetails has just filled.
            int iConfiguredTop = 0;
            string strServiceName = string.Empty;
            // Restarts the notification cycle at the first entry because the panel is about to be
            // refilled.
            iControlCount = 1;
            // With the designer sizes the unconfigured panel sits right under the top strip, at 0
            // + 22 = 22.
            pnlUnConfigured.Top = pnlTopScroll.Top + pnlTopScroll.Height;
            pnlConfigured.Visible = true;
            pnlUnConfigured.Visible = true;
            pnlConfigured.Controls.Clear();
            pnlUnConfigured.Controls.Clear();
            // Old error bubbles point at entries that the Clear calls just removed, so they are
            // closed before rebuilding.
            CloseErrorBubbleForm();
            try
            {
                foreach (string strServiceId in lstService)
                {
                    try
                    {
                        strServiceName = PluginRepository.Instance.GetServiceNameById(strServiceId);
                        ServiceControl servCtrl = new ServiceControl();
                        servCtrl.ControlButtons_Click += new ControlButtonsClickHandler(serControl_Clicked);
                        servCtrl.Tag = strServiceId;
                        servCtrl.ServiceName = strServiceName;
                        servCtrl.DisplayName = string.Format(Properties.Resources.AddServiceBackup_Text, strServiceName);
                        // The icon resource key is the service name with spaces removed plus
                        // "_Icon_Normal"; when the key is absent GetObject returns null, and
                        // casting null to Image succeeds.
                        servCtrl.NormalServiceIcon = (Image)Properties.Resources.ResourceManager.GetObject(strServiceName.Replace(" ", "") + "_Icon_Normal");
                        servCtrl.ServiceId = strServiceId;

                        // The settings hold only the name and id, because an unconfigured service
                        // has no device settings yet.
                        ServiceSettings serviceObj = new ServiceSettings();
                        serviceObj.SetSetting("service.name", servCtrl.ServiceName);
                        serviceObj.SetSetting("service.serviceId", strServiceId);
                        servCtrl.ServiceObject = serviceObj;

                        servCtrl.SetState(false);
                        pnlUnConfigured.Controls.Add(servCtrl);
                        servCtrl.Visible = true;
                        servCtrl.Top = iConfiguredTop;
                        // Stacks entries with a 3 pixel gap; with entries 40 high the tops are 0,
                        // 43 and 86.
                        iConfiguredTop = iConfiguredTop + servCtrl.Height + 3;
                    }
                    catch (Exception ex)
                    {
                        // A failing service is logged by stack trace only and skipped; the loop
                        // goes on with the next id.
                        Logger.LogMessage(ex.StackTrace);
                    }

                }
                pnlDivider.Visible = false;
                if (pnlUnConfigured.Controls.Count > 0)
                {
                    // Add the notification bubble for service pane to the main form
                    serNotificationBubble = new ServiceNotificationBubbleForm();
                    // These handlers let the bubble follow the main form as it moves, closes,
                    // minimises or hides; CloseBubbleForm removes the same four.
                    this.ParentForm.Move += new EventHandler(serNotificationBubble.ParentMoved);
                    this.ParentForm.FormClosing += new FormClosingEventHandler(serNotificationBubble.ParentFormClosing);
                    this.ParentForm.Resize += new EventHandler(serNotificationBubble.ParentFormMinimizing);
                    this.ParentForm.VisibleChanged += new EventHandler(serNotificationBubble.ParentFormHiding);

                    // Before the UI is ready the timer stays off, and ServicePane_OnSplashClosing
                    // starts it later.
                    if (((JALREMEXMainForm)this.ParentForm).UIReady)
                    {
                        this.timerServicePane.Enabled = true;
                        this.timerServicePane.Interval = 10;
                        this.timerServicePane.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                JALREMEXException nimbleEx = new JALREMEXException("Exception inside LoadServiceControls method." + strServiceName, ex);
                ExceptionManager manager = new ExceptionManager();
                manager.LogException(nimbleEx);
            }
        }

        /// <summary>
        /// Splits services into configured entries, which match a device setting by
        /// "service.serviceId", and unconfigured ones, then selects an entry. The two groups keep
        /// separate running tops, each stepping by entry height plus 3.
        /// </summary>
        private void LoadServiceControls(string serviceIdToSelect, bool isInitialized)
        {
            int iConfiguredTop = 0;
            int iUnConfiguredTop = 0;
            string strServiceName = string.Empty;
            pnlDivider.Visible = false;
            // The divider and unconfigured panel stay hidden unless the loop adds at least one
            // unconfigured entry; the height is zeroed so an empty panel takes no space.
            pnlUnConfigured.Visible = false;
            // With the designer sizes the configured panel starts at 0 + 22 + 3 = 25.
            pnlConfigured.Top = pnlTopScroll.Top + pnlTopScroll.Height + 3;
            pnlConfigured.Controls.Clear();
            pnlUnConfigured.Controls.Clear();
            pnlUnConfigured.Height = 0;
            ServiceControl selectedServControl = null;
            CloseErrorBubbleForm();
            try
            {
                foreach (string strServiceId in lstService)
                {
                    try
                    {
                        // Find returns the first device setting whose id string equals this id, or
                        // null, which sends the id to the unconfigured branch.
                        ServiceSettings serviceObj = HostController.Instance.CurrentDevice.ServiceSettings.Find
                            (setting => setting.GetSetting("service.serviceId").ToString() == strServiceId);

                        // The resource key is "PluginName_" plus the id with hyphens removed; this
                        // localized name, not the stored one, builds the folder name and icon keys
                        // below.
                        strServiceName = Properties.Resources.ResourceManager.GetString("PluginName_" + strServiceId.Replace("-", ""));

                        ServiceControl servCtrl = new ServiceControl();
                        if (serviceObj != null)
                        {
                            // Naming the entry after its id lets SetServiceBackupStatus find it
                            // with Controls.Find.
                            servCtrl.Name = strServiceId;
                            servCtrl.Tag = strServiceId;
                            servCtrl.ServiceObject = serviceObj;
                            servCtrl.ServiceName = serviceObj.GetSetting("service.name").ToString();
                            servCtrl.DisplayName = Properties.Resources.ResourceManager.GetString(strServiceName.Replace(" ", "") + "_FolderName");
                            servCtrl.HoverServiceIcon = (Image)Properties.Resources.ResourceManager.GetObject(strServiceName.Replace(" ", "") + "_Icon_MouseHover");
                            servCtrl.NormalServiceIcon = (Image)Properties.Resources.ResourceManager.GetObject(strServiceName.Replace(" ", "") + "_Icon_Normal");
                            servCtrl.ServiceId = strServiceId;
                            servCtrl.SetState(true);
                            servCtrl.ControlButtons_Click += new ControlButtonsClickHandler(serControl_Clicked);
                            servCtrl.MouseHover += new MouseHoverEventHandler(servControl_MouseHover);
                            servCtrl.MouseLeave += new MouseLeaveEventHandler(servControl_MouseLeave);

                            pnlConfigured.Controls.Add(servCtrl);
                            servCtrl.Top = iConfiguredTop;


                            // A disabled service shows STOPPED whatever its stored backup state
                            // is.
                            if (serviceObj.GetSetting("service.enabled").ToString() == "false")
                            {
                                servCtrl.SetBackupStatus(BackupStatus.STOPPED, string.Empty);
                            }
                            else
                            {
                                // Matching is on exact strings in several spellings; a state not
                                // listed sets no status, leaving the entry as SetState(true) left
                                // it.
                                switch(serviceObj.GetSetting("service.backupState").ToString())
                                {
                                    case "NOT_YET_BACKEDUP":
                                        servCtrl.SetBackupStatus(BackupStatus.YET_TO_SYNC, string.Empty);
                                        break;
                                    case "WAITING":
                                    case "Paused":
                                    case "Waiting":
                                        // A waiting service shows the device's stored error only
                                        // when the whole device is Waiting. Otherwise it
                                        // is reported as error 153.
                                        if (HostController.Instance.CurrentDevice.GetSetting("device.backupStatus") != null
                                            && HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString().Equals(BackupStatus.Waiting.ToString()))
                                        {
                                            string stoppedError = serviceObj.GetSetting("service.backupError").ToString();
                                            servCtrl.SetBackupStatus(BackupStatus.BACKUP_STOPPED, stoppedError);
                                        }
                                        else
                                        {
                                            // Upon power-up this service is Waiting and the
                                            // device is not Waiting
                                            servCtrl.SetBackupStatus(BackupStatus.ERROR,
                                                                 Common.GetErrorMessage("153",
                                                                 Properties.Resources.ResourceManager.GetString("PluginName_" + servCtrl.ServiceId.Replace("-", ""))));
                                            // Error bubbles are raised only when the caller marked
                                            // the load as initialized and the service is enabled;
                                            // the failure and started branches apply the same
                                            // test.
                                            if (isInitialized && serviceObj.GetSetting("service.enabled").ToString() == "true")
                                            {
                                                DisplayErrorBubbleForm(servCtrl);
                                            }
                                        }
                                        break;
                                    case "SUCCESS":
                                    case "Success":
                                        servCtrl.SetBackupStatus(BackupStatus.SYNCED_SUCCESSFULLY, string.Empty);
                                        break;
                                    case "FAILURE":
                                    case "Error":
                                        string backupError = serviceObj.GetSetting("service.backupError").ToString();
                                        
                                        if (backupError != string.Empty)
                                        {
                                            // The stored error is split by position: characters 0
                                            // to 2 are the code, character 3 is skipped, and the
                                            // rest names the plugin. For a 10 character value the
                                            // code gets indexes 0 to 2 and the plugin part gets
                                            // the 6 characters from index 4. A value shorter than
                                            // 4 characters throws here and is logged by the
                                            // per-service catch.
                                            string errorCode = backupError.Substring(0, 3);
                                            string pluginConstantName = backupError.Substring(4, backupError.Length - 4);
                                            servCtrl.SetBackupStatus(BackupStatus.ERROR, Common.GetErrorMessage(errorCode,
                                                    Properties.Resources.ResourceManager.GetString("PluginName_" + pluginConstantName.Replace("-", ""))));
                                            
                                            if (isInitialized && serviceObj.GetSetting("service.enabled").ToString() == "true")
                                            {
                                                DisplayErrorBubbleForm(servCtrl);
                                            }
                                        }
                                        else
                                        {
                                            // An empty stored error falls back to code 153 with
                                            // the stored service name, and no bubble is raised in
                                            // this case.
                                            servCtrl.SetBackupStatus(BackupStatus.ERROR, Common.GetErrorMessage("153", serviceObj.GetSetting("service.name").ToString()));
                                        }
                                        break;
                                    case "ONGOING":
                                    case "Started":
                                        // ONGOING counts as in progress only while the device
                                        // itself reports InProgress. Otherwise it is shown as
                                        // error 153.
                                        if (HostController.Instance.CurrentDevice.GetSetting("device.backupStatus") != null
                                            && HostController.Instance.CurrentDevice.GetSetting("device.backupStatus").ToString().Equals(BackupStatus.InProgress.ToString()))
                                        {
                                            servCtrl.SetBackupStatus(BackupStatus.INPROGRESS, string.Empty);
                                        }
                                        else
                                        {
                                            // Upon power-up this service is Started and the
                                            // device is not InProgress
                                            servCtrl.SetBackupStatus(BackupStatus.ERROR,
                                                                 Common.GetErrorMessage("153",
                                                                 Properties.Resources.ResourceManager.GetString("PluginName_" + servCtrl.ServiceId.Replace("-", ""))));
                                            if (isInitialized && serviceObj.GetSetting("service.enabled").ToString() == "true")
                                            {
                                                DisplayErrorBubbleForm(servCtrl);
                                            }
                                        }
                                        break;
                                }
                            }

                            // Only configured entries that reach this point move the configured
                            // top down.
                            servCtrl.Visible = true;
                            iConfiguredTop = iConfiguredTop + servCtrl.Height + 3;

                            // The requested id must be non-empty and equal to this entry's id; if
                            // the id appeared twice in the list, the later entry would overwrite
                            // the earlier one here.
                            if (serviceIdToSelect != null
                                && serviceIdToSelect != string.Empty
                                && strServiceId == serviceIdToSelect)
                            {
                                selectedServControl = servCtrl;
                            }
                        }
                        else
                        {
                            // Unlike the configured branch, only the click event is hooked, so
                            // unconfigured entries never show the hover bubble.
                            servCtrl.ControlButtons_Click += new ControlButtonsClickHandler(serControl_Clicked);
                            servCtrl.Name = strServiceId;
                            servCtrl.Tag = strServiceId;
                            servCtrl.ServiceName = PluginRepository.Instance.GetServiceNameById(strServiceId);
                            // DisplayName uses the localized resource name, while ServiceName
                            // comes from PluginRepository.
                            servCtrl.DisplayName = string.Format(Properties.Resources.AddServiceBackup_Text, strServiceName);
                            servCtrl.NormalServiceIcon = (Image)Properties.Resources.ResourceManager.GetObject(strServiceName.Replace(" ", "") + "_Icon_Normal");

                            ServiceSettings newServiceObj = new ServiceSettings();
                            newServiceObj.SetSetting("service.name", servCtrl.ServiceName);
                            newServiceObj.SetSetting("service.serviceId", strServiceId);
                            servCtrl.ServiceObject = newServiceObj;

                            servCtrl.ServiceId = strServiceId;
                            pnlUnConfigured.Controls.Add(servCtrl);

                            servCtrl.SetState(false);
                            servCtrl.Visible = true;
                            servCtrl.Top = iUnConfiguredTop;
                            iUnConfiguredTop = iUnConfiguredTop + servCtrl.Height + 3;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The failure is logged with the id and the loop continues, so one bad
                        // service does not stop the rest.
                        JALREMEXException nimbleEx = new JALREMEXException(string.Format("Exception while loading {0} service.", strServiceId) + strServiceName, ex);
                        ExceptionManager manager = new ExceptionManager();
                        manager.LogException(nimbleEx);
                    }
                }

                if (pnlUnConfigured.Controls.Count > 0)
                {
                    // The divider goes directly under the last configured control. For example,
                    // with two controls 40 pixels high, iConfiguredTop is 86. pnlConfigured.Top is 0
                    // + 22 + 3 = 25, so the divider sits at 111, and because the divider is 5
                    // high, pnlUnConfigured starts at 117.
                    pnlDivider.Top = iConfiguredTop + pnlConfigured.Top;
                    pnlUnConfigured.Top = pnlDivider.Top + pnlDivider.Height + 1;
                    pnlDivider.Visible = true;
                    pnlUnConfigured.Visible = true;
                }
                // When no entry was requested, or the requested id is not a configured entry, the
                // first configured entry is selected; with no configured entries nothing is
                // selected.
                if (selectedServControl == null)
                {
                    if (pnlConfigured.Controls.Count > 0)
                    {
                        ((ServiceControl)pnlConfigured.Controls[0]).Control_Clicked();
                    }
                }
                else
                {
                    selectedServControl.Control_Clicked();
                }
            }
            catch (Exception ex)
            {
                JALREMEXException nimbleEx = new JALREMEXException("Exception inside LoadServiceControls method." + strServiceName, ex);
                ExceptionManager manager = new ExceptionManager();
                manager.LogException(nimbleEx);
            }
        }

        /// <summary>
        /// Creates a bubble for a failing configured entry, showing its StatusInfo with an icon and
        /// a close button. It is shown at once only when the main form is UI-ready and bubbles are
        /// not hidden; otherwise it waits in ServErrBubbleForms for ServicePane_OnSplashClosing.
        /// </summary>
        private void DisplayErrorBubbleForm(ServiceControl servCtrl)
        {
            ServiceErrorBubbleForm serErrorBubbleForm = new ServiceErrorBubbleForm();
            serErrorBubbleForm.AttachedControl = servCtrl;
            serErrorBubbleForm.Owner = this.ParentForm;
            serErrorBubbleForm.DisplayMessageIcon(true);
            serErrorBubbleForm.DisplayCloseButton(true);
            serErrorBubbleForm.SetErrorMessage(servCtrl.StatusInfo);
            #region New
            if (((JALREMEXMainForm)this.ParentForm).UIReady)
            {
                if (!((JALREMEXMainForm)this.ParentForm).HideBubbleForm)
                {
                    serErrorBubbleForm.Visible = true;
                    serErrorBubbleForm.BringToFront();
                    serErrorBubbleForm.Show();
                }
            }
            #endregion
            // These four handlers keep the bubble with the main form until CloseErrorBubbleForm
            // removes them.
            this.ParentForm.Move += new System.EventHandler(serErrorBubbleForm.ParentMoved);
            this.ParentForm.FormClosing += new FormClosingEventHandler(serErrorBubbleForm.ParentFormClosing);
            this.ParentForm.Resize += new EventHandler(serErrorBubbleForm.ParentFormMinimizing);
            this.ParentForm.VisibleChanged += new EventHandler(serErrorBubbleForm.ParentFormHiding);
            // The bubble sits right of the entry: x is form left plus entry width plus 35, y is
            // form top plus strip top and height plus entry top plus 323. For a form at (100, 50),
            // a 230 wide entry at top 43 and the designer strip at 0 with height 22, it lands at
            // (365, 438). The entry top is relative to its panel.
            serErrorBubbleForm.Location = new Point(this.ParentForm.Left + servCtrl.Width + 35, this.ParentForm.Top + pnlTopScroll.Top + pnlTopScroll.Height + servCtrl.Top + 323);
            this.ServErrBubbleForms.Add(serErrorBubbleForm);
        }
        private void servControl_MouseLeave(object sender, EventArgs e)
        {
            // Hiding rather than closing keeps the shared form for the next hover.
            if (sebForm != null)
            {
                sebForm.Visible = false;
            }
        }

        /// <summary>
        /// Service Control Mouse Over
        /// </summary>
        private void servControl_MouseHover(object sender, EventArgs e)
        {
            // MouseHover is hooked only on configured entries, so the sender is always a
            // ServiceControl.
            ServiceControl serCtrl = (ServiceControl)sender;
            // Entries with no status text show no hover bubble.
            if (serCtrl.StatusInfo != null && serCtrl.StatusInfo != "")
            {
                ServiceSettings serviceObj = serCtrl.ServiceObject;
                // The message icon appears when the stored state equals either the ERROR or the
                // Error enum name, and the next check turns it off for a disabled service.
                if (serviceObj.GetSetting("service.backupState").ToString()
                    == BackupStatus.ERROR.ToString() || serviceObj.GetSetting("service.backupState").ToString() == BackupStatus.Error.ToString())
                {
                    sebForm.DisplayMessageIcon(true);
                }
                else
                {
                    sebForm.DisplayMessageIcon(false);
                }

                if (serviceObj.GetSetting("service.enabled").ToString() == "false")
                {
                    sebForm.DisplayMessageIcon(false);
                }

                sebForm.DisplayCloseButton(false);
                sebForm.SetErrorMessage(serCtrl.StatusInfo);
                // Uses the same placement as DisplayErrorBubbleForm, so a hover bubble and an
                // error bubble for one entry land on the same spot.
                sebForm.Location = new Point(this.ParentForm.Left + serCtrl.Width + 35, this.ParentForm.Top + pnlTopScroll.Top + pnlTopScroll.Height + serCtrl.Top + 323);
                sebForm.Owner = this.ParentForm;
                sebForm.Visible = true;
                sebForm.BringToFront();
                sebForm.Show();
            }
        }

        /// <summary>
        /// Service Control Clicked
        /// </summary>
        private void serControl_Clicked(object sender, ControlButtonsClickEventHandler e)
        {
            ServiceControl serCtrl = (ServiceControl)sender;
            // Subscribers hear about the click before the other entries are reset.
            if (serControlClicked != null)
            {
                serControlClicked.Invoke(serCtrl, e);
            }

            foreach (ServiceControl configCtrl in pnlConfigured.Controls)
            {
                // Tag is typed object, so != compares references; each entry's Tag is the id
                // string from lstService, so the clicked entry is skipped and the others are
                // reset.
                if (configCtrl.Tag != serCtrl.Tag)
                {
                    ServiceControl controlObj = configCtrl as ServiceControl;
                    controlObj.ClickedStatus = false;
                    // Re-applying the entry's own state refreshes it after its clicked flag is
                    // cleared.
                    controlObj.SetState(controlObj.GetState());
                }
            }
            foreach (ServiceControl unConfigCtrl in pnlUnConfigured.Controls)
            {
                if (unConfigCtrl.Tag != serCtrl.Tag)
                {
                    ServiceControl controlObj = unConfigCtrl as ServiceControl;
                    controlObj.ClickedStatus = false;
                    controlObj.SetState(controlObj.GetState());
                }
            }
        }

        /// <summary>
        /// Service Pane timer tick.
        /// To display the Service notification bubbles, one after other at the service pane.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void timerServicePane_Tick(object sender, EventArgs e)
        {
            try
            {
                // After CloseBubbleForm the bubble is disposed but still referenced, so the timer
                // stops itself here.
                if (serNotificationBubble.IsDisposed)
                {
                    this.timerServicePane.Stop();
                    return;
                }

                // Top is form top plus pane top plus strip top and height plus the entry's top
                // within its panel plus 205. For a form top of 100, a pane top of 0, the strip at
                // 0 with height 22 and an entry at 43, the bubble top is 370.
                iSerBubbleTopPosition = this.ParentForm.Top + this.Top + pnlTopScroll.Top + pnlTopScroll.Height +
                                    pnlUnConfigured.Controls[iControlCount - 1].Top + 205;
                // After the first quick tick, later ticks arrive every 3 seconds.
                this.timerServicePane.Interval = iTimerDelay;
                // With the designer pane width of 240, the bubble sits 260 pixels right of the
                // form's left edge.
                serNotificationBubble.Left = this.ParentForm.Left + this.Width + 20;
                serNotificationBubble.Top = iSerBubbleTopPosition;
                serNotificationBubble.SetCurrentService((ServiceControl)pnlUnConfigured.Controls[iControlCount - 1]);

                // Clears the border of the entry pointed at before; at position 1 that is the last
                // entry because the cycle wraps. With three entries, ticks point at indexes 0, 1,
                // 2, 0, and each tick at index 0 clears index 2.
                if (iControlCount == 1)
                {
                    ((ServiceControl)pnlUnConfigured.Controls[pnlUnConfigured.Controls.Count - 1]).ShowAddIconBorder(false);
                }
                else
                {
                    ((ServiceControl)pnlUnConfigured.Controls[iControlCount - 2]).ShowAddIconBorder(false);
                }
                ((ServiceControl)pnlUnConfigured.Controls[iControlCount - 1]).ShowAddIconBorder(true);

                serNotificationBubble.Owner = this.ParentForm;
                // The bubble follows the main form's visibility, so it stays hidden while the form
                // is hidden.
                serNotificationBubble.Visible = this.ParentForm.Visible;

                // The counter wraps back to 1 after it reaches pnlUnConfigured.Controls.Count.
                if (iControlCount >= pnlUnConfigured.Controls.Count)
                {
                    iControlCount = 1;
                }
                else
                {
                    iControlCount++;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the timer is left running.
                JALREMEXException nimbleEx = new JALREMEXException("Exception inside timerServicePane_Tick event.", ex);
                ExceptionManager manager = new ExceptionManager();
                manager.LogException(nimbleEx);
            }
        }
        #endregion Private Methods
        #region Designer

        /// <summary>
        /// Disposing the container also disposes the timer, which was created with it; the bubble
        /// forms are not part of the container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The values used in the position arithmetic come from here: the top strip at y 0 with
        /// height 22, a divider 5 high, panels 230 wide and a pane of 240 by 462. Both list panels
        /// AutoSize, so their height follows the entries added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerServicePane = new System.Windows.Forms.Timer(this.components);
            this.pnlTopScroll = new System.Windows.Forms.Panel();
            this.pnlConfigured = new System.Windows.Forms.Panel();
            this.pnlDivider = new System.Windows.Forms.Panel();
            this.pnlUnConfigured = new System.Windows.Forms.Panel();
            this.pnlBottomScroll = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // timerServicePane
            // 
            this.timerServicePane.Tick += new System.EventHandler(this.timerServicePane_Tick);
            // 
            // pnlTopScroll
            // 
            this.pnlTopScroll.BackColor = System.Drawing.Color.Transparent;
            this.pnlTopScroll.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.ServiePane_ScrollUpEmpty;
            this.pnlTopScroll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlTopScroll.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.pnlTopScroll.Location = new System.Drawing.Point(2, 0);
            this.pnlTopScroll.Name = "pnlTopScroll";
            this.pnlTopScroll.Size = new System.Drawing.Size(230, 22);
            this.pnlTopScroll.TabIndex = 0;
            // 
            // pnlConfigured
            // 
            this.pnlConfigured.AutoSize = true;
            this.pnlConfigured.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlConfigured.Location = new System.Drawing.Point(2, 17);
            this.pnlConfigured.Name = "pnlConfigured";
            this.pnlConfigured.Size = new System.Drawing.Size(230, 0);
            this.pnlConfigured.TabIndex = 1;
            // 
            // pnlDivider
            // 
            this.pnlDivider.BackColor = System.Drawing.Color.Transparent;
            this.pnlDivider.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.ServicePane_TabsDivider;
            this.pnlDivider.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlDivider.Location = new System.Drawing.Point(2, 0);
            this.pnlDivider.Name = "pnlDivider";
            this.pnlDivider.Size = new System.Drawing.Size(230, 5);
            this.pnlDivider.TabIndex = 2;
            // 
            // pnlUnConfigured
            // 
            this.pnlUnConfigured.AutoSize = true;
            this.pnlUnConfigured.BackColor = System.Drawing.Color.Transparent;
            this.pnlUnConfigured.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlUnConfigured.Location = new System.Drawing.Point(2, 22);
            this.pnlUnConfigured.Name = "pnlUnConfigured";
            this.pnlUnConfigured.Size = new System.Drawing.Size(230, 0);
            this.pnlUnConfigured.TabIndex = 3;
            // 
            // pnlBottomScroll
            // 
            this.pnlBottomScroll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlBottomScroll.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottomScroll.BackgroundImage = global::SelleTor.CloudCatcher.Properties.Resources.ServiePane_ScrollDownEmpty;
            this.pnlBottomScroll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlBottomScroll.Location = new System.Drawing.Point(2, 439);
            this.pnlBottomScroll.Name = "pnlBottomScroll";
            this.pnlBottomScroll.Size = new System.Drawing.Size(230, 22);
            this.pnlBottomScroll.TabIndex = 4;
            // 
            // ServicePane
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.pnlBottomScroll);
            this.Controls.Add(this.pnlUnConfigured);
            this.Controls.Add(this.pnlDivider);
            this.Controls.Add(this.pnlConfigured);
            this.Controls.Add(this.pnlTopScroll);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ServicePane";
            this.Size = new System.Drawing.Size(240, 462);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Designer

    }
}
