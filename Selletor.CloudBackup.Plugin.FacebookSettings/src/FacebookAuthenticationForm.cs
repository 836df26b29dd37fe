/*
 * Runs the Facebook sign-in inside an embedded browser and stores the resulting access token, or
 * an error message, in the service's settings. The constructor builds the dialog URL from the
 * service's application id and the sign-in root, and GetToken ends the WinINet browser session and
 * then navigates there. Each finished page load goes to webBrowserFacebook_DocumentCompleted,
 * which reads the URL and title to decide whether sign-in succeeded, failed or was denied. In each
 * of those outcomes it writes the settings, raises OnAuthenticationCompleted and starts a
 * one-second timer whose tick closes the form. When a page outside the Facebook host loads,
 * NetworkAvailable probes the sign-in root to detect a lost connection.
 */
using System;
using SelleTor.CloudBackup.Plugin.FacebookSettings;
using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net;
using Selletor.CloudBackup.Host;

namespace Selletor.CloudBackup.plugin.FacebookSettings
{
    public partial class FacebookAuthenticationForm : Form
    {
        /// <summary>
        /// WinINet call, used here only to end the browser session shared with the embedded
        /// WebBrowser control.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint = "InternetSetOption", SetLastError = true)]
        static extern bool InternetSetOption(IntPtr hInternet, int dwOption,IntPtr lpBuffer, int lpdwBufferLength);
        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;

        /// <summary>
        /// Subscribers receive the settings after the token or error has already been written,
        /// together with this form.
        /// </summary>
        public delegate void AuthenticationCompleted(ServiceSettings facebookService,FacebookAuthenticationForm frm);
        public event AuthenticationCompleted OnAuthenticationCompleted = null;

        public bool SuccessOrError { get; set; }
        /// <summary>
        /// Set by the first timer tick so that later ticks never call Close a second time.
        /// </summary>
        private bool formClosed;
        
        private ServiceSettings facebookService;
        /// <summary>
        /// response_type=token makes the token come back in the URL fragment of the redirect page,
        /// which is what DocumentCompleted looks for.
        /// </summary>
        private string authUrl = "{1}dialog/oauth?client_id={0}&redirect_uri={1}connect/login_success.html&scope=email,user_photos,read_mailbox,read_stream,user_videos,offline_access&response_type=token";
        private string access_token;
         
        /// <summary>
        /// Constructor to initialze Facebook Form Strings
        /// </summary>
        public FacebookAuthenticationForm(ServiceSettings service)
        {
            SuccessOrError = false;
            facebookService = service;
            // Fills {0} in the dialog URL with the service's application id and {1} with the
            // sign-in service's root URL, the application setting "facebook.signinURL".
            authUrl = String.Format(authUrl, facebookService.GetSetting("service.applicationId").ToString(), SignInURL);            
            InitializeComponent();
            webBrowserFacebook.WebBrowserShortcutsEnabled = false;          
            // Hooked after InitializeComponent, because the browser control does not exist before
            // that call.
            webBrowserFacebook.DocumentCompleted += webBrowserFacebook_DocumentCompleted;
            this.Text = SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.FacebookSetting_FormHeader_Text;
        }
      

        /// <summary>
        /// To Get Authentication Token from Facebook service
        /// </summary>
        public void GetToken()
        {
            // Ending the session discards cookies from earlier sign-ins, so the dialog asks for a
            // fresh login instead of reusing an old account. The result arrives asynchronously
            // through DocumentCompleted, not from this method.
            InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);
            webBrowserFacebook.Navigate(authUrl);
            return;           
        }
        
        /// <summary>
        /// To handle webbrowser navigation complete event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowserFacebook_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser webform = (WebBrowser)sender;
            // Marking script errors as handled keeps the page's script errors from raising dialogs
            // in front of the user.
            webform.Document.Window.Error += new HtmlElementErrorEventHandler(Window_Error);

