// Stand-in for the YouTube web site from which the YouTube plug-in (YoutubePlugin.cs
// ProcessVideo, GetVideoUrl, DownloadVideo) downloads the user's videos. Like the real site it
// answers on three hosts (here three ports): the sign-in host sets the session cookie and
// redirects to the site root, the site's download_my_video redirects to the video's file on the
// file host (or to the my_videos?ytsession page without a session), and the file host serves it.
// The videos are those of the account folders that the native core stand-in (stubs/cores/core.c)
// reads: <accounts root>/youtube/<user>/Videos/<id>.mp4.
// Run: mono build/YouTubeSite.exe http://localhost:8125/ http://localhost:8126/ http://localhost:8127/ stubs/accounts
// and set the program's YouTubeSignInURL and YouTubeSiteURL to the first two addresses.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace Selletor.CloudBackup.Stubs
{
    public class YouTubeSite
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string site;
        private readonly string files;
        private readonly string accounts;

        public YouTubeSite(string signIn, string site, string files, string accountsRoot)
        {
            this.site = site;
            this.files = files;
            this.accounts = accountsRoot;
            listener.Prefixes.Add(signIn);
            listener.Prefixes.Add(site);
            listener.Prefixes.Add(files);
        }

        public static void Main(string[] args)
        {
            new YouTubeSite(args[0], args[1], args[2], args[3]).Start();
            Console.WriteLine("YouTube stand-in site at " + args[0] + ", " + args[1] + " and " + args[2]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context.Request, context.Response);
                }
                catch (Exception)
                {
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        // The user's videos folder, or null for an unknown user.
        private string Videos(string user)
        {
            if (string.IsNullOrEmpty(user) || user.IndexOfAny(new[] { '/', '\\' }) >= 0 || user.StartsWith("."))
            {
                return null;
            }
            string folder = Path.Combine(Path.Combine(Path.Combine(accounts, "youtube"), user), "Videos");
            return Directory.Exists(folder) ? folder : null;
        }

        private void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            string page = request.Url.AbsolutePath.TrimStart('/');
            // Redirects and errors have no body.
            response.ContentLength64 = 0;
            Cookie session = request.Cookies["session"];
            string user = session == null ? null : session.Value;
            if (page == "signin" && Videos(request.QueryString["auth"]) != null)
            {
                response.AppendCookie(new Cookie("session", request.QueryString["auth"], "/"));
                response.Redirect(site);
            }
            else if (page == "download_my_video")
            {
                string id = request.QueryString["v"] ?? string.Empty;
                bool known = Videos(user) != null && id.IndexOfAny(new[] { '/', '\\' }) < 0 && File.Exists(Path.Combine(Videos(user), id + ".mp4"));
                response.Redirect(known ? files + "videos/" + Uri.EscapeDataString(user) + "/" + Uri.EscapeDataString(id) + ".mp4"
                                        : site + "my_videos?ytsession=0");
            }
            else if (page.StartsWith("videos/") && page.Split('/').Length == 3)
            {
                string[] parts = page.Split('/');
                string folder = Videos(Uri.UnescapeDataString(parts[1]));
                string file = folder == null ? null : Path.Combine(folder, Uri.UnescapeDataString(parts[2]));
                if (file == null || !File.Exists(file))
                {
                    response.StatusCode = 404;
                    return;
                }
                byte[] content = File.ReadAllBytes(file);
                response.ContentType = "video/mp4";
                response.ContentLength64 = content.Length;
                response.OutputStream.Write(content, 0, content.Length);
            }
            else
            {
                response.StatusCode = page == "signin" ? 403 : 404;
            }
        }
    }
}
