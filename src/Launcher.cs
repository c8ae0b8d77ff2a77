/*
 * Opens a local HTML app from the "app" folder beside this executable in a browser window with no
 * address bar or tabs. Main first checks that the page exists, then builds a file URL from its
 * path. It tries known install paths for Edge, Chrome and Brave in order, using the --app flag. If
 * none of them starts, it hands the file to the system, and shows the path in a message if that
 * also fails.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

static class Launcher
{
    [STAThread]
    static void Main()
    {
        // The executable's own folder is used, so the app is found whatever the current working
        // directory is.
        string baseDir = AppDomain.CurrentDomain.BaseDirectory;
        string appPath = Path.Combine(baseDir, "app", "index.html");

        if (!File.Exists(appPath))
        {
            MessageBox.Show(
                "The 'app' folder was not found next to this program.\n\n" +
                "Please extract (unzip) the complete NORNEREX-Image-to-PDF folder first, " +
                "then run the program again.",
                "NORNEREX Image to PDF",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
            return;
        }

        string url = new Uri(appPath).AbsoluteUri;
        string pf = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        // Where the x86 variable is absent, it falls back to Program Files, so the same path may
        // simply be checked twice.
        string pf86 = Environment.GetEnvironmentVariable("ProgramFiles(x86)") ?? pf;
        string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        string[] candidates = new string[]
        {
            Path.Combine(pf86, "Microsoft\\Edge\\Application\\msedge.exe"),
            Path.Combine(pf, "Microsoft\\Edge\\Application\\msedge.exe"),
            Path.Combine(local, "Microsoft\\Edge\\Application\\msedge.exe"),
            Path.Combine(pf, "Google\\Chrome\\Application\\chrome.exe"),
            Path.Combine(pf86, "Google\\Chrome\\Application\\chrome.exe"),
            Path.Combine(local, "Google\\Chrome\\Application\\chrome.exe"),
            Path.Combine(pf, "BraveSoftware\\Brave-Browser\\Application\\brave.exe"),
            Path.Combine(local, "BraveSoftware\\Brave-Browser\\Application\\brave.exe")
        };

        foreach (string c in candidates)
        {
            if (File.Exists(c))
            {
                // A start failure is ignored so that the next candidate browser is tried.
                try
                {
                    var si = new ProcessStartInfo(c, "--app=\"" + url + "\" --window-size=1150,860 --no-first-run --no-default-browser-check");
                    si.UseShellExecute = false;
                    Process.Start(si);
                    return;
                }
                catch { }
            }
        }

        // Fallback: open in the default browser
        try
        {
            Process.Start(appPath);
        }
        catch (Exception ex)
        {
            MessageBox.Show("Could not open a web browser.\n\nOpen this file manually:\n" + appPath + "\n\n" + ex.Message,
                "NORNEREX Image to PDF", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
