using System;
using System.IO;
using System.Text;

namespace Dialogs
{
    /// <summary>
    /// The product licence. It is kept in a small licence file in the user's application-data
    /// folder and read afresh by every instance: no file is the first run, a "Demo" file holds the
    /// time the demo began, and a "Licence" file holds the serial, the edition and the unlock key
    /// that the licence server gave for it. No key is made or checked here; only the server unlocks.
    /// A demo can scan and preview but not save (see Image_Control.RecoverFile).
    /// </summary>
    internal class LicenseManager
    {
        /// <summary>
        /// The demo runs this many days from the day it began; a clock set before that day ends it.
        /// </summary>
        private const int DemoDays = 30;

        public static LicenseStatus enum12_0;
        public static LicenseEdition enum13_0;
        public bool bool_0;
        private Enum11 state = Enum11.const_0;
        private string edition = "Demo";
        private string licenseFile;

        public LicenseManager()
        {
            this.licenseFile = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zalrenix"), "Photo Recovery"), "License.dll");
            if (File.Exists(this.licenseFile))
            {
                string[] lines = File.ReadAllLines(this.licenseFile);
                long ticks;
                if (IsLicence(lines))
                {
                    this.state = Enum11.const_1;
                    this.edition = lines[2];
                    this.bool_0 = true;
                }
                else if ((lines.Length >= 2) && (lines[0] == "Demo") && long.TryParse(lines[1], out ticks)
                    && (ticks <= DateTime.UtcNow.Ticks) && (ticks > DateTime.UtcNow.AddDays(-DemoDays).Ticks))
                {
                    this.state = Enum11.const_3;
                }
                else
                {
                    // An expired demo, or a file that reads as neither.
                    this.state = Enum11.const_2;
                }
            }
            enum12_0 = (LicenseStatus)this.state;
            if (this.edition == "Home")
            {
                enum13_0 = LicenseEdition.const_0;
            }
            else if (this.edition == "Business")
            {
                enum13_0 = LicenseEdition.const_1;
            }
            else if (this.edition == "Technical")
            {
                enum13_0 = LicenseEdition.const_2;
            }
            else
            {
                enum13_0 = LicenseEdition.const_3;
            }
        }

        public Enum11 method_2()
        {
            return this.state;
        }

        /// <summary>
        /// The edition name ("Home", "Business", "Technical"), or "Demo" while not registered.
        /// </summary>
        public string method_13()
        {
            return this.edition;
        }

        /// <summary>
        /// Starts the demo on the first run; a demo already begun keeps its first day.
        /// </summary>
        public void method_11()
        {
            if (!File.Exists(this.licenseFile))
            {
                this.Write(new string[] { "Demo", DateTime.UtcNow.Ticks.ToString() });
            }
        }

        /// <summary>
        /// Asks the licence server for the unlock key of a serial. Returns "" when the server cannot
        /// be reached, its "count" or "invalid", or the unlock key, which is then kept as the
        /// licence. The server's reply is text: the key, then on a second line the edition.
        /// </summary>
        public string method_14(string serial)
        {
            byte[] reply = new DataRecoveryClient.WebServiceClient().QueryService(serial, Environment.MachineName, "", "", 0, 0L, "", "");
            if (reply == null)
            {
                return "";
            }
            string text = Encoding.UTF8.GetString(reply);
            if ((text == "") || (text == "count") || (text == "invalid"))
            {
                return text;
            }
            string[] parts = text.Split('\n');
            this.Write(new string[] { "Licence", serial, (parts.Length > 1) ? parts[1].Trim() : "", parts[0].Trim() });
            return parts[0].Trim();
        }

        /// <summary>
        /// Restores a licence file kept from an earlier activation; 1 when it holds a licence.
        /// </summary>
        public int method_7(string path)
        {
            if (!File.Exists(path) || !IsLicence(File.ReadAllLines(path)))
            {
                return 0;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(this.licenseFile));
            File.Copy(path, this.licenseFile, true);
            return 1;
        }

        private static bool IsLicence(string[] lines)
        {
            return (lines.Length >= 4) && (lines[0] == "Licence") && (lines[3] != "");
        }

        private void Write(string[] lines)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(this.licenseFile));
            File.WriteAllLines(this.licenseFile, lines);
        }

        /// <summary>
        /// const_0 first run, const_1 registered, const_2 demo expired, const_3 demo running.
        /// </summary>
        internal enum Enum11
        {
            const_0,
            const_1,
            const_2,
            const_3
        }

        /// <summary>
        /// The state of the last licence read, in the order of Enum11.
        /// </summary>
        internal enum LicenseStatus
        {
            const_0,
            const_1,
            const_2,
            const_3
        }

        /// <summary>
        /// The edition of the last licence read, in the order of About.EditionType: Home,
        /// Business, Technical, Demo.
        /// </summary>
        internal enum LicenseEdition
        {
            const_0,
            const_1,
            const_2,
            const_3
        }
    }
}
