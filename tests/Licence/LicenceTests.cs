using System;
using System.Diagnostics;
using System.IO;
using Dialogs;
using Xunit;

namespace Tests.Licence
{
    /// <summary>
    /// The licence as the start screen reads it. Each test gets an empty application-data folder
    /// (on Mono it follows XDG_CONFIG_HOME), where the licence file is kept.
    /// </summary>
    public class LicenceTests : IDisposable
    {
        private readonly string appData = Path.Combine(Path.GetTempPath(), "licence-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public LicenceTests()
        {
            Directory.CreateDirectory(this.appData);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", this.appData);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", this.oldConfigHome);
            Directory.Delete(this.appData, true);
        }

        [Fact]
        public void FirstRunStartsADemoThatExpiresAfterItsDaysOrWhenTheClockGoesBack()
        {
            LicenseManager first = new LicenseManager();
            Assert.Equal(LicenseManager.Enum11.const_0, first.method_2());
            Assert.False(first.bool_0);

            first.method_11();
            LicenseManager demo = new LicenseManager();
            Assert.Equal(LicenseManager.Enum11.const_3, demo.method_2());
            Assert.False(demo.bool_0);
            Assert.Equal("Demo", demo.method_13());

            // The demo began 31 days ago: expired, and starting it again does not restart it.
            string file = Directory.GetFiles(this.appData, "*", SearchOption.AllDirectories)[0];
            File.WriteAllLines(file, new string[] { "Demo", DateTime.UtcNow.AddDays(-31).Ticks.ToString() });
            new LicenseManager().method_11();
            LicenseManager expired = new LicenseManager();
            Assert.Equal(LicenseManager.Enum11.const_2, expired.method_2());
            Assert.False(expired.bool_0);
            // The registration dialog then offers Restore.
            Assert.Equal(LicenseManager.LicenseStatus.const_2, LicenseManager.enum12_0);
            Assert.Equal(LicenseManager.LicenseEdition.const_3, LicenseManager.enum13_0);

            // A demo that began after today's date (the clock was set back) is expired too.
            File.WriteAllLines(file, new string[] { "Demo", DateTime.UtcNow.AddDays(2).Ticks.ToString() });
            Assert.Equal(LicenseManager.Enum11.const_2, new LicenseManager().method_2());

            // A file that cannot be restored as a licence is refused.
            Assert.Equal(0, new LicenseManager().method_7(file));
            Assert.Equal(0, new LicenseManager().method_7(""));
        }

        [Fact]
        public void TheLicenceServerRefusesASerialAndNothingIsUnlocked()
        {
            string script = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(script, "stubs/LicenceServer/licence_server.py")))
            {
                script = Path.GetDirectoryName(script.TrimEnd('/'));
            }
            ProcessStartInfo start = new ProcessStartInfo("python3", "\"" + Path.Combine(script, "stubs/LicenceServer/licence_server.py") + "\" 0") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process server = Process.Start(start))
            {
                try
                {
                    string port = server.StandardOutput.ReadLine().Split(' ')[2];
                    NtfsRecovery.Settings.Default["normeza32_Connection_az"] = "http://127.0.0.1:" + port + "/az.asmx";
                    Assert.Equal("invalid", new LicenseManager().method_14("ABCD-EFGH-1234-5678"));
                    LicenseManager after = new LicenseManager();
                    Assert.Equal(LicenseManager.Enum11.const_0, after.method_2());
                    Assert.False(after.bool_0);
                }
                finally
                {
                    server.Kill();
                }
            }
            // With the server gone the dialog is told it cannot connect.
            Assert.Equal("", new LicenseManager().method_14("ABCD-EFGH-1234-5678"));
        }
    }
}
