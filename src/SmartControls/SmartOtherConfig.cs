/*
 * Shows and edits the program-wide settings held by a SettingClass, as a panel of check boxes,
 * combo boxes and browse buttons. The constructor builds the controls and calls Populate, which
 * either adopts SettingClass.Main or, when the encode profile list is null, replaces Main with
 * fresh defaults, then copies every value into the controls. Each control's change handler writes
 * straight back into that same MainSettings instance, so this panel has no save step of its own.
 * Setting controls in Populate raises those handlers too, which write the same values back. The
 * ffmpeg browse handler checks a chosen executable with FFmpegForm before storing its path.
 */
using System;
using System.Windows.Forms;
using SolnoVo.Classes;

namespace SolnoVo.SmartControls
{
    /// <summary>
    /// Every handler below needs _mainSettings, so Populate must have run before any control event
    /// fires; the constructor does this.
    /// </summary>
    public class SmartOtherConfig : UserControl
    {
        /// <summary>
        /// The MainSettings instance shared with _settingClass.Main; it is null until Populate
        /// assigns it.
        /// </summary>
        private MainSettings _mainSettings;
        private SettingClass _settingClass;

        public SmartOtherConfig(SettingClass settingsClass, SmartForm smartForm)
        {
            InitializeComponent();
            // The Aero box can only be used when Aero.Supported is true; its checked state is
            // still loaded from settings.
            AeroCheckBox.Enabled = Aero.Supported;
            // Replaces the designer's "Program Settings" caption.
            label36.Text = "PeltaRix Options";

            _settingClass = settingsClass;
            Populate();
        }

        internal void Populate()
        {
            // Defaults are chosen by testing the encode profile list, not Main, so when that list
            // is null any existing Main is replaced.
            if (_settingClass.EncodeProfileList == null)
            {
                // Assigning through _settingClass.Main puts the defaults into the shared settings
                // object rather than a private copy.
                _settingClass.Main = new MainSettings();
                _mainSettings = _settingClass.Main;

                _mainSettings.AeroOn = false;
                _mainSettings.ShowDeleteDialogs = true;
                _mainSettings.ShowExitDialog = true;
                _mainSettings.CheckUpdateOnStartup = true;
                _mainSettings.CheckForBetaUpdate = false;
                System.IO.DirectoryInfo myDocs = new System.IO.DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                // Swaps the Documents folder name for "Videos" inside the full path. For example,
                // "C:\Users\X\Documents" with Name "Documents" becomes "C:\Users\X\Videos\".
                // Replace changes every occurrence of that name in the path.
                _mainSettings.LocalRecordingFolder = myDocs.FullName.Replace(myDocs.Name, "Videos") + @"\";
                _mainSettings.FileFormat = "MP4";
                _mainSettings.RecordByProfile = false;
                _mainSettings.RecordProfileName = "(Primary)";
                _mainSettings.RecordByDate = false;
                _mainSettings.RecordDateFormat = "yyyy-MM-dd";
                _mainSettings.FfmpegLocation = "";
            }
            else
            {
                _mainSettings = _settingClass.Main;
            }

            // The list holds "(Primary)" first, then each service profile name in list order, with
            // duplicates kept.
            RecordProfileNameBox.Items.Clear();
            RecordProfileNameBox.Items.Add("(Primary)");
            if (_settingClass.ServiceProfileList != null)
            {
                foreach (ServiceProfile v in _settingClass.ServiceProfileList)
                {
                    RecordProfileNameBox.Items.Add(v.ProfileName);
                }
            }

            // Each assignment raises the matching change handler when the value differs, and that
            // handler stores the same value in _mainSettings.
            AeroCheckBox.Checked = _mainSettings.AeroOn;
            ShowDeleteDialogsBox.Checked = _mainSettings.ShowDeleteDialogs;
            ShowExitDialogsBox.Checked = _mainSettings.ShowExitDialog;
            MinimizeToTrayCheckBox.Checked = _mainSettings.MinimizeToTray;
            CheckStartupBox.Checked = _mainSettings.CheckUpdateOnStartup;
            CheckBetaUpdates.Checked = _mainSettings.CheckForBetaUpdate;
            LocalRecordingFolderBox.Text = _mainSettings.LocalRecordingFolder;
            RecordByProfileBox.Checked = _mainSettings.RecordByProfile;
            RecordByDateBox.Checked = _mainSettings.RecordByDate;
            // SelectedItem matches the stored text against the list entries by equality.
            RecordProfileNameBox.SelectedItem = _mainSettings.RecordProfileName;
            RecordDateFormatBox.SelectedItem = _mainSettings.RecordDateFormat;
            // FileFormatBox is a DropDownList holding only FLV, MKV and MP4.
            FileFormatBox.SelectedItem = _mainSettings.FileFormat;
            ffmpegDefaultLocationBox.Text = _mainSettings.FfmpegLocation;
        }

