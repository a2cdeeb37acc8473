/*
 * Partial of the main form that drives a streaming session and the controls around it. The Start
 * button's text acts as the state (Start, Stop, Kill): StartSession creates and starts a Session
 * in _ffmpeg, StopSession asks it to stop and records stopStartTime, and KillSession ends it;
 * StreamInfoUpdaterAsync polls that shared state in the background. Renderer changes from the
 * options dialog are applied at once when no session is busy, or stored in _restartRendererLater
 * and applied by StopSession or KillSession. Global hotkeys run through InputListener; the
 * HotKeyDown/HotKeyUp handlers are detached while options are edited or a canvas key is grabbed,
 * then attached again. Volume and mute state are kept in the registry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using SolnoVo.Classes;
using SolnoVo.Controls;
using Microsoft.Win32;
using static SolnoVo.Classes.PeltaRix;
using Keys = System.Windows.Forms.Keys;

namespace SolnoVo
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Fills the X/Y/W/H boxes and the alpha slider from the selected layer, or disables the
		/// panel when nothing is selected or the slot is null.
		/// </summary>
		private void SetLayerInfoPanel()
		{
			if (LayerListBox.SelectedIndex == -1 || _layerListInstance[LayerListBox.SelectedIndex] == null)
			{
				LayerInfoPanel.Enabled = false;
				return;
			}

			LayerInfoPanel.Enabled = true;

			// Handlers are detached first so that assigning the box values below does not run
			// LayerInfoPanelChanged and write the same values back to the layer and the hook.
			XBox.ValueChanged -= LayerInfoPanelChanged;
			YBox.ValueChanged -= LayerInfoPanelChanged;
			WBox.ValueChanged -= LayerInfoPanelChanged;
			HBox.ValueChanged -= LayerInfoPanelChanged;
			AlphaSlider.ValueChanged -= LayerInfoPanelChanged;

			BaseLayer tempLayer = _layerListInstance[LayerListBox.SelectedIndex];

			// The ranges are widened before Value is set because a NumericUpDown throws
			// ArgumentOutOfRangeException for a value outside Minimum..Maximum, and a layer can
			// sit off-canvas or have any size.
			XBox.Maximum = Decimal.MaxValue;
			YBox.Maximum = Decimal.MaxValue;
			WBox.Maximum = Decimal.MaxValue;
			HBox.Maximum = Decimal.MaxValue;

			XBox.Minimum = Decimal.MinValue;
			YBox.Minimum = Decimal.MinValue;
			WBox.Minimum = Decimal.MinValue;
			HBox.Minimum = Decimal.MinValue;

			XBox.Value = tempLayer.X;
			YBox.Value = tempLayer.Y;
			WBox.Value = tempLayer.Width;
			HBox.Value = tempLayer.Height;

			// Alpha is stored as 0..1 and shown as a percent, e.g. 0.75 gives 75 and the label
			// "75%".
			AlphaSlider.Value = (int)Math.Round(tempLayer.Alpha * 100f);
			AlphaSliderValueLabel.Text = AlphaSlider.Value + "%";

			XBox.ValueChanged += LayerInfoPanelChanged;
			YBox.ValueChanged += LayerInfoPanelChanged;
			WBox.ValueChanged += LayerInfoPanelChanged;
			HBox.ValueChanged += LayerInfoPanelChanged;
			AlphaSlider.ValueChanged += LayerInfoPanelChanged;
		}

		/// <summary>
		/// Writes the panel values back to the selected layer as pixels and as ratios of the
		/// primary encode profile, then pushes them to the hook by list index.
		/// </summary>
		private void LayerInfoPanelChanged(object sender, EventArgs e)
		{
			if (LayerListBox.SelectedIndex == -1)
			{
				return;
			}

			if (_layerListInstance[LayerListBox.SelectedIndex] == null)
			{
				return;
			}

			BaseLayer tempLayer = _layerListInstance[LayerListBox.SelectedIndex];
			var primaryWidth = Convert.ToInt32(Settings.EncodeProfileList[Settings.Session.PrimaryEncodeProfile].Width);
			var primaryHeight = Convert.ToInt32(Settings.EncodeProfileList[Settings.Session.PrimaryEncodeProfile].Height);

			// Example with a 1920x1080 primary profile: X=480 gives xRatio 0.25 and W=960 gives
			// wRatio 0.5. hRatio is height over the box width, not over the profile height, so
			// W=640, H=360 gives 0.5625.
			var xRatio = (float)XBox.Value / primaryWidth;
			var yRatio = (float)YBox.Value / primaryHeight;
			var wRatio = (float)WBox.Value / primaryWidth;
			var hRatio = (float)HBox.Value / (float)WBox.Value;

			_layerListInstance[SelectedLayerIndex].XRatio = xRatio;
			_layerListInstance[SelectedLayerIndex].YRatio = yRatio;
			_layerListInstance[SelectedLayerIndex].WRatio = wRatio;
			_layerListInstance[SelectedLayerIndex].HRatio = hRatio;

			tempLayer.X = (int)XBox.Value;
			tempLayer.Y = (int)YBox.Value;
			tempLayer.Width = (int)WBox.Value;
			tempLayer.Height = (int)HBox.Value;
			tempLayer.XRatio = xRatio;
			tempLayer.YRatio = yRatio;
			tempLayer.WRatio = wRatio;
			tempLayer.HRatio = hRatio;
			// Slider percent back to 0..1, e.g. 75 gives 0.75.
			tempLayer.Alpha = AlphaSlider.Value / 100f;
			DllHook.SetLayerOptions(LayerListBox.SelectedIndex, tempLayer.X, tempLayer.Y, tempLayer.Width, tempLayer.Height, tempLayer.Visible, tempLayer.Locked, tempLayer.Alpha);

			AlphaSliderValueLabel.Text = AlphaSlider.Value + "%";
		}

		/// <summary>
		/// Background poller started by StartSession. While a session exists and is not yet busy it
		/// checks every 10 ms for a stop that began at least two seconds ago; if it finds one it
		/// resets the Start button on the UI thread and ends.
		/// </summary>
		private async void StreamInfoUpdaterAsync()
		{
			await Task.Run(async () =>
			{
				Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;

				while (_ffmpeg != null && !_ffmpeg.IsBusy())
				{
					// stopStartTime is in ticks and 0 means no stop is pending; dividing the
					// elapsed ticks by TicksPerSecond gives whole seconds, so the reset fires on
					// the first poll at 2 s or later.
					if (stopStartTime != 0 && (DateTime.UtcNow.Ticks - stopStartTime) / TimeSpan.TicksPerSecond >= 2)
					{
						// Control changes must run on the UI thread, so they go through Invoke
						// rather than being made from the pool thread.
						Invoke((Action)(() =>
						{
							StartButton.Text = "Start";
							StartButton.Enabled = true;
							ViewerCount.Text = "";
							ViewerCount.Visible = false;
						}));

						return;
					}

					await Task.Delay(10);
				}

				// A freshly started session waits 5 s before its first viewer count, otherwise 2
				// s; the flag is cleared here so only the first wait is the long one.
				if (_sessionJustStarted)
				{
					_sessionJustStarted = false;
					await Task.Delay(5000);
				}
				else
				{
					await Task.Delay(2000);
				}

				// The session may have ended or been cleared during the delay; the viewer count is
				// fetched only for a busy session.
				if (_ffmpeg == null || !_ffmpeg.IsBusy())
				{
					return;
				}

				Invoke((Action)GetViewerCount);
			});
		}

		/// <summary>
		/// Opens the options dialog with the hotkey handlers detached, so keys pressed while
		/// editing do not act on the session, then applies what changed and reattaches them.
		/// </summary>
		private void OptionsButton_Click(object sender, EventArgs e)
		{
			InputListener.HotkeyDownEvent -= HotKeyDown;
			InputListener.HotkeyUpEvent -= HotKeyUp;

			var prevVideoInput = Settings.Capture.VideoInput;
			// With push-to-talk on, the mic is muted before the dialog opens.
			if (Settings.Capture.PushToTalk)
			{
				muteMicButton.Checked = true;
			}

			// The primary profile and adapter are captured before the dialog so that size,
			// framerate or adapter changes can be detected afterwards.
			var prevPrimaryProfile = Settings.EncodeProfileList[Settings.Session.PrimaryEncodeProfile];
			var prevAdapterName = Settings.Capture.VideoAdapter;

			var optionsForm = new SmartForm();
			optionsForm.ShowDialog();

			var newPrimaryProfile = Settings.EncodeProfileList[Settings.Session.PrimaryEncodeProfile];
			var newAdapterName = Settings.Capture.VideoAdapter;

			bool restart = prevPrimaryProfile.Width != newPrimaryProfile.Width || prevPrimaryProfile.Height != newPrimaryProfile.Height ||
						   prevPrimaryProfile.Framerate != newPrimaryProfile.Framerate || prevAdapterName != newAdapterName;

			// Both branches of this test mean no session is busy, so the renderer can be changed
			// right away.
			if ((_ffmpeg != null && !_ffmpeg.IsBusy()) || _ffmpeg == null)
			{
				if (Settings.Capture.VideoInput == "SolnoVo")
				{
					// For the renderer input the renderer restarts only when the profile, adapter
					// or input changed; any other input stops it and empties the canvas and layer
					// lists.
					if (restart || prevVideoInput != Settings.Capture.VideoInput)
					{
						StopRenderer();
						StartRenderer();
					}
				}
				else
				{
					StopRenderer();
					CanvasListBox.Items.Clear();
					LayerListBox.Items.Clear();
				}
			}
			else if (_ffmpeg != null && _ffmpeg.IsBusy())
			{
				// While a session is busy the change is deferred: 1 asks StopSession or
				// KillSession to restart the renderer, 2 asks them to stop it and clear the lists.
				// This is set whenever a session is busy, whether or not anything changed.
				_restartRendererLater = (short)(Settings.Capture.VideoInput == "SolnoVo" ? 1 : 2);
			}

			RegisterHotkeys();

			SetVolumeControl();

			// The listener is returned to normal mode before the hotkey handlers are attached
			// again.
			InputListener.AnyKeyMode = false;
			InputListener.HotkeyDownEvent += HotKeyDown;
			InputListener.HotkeyUpEvent += HotKeyUp;

			SetWindowState();
		}

		private void RegisterHotkeys()
		{
			// Every key is registered afresh from the settings and the canvas hotkeys: at start,
			// and after the options dialog or an import may have changed them. A name that does
			// not parse as Keys gives 0 and is skipped.
			InputListener.UnregisterAllKeys();

			foreach (var hotkey in Settings.HotKeyList)
			{
				var key = 0;
				var altKey = 0;

				if (Enum.TryParse(hotkey.Key, out Keys keyCode1))
				{
					key = (int)keyCode1;
				}

				if (Enum.TryParse(hotkey.AltKey, out Keys keyCode2))
				{
					altKey = (int)keyCode2;
				}

				if (key != 0)
				{
					InputListener.RegisterKey(key);
				}

				if (altKey != 0)
				{
					InputListener.RegisterKey(altKey);
				}
			}

			foreach (var canvas in _canvasListInstance)
			{
				if (canvas.Hotkey != null)
				{
					var key = 0;
					var altKey = 0;

					if (Enum.TryParse(canvas.Hotkey.Key, out Keys keyCode1))
					{
						key = (int)keyCode1;
					}

					if (Enum.TryParse(canvas.Hotkey.AltKey, out Keys keyCode2))
					{
						altKey = (int)keyCode2;
					}

					if (key != 0)
					{
						InputListener.RegisterKey(key);
					}

					if (altKey != 0)
					{
						InputListener.RegisterKey(altKey);
					}
				}
			}
		}

		/// <summary>
		/// Refreshes the viewer count before running the reconnect tick.
		/// </summary>
		private void AutoReconnectTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			GetViewerCount();
			AutoReconnectTimerTick(sender, e);
		}

		/// <summary>
		/// Acts on the button's current text: Start validates the outputs and starts a session,
		/// Stop asks the session to stop, Kill ends it.
		/// </summary>
		private void StartButton_Click(object sender, EventArgs e)
		{
			if (StartButton.Text == "Start")
			{
				// Local recording alone counts as an output; otherwise at least one active service
				// profile is needed.
				var hasOutput = Settings.Session.RecordLocal;

				if (hasOutput)
				{
					try
					{
						// The folder is built from parts, e.g. base folder, then the profile name
						// if RecordByProfile is set ("(Primary)" picks the primary service
						// profile's name), then the current time in RecordDateFormat if
						// RecordByDate is set, each ending in a backslash.
						var recordingFolder = Settings.Main.LocalRecordingFolder + "\\";

						if (Settings.Main.RecordByProfile)
						{
							if (Settings.Main.RecordProfileName == "(Primary)")
							{
								recordingFolder += Settings.ServiceProfileList[Settings.Session.PrimaryServiceProfile].ProfileName + "\\";
							}
							else
							{
								recordingFolder += Settings.Main.RecordProfileName + "\\";
							}
						}

						if (Settings.Main.RecordByDate)
						{
							recordingFolder += DateTime.Now.ToString(Settings.Main.RecordDateFormat) + "\\";
						}

						if (!Directory.Exists(recordingFolder))
						{
							Directory.CreateDirectory(recordingFolder);
						}
					}
					catch (DirectoryNotFoundException)
					{
						var errorDialog = new DialogBox("Session is invalid", "Output directory for local recordings is invalid:\n" + Settings.Main.LocalRecordingFolder, MessageBoxButtons.OK, false);
						errorDialog.ShowDialog();

						return;
					}
				}

				if (!hasOutput)
				{
					foreach (var serviceProfile in Settings.ServiceProfileList)
					{
						if (serviceProfile.Active)
						{
							hasOutput = true;
						}
					}
				}

				if (hasOutput)
				{
					// This check comes first so that the next test can call ToLower on Rtmpurl,
					// which this one has already required to be non-null for every active profile.
					if (Settings.ServiceProfileList.Any(profile => profile.Active && (profile.Rtmpurl == null || profile.Rtmpurl.Length == 0)))
					{
						var errorDialog = new DialogBox("Session is invalid", "One or more stream destinations are missing RTMP Url.", MessageBoxButtons.OK, false);
						errorDialog.ShowDialog();
						return;
					}

					// Unverified active destinations block the start, except those whose URL
					// contains "youtube" in any letter case.
					if (Settings.ServiceProfileList.Any(profile => profile.Active && !profile.Verified && profile.Rtmpurl.ToLower().IndexOf("youtube", StringComparison.Ordinal) == -1))
					{
						var errorDialog = new DialogBox("Session is not Verified", "One or more stream destinations could not be verified.", MessageBoxButtons.OK, false);
						errorDialog.ShowDialog();
						return;
					}

					StartSession();
				}
				else
				{
					var errorDialog = new DialogBox("Session is Invalid", "Please select one or more output stream destinations.", MessageBoxButtons.OK, false);
					errorDialog.ShowDialog();

					// With no output selected, the options dialog opens so one can be chosen.
					OptionsButton_Click(sender, e);
				}
			}
			else if (StartButton.Text == "Stop")
			{
				LiveIndicator.Visible = false;
				ViewerCount.Visible = false;
				StopSession();
			}
			else if (StartButton.Text == "Kill")
			{
				LiveIndicator.Visible = false;
				ViewerCount.Visible = false;
				KillSession();
			}

			// The counter is raised by 2 only while the stats radio button is checked from code
			// and lowered again, so its net value is unchanged.
			_streamInfoUserSelected += 2;
			StreamStatsRadioButton.Checked = true;
			_streamInfoUserSelected -= 2;
		}

		/// <summary>
		/// Does nothing when a session exists but is not busy; otherwise creates a new Session from
		/// the current settings and starts it.
		/// </summary>
		private void StartSession()
		{
			if (_ffmpeg != null && !_ffmpeg.IsBusy())
			{
				return;
			}

			_ffmpeg = new Session(Settings);
			_ffmpeg.Start();
			_sessionJustStarted = true;
			// Clearing stopStartTime keeps the new poller from taking a stale stop as its reset
			// signal.
			stopStartTime = 0;
			StreamInfoUpdaterAsync();
			GetSessionStats();

			StartButton.Text = "Stop";
			StartButton.Enabled = true;
		}

		/// <summary>
		/// Acts only on a busy session. The button becomes Kill, and on the first stop it is
		/// disabled and the time recorded, which StreamInfoUpdaterAsync checks against its
		/// two-second wait.
		/// </summary>
		private void StopSession()
		{
			if (_ffmpeg is not { } || _ffmpeg.IsBusy() == false)
			{
				return;
			}

			_ffmpeg.Stop();
			StartButton.Text = "Kill";

			if (stopStartTime == 0)
			{
				stopStartTime = DateTime.UtcNow.Ticks;
				StartButton.Enabled = false;
			}

			// Applies a renderer change deferred by OptionsButton_Click: 1 restarts the renderer,
			// 2 stops it and clears the lists; 0 then marks it done.
			if (_restartRendererLater != 0)
			{
				StopRenderer();

				if (_restartRendererLater == 1)
				{
					StartRenderer();
				}
				else
				{
					CanvasListBox.Items.Clear();
					LayerListBox.Items.Clear();
				}

				_restartRendererLater = 0;
			}
		}

		/// <summary>
		/// Acts only when the session's StopFlag is set, kills it, disables the button, and applies
		/// any deferred renderer change as StopSession does.
		/// </summary>
		private void KillSession()
		{
			if (_ffmpeg is not { } || !_ffmpeg.StopFlag)
			{
				return;
			}

			_ffmpeg.Kill();
			StartButton.Enabled = false;

			if (_restartRendererLater != 0)
			{
				StopRenderer();

				if (_restartRendererLater == 1)
				{
					StartRenderer();
				}
				else
				{
					CanvasListBox.Items.Clear();
					LayerListBox.Items.Clear();
				}

				_restartRendererLater = 0;
			}
		}

		private void TrayIcon_MouseClick(object sender, MouseEventArgs e)
		{
			Show();
			WindowState = FormWindowState.Normal;
			BringToFront();
		}

		/// <summary>
		/// _balloonshow follows the shown and closed events so that MouseMove does not reopen a
		/// balloon already on screen.
		/// </summary>
		private void TrayIcon_BalloonTipShown(object sender, EventArgs e)
		{
			_balloonshow = true;
		}

		private void TrayIcon_BalloonTipClosed(object sender, EventArgs e)
		{
			_balloonshow = false;
		}

		private void TrayIcon_MouseMove(object sender, MouseEventArgs e)
		{
			if (!_balloonshow)
			{
				// An empty balloon text is replaced by a default line before showing.
				if (TrayIcon.BalloonTipText == "")
				{
					TrayIcon.BalloonTipText = "PeltaRix currently not streaming";
				}

				TrayIcon.ShowBalloonTip(5000);
			}
		}

		private void sessionTextBox_TextChanged(object sender, EventArgs e)
		{
			// The balloon mirrors the session text box.
			TrayIcon.BalloonTipText = sessionTextBox.Text;
		}

		/// <summary>
		/// Adds a screen-capture layer for a region picked in RegionSelectForm. Scene editing stays
		/// off while the picker is open.
		/// </summary>
		private void QuickRegionButton_Click(object sender, EventArgs e)
		{
			SceneEditingEnabled = false;
			RegionSelectForm regionSelect = new RegionSelectForm(0);

			if (regionSelect.ShowDialog() == DialogResult.OK)
			{
				Rectangle region = regionSelect.Selection;
				// The picked rectangle sets both the capture bounds and the layer size, and the
				// layer is placed at 0,0.
				CaptureLayer tempLayer = new CaptureLayer
				{
					LayerName = "New Quick Region Layer", LayerType = "Screen", Visible = true, Locked = false, Top = region.Top, Bot = region.Bottom, Left = region.Left, Right = region.Right, CaptureCursor = true, CaptureLayered = true, CaptureType = 2, X = 0, Y = 0, Height = region.Height, Width = region.Width
				};

				// New layers go to index 0, are rendered there and sent with UpdateLayerData(0)
				// before the list box is rebuilt, so every quick button adds on top.
				_layerListInstance.Insert(0, tempLayer);
				_layerListInstance[0].Render(0);
				UpdateLayerData(0);
				PopulateLayerListBox();
			}

			SceneEditingEnabled = true;
		}

		private void QuickWindowButton_Click(object sender, EventArgs e)
		{
			SceneEditingEnabled = false;
			RegionSelectForm regionSelect = new RegionSelectForm(1);

			if (regionSelect.ShowDialog() == DialogResult.OK)
			{
				Focus();

				// A window layer takes the class name from the picker and captures the client area
				// with the cursor.
				CaptureLayer tempLayer = new CaptureLayer
				{
					LayerName = "New Quick Window Layer", LayerType = "Screen", Visible = true, Locked = false, WindowName = regionSelect.WinClassName, ClientArea = true, CaptureCursor = true, CaptureLayered = false, CaptureType = 3
				};

				_layerListInstance.Insert(0, tempLayer);
				_layerListInstance[0].Render(0);
				UpdateLayerData(0);
				PopulateLayerListBox();
			}

			SceneEditingEnabled = true;
		}

		private void QuickTextButton_Click(object sender, EventArgs e)
		{
			SceneEditingEnabled = false;
			DialogBox textBoxDialog = new DialogBox("Quick Text", "", MessageBoxButtons.OKCancel, false, true);

			if (textBoxDialog.ShowDialog() == DialogResult.OK)
			{
				// A quick text layer uses white 24-point Segoe UI at 0,0 with no scrolling,
				// outline or wrap, and the typed text as its source.
				TextLayer tempLayer = new TextLayer
				{
					LayerName = "New Quick Text Layer", LayerType = "Text", Visible = true, Locked = false, X = 0, Y = 0, ScrollSpeedX = 0, ScrollSpeedY = 0, BackAndForth = false, FontBold = false, FontColor = Color.White.ToArgb(), FontName = "Segoe UI", FontItalic = false, CanvasIndex = 0, OutlineSize = 0, OutlineColor = 0, TextType = 0, FontSize = 24, ClipX = 0, ClipY = 0, Wrap = false, Source = textBoxDialog.UserText
				};

				_layerListInstance.Insert(0, tempLayer);
				_layerListInstance[0].Render(0);
				UpdateLayerData(0);
				PopulateLayerListBox();
			}

			SceneEditingEnabled = true;
		}

		/// <summary>
		/// Runs each pressed key against the settings hotkeys and the canvas hotkeys, and acts on
		/// every entry that matches the main or alternate binding.
		/// </summary>
		private void HotKeyDown(object sender, EventArgs e)
		{
			if (Settings == null)
			{
				return;
			}

			var keyState = (InputListener.KeyState)sender;

			// Canvas hotkeys get Id = index + 100, e.g. the canvas at index 2 gets 102, which the
			// match below turns back into a list selection.
			for (var i = 0; i < _canvasListInstance.Count; i++)
			{
				if (_canvasListInstance[i].Hotkey != null)
				{
					_canvasListInstance[i].Hotkey.Id = i + 100;
				}
			}

			var hotkeyList = Settings.HotKeyList.ToList();
			hotkeyList.AddRange(_canvasListInstance.Where(canvas => canvas.Hotkey != null)
				.Select(canvas => canvas.Hotkey));

			foreach (var hotkey in hotkeyList)
			{
				var mod = 0;
				var altMod = 0;
				var key = 0;
				var altKey = 0;

				if (Enum.TryParse(hotkey.ModKey, out Keys modKeyCode1))
				{
					mod = (int)modKeyCode1;
				}

				if (Enum.TryParse(hotkey.Key, out Keys keyCode1))
				{
					key = (int)keyCode1;
				}

				if (Enum.TryParse(hotkey.AltModKey, out Keys modKeyCode2))
				{
					altMod = (int)modKeyCode2;
				}

				if (Enum.TryParse(hotkey.AltKey, out Keys keyCode2))
				{
					altKey = (int)keyCode2;
				}

				// Left and right modifiers are folded into the generic value: LShiftKey/RShiftKey
				// (160/161) to ShiftKey 16, LControlKey/RControlKey (162/163) to ControlKey 17,
				// LMenu/RMenu (164/165) to Menu 18.
				if (mod == 160 || mod == 161)
				{
					mod = 16;
				}
				else if (mod == 162 || mod == 163)
				{
					mod = 17;
				}
				else if (mod == 164 || mod == 165)
				{
					mod = 18;
				}

				if (altMod == 160 || altMod == 161)
				{
					altMod = 16;
				}
				else if (altMod == 162 || altMod == 163)
				{
					altMod = 17;
				}
				else if (altMod == 164 || altMod == 165)
				{
					altMod = 18;
				}

				// A binding matches when its key is the pressed one, is not 0, and its modifier is
				// either none or is held; 0x5B (LWin) is checked against the Windows key state.
				if ((key == keyState.key && key != 0 && (mod == 0 || (mod == 16 && keyState.shiftKey) || (mod == 17 && keyState.controlKey) || (mod == 18 && keyState.altKey) || (mod == 0x5B && keyState.winKey))) || (altKey == keyState.key && altKey != 0 && (altMod == 0 || (altMod == 16 && keyState.shiftKey) || (altMod == 17 && keyState.controlKey) || (altMod == 18 && keyState.altKey) || (altMod == 0x5B && keyState.winKey))))
				{
					if (hotkey.Id > 99)
					{
						CanvasListBox.SelectedIndex = hotkey.Id - 100;
					}

					// Ids: 0 starts, 1 stops (not during the first session start-up), 2 toggles
					// output mute, 3 toggles mic mute, 4 toggles both, 5 is push-to-talk.
					switch (hotkey.Id)
					{
						case 0:
							if (StartButton.Text == "Start")
							{
								StartSession();
							}

							break;
						case 1:
							if (StartButton.Text == "Stop" && !_sessionJustStarted)
							{
								StopSession();
							}

							break;
						case 2:
							muteOutButton.Checked = !muteOutButton.Checked;
							break;
						case 3:
							if (Settings.Capture.PushToTalk)
							{
								// Inside the switch, continue moves on to the next hotkey, so mic
								// toggling does nothing while push-to-talk owns the mic.
								continue;
							}

							muteMicButton.Checked = !muteMicButton.Checked;
							break;
						case 4:
							// When the two mutes differ both are cleared before the flip, so they
							// end up both muted; e.g. output muted and mic open gives both muted.
							// When they already agree, both flip.
							if (muteOutButton.Checked != muteMicButton.Checked)
							{
								muteOutButton.Checked = false;
								muteMicButton.Checked = false;
							}

							muteOutButton.Checked = !muteOutButton.Checked;
							muteMicButton.Checked = !muteMicButton.Checked;
							break;
						case 5:
							if (Settings.Capture.PushToTalk)
							{
								muteMicButton.Checked = false;
							}

							break;
					}
				}
			}
		}

		/// <summary>
		/// Handles releases for settings hotkeys only, using the same parse and modifier folding as
		/// HotKeyDown. A binding counts as released when its key comes up or a modifier it needs is
		/// no longer held.
		/// </summary>
		private void HotKeyUp(object sender, EventArgs e)
		{
			if (Settings == null)
			{
				return;
			}

			var keyState = (InputListener.KeyState)sender;

			foreach (var hotkey in Settings.HotKeyList)
			{
				var mod = 0;
				var altMod = 0;
				var key = 0;
				var altKey = 0;

				if (Enum.TryParse(hotkey.ModKey, out Keys modKeyCode1))
				{
					mod = (int)modKeyCode1;
				}

				if (Enum.TryParse(hotkey.Key, out Keys keyCode1))
				{
					key = (int)keyCode1;
				}

				if (Enum.TryParse(hotkey.AltModKey, out Keys modKeyCode2))
				{
					altMod = (int)modKeyCode2;
				}

				if (Enum.TryParse(hotkey.AltKey, out Keys keyCode2))
				{
					altKey = (int)keyCode2;
				}

				if (mod == 160 || mod == 161)
				{
					mod = 16;
				}
				else if (mod == 162 || mod == 163)
				{
					mod = 17;
				}
				else if (mod == 164 || mod == 165)
				{
					mod = 18;
				}

				if (altMod == 160 || altMod == 161)
				{
					altMod = 16;
				}
				else if (altMod == 162 || altMod == 163)
				{
					altMod = 17;
				}
				else if (altMod == 164 || altMod == 165)
				{
					altMod = 18;
				}

				if ((key == keyState.key && key != 0) || (mod == 16 && !keyState.shiftKey) || (mod == 17 && !keyState.controlKey) || (mod == 18 && !keyState.altKey) || (mod == 0x5B && !keyState.winKey) || (altKey == keyState.key && altKey != 0) || (altMod == 16 && !keyState.shiftKey) || (altMod == 17 && !keyState.controlKey) || (altMod == 18 && !keyState.altKey) || altMod == 0x5B && !keyState.winKey)
				{
					// Releasing the push-to-talk binding mutes the mic again.
					if (hotkey.Id == 5 && Settings.Capture.PushToTalk)
					{
						muteMicButton.Checked = true;
					}
				}
			}
		}

		/// <summary>
		/// Key-down handler while a canvas key is being grabbed. Mouse buttons (1 and 2) are
		/// ignored, keys 160..165 (left and right Shift, Control and Alt) are stored as the
		/// modifier, and any other key as the main key.
		/// </summary>
		private void GrabKeyDown(object sender, EventArgs e)
		{
			_grabbedKey = "";
			var keyState = (InputListener.KeyState)sender;

			if (keyState.key is 1 or 2)
			{
				return;
			}

			if (keyState.key is > 159 and < 166)
			{
				var key = (Keys)keyState.key;
				if (key != Keys.None)
				{
					_grabbedModKey = key.ToString();
				}
			}
			else
			{
				var key = (Keys)keyState.key;
				if (key != Keys.None)
				{
					_grabbedKey = key.ToString();
				}
			}
		}

		/// <summary>
		/// Finishes the grab: Escape cancels, any other key becomes the selected canvas's hotkey
		/// and is registered. The listener then leaves any-key mode and the normal handlers replace
		/// the grab handlers.
		/// </summary>
		private void GrabKeyUp(object sender, EventArgs e)
		{
			var keyState = (InputListener.KeyState)sender;

			if (keyState.key is 1 or 2)
			{
				return;
			}

			if (_grabbedKey != Keys.Escape.ToString())
			{
				_canvasListInstance[CanvasListBox.SelectedIndex].Hotkey = new Hotkey
				{
					Key = _grabbedKey, ModKey = _grabbedModKey
				};

				var key = 0;
				if (Enum.TryParse(_grabbedKey, out Keys keyCode))
				{
					key = (int)keyCode;
				}

				InputListener.RegisterKey(key);
			}

			InputListener.AnyKeyMode = false;
			InputListener.HotkeyDownEvent -= GrabKeyDown;
			InputListener.HotkeyUpEvent -= GrabKeyUp;
			InputListener.ResetStates();
			InputListener.HotkeyDownEvent += HotKeyDown;
			InputListener.HotkeyUpEvent += HotKeyUp;
		}

		/// <summary>
		/// Waits on a low-priority thread until any-key mode is off, then clears key states, turns
		/// any-key mode on and attaches the grab handlers, which GrabKeyUp later detaches.
		/// </summary>
		private async void SetCanvasKey()
		{
			await Task.Run(() =>
			{
				Thread.CurrentThread.Priority = ThreadPriority.Lowest;

				while (true)
				{
					if (InputListener.AnyKeyMode)
					{
						Thread.Sleep(10);
					}
					else
					{
						InputListener.ResetStates();
						InputListener.AnyKeyMode = true;
						InputListener.HotkeyDownEvent += GrabKeyDown;
						InputListener.HotkeyUpEvent += GrabKeyUp;
						break;
					}
				}
			});
		}

		/// <summary>
		/// Opens (creating it if needed) a writable key under the current user's Software key, and
		/// loads the volume and mute values from it or writes defaults.
		/// </summary>
		private void LoadVolumeFromRegistry()
		{
			var softwareKey = Registry.CurrentUser.OpenSubKey("Software");

			if (softwareKey != null)
			{
				_volumeKey = softwareKey.OpenSubKey("PELTARIX Overlay Filter", true);
			}

			if (_volumeKey == null)
			{
				Registry.CurrentUser.CreateSubKey("Software\\PELTARIX Overlay Filter");
				var software = Registry.CurrentUser.OpenSubKey("Software");

				if (software != null)
				{
					_volumeKey = software.OpenSubKey("PELTARIX Overlay Filter", true);
				}
			}

			if (_volumeKey == null)
			{
				return;
			}

			// If any of the four values is missing, all four are reset to 100% volume, unmuted,
			// and the controls keep their current state.
			if (_volumeKey.GetValue("Volume") == null || _volumeKey.GetValue("MicVolume") == null || _volumeKey.GetValue("Mute") == null || _volumeKey.GetValue("MicMute") == null)
			{
				_volumeKey.SetValue("Volume", 100, RegistryValueKind.DWord);
				_volumeKey.SetValue("MicVolume", 100, RegistryValueKind.DWord);
				_volumeKey.SetValue("Mute", false, RegistryValueKind.DWord);
				_volumeKey.SetValue("MicMute", false, RegistryValueKind.DWord);
			}
			else
			{
				// Stored volumes are percents mapped to slider steps of 10 around 100, e.g. 150
				// gives (150 - 100) / 10 = 5, and 60 gives -4.
				MainVolumeSlider.Value = (Convert.ToInt32(_volumeKey.GetValue("Volume")) - 100) / 10;
				MicVolumeSlider.Value = (Convert.ToInt32(_volumeKey.GetValue("MicVolume")) - 100) / 10;

				muteOutButton.Checked = Convert.ToBoolean(_volumeKey.GetValue("Mute"));
				muteMicButton.Checked = Convert.ToBoolean(_volumeKey.GetValue("MicMute"));
			}
		}

		private void SetVolumeControl()
		{
			// Output volume and mute are enabled only for the default playback device, mic volume
			// whenever a mic is chosen.
			MainVolumeSlider.Enabled = Settings.Capture.AudioInput == "Default Windows Playback Device";
			muteOutButton.Enabled = Settings.Capture.AudioInput == "Default Windows Playback Device";
			MicVolumeSlider.Enabled = Settings.Capture.MicInput != "None";
			// With push-to-talk the mic starts muted, and the mute button is disabled because the
			// hotkey drives it. Otherwise a mute the user set on the enabled button stays, and one
			// left by push-to-talk is lifted.
			var userMuted = muteMicButton.Enabled && muteMicButton.Checked;
			muteMicButton.Enabled = Settings.Capture.MicInput != "None" && Settings.Capture.PushToTalk == false;
			muteMicButton.Checked = Settings.Capture.PushToTalk || userMuted;
		}

		private void MainVolumeSlider_ValueChanged(object sender, EventArgs e)
		{
			SetOutVolume();
		}

		/// <summary>
		/// Slider back to percent, e.g. step 5 gives _mainVolume 50, the label "150%" and a stored
		/// 150. Only while unmuted is it stored, so the 0 written on mute stays until unmute.
		/// </summary>
		private void SetOutVolume()
		{
			_mainVolume = MainVolumeSlider.Value * 10;
			MainVolumeLabel.Text = _mainVolume + 100 + "%";

			if (!muteOutButton.Checked)
			{
				_volumeKey.SetValue("Volume", _mainVolume + 100, RegistryValueKind.DWord);
			}
		}

		private void MicVolumeSlider_ValueChanged(object sender, EventArgs e)
		{
			SetMicVolume();
		}

		/// <summary>
		/// Same mapping as SetOutVolume for the mic; the stored value changes only while the mic is
		/// unmuted.
		/// </summary>
		private void SetMicVolume()
		{
			_micVolume = MicVolumeSlider.Value * 10;
			MicVolumeLabel.Text = _micVolume + 100 + "%";

			if (!muteMicButton.Checked)
			{
				_volumeKey.SetValue("MicVolume", _micVolume + 100, RegistryValueKind.DWord);
			}
		}

		/// <summary>
		/// Muting stores Mute=true and Volume 0; unmuting stores Mute=false and writes the slider's
		/// volume back through SetOutVolume.
		/// </summary>
		private void muteOutButton_CheckedChanged(object sender, EventArgs e)
		{
			if (muteOutButton.Checked)
			{
				muteOutButton.Text = "Unmute";
				_volumeKey.SetValue("Mute", true, RegistryValueKind.DWord);
				_volumeKey.SetValue("Volume", 0, RegistryValueKind.DWord);
			}
			else
			{
				muteOutButton.Text = "Mute";
				_volumeKey.SetValue("Mute", false, RegistryValueKind.DWord);
				SetOutVolume();
			}
		}
	}
}
