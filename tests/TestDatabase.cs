/*
 * Builds the test database once per process by piping the SQL script into a sqlite3 child process
 * inside a new temp folder. It then points the DataDirectory app-domain setting at that folder.
 * The work runs on the first call to Use, and later calls reuse the same folder.
 */
using System;
using System.Diagnostics;
using System.IO;

/// <summary>
/// A fresh database made from Web/App_Data/FAQ.sql with Debian's sqlite3, once for the test run,
/// with |DataDirectory| (App.config's connection string) pointed at it.
/// </summary>
public static class TestDatabase
{
    /// <summary>
    /// Lazy with a factory uses ExecutionAndPublication by default, so Create runs at most once
    /// even if tests call Use in parallel.
    /// </summary>
    private static readonly Lazy<string> folder = new Lazy<string>(Create);

    public static string RepoRoot
    {
        get
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up one directory at a time from the base directory until a folder contains the
            // script. For example, "/repo/tests/bin/" is trimmed to "/repo/tests/bin" and its
            // parent "/repo/tests" is checked next.
            while (!File.Exists(Path.Combine(dir, "Web", "App_Data", "FAQ.sql")))
            {
                // Trimming the trailing "/" makes GetDirectoryName return the parent, not the same
                // folder.
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }
    }

    public static void Use()
    {
        AppDomain.CurrentDomain.SetData("DataDirectory", folder.Value);
    }

    private static string Create()
    {
        string dir = Path.Combine(Path.GetTempPath(), "faq-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        ProcessStartInfo info = new ProcessStartInfo("sqlite3", Path.Combine(dir, "FAQ.db"));
        info.UseShellExecute = false;
        info.RedirectStandardInput = true;
        using (Process sqlite = Process.Start(info))
        {
            sqlite.StandardInput.Write(File.ReadAllText(Path.Combine(RepoRoot, "Web", "App_Data", "FAQ.sql")));
            // Closing standard input marks the end of the script, so sqlite3 can exit and
            // WaitForExit returns.
            sqlite.StandardInput.Close();
            sqlite.WaitForExit();
        }
        return dir + Path.DirectorySeparatorChar;
    }
}