        private void AeroCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The Aero setting is applied at once, not only stored.
            Aero.Enabled = AeroCheckBox.Checked;
            _mainSettings.AeroOn = AeroCheckBox.Checked;
        }

        private void ShowDeleteDialogsBox_CheckedChanged(object sender, EventArgs e)
        {
            _mainSettings.ShowDeleteDialogs = ShowDeleteDialogsBox.Checked;
        }

        private void ShowExitDialogsBox_CheckedChanged(object sender, EventArgs e)
        {
            _mainSettings.ShowExitDialog = ShowExitDialogsBox.Checked;
        }

        private void MinimizeToTrayCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _mainSettings.MinimizeToTray = MinimizeToTrayCheckBox.Checked;
        }

        private void CheckStartupBox_CheckedChanged(object sender, EventArgs e)
        {
            _mainSettings.CheckUpdateOnStartup = CheckStartupBox.Checked;
        }

        private void BetaOptIn_CheckedChanged(object sender, EventArgs e)
        {
            _mainSettings.CheckForBetaUpdate = CheckBetaUpdates.Checked;
        }

        private void CheckUpdateButton_Click(object sender, EventArgs e)
        {
            // The beta flag is read when the button is clicked; ShowDialog blocks until the update
            // form closes.
            UpdateForm updateForm = new UpdateForm(_mainSettings.CheckForBetaUpdate);
            updateForm.ShowDialog();
        }

        private void BrowseRecordingFolderButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            if (folder.ShowDialog() == DialogResult.OK)
            {
                // The folder box is read-only, so this dialog is the only way the user can change
                // it; the Text change is what stores the path.
                LocalRecordingFolderBox.Text = folder.SelectedPath;
            }
        }

        private void LocalRecordingFolderBox_TextChanged(object sender, EventArgs e)
        {
            _mainSettings.LocalRecordingFolder = LocalRecordingFolderBox.Text;
        }

        private void RecordByProfileBox_CheckedChanged(object sender, EventArgs e)
        {
            _mainSettings.RecordByProfile = RecordByProfileBox.Checked;
        }

        /// <summary>
        /// The list is rebuilt on every click so that service profiles added since Populate appear.
        /// The stored record profile name is put back afterwards, so a click that only opens the
        /// list keeps it; setting Text selects the entry of that name.
        /// </summary>
        private void RecordProfileNameBox_Click(object sender, EventArgs e)
        {
            // The name is read before the list is cleared, so it can be restored even if clearing
            // changes Text and, through the TextChanged handler, the stored name.
            var recordProfileName = _mainSettings.RecordProfileName;
            RecordProfileNameBox.Items.Clear();
            RecordProfileNameBox.Items.Add("(Primary)");
            if (_settingClass.ServiceProfileList != null)
            {
                foreach (ServiceProfile v in _settingClass.ServiceProfileList)
                {
                    RecordProfileNameBox.Items.Add(v.ProfileName);
                }
            }
            RecordProfileNameBox.Text = recordProfileName;
        }

        private void RecordProfileNameBox_TextChanged(object sender, EventArgs e)
        {
            // The box allows typing, so the stored name may match no service profile.
            _mainSettings.RecordProfileName = RecordProfileNameBox.Text;
        }

        private void RecordByDateBox_CheckedChanged(object sender, EventArgs e)
        {
            _mainSettings.RecordByDate = RecordByDateBox.Checked;
        }

        private void RecordDateFormatBox_TextChanged(object sender, EventArgs e)
        {
            // Free text is stored as typed, with no check that it is a valid date format.
            _mainSettings.RecordDateFormat = RecordDateFormatBox.Text;
        }

        private void FileFormatBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This fires only when the selected index changes, so reselecting the same format
            // stores nothing.
            _mainSettings.FileFormat = FileFormatBox.SelectedItem.ToString();
        }

        private void BrowseDefaultFFmpegLocationButton_Click(object sender, EventArgs e)
        {
            // The filter only accepts files named ffmpeg.exe.
            OpenFileDialog ffmpeg = new OpenFileDialog
            {
                Filter = "ffmpeg.exe|ffmpeg.exe",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Title = "Select which ffmpeg.exe to use"
            };
            if (ffmpeg.ShowDialog() == DialogResult.OK)
            {
                // CheckFile sets the libx264, libmp3lame and sameversion flags that are read
                // below.
                FFmpegForm checkFile = new FFmpegForm();
                checkFile.CheckFile(ffmpeg.FileName);
                if (checkFile.libx264)
                {
                    // The path is accepted only when libx264 is true, and it is stored through the
                    // box's TextChanged handler.
                    ffmpegDefaultLocationBox.Text = ffmpeg.FileName;
                    if (!checkFile.libmp3lame)
                    {
                        // When MP3 is missing, every encode profile is switched to AAC before the
                        // warning appears. The dialog's result is not read, so Cancel does not
                        // undo the switch.
                        if (_settingClass.EncodeProfileList != null)
                        {
                            foreach (EncodeProfile v in _settingClass.EncodeProfileList)
                            {
                                v.AudioFormat = "AAC";
                            }
                        }
                        DialogBox audioEncoderCheck = new DialogBox("Warning!", "\"" + ffmpeg.FileName + "\" does not support MP3 encoding. Please use AAC encoder.", MessageBoxButtons.OKCancel, false, false);
                        audioEncoderCheck.ShowDialog();
                    }
                    // This warning does not depend on the MP3 check, so both can appear for one
                    // file.
                    if (!checkFile.sameversion)
                    {
                        DialogBox liveStreamCheck = new DialogBox("Warning!", "\"" + ffmpeg.FileName + "\" may not be stable for livestreaming. For best results please use the FFMPEG provided by PeltaRix", MessageBoxButtons.OKCancel, false, false);
                        liveStreamCheck.ShowDialog();
                    }
                }
                else
                {
                    // A rejected file leaves the box and the stored location unchanged.
                    DialogBox invalidFFMPEG = new DialogBox("Error!", ffmpeg.FileName + " is not a valid FFmpeg executable or does not support the required featues", MessageBoxButtons.OKCancel, false, false);
                    invalidFFMPEG.ShowDialog();
                }
            }
        }

        private void ffmpegDefaultLocationBox_TextChanged(object sender, EventArgs e)
        {
            _mainSettings.FfmpegLocation = ffmpegDefaultLocationBox.Text;
        }

        /// <summary>
        /// InitializeComponent never creates this container, so the check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a top strip, a left panel of program options and a right fill panel of
        /// recording and ffmpeg options. Each block sets its initial Text before attaching its
        /// handler, so no handler runs while _mainSettings is still null.
        /// </summary>
        private void InitializeComponent()
        {
            otherTopPanel = new System.Windows.Forms.Panel();
            otherBotLeftPanel = new System.Windows.Forms.Panel();
            MinimizeToTrayCheckBox = new System.Windows.Forms.CheckBox();
            label3 = new System.Windows.Forms.Label();
            ShowExitDialogsBox = new System.Windows.Forms.CheckBox();
            CheckBetaUpdates = new System.Windows.Forms.CheckBox();
            ShowDeleteDialogsBox = new System.Windows.Forms.CheckBox();
            AeroCheckBox = new System.Windows.Forms.CheckBox();
            CheckUpdateButton = new System.Windows.Forms.Button();
            label36 = new SolnoVo.Classes.LightLabel();
            CheckStartupBox = new System.Windows.Forms.CheckBox();
            otherBotRightPanel = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            RecordProfileNameBox = new System.Windows.Forms.ComboBox();
            RecordDateFormatBox = new System.Windows.Forms.ComboBox();
            RecordByDateBox = new System.Windows.Forms.CheckBox();
            FileFormatBox = new System.Windows.Forms.ComboBox();
            label37 = new SolnoVo.Classes.LightLabel();
            RecordByProfileBox = new System.Windows.Forms.CheckBox();
            label5 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            LocalRecordingFolderBox = new System.Windows.Forms.TextBox();
            BrowseDefaultFFmpegLocationButton = new System.Windows.Forms.Button();
            BrowseRecordingFolderButton = new System.Windows.Forms.Button();
            ffmpegDefaultLocationBox = new System.Windows.Forms.TextBox();
            label17 = new System.Windows.Forms.Label();
            otherBotLeftPanel.SuspendLayout();
            otherBotRightPanel.SuspendLayout();
            SuspendLayout();
            // 
            // otherTopPanel
            // 
            otherTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            otherTopPanel.Location = new System.Drawing.Point(0, 0);
            otherTopPanel.Margin = new System.Windows.Forms.Padding(0);
            otherTopPanel.Name = "otherTopPanel";
            otherTopPanel.Size = new System.Drawing.Size(588, 29);
            otherTopPanel.TabIndex = 2;
            // 
            // otherBotLeftPanel
            // 
            otherBotLeftPanel.Controls.Add(MinimizeToTrayCheckBox);
            otherBotLeftPanel.Controls.Add(label3);
            otherBotLeftPanel.Controls.Add(ShowExitDialogsBox);
            otherBotLeftPanel.Controls.Add(CheckBetaUpdates);
            otherBotLeftPanel.Controls.Add(ShowDeleteDialogsBox);
            otherBotLeftPanel.Controls.Add(AeroCheckBox);
            otherBotLeftPanel.Controls.Add(CheckUpdateButton);
            otherBotLeftPanel.Controls.Add(label36);
            otherBotLeftPanel.Controls.Add(CheckStartupBox);
            otherBotLeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            otherBotLeftPanel.Location = new System.Drawing.Point(0, 29);
            otherBotLeftPanel.Name = "otherBotLeftPanel";
            otherBotLeftPanel.Size = new System.Drawing.Size(216, 366);
            otherBotLeftPanel.TabIndex = 3;
            // 
            // MinimizeToTrayCheckBox
            // 
            MinimizeToTrayCheckBox.AutoSize = true;
            MinimizeToTrayCheckBox.Location = new System.Drawing.Point(21, 115);
            MinimizeToTrayCheckBox.Name = "MinimizeToTrayCheckBox";
            MinimizeToTrayCheckBox.Size = new System.Drawing.Size(166, 17);
            MinimizeToTrayCheckBox.TabIndex = 61;
            MinimizeToTrayCheckBox.Text = "Minimize PeltaRix to system tray";
            MinimizeToTrayCheckBox.UseVisualStyleBackColor = true;
            MinimizeToTrayCheckBox.CheckedChanged += MinimizeToTrayCheckBox_CheckedChanged;
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(18, 237);
            label3.MaximumSize = new System.Drawing.Size(210, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(186, 111);
            label3.TabIndex = 60;
            label3.Text = "*Enabling Aero on Windows Vista/7 will cause performance degradation when using Monitor/Region Capturing. It is recommended to Enable Aero and use Window Capturing or other capture methods instead.";
            // 
            // ShowExitDialogsBox
            // 
            ShowExitDialogsBox.AutoSize = true;
            ShowExitDialogsBox.Location = new System.Drawing.Point(21, 92);
            ShowExitDialogsBox.Name = "ShowExitDialogsBox";
            ShowExitDialogsBox.Size = new System.Drawing.Size(164, 17);
            ShowExitDialogsBox.TabIndex = 59;
            ShowExitDialogsBox.Text = "Show Exit confirmation dialog";
            ShowExitDialogsBox.CheckedChanged += ShowExitDialogsBox_CheckedChanged;
            // 
            // CheckBetaUpdates
            // 
            CheckBetaUpdates.AutoSize = true;
            CheckBetaUpdates.Location = new System.Drawing.Point(21, 177);
            CheckBetaUpdates.Name = "CheckBetaUpdates";
            CheckBetaUpdates.Size = new System.Drawing.Size(133, 17);
            CheckBetaUpdates.TabIndex = 58;
            CheckBetaUpdates.Text = "Check for test updates";
            CheckBetaUpdates.CheckedChanged += BetaOptIn_CheckedChanged;
            // 
            // ShowDeleteDialogsBox
            // 
            ShowDeleteDialogsBox.AutoSize = true;
            ShowDeleteDialogsBox.Location = new System.Drawing.Point(21, 69);
            ShowDeleteDialogsBox.Name = "ShowDeleteDialogsBox";
            ShowDeleteDialogsBox.Size = new System.Drawing.Size(178, 17);
            ShowDeleteDialogsBox.TabIndex = 57;
            ShowDeleteDialogsBox.Text = "Show Delete confirmation dialog";
            ShowDeleteDialogsBox.CheckedChanged += ShowDeleteDialogsBox_CheckedChanged;
            // 
            // AeroCheckBox
            // 
            AeroCheckBox.AutoSize = true;
            AeroCheckBox.Location = new System.Drawing.Point(21, 38);
            AeroCheckBox.Name = "AeroCheckBox";
            AeroCheckBox.Size = new System.Drawing.Size(135, 17);
            AeroCheckBox.TabIndex = 22;
            AeroCheckBox.Text = "Enable Windows Aero*";
            AeroCheckBox.CheckedChanged += AeroCheckBox_CheckedChanged;
            // 
            // CheckUpdateButton
            // 
            CheckUpdateButton.FlatAppearance.BorderSize = 0;
            CheckUpdateButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            CheckUpdateButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
            CheckUpdateButton.Location = new System.Drawing.Point(26, 199);
            CheckUpdateButton.Name = "CheckUpdateButton";
            CheckUpdateButton.Size = new System.Drawing.Size(164, 23);
            CheckUpdateButton.TabIndex = 3;
            CheckUpdateButton.Text = "Check for updates";
            CheckUpdateButton.Click += CheckUpdateButton_Click;
            // 
            // label36
            // 
            label36.Dock = System.Windows.Forms.DockStyle.Top;
            label36.Location = new System.Drawing.Point(0, 0);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(216, 23);
            label36.TabIndex = 56;
            label36.Text = "Program Settings";
            label36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CheckStartupBox
            // 
            CheckStartupBox.AutoSize = true;
            CheckStartupBox.Location = new System.Drawing.Point(21, 154);
            CheckStartupBox.Name = "CheckStartupBox";
            CheckStartupBox.Size = new System.Drawing.Size(158, 17);
            CheckStartupBox.TabIndex = 2;
            CheckStartupBox.Text = "Check for update on startup";
            CheckStartupBox.CheckedChanged += CheckStartupBox_CheckedChanged;
            // 
            // otherBotRightPanel
            // 
            otherBotRightPanel.Controls.Add(label1);
            otherBotRightPanel.Controls.Add(RecordProfileNameBox);
            otherBotRightPanel.Controls.Add(RecordDateFormatBox);
            otherBotRightPanel.Controls.Add(RecordByDateBox);
            otherBotRightPanel.Controls.Add(FileFormatBox);
            otherBotRightPanel.Controls.Add(label37);
            otherBotRightPanel.Controls.Add(RecordByProfileBox);
            otherBotRightPanel.Controls.Add(label5);
            otherBotRightPanel.Controls.Add(label2);
            otherBotRightPanel.Controls.Add(LocalRecordingFolderBox);
            otherBotRightPanel.Controls.Add(BrowseDefaultFFmpegLocationButton);
            otherBotRightPanel.Controls.Add(BrowseRecordingFolderButton);
            otherBotRightPanel.Controls.Add(ffmpegDefaultLocationBox);
            otherBotRightPanel.Controls.Add(label17);
            otherBotRightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            otherBotRightPanel.Location = new System.Drawing.Point(216, 29);
            otherBotRightPanel.Name = "otherBotRightPanel";
            otherBotRightPanel.Size = new System.Drawing.Size(372, 366);
            otherBotRightPanel.TabIndex = 4;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(14, 94);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(122, 13);
            label1.TabIndex = 61;
            label1.Text = "Organize video files by...";
            // 
            // RecordProfileNameBox
            // 
            RecordProfileNameBox.FormattingEnabled = true;
            RecordProfileNameBox.Items.AddRange(new object[] { "(Primary)" });
            RecordProfileNameBox.Location = new System.Drawing.Point(145, 113);
            RecordProfileNameBox.Name = "RecordProfileNameBox";
            RecordProfileNameBox.Size = new System.Drawing.Size(217, 21);
            RecordProfileNameBox.TabIndex = 60;
            RecordProfileNameBox.TextChanged += RecordProfileNameBox_TextChanged;
            RecordProfileNameBox.Click += RecordProfileNameBox_Click;
            // 
            // RecordDateFormatBox
            // 
            RecordDateFormatBox.FormattingEnabled = true;
            RecordDateFormatBox.Items.AddRange(new object[] { "yyyy-MM-dd", "yyyy-dd-MM", "yyyy-M-d", "yyyy-d-M" });
            RecordDateFormatBox.Location = new System.Drawing.Point(145, 141);
            RecordDateFormatBox.Name = "RecordDateFormatBox";
            RecordDateFormatBox.Size = new System.Drawing.Size(111, 21);
            RecordDateFormatBox.TabIndex = 59;
            RecordDateFormatBox.TextChanged += RecordDateFormatBox_TextChanged;
            // 
            // RecordByDateBox
            // 
            RecordByDateBox.AutoSize = true;
            RecordByDateBox.Location = new System.Drawing.Point(36, 143);
            RecordByDateBox.Name = "RecordByDateBox";
            RecordByDateBox.Size = new System.Drawing.Size(61, 17);
            RecordByDateBox.TabIndex = 58;
            RecordByDateBox.Text = "...Date:";
            RecordByDateBox.CheckedChanged += RecordByDateBox_CheckedChanged;
            // 
            // FileFormatBox
            // 
            FileFormatBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            FileFormatBox.FormattingEnabled = true;
            FileFormatBox.Items.AddRange(new object[] { "FLV", "MKV", "MP4" });
            FileFormatBox.Location = new System.Drawing.Point(145, 170);
            FileFormatBox.Name = "FileFormatBox";
            FileFormatBox.Size = new System.Drawing.Size(111, 21);
            FileFormatBox.TabIndex = 15;
            FileFormatBox.SelectedIndexChanged += FileFormatBox_SelectedIndexChanged;
            // 
            // label37
            // 
            label37.Dock = System.Windows.Forms.DockStyle.Top;
            label37.Location = new System.Drawing.Point(0, 0);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(372, 23);
            label37.TabIndex = 56;
            label37.Text = "FFMPEG Options";
            label37.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RecordByProfileBox
            // 
            RecordByProfileBox.AutoSize = true;
            RecordByProfileBox.Location = new System.Drawing.Point(36, 115);
            RecordByProfileBox.Name = "RecordByProfileBox";
            RecordByProfileBox.Size = new System.Drawing.Size(103, 17);
            RecordByProfileBox.TabIndex = 14;
            RecordByProfileBox.Text = "...Service name:";
            RecordByProfileBox.CheckedChanged += RecordByProfileBox_CheckedChanged;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(14, 40);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(120, 13);
            label5.TabIndex = 4;
            label5.Text = "Local Recording Folder:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(14, 204);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(97, 13);
            label2.TabIndex = 13;
            label2.Text = "FFMPEG Location:";
            // 
            // LocalRecordingFolderBox
            // 
            LocalRecordingFolderBox.Location = new System.Drawing.Point(17, 63);
            LocalRecordingFolderBox.Name = "LocalRecordingFolderBox";
            LocalRecordingFolderBox.ReadOnly = true;
            LocalRecordingFolderBox.Size = new System.Drawing.Size(248, 20);
            LocalRecordingFolderBox.TabIndex = 5;
            LocalRecordingFolderBox.Text = "C:\\Whatever\\Videos\\";
            LocalRecordingFolderBox.TextChanged += LocalRecordingFolderBox_TextChanged;
            // 
            // BrowseDefaultFFmpegLocationButton
            // 
            BrowseDefaultFFmpegLocationButton.FlatAppearance.BorderSize = 0;
            BrowseDefaultFFmpegLocationButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            BrowseDefaultFFmpegLocationButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
            BrowseDefaultFFmpegLocationButton.Location = new System.Drawing.Point(271, 221);
            BrowseDefaultFFmpegLocationButton.Name = "BrowseDefaultFFmpegLocationButton";
            BrowseDefaultFFmpegLocationButton.Size = new System.Drawing.Size(91, 23);
            BrowseDefaultFFmpegLocationButton.TabIndex = 12;
            BrowseDefaultFFmpegLocationButton.Text = "Browse...";
            BrowseDefaultFFmpegLocationButton.Click += BrowseDefaultFFmpegLocationButton_Click;
            // 
            // BrowseRecordingFolderButton
            // 
            BrowseRecordingFolderButton.FlatAppearance.BorderSize = 0;
            BrowseRecordingFolderButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            BrowseRecordingFolderButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
            BrowseRecordingFolderButton.Location = new System.Drawing.Point(271, 63);
            BrowseRecordingFolderButton.Name = "BrowseRecordingFolderButton";
            BrowseRecordingFolderButton.Size = new System.Drawing.Size(91, 23);
            BrowseRecordingFolderButton.TabIndex = 6;
            BrowseRecordingFolderButton.Text = "Browse...";
            BrowseRecordingFolderButton.Click += BrowseRecordingFolderButton_Click;
            // 
            // ffmpegDefaultLocationBox
            // 
            ffmpegDefaultLocationBox.Location = new System.Drawing.Point(17, 222);
            ffmpegDefaultLocationBox.Name = "ffmpegDefaultLocationBox";
            ffmpegDefaultLocationBox.ReadOnly = true;
            ffmpegDefaultLocationBox.Size = new System.Drawing.Size(248, 20);
            ffmpegDefaultLocationBox.TabIndex = 11;
            ffmpegDefaultLocationBox.Text = "C:\\PeltaRix\\FFmpeg.exe";
            ffmpegDefaultLocationBox.TextChanged += ffmpegDefaultLocationBox_TextChanged;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(15, 173);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(96, 13);
            label17.TabIndex = 7;
            label17.Text = "Output File Format:";
            // 
            // SmartOtherConfig
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(otherBotRightPanel);
            Controls.Add(otherBotLeftPanel);
            Controls.Add(otherTopPanel);
            Name = "SmartOtherConfig";
            Size = new System.Drawing.Size(588, 395);
            otherBotLeftPanel.ResumeLayout(false);
            otherBotLeftPanel.PerformLayout();
            otherBotRightPanel.ResumeLayout(false);
            otherBotRightPanel.PerformLayout();
            ResumeLayout(false);
        }

        private System.Windows.Forms.Panel otherTopPanel;
        private System.Windows.Forms.Panel otherBotLeftPanel;
        private System.Windows.Forms.CheckBox ShowDeleteDialogsBox;
        private System.Windows.Forms.CheckBox AeroCheckBox;
        private System.Windows.Forms.Button CheckUpdateButton;
        private System.Windows.Forms.CheckBox CheckStartupBox;
        private System.Windows.Forms.Panel otherBotRightPanel;
        private System.Windows.Forms.ComboBox RecordDateFormatBox;
        private System.Windows.Forms.CheckBox RecordByDateBox;
        private System.Windows.Forms.ComboBox FileFormatBox;
        private System.Windows.Forms.CheckBox RecordByProfileBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox LocalRecordingFolderBox;
        private System.Windows.Forms.Button BrowseDefaultFFmpegLocationButton;
        private System.Windows.Forms.Button BrowseRecordingFolderButton;
        private System.Windows.Forms.TextBox ffmpegDefaultLocationBox;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox CheckBetaUpdates;
        private Classes.LightLabel label36;
        private Classes.LightLabel label37;
        private ComboBox RecordProfileNameBox;
        private CheckBox ShowExitDialogsBox;
        private Label label3;
        private Label label1;
        private CheckBox MinimizeToTrayCheckBox;
    }
}
