/*
 * Starts the application only when no other process with the same name is running; otherwise it
 * shows an error box and returns. The first instance creates a PhysicalDrive, stores the result of
 * smethod_15 in frmBrowser.string_8, and runs the About dialog as the main form.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Carving
{
    static class Program
	{
		[STAThread]
		private static void Main()
		{
		              
            string ProcName = Process.GetCurrentProcess().ProcessName;  
            Process[] byProcName = Process.GetProcessesByName(ProcName);  

            // A count of one means only this process is running.
            if (byProcName.Length <= 1)
            {
                Recovery.PhysicalMedia.PhysicalDrive physicalDrive = new Recovery.PhysicalMedia.PhysicalDrive();
                App.Imaging.frmBrowser.string_8 = Recovery.PhysicalMedia.PhysicalDrive.smethod_15();
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false); 
                Application.Run(new Dialogs.About());                
            }
            else 
            {             
                MessageBox.Show("An Instance of the application is already running. Verify the other instance of Application.", "Application Running", MessageBoxButtons.OK, MessageBoxIcon.Error);                       
            }    
		}
    }
}
