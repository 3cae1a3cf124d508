using System.IO;
using System.Windows.Forms;

namespace RawRecoveryWizard
{
    /// <summary>
    /// The search's progress window; while it runs, results go to the results file through writer.
    /// </summary>
    public class ProgressClass : Form
    {
        public static StreamWriter writer;
    }
}
