/*
 * Runs the site for the browser tests and gives each test a visitor. SiteFixture copies Web/ to a
 * temp folder, runs start.sh on two free loopback ports and reads its output until the serving
 * address appears. It stops the script and deletes the copy on Dispose. Browser speaks raw
 * HTTP/1.0 over a TcpClient, keeps the cookies it is sent and follows redirects. Parallel tests
 * are turned off for the assembly, so the shared server and database see one test at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Binds the name "site" to one SiteFixture, built before the collection's first test and disposed
/// after its last.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture>
{
}

/// <summary>
/// Starts the site as README does (start.sh), on a copy of Web/ with a fresh database and on free
/// loopback ports, and stops it (start.sh stops the servers it started) when the tests end.
/// </summary>
public class SiteFixture : IDisposable
{
    public readonly string Root;
    public readonly string Address;
    private readonly Process start;

    public SiteFixture()
    {
        Root = Path.Combine(Path.GetTempPath(), "faq-site-" + Guid.NewGuid().ToString("N"));
        // The copy leaves out .db and .log files and obj folders.
        Copy(Path.Combine(TestDatabase.RepoRoot, "Web"), Root);
        ProcessStartInfo info = new ProcessStartInfo("bash", Path.Combine(TestDatabase.RepoRoot, "start.sh"));
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        info.EnvironmentVariables["PORT"] = FreePort().ToString();
        info.EnvironmentVariables["FASTCGI_PORT"] = FreePort().ToString();
        info.EnvironmentVariables["SITE_ROOT"] = Root;
        info.EnvironmentVariables["SKIP_BUILD"] = "1";
        start = Process.Start(info);
        string line;
        // Skips output until the serving line. If the script ends first, line is null and the
        // Substring below throws.
        while ((line = start.StandardOutput.ReadLine()) != null && !line.StartsWith("Serving on "))
        {
        }
        // The trailing slash is trimmed from the announced address.
        Address = line.Substring("Serving on ".Length).TrimEnd('/');
    }

    public string LogFile
    {
        get { return Path.Combine(Root, "App_Data", "FAQ.log"); }
    }

    /// <summary>Reads the site's database through the project's own DataService.</summary>
    public DataTable Query(string sql)
    {
        // Sets the app-domain DataDirectory value to the copy's App_Data folder, with a trailing
        // separator, before querying.
        AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(Root, "App_Data") + Path.DirectorySeparatorChar);
        return PhysicalDataProvider.DataService.FillTable(sql);
    }

    public Browser Visitor(string loginName = null, string password = null)
    {
        Browser browser = new Browser(Address);
        if (loginName != null)
        {
            // Logs in through FAQHttpModule's Login form. The session cookie set on the redirect
            // stays in this browser.
            browser.Post("/Login.aspx", "Action", "Login", "LoginName", loginName, "Password", password);
        }
        return browser;
    }

    public void Dispose()
    {
        // Sends SIGTERM to start.sh, waits up to thirty seconds for it to exit, then deletes the
        // copy.
        Process.Start("kill", "-TERM " + start.Id).WaitForExit();
        start.WaitForExit(30000);
        Directory.Delete(Root, true);
    }

    private static int FreePort()
    {
        // Port 0 makes the system pick a free loopback port. The listener is stopped so the site
        // can bind it.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from))
        {
            if (!file.EndsWith(".db") && !file.EndsWith(".log")) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        }
        foreach (string dir in Directory.GetDirectories(from))
        {
            if (Path.GetFileName(dir) != "obj") Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}

/// <summary>
/// A visitor with its own cookies, over plain HTTP/1.0 so that cookie values keep their UTF-8 bytes
/// as a browser keeps them; redirects are followed and Url tells where they ended.
/// </summary>
public class Browser
{
    private readonly Uri site;
    private readonly Dictionary<string, string> cookies = new Dictionary<string, string>();

    public Browser(string site)
    {
        this.site = new Uri(site);
    }

    public Uri Url { get; private set; }

    public int Status { get; private set; }

    public string Cookie(string name)
    {
        string value;
        return cookies.TryGetValue(name, out value) ? value : null;
    }

    public string Get(string path)
    {
        return Send(path, null);
    }

    /// <summary>Posts the name and value pairs as a form.</summary>
    public string Post(string path, params string[] fields)
    {
        StringBuilder form = new StringBuilder();
        for (int i = 0; i < fields.Length; i += 2)
        {
            // Only values are escaped, and the first pair has no "&". The pairs ("a", "x y") give
            // "a=x%20y".
            form.Append(i == 0 ? "" : "&").Append(fields[i]).Append('=').Append(Uri.EscapeDataString(fields[i + 1]));
        }
        return Send(path, form.ToString());
    }

    private string Send(string path, string form)
    {
        Url = new Uri(site, path);
        byte[] body = Encoding.UTF8.GetBytes(form ?? "");
        StringBuilder request = new StringBuilder();
        // With HTTP/1.0 the server closes the connection after its response, which lets ReadToEnd
        // below finish.
        request.Append(form == null ? "GET " : "POST ").Append(Url.PathAndQuery).Append(" HTTP/1.0\r\nHost: ").Append(Url.Authority).Append("\r\n");
        if (cookies.Count > 0) request.Append("Cookie: ").Append(string.Join("; ", cookies.Select(c => c.Key + "=" + c.Value))).Append("\r\n");
        // Content-Length is the UTF-8 byte count, which differs from the character count for
        // Chinese text.
        if (form != null) request.Append("Content-Type: application/x-www-form-urlencoded\r\nContent-Length: ").Append(body.Length).Append("\r\n");
        request.Append("\r\n");
        string response;
        using (TcpClient client = new TcpClient(Url.Host, Url.Port))
        using (NetworkStream stream = client.GetStream())
        {
            // Waits up to 300000 ms, five minutes, for each read.
            client.ReceiveTimeout = 300000;
            byte[] head = Encoding.UTF8.GetBytes(request.ToString());
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
            response = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
        }
        // Headers end at the first blank line, and the body starts four characters after it.
        int split = response.IndexOf("\r\n\r\n");
        string[] headers = response.Substring(0, split).Split(new[] { "\r\n" }, StringSplitOptions.None);
        // The status is the status line's second token, so "HTTP/1.1 302 Found" gives 302.
        Status = int.Parse(headers[0].Split(' ')[1]);
        string location = null;
        foreach (string header in headers.Skip(1))
        {
            // Splits at the first colon, so a value may itself contain colons.
            string name = header.Substring(0, header.IndexOf(':')), value = header.Substring(name.Length + 1).Trim();
            if (name == "Location") location = value;
            if (name != "Set-Cookie") continue;
            // Keeps only the name=value before the first ";". Path and expiry attributes are
            // dropped.
            string pair = value.Split(';')[0];
            string key = pair.Substring(0, pair.IndexOf('=')), content = pair.Substring(key.Length + 1);
            // A cleared cookie comes back empty and already expired.
            if (content.Length == 0) cookies.Remove(key); else cookies[key] = content;
        }
        // A 3xx with a Location is followed with a GET, recursively, so Url and Status describe
        // the last hop.
        return location != null && Status / 100 == 3 ? Send(location, null) : response.Substring(split + 4);
    }
}
