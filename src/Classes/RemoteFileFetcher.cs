using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Windows.Forms;

namespace SolnoVo.Classes
{
	/// <summary>
	/// Manager class for managing and caching remote objects, such as peltarix main configurations and
	/// associated remote files.
	/// </summary>
	public static class RemoteFileFetcher
	{
		public static List<RemoteFile> RemoteFileList = new List<RemoteFile> ();

		public static void Remove(String remoteLocation) {
			foreach (RemoteFile file in RemoteFileList) {
				if (file.Stop) {
					RemoteFileList.Remove (file);
					break;
				}
			}
			foreach (RemoteFile file in RemoteFileList) {
				if (file.Location == remoteLocation) {
					file.Stop = true;
					RemoteFileList.Remove (file);
					break;
				}
			}
		}
		/// <summary>
		/// Loads a remote file and returns a local path object for it. Optionally, instructAutoUpdate to instruct
		/// the remote file to be auto updated.
		/// 
		/// The local path will be an absolute path, suitable for use with System.IO.File.Exists.
		/// 
		/// As an example, you can use `RemoteFileLoad (myMainConfig, 60000)` to download a new a configuration
		/// every 1 minute (60000 milliseconds).
		/// </summary>
		public static String RemoteFileLoad(string remoteLocation, int updateInterval)
		{
			if (!remoteLocation.StartsWith ("http://") && !remoteLocation.StartsWith ("https://"))
				return "";
		
			try {
				WebRequest.Create (remoteLocation);
			} catch (UriFormatException) {
				return "";
			}

			foreach (RemoteFile file in RemoteFileList) {
				if (file.Location == remoteLocation) {
					file.UpdateInterval = updateInterval;
					return file.LocalFileLocation;
				}
			}

			if (updateInterval >= 1)
				Remove (remoteLocation);

			RemoteFile newFile = new RemoteFile (remoteLocation, RemoteFile.RemoteType.HTTP);
			String retVal = newFile.LocalFileLocation;

			newFile.UpdateInterval = 0;
			if (updateInterval >= 1) {
				newFile.UpdateInterval = updateInterval;
				RemoteFileList.Add (newFile);
			}

			newFile.MonitorFile ();

			return retVal;
		}

	}

	/// <summary>
	/// Class to manage remote files.
	/// 
	/// This is a class to manage a remote file. It can update the file at a set interval and provide local paths to it,
	/// all the while handling the complicated details of actually keeping a local copy up to date.
	/// </summary>
	public class RemoteFile
	{
		public enum RemoteType
		{
			UNDEFINED,
			HTTP,
			SMB
		}

		public String Location;
		public RemoteType Type = RemoteType.HTTP;
		public Int32 UpdateInterval = 1000;
		public Boolean Stop;
		public String LocalFileLocation;
		Int64 LastUpdateTime;
		DateTime LastModifiedTime;

		public RemoteFile (String Location, RemoteType Type = RemoteType.HTTP)
		{
			this.Location = Location;
			this.Type = Type;

			if( LocalFileLocation == null )
			{
				LocalFileLocation = Path.Combine(PeltaRix.TempLocation, Path.GetRandomFileName());
			}
		}

		#region File autoupdater
		public void MonitorFile()
		{
			if (Location == null || Type == RemoteType.UNDEFINED)
				return;

			BackgroundWorker monitorWorker = new BackgroundWorker();
			Stop = false;
			monitorWorker.DoWork += delegate(object sender, DoWorkEventArgs eventArgs)
			{
				while (true) {
					LastUpdateTime = Stopwatch.GetTimestamp ();

					if (Type == RemoteType.HTTP) {
						try {
							HttpWebRequest req = (HttpWebRequest)WebRequest.Create (Location);
							int statusCode = 0;

							if (LastModifiedTime != DateTime.MinValue) {
								req.IfModifiedSince = LastModifiedTime;
							}

							HttpWebResponse res = null;

							try {
								res = (HttpWebResponse)req.GetResponse ();
							} catch (WebException x) {
								res = (HttpWebResponse)x.Response;

								if (res != null)
									statusCode = (int)res.StatusCode;

								if( res == null || ( statusCode != 200 && statusCode != 304))
									throw x;
							}

							using (res) {
								if (statusCode != 304) {
									using (BinaryReader cont = new BinaryReader (res.GetResponseStream ())) {
										using (FileStream lf = File.Create (LocalFileLocation)) {
											try {
												cont.BaseStream.CopyTo(lf);
											} catch {
												// A broken copy is not current: the next round fetches the whole file again.
												LastModifiedTime = DateTime.MinValue;
												throw;
											}
											LastModifiedTime = DateTime.Now;
										}
									}
								}
							}
						} catch (WebException e) {
							if (e.Response != null)
								MessageBox.Show ("Failed to retrieve file from remote location.\n" +
								"Status Code: " + ((int)((HttpWebResponse)e.Response).StatusCode) + " (" + ((HttpWebResponse)e.Response).StatusDescription + ")\n\n" +
								"URL: " + Location + "\n", "Warning!",
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
							else
								MessageBox.Show ("Failed to retrieve file from remote location.\n" +	
								"Message: " + e.Message + "\n\n" + 
								"URL: " + Location + "\n", "Warning!", 
								MessageBoxButtons.OK, MessageBoxIcon.Warning);				        
							Stop = true;
						} catch (UriFormatException) {
							MessageBox.Show ("Failed to retrieve file from remote location.\n" +
							"Invalid URL, only HTTP and HTTPS protocols are supported.)\n\n" +
							"URL: " + Location + "\n", "Warning!",
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
							Stop = true;
						} catch (IOException) {
							// The local file is held by a reader or the copy broke off: a refreshed file is
							// fetched again in the next round.
						}
					} else if (Type == RemoteType.SMB) {
						Stop = true;
					}

					if (Stop)
						break;
				
					if (UpdateInterval == 0)
						break;
					Thread.Sleep(UpdateInterval);
				}
			};
			monitorWorker.RunWorkerAsync();
		}
		#endregion

	}
}
