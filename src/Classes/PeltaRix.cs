/*
 * Keeps the program's settings in the static Settings object. LoadSettings fills it from
 * settings.xml in the current directory, MakeSettingsCompatible migrates it to the current version
 * stamp, and SaveSettings writes it back as indented XML. CreateDebugLog and SaveSettings(null)
 * both read Settings, so they assume a successful load or an assigned value. The debug log
 * deep-copies the settings through Clone and blanks credential fields on the copy. It then appends
 * the text of SolnoVolog.txt and the in-memory FFmpeg log. DefaultPresentation builds a one-canvas
 * presentation whose single layer captures the primary monitor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using SolnoVo.Classes;


using Console = System.Console;
using File = System.IO.File;

namespace SolnoVo.Classes

{
    public static class PeltaRix

    {

        #region Settings

        /// <summary>
        /// A relative path, so it resolves against the process's current directory, not necessarily
        /// the executable's folder.
        /// </summary>
        const string SettingsFile = "settings.xml"; // Variable for the settings file
        /// <summary>
        /// Backing field for TempLocation; it stays null until the property is first read.
        /// </summary>
        static string _tempLocation;
        public const bool SettingsPortable = true;
        /// <summary>
        /// LoadSettings sets this to null when the file has no Main element. It leaves the field
        /// unchanged when the file is missing or fails to parse.
        /// </summary>
        public static SettingClass Settings;
        public static bool ResetSettings = false;
        public static bool DisableUpdates = false;
        public static bool ShowRendererStats = false;
        /// <summary>
        /// Compared as an exact string. Any other stored value, even "1.10", goes through
        /// MakeSettingsCompatible and is restamped with this value.
        /// </summary>
        internal const string SettingsVersion = "1.1"; // Variable for the settings version

        /// <summary>
        /// Created lazily on first use as a random subfolder under %TEMP%\PeltaRix\, so separate
        /// runs do not share files; the value always ends with a backslash.
        /// </summary>
        public static string TempLocation
        {
            get
            {
                if (_tempLocation == null)
                {
                    // Path.GetRandomFileName supplies a random folder name under PeltaRix.
                    // CreateDirectory also creates the PeltaRix folder itself if it does not exist
                    // yet.
                    _tempLocation = Path.Combine(Path.GetTempPath(), @"PeltaRix\", Path.GetRandomFileName()) + "\\";
                    Directory.CreateDirectory(_tempLocation);
                }
                return _tempLocation;
            }
        }

        /// <summary>
        /// Loads settings from XML file.
        /// Returns false if the file is missing or incorrect.
        /// </summary>
        /// <returns>bool</returns>
        public static bool LoadSettings()
        {
            // A missing file returns false without touching Settings.
            if (!File.Exists(SettingsFile)) return false;
            var serializer = new XmlSerializer(typeof (SettingClass));

            using (var reader = new StreamReader(SettingsFile))
            {
                try
                {
                    Settings = (SettingClass)serializer.Deserialize(reader);
                    // A document that parses but has no Main element is treated as invalid.
                    // Settings is cleared so that no caller sees a partly filled object.
                    if (Settings.Main == null)
                    {
                        Settings = null;
                        return false;
                    }
                }
                catch
                {
                    // Any deserialization error returns false. The assignment never happened, so
                    // Settings keeps its previous value.
                    return false;
                }
            }

            // This runs before migration, so AeroOn is used exactly as stored in the file.
            Aero.Enabled = Settings.Main.AeroOn;
            // Migration changes only the in-memory object. settings.xml keeps its old version
            // until SaveSettings is called.
            MakeSettingsCompatible(Settings);
            return true;
        }

        public static void SaveSettings(SettingClass input)
        {
            // A null input saves the current Settings. In that case Settings must be non-null,
            // because it is migrated and serialized next.
            var output = input ?? Settings;
            // Stamps the current version before writing, so every saved file carries the current
            // SettingsVersion.
            MakeSettingsCompatible(output);
            var serializer = new XmlSerializer(typeof (SettingClass));
            var writerSettings =
                new XmlWriterSettings
                {
                    Indent = true,
                    NewLineOnAttributes = true
                };
            // XmlWriter.Create replaces any existing settings.xml. Disposing the writer flushes it
            // to disk.
            using (var writer = XmlWriter.Create(SettingsFile, writerSettings))
            {
                serializer.Serialize(writer, output);
            }
        }

        /// <summary>
        /// Updates settings version.
        /// </summary>
        /// <param name="settings">Settings class</param>
        public static void MakeSettingsCompatible(SettingClass settings)
        {
            if (settings.SettingsVersion != SettingsVersion)
            {
                if (settings.SettingsVersion == null)
                {
                    settings.SettingsVersion = "1.0";
                }
                decimal versionNum = 0;
                // Worked cases: null becomes "1.0", parses to 1.0, and migrates because 1.0 < 1.1.
                // "1.2" parses, is not below 1.1, and is only restamped. Text that does not parse
                // falls back to 1.0 and migrates.
                if (!decimal.TryParse(settings.SettingsVersion, NumberStyles.Any, CultureInfo.InvariantCulture, out versionNum)) versionNum = 1.0M;

                // Migrate settings from 1.0 to 1.1
                if (versionNum < 1.1M)
                {
                    // From 1.0 to 1.1
                    if (settings.Capture.VideoInput != "SolnoVo")
                    {
                        // The notice appears only when the stored input was something other than
                        // "SolnoVo". A file already set to it migrates silently.
                        settings.Capture.VideoInput = "SolnoVo";
                        MessageBox.Show("Overriding the main scene management with other DirectShow video capture device from options is now disabled and not supported anymore.\n\nYou can still use your previously used DirectShow device on our scene management system by pressing the second New-button from bottom, choosing DirectShow Device as layer type, and selecting your device from the list.\n\nPlease contact the developers if you have problems regarding this change via the support webchat or forums.", @"PeltaRix Notice", MessageBoxButtons.OK);
                    }

                    foreach (var profile in settings.EncodeProfileList)
                    {
                        // The comparisons are exact strings. Only profiles with AudioFormat "AAC"
                        // and AudioBitrate "320" are lowered to "256"; all other profiles are left
                        // as they are.
                        if (profile.AudioFormat == @"AAC" && profile.AudioBitrate == @"320") profile.AudioBitrate = @"256";
                    }

                    if (settings.Capture.VideoAdapter == null) settings.Capture.VideoAdapter = "";
                    // Every file migrated from 1.0 ends with MinimizeToTray true, whatever it held
                    // before.
                    settings.Main.MinimizeToTray = true;
                }

                settings.SettingsVersion = SettingsVersion;
            }
        }

        #endregion

        public static string CreateDebugLog()
        {
            try
            {
                // The settings dump is written to dump.txt in the temp folder. It is then read
                // back line by line and deleted before the method returns.
                var output = Path.Combine(TempLocation, "dump.txt");
                // Create Settings File
                var clone = Clone(Settings);
                // Clone makes a deep copy through an XML round trip. Blanking these fields hides
                // credentials in the dump without changing the live Settings.
                foreach (var serviceProfile in clone.ServiceProfileList)
                {
                    serviceProfile.Password = "";
                    serviceProfile.UserName = "";
                    serviceProfile.Rtmpurl = "";
                    serviceProfile.StreamKey = "";
                    serviceProfile.TwitchCode = "";
                }

                var serializer = new XmlSerializer(typeof(SettingClass));
                var writerSettings =
                    new XmlWriterSettings
                    {
                        Indent = true,
                        NewLineOnAttributes = true
                    };
                using (var writer = XmlWriter.Create(output, writerSettings))
                {
                    serializer.Serialize(writer, clone);
                }

                var result = Global.Full + "\n";

                result += "\n";
                result += "+----------+\n";
                result += "+ Settings |\n";
                result += "+----------+\n\n";
                var lines = File.ReadAllLines(output);
                // Each line gets "\n" appended, so the dump uses \n line endings whatever the XML
                // writer produced.
                result = lines.Aggregate(result, (current, line) => current + (line + "\n"));
                File.Delete(output);
                result += "\n";

                result += "+---------------------+\n";
                result += "| SolnoVo (Renderer) |\n";
                result += "+---------------------+\n\n";

                try
                {
                    // FileShare.ReadWrite lets this read succeed while another handle still has
                    // the file open for writing. The path is relative to the current directory.
                    using (var fs = new FileStream("SolnoVolog.txt", System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite))
                    using (var sr = new StreamReader(fs))
                    {
                        result += sr.ReadToEnd();
                    }
                }
                catch (Exception exception)
                {
                    // A missing or locked log shows a dialog but does not stop the method. The
                    // result is still returned, with nothing after the renderer header.
                    var failedFile = new DialogBox("Error!", "Failed to load SolnoVolog.txt:\n\n" + exception.Message, MessageBoxButtons.OK, false, false);
                    failedFile.ShowDialog();
                }

                result += "\n";
                result += "+--------+\n";
                result += "| FFmpeg |\n";
                result += "+--------+\n\n";
                // Each log entry becomes "[LogTime] Message" on its own line, in list order.
                result = Log.LogList.Aggregate(result, (current, line) => current + ("[" + line.LogTime + "] " + line.Message + "\n"));

                // DateTime.Now is formatted as local time using the current culture's format.
                result += "\nLog Saved on " + DateTime.Now;


                return result;
            }
            catch (Exception exception)
            {
                // Any other failure shows the message and stack trace, then returns null, so
                // callers must handle a null result.
                var errorBox = new DialogBox("Error!", "Something went wrong with saving the Debug Log!\n\n" + exception.Message + "\n\n" + exception.StackTrace, MessageBoxButtons.OK, false, false);
                errorBox.ShowDialog();
                return null;
            }
        }

        //For deep-cloning
        public static T Clone<T>(T source)
        {
            // IsSerializable checks for the [Serializable] attribute, which XmlSerializer itself
            // does not need; T must carry it anyway. Only public read/write members survive the
            // XML round trip, so the copy holds defaults for anything else.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable.", "source");
            }

            // Don't serialize a null object, simply return the default for that object
            if (ReferenceEquals(source, null))
            {
                // A null source returns default(T) and never reaches the serializer.
                return default(T);
            }

            var serializer = new XmlSerializer(typeof(T));
            Stream stream = new MemoryStream();
            using (stream)
            {
                serializer.Serialize(stream, source);
                // Rewinds to the start; without this, Deserialize would begin at the end of the
                // written data.
                stream.Seek(0, SeekOrigin.Begin);
                return (T)serializer.Deserialize(stream);
            }
        }

        public static Presentation DefaultPresentation()
        {
            var presentation = new Presentation();

            var defaultCanvas = new Canvas();
            var canvasList = new List<Canvas>();
            var defaultLayerList = new List<BaseLayer>();
            var screenBounds = new Rectangle();
            var displayName = "";
            // If no screen were marked primary, the loop would not run. screenBounds would stay an
            // empty rectangle and displayName an empty string.
            foreach (
                var screen in Screen.AllScreens.Where(temp => temp.Primary))
            {
                screenBounds = screen.Bounds;
                // For example, a 1920 by 1080 screen gives "[1920x1080] ", which is followed by
                // the device description.
                displayName = "[" + screenBounds.Size.Width + "x" + screenBounds.Size.Height + "] ";
                var displayDevice = new DllHook.DISPLAY_DEVICE();
                displayDevice.cb = Marshal.SizeOf(displayDevice);

                // Passing the screen's device name with index 0 asks for the first device attached
                // to that display. If the call fails, the screen's own DeviceName is used instead.
                if (DllHook.EnumDisplayDevices(screen.DeviceName, 0, ref displayDevice, 0))
                {
                    displayName += displayDevice.DeviceString;
                }
                else
                {
                    displayName += screen.DeviceName;
                }
            }
            presentation.PresentationName = "Presentation Name";
            // The layer's edges copy the primary screen's bounds, and Bot takes Rectangle.Bottom,
            // which is Top plus Height. HRatio is height over width, for example 1080 / 1920 =
            // 0.5625, while WRatio is 1.
            var capture = new CaptureLayer()
            {
                LayerName = "Default Layer (Screen Monitor): " + displayName,
                LayerType = "Screen",
                CaptureType = 1,
                Top = screenBounds.Top,
                Bot = screenBounds.Bottom,
                Left = screenBounds.Left,
                Right = screenBounds.Right,
                Alpha = 1,
                Visible = true,
                Locked = false,
                X = 0,
                Y = 0,
                XRatio = 0,
                YRatio = 0,
                CaptureCursor = true,
                CaptureLayered = false,
                WindowName = "",
                WRatio = 1,
                HRatio = Convert.ToSingle(screenBounds.Height) / Convert.ToSingle(screenBounds.Width)
            };
            // The presentation ends with exactly one canvas holding this one capture layer.
            defaultLayerList.Add(capture);
            defaultCanvas.LayerList = defaultLayerList;
            defaultCanvas.CanvasName = "Default Canvas";
            canvasList.Add(defaultCanvas);
            presentation.CanvasList = canvasList;
            return presentation;
        }

        public static bool DisableThrottler = true;

    }
}
