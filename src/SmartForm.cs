/*
 * Builds a settings dialog that edits a private copy of the program's settings, not the live
 * object. Six configuration pages share that copy and are stacked in one panel. A strip of
 * radio-style tab buttons brings one page to the front, and some pages are repopulated when shown.
 * OK and Apply publish the copy as PeltaRix.Settings, save it, and write a few encoder and capture
 * values to the current user's registry. Closing while no settings have ever been published ends
 * the whole process.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Microsoft.Win32;
using SolnoVo.Classes;
using SolnoVo.SmartControls;
using System.Runtime.Serialization.Formatters.Binary;

namespace SolnoVo
{
    public class SmartForm : Form
    {
        /// <summary>
        /// Working copy handed to every page's constructor, so all six pages read and edit the same
        /// instance.
        /// </summary>
        private SettingClass _settingsClass;
        private Control SessionConfig;
        private Control ServiceConfig;
        private Control EncoderConfig;
        private Control CaptureConfig;
        private Control HotkeyConfig;
        private Control OtherConfig;

        private System.ComponentModel.IContainer components;
        private Panel RadioPanel;
        private DarkRadioButton sessionRadioButton;
        private DarkRadioButton otherRadioButton;
        private DarkRadioButton streamRadioButton;
        private DarkRadioButton hotkeysRadioButton;
        private DarkRadioButton encodeRadioButton;
        private DarkRadioButton captureRadioButton;
        private Panel BottomPanel;
        private Button ExitButton;
        private Button ApplyButton;
        private Button OkButton;
        private Panel ControlPanel;

        public SmartForm()
        {
            InitializeComponent();
            Style.ApplyDPICorrection(this);
            Style.ApplyColorScheme(this);
            Text = "Configure PeltaRix";

            // With no live settings, a default set is built: one default presentation and fresh
            // session settings. Otherwise a deep copy is taken, so edits stay out of the live
            // settings until OK or Apply.
            if (PeltaRix.Settings == null)
            {
                _settingsClass = new SettingClass { SettingsVersion = PeltaRix.SettingsVersion };
                _settingsClass.PresentationList = new System.Collections.Generic.List<Presentation>();
                _settingsClass.PresentationList.Add(PeltaRix.DefaultPresentation());
                _settingsClass.Session = new SessionSettings();
            }
            else
                _settingsClass = Clone(PeltaRix.Settings);

            OtherConfig = new SmartOtherConfig(_settingsClass, this);
            ServiceConfig = new SmartServiceConfig(_settingsClass);
            EncoderConfig = new SmartEncoderConfig(_settingsClass, this);
            SessionConfig = new SmartSessionConfig(_settingsClass, this);
            CaptureConfig = new SmartCaptureConfig(_settingsClass, this);
            HotkeyConfig = new SmartHotkeyConfig(_settingsClass, this);

            // Controls added first sit highest in the z-order, so the service page starts on top
            // until the next step runs.
            ControlPanel.Controls.Add(ServiceConfig);
            ControlPanel.Controls.Add(EncoderConfig);
            ControlPanel.Controls.Add(SessionConfig);
            ControlPanel.Controls.Add(CaptureConfig);
            ControlPanel.Controls.Add(HotkeyConfig);
            ControlPanel.Controls.Add(OtherConfig);

            // Checking the button raises CheckedChanged, which runs ClickSmartRadio to bring the
            // session page forward and populate it. It must follow the Add calls above.
            sessionRadioButton.Checked = true;
            foreach (Control control in ControlPanel.Controls)
                Style.ApplyColorScheme(control);
        }

        /// <summary>
        /// Deep-copies by serializing to memory and reading it back. The check is on the static
        /// type T, so a non-serializable T throws even when source is null.
        /// </summary>
        private static T Clone<T>(T source)
        {
            if (!typeof(T).IsSerializable)
                throw new ArgumentException("The type must be serializable.", "source");

            // Don't serialize a null object, simply return the default for that object
            if (ReferenceEquals(source, null))
                return default(T);

            IFormatter formatter = new BinaryFormatter();
            Stream stream = new MemoryStream();
            using (stream)
            {
                formatter.Serialize(stream, source);
                // Rewinds to the start; without it Deserialize would begin reading at the end of
                // the stream.
                stream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Handles CheckedChanged for all six tab buttons and tests each in turn, so whichever is
        /// checked is shown. Only the session, hotkey and other pages are repopulated each time
        /// they are shown.
        /// </summary>
        private void ClickSmartRadio(object sender, EventArgs e)
        {
            if (sessionRadioButton.Checked)
            {
                SessionConfig.BringToFront();
                ((SmartSessionConfig)SessionConfig).Populate();
            }

            if (streamRadioButton.Checked)
            {
                ServiceConfig.BringToFront();
            }

            if (encodeRadioButton.Checked)
            {
                EncoderConfig.BringToFront();
            }

            if (captureRadioButton.Checked)
            {
                CaptureConfig.BringToFront();
            }

            if (hotkeysRadioButton.Checked)
            {
                HotkeyConfig.BringToFront();
                ((SmartHotkeyConfig)HotkeyConfig).Populate();
            }

            if (otherRadioButton.Checked)
            {
                OtherConfig.BringToFront();
                ((SmartOtherConfig)OtherConfig).Populate();
            }
        }

        /// <summary>
        /// Switches tabs by checking the button, which routes through ClickSmartRadio like a user
        /// click.
        /// </summary>
        internal void ShowHotkeyTab()
        {
            hotkeysRadioButton.Checked = true;
        }

        /// <summary>
        /// The encoder page adds the profile before the switch, so the page appears already showing
        /// it.
        /// </summary>
        internal void SessionAddNewEncodeProfile()
        {
            ((SmartEncoderConfig)EncoderConfig).SessionAddNewProfile();
            encodeRadioButton.Checked = true;
        }

        internal void SessionAddNewServiceProfile()
        {
            ((SmartServiceConfig)ServiceConfig).SessionAddNewProfile();
            streamRadioButton.Checked = true;
        }

        /// <summary>
        /// Writes the primary encode profile's frame rate, width and height and the capture
        /// microphone id as DWORDs. Session.PrimaryEncodeProfile is used as an index into
        /// EncodeProfileList, so it must be in range or this throws.
        /// </summary>
        private void SaveRegistry()
        {
            // Opened by its full path, so no handle on the Software key is left open.
            RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\PELTARIX Overlay Filter", true);

            // OpenSubKey returns null when the key does not exist yet.
            if (key == null)
            {
                // CreateSubKey returns the new key open for writing.
                key = Registry.CurrentUser.CreateSubKey("Software\\PELTARIX Overlay Filter");
            }

            key.SetValue("FPS", _settingsClass.EncodeProfileList[_settingsClass.Session.PrimaryEncodeProfile].Framerate, RegistryValueKind.DWord);
            key.SetValue("Width", _settingsClass.EncodeProfileList[_settingsClass.Session.PrimaryEncodeProfile].Width, RegistryValueKind.DWord);
            key.SetValue("Height", _settingsClass.EncodeProfileList[_settingsClass.Session.PrimaryEncodeProfile].Height, RegistryValueKind.DWord);
            key.SetValue("MicId", _settingsClass.Capture.MicId, RegistryValueKind.DWord);
            // Flushed, not closed: MainForm keeps its own handle on this key for the volumes, and
            // under Mono closing one handle on a key marks every other handle on it as deleted.
            key.Flush();
        }

        /// <summary>
        /// Publishes and saves the copy, writes the registry values, then closes the dialog.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // The form's copy becomes the live settings object, so later edits in this dialog
            // change PeltaRix.Settings directly until the form closes.
            PeltaRix.Settings = _settingsClass;
            PeltaRix.SaveSettings(null);

            SaveRegistry();

            Close();
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Same publishing as OK, but the dialog stays open for further edits.
        /// </summary>
        private void ApplyButton_Click(object sender, EventArgs e)
        {
            // A copy becomes the live settings, so edits made after Apply and then cancelled do
            // not reach them.
            PeltaRix.Settings = Clone(_settingsClass);
            PeltaRix.SaveSettings(null);

            SaveRegistry();
        }

        /// <summary>
        /// Once OK or Apply has run, Settings is no longer null, so only a close before any publish
        /// ends the process, with exit code 0.
        /// </summary>
        private void SmartForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (PeltaRix.Settings == null)
                Environment.Exit(0);
        }

        /// <summary>
        /// Disposes designer-owned components only when called from Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a tab strip docked at the top, a button bar docked at the bottom and the page
        /// panel between them. The six tab buttons are 98 wide and placed 99 apart from x = -1, so
        /// the last ends at 494 + 98 = 592, the client width.
        /// </summary>
        private void InitializeComponent()
        {
            this.RadioPanel = new Panel();
            this.sessionRadioButton = new DarkRadioButton();
            this.otherRadioButton = new DarkRadioButton();
            this.streamRadioButton = new DarkRadioButton();
            this.hotkeysRadioButton = new DarkRadioButton();
            this.encodeRadioButton = new DarkRadioButton();
            this.captureRadioButton = new DarkRadioButton();
            this.BottomPanel = new Panel();
            this.ExitButton = new Button();
            this.ApplyButton = new Button();
            this.OkButton = new Button();
            this.ControlPanel = new Panel();
            this.RadioPanel.SuspendLayout();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // RadioPanel
            // 
            this.RadioPanel.Controls.Add(this.sessionRadioButton);
            this.RadioPanel.Controls.Add(this.otherRadioButton);
            this.RadioPanel.Controls.Add(this.streamRadioButton);
            this.RadioPanel.Controls.Add(this.hotkeysRadioButton);
            this.RadioPanel.Controls.Add(this.encodeRadioButton);
            this.RadioPanel.Controls.Add(this.captureRadioButton);
            this.RadioPanel.Dock = DockStyle.Top;
            this.RadioPanel.Location = new Point(0, 0);
            this.RadioPanel.Name = "RadioPanel";
            this.RadioPanel.Padding = new Padding(1, 0, 0, 0);
            this.RadioPanel.Size = new Size(592, 28);
            this.RadioPanel.TabIndex = 58;
            // 
            // sessionRadioButton
            // 
            SetupTabButton(this.sessionRadioButton, "sessionRadioButton", "Session", new Point(-1, -1), 11);
            // 
            // otherRadioButton
            // 
            SetupTabButton(this.otherRadioButton, "otherRadioButton", "Others", new Point(494, -1), 10);
            // 
            // streamRadioButton
            // 
            SetupTabButton(this.streamRadioButton, "streamRadioButton", "Service", new Point(98, -1), 6);
            // 
            // hotkeysRadioButton
            // 
            SetupTabButton(this.hotkeysRadioButton, "hotkeysRadioButton", "Hotkeys", new Point(395, -1), 9);
            // 
            // encodeRadioButton
            // 
            SetupTabButton(this.encodeRadioButton, "encodeRadioButton", "Encoder", new Point(197, -1), 7);
            // 
            // captureRadioButton
            // 
            SetupTabButton(this.captureRadioButton, "captureRadioButton", "Capture", new Point(296, -1), 8);
            // 
            // BottomPanel
            // 
            this.BottomPanel.Controls.Add(this.ExitButton);
            this.BottomPanel.Controls.Add(this.ApplyButton);
            this.BottomPanel.Controls.Add(this.OkButton);
            this.BottomPanel.Dock = DockStyle.Bottom;
            this.BottomPanel.Location = new Point(0, 429);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new Size(592, 44);
            this.BottomPanel.TabIndex = 59;
            // 
            // ExitButton
            // 
            this.ExitButton.DialogResult = DialogResult.Cancel;
            SetupBottomButton(this.ExitButton, "ExitButton", "Cancel", new Point(378, 7), 50);
            this.ExitButton.Click += new EventHandler(this.ExitButton_Click);
            // 
            // ApplyButton
            // 
            SetupBottomButton(this.ApplyButton, "ApplyButton", "Apply", new Point(485, 7), 48);
            this.ApplyButton.Click += new EventHandler(this.ApplyButton_Click);
            // 
            // OkButton
            // 
            SetupBottomButton(this.OkButton, "OkButton", "OK", new Point(271, 7), 3);
            this.OkButton.Click += new EventHandler(this.OkButton_Click);
            // 
            // ControlPanel
            // 
            this.ControlPanel.Location = new Point(2, 30);
            this.ControlPanel.Margin = new Padding(0);
            this.ControlPanel.Name = "ControlPanel";
            this.ControlPanel.Size = new Size(588, 395);
            this.ControlPanel.TabIndex = 60;
            // 
            // SmartForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(592, 473);
            this.Controls.Add(this.ControlPanel);
            this.Controls.Add(this.BottomPanel);
            this.Controls.Add(this.RadioPanel);
            this.DoubleBuffered = true;
            this.Font = new Font("Segoe UI", 9f);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SmartForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SmartForm";
            this.FormClosing += new FormClosingEventHandler(this.SmartForm_FormClosing);
            this.RadioPanel.ResumeLayout(false);
            this.BottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Makes a radio button look like a flat tab. The checked and hover colours match, so a
        /// hovered tab looks selected.
        /// </summary>
        private void SetupTabButton(DarkRadioButton button, string name, string text, Point location, int tabIndex)
        {
            button.Appearance = Appearance.Button;
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.CheckedBackColor = Color.FromArgb(45, 158, 195);
            button.FlatAppearance.MouseDownBackColor = Color.FromArgb(47, 54, 63);
            button.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            button.Location = location;
            button.Name = name;
            button.Size = new Size(98, 30);
            button.TabIndex = tabIndex;
            button.Text = text;
            button.TextAlign = ContentAlignment.MiddleCenter;
            // This wiring is the only path from a tab change to the pages.
            button.CheckedChanged += new EventHandler(this.ClickSmartRadio);
        }

        /// <summary>
        /// Only styles and places a bottom button. The caller wires its Click handler.
        /// </summary>
        private static void SetupBottomButton(Button button, string name, string text, Point location, int tabIndex)
        {
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.MouseDownBackColor = Color.Gray;
            button.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            button.Location = location;
            button.Name = name;
            button.Size = new Size(100, 30);
            button.TabIndex = tabIndex;
            button.Text = text;
        }
    }
}
