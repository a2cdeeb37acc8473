/*
 * Window that polls the shared log list once a second while it is visible and appends new entries,
 * skipping any that contain "rtmp". A button copies a debug log to the clipboard.
 */
using System;
using System.Windows.Forms;
using System.Threading.Tasks;
using SolnoVo.Classes;

namespace SolnoVo
{
	public partial class LogViewer : Form
	{
		public LogViewer()
		{
			InitializeComponent();
			SolnoVo.Classes.Style.ApplyDPICorrection (this);
		}

		void LogViewer_Load(object sender, EventArgs e)
		{
			LogUpdater ();
		}

		async void LogUpdater()
		{
			var shown = 0; // the list only grows, so only entries past this count are new
			while (Visible) {
				var log = Classes.Log.LogList;
				for (; shown < log.Count; shown++) {
					Classes.Log.LogEntry entry = log [shown];
					if (!entry.Message.Contains("rtmp")) {
						foreach (string line in entry.Message.Split('\n'))
						{
							// Each line of a multi-line message gets its own timestamp, so "a\nb"
							// becomes two stamped lines.
							LogTextBox.AppendText (string.Format ("[{0}]\t", entry.LogTime));
							LogTextBox.AppendText (line + ' ' + '\n');
						}					
					}
				}
				// Awaiting keeps the loop on the UI thread without blocking it. The loop ends once
				// the form is no longer visible.
				await Task.Delay(1000);
			}
		}

		void CloseButton_Click(object sender, EventArgs e)
		{
			Close ();
		}

		private void button1_Click_1(object sender, EventArgs e)
		{
			Clipboard.SetText(PeltaRix.CreateDebugLog());
			DialogBox db = new DialogBox("Debuglog", "Debug Log copied to clipboard", MessageBoxButtons.OK);
			db.ShowDialog();
		}		
	}
}
