/*
 * Runs each plug-in settings page end to end and checks what reaches the device. The fixture
 * copies the sample accounts to a temporary folder and starts the Python sign-in script on a free
 * port. It then builds a separate AppDomain and calls Start there once, so every scenario shares
 * one device folder and one set of host singletons. Each test passes only a scenario name and
 * string arguments across the domain boundary. The scenario shows a PageHost on a fresh STA thread
 * and drives the page through its private fields and protected click methods. It then checks the
 * host's recorded actions and what DeviceManager reads back from the device.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.Common.Interfaces;
using Selletor.CloudBackup.DeviceInterface;
using Selletor.CloudBackup.Host;
using Selletor.CloudBackup.Host.Common;
using Xunit;
using ConfigurationManager = Selletor.CloudBackup.Host.ConfigurationManager;

namespace CloudCatcher.Tests
{
    /// <summary>
    /// A copy of the sample accounts (plus a Gmail account with IMAP off), the sign-in stand-in
    /// (stubs/signin) on a free port, a stand-in device folder, and an AppDomain of its own in
    /// which the host's singletons load the real plug-ins and settings pages from build/Plugins.
    /// </summary>
    public class SettingsPagesFixture : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each fixture gets its own folder.
        /// Copy fills it and Dispose deletes it with everything inside.
        /// </summary>
        public readonly string Accounts = Path.Combine(Path.GetTempPath(), "scc-pages-accounts-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Only the path is made here. Start hands it to the host as the device's drive letter.
        /// </summary>
        public readonly string Drive = Path.Combine(Path.GetTempPath(), "scc-pages-device-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Base URL with a trailing slash. It is set once the script has reported its port.
        /// </summary>
        public readonly string SignIn;
        /// <summary>
        /// GetTempFileName creates an empty file at once. The constructor overwrites it with a
        /// minimal configuration before the domain is created.
        /// </summary>
        readonly string config = Path.GetTempFileName();
        /// <summary>
        /// Static state, such as HostController.Instance and PluginRepository.Instance, is per
        /// AppDomain. The pages' singletons therefore live only here and start fresh for this
        /// fixture.
        /// </summary>
        readonly AppDomain domain;
        readonly Process signIn;

        public SettingsPagesFixture()
        {
            // The test output folder. The stubs folder sits one level above it, and it also
            // becomes the new domain's ApplicationBase, where Start reads its XML files.
            string build = AppDomain.CurrentDomain.BaseDirectory;
            // Recursive copy into the GUID folder, which was not there before.
            Copy(Path.Combine(build, "..", "stubs", "accounts"), Accounts);
            // Adds a Gmail account named noimap with password secret and IMAP off, which the
            // ImapOff scenario signs in with.
            Directory.CreateDirectory(Path.Combine(Accounts, "gmail", "noimap"));
            File.WriteAllText(Path.Combine(Accounts, "gmail", "noimap", "password"), "secret");
            File.WriteAllText(Path.Combine(Accounts, "gmail", "noimap", "imap"), "off");
            // Environment variables are process-wide. The script started next inherits this value,
            // and code in the new domain sees it too.
            Environment.SetEnvironmentVariable("SCC_CLOUD_ACCOUNTS", Accounts);

            // The Twitter core stand-in hands out this consumer key and secret.
            ProcessStartInfo start = new ProcessStartInfo("python3", string.Format("\"{0}\" --port 0 --accounts \"{1}\" --consumer stand-in-consumer-key:stand-in-consumer-secret",
                Path.Combine(build, "..", "stubs", "signin", "signin.py"), Accounts));
            // Redirecting standard output requires UseShellExecute to be false.
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            signIn = Process.Start(start);
            SignIn = "http://127.0.0.1:" + signIn.StandardOutput.ReadLine().Trim() + "/";

            AppDomainSetup setup = new AppDomainSetup();
            // The same folder as the test domain, so the new domain can load this test assembly
            // and the host assemblies.
            setup.ApplicationBase = build;
            // The domain gets an empty configuration file of its own instead of the test
            // process's.
            File.WriteAllText(config, "<configuration/>");
            setup.ConfigurationFile = config;
            // Passing null evidence makes the new domain take the current domain's evidence.
            domain = AppDomain.CreateDomain("settings-pages", null, setup);
            // Runs once per fixture, before any test, so every scenario below uses the device and
            // settings it creates.
            Run("Start", Drive, SignIn);
        }

        /// <summary>
        /// Copies files first, then recurses into each subfolder, recreating the tree under the
        /// target.
        /// </summary>
        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string folder in Directory.GetDirectories(from))
                Copy(folder, Path.Combine(to, Path.GetFileName(folder)));
        }

        /// <summary>
        /// Runs a scenario of SettingsPageScenarios in the pages' AppDomain; its failure fails the test.
        /// </summary>
        public void Run(string scenario, params object[] args)
        {
            // Creates a runner inside the pages' domain and returns a proxy to it, so the next
            // call executes there. Only the scenario name and its string arguments cross over.
            ScenarioRunner runner = (ScenarioRunner)domain.CreateInstanceAndUnwrap(typeof(ScenarioRunner).Assembly.FullName, typeof(ScenarioRunner).FullName);
            // Null means the scenario passed; otherwise the returned text is the failure message.
            string failure = runner.Run(typeof(SettingsPageScenarios).FullName, scenario, args);
            Assert.True(failure == null, failure);
        }

        public void Dispose()
        {
            // Waiting for the exit ensures the script has stopped before the folders it reads are
            // deleted.
            signIn.Kill();
            signIn.WaitForExit();
            // Clears the variable so later code in this process no longer sees the deleted folder.
            Environment.SetEnvironmentVariable("SCC_CLOUD_ACCOUNTS", null);
            Directory.Delete(Accounts, true);
            Directory.Delete(Drive, true);
            File.Delete(config);
        }
    }

    /// <summary>
    /// All tests in the class share one fixture, and each test only names a scenario to run in it.
    /// </summary>
    public class SettingsPagesTests : IClassFixture<SettingsPagesFixture>
    {
        readonly SettingsPagesFixture fixture;

        public SettingsPagesTests(SettingsPagesFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Each row gives the service name and the private field names of its user box, password
        /// box and done control. The done control's name differs between pages.
        /// </summary>
        [Theory]
        [InlineData("Gmail", "txtboxGmailUserName", "txtBoxGmailPassword", "btnDone")]
        [InlineData("Google Docs", "txtboxGoogleDocsUserName", "txtBoxGoogleDocsPassword", "picBtnDone")]
        [InlineData("Picasa", "txtboxPicasaUserName", "txtBoxPicasaPassword", "picBtnDone")]
        [InlineData("YouTube", "txtboxYouTubeUserName", "txtBoxYouTubePassword", "btnDone")]
        public void CredentialsAreTestedThroughTheConnectivityFormAndSavedOnSuccess(string service, string user, string password, string done)
        {
            fixture.Run("Credentials", service, user, password, done);
        }

        [Fact]
        public void GmailWithImapOffShowsTheImapHelpPanel()
        {
            fixture.Run("ImapOff");
        }

        [Fact]
        public void DataTypesBackupFromDateAndEnabledAreSavedWithTheService()
        {
            fixture.Run("Advanced");
        }

        [Fact]
        public void TerminateAsksForConfirmationAndDeletesTheServiceBackup()
        {
            fixture.Run("Terminate");
        }

        [Fact]
        public void TwitterGetAccessFillsTheTokensThroughThePinForm()
        {
            fixture.Run("Twitter");
        }

        [Fact]
        public void FacebookGetAccessOpensItsAuthenticationForm()
        {
            fixture.Run("Facebook");
        }

        [Fact]
        public void ADisabledFacebookBackupOffersToEnableIt()
        {
            fixture.Run("FacebookDisabled");
        }
    }

    /// <summary>
    /// Host side of a settings page as the program's main form joins one: it shows the page's
    /// pop-ups (modal ones with ShowDialog), saves the service on "Done" and deletes its backup on
    /// "TerminateService".
    /// </summary>
    public class PageHost : Form, ISCBUPluginVisible
    {
        /// <summary>
        /// Called when a pop-up's Shown fires. This lets a scenario act on a modal form while
        /// ShowDialog is still blocking the click that opened it.
        /// </summary>
        public Action<Form> OnPopUp;
        /// <summary>
        /// Every pop-up in the order shown; scenarios check form types by index.
        /// </summary>
        public readonly List<Form> PopUps = new List<Form>();
        /// <summary>
        /// The Tag text of each control that raised SettingsDoneClicked, in order, such as "Error",
        /// "Done" or "TerminateService".
        /// </summary>
        public readonly List<string> Actions = new List<string>();
        public UserControl Page;

        public void ShowPopUpForm(object frmToShow, bool fadeMainForm, bool isModal)
        {
            Form popUp = (Form)frmToShow;
            PopUps.Add(popUp);
            // The handler reads OnPopUp only when Shown fires. A scenario can therefore set a
            // different reaction before each click, as Terminate does.
            popUp.Shown += delegate { if (OnPopUp != null) OnPopUp(popUp); };
            popUp.Owner = this;
            // A modal pop-up runs its own message loop here until it closes. So the page's click
            // that led here returns only after the OnPopUp handler has closed the form.
            if (isModal)
                popUp.ShowDialog();
            else
                popUp.Show();
        }

        public void Load(string serviceName, ServiceSettings service)
        {
            // The page comes from the plug-in repository and must be a UserControl, since it is
            // placed on this form.
            IPluginSettings page = HostController.Instance.PluginRepository.GetPluginServiceSettingsUserControl(serviceName);
            Page = (UserControl)page;
            Controls.Add(Page);
            page.SettingsDoneClicked += SettingsDoneClicked;
            page.SetServiceSettings(service);
        }

        void SettingsDoneClicked(object sender, PluginSettingsEventArgs args)
        {
            // The sender's Tag decides the action. Any value other than "Done" or
            // "TerminateService", such as "Error", is only recorded.
            string action = ((Control)sender).Tag.ToString();
            Actions.Add(action);
            // Start set this to the test device.
            DeviceSettings device = HostController.Instance.CurrentDevice;
            if (action == "Done")
            {
                // Saved under the drive letter setting, which Start set to the device folder path,
                // so Saved later finds it there.
                HostController.Instance.SaveDeviceServiceSettings(device.GetSetting("device.driveletter").ToString(), args.ServiceSettings);
            }
            else if (action == "TerminateService")
            {
                // Deletes the service's backup folder on the device first, then drops the service
                // from the device's in-memory list.
                new ConfigurationManager().DeleteServiceBackup(args.ServiceSettings, device);
                device.ServiceSettings.Remove(args.ServiceSettings);
            }
        }
    }

    /// <summary>
    /// The scenarios, run in the pages' AppDomain on a UI thread of their own.
    /// </summary>
    public static class SettingsPageScenarios
    {
        /// <summary>
        /// Set once by Start and used by every later scenario in this domain to find the device.
        /// </summary>
        static string drive;

        public static void Start(string driveFolder, string signIn)
        {
            drive = driveFolder;
            // Application settings are built from the three XML files in the order listed, then
            // the sign-in URLs are added.
            ApplicationSettings app = new ApplicationSettings();
            foreach (string file in new string[] { "ApplicationConfigBase.xml", "PluginConfig.xml", "ApplicationLinks.xml" })
            {
                foreach (KeyValuePair<string, object> setting in new XMLParser().Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file))))
                    app.SetSetting(setting.Key, setting.Value);
            }
            // Both sign-in URLs point at the local script.
            app.SetSetting("twitter.signinURL", signIn);
            app.SetSetting("facebook.signinURL", signIn);
            // The host gets these settings before the plug-ins are loaded.
            HostController.Instance.UpdateAppSettings_temp(app);
            PluginRepository.Instance.LoadPlugins();

            // A device that is already configured, unlocked and in US English. It is written with
            // the key GetAKEK gives for this folder and then reported as attached.
            DeviceSettings device = new DeviceSettings();
            device.SetSetting("device.driveletter", drive);
            device.SetSetting("CloudBackup_FolderName", "Cloud Catcher");
            device.SetSetting("device.isConfigured", "true");
            device.SetSetting("device.mode", "Unlocked");
            device.SetSetting("device.culture", "en-US");
            new DeviceManager().SetDeviceSettings(device, HostController.Instance.GetAKEK(drive));
            // Attaching registers the device, so GetDevice can return it on the next line.
            HostController.Instance.DeviceAttachedOrDettached(true, drive);
            // Made current as the main window does when it shows the device.
            HostController.Instance.CurrentDevice = HostController.Instance.GetDevice(drive);
        }

        /// <summary>
        /// The first Done with a wrong password must show the connectivity form and record "Error".
        /// It must also show the error panel with message Error_357 for this service and save
        /// nothing. The second Done with the right password must record "Done" and save both
        /// values.
        /// </summary>
        public static void Credentials(string service, string user, string password, string done)
        {
            OnUiThread(delegate(PageHost host)
            {
                host.Load(service, NewService(service));
                Field<CustomTextBox>(host.Page, user).Text = "sample";
                Field<CustomTextBox>(host.Page, password).Text = "wrong";
                Click(Field<Control>(host.Page, done));
                // The connectivity test completes asynchronously, so WaitFor pumps messages until
                // the page reports back.
                WaitFor(delegate { return host.Actions.Count == 1; });

                Assert.Equal("ServiceConnectivityTestingForm", host.PopUps[0].GetType().Name);
                Assert.Equal("Error", host.Actions[0]);
                Assert.True(Field<Panel>(host.Page, "pnlError").Visible);
                // The expected text comes from the page's own resources with the service name
                // filled in, so it matches in any culture the page uses.
                Assert.Equal(string.Format(PageResources(host.Page).GetString("Error_357"), service), Field<Label>(host.Page, "lblNamePasswordError").Text);
                Assert.Null(Saved(service));

                Field<CustomTextBox>(host.Page, password).Text = "secret";
                Click(Field<Control>(host.Page, done));
                WaitFor(delegate { return host.Actions.Count == 2; });

                Assert.Equal("Done", host.Actions[1]);
                ServiceSettings saved = Saved(service);
                Assert.Equal("sample", saved.GetSetting("service.autheticationId"));
                Assert.Equal("secret", saved.GetSetting("service.authenticationPwd"));
            });
        }

        public static void ImapOff()
        {
            OnUiThread(delegate(PageHost host)
            {
                host.Load("Gmail", NewService("Gmail"));
                // The fixture's account with IMAP off.
                Field<CustomTextBox>(host.Page, "txtboxGmailUserName").Text = "noimap";
                Field<CustomTextBox>(host.Page, "txtBoxGmailPassword").Text = "secret";
                Click(Field<Control>(host.Page, "btnDone"));
                WaitFor(delegate { return host.Actions.Count == 1; });

                Assert.Equal("Error", host.Actions[0]);
                Assert.True(Field<Panel>(host.Page, "pnlIMAPError").Visible);
                // Only the IMAP help panel shows, not the general error panel.
                Assert.False(Field<Panel>(host.Page, "pnlError").Visible);
            });
        }

        public static void Advanced()
        {
            // Configure saves a set-up Gmail service on the device before the page loads it.
            ServiceSettings configured = Configure("Gmail");
            OnUiThread(delegate(PageHost host)
            {
                host.Load("Gmail", configured);
                // Only Contacts is left ticked among the data types.
                Click(Field<Control>(host.Page, "picBoxLimitFileTypeToBackup"));
                CheckedListBox types = Field<CheckedListBox>(host.Page, "chkBoxBackupDataType");
                // Finds the item by its resource text rather than its position, then unticks it.
                types.SetItemChecked(types.Items.IndexOf(PageResources(host.Page).GetString("GmailSetting_Messages_Text")), false);
                Click(Field<Control>(host.Page, "btnOK"));
                // Backup only items newer than the 1st of this month, picked on the calendar.
                Click(Field<Control>(host.Page, "picBoxBackupOnlyItemNewerThan"));
                CalendarControl calendar = Field<CalendarControl>(host.Page, "ctrlCalendar");
                // Find searches the calendar's descendants depth first for the day button labelled
                // 1. The check below expects the first day of the current month.
                Click(Find(calendar, delegate(Control c) { return c is ImageButton && c.Text == "1"; }));
                // Disabling through the link makes the saved service.enabled false.
                LinkClick(Field<LinkLabel>(host.Page, "linkDisable"));
                Click(Field<Control>(host.Page, "btnDone"));
                WaitFor(delegate { return host.Actions.Count == 1; });

                Assert.Equal("Done", host.Actions[0]);
                // Neither the data-type chooser nor the calendar goes through ShowPopUpForm, and
                // this Done opens no connectivity form.
                Assert.Empty(host.PopUps);
            });
            ServiceSettings saved = Saved("Gmail");
            Assert.Equal(new List<string> { "Contacts" }, saved.GetSetting("service.userSelectedDataType"));
            // Today's year and month with day 1, compared with the stored backupFrom value after
            // conversion.
            DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            Assert.Equal(first, Common.GetDateFromSettingsObject(saved.GetSetting("service.backupFrom")));
            // ToLower accepts both "False" and "false", whatever type the setting holds.
            Assert.Equal("false", saved.GetSetting("service.enabled").ToString().ToLower());
        }

        public static void Terminate()
        {
            ServiceSettings configured = Configure("Picasa");
            // The backup folder is the service id plus "_Picasa", inside the
            // CloudBackup_FolderName folder that Start set.
            string backup = Path.Combine(drive, "Cloud Catcher", configured.GetSetting("service.serviceId") + "_Picasa");
            Directory.CreateDirectory(backup);
            // Writes a file so the folder is not empty when deletion is checked.
            File.WriteAllText(Path.Combine(backup, "index.htm"), "<html/>");
            OnUiThread(delegate(PageHost host)
            {
                host.Load("Picasa", configured);
                Control terminate = Field<Control>(host.Page, "lblTerminateBackupFacebookService");
                // The first confirmation is cancelled. No action is recorded and the folder stays.
                host.OnPopUp = delegate(Form confirmation) { Click(Field<Control>(confirmation, "picBtnCancel")); };
                Click(terminate);
                Assert.Empty(host.Actions);
                Assert.True(Directory.Exists(backup));

                // The second confirmation is accepted, which must record TerminateService.
                host.OnPopUp = delegate(Form confirmation) { Click(Field<Control>(confirmation, "lnkDelete")); };
                Click(terminate);

                // Index 1 is the second confirmation, since the cancelled one was index 0.
                Assert.Equal("PicasaDeleteBackupConfirmationForm", host.PopUps[1].GetType().Name);
                Assert.Equal(new List<string> { "TerminateService" }, host.Actions);
            });
            // Checked after the UI thread ends: the backup folder is gone and the service is no
            // longer stored on the device.
            Assert.False(Directory.Exists(backup));
            Assert.Null(Saved("Picasa"));
        }

        public static void Twitter()
        {
            string pin = null;
            OnUiThread(delegate(PageHost host)
            {
                host.Load("Twitter", NewService("Twitter"));
                Control getAccess = Field<Control>(host.Page, "picbtnGetTwitterAccess");
                // A sign-in service that can't be reached: no PIN form, the no-connection error.
                object signIn = HostController.Instance.AppSettings.GetSetting("twitter.signinURL");
                HostController.Instance.AppSettings.SetSetting("twitter.signinURL", "http://127.0.0.1:1/");
                Click(getAccess);
                // Restored right after the click, so the second Get Access below reaches the
                // script.
                HostController.Instance.AppSettings.SetSetting("twitter.signinURL", signIn);
                Assert.Empty(host.PopUps);
                // The page reports Error_304 with the service name in its error label.
                Assert.Equal(string.Format(PageResources(host.Page).GetString("Error_304"), "Twitter"), Field<Label>(host.Page, "lblNamePasswordError").Text);

                host.OnPopUp = delegate(Form pinForm)
                {
                    // The user signs in on the authorisation page and is given the PIN.
                    string authorize = (string)pinForm.GetType().GetProperty("AuthorizeUrl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pinForm, null);
                    string token = Regex.Match(authorize, "oauth_token=([^&]+)").Groups[1].Value;
                    string page;
                    using (WebClient browser = new WebClient())
                    {
                        browser.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                        // Posts to the URL without its query string and gets back a page holding
                        // the PIN.
                        page = browser.UploadString(authorize.Substring(0, authorize.IndexOf('?')), "oauth_token=" + token + "&user=sample&password=secret");
                    }
                    // The PIN is the run of digits inside the code element with id pin.
                    pin = Regex.Match(page, "<code id=\"pin\">([0-9]+)</code>").Groups[1].Value;

                    // A wrong PIN that always differs from the real one. If the real PIN is
                    // 0000000 it uses 1111111; otherwise it uses 0000000. The error label must
                    // then show.
                    Field<TextBox>(pinForm, "txtPIN").Text = "0000000" == pin ? "1111111" : "0000000";
                    Click(Field<Control>(pinForm, "picBtnDone"));
                    Assert.True(Field<Label>(pinForm, "lblError").Visible);
                    Field<TextBox>(pinForm, "txtPIN").Text = pin;
                    Click(Field<Control>(pinForm, "picBtnDone"));
                };
                Click(getAccess);
                Assert.Equal("TwitterPINForm", host.PopUps[0].GetType().Name);
                // The page enables its Done button only once the token exchange has finished.
                WaitFor(delegate { return Field<Control>(host.Page, "picBtnDone").Enabled; });
                Click(Field<Control>(host.Page, "picBtnDone"));
                WaitFor(delegate { return host.Actions.Count == 1; });
                Assert.Equal("Done", host.Actions[0]);
            });
            // The core stand-in reads the token as the account and the secret as its password.
            ServiceSettings saved = Saved("Twitter");
            // Checks the token, secret and verifier stored on the device against the PIN read
            // above.
            Assert.Equal("sample", saved.GetSetting("service.autheticationToken"));
            Assert.Equal("secret", saved.GetSetting("service.tokenSecret"));
            Assert.Equal(pin, saved.GetSetting("service.tokenVerifier"));
        }

        public static void Facebook()
        {
            OnUiThread(delegate(PageHost host)
            {
                host.Load("Facebook", NewService("Facebook"));
                // Closes the authentication form as soon as it shows, so ShowDialog returns and
                // the assertions run.
                host.OnPopUp = delegate(Form form) { form.Close(); };
                Click(Field<Control>(host.Page, "picbtnGetFacebookAccess"));

                Assert.Equal("FacebookAuthenticationForm", host.PopUps[0].GetType().Name);
                // Opening the form must not show the page's error panel.
                Assert.False(Field<Panel>(host.Page, "pnlError").Visible);
            });
        }

        public static void FacebookDisabled()
        {
            ServiceSettings configured = Configure("Facebook");
            OnUiThread(delegate(PageHost host)
            {
                host.Load("Facebook", configured);
                // Disabling a configured service turns the link into the offer to enable it again.
                LinkClick(Field<LinkLabel>(host.Page, "linkDisable"));
                Assert.Equal("ENABLE FACEBOOK BACKUP", Field<LinkLabel>(host.Page, "linkDisable").Text);
            });
        }

        /// <summary>
        /// A service not yet set up, as the program's service pane hands it to the page.
        /// </summary>
        static ServiceSettings NewService(string name)
        {
            // Carries only a name and an id. Nothing is saved on the device, so Saved returns null
            // for it until the page saves it.
            ServiceSettings service = new ServiceSettings();
            service.SetSetting("service.name", name);
            service.SetSetting("service.serviceId", ServiceId(name));
            return service;
        }

        /// <summary>
        /// Maps a service's display name to its plug-in id by scanning every loaded plug-in. An
        /// unknown name throws ArgumentException.
        /// </summary>
        static string ServiceId(string name)
        {
            foreach (string id in PluginRepository.Instance.GetPluginNames())
            {
                if (PluginRepository.Instance.GetServiceNameById(id) == name)
                    return id;
            }
            throw new ArgumentException(name);
        }

        /// <summary>
        /// A service set up with the sample account, saved on the device as the program saves it.
        /// </summary>
        static ServiceSettings Configure(string name)
        {
            IPlugin plugin;
            // Starts from the plug-in's own default settings, so the saved service has every key
            // the page expects.
            PluginRepository.Instance.GetPlugin(ServiceId(name), out plugin);
            ServiceSettings service = plugin.GetPluginSettings();
            service.SetSetting("service.autheticationId", "sample");
            service.SetSetting("service.authenticationPwd", "secret");
            // Saved on the device before returning, so the page loads a service that already
            // exists there.
            HostController.Instance.SaveDeviceServiceSettings(drive, service);
            return service;
        }

        /// <summary>
        /// The service as stored on the device, or null.
        /// </summary>
        static ServiceSettings Saved(string name)
        {
            // Reads every stored service with the device's key and returns the first whose name
            // matches.
            foreach (ServiceSettings service in new DeviceManager().GetAllServices(HostController.Instance.GetDevice(drive), HostController.Instance.GetAKEK(drive)))
            {
                if (service.GetSetting("service.name").ToString() == name)
                    return service;
            }
            return null;
        }

        /// <summary>
        /// Takes the last type named Resource in the page's assembly. It reads its non-public
        /// static ResourceManager property, as resx designer classes generate it.
        /// </summary>
        static ResourceManager PageResources(Control page)
        {
            Type resource = null;
            foreach (Type type in page.GetType().Assembly.GetTypes())
            {
                if (type.Name == "Resource")
                    resource = type;
            }
            return (ResourceManager)resource.GetProperty("ResourceManager", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null);
        }

        static T Field<T>(object owner, string name)
        {
            // GetField with NonPublic and Instance looks only at the runtime type's own private
            // fields, not those of base classes. A field of another type fails the cast.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Pre-order depth-first search. The root itself is never tested, and the result is null
        /// when nothing matches.
        /// </summary>
        static Control Find(Control root, Predicate<Control> match)
        {
            foreach (Control child in root.Controls)
            {
                if (match(child))
                    return child;
                Control found = Find(child, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// A left click, as the user gives it.
        /// </summary>
        static void Click(Control control)
        {
            // A disabled control fails the test rather than being clicked, since a user could not
            // click it. The handlers receive a one-click left-button MouseEventArgs at (1, 1), for
            // any that cast their EventArgs.
            Assert.True(control.Enabled, control.Name + " is disabled");
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
        }

        static void LinkClick(LinkLabel link)
        {
            // Always clicks the label's first link and does not check Enabled.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0], MouseButtons.Left) });
        }

        /// <summary>
        /// Runs the UI thread's messages until the condition holds.
        /// </summary>
        static void WaitFor(Func<bool> condition)
        {
            // Allows 30 seconds. DoEvents lets work posted back to this UI thread run, and the
            // short sleep keeps the loop from spinning.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Shows a page host on a new UI thread, runs the script once it is shown, then closes it.
        /// </summary>
        static void OnUiThread(Action<PageHost> script)
        {
            // Written on the UI thread and read only after Join has returned.
            Exception failure = null;
            Thread ui = new Thread(delegate()
            {
                PageHost host = new PageHost();
                host.Size = new System.Drawing.Size(800, 600);
                host.Shown += delegate
                {
                    try
                    {
                        script(host);
                    }
                    catch (Exception error)
                    {
                        // Unwraps the TargetInvocationException that a reflective Click adds, so
                        // the real assertion message is reported.
                        failure = error is TargetInvocationException ? error.InnerException : error;
                    }
                    // Closes the form even after a failure, which ends Application.Run and lets
                    // the thread finish.
                    host.Close();
                };
                Application.Run(host);
            });
            // A background thread does not keep the process alive if it hangs.
            ui.IsBackground = true;
            // Windows Forms needs a single-threaded apartment for its dialogs and controls.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Allows 60 seconds, longer than WaitFor's 30, so a timeout inside a scenario is
            // reported first.
            Assert.True(ui.Join(60000), "the UI thread did not finish");
            if (failure != null)
                throw new Exception("On the UI thread", failure);
        }
    }
}
