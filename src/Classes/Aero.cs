/*
 * Wraps the Desktop Window Manager's composition calls from dwmapi.dll, so the desktop's Aero
 * composition can be read, switched on or off, and tested for support by Windows version.
 */
namespace SolnoVo.Classes
{
    using System.Runtime.InteropServices;

    public static class Aero
    {
        #region DLL Imports

        [DllImport("dwmapi.dll")]
        static extern int DwmEnableComposition(bool enable);

        [DllImport("dwmapi.dll")]
        static extern int DwmIsCompositionEnabled(ref bool isEnabled);

        #endregion

        public static bool Enabled
        {
            get
            {
                bool enabled = false;
                // The returned status code is discarded, so if the query fails, enabled keeps its
                // initial false.
                DwmIsCompositionEnabled(ref enabled);
                return enabled;
            }

            set { DwmEnableComposition(value); }
        }

        public static bool Supported
        {
            get
            {
                var version = System.Environment.OSVersion.Version;
                // True only for major version 6 with minor below 2, or major below 6. Tracing it:
                // 6.1 gives true, 6.2 gives false, 10.0 gives false because 10 is not below 7, and
                // 5.1 gives true.
                return (version.Major != 6 || (version.Minor < 2)) && version.Major < 7;
            }
            // Assignments are accepted and ignored, so Supported always reflects the running OS.
            set { }
        }

    }
}
