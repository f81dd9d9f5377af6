/*
 * Runs one throwaway copy of the web site for the whole test run and gives tests what they need to
 * talk to it. The constructor walks up from the test binaries to the folder holding start.sh and
 * copies src/CO2Web into a new temp folder, leaving out obj folders. It then alters one
 * translation key, picks a loopback port, starts start.sh with the copy and the port, and polls
 * the start page. xUnit builds the fixture once for the site collection and disposes of it
 * afterwards, which stops the server and deletes the copy. Tests get cookie-keeping clients that
 * do not follow redirects, log in through the login form, and post Web Forms pages with Post.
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
using System.Threading.Tasks;
using Xunit;

namespace CO2Web.Tests
{
    /// <summary>
    /// A copy of the built web root, served by start.sh on a free port for the whole test run.
    /// </summary>
    public sealed class Site : IDisposable
    {
        /// <summary>
        /// Controls inside the content placeholder are posted under names with this prefix, so
        /// fields must carry it for the page to bind them.
        /// </summary>
        public const string Content = "ctl00$ContentPlaceHolder1$";

        public string Root { get; }

        private readonly Process _server;
        private readonly Uri _address;

        public Site()
        {
            var repo = AppContext.BaseDirectory;
            // The walk stops at the first ancestor directory that holds start.sh.
            while (!File.Exists(Path.Combine(repo, "start.sh")))
                repo = Path.GetDirectoryName(repo);
            // A new GUID folder keeps each run's copy apart.
            Root = Path.Combine(Path.GetTempPath(), "co2web-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(repo, "src", "CO2Web"), Root);
            // One text is left out of the copy, so that the start page asks for a key the file lacks.
            var texts = Path.Combine(Root, "App_Data", "translations.json");
            // Matching the closing quote as well changes only the key Intro and leaves keys that
            // merely begin with Intro alone.
            File.WriteAllText(texts, File.ReadAllText(texts).Replace("\"Key\": \"Intro\"", "\"Key\": \"Intro (left out)\""));

            // Port 0 makes the OS choose a free port. The listener is stopped so the server can
            // bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _address = new Uri("http://127.0.0.1:" + port);
            _server = Process.Start("bash", new[] { Path.Combine(repo, "start.sh"), Root, port.ToString() });

            using var client = Client();
            // The wait ends on any answer other than 502 or after two minutes. A refused
            // connection surfaces from .Result as an AggregateException and is retried every half
            // second.
            for (var until = DateTime.Now.AddMinutes(2); DateTime.Now < until; Thread.Sleep(500))
            {
                try
                {
                    if (client.GetAsync("/templates/pages/startpage.aspx").Result.StatusCode != HttpStatusCode.BadGateway)
                        break;
                }
                catch (AggregateException)
                {
                }
            }
        }

        public string FilePath(string path) => Path.Combine(Root, path);

        /// <summary>
        /// Each client has its own cookie container and is therefore a separate session.
        /// </summary>
        public HttpClient Client() => new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() }) { BaseAddress = _address };

        public async Task<HttpResponseMessage> Login(HttpClient client, string password)
        {
            // The page is fetched first so that its hidden fields can go back with the login.
            var page = await client.GetStringAsync("/templates/pages/admin/loginpage.aspx");
            return await Post(client, "/templates/pages/admin/loginpage.aspx", page, new Dictionary<string, string>
            {
                [Content + "UsernameTextBox"] = "admin",
                [Content + "PasswordTextBox"] = password,
                [Content + "LoginButton"] = "Log in",
            });
        }

        public async Task<HttpClient> Admin()
        {
            var client = Client();
            // A successful login answers with a redirect, so a failed login stops the calling test
            // here.
            Assert.Equal(HttpStatusCode.Found, (await Login(client, "co2admin")).StatusCode);
            return client;
        }

        /// <summary>
        /// Posts a Web Forms page back as a browser would: its hidden fields, then the given fields and file.
        /// </summary>
        public static Task<HttpResponseMessage> Post(HttpClient client, string url, string page, Dictionary<string, string> fields, string fileField = null, string fileName = null, string fileText = null)
        {
            // Only hidden inputs whose attributes appear in the order type, name, id, value and
            // whose names start with __ are picked up. Their values are HTML-decoded because the
            // page encodes them.
            var values = Regex.Matches(page, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            foreach (var field in fields)
                values[field.Key] = field.Value;
            // The form is always multipart, even when no file is sent.
            var form = new MultipartFormDataContent();
            foreach (var value in values)
                form.Add(new StringContent(value.Value), value.Key);
            if (fileField != null)
                form.Add(new StringContent(fileText), fileField, fileName);
            return client.PostAsync(url, form);
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (var dir in Directory.GetDirectories(from).Where(d => Path.GetFileName(d) != "obj"))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        public void Dispose()
        {
            // TERM lets start.sh stop nginx and Mono and remove its own temp folder.
            Process.Start("kill", _server.Id.ToString()).WaitForExit();
            _server.WaitForExit();
            Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// This ties the name site to the fixture, so every class marked with that collection receives
    /// the same Site instance.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }
}
