/*
 * Checks that loading upgrades a version 1.0 settings.xml, that saving writes the upgraded
 * settings back in a form that reloads unchanged, and that a missing or invalid file does not
 * load. Each test instance switches the process to its own new temp directory, so the relative
 * "settings.xml" the tests write is the file LoadSettings and SaveSettings use. Dispose clears the
 * static Settings and restores the directory, because both are shared by every test in the
 * process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using SolnoVo.Classes;
using Xunit;
using Program = SolnoVo.Classes.PeltaRix;

namespace PeltaRix.Tests
{
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// Captured before the constructor changes the current directory, so Dispose can restore
        /// it.
        /// </summary>
        private readonly string _oldDirectory = Environment.CurrentDirectory;

        public SettingsTests()
        {
            // A random name gives each instance an empty directory, so no settings file exists
            // until a test writes one; the directory is left on disk afterwards.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }

        public void Dispose()
        {
            Program.Settings = null;
            Environment.CurrentDirectory = _oldDirectory;
        }

        [Fact]
        public void LoadMigratesAnOldFileAndSaveWritesTheMigratedSettings()
        {
            // Written at version 1.0 so that LoadSettings has to upgrade it.
            var old = new SettingClass
            {
                SettingsVersion = "1.0",
                Main = new MainSettings { MinimizeToTray = false, LocalRecordingFolder = "rec" },
                Capture = new CaptureSettings { VideoInput = "SolnoVo" },
                EncodeProfileList = new List<EncodeProfile>
                {
                    new EncodeProfile { Name = "aac", AudioFormat = "AAC", AudioBitrate = "320" },
                    new EncodeProfile { Name = "mp3", AudioFormat = "MP3", AudioBitrate = "320" }
                }
            };
            using (var writer = new StreamWriter("settings.xml"))
            {
                new XmlSerializer(typeof(SettingClass)).Serialize(writer, old);
            }

            Assert.True(Program.LoadSettings());
            Assert.Equal("1.1", Program.Settings.SettingsVersion);
            Assert.True(Program.Settings.Main.MinimizeToTray);
            Assert.Equal("", Program.Settings.Capture.VideoAdapter);
            // The upgrade lowers the AAC profile from 320 to 256 and leaves MP3 at 320, so the
            // bitrates [320, 320] become [256, 320].
            Assert.Equal(new[] { "256", "320" }, Program.Settings.EncodeProfileList.ConvertAll(p => p.AudioBitrate));

            // A saved file at the current version is read back as it was written.
            Program.Settings.Main.MinimizeToTray = false;
            Program.SaveSettings(null);
            // Clearing the static first makes the asserts below read the saved file, not the
            // object still in memory.
            Program.Settings = null;
            Assert.True(Program.LoadSettings());
            Assert.False(Program.Settings.Main.MinimizeToTray);
            Assert.Equal("rec", Program.Settings.Main.LocalRecordingFolder);
        }

        [Fact]
        public void MissingOrInvalidFilesDoNotLoad()
        {
            // The fresh directory holds no settings.xml yet.
            Assert.False(Program.LoadSettings());
            Program.Settings = new SettingClass();
            // An empty Settings element does not load, and the earlier non-null Settings is
            // cleared rather than kept.
            File.WriteAllText("settings.xml", "<Settings />");
            Assert.False(Program.LoadSettings());
            Assert.Null(Program.Settings);
        }
    }
}
