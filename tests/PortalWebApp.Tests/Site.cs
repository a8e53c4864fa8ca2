/*
 * Test infrastructure for the page tests. The Site fixture copies the web app into a temporary
 * folder, starts it through the repository's serve.sh script and waits until it answers; Browser
 * talks to it as a browser without scripts would. xUnit creates one Site for the "site" collection
 * and disposes it after that collection's tests, which stops the server and deletes the copy.
 * Browser keeps the last response's HTML and URL. Fields reads the form from that HTML, and Post,
 * PostBack, Click and SignIn send it back with changes, so every post depends on the page fetched
 * before it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace PortalWebApp.Tests
{
    /// <summary>
    /// A temporary copy of the site served as serve.sh serves it: fastcgi-mono-server4 behind nginx on free loopback ports
    /// </summary>
    public sealed class Site : IDisposable
    {
        /// <summary>
        /// The bash process running serve.sh; Dispose signals it.
        /// </summary>
        private readonly Process server;

        public Site()
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder to the first folder that holds serve.sh.
            while (!File.Exists(Path.Combine(repo, "serve.sh")))
            {
                // TrimEnd makes GetDirectoryName drop the last folder rather than just the
                // trailing slash.
                repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            }
            // A random folder name keeps copies from separate runs apart.
            this.Folder = Path.Combine(Path.GetTempPath(), "portal-site-" + Guid.NewGuid().ToString("N"));
            foreach (string file in Directory.GetFiles(Path.Combine(repo, "src/PortalWebApp"), "*", SearchOption.AllDirectories))
            {
                // Keeps each file's path relative to src/PortalWebApp; for example,
                // src/PortalWebApp/data/x becomes Folder/data/x.
                string target = this.Folder + file.Substring(Path.Combine(repo, "src/PortalWebApp").Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // Clears any data files copied from the source folder, so the server starts on a new
            // site.
            this.Reset();

            var start = new ProcessStartInfo("bash", Path.Combine(repo, "serve.sh")) { UseShellExecute = false, RedirectStandardOutput = true };
            // The script is given the copy to serve and two free ports, one for nginx and one for
            // the FastCGI server.
            start.EnvironmentVariables["NO_BUILD"] = "1";
            start.EnvironmentVariables["SITE"] = this.Folder;
            start.EnvironmentVariables["PORT"] = FreePort().ToString();
            start.EnvironmentVariables["FASTCGI_PORT"] = FreePort().ToString();
            this.server = Process.Start(start);
            // ReadLine waits for the script's first line, which must contain the site's address
            // ending in a slash; that address becomes the prefix of every request path.
            this.Address = Regex.Match(this.server.StandardOutput.ReadLine(), @"http://\S+/").Value;
            // Polls up to 120 times, one second apart, for the home page to return 200; a site
            // still not up after that is left for the tests to fail on.
            for (int i = 0; i < 120 && new Browser(this).Get("Default.aspx").StatusCode != HttpStatusCode.OK; i++)
            {
                Thread.Sleep(1000);
            }
        }

        public string Folder { get; private set; }

        public string Address { get; private set; }

        /// <summary>
        /// Back to a new site: no data file, no uploaded image
        /// </summary>
        public void Reset()
        {
            // Every file in data except .gitkeep is removed, including the data file and uploaded
            // logos.
            foreach (string file in Directory.GetFiles(Path.Combine(this.Folder, "data")).Where(f => !f.EndsWith(".gitkeep")))
            {
                File.Delete(file);
            }
            // The support image is uploaded into images rather than data, so it is removed on its
            // own; File.Delete ignores it when it is missing.
            File.Delete(Path.Combine(this.Folder, "images/support.gif"));
        }

        public void Dispose()
        {
            // Sends SIGTERM to the bash process and waits up to twenty seconds for it to exit
            // before the copy is deleted.
            Process.Start("kill", "-TERM " + this.server.Id).WaitForExit();
            this.server.WaitForExit(20000);
            Directory.Delete(this.Folder, true);
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port, which is read back and then released.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// Ties the collection name used by PageTest to one shared Site instance.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }

    /// <summary>
    /// A browser without scripts: follows redirects, keeps cookies, posts forms back with their fields
    /// </summary>
    public class Browser
    {
        /// <summary>
        /// Bytes sent as the content of every uploaded file, whatever file name is given.
        /// </summary>
        public static readonly byte[] Gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7");

        private readonly Site site;
        private readonly HttpClient client;

        public Browser(Site site)
        {
            this.site = site;
            // Each Browser has its own cookie container, so separate Browser objects are separate
            // sessions. The handler follows redirects by default.
            this.client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        }

        /// <summary>
        /// Set by Send after each request. Tests may overwrite it, together with Url, to post
        /// another page's form with this browser's cookies.
        /// </summary>
        public string Html { get; set; }

        public string Url { get; set; }

        /// <summary>
        /// The page as a person reads it: text without tags, blanks folded
        /// </summary>
        public string Text
        {
            // Scripts and tags become spaces, entities are decoded, then runs of white space fold
            // to one space, so assertions can match text across markup.
            get { return Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(this.Html, "<script.*?</script>|<[^>]*>", " ", RegexOptions.Singleline)), @"\s+", " "); }
        }

        public HttpResponseMessage Get(string path)
        {
            return this.Send(this.client.GetAsync(this.site.Address + path).Result);
        }

        /// <summary>
        /// Posts the form back with its fields, changed by the given values (null leaves a field out, as an unchecked box)
        /// </summary>
        public HttpResponseMessage Post(IDictionary<string, string> values, string fileField = null, string fileName = null)
        {
            // Fields start from the current page, so a post always carries the last response's
            // hidden fields.
            var fields = this.Fields();
            foreach (var value in values)
            {
                fields[value.Key] = value.Value;
            }
            var content = new MultipartFormDataContent();
            // Null-valued fields are left out, as a browser leaves out an unticked box.
            foreach (var field in fields.Where(f => f.Value != null))
            {
                content.Add(new StringContent(field.Value), field.Key);
            }
            if (fileField != null)
            {
                content.Add(new ByteArrayContent(Gif), fileField, fileName);
            }
            // Posts back to the current URL, which is the one reached after any redirects.
            return this.Send(this.client.PostAsync(this.Url, content).Result);
        }

        public HttpResponseMessage PostBack(string target, string argument = "", IDictionary<string, string> values = null)
        {
            // Works on a copy, so the caller's dictionary is not changed.
            var all = new Dictionary<string, string>(values ?? new Dictionary<string, string>());
            // __EVENTTARGET and __EVENTARGUMENT are the fields ASP.NET Web Forms reads to tell
            // which link or control raised the postback.
            all["__EVENTTARGET"] = target;
            all["__EVENTARGUMENT"] = argument;
            return this.Post(all);
        }

        public HttpResponseMessage Click(string button, IDictionary<string, string> values = null, string fileField = null, string fileName = null)
        {
            var all = new Dictionary<string, string>(values ?? new Dictionary<string, string>());
            // A submit button is sent as its name with any value; the server tells which button
            // was clicked by that name.
            all[button] = "x";
            return this.Post(all, fileField, fileName);
        }

        public HttpResponseMessage SignIn(string username, string password)
        {
            // Fetches the home page first, so the login form and its hidden fields are there to
            // post.
            this.Get("Default.aspx");
            return this.Click("ctl00$Content$LoginView1$Login1$LoginButton", new Dictionary<string, string>
            {
                { "ctl00$Content$LoginView1$Login1$UserName", username },
                { "ctl00$Content$LoginView1$Login1$Password", password },
            });
        }

        /// <summary>
        /// The form's fields as a browser would post them
        /// </summary>
        public Dictionary<string, string> Fields()
        {
            var fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(this.Html, "<input[^>]*>"))
            {
                string type = Attribute(input.Value, "type");
                // Ticked boxes post "on"; other input types such as submit buttons are skipped, so
                // only the clicked button is sent.
                if (type == "hidden" || type == "text" || type == "password" || (type == "checkbox" && input.Value.Contains("checked")))
                {
                    // A missing value attribute posts an empty string.
                    fields[Attribute(input.Value, "name")] = type == "checkbox" ? "on" : Attribute(input.Value, "value") ?? "";
                }
            }
            foreach (Match select in Regex.Matches(this.Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // Takes the selected option, matched only when selected is written before value;
                // otherwise takes the first option, as a browser would.
                Match option = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                option = option.Success ? option : Regex.Match(select.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
                fields[WebUtility.HtmlDecode(select.Groups[1].Value)] = WebUtility.HtmlDecode(option.Groups[1].Value);
            }
            return fields;
        }

        /// <summary>
        /// The value of an option of a list, found by its text
        /// </summary>
        public string OptionValue(string list, string text)
        {
            // Limits the search to that list's markup, so an option with the same text in another
            // list is not picked.
            string options = Regex.Match(this.Html, "<select[^>]*name=\"" + Regex.Escape(list) + "\".*?</select>", RegexOptions.Singleline).Value;
            // Gives an empty string when no option has that text.
            return Regex.Match(options, "value=\"([^\"]*)\">" + Regex.Escape(text) + "<").Groups[1].Value;
        }

        private static string Attribute(string tag, string name)
        {
            // The leading space keeps the attribute name from matching the end of a longer
            // attribute name.
            Match match = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
            return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        private HttpResponseMessage Send(HttpResponseMessage response)
        {
            // Blocks on the response and records its body and final URL, which reflects any
            // redirects.
            this.Html = response.Content.ReadAsStringAsync().Result;
            this.Url = response.RequestMessage.RequestUri.ToString();
            return response;
        }
    }
}
