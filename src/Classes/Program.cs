/*
 * Reads command-line switches into static flags on PeltaRix, then lets only one copy of the
 * program run by taking a named global mutex before the main form starts. Switches are matched
 * case-insensitively and unknown ones are ignored. The help switch shows a message and returns
 * before the mutex is touched, but switches read before it have already set their flags and
 * logged.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

namespace SolnoVo.Classes
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i].ToLower() == "-reset")
                {
                    PeltaRix.ResetSettings = true;
                    Log.Add("Command line option: -reset");
                }
                else if (args[i].ToLower() == "-noupdates" || args[i].ToLower() == "-noupdate")
                {
                    PeltaRix.DisableUpdates = true;
                    Log.Add("Command line option: -noupdates");
                }
                else if (args[i].ToLower() == "-stats" || args[i].ToLower() == "-stat")
                {
                    PeltaRix.ShowRendererStats = true;
                    Log.Add("Command line option: -stats");
                }
                else if (args[i].ToLower() == "-help" || args[i].ToLower() == "--help" || args[i].ToLower() == "/?")
                {
                    MessageBox.Show("List of available command-line parameters:\n\n-reset - Resets configuration file.\n-noupdates - Disables update checking at startup.\n-stats - Framerate statistics of layers and renderer (for debugging only).\n", @"PeltaRix");
                    return;
                }
            }

            // The using block holds the mutex for as long as Application.Run runs, so a second
            // launch is refused until the main form closes. The Global prefix makes the name
            // visible across Windows sessions.
            using (var mutex = new Mutex(false, @"Global\55d085ed-cea0-4e51-89b9-820643e165ba"))
            {
                // A zero timeout tries to take the mutex without waiting and returns false at once
                // if another process holds it.
                if (!mutex.WaitOne(0, false))
                {
                    MessageBox.Show(@"Another instance of PeltaRix is already running.", @"PeltaRix Error");
                    return;
                }

                DllHook.SetProcessDPIAware();

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // With the invariant culture, numbers formatted on this thread, such as the rates
                // in the session stats, always use "." as the decimal separator, whatever the
                // user's locale.
                Application.CurrentCulture = CultureInfo.InvariantCulture;
                Application.Run(new MainForm());
            }
        }
    }
}
