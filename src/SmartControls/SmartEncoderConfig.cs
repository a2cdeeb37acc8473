/*
 * Edits the list of encode profiles kept in the settings. A combo box at the top lists the profile
 * names and has New and Delete buttons; a panel below shows the selected profile's video and audio
 * fields. Selecting a profile copies its string fields into the controls while the _loading guard
 * is set. After that, each field control's change handler writes its value straight back into the
 * profile at _activeEncodeProfileIndex, so the settings list changes as the user edits. Deleting a
 * profile also shifts the session's PrimaryEncodeProfile index so it stays on the same profile.
 * InitializeComponent builds the controls through small setup helpers, and these helpers attach
 * the change handlers.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolnoVo;
using SolnoVo.Classes;

#endregion

namespace SolnoVo.SmartControls
{
    /// <summary>
    /// Editor for the list of encode profiles held in the settings. Items in EncodeProfileBox and
    /// entries in _encodeProfileList must stay index-aligned, because every handler uses the combo
    /// index to address the list.
    /// </summary>
    public class SmartEncoderConfig : UserControl
    {
        /// <summary>
        /// Holds the same list instance as settingsClass.EncodeProfileList, so every add, delete
        /// and field edit here changes the settings' list directly.
        /// </summary>
        private readonly List<EncodeProfile> _encodeProfileList;
        /// <summary>
        /// Its PrimaryEncodeProfile index is read to choose the first selection, and it is shifted
        /// when a profile is deleted.
        /// </summary>
        private readonly SessionSettings _sessionSettings;
        /// <summary>
        /// Index of the profile whose settings the handlers currently read and write. It is set
        /// only when EncodeProfileBox has a valid selection.
        /// </summary>
        private int _activeEncodeProfileIndex;
        /// <summary>
        /// True while a profile is being shown, so the change handlers don't write the values
        /// being filled in back into the profile.
        /// </summary>
        private bool _loading;
        private IContainer components;
        private Panel encoderTopPanel;
        private Label EncodeProfileLabel;
        private Button DeleteEncodeButton;
        private ComboBox EncodeProfileBox;
        private Button NewEncodeButton;
        private Panel encoderProfileBotPanel;
        private LightLabel encoderProfileLabel;
        private Label WidthLabel;
        private NumericUpDown WidthBox;
        private Label HeightLabel;
        private NumericUpDown HeightBox;
        private Label FramerateLabel;
        private NumericUpDown FramerateBox;
        private Label VideoBitrateLabel;
        private NumericUpDown VideoBitrateBox;
        private Label BitrateModeLabel;
        private ComboBox BitrateModeBox;
        private Label QualityLabel;
        private TrackBar QualityBar;
        private Label EncodePresetLabel;
        private ComboBox EncodePresetBox;
        private Label AudioFormatLabel;
        private ComboBox AudioFormatBox;
        private Label AudioBitrateLabel;
        private ComboBox AudioBitrateBox;
        private Label ChannelsLabel;
        private ComboBox ChannelsBox;
        private CheckBox DropFramesCheckBox;
        private CheckBox ExpertModeCheckBox;
        private Label FFmpegOptionsLabel;
        private TextBox FFmpegOptionsBox;

        public SmartEncoderConfig(SettingClass settingsClass, SmartForm smartForm)
        {
            // Must run first: it creates the controls that the rest of the constructor fills, and
            // setting SelectedIndex at the end raises the load handler, which needs them.
            InitializeComponent();
            _sessionSettings = settingsClass.Session;
            if (settingsClass.EncodeProfileList == null)
            {
                // With no stored list, a new one is created and attached to the settings before the
                // session page is built, so that page keeps this same list reference.
                settingsClass.EncodeProfileList = new List<EncodeProfile>();
                _encodeProfileList = settingsClass.EncodeProfileList;
                _encodeProfileList.Add(NewProfile("Default Encode Profile"));
            }
            else
            {
                _encodeProfileList = settingsClass.EncodeProfileList;
            }
            // Names are added in list order, so combo item i always names profile i.
            foreach (var oneProfile in _encodeProfileList)
                EncodeProfileBox.Items.Add(oneProfile.Name);
            // Restores the profile chosen in the saved session; the session page falls back to 0
            // for an index outside the list, and so does this page.
            EncodeProfileBox.SelectedIndex = _sessionSettings.PrimaryEncodeProfile >= 0 && _sessionSettings.PrimaryEncodeProfile < _encodeProfileList.Count ? _sessionSettings.PrimaryEncodeProfile : 0;
        }

        /// <summary>
        /// A profile with every field set, as the session, the renderer and the registry read
        /// them: 1280x720 at 30 fps, 2000 kbps video and 128 kbps stereo AAC.
        /// </summary>
        private static EncodeProfile NewProfile(string name)
        {
            return new EncodeProfile
            {
                Name = name,
                Width = "1280",
                Height = "720",
                Framerate = "30",
                VideoBitrate = "2000",
                BitrateMode = "CBR",
                // Quality 10 gives crf 23 (33 - 10) in VBR mode.
                Quality = "10",
                EncodePreset = "Default",
                AudioFormat = "AAC",
                AudioBitrate = "128",
                Channels = "Stereo",
                ExpertMode = false,
                FFmpegOptions = "",
                DropFrames = false
            };
        }

        /// <summary>
        /// The name suffix is the item count before the add. With 2 profiles, the new one is "New
        /// Encode Profile 2".
        /// </summary>
        private void NewEncodeButton_Click(object sender, EventArgs e)
        {
            // Example: with profiles "A" and "B", Items.Count is 2, so the new profile is named
            // "New Encode Profile 2" and becomes list index 2.
            _encodeProfileList.Add(NewProfile("New Encode Profile " + EncodeProfileBox.Items.Count));
            // Adds to the combo after the list, at the same position, which keeps both collections
            // index-aligned.
            EncodeProfileBox.Items.Add(_encodeProfileList[_encodeProfileList.Count - 1].Name);
            // Selecting the new last item raises SelectedIndexChanged, which makes the new profile
            // active and loads its default values into the fields.
            EncodeProfileBox.SelectedIndex = EncodeProfileBox.Items.Count - 1;
        }

        private void DeleteEncodeButton_Click(object sender, EventArgs e)
        {
            // Runs only when the combo text matches an existing item. Text typed into the combo
            // that names no profile deletes nothing.
            if (EncodeProfileBox.Items.Contains(EncodeProfileBox.Text))
            {
                var areYouSure = new DialogBox("Delete Profile?", "Do you really wish to delete \"" + EncodeProfileBox.Text + "\" ?", MessageBoxButtons.YesNo);
                // Shown modally, so nothing is removed until the user answers. Only Yes deletes;
                // No, or closing the box any other way, leaves everything unchanged.
                areYouSure.ShowDialog();
                if (areYouSure.DialogResult == DialogResult.Yes)
                {
                    var index = EncodeProfileBox.SelectedIndex;
                    EncodeProfileBox.Items.RemoveAt(index);
                    // Removing at the same index from both the combo and the list keeps them
                    // aligned. Example with four profiles and primary 3: deleting index 3 leaves
                    // Count 3, which equals the primary, so the primary drops to 2.
                    _encodeProfileList.RemoveAt(index);
                    // There is always at least one profile. Deleting the last one creates a fresh
                    // default profile.
                    if (_encodeProfileList.Count == 0)
                    {
                        // Example: with a single profile and primary 0, deleting it brings Count
                        // back to 1 after this add. Then 0 is neither greater than index 0 nor
                        // equal to Count 1, so the primary stays 0 and points at the new profile.
                        _encodeProfileList.Add(NewProfile("New Encode Profile"));
                        EncodeProfileBox.Items.Add(_encodeProfileList[0].Name);
                    }
                    // The primary profile keeps pointing at the same profile when one before it is
                    // deleted; when it is the deleted one, the profile now at its index (or the new
                    // last one) takes its place.
                    if (_sessionSettings.PrimaryEncodeProfile > index || _sessionSettings.PrimaryEncodeProfile == _encodeProfileList.Count)
                        _sessionSettings.PrimaryEncodeProfile--;
                    // Selects the previous profile, or the new first profile when index 0 was
                    // deleted.
                    EncodeProfileBox.SelectedIndex = index == 0 ? 0 : index - 1;
                }
            }
        }

        /// <summary>
        /// Loads the selected profile into the controls.
        /// </summary>
        private void EncodeProfileBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var index = EncodeProfileBox.SelectedIndex;

            // An index of -1 means no item is selected. The field panel and Delete are then
            // disabled, and _activeEncodeProfileIndex keeps its last value.
            if (index >= 0)
            {
                _activeEncodeProfileIndex = index;
                encoderProfileBotPanel.Enabled = true;
                DeleteEncodeButton.Enabled = true;

                var profile = _encodeProfileList[index];
                // From here to the reset below, the change handlers ignore the events raised by
                // filling the controls.
                _loading = true;
                // The stored strings must parse as numbers. A Value outside the box's range makes
                // NumericUpDown throw: 64 to 4096 for width and height, 1 to 60 for framerate, 100
                // to 50000 for bitrate.
                WidthBox.Value = Convert.ToDecimal(profile.Width);
                HeightBox.Value = Convert.ToDecimal(profile.Height);
                FramerateBox.Value = Convert.ToDecimal(profile.Framerate);
                VideoBitrateBox.Value = Convert.ToDecimal(profile.VideoBitrate);
                BitrateModeBox.SelectedItem = profile.BitrateMode;
                // Quality must lie within the bar's 0 to 15 range, or setting TrackBar.Value
                // throws.
                QualityBar.Value = Convert.ToInt16(profile.Quality);
                EncodePresetBox.SelectedItem = profile.EncodePreset;
                AudioFormatBox.SelectedItem = profile.AudioFormat;
                AudioBitrateBox.SelectedItem = profile.AudioBitrate;
                ChannelsBox.SelectedItem = profile.Channels;
                DropFramesCheckBox.Checked = profile.DropFrames;
                ExpertModeCheckBox.Checked = profile.ExpertMode;
                FFmpegOptionsBox.Text = profile.FFmpegOptions;
                _loading = false;

                // Quality is only used in VBR mode, and the options only in expert mode.
                QualityBar.Enabled = profile.BitrateMode == "VBR";
                FFmpegOptionsBox.Enabled = profile.ExpertMode;

                // The header above the fields shows the name of the profile being edited.
                encoderProfileLabel.Text = profile.Name;
            }
            else
            {
                encoderProfileBotPanel.Enabled = false;
                DeleteEncodeButton.Enabled = false;
            }
        }

        private void EncodeProfileBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Renames on every key release, with the typed text written to both the list and the
            // combo item. It uses _activeEncodeProfileIndex, the last valid selection, so the new
            // name goes to the profile whose fields are shown.
            _encodeProfileList[_activeEncodeProfileIndex].Name = EncodeProfileBox.Text;
            EncodeProfileBox.Items[_activeEncodeProfileIndex] = EncodeProfileBox.Text;
            encoderProfileLabel.Text = EncodeProfileBox.Text;
        }

        // Each handler below writes only its own field of the active profile.

        private void WidthBox_ValueChanged(object sender, EventArgs e)
        {
            // Format "0" writes a whole number, for example 1280 becomes "1280", which the load
            // handler reads back with Convert.ToDecimal.
            if (!_loading) _encodeProfileList[_activeEncodeProfileIndex].Width = WidthBox.Value.ToString("0");
        }

        private void HeightBox_ValueChanged(object sender, EventArgs e)
        {
            if (!_loading) _encodeProfileList[_activeEncodeProfileIndex].Height = HeightBox.Value.ToString("0");
        }

        private void FramerateBox_ValueChanged(object sender, EventArgs e)
        {
            if (!_loading) _encodeProfileList[_activeEncodeProfileIndex].Framerate = FramerateBox.Value.ToString("0");
        }

        private void VideoBitrateBox_ValueChanged(object sender, EventArgs e)
        {
            if (!_loading) _encodeProfileList[_activeEncodeProfileIndex].VideoBitrate = VideoBitrateBox.Value.ToString("0");
        }

        private void BitrateModeBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loading) return;
            // The stored text is the item itself, "CBR" or "VBR", which is the same string the
            // load handler compares against.
            _encodeProfileList[_activeEncodeProfileIndex].BitrateMode = BitrateModeBox.SelectedItem.ToString();
            // Enables or disables the quality bar at once, matching what the load handler does for
            // a stored profile.
            QualityBar.Enabled = BitrateModeBox.SelectedItem.ToString() == "VBR";
        }

        private void QualityBar_ValueChanged(object sender, EventArgs e)
        {
            // Stored as text from "0" to "15", the bar's range.
            if (!_loading) _encodeProfileList[_activeEncodeProfileIndex].Quality = QualityBar.Value.ToString();
        }

        private void EncodePresetBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loading) _encodeProfileList[_activeEncodeProfileIndex].EncodePreset = EncodePresetBox.SelectedItem.ToString();
        }

        private void AudioFormatBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loading) _encodeProfileList[_activeEncodeProfileIndex].AudioFormat = AudioFormatBox.SelectedItem.ToString();
        }

        private void AudioBitrateBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loading) _encodeProfileList[_activeEncodeProfileIndex].AudioBitrate = AudioBitrateBox.SelectedItem.ToString();
        }

        private void ChannelsBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loading) _encodeProfileList[_activeEncodeProfileIndex].Channels = ChannelsBox.SelectedItem.ToString();
        }

        private void DropFramesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!_loading) _encodeProfileList[_activeEncodeProfileIndex].DropFrames = DropFramesCheckBox.Checked;
        }

        private void ExpertModeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (_loading) return;
            _encodeProfileList[_activeEncodeProfileIndex].ExpertMode = ExpertModeCheckBox.Checked;
            // Enables the options box only while expert mode is ticked, as the load handler does
            // when a profile is shown.
            FFmpegOptionsBox.Enabled = ExpertModeCheckBox.Checked;
        }

        private void FFmpegOptionsBox_TextChanged(object sender, EventArgs e)
        {
            if (!_loading) _encodeProfileList[_activeEncodeProfileIndex].FFmpegOptions = FFmpegOptionsBox.Text;
        }

        internal void SessionAddNewProfile()
        {
            // Goes through the New button's click handler, so a profile added from elsewhere
            // follows the same path that keeps the list and the combo aligned.
            NewEncodeButton.PerformClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every field label is 105 by 23 and right-aligned, so its text ends next to the control
        /// it names.
        /// </summary>
        private static void SetupFieldLabel(Label label, string name, string text, Point location, int tabIndex)
        {
            label.FlatStyle = FlatStyle.Flat;
            label.Location = location;
            label.Name = name;
            label.RightToLeft = RightToLeft.No;
            label.Size = new Size(105, 23);
            label.TabIndex = tabIndex;
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Minimum and Maximum set here are the ranges the load handler's values must fit.
        /// </summary>
        private static void SetupNumberBox(NumericUpDown box, string name, Point location, int minimum, int maximum, int tabIndex, EventHandler valueChanged)
        {
            box.Location = location;
            box.Minimum = minimum;
            box.Maximum = maximum;
            box.Name = name;
            box.Size = new Size(150, 20);
            box.TabIndex = tabIndex;
            box.ValueChanged += valueChanged;
        }

        /// <summary>
        /// DropDownList allows only the listed items. These are exactly the strings that the
        /// profile fields store and that the load handler selects by value.
        /// </summary>
        private static void SetupListBox(ComboBox box, string name, object[] items, Point location, int tabIndex, EventHandler selectedIndexChanged)
        {
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.FormattingEnabled = true;
            box.Items.AddRange(items);
            box.Location = location;
            box.Name = name;
            box.Size = new Size(150, 21);
            box.TabIndex = tabIndex;
            box.SelectedIndexChanged += selectedIndexChanged;
        }

        /// <summary>
        /// Builds a top row with the profile combo and the New and Delete buttons, and a bottom
        /// panel with video fields on the left and audio fields on the right. The numeric boxes and
        /// the quality bar are wrapped in BeginInit and EndInit while their properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            encoderTopPanel = new Panel();
            EncodeProfileLabel = new Label();
            DeleteEncodeButton = new Button();
            EncodeProfileBox = new ComboBox();
            NewEncodeButton = new Button();
            encoderProfileBotPanel = new Panel();
            encoderProfileLabel = new LightLabel();
            WidthLabel = new Label();
            WidthBox = new NumericUpDown();
            HeightLabel = new Label();
            HeightBox = new NumericUpDown();
            FramerateLabel = new Label();
            FramerateBox = new NumericUpDown();
            VideoBitrateLabel = new Label();
            VideoBitrateBox = new NumericUpDown();
            BitrateModeLabel = new Label();
            BitrateModeBox = new ComboBox();
            QualityLabel = new Label();
            QualityBar = new TrackBar();
            EncodePresetLabel = new Label();
            EncodePresetBox = new ComboBox();
            AudioFormatLabel = new Label();
            AudioFormatBox = new ComboBox();
            AudioBitrateLabel = new Label();
            AudioBitrateBox = new ComboBox();
            ChannelsLabel = new Label();
            ChannelsBox = new ComboBox();
            DropFramesCheckBox = new CheckBox();
            ExpertModeCheckBox = new CheckBox();
            FFmpegOptionsLabel = new Label();
            FFmpegOptionsBox = new TextBox();
            encoderTopPanel.SuspendLayout();
            encoderProfileBotPanel.SuspendLayout();
            ((ISupportInitialize)WidthBox).BeginInit();
            ((ISupportInitialize)HeightBox).BeginInit();
            ((ISupportInitialize)FramerateBox).BeginInit();
            ((ISupportInitialize)VideoBitrateBox).BeginInit();
            ((ISupportInitialize)QualityBar).BeginInit();
            SuspendLayout();
            // 
            // encoderTopPanel
            // 
            encoderTopPanel.Controls.Add(EncodeProfileLabel);
            encoderTopPanel.Controls.Add(DeleteEncodeButton);
            encoderTopPanel.Controls.Add(EncodeProfileBox);
            encoderTopPanel.Controls.Add(NewEncodeButton);
            encoderTopPanel.Dock = DockStyle.Top;
            encoderTopPanel.Location = new Point(0, 0);
            encoderTopPanel.Name = "encoderTopPanel";
            encoderTopPanel.Size = new Size(588, 29);
            encoderTopPanel.TabIndex = 39;
            // 
            // EncodeProfileLabel
            // 
            EncodeProfileLabel.Location = new Point(29, 2);
            EncodeProfileLabel.Name = "EncodeProfileLabel";
            EncodeProfileLabel.RightToLeft = RightToLeft.No;
            EncodeProfileLabel.Size = new Size(86, 23);
            EncodeProfileLabel.TabIndex = 56;
            EncodeProfileLabel.Text = "Encode Profile:";
            EncodeProfileLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // DeleteEncodeButton
            // 
            DeleteEncodeButton.FlatAppearance.BorderColor = Color.Black;
            DeleteEncodeButton.FlatAppearance.BorderSize = 0;
            DeleteEncodeButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            DeleteEncodeButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            DeleteEncodeButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            DeleteEncodeButton.Location = new Point(522, 2);
            DeleteEncodeButton.Name = "DeleteEncodeButton";
            DeleteEncodeButton.Size = new Size(54, 23);
            DeleteEncodeButton.TabIndex = 33;
            DeleteEncodeButton.Text = "Delete";
            DeleteEncodeButton.Click += DeleteEncodeButton_Click;
            // 
            // EncodeProfileBox
            // 
            EncodeProfileBox.AutoCompleteMode = AutoCompleteMode.Suggest;
            EncodeProfileBox.FormattingEnabled = true;
            EncodeProfileBox.Location = new Point(120, 3);
            EncodeProfileBox.Name = "EncodeProfileBox";
            EncodeProfileBox.Size = new Size(334, 21);
            EncodeProfileBox.TabIndex = 35;
            EncodeProfileBox.SelectedIndexChanged += EncodeProfileBox_SelectedIndexChanged;
            EncodeProfileBox.KeyUp += EncodeProfileBox_KeyUp;
            // 
            // NewEncodeButton
            // 
            NewEncodeButton.FlatAppearance.BorderColor = Color.Black;
            NewEncodeButton.FlatAppearance.BorderSize = 0;
            NewEncodeButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            NewEncodeButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            NewEncodeButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            NewEncodeButton.Location = new Point(462, 2);
            NewEncodeButton.Name = "NewEncodeButton";
            NewEncodeButton.Size = new Size(54, 23);
            NewEncodeButton.TabIndex = 34;
            NewEncodeButton.Text = "New";
            NewEncodeButton.Click += NewEncodeButton_Click;
            // 
            // encoderProfileBotPanel
            // 
            encoderProfileBotPanel.Controls.Add(encoderProfileLabel);
            encoderProfileBotPanel.Controls.Add(WidthLabel);
            encoderProfileBotPanel.Controls.Add(WidthBox);
            encoderProfileBotPanel.Controls.Add(HeightLabel);
            encoderProfileBotPanel.Controls.Add(HeightBox);
            encoderProfileBotPanel.Controls.Add(FramerateLabel);
            encoderProfileBotPanel.Controls.Add(FramerateBox);
            encoderProfileBotPanel.Controls.Add(VideoBitrateLabel);
            encoderProfileBotPanel.Controls.Add(VideoBitrateBox);
            encoderProfileBotPanel.Controls.Add(BitrateModeLabel);
            encoderProfileBotPanel.Controls.Add(BitrateModeBox);
            encoderProfileBotPanel.Controls.Add(QualityLabel);
            encoderProfileBotPanel.Controls.Add(QualityBar);
            encoderProfileBotPanel.Controls.Add(EncodePresetLabel);
            encoderProfileBotPanel.Controls.Add(EncodePresetBox);
            encoderProfileBotPanel.Controls.Add(AudioFormatLabel);
            encoderProfileBotPanel.Controls.Add(AudioFormatBox);
            encoderProfileBotPanel.Controls.Add(AudioBitrateLabel);
            encoderProfileBotPanel.Controls.Add(AudioBitrateBox);
            encoderProfileBotPanel.Controls.Add(ChannelsLabel);
            encoderProfileBotPanel.Controls.Add(ChannelsBox);
            encoderProfileBotPanel.Controls.Add(DropFramesCheckBox);
            encoderProfileBotPanel.Controls.Add(ExpertModeCheckBox);
            encoderProfileBotPanel.Controls.Add(FFmpegOptionsLabel);
            encoderProfileBotPanel.Controls.Add(FFmpegOptionsBox);
            encoderProfileBotPanel.Dock = DockStyle.Bottom;
            encoderProfileBotPanel.Location = new Point(0, 29);
            encoderProfileBotPanel.Name = "encoderProfileBotPanel";
            encoderProfileBotPanel.Size = new Size(588, 366);
            encoderProfileBotPanel.TabIndex = 40;
            // 
            // encoderProfileLabel
            // 
            encoderProfileLabel.Dock = DockStyle.Top;
            encoderProfileLabel.Location = new Point(0, 0);
            encoderProfileLabel.Name = "encoderProfileLabel";
            encoderProfileLabel.Size = new Size(588, 23);
            encoderProfileLabel.TabIndex = 31;
            encoderProfileLabel.Text = "Encode Profile";
            encoderProfileLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Video fields (left column)
            // 
            SetupFieldLabel(WidthLabel, "WidthLabel", "Width:", new Point(10, 35), 0);
            SetupNumberBox(WidthBox, "WidthBox", new Point(120, 36), 64, 4096, 1, WidthBox_ValueChanged);
            SetupFieldLabel(HeightLabel, "HeightLabel", "Height:", new Point(10, 65), 2);
            SetupNumberBox(HeightBox, "HeightBox", new Point(120, 66), 64, 4096, 3, HeightBox_ValueChanged);
            SetupFieldLabel(FramerateLabel, "FramerateLabel", "Framerate (fps):", new Point(10, 95), 4);
            SetupNumberBox(FramerateBox, "FramerateBox", new Point(120, 96), 1, 60, 5, FramerateBox_ValueChanged);
            SetupFieldLabel(VideoBitrateLabel, "VideoBitrateLabel", "Video Bitrate:", new Point(10, 125), 6);
            SetupNumberBox(VideoBitrateBox, "VideoBitrateBox", new Point(120, 126), 100, 50000, 7, VideoBitrateBox_ValueChanged);
            SetupFieldLabel(BitrateModeLabel, "BitrateModeLabel", "Bitrate Mode:", new Point(10, 155), 8);
            SetupListBox(BitrateModeBox, "BitrateModeBox", new object[] { "CBR", "VBR" }, new Point(120, 156), 9, BitrateModeBox_SelectedIndexChanged);
            SetupFieldLabel(QualityLabel, "QualityLabel", "Quality (VBR):", new Point(10, 185), 10);
            // 
            // QualityBar
            // 
            QualityBar.AutoSize = false;
            QualityBar.Location = new Point(120, 185);
            QualityBar.Maximum = 15;
            QualityBar.Name = "QualityBar";
            QualityBar.Size = new Size(150, 30);
            QualityBar.TabIndex = 11;
            QualityBar.ValueChanged += QualityBar_ValueChanged;
            SetupFieldLabel(EncodePresetLabel, "EncodePresetLabel", "Encode Preset:", new Point(10, 225), 12);
            SetupListBox(EncodePresetBox, "EncodePresetBox", new object[] { "Default", "Ultrafast", "Superfast", "Veryfast", "Faster", "Fast", "Medium", "Slow", "Slower", "Veryslow" }, new Point(120, 226), 13, EncodePresetBox_SelectedIndexChanged);
            // 
            // Audio fields (right column)
            // 
            SetupFieldLabel(AudioFormatLabel, "AudioFormatLabel", "Audio Format:", new Point(300, 35), 14);
            SetupListBox(AudioFormatBox, "AudioFormatBox", new object[] { "AAC", "MP3" }, new Point(410, 36), 15, AudioFormatBox_SelectedIndexChanged);
            SetupFieldLabel(AudioBitrateLabel, "AudioBitrateLabel", "Audio Bitrate:", new Point(300, 65), 16);
            SetupListBox(AudioBitrateBox, "AudioBitrateBox", new object[] { "64", "96", "128", "160", "192", "256", "320" }, new Point(410, 66), 17, AudioBitrateBox_SelectedIndexChanged);
            SetupFieldLabel(ChannelsLabel, "ChannelsLabel", "Channels:", new Point(300, 95), 18);
            SetupListBox(ChannelsBox, "ChannelsBox", new object[] { "Stereo", "Mono" }, new Point(410, 96), 19, ChannelsBox_SelectedIndexChanged);
            // 
            // DropFramesCheckBox
            // 
            DropFramesCheckBox.AutoSize = true;
            DropFramesCheckBox.Location = new Point(410, 128);
            DropFramesCheckBox.Name = "DropFramesCheckBox";
            DropFramesCheckBox.Size = new Size(130, 17);
            DropFramesCheckBox.TabIndex = 20;
            DropFramesCheckBox.Text = "Drop frames on lag";
            DropFramesCheckBox.CheckedChanged += DropFramesCheckBox_CheckedChanged;
            // 
            // ExpertModeCheckBox
            // 
            ExpertModeCheckBox.AutoSize = true;
            ExpertModeCheckBox.Location = new Point(120, 270);
            ExpertModeCheckBox.Name = "ExpertModeCheckBox";
            ExpertModeCheckBox.Size = new Size(90, 17);
            ExpertModeCheckBox.TabIndex = 21;
            ExpertModeCheckBox.Text = "Expert Mode";
            ExpertModeCheckBox.CheckedChanged += ExpertModeCheckBox_CheckedChanged;
            SetupFieldLabel(FFmpegOptionsLabel, "FFmpegOptionsLabel", "FFmpeg Options:", new Point(10, 295), 22);
            // 
            // FFmpegOptionsBox
            // 
            FFmpegOptionsBox.Location = new Point(120, 296);
            FFmpegOptionsBox.Name = "FFmpegOptionsBox";
            FFmpegOptionsBox.Size = new Size(457, 20);
            FFmpegOptionsBox.TabIndex = 23;
            FFmpegOptionsBox.TextChanged += FFmpegOptionsBox_TextChanged;
            // 
            // SmartEncoderConfig
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(encoderProfileBotPanel);
            Controls.Add(encoderTopPanel);
            Name = "SmartEncoderConfig";
            Size = new Size(588, 395);
            encoderTopPanel.ResumeLayout(false);
            ((ISupportInitialize)WidthBox).EndInit();
            ((ISupportInitialize)HeightBox).EndInit();
            ((ISupportInitialize)FramerateBox).EndInit();
            ((ISupportInitialize)VideoBitrateBox).EndInit();
            ((ISupportInitialize)QualityBar).EndInit();
            encoderProfileBotPanel.ResumeLayout(false);
            encoderProfileBotPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
