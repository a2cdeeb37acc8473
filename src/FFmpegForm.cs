/*
 * Dialog that looks for an FFmpeg binary and, on request, downloads a zip build, checks its size
 * against the server and unpacks it into the working directory. CheckFile compares a file's MD5
 * with a hash the server publishes and reads the binary's startup output for library names. Accept
 * starts the asynchronous download, and its progress and completion handlers drive the bar and the
 * extraction. Cancel ends the whole process.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.IO;
using Ionic.Zip;
using System.Diagnostics;
using System.Security.Cryptography;
using SolnoVo.Classes;

namespace SolnoVo
{
	public partial class FFmpegForm : Form
	{	
		private string FileName = "ffmpeg.zip";
		/// <summary>
		/// These flags only turn true, in CheckFile, when the binary's output names the library.
		/// Nothing here clears them.
		/// </summary>
		public bool libx264;
		public bool libmp3lame;
		public bool sameversion = false;

		public FFmpegForm()
		{
			InitializeComponent();
			Style.ApplyDPICorrection(this);
			Style.ApplyColorScheme(this);
			this.Text = "FFMPEG not found";
			richTextBox1.Text = Environment.NewLine +
				"A valid FFMPEG binary is required to continue." + Environment.NewLine + Environment.NewLine +
				"FFMPEG is a Free Software that allows you to encode and stream videos captured by PeltaRix. " +
				"For more information, please visit http://ffmpeg.org/" + Environment.NewLine + Environment.NewLine +
				"Do you want to download and install FFMPEG?" + Environment.NewLine + Environment.NewLine;
		}

		public bool Exist
		{
			get
			{
				// True if the binary exists at either the global path or the path in the settings.
				// The settings path is checked only once settings are loaded.
				if (File.Exists (Global.FFmpeg))
					return true;

				if (PeltaRix.Settings != null && File.Exists (PeltaRix.Settings.Main.FfmpegLocation))
					return true;

				return false;
			}
		}

		public void CheckFile (string path)
		{
			if (!File.Exists (path))
				return;

			//Check md5hash matches 
			HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(new Uri("https://www.download-server.example/downloads/ffmpeg/bin/md5"));
			try
			{
				using (HttpWebResponse webResp = (HttpWebResponse)webReq.GetResponse())
				{
					using (StreamReader reader = new StreamReader(webResp.GetResponseStream()))
					{
						// This is an exact string match, so the server text must be exactly the 32
						// lowercase hex characters that GetMD5HashFromFile returns.
						string md5hash = reader.ReadToEnd ();
						if (GetMD5HashFromFile (path) == md5hash)
							sameversion = true;
					}
				}
			}
			catch (WebException)
			{
				// Without the server the file is not known to be the same version.
			}

			//Check FFMPEG for built in x264 and mp3 libraries...
			using (Process ffmpeg_process = new Process())
			{
				ffmpeg_process.StartInfo.FileName = path;
				ffmpeg_process.StartInfo.CreateNoWindow = true;
				ffmpeg_process.StartInfo.UseShellExecute = false;
				ffmpeg_process.StartInfo.RedirectStandardError = true;
				ffmpeg_process.StartInfo.Verb = "runas";
				ffmpeg_process.Start();
				// Run with no arguments, FFmpeg prints its build configuration to standard error.
				// Reading that stream to its end waits until the process closes it.
				string strOutput = ffmpeg_process.StandardError.ReadToEnd();
				if (strOutput.IndexOf("libmp3lame") != -1)
					libmp3lame = true;
				if (strOutput.IndexOf ("libx264") != -1)
					libx264 = true;
			}
		}

		private string GetMD5HashFromFile(string fileName)
		{
			using (var file = new FileStream(fileName, FileMode.Open))
			{
				var md5 = new MD5CryptoServiceProvider();
				byte[] hash = md5.ComputeHash (file);
				var sb = new System.Text.StringBuilder();
				// Each byte becomes two lowercase hex digits, so byte 0x0A gives "0a" and the
				// 16-byte digest becomes 32 characters.
				for (int i = 0; i < hash.Length; i++)
					sb.Append(hash[i].ToString("x2"));
				return sb.ToString();
			}
		}

		private void DownloadandInstallFFMPEG()
		{
			if (File.Exists (FileName))
				File.Delete (FileName);

			progressBar.Visible = true;
			// Both buttons stay disabled until Completed runs, so a second download can't start
			// and the process can't be ended mid-download.
			AcceptButton.Enabled = false;
			CancelButton.Enabled = false;

			//Retrieve ffmpeg build from Server
			using (var client = new WebClient())
			{
				client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(Completed);
				client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
				client.DownloadFileAsync(new Uri ("https://www.download-server.example/downloads/ffmpeg/bin/ffmpeg.zip"), FileName);
			}
		}

		private void ProgressChanged (object sender, DownloadProgressChangedEventArgs e)
		{
			progressBar.Value = e.ProgressPercentage;
		}

		private void Completed (object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{
			Boolean hasError = false;
			//Check file size matches the server
			HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(new Uri("https://www.download-server.example/downloads/ffmpeg/bin/ffmpeg.zip"));
			webReq.Method="HEAD";
			try
			{
				using (HttpWebResponse webResp = (HttpWebResponse)webReq.GetResponse ())
				{
					long fileSize = webResp.ContentLength;
					if (fileSize == 0) {
						richTextBox1.AppendText("Failed to locate files. Please try again later or contact PeltaRix support.");
						hasError = true;
					}
					FileInfo fi = new FileInfo (FileName);
					// The download passes only if it finished without error, the file exists and
					// its length equals the HEAD Content-Length. For example, a 2 MB partial file
					// against a 20 MB length fails.
					if (e.Error != null || !fi.Exists || fi.Length != fileSize)
					{
						richTextBox1.AppendText("Failed to download files. Please try again later or contact PeltaRix support.");
						hasError = true;
					}
				}
			}
			catch (WebException)
			{
				richTextBox1.AppendText("Failed to locate files. Please try again later or contact PeltaRix support.");
				hasError = true;
			}

			//Unzip the build...
			if (!hasError)
			{
				string CurrentPath = Directory.GetCurrentDirectory();
				using (ZipFile zip = ZipFile.Read(FileName))
				{
					foreach (ZipEntry entry in zip)
					{
						// A failed entry is reported and flagged, but the loop still extracts the
						// remaining entries.
						try
						{
							entry.Extract(CurrentPath, ExtractExistingFileAction.OverwriteSilently);
						}
						catch 
						{
							richTextBox1.AppendText("Failed to extract files. Please try again later or contact PeltaRix support.");
							hasError = true;
						}
					}
				}
			}

			if (hasError) {
				// Retry leads back through AcceptButton_Click into a fresh download, which first
				// deletes the old zip.
				AcceptButton.Text = "Retry";
				AcceptButton.Enabled = true;
				CancelButton.Enabled = true;
			}
			else {
				if (File.Exists (FileName))
					File.Delete (FileName);
				Close();
			}
		}

		private void CancelButton_Click (object sender, EventArgs e)
		{
			// This ends the whole application, not just the dialog.
			Environment.Exit (0);
		}

		private void AcceptButton_Click (object sender, EventArgs e)
		{
			DownloadandInstallFFMPEG ();
		}
	}
}
