/*
 * Exercises the streaming service settings page directly on a SettingClass, with no MainForm. The
 * tests drive its private combo boxes, text boxes and event handlers through reflection. They then
 * read the settings' ServiceProfileList, which the page writes to as it is edited, to check that
 * profile switching, renaming, new profiles and the best-server check each change only the fields
 * they should.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SolnoVo.Classes;
using SolnoVo.SmartControls;
using Xunit;
using static PeltaRix.Tests.MainFormHost;

namespace PeltaRix.Tests
{
    public class ServiceConfigTests
    {
        [Fact]
        public void SwitchingProfilesKeepsEachKeyUrlAndVerification()
        {
            var settings = new SettingClass
            {
                ServiceProfileList = new List<ServiceProfile>
                {
                    new ServiceProfile { ProfileName = "A", Service = "Vaughnlive.tv", StreamKey = "keyA", Rtmpurl = "rtmp://a/app/keyA", Verified = true },
                    new ServiceProfile { ProfileName = "B", Service = "Hashd.tv", UserName = "chan", StreamKey = "keyB", Rtmpurl = "rtmp://b/app/chan?key=keyB", Verified = true }
                }
            };
            var page = new SmartServiceConfig(settings);
            var profiles = Field<ComboBox>(page, "ServiceProfileBox");
            // Switching away from and back to each profile must leave every profile's own key, URL
            // and Verified flag as it was.
            profiles.SelectedIndex = 1;
            profiles.SelectedIndex = 0;
            profiles.SelectedIndex = 1;

            foreach (var (profile, key, url) in new[] { (settings.ServiceProfileList[0], "keyA", "rtmp://a/app/keyA"), (settings.ServiceProfileList[1], "keyB", "rtmp://b/app/chan?key=keyB") })
            {
                Assert.Equal(key, profile.StreamKey);
                Assert.Equal(url, profile.Rtmpurl);
                Assert.True(profile.Verified);
            }
            Assert.Equal("chan", settings.ServiceProfileList[1].UserName);

            // A Hashd channel typed by the user is stored and goes into the URL.
            Field<TextBox>(page, "UserEmailBox").Text = "other";
            // Editing the box writes straight into the selected profile, with no separate save
            // step.
            Assert.Equal("other", settings.ServiceProfileList[1].UserName);
            Assert.EndsWith("/other?key=keyB", settings.ServiceProfileList[1].Rtmpurl);

            // Named like the first profile by typing, the second one stays selected when chosen
            // again, and the first keeps its own service and key.
            ((TextBox)typeof(ComboBox).GetField("textbox_ctrl", Any).GetValue(profiles)).Text = "A";
            Call(page, "ServiceProfileBox_KeyUp", null, null);
            profiles.SelectedIndex = 0;
            profiles.SelectedIndex = 1;
            // Despite the duplicate name, choosing index 1 again leaves index 1 selected.
            Assert.Equal(1, profiles.SelectedIndex);
            Assert.Equal("Vaughnlive.tv", settings.ServiceProfileList[0].Service);
            Assert.Equal("keyA", settings.ServiceProfileList[0].StreamKey);
            Assert.Equal("keyB", settings.ServiceProfileList[1].StreamKey);
        }

        [Fact]
        public void ANewProfileStoresTheServiceAndServerItShows()
        {
            var settings = new SettingClass();
            var page = new SmartServiceConfig(settings);
            Call(page, "NewServiceButton_Click", null, null);

            // A fresh SettingClass is expected to hold one profile at index 0 already, so the new
            // one lands at index 1.
            var created = settings.ServiceProfileList[1];
            Assert.Equal(Field<ComboBox>(page, "StreamServiceBox").Items[0], created.Service);
            Assert.Equal(Field<ComboBox>(page, "ServerBox").Items[0], created.Server);
        }

        [Fact]
        public void BestServerKeepsTheSelectionWhenNoServerAnswers()
        {
            var page = new SmartServiceConfig(new SettingClass());
            var servers = Field<ComboBox>(page, "ServerBox");
            servers.SelectedIndex = 1;
            var service = page.GetType().GetField("_activeService", Any);
            var urls = (System.Collections.IList)service.FieldType.GetField("Urls").GetValue(service.GetValue(page));
            // A URL entry is built through the entry type's first constructor from a name and an
            // RTMP URL, then made the only entry, so the ping check has no server that answers.
            var refused = urls[0].GetType().GetConstructors()[0].Invoke(new object[] { "Nowhere", "rtmp://127.0.0.3/app" });
            urls.Clear();
            urls.Add(refused);

            // The worker and its completion handler are called directly on this thread, in the
            // order a BackgroundWorker raises them.
            Call(page, "PingCheckThread_DoWork", null, new DoWorkEventArgs(null));
            Call(page, "PingCheckThread_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs(null, null, false));
            Assert.Equal(1, servers.SelectedIndex);
        }
    }
}
