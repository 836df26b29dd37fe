/*
 * The caller must call Authenticate first, and check its result, because the request token and
 * secret it stores in the form are what the authorise link and the Done button use. Done sends the
 * trimmed PIN with that token, writes the reply into the ServiceSettings given to the constructor,
 * and then raises OnAuthenticationCompleted. The form does not close itself on success; the
 * handler receives the form for that. Both requests go through OAuthRequest, which signs them with
 * the consumer key and secret read from the same settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using Selletor.CloudBackup.Common;
using Selletor.CloudBackup.Common.DomainModel;
using Selletor.CloudBackup.ExceptionBlock;
using Selletor.CloudBackup.Host;

namespace Selletor.CloudBackup.Plugin.TwitterSettings
{
    /// <summary>
    /// Borderless dialog that gets Twitter access with the OAuth 1.0a PIN flow. Authenticate asks the
    /// sign-in service for a request token with the service's consumer key and secret; the link opens
    /// the page where the user authorises it and is given a PIN; Done exchanges the PIN for the access
    /// token and secret, stores them with the PIN in the service settings and raises
    /// OnAuthenticationCompleted. The sign-in service's root URL is the application setting
    /// "twitter.signinURL".
    /// </summary>
    public class TwitterPINForm : Form
    {
        const float defaultDPI = 96;     //Default DPI

        /// <summary>
        /// Handlers get the settings just updated and this form, so they can read the new token and
        /// close the dialog.
        /// </summary>
        public delegate void TwitterAuthenticationCompleted(ServiceSettings twitterService, TwitterPINForm frm);

        public event TwitterAuthenticationCompleted OnAuthenticationCompleted;

        private ServiceSettings twitterService;
        /// <summary>
        /// Stays empty until Authenticate succeeds, and an empty value still goes into the
        /// authorise URL and the access request.
        /// </summary>
        private string requestToken = string.Empty;
        private string requestTokenSecret = string.Empty;

        public TwitterPINForm(ServiceSettings service)
        {
            InitializeComponent();
            twitterService = service;
            using (Graphics g = this.CreateGraphics())
            {
                //Check if currentDPI is not equal to default DPI.
                if (g.DpiX != defaultDPI)
                {
                    // The factor divides the default by the current DPI. At 120 DPI it is 96 / 120
                    // = 0.8, so a 9 pt font becomes 7.2 pt. Only the direct children of
                    // pictBoxBackground are changed.
                    float currentScaleFactor = defaultDPI / g.DpiX;
                    foreach (Control c in pictBoxBackground.Controls)
                    {
                        c.Font = new Font(c.Font.Name, c.Font.Size * currentScaleFactor, c.Font.Style, GraphicsUnit.Point);
                    }
                }
            }
            lblInfo.Text = Resource.TwitterSetting_FormTwitterPinText;
            lnkAuthorize.Text = Resource.TwitterSetting_OAUTH_Description1;
            lblEnterPIN.Text = Resource.TwitterSetting_lblEnterPinReceivedFrom_Text;
            lblError.Text = Resource.TwitterPINError_Text;
            picBtnDone.Text = Resource.TwitterSetting_btnDone__Text;
            lnkCancel.Text = Resource.TwitterSetting_lnkCancel__Text;
        }

        /// <summary>
        /// Asks the sign-in service for a request token. False when the service can't be reached
        /// or refuses the consumer key.
        /// </summary>
        public bool Authenticate()
        {
            try
            {
                // The callback "oob" asks for an out-of-band PIN instead of a redirect. The token
                // secret is empty because no token exists yet.
                Dictionary<string, string> reply = OAuthRequest("oauth/request_token", string.Empty, "oauth_callback", "oob");
                // A reply without either key throws KeyNotFoundException, which the catch turns
                // into false, the same as a network failure.
                requestToken = reply["oauth_token"];
                requestTokenSecret = reply["oauth_token_secret"];
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogMessage("Twitter request token: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The page where the user authorises the request token and is shown the PIN.
        /// </summary>
        private string AuthorizeUrl
        {
            // The token is percent-encoded and resolved against the sign-in root, with the same
            // trailing-slash rule that SignInUri's users follow.
            get { return new Uri(SignInUri(), "oauth/authorize?oauth_token=" + Encode(requestToken)).AbsoluteUri; }
        }

        private void lnkAuthorize_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Selletor.CloudBackup.Common.Common.RaiseEvent(e))
            {
                Selletor.CloudBackup.Common.Common.LaunchBrowser(AuthorizeUrl);
            }
        }

        /// <summary>
        /// Exchanges the PIN for the access token. A PIN the service refuses leaves the form open
        /// with the PIN error shown.
        /// </summary>
        private void picBtnDone_Click(object sender, EventArgs e)
        {
            // Surrounding spaces are trimmed, matching the check in txtPIN_TextChanged that
            // enables Done.
            string pin = txtPIN.Text.Trim();
            try
            {
                // Signed with the request token secret from Authenticate. The request token and
                // the PIN, as oauth_verifier, go into the header.
                Dictionary<string, string> reply = OAuthRequest("oauth/access_token", requestTokenSecret, "oauth_token", requestToken, "oauth_verifier", pin);
                twitterService.SetSetting("service.autheticationToken", reply["oauth_token"]);
                twitterService.SetSetting("service.tokenSecret", reply["oauth_token_secret"]);
                twitterService.SetSetting("service.tokenVerifier", pin);
            }
            catch (Exception ex)
            {
                Logger.LogMessage("Twitter access token: " + ex.Message);
                // Returning here keeps the form open, so the user can correct the PIN and press
                // Done again with the same request token.
                lblError.Visible = true;
                return;
            }
            // Hides an error left over from an earlier failed try before handing over to the
            // handlers.
            lblError.Visible = false;
            if (null != OnAuthenticationCompleted)
                OnAuthenticationCompleted(twitterService, this);
        }

        private void lnkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Selletor.CloudBackup.Common.Common.RaiseEvent(e))
            {
                this.Close();
            }
        }

        private void txtPIN_TextChanged(object sender, EventArgs e)
        {
            // Done starts disabled in the designer and is enabled only while the PIN has at least
            // one non-space character.
            picBtnDone.Enabled = txtPIN.Text.Trim().Length > 0;
        }

        private static Uri SignInUri()
        {
            // Paths like "oauth/request_token" are resolved against this root by the URI rules. A
            // root whose path ends in "/a/" gives "/a/oauth/request_token", while "/a" gives
            // "/oauth/request_token".
            return new Uri(HostController.Instance.AppSettings.GetSetting("twitter.signinURL").ToString());
        }

        /// <summary>
        /// Sends a POST signed with HMAC-SHA1 (OAuth 1.0a) to the sign-in service and returns the
        /// form-encoded reply. tokenSecret signs together with the consumer secret; args are the
        /// request's own oauth parameters as name, value pairs.
        /// </summary>
        private Dictionary<string, string> OAuthRequest(string path, string tokenSecret, params string[] args)
        {
            Uri uri = new Uri(SignInUri(), path);
            // Ordinal sorting by name gives the parameter order that the OAuth signature base
            // string needs, and the header below reuses the same order.
            SortedDictionary<string, string> oauth = new SortedDictionary<string, string>(StringComparer.Ordinal);
            // Arguments are read two at a time. A trailing odd name is ignored, and a repeated
            // name keeps its last value.
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                oauth[args[i]] = args[i + 1];
            }
            oauth["oauth_consumer_key"] = twitterService.GetSetting("service.consumerKey").ToString();
            oauth["oauth_nonce"] = Guid.NewGuid().ToString("N");
            oauth["oauth_signature_method"] = "HMAC-SHA1";
            // Whole seconds since the Unix epoch in UTC. The cast truncates, so 1.9 s would give
            // "1".
            oauth["oauth_timestamp"] = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
            oauth["oauth_version"] = "1.0";

            // Signature base string: method, URL without query, then the sorted encoded parameters.
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, string> p in oauth)
            {
                pairs.Add(Encode(p.Key) + "=" + Encode(p.Value));
            }
            // The URL and the joined parameter string are encoded a second time, as the base
            // string requires, so '=' and '&' inside them become %3D and %26.
            string baseString = "POST&" + Encode(uri.GetLeftPart(UriPartial.Path)) + "&" + Encode(string.Join("&", pairs.ToArray()));
            // The signing key is the encoded consumer secret, '&', then the encoded token secret.
            // In the request-token step the token secret is empty, so the key ends in a bare '&'.
            string key = Encode(twitterService.GetSetting("service.consumerSecret").ToString()) + "&" + Encode(tokenSecret);
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.ASCII.GetBytes(key)))
            {
                // The signature is added after the base string is built, so it does not sign
                // itself, but it does go into the header below.
                oauth["oauth_signature"] = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(baseString)));
            }

            List<string> header = new List<string>();
            foreach (KeyValuePair<string, string> p in oauth)
            {
                // Each value is encoded and quoted. For example, a signature "ab+c=" becomes
                // oauth_signature="ab%2Bc%3D".
                header.Add(Encode(p.Key) + "=\"" + Encode(p.Value) + "\"");
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "POST";
            request.Timeout = 15000;
            // No body is sent; every parameter travels in the Authorization header.
            request.ContentLength = 0;
            request.Headers[HttpRequestHeader.Authorization] = "OAuth " + string.Join(", ", header.ToArray());

            Dictionary<string, string> reply = new Dictionary<string, string>();
            // GetResponse throws a WebException on an error status or after the 15 s timeout, and
            // both callers catch it.
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                foreach (string pair in reader.ReadToEnd().Split('&'))
                {
                    int eq = pair.IndexOf('=');
                    // Pieces without '=' or with an empty name are skipped. For example,
                    // "oauth_token=abc&oauth_token_secret=xyz&flag" gives two entries.
                    if (eq > 0)
                        reply[Uri.UnescapeDataString(pair.Substring(0, eq))] = Uri.UnescapeDataString(pair.Substring(eq + 1));
                }
            }
            return reply;
        }

        /// <summary>
        /// Percent-encoding of RFC 3986 as OAuth requires: only A-Z, a-z, 0-9, '-', '.', '_' and '~'
        /// stay as they are.
        /// </summary>
        private static string Encode(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(text ?? string.Empty))
            {
                // Works byte by byte over the UTF-8 form, so a non-ASCII character becomes several
                // escapes ('é' gives %C3%A9) and a space becomes %20, not '+'.
                if ((b >= 'A' && b <= 'Z') || (b >= 'a' && b <= 'z') || (b >= '0' && b <= '9') || b == '-' || b == '.' || b == '_' || b == '~')
                    sb.Append((char)b);
                else
                    sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// This will be invokeed before termination of this form.
        /// </summary>
        /// <param name="disposing">Boolean value, wheter to dispose</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictBoxBackground;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.LinkLabel lnkAuthorize;
        private System.Windows.Forms.Label lblEnterPIN;
        private System.Windows.Forms.TextBox txtPIN;
        private System.Windows.Forms.Label lblError;
        private ImageButton picBtnDone;
        private System.Windows.Forms.LinkLabel lnkCancel;

        private void InitializeComponent()
        {
            this.pictBoxBackground = new System.Windows.Forms.PictureBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lnkAuthorize = new System.Windows.Forms.LinkLabel();
            this.lblEnterPIN = new System.Windows.Forms.Label();
            this.txtPIN = new System.Windows.Forms.TextBox();
            this.lblError = new System.Windows.Forms.Label();
            this.picBtnDone = new ImageButton();
            this.lnkCancel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxBackground)).BeginInit();
            this.pictBoxBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictBoxBackground
            // 
            this.pictBoxBackground.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxBackground.BackgroundImage = Resource.TwitterSetting_Background;
            this.pictBoxBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictBoxBackground.Controls.Add(this.lblInfo);
            this.pictBoxBackground.Controls.Add(this.lnkAuthorize);
            this.pictBoxBackground.Controls.Add(this.lblEnterPIN);
            this.pictBoxBackground.Controls.Add(this.txtPIN);
            this.pictBoxBackground.Controls.Add(this.lblError);
            this.pictBoxBackground.Controls.Add(this.picBtnDone);
            this.pictBoxBackground.Controls.Add(this.lnkCancel);
            this.pictBoxBackground.Location = new System.Drawing.Point(1, 1);
            this.pictBoxBackground.Name = "pictBoxBackground";
            this.pictBoxBackground.Size = new System.Drawing.Size(455, 218);
            this.pictBoxBackground.TabIndex = 0;
            this.pictBoxBackground.TabStop = false;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(30, 15);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(395, 32);
            this.lblInfo.TabIndex = 0;
            // 
            // lnkAuthorize
            // 
            this.lnkAuthorize.AutoSize = true;
            this.lnkAuthorize.BackColor = System.Drawing.Color.Transparent;
            this.lnkAuthorize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkAuthorize.Location = new System.Drawing.Point(30, 52);
            this.lnkAuthorize.Name = "lnkAuthorize";
            this.lnkAuthorize.TabIndex = 1;
            this.lnkAuthorize.TabStop = true;
            this.lnkAuthorize.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAuthorize_LinkClicked);
            // 
            // lblEnterPIN
            // 
            this.lblEnterPIN.AutoSize = true;
            this.lblEnterPIN.BackColor = System.Drawing.Color.Transparent;
            this.lblEnterPIN.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnterPIN.Location = new System.Drawing.Point(30, 82);
            this.lblEnterPIN.Name = "lblEnterPIN";
            this.lblEnterPIN.TabIndex = 2;
            // 
            // txtPIN
            // 
            this.txtPIN.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPIN.Location = new System.Drawing.Point(30, 102);
            this.txtPIN.Name = "txtPIN";
            this.txtPIN.Size = new System.Drawing.Size(200, 22);
            this.txtPIN.TabIndex = 3;
            this.txtPIN.TextChanged += new System.EventHandler(this.txtPIN_TextChanged);
            // 
            // lblError
            // 
            this.lblError.BackColor = System.Drawing.Color.Transparent;
            this.lblError.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError.ForeColor = System.Drawing.Color.FromArgb(205, 28, 33);
            this.lblError.Location = new System.Drawing.Point(30, 130);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(395, 32);
            this.lblError.TabIndex = 4;
            this.lblError.Visible = false;
            // 
            // picBtnDone
            // 
            this.picBtnDone.BackColor = System.Drawing.Color.Transparent;
            this.picBtnDone.Enabled = false;
            this.picBtnDone.FlatAppearance.BorderSize = 0;
            this.picBtnDone.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.picBtnDone.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.picBtnDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.picBtnDone.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.picBtnDone.HoverImage = Resource.TwitterSetting_DoneButton_Hover;
            this.picBtnDone.Image = Resource.TwitterSetting_DoneButton;
            this.picBtnDone.Location = new System.Drawing.Point(30, 170);
            this.picBtnDone.Name = "picBtnDone";
            this.picBtnDone.NormalImage = Resource.TwitterSetting_DoneButton;
            this.picBtnDone.Size = new System.Drawing.Size(98, 30);
            this.picBtnDone.TabIndex = 5;
            this.picBtnDone.UseVisualStyleBackColor = false;
            this.picBtnDone.Click += new System.EventHandler(this.picBtnDone_Click);
            // 
            // lnkCancel
            // 
            this.lnkCancel.AutoSize = true;
            this.lnkCancel.BackColor = System.Drawing.Color.Transparent;
            this.lnkCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkCancel.Location = new System.Drawing.Point(140, 178);
            this.lnkCancel.Name = "lnkCancel";
            this.lnkCancel.TabIndex = 6;
            this.lnkCancel.TabStop = true;
            this.lnkCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCancel_LinkClicked);
            // 
            // TwitterPINForm
            // 
            this.AcceptButton = this.picBtnDone;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.ClientSize = new System.Drawing.Size(460, 226);
            this.Controls.Add(this.pictBoxBackground);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(57, 54, 54);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TwitterPINForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TransparencyKey = System.Drawing.Color.FromArgb(127, 127, 127);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxBackground)).EndInit();
            this.pictBoxBackground.ResumeLayout(false);
            this.pictBoxBackground.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
