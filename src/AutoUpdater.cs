using System;
using System.Net;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

public class AutoUpdater
{
    // URLs to check the latest version and download the .exe
    private static string serverVersionFileUrl = Environment.GetEnvironmentVariable("SERVER_VERSION_FILE_URL") ?? "https://raw.githubusercontent.com/example-user/MyAutoUpdateApp/main/version.txt";  // Version file hosted on GitHub
    private static string serverExeUrl = Environment.GetEnvironmentVariable("SERVER_EXE_URL") ?? "https://github.com/example-user/MyAutoUpdateApp/releases/latest/download/update.exe";  // Latest .exe file URL
    private static string currentExePath = Application.ExecutablePath;  // Path to the current .exe

    // This method checks for updates and compares versions
    public static void CheckForUpdates()
    {
        // Fetch the latest version from the server
        string latestVersion = GetLatestVersion();
        string currentVersion = GetCurrentVersion();

        // Compare versions
        if (new Version(latestVersion) > new Version(currentVersion))
        {
            DialogResult result = MessageBox.Show("New version is available. Do you want to update?", "Update Available", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                // Download and update the .exe file
                DownloadAndUpdateExe();
            }
        }
        else
        {
            MessageBox.Show("Your app is up to date.");
        }
    }

    // Fetch the latest version from the server
    private static string GetLatestVersion()
    {
        using (WebClient client = new WebClient())
        {
            // Trim drops the trailing newline a text file often ends with, which would otherwise
            // break Version parsing.
            return client.DownloadString(serverVersionFileUrl).Trim();
        }
    }

    // Get the current version from the application (assembly)
    private static string GetCurrentVersion()
    {
        Assembly assembly = Assembly.GetExecutingAssembly();
        Version version = assembly.GetName().Version;
        return version.ToString();
    }

    // Download the new .exe from the server and replace the current .exe
    private static void DownloadAndUpdateExe()
    {
        using (WebClient client = new WebClient())
        {
            // Download the latest .exe
            string tempExePath = Path.Combine(Path.GetTempPath(), "latest.exe");
            client.DownloadFile(serverExeUrl, tempExePath);

            // Replace the current .exe with the downloaded one
            // The running .exe is locked but can be renamed, and the temp folder may be on another volume
            string oldExePath = currentExePath + ".old";
            // Clears any .old left by an earlier update, because File.Move throws if the target
            // exists. Delete does nothing when the file is absent.
            File.Delete(oldExePath);
            File.Move(currentExePath, oldExePath);
            // The new file takes the name the running exe just gave up, so Restart below launches
            // it.
            File.Move(tempExePath, currentExePath);

            // Show a message and restart the app
            MessageBox.Show("Update completed successfully. Restarting the app.");
            Application.Restart();
        }
    }
}
