/*
 * Runs the installutil tool under mono on each installer assembly, first to install and then to
 * uninstall it. It checks the tool's standard output for the package's registered and removed
 * messages.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class InstallerTests
{
    /// <summary>Runs Mono's installutil, which takes a path starting with '/' for an option.</summary>
    private static string InstallUtil(string arguments, string directory)
    {
        // The tool is looked for beside the assembly that defines object, that is, in the
        // runtime's own library directory.
        string installUtil = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "installutil.exe");
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + installUtil + "\" " + arguments)
        {
            WorkingDirectory = directory,
            RedirectStandardOutput = true,
            UseShellExecute = false
        };
        using (Process process = Process.Start(start))
        {
            string output = process.StandardOutput.ReadToEnd();
            // Output is read to the end before waiting, so a full pipe buffer cannot stall the
            // child process while the test waits on it.
            process.WaitForExit();
            return output;
        }
    }

    [Theory]
    [InlineData(typeof(ASMXGuidancePackageInstaller.InstallerClass))]
    [InlineData(typeof(DataAccessGuidancePackageInstaller.InstallerClass))]
    public void InstallutilInstallsAndUninstallsThePackage(Type installer)
    {
        // CodeBase is a URI, so it is turned into a local path before it is split into file name
        // and directory.
        string path = new Uri(installer.Assembly.CodeBase).LocalPath;
        string file = Path.GetFileName(path);
        string directory = Path.GetDirectoryName(path);
        string package = "Guidance package " + installer.Assembly.GetName().Name;

        Assert.Contains(package + " registered.", InstallUtil(file, directory));
        Assert.Contains(package + " removed.", InstallUtil("/uninstall " + file, directory));
    }
}