            if (webform.Document.Url.AbsoluteUri.Contains("#access_token"))
            {
                //authentication was successful and token obtained.
                string url = webform.Document.Url.AbsoluteUri;
                string strtoken = string.Empty;
                // Skips "access_token=", which is 12 + 1 characters. For example,
                // "...#access_token=ABC&expires_in=5183999" gives "ABC&expires_in=5183999" here,
                // and the next line cuts it to "ABC". If "&expires_in" is absent, IndexOf returns
                // -1 and Substring throws.
                strtoken = url.Substring(url.IndexOf("access_token") + 13, url.Length - url.IndexOf("access_token") - 13);
                strtoken = strtoken.Substring(0, strtoken.IndexOf("&expires_in"));
                facebookService.SetSetting("service.autheticationToken", strtoken.ToString());

                // Subscribers are notified before the form closes, so they can read the token
                // while the form still exists.
                if (OnAuthenticationCompleted != null)
                {
                    this.OnAuthenticationCompleted(this.facebookService, this);
                }
                // Closing is delayed by one second through a UI-thread timer, so Close is not
                // called from inside the browser's own event.
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                t.Interval = 1000;
                t.Tick += new EventHandler(t_Tick);
                t.Enabled = true;
                t.Start();
                return;
            }
            else if (webform.Document.Title.Contains("Error"))
            {
                // An empty token together with an error text marks this as a failure for whoever
                // reads the settings.
                facebookService.SetSetting("service.autheticationToken", string.Empty);
                facebookService.SetSetting("service.backupError", SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.Error_511);
                if (OnAuthenticationCompleted != null)
                {
                    this.OnAuthenticationCompleted(this.facebookService, this);
                }
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                t.Interval = 1000;
                t.Tick += new EventHandler(t_Tick);
                t.Enabled = true;
                t.Start();
                return;
            }
            else if (webform.Document.Url.ToString().Contains("error_reason=user_denied") || webform.Document.Url.ToString().Contains("home.php"))
            {
                // A denial or home-page URL that also carries skip_api_login=1 is not treated as a
                // denial. Such a URL falls through to the host check below.
                if (!(webform.Document.Url.ToString().Contains("skip_api_login=1")))
                {
                    facebookService.SetSetting("service.autheticationToken", string.Empty);
                    facebookService.SetSetting("service.backupError", "User Denied");
                    if (OnAuthenticationCompleted != null)
                    {
                        this.OnAuthenticationCompleted(this.facebookService, this);
                    }
                    System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                    t.Interval = 1000;
                    t.Tick += new EventHandler(t_Tick);
                    t.Enabled = true;
                    t.Start();
                    return;
                }
            }

            // Pages off the Facebook host may be the browser's own error page. If the sign-in root
            // is still reachable, nothing is recorded and the form stays open.
            if (!webform.Document.Url.Host.Contains("facebook"))
            {
                if (!NetworkAvailable())
                {
                    facebookService.SetSetting("service.autheticationToken", string.Empty);
                    facebookService.SetSetting("service.backupError", SelleTor.CloudBackup.Plugin.FacebookSettings.Resource.Error_304);
                    if (OnAuthenticationCompleted != null)
                    {
                        this.OnAuthenticationCompleted(this.facebookService, this);
                    }

                    System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                    t.Interval = 1000;
                    t.Tick += new EventHandler(t_Tick);
                    t.Enabled = true;
                    t.Start();
                }
            }
        }

        /// <summary>
        /// To handle Timer Tick Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void t_Tick(object sender, EventArgs e) 
        {
            System.Windows.Forms.Timer t = (System.Windows.Forms.Timer)sender;
            t.Stop();
            // Only clears the local reference. The timer itself is already stopped by the line
            // above.
            t = null;
            if (!formClosed)
                this.Close();
            formClosed = true;
        }

        /// <summary>
        /// To handle webbrowser error event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Root URL of the sign-in service, ending with "/".
        /// </summary>
        private static string SignInURL
        {
            // Read from the host's application settings on every access. Both the dialog URL and
            // the network probe use it.
            get { return HostController.Instance.AppSettings.GetSetting("facebook.signinURL").ToString(); }
        }

        /// <summary>
        /// Checks the network availability
        /// </summary>
        /// <returns></returns>
        internal bool NetworkAvailable()
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(SignInURL);
                // Redirects are not followed, so a 302 from the root counts as reachable without
                // fetching the target.
                req.AllowAutoRedirect = false;
                req.Method = "GET";
                // Timeout in milliseconds, so the probe waits at most 15 seconds.
                req.Timeout = 15000;
                HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                if (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.Found)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (WebException)
            {
                // HttpWebRequest also reports timeouts, DNS failures and error status codes as
                // WebException, so all of these count as no network.
                return false;
            }
        }
    }
}
