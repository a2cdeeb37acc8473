/*
 * Relays one local TCP client to a remote server. The constructor splits the URL into host, port
 * and path, then picks an unused local port. Connect starts a worker that accepts a single local
 * client and connects to the remote host with a 30-second limit. It then starts two Client threads
 * that copy bytes in each direction until Disconnect requests cancellation.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Linq;
using SolnoVo.Classes;

namespace SolnoVo
{
    public class TCPRelay
    {
		public string address;
		public string path;
		public int randomport = 4500;
		public int port = 1935;
		public int bufferSize = (64 * 1024);

        BackgroundWorker backgroundRelay = new BackgroundWorker();

        public TCPRelay (string url, int multiplier)
		{
			//Extract Server, Port & Application from the URL
			if (url.Substring(7, url.Length - 7).IndexOf(":") == -1) //No port specified, use default port
			{
				address = url.Substring(7, url.Length - 7).Substring(0, url.Substring(7, url.Length - 7).IndexOf("/"));
            }
            else
            {
				address = url.Substring(7, url.Length - 7).Substring(0, url.Substring(7, url.Length - 7).IndexOf(":"));
				port = Convert.ToInt32(url.Substring(7, url.Length - 7).Substring((url.Substring(7, url.Length - 7).IndexOf(":") + 1), (url.Substring(7, url.Length - 7).IndexOf("/") - url.Substring(7, url.Length - 7).IndexOf(":") - 1)));
			}
			path = url.Substring(7, url.Length - 7).Substring(url.Substring(7, url.Length - 7).IndexOf("/"), url.Substring(7, url.Length - 7).Length - url.Substring(7, url.Length - 7).IndexOf("/"));

			//Get a Port for listen, check it is not in use.
			Boolean portisfree = false;
			while (portisfree == false)
			{
				Random random = new Random ();
				// Random.Next excludes its upper bound, so multiplier 0 gives ports 4000–4999 and
				// multiplier 1 gives 5000–5999. The loop repeats until no active connection or
				// listener uses the port. If there are none at all, the first pick is kept.
				randomport = random.Next(((multiplier + 4) * 1000), ((multiplier + 5) * 1000));
				IPGlobalProperties iPGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
				TcpConnectionInformation[] tcpConnInfoArray = iPGlobalProperties.GetActiveTcpConnections();
				IPEndPoint[] tcpListenerArray = iPGlobalProperties.GetActiveTcpListeners();
				if (!tcpConnInfoArray.Any() && !tcpListenerArray.Any())
					break;
				portisfree = true;
				foreach (TcpConnectionInformation tcpi in tcpConnInfoArray)
				{
					if (tcpi.LocalEndPoint.Port == randomport)
						portisfree = false;
				}
				foreach (IPEndPoint listener in tcpListenerArray)
				{
					if (listener.Port == randomport)
						portisfree = false;
				}
			}
			backgroundRelay.WorkerSupportsCancellation = true;
			backgroundRelay.DoWork += new DoWorkEventHandler(backgroundRelay_DoWork);
		}

		public void Connect()
		{
			// Calling Connect while the worker runs does nothing, so each instance runs at most
			// one session at a time.
			if (!backgroundRelay.IsBusy)
				backgroundRelay.RunWorkerAsync();
		}

		public void Disconnect()
		{
			// This only raises a request. The worker checks it every 100 ms while waiting for the
			// client and every 500 ms while relaying.
			if (backgroundRelay.IsBusy)
				backgroundRelay.CancelAsync();
		}

		private void backgroundRelay_DoWork(object sender, DoWorkEventArgs e)
		{
			//Start local listen server
			Log.Add("Waiting for local client...");
			TcpListener mylistener = new TcpListener(IPAddress.Any, randomport);
			mylistener.Start();
			// Waits for the local client while watching for Disconnect, which a blocking accept would not see.
			while (!mylistener.Pending())
			{
				if (backgroundRelay.CancellationPending)
				{
					mylistener.Stop();
					return;
				}
				Thread.Sleep(100);
			}
			TcpClient localclient = mylistener.AcceptTcpClient();
			Log.Add("Local client connected");
			NetworkStream localstream = localclient.GetStream();
			localclient.ReceiveBufferSize = bufferSize;
			localclient.SendBufferSize = bufferSize;

			//Connect to remote server
			TcpClient serverclient = new TcpClient();
			IAsyncResult result = serverclient.BeginConnect(address, port, null, null);
			WaitHandle wait_handle = result.AsyncWaitHandle;
			try
			{
				Log.Add ("Connecting to " + address + " on port " + port);
				// Waits up to 30 seconds. On timeout the client is closed, and the thrown
				// TimeoutException goes to the catch below like any other connect failure.
				if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30), false))
				{
					serverclient.Close();
					throw new TimeoutException();
				}
				serverclient.EndConnect(result);
			}
			catch
			{
				// Any connect failure is logged, the listener and both sockets are closed and the
				// worker ends, so Connect can start it again.
				Log.Add ("Connection to " + address + " on port " + port + " failed. Please check your network settings.", true);
				//Shutdown local server
				mylistener.Stop();
				localclient.Close();
				serverclient.Close();
				return;
			}
			finally
			{
				wait_handle.Close();
			}

			NetworkStream serverstream = serverclient.GetStream();
			serverclient.ReceiveBufferSize = bufferSize;
			serverclient.SendBufferSize = bufferSize;
			Log.Add ("Connection to " + address + " established");

			//Client objects
			Client fromClient = new Client("From Client")
			{
				_SendingNetworkStream = serverstream,
				_ListenNetworkStream = localstream,
				_ListenSocket = localclient
			};

			Client toClient = new Client("To Client")
			{
				_SendingNetworkStream = localstream,
				_ListenNetworkStream = serverstream,
				_ListenSocket = serverclient
			};

			// The threads start only after all three fields are set, because ThreadStartHandler
			// reads them at once. toClient reads the server and writes to the local client;
			// fromClient does the reverse.
			toClient.Start ();
			fromClient.Start ();

			//Relay main loop...
			while (!backgroundRelay.CancellationPending) {
				//Make sure we run on a nice repeat cycle to ensure cpu efficiency
				Thread.Sleep (500);
			}
			toClient.Dispose ();
			fromClient.Dispose ();

			//Shutdown local server
			mylistener.Stop();
			localclient.Close();

			//Shutdown remote connection
			serverclient.Close();

			//Cleanup disposables
			localstream.Close();
			localstream.Dispose();
			serverstream.Close();
			serverstream.Dispose();

		}

    }

	public class Client {
		public TcpClient _ListenSocket;
		public System.Net.Sockets.NetworkStream _SendingNetworkStream;
		public System.Net.Sockets.NetworkStream _ListenNetworkStream;
		public bool stop;
		public bool isStop;
		public Thread _Thread;

		public Client(string Name)
		{
			this._Thread = new Thread(this.ThreadStartHandler);
			this._Thread.Name = Name;
		}

		/// <summary>
		/// Copies whatever bytes are waiting on the listen socket to the sending stream, flushing
		/// after each chunk. It stops when Dispose sets stop, a read or write fails, or the peer
		/// closes. isStop then marks the loop as finished.
		/// </summary>
		public void ThreadStartHandler()
		{
			SolnoVo.Classes.Log.Add (_Thread.Name + ": Started.");
			this._ListenSocket.NoDelay = true;
			this.stop = false;
			this.isStop = false;
			// The buffer is twice the socket's receive buffer size, which is 128 KiB with the
			// relay's 64 KiB setting.
			byte[] buffer = new byte[this._ListenSocket.ReceiveBufferSize * 2];
			while (!this.stop)
			{
				if (this.stop)
					break;
				if (this._ListenSocket.Available > 0)
				{
					try
					{
						int bytesRead = this._ListenNetworkStream.Read(buffer, 0, this._ListenSocket.Available);
						this._SendingNetworkStream.Write(buffer, 0, bytesRead);
						this._SendingNetworkStream.Flush();
					}
					catch (System.IO.IOException ex)
					{
						SolnoVo.Classes.Log.Add(_Thread.Name + ": Connection interrupted: " + ex.Message + ".");
						this.stop = true;
					}
				}
				else if (this._ListenSocket.Client.Poll(0, SelectMode.SelectRead) && this._ListenSocket.Available == 0)
				{
					// Readable with nothing to read: the peer has closed the connection.
					this.stop = true;
				}
				else
				{
					// Sleeping 1 ms when idle keeps the loop from spinning at full CPU.
					Thread.Sleep (1);
				}
			}
			this.isStop = true;
			SolnoVo.Classes.Log.Add (_Thread.Name + ": Stopped.");
		}

		public void Start()
		{
			this._Thread.Start();
		}

		public void Dispose()
		{
			this.stop = true;
			// stop is set before the abort, so the loop would also exit on its own at its next
			// check.
			this._Thread.Abort();
		}
	}
}
