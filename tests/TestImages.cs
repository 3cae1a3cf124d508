/*
 * Builds the disk images on first access by running a Python script, then caches the folder for
 * the life of the process.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>
    /// Makes the test disk images once (tests/data/make_images.py) in a temporary folder and points
    /// the disk stand-in (STUB_DRIVES) at it.
    /// </summary>
    public static class TestImages
    {
        private static string folder;

        public static string Folder
        {
            get
            {
                // The lock keeps parallel tests from running the script twice.
                lock (typeof(TestImages))
                {
                    if (folder == null)
                    {
                        // The process id gives each test run its own folder.
                        string target = Path.Combine(Path.GetTempPath(), "recovery-tests-" + Process.GetCurrentProcess().Id);
                        string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "make_images.py");
                        // The paths are quoted so that folders with spaces reach the script as
                        // single arguments.
                        Process make = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" \"" + target + "\"") { UseShellExecute = false });
                        make.WaitForExit();
                        if (make.ExitCode != 0)
                        {
                            // Folder stays null after a failure, so the next access runs the
                            // script again.
                            throw new InvalidOperationException("make_images.py failed");
                        }
                        // This is set before the folder is cached, so any caller that gets a
                        // folder also sees the variable.
                        Environment.SetEnvironmentVariable("STUB_DRIVES", target);
                        folder = target;
                    }
                    return folder;
                }
            }
        }

        public static string PathOf(string name)
        {
            return Path.Combine(Folder, name);
        }
    }
}
