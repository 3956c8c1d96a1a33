using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;

namespace EvreTixCMS.Tests
{
    /// <summary>The site as ./start.sh serves it, on a port of its own, for the whole test class.</summary>
    public class Site : IDisposable
    {
        public readonly string Root;
        public readonly Uri Base;
        /// <summary>
        /// A short random tag added to names, so rows left by earlier runs in the same database do
        /// not match this run's checks.
        /// </summary>
        public readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly Process server;

        public Site()
        {
            Root = AppContext.BaseDirectory;
            // Walks up from the test binaries to the folder that holds start.sh.
            while (!File.Exists(Path.Combine(Root, "start.sh")))
                Root = Path.GetDirectoryName(Root);
            // The port follows the process ID, e.g. PID 4321 gives 18321, so separate test
            // processes tend to use different ports.
            int port = 18000 + Environment.ProcessId % 1000;
            Base = new Uri("http://127.0.0.1:" + port + "/");
            var start = new ProcessStartInfo("sh", Path.Combine(Root, "start.sh"));
            start.Environment["PORT"] = port.ToString();
            server = Process.Start(start);
            var http = new HttpClient { BaseAddress = Base };
            // Waits about 180 seconds for the sign-in page to answer. After that the constructor
            // returns anyway, and the first request fails.
            for (int i = 0; i < 180; i++)
            {
                try { if (http.GetAsync("User/Login.aspx").Result.IsSuccessStatusCode) return; }
                catch (AggregateException) { }
                Thread.Sleep(1000);
            }
        }

        /// <summary>A browser signed in as a new user.</summary>
        public Browser NewUser()
        {
            // A random name, so each call signs in a user the database has not seen before.
            var b = new Browser(Base) { Name = "u" + Guid.NewGuid().ToString("N").Substring(0, 8) };
            b.Post("User/Login.aspx", "TxtUserName=" + b.Name + "&BtnLogin=1");
            return b;
        }

        /// <summary>What the sqlite3 shell prints for a query on the site's database.</summary>
        public string Query(string sql)
        {
            // Reads the database file directly, so a test can check what was stored rather than
            // what a page shows.
            var p = Process.Start(new ProcessStartInfo("sqlite3", new[] { Path.Combine(Root, "src/EvreTixCMS/App_Data/EvreTix.db"), sql }) { RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

        public void Dispose()
        {
            // Kill(true) ends the whole process tree, including the server that the script
            // started.
            server.Kill(true);
        }
    }

    /// <summary>Drives the pages as a browser does: a cookie jar, and forms posted with their hidden fields.</summary>
    public class Browser
    {
        public string Name, Html, Url;
        readonly HttpClient http;

        public Browser(Uri root)
        {
            http = new HttpClient { BaseAddress = root };
        }

        public string Get(string url)
        {
            return Read(http.GetAsync(url).Result);
        }

        /// <summary>Opens the page at url, then posts its form with the fields ("a=1&amp;b=2") and, if named, a file of size bytes in Files.</summary>
        public string Post(string url, string fields, string file = null, int size = 2)
        {
            var form = new Dictionary<string, string>();
            // Copies the page's hidden fields, such as __VIEWSTATE, because the postback is posted
            // back with them.
            foreach (Match m in Regex.Matches(Get(url), "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = m.Groups[2].Value;
            foreach (string pair in fields.Split('&'))
                form[pair.Split('=')[0]] = pair.Split('=')[1];
            var content = new MultipartFormDataContent();
            foreach (var field in form)
                content.Add(new StringContent(field.Value), field.Key);
            if (file != null)
                content.Add(new ByteArrayContent(new byte[size]), "Files", file);
            return Read(http.PostAsync(url, content).Result);
        }

        string Read(HttpResponseMessage response)
        {
            // Throws on an error status, so a failing page fails the test at this point.
            response.EnsureSuccessStatusCode();
            // After redirects this is the final page's address, which the sign-in test checks.
            Url = response.RequestMessage.RequestUri.ToString();
            return Html = response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The ID in the first link on the page whose text is the given one.</summary>
        public string LinkID(string text)
        {
            // E.g. ID=42">Name< gives "42". No match gives an empty string.
            return Regex.Match(Html, "ID=(\\d+)\">" + Regex.Escape(text) + "<").Groups[1].Value;
        }
    }
}
