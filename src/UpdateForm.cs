using System;
using System.Windows.Forms;
using System.Net;
using System.Diagnostics;
using SolnoVo.Classes;

namespace SolnoVo
{
	public partial class UpdateForm : Form
	{
		public bool UpdateAvailable;

		/// <summary>
		/// Asks the project's site for the newest version (test builds included when includeBeta)
		/// before returning, so UpdateAvailable is set once the form exists. A failed request counts
		/// as no update.
		/// </summary>
		public UpdateForm(bool includeBeta)
		{
			InitializeComponent();
			Style.ApplyDPICorrection(this);
			Style.ApplyColorScheme(this);

			Version newest = null;
			try
			{
				using (var client = new WebClient())
					newest = Version.Parse(client.DownloadString(Global.Url + "/version" + (includeBeta ? "?beta=1" : "")).Trim());
			}
			catch (Exception ex)
			{
				Log.Add("Update check failed: " + ex.Message);
			}
			UpdateAvailable = newest != null && newest > Global.Version;

			if (UpdateAvailable)
			{
				this.Text = "Update available";
				richTextBox1.Text = Environment.NewLine +
					Global.Name + " " + newest + " is available (you have " + Global.Version + ")." + Environment.NewLine + Environment.NewLine +
					"Do you want to open the download page?";
			}
			else
			{
				this.Text = "No update available";
				richTextBox1.Text = Environment.NewLine + (newest == null
					? "Could not reach " + Global.Url + " to check for updates."
					: Global.Name + " " + Global.Version + " is up to date.");
				DownloadButton.Visible = false;
			}
		}

		private void DownloadButton_Click (object sender, EventArgs e)
		{
			Process.Start (Global.Url + "/download");
			Close();
		}

		private void CloseButton_Click (object sender, EventArgs e)
		{
			Close();
		}
	}
}
