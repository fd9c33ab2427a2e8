/*
 * Opens Windows folders, settings pages and bundled tool executables through the shell, with one
 * static method per target. The folder openers build a path from a known system location and pass
 * it to OpenFolder, which opens only existing directories. The tool launchers look for executables
 * under an Apps folder beside the application and start one only if the file exists. Launch
 * failures are caught and dropped, so callers get no signal when nothing opens.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace GalraZo.Services
{
    public static class FileSystemService
    {
        public static void OpenFolder(string path)
        {
            // A missing directory and any exception both end the call silently.
            try
            {
                if (Directory.Exists(path))
                {
                    // UseShellExecute hands the path to the shell so that a directory opens in its
                    // default file browser; without it the path would be treated as a program to
                    // run, and the launch would fail.
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = path,
                        UseShellExecute = true
                    });
                }
            }
            catch (Exception)
            {
            }
        }

        public static void OpenRecent()
        {
            // The per-user folder of recent-item shortcuts, resolved by the platform rather than
            // built by hand.
            string recentPath = Environment.GetFolderPath(Environment.SpecialFolder.Recent);
            OpenFolder(recentPath);
        }

        public static void OpenPrefetch()
        {
            // Built under the Windows directory, so C:\Windows becomes C:\Windows\Prefetch.
            string prefetchPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Windows),
                "Prefetch"
            );
            OpenFolder(prefetchPath);
        }

        public static void OpenHistory()
        {
            // Built from the user profile rather than from LocalApplicationData, which gives
            // <profile>\AppData\Local\Microsoft\Windows\History.
            string historyPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                "AppData", "Local", "Microsoft", "Windows", "History"
            );
            OpenFolder(historyPath);
        }

        public static void OpenLibCached()
        {
            // Looks in the current user's temp folder; when the folder is absent, nothing opens.
            string libPath = Path.Combine(Path.GetTempPath(), "libCachedImageData_v2");
            if (Directory.Exists(libPath))
            {
                OpenFolder(libPath);
            }
        }

        public static void OpenProgramFiles()
        {
            // A 64-bit process resolves this to the 64-bit Program Files folder, and a 32-bit
            // process gets the x86 one.
            OpenFolder(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
        }

        public static void OpenAppData()
        {
            // ApplicationData is the Roaming folder, so its parent is AppData itself:
            // <profile>\AppData\Roaming gives <profile>\AppData. A root path has no parent and
            // yields null, which is skipped.
            string appDataPath = Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData))?.FullName;
            if (appDataPath != null)
            {
                OpenFolder(appDataPath);
            }
        }

        public static void OpenNetworkSettings()
        {
            try
            {
                // This is a settings URI, not a file, so it opens only through shell execution.
                Process.Start(new ProcessStartInfo
                {
                    FileName = "ms-settings:network",
                    UseShellExecute = true
                });
            }
            catch { }
        }

        public static void OpenDeviceManager()
        {
            try
            {
                // The shell resolves the console file name and opens it in the management console
                // host.
                Process.Start(new ProcessStartInfo
                {
                    FileName = "devmgmt.msc",
                    UseShellExecute = true
                });
            }
            catch { }
        }

        public static void OpenEverything()
        {
            try
            {
                // Bundled tools are found relative to BaseDirectory, the application's own folder,
                // not the current working directory, so they are still found when the app is
                // started from elsewhere.
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Apps", "everything.exe");
                if (File.Exists(path))
                {
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = path,
                        UseShellExecute = true
                    });
                }
            }
            catch { }
        }

        public static void OpenLastActivityView()
        {
            try
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Apps", "lastactivityview.exe");
                if (File.Exists(path))
                {
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = path,
                        UseShellExecute = true
                    });
                }
            }
            catch { }
        }

        public static void OpenShellBagAnalyzer()
        {
            try
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Apps", "shellbag.exe");
                if (File.Exists(path))
                {
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = path,
                        UseShellExecute = true
                    });
                }
            }
            catch { }
        }

        public static void OpenExecutedProgramsList()
        {
            try
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Apps", "executedprogramslist.exe");
                if (File.Exists(path))
                {
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = path,
                        UseShellExecute = true
                    });
                }
            }
            catch { }
        }

        public static void OpenBrowserDownloadsView()
        {
            try
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Apps", "browserdownloadsview.exe");
                if (File.Exists(path))
                {
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = path,
                        UseShellExecute = true
                    });
                }
            }
            catch { }
        }

        public static void OpenUSBDeview()
        {
            try
            {
                // Follows the same pattern as the other bundled tools: a missing file is silently
                // ignored.
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Apps", "USBDeview.exe");
                if (File.Exists(path))
                {
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = path,
                        UseShellExecute = true
                    });
                }
            }
            catch { }
        }

        public static void OpenSystemInformer()
        {
            try
            {
                // This tool sits in an architecture subfolder, so both the file path and the
                // working directory point into Apps\SystemInformer\amd64.
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Apps", "SystemInformer", "amd64", "SystemInformer.exe");
                if (File.Exists(path))
                {
                    // The working directory makes relative paths used by the tool resolve in its
                    // own folder. The elevation verb shows a UAC prompt, and declining it throws
                    // an exception that the empty catch absorbs.
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = path,
                        UseShellExecute = true,
                        WorkingDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Apps", "SystemInformer", "amd64"),
                        Verb = "runas" // Запрашиваем права администратора
                    });
                }
            }
            catch { }
        }
    }
}
