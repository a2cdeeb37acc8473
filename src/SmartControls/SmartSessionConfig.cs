/*
 * Shows and edits the session part of the shared settings: the encode profile, which destinations
 * and local recording are on, and the stream delay. The constructor stores the session object and
 * profile lists, and Populate must run afterwards to fill the combo box, because the upload
 * estimate reads its selected index. Each change handler writes straight back to those objects,
 * and ticking a row reruns the estimate. The add buttons hand off to the owning form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using SolnoVo.Classes;

namespace SolnoVo.SmartControls
{
    public partial class SmartSessionConfig : UserControl
    {
        private SmartForm _smartForm;
        private SessionSettings _sessionSettings;
        private List<EncodeProfile> _encodeProfiles;
        private List<ServiceProfile> _serviceProfiles;


        public SmartSessionConfig(SettingClass settingsClass, SmartForm smartForm)
        {
            InitializeComponent();
            label39.Text = "FFMPEG will encode stream using the following profile:";
            smartLabel1.Text = "PeltaRix will output stream to the following destinations:";
            _sessionSettings = settingsClass.Session;
            _serviceProfiles = settingsClass.ServiceProfileList;
            _encodeProfiles = settingsClass.EncodeProfileList;

            _smartForm = smartForm;
        }

        internal void Populate()
        {
            sessionEncoderBox.Items.Clear();
            foreach (EncodeProfile x in _encodeProfiles)
            {
                sessionEncoderBox.Items.Add(x.Name);
            }
            // An out-of-range stored index falls back to the first profile. Setting SelectedIndex
            // fires SelectedIndexChanged, so that fallback is also written back into the session
            // settings.
            if (_sessionSettings.PrimaryEncodeProfile >= 0 && _sessionSettings.PrimaryEncodeProfile < sessionEncoderBox.Items.Count)
            {
                sessionEncoderBox.SelectedIndex = _sessionSettings.PrimaryEncodeProfile;
            }
            else
            {
                sessionEncoderBox.SelectedIndex = 0;
            }

            checkedListBox1.Items.Clear();
            string itemText;
            // Each service row's position matches its position in the service list, which the
            // ItemCheck handler relies on to find the profile for a row.
            foreach (ServiceProfile sp in _serviceProfiles)
            {
                itemText = sp.ProfileName;
                if (sp.OutputType == 1) { itemText += " (Video Only)"; }
                else if (sp.OutputType == 2) { itemText += " (Audio Only)"; }
                itemText += (sp.Verified ? " (Verified)" : " (Not Verified)");
                checkedListBox1.Items.Add(itemText, sp.Active ? CheckState.Checked : CheckState.Unchecked);
            }
            // Local Recording is added after every service row, so its index equals the service
            // count.
            checkedListBox1.Items.Add("Local Recording", _sessionSettings.RecordLocal);

            CalculateBitrate();

            delayBox.Value = _sessionSettings.RtmpDelay;
            

        }
        /// <summary>
        /// For each active service it adds bitrates from the chosen encode profile: OutputType 0
        /// adds video plus audio, 1 adds video only, and 2 adds audio only. Inactive services and
        /// other types add nothing.
        /// </summary>
        private void CalculateBitrate()
        {
            int bitRate = 0;
            foreach (ServiceProfile sp in _serviceProfiles)//checks all services, adds needed network speed for active services
            {
                if (sp.Active && sp.OutputType == 0)
                {
                    bitRate += Convert.ToInt32(_encodeProfiles[sessionEncoderBox.SelectedIndex].VideoBitrate) + Convert.ToInt32(_encodeProfiles[sessionEncoderBox.SelectedIndex].AudioBitrate);
                }
                else if (sp.Active && sp.OutputType == 1)
                {
                    bitRate += Convert.ToInt32(_encodeProfiles[sessionEncoderBox.SelectedIndex].VideoBitrate);
                }
                else if (sp.Active && sp.OutputType == 2)
                {
                    bitRate += Convert.ToInt32(_encodeProfiles[sessionEncoderBox.SelectedIndex].AudioBitrate);
                }
            }
            totalBitrateLabel.Text = "Minimum required Upload Speed: \t\t" + bitRate.ToString() + " Kbps";
            // With one active OutputType 0 service at video 2000 and audio 128, the total is 2128
            // Kbps. That is above 900, so 2128/1024 is also shown, as 2.1 Mbps.
            if (bitRate > 900)
            {
                totalBitrateLabel.Text += " (" + ((Convert.ToDouble(bitRate) / 1024).ToString("#.#")) + " Mbps)";
            }

            // The recommendation adds 30 percent headroom: 2128 × 1.3 / 1024 ≈ 2.70, shown as 2.7
            // Mbps.
            totalBitrateLabel.Text += ", Recommended Upload: " + ((Convert.ToDouble(bitRate) * 1.3 / 1024).ToString("#.#")) + " Mbps.";
        }


        private void sessionAddEncodeButton_Click(object sender, EventArgs e)
        {
            _smartForm.SessionAddNewEncodeProfile();
        }

        private void sessionEncoderBox_Click(object sender, EventArgs e)
        {
            // Only a box with nothing chosen gets the first profile; a chosen profile stays.
            if (sessionEncoderBox.SelectedIndex < 0) sessionEncoderBox.SelectedIndex = 0;
        }

        private void sessionEncoderBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _sessionSettings.PrimaryEncodeProfile = sessionEncoderBox.SelectedIndex;
            // A profile with DropFrames off sets DisableThrottler to true.
            PeltaRix.DisableThrottler = !_encodeProfiles[_sessionSettings.PrimaryEncodeProfile].DropFrames;
        }

        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Resetting NewValue to CurrentValue cancels the toggle, so an indeterminate row stays
            // as it is.
            if (e.CurrentValue == CheckState.Indeterminate)
            {
                e.NewValue = e.CurrentValue;
                return;
            }

            // The row is found from the list's current selection. The Local Recording row sets the
            // session flag, and any other row sets Active on the service at the same index.
            if (checkedListBox1.SelectedItem != null && checkedListBox1.SelectedItem.ToString() == "Local Recording")
            {
                _sessionSettings.RecordLocal = (e.NewValue == CheckState.Checked);
            }
            else if (checkedListBox1.SelectedIndex >= 0)
            {
                _serviceProfiles[checkedListBox1.SelectedIndex].Active = (e.NewValue == CheckState.Checked);           
            }
            // ItemCheck fires before the box changes its state, but Active has already been set
            // from NewValue, so the estimate reflects the new choice.
            CalculateBitrate();
        }

        private void sessionAddServiceButton_Click(object sender, EventArgs e)
        {
            _smartForm.SessionAddNewServiceProfile();
        }

        private void delayBox_ValueChanged(object sender, EventArgs e)
        {
            _sessionSettings.RtmpDelay = Convert.ToInt32(delayBox.Value.ToString());
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (System.Diagnostics.Process browserProcess = new System.Diagnostics.Process())
            {
                // Shell execution opens the address in the system's default handler. Disposing the
                // Process object afterwards does not close the browser.
                browserProcess.StartInfo.UseShellExecute = true;
                browserProcess.StartInfo.FileName = "http://www.speedtest.net";
                browserProcess.Start();
            }
        }

    }
}
