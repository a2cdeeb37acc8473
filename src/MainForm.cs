/*
 * Main editor window: on load it reads settings, shows the ffmpeg and first-run dialogs when
 * needed, starts the hotkey listener and, for the "SolnoVo" video input, starts the native
 * renderer through DllHook and loads every canvas and layer into it. Preview-panel mouse input is
 * scaled to output-resolution pixels and sent to the renderer, whose selected layer is then copied
 * back to the layer list box. Layer positions are kept as ratios of the output size and turned
 * into pixels whenever the renderer starts. The static _rendererRunning flag guards every native
 * call that needs a live renderer. On close the form saves settings, waits for or kills a running
 * session, stores volumes in the registry, writes a debug log and deletes the temp folder.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Collections.Generic;
using System.Windows.Forms;
using Ionic.Zip;
using Microsoft.Win32;
using SolnoVo.Classes;
using SolnoVo.Controls;
using System.Drawing;
using SolnoVo.Properties;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;
using Rectangle = System.Drawing.Rectangle;
using Timer = System.Timers.Timer;

namespace SolnoVo
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Static, so it is shared by every MainForm; StartRenderer sets it only when the native
        /// start returns 0, and StopRenderer clears it.
        /// </summary>
        private static bool _rendererRunning;
        private bool _balloonshow, _sceneEditingEnabled = true;
        private Session _ffmpeg;
        private List<Canvas> _canvasListInstance = new List<Canvas>();
        /// <summary>
        /// Written with both volume values and closed during FormClosing; stays null if no key was
        /// opened.
        /// </summary>
        private RegistryKey _volumeKey;
        private List<BaseLayer> _layerListInstance = new List<BaseLayer>();
        private int _mainVolume;
        private Presentation _presentationInstance = new Presentation();
        private int _micVolume;
        public static bool LayerEdit;
        private bool _sessionJustStarted;
        private List<StatusBarMessage> _statusBarMessageList;
        private short _streamInfoUserSelected;
        public static BaseLayer AddLayer;
        private short _restartRendererLater;

        public MainForm()
        {
            InitializeComponent();
            Style.ApplyDPICorrection(this);
            Style.ApplyColorScheme(this);

            MainMenu.Renderer = new StyleRenderer();
        }

        private bool SceneEditingEnabled
        {
            get { return _sceneEditingEnabled; }
            set
            {
                _sceneEditingEnabled = value;
                SetWindowState();
            }
        }
        private long stopStartTime;
        private TimeSpan _streamTimeA, _streamTimeB;
        public static AsyncOperation AsyncOp;
        private string _grabbedKey, _grabbedModKey;
        /// <summary>
        /// Write-only trigger: assigning true raises ChangeMade, which saves the settings through
        /// ChangeMade_Event; assigning false does nothing.
        /// </summary>
        private bool Change
        {
            set
            {
                if (value)
                {
                    if (ChangeMade != null)
                    {
                        ChangeMade(this, new EventArgs());
                    }
                }
            }
        }
        public event EventHandler ChangeMade;

        /// <summary>
        /// Copies the working canvas list into the first presentation and saves it. The handler
        /// detaches itself during the save, so a ChangeMade raised while saving does not run it
        /// again.
        /// </summary>
        private void ChangeMade_Event(object sender, EventArgs e)
        {
            ChangeMade -= ChangeMade_Event;
            PeltaRix.Settings.PresentationList[0].CanvasList = _canvasListInstance;
            PeltaRix.SaveSettings(null);
            ChangeMade += ChangeMade_Event;
        }

        /// <summary>
        /// Write-only: forwards the canvas index to the renderer only when it is running and the
        /// index is not negative, so the -1 of an empty list-box selection is dropped.
        /// </summary>
        private int EditingCanvas
        {
            set
            {
                if (value >= 0 && _rendererRunning)
                {
                    DllHook.SetEditCanvas(value);
                }
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            StopRenderer();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Layer data is read back from the renderer first, so the save triggered by Change
            // below includes the latest edits.
            if (_rendererRunning)
            {
                for (int i = 0; i < _layerListInstance.Count; i++)
                {
                    UpdateLayerData(i);
                }
            }

            Change = true;

            // The prompt appears while a session is busy, even when the exit dialog is turned off
            // in settings.
            if ((_ffmpeg != null && _ffmpeg.IsBusy()) || (PeltaRix.Settings.Main.ShowExitDialog))
            {
                string message;
                bool check;
                if (_ffmpeg != null && _ffmpeg.IsBusy())
                {
                    message = "You are still streaming, are you sure you wish to exit ? All changes will be saved.";
                    check = false;
                }
                else
                {
                    message = "Are you sure you wish to exit? All changes will be saved.";
                    check = true;
                }
                var dialogBox = new DialogBox("Confirm Exit", message, MessageBoxButtons.YesNo, check, false);
                var promptResult = dialogBox.ShowDialog();
                // Cancelling returns at once, so the volumes, the log and the temp-folder cleanup
                // further down run only on an actual exit.
                if (promptResult == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                else if (promptResult == DialogResult.Ignore)
                {
                    PeltaRix.Settings.Main.ShowExitDialog = false;
                    promptResult = DialogResult.Yes;
                }
                if (promptResult == DialogResult.Yes)
                {
                    PeltaRix.SaveSettings(null);
                    _restartRendererLater = 0;
                    StopSession();
                    var waitStartTicks = DateTime.UtcNow.Ticks;
                    // Polls once a second. At 10,000 ticks per ms the limit is 2.5 s, so from
                    // about the third pass onward KillSession runs on every pass until the session
                    // reports it is idle.
                    while (_ffmpeg != null && _ffmpeg.IsBusy())
                    {
                        Thread.Sleep(1000);
                        if (DateTime.UtcNow.Ticks >= waitStartTicks + (25*1000*1000)) //10000 = 1ms
                        {
                            KillSession();
                        }
                    }
                }
            }

            if (_volumeKey != null)
            {
                // Volumes are stored with an offset of 100, so a main volume of -30 is written as
                // 70.
                _volumeKey.SetValue("Volume", (_mainVolume + 100), RegistryValueKind.DWord);
                _volumeKey.SetValue("MicVolume", (_micVolume + 100), RegistryValueKind.DWord);
                _volumeKey.Close();
            }

            if (!Directory.Exists("logs"))
            {
                Directory.CreateDirectory("logs");
            }
            // The path is relative to the current directory. The name looks like
            // logs\PeltaRix-03142024-181502.log, and a second exit within the same second
            // overwrites the file.
            File.WriteAllText("logs\\PeltaRix-" + DateTime.Now.ToString("MMddyyyy-HHmmss") + ".log", PeltaRix.CreateDebugLog());

            // Recursive delete removes everything under the PeltaRix temp folder.
            if (Directory.Exists(Path.Combine(Path.GetTempPath(), "PeltaRix")))
            {
                Directory.Delete(Path.Combine(Path.GetTempPath(), "PeltaRix"),true);
            }
        }
        
        private void MainForm_Load(object sender, EventArgs e)
        {
            Text = @"PeltaRix " + Global.Version.Major + "." + Global.Version.Minor + "." + Global.Version.Build;
            // A non-zero revision marks a test build; further down it also forces the update check
            // and allows beta updates.
            if (Global.Version.Revision != 0)
            {
                Text += " Test Build " + Global.Version.Revision;
            }

            ChangeMade += ChangeMade_Event;

            // Settings are loaded before the ffmpeg check so that a custom ffmpeg location counts;
            // the ffmpeg dialog still comes before the first-run wizard.
            var settingsLoaded = !PeltaRix.ResetSettings && PeltaRix.LoadSettings();
            var ffmpegform = new FFmpegForm();
            if (!ffmpegform.Exist)
            {
                ffmpegform.ShowDialog();
            }

            // The operation is created on the UI thread, so it captures that thread's
            // synchronization context for posting hotkey work back to it. The listener runs before
            // the wizard, whose Hotkeys tab binds keys through it.
            AsyncOp = AsyncOperationManager.CreateOperation(null);
            // Started before the wizard, whose Hotkeys tab binds keys through it.
            InputListener.Start();

            // With no loaded settings (failed load or a requested reset) the wizard runs, and
            // settings are loaded again from what it saved.
            if (!settingsLoaded)
            {
                PeltaRix.ResetSettings = false;
                var wizform = new SmartForm
                {
                    StartPosition = FormStartPosition.CenterScreen,
                    ShowInTaskbar = true
                };
                wizform.ShowDialog();
                PeltaRix.LoadSettings();
            }

            LoadVolumeFromRegistry();
            SetVolumeControl();

            // Layers Listbox Left
            CanvasListBox.TextPaddingLeft = 5;
            LayerListBox.TextPaddingLeft = 60;

            // An empty canvas list is replaced by the default presentation; the lines after it
            // read canvas 0, so at least one canvas must exist.
            if (PeltaRix.Settings.PresentationList[0].CanvasList.Count == 0)
            {
                PeltaRix.Settings.PresentationList[0] = PeltaRix.DefaultPresentation();
            }
            _presentationInstance = PeltaRix.Settings.PresentationList[0];
            _canvasListInstance = _presentationInstance.CanvasList;
            _layerListInstance = _canvasListInstance[0].LayerList;
            if (PeltaRix.Settings.Capture.VideoInput == "SolnoVo")
            {
                // The list boxes are filled and canvas 0 is selected before StartRenderer, because
                // StartRenderer reads both selections to restore them.
                if (!_rendererRunning)
                {
                    PopulateCanvasListBox();
                    CanvasListBox.SelectedIndex = 0;
                    EditingCanvas = CanvasListBox.SelectedIndex;
                    PopulateLayerListBox();
                    StartRenderer();
                }
            }

            LayerRadioButton.Checked = true;
            sessionTextBox.Visible = false;

            // Retrieve Update
            if (!PeltaRix.DisableUpdates)
            {
                if (PeltaRix.Settings.Main.CheckUpdateOnStartup || Global.Version.Revision != 0)
                {
                    var uf = new UpdateForm(PeltaRix.Settings.Main.CheckForBetaUpdate || Global.Version.Revision != 0);
                    if (uf.UpdateAvailable)
                    {
                        uf.Show();
                    }
                }
            }

            PaddingTopPanel.Height = 15;
            PaddingBottomPanel.Height = 15;
            PaddingLeftPanel.Width = 15;
            PaddingRightPanel.Width = 13;

            SetStatusMessages();
            MidLayerPanel.AutoSize = true;

            MaintainAspectRatio();

            CenterToScreen();

            SetWindowState();
            
            RegisterHotkeys();

            // The main hotkey handlers are attached only now that the keys are registered.
            InputListener.HotkeyDownEvent += HotKeyDown;
            InputListener.HotkeyUpEvent += HotKeyUp;
        }
        
        /// <summary>
        /// On minimize with MinimizeToTray set, the form hides and shows the tray icon. On any
        /// other state the preview is re-laid-out and the tray icon is hidden.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                if (PeltaRix.Settings.Main.MinimizeToTray)
                {
                    _balloonshow = false;
                    TrayIcon.Visible = true;
                    Hide();
                }
            }
            else
            {
                MaintainAspectRatio();
                SetWindowState();

                fillerLabel1.Width = LayerButtonPanel.Width - fillerLabel1.Location.X;
                TrayIcon.Visible = false;
            }
        }

        /// <summary>
        /// Starts the native renderer at the primary encode profile's size and frame rate, then
        /// adds each canvas and its layers. Any non-zero return from RendererStart, or a missing
        /// DLL, ends the process.
        /// </summary>
        private void StartRenderer()
        {
            previewPanel.Enabled = true;
            
            // Fills the list boxes only when they are empty, so a restart keeps the current
            // selection.
            if (CanvasListBox.Items.Count == 0)
            {
                PopulateCanvasListBox();

                CanvasListBox.SelectedIndex = 0;
                EditingCanvas = CanvasListBox.SelectedIndex;

                PopulateLayerListBox();
            }
            
            var encodePreset = PeltaRix.Settings.EncodeProfileList[PeltaRix.Settings.Session.PrimaryEncodeProfile];
            try
            {
                if (DllHook.RendererStart(previewPanel.Handle, Convert.ToInt32(encodePreset.Width), Convert.ToInt32(encodePreset.Height), Convert.ToInt32(encodePreset.Framerate), PeltaRix.Settings.Capture.VideoAdapter) == 0)
                    _rendererRunning = true;
                else
                    Environment.Exit(0);
            }
            catch (DllNotFoundException)
            {
                MessageBox.Show("Unable to load SolnoVo.dll. Please make sure you have following required components installed:\n" +
                                "\n- Microsoft .NET Framework 4.5" +
                                "\n- Latest Microsoft DirectX Runtime components" +
                                "\n",
                                    "PeltaRix Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(0);
            }

            DllHook.RendererShowStats(PeltaRix.ShowRendererStats);

            // The loop below switches the edit canvas once per canvas, so the user's canvas and
            // layer selection are saved here and put back after it.
            var restoreEditingCanvas = CanvasListBox.SelectedIndex;
            var restoreSelectedLayer = SelectedLayerIndex;

            var canvasIndex = 0;
            int canvasWidth = Convert.ToInt32(encodePreset.Width);
            int canvasHeight = Convert.ToInt32(encodePreset.Height);

            foreach (var canvas in _canvasListInstance)
            {
                DllHook.AddCanvas(canvasIndex);
                DllHook.SetEditCanvas(canvasIndex);

                // Layers are walked from the last list entry to the first.
                foreach (var layer in canvas.LayerList.AsEnumerable().Reverse())
                {
                    // Ratios become pixels. On a 1280x720 output, XRatio 0.5 gives X 640 and
                    // WRatio 0.25 gives Width 320.
                    layer.X = (int)Math.Round(layer.XRatio * canvasWidth);
                    layer.Y = (int)Math.Round(layer.YRatio * canvasHeight);

                    layer.Width = (int)Math.Round(layer.WRatio * canvasWidth);
                    // Height is a ratio of the layer's own width, not of the canvas height: HRatio
                    // 0.5625 with Width 320 gives 180.
                    layer.Height = (int)Math.Round(layer.HRatio * layer.Width);

                    if (layer.Render(0) == 1)
                        DllHook.SetLayerOptions(0, layer.X, layer.Y, layer.Width, layer.Height, layer.Visible, layer.Locked, layer.Alpha);
                }
                canvasIndex++;
            }

            DllHook.SetEditCanvas(restoreEditingCanvas);
            DllHook.SelectLayer(restoreSelectedLayer);

            MaintainAspectRatio();
        }

        /// <summary>
        /// Calls the native stop only while running, then always disables the preview and clears
        /// the flag, so a second call does nothing native.
        /// </summary>
        private void StopRenderer()
        {
            if (_rendererRunning)
            {
                DllHook.RendererStop();
            }

            previewPanel.Enabled = false;
            _rendererRunning = false;
        }
        
        /// <summary>
        /// Maps the editor's mouse state to a cursor. Opposite corners share a diagonal cursor and
        /// opposite edges share a straight one; an unlisted state leaves the cursor as it is.
        /// </summary>
        private void UpdateEditorCursor()
        {
            var mouseState = DllHook.GetEditorMouseState();

            switch (mouseState)
            {
                default:
                    break;
                case 0: //none
                    Cursor = Cursors.Default;
                    break;
                case 1: //move
                    Cursor = Cursors.SizeAll;
                    break;
                case 2: //scale BR
                    Cursor = Cursors.SizeNWSE;
                    break;
                case 4: //scale TR
                    Cursor = Cursors.SizeNESW;
                    break;
                case 7: //scale BL
                    Cursor = Cursors.SizeNESW;
                    break;
                case 9: //scale TL
                    Cursor = Cursors.SizeNWSE;
                    break;
                case 3: //scale B
                    Cursor = Cursors.SizeNS;
                    break;
                case 5: //scale R
                    Cursor = Cursors.SizeWE;
                    break;
                case 6: //scale L
                    Cursor = Cursors.SizeWE;
                    break;
                case 8: //scale T
                    Cursor = Cursors.SizeNS;
                    break;
                case 10: //text
                    Cursor = Cursors.IBeam;
                    break;
            }
        }

        private void previewPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (PeltaRix.Settings.Capture.VideoInput != "SolnoVo")
                return;

            var encodePreset = PeltaRix.Settings.EncodeProfileList[PeltaRix.Settings.Session.PrimaryEncodeProfile];

            var cursorAtView = previewPanel.PointToClient(Cursor.Position);
            var outputResolution = new Point(Convert.ToInt32(encodePreset.Width), Convert.ToInt32(encodePreset.Height));

            // Scales panel coordinates to output pixels: with a 640x360 panel and a 1280x720
            // output, a cursor at (100, 50) is sent as (200, 100).
            var cursorPos = new Point((int)(Math.Round((double)cursorAtView.X * outputResolution.X / previewPanel.Width) + 0.0001f), (int)(Math.Round((double)cursorAtView.Y * outputResolution.Y / previewPanel.Height) + 0.0001f));
            DllHook.SetMousePosition(cursorPos.X, cursorPos.Y);

            // The modifier checks need exactly Shift or exactly Control; Shift+Control matches
            // neither, so aspect ratio is kept and resizing stays allowed.
            DllHook.SetEditIgnoreAspectRatio(Control.ModifierKeys == Keys.Shift);

            //allow resizing ?
            DllHook.SetEditAllowResizing(!(Control.ModifierKeys == Keys.Control));
            UpdateEditorCursor();
        }

        private void previewPanel_MouseLeave(object sender, EventArgs e)
        {
            if (PeltaRix.Settings.Capture.VideoInput != "SolnoVo")
                return;

            Cursor = Cursors.Default;
            // Resets the renderer's mouse state once the cursor is off the panel, since MouseMove
            // no longer updates it.
            DllHook.SetMouseStates(-13370, -13370, false, false);
        }

        private void previewPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (PeltaRix.Settings.Capture.VideoInput != "SolnoVo")
                return;

            // The selection is read before the button press reaches the renderer, so it is the
            // layer selected before this click.
            SelectedLayerIndex = DllHook.GetSelectedLayer();

            if (e.Button == MouseButtons.Left)
            {
                DllHook.SetMouseLeft(true);
            }
            else if (e.Button == MouseButtons.Right)
            {
                DllHook.SetMouseRight(true);
            }

            UpdateEditorCursor();
        }
        
        private void previewPanel_MouseUp(object sender, MouseEventArgs e)
        {
            if (PeltaRix.Settings.Capture.VideoInput != "SolnoVo")
                return;

            SelectedLayerIndex = DllHook.GetSelectedLayer();

            // Copies the renderer's selection into the list box only when it indexes this canvas's
            // layers. -1 clears the list-box selection and skips UpdateLayerData.
            if (SelectedLayerIndex < _layerListInstance.Count)
            {
                LayerListBox.SelectedIndex = SelectedLayerIndex;

                if (SelectedLayerIndex != -1)
                    UpdateLayerData(SelectedLayerIndex);
            }

            if (e.Button == MouseButtons.Left)
            {
                DllHook.SetMouseLeft(false);
            }
            else if (e.Button == MouseButtons.Right)
            {
                DllHook.SetMouseRight(false);
            }
            SetLayerInfoPanel();
            UpdateEditorCursor();
        }

        /// <summary>
        /// Fits the preview into midPanel at the output aspect ratio, caps it near one-to-one, and
        /// centers it. Does nothing while the form is hidden.
        /// </summary>
        private void MaintainAspectRatio()
        {
            if (!Visible)
            {
                return;
            }

            // Kept at zero, so offsetpanelheight is always 0 and neither branch loses height.
            var labelHeight = 0;

            var panelAspect = (float)midPanel.Width / midPanel.Height;
            var offsetpanelheight = Convert.ToInt32(labelHeight / panelAspect);
            var encodePreset = PeltaRix.Settings.EncodeProfileList[PeltaRix.Settings.Session.PrimaryEncodeProfile];
            var resWidth = Convert.ToInt32(encodePreset.Width);
            var resHeight = Convert.ToInt32(encodePreset.Height);
            var resAspect = (float)resWidth / resHeight;
            // A panel wider than the output fills its height: a 1000x400 midPanel with a 1280x720
            // output gives a 711x400 preview. Otherwise the width is filled.
            if (panelAspect > resAspect)
            {
                previewPanel.Height = (midPanel.Height - offsetpanelheight);
                previewPanel.Width = Convert.ToInt32((midPanel.Height*resAspect) - 0);
            }
            else
            {
                previewPanel.Width = midPanel.Width;
                previewPanel.Height = Convert.ToInt32((midPanel.Width/resAspect) - offsetpanelheight);
            }

            // The preview is capped only when both sides exceed the output size plus 2. A
            // 2000x1200 midPanel first gives 2000x1125, which becomes 1282x722 and is centered at
            // (359, 239).
            if (previewPanel.Width > (resWidth + 2) && previewPanel.Height > (resHeight + 2))
            {
                previewPanel.Width = (2 + resWidth);
                previewPanel.Height = (2 + resHeight);
            }

            var offsetX = (midPanel.Width - previewPanel.Width) / 2;
            var offsetY = ((midPanel.Height - previewPanel.Height) / 2);
            // The renderer gets the final size before the panel moves, so it matches the scaling
            // MouseMove uses.
            DllHook.SetPreviewSize(previewPanel.Width, previewPanel.Height);
            previewPanel.Location = new Point(offsetX, offsetY);
            LayerListBox.Refresh();
        }

        /// <summary>
        /// A click on the empty area around the preview clears the layer list selection.
        /// </summary>
        private void midPanel_MouseClick(object sender, MouseEventArgs e)
        {
            LayerListBox.SelectedIndex = -1;
        }

        private void previewPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (PeltaRix.Settings.Capture.VideoInput != "SolnoVo")
                return;

            if (LayerListBox.SelectedIndex == -1)
                return;

            // Shift+double-click resets the selected layer's size; a double-click without Shift
            // does nothing here.
            if (Control.ModifierKeys == Keys.Shift)
            {
                DllHook.LayerResetSize(LayerListBox.SelectedIndex);
            }
        }

        private void createMiniDumpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copies the same log text that FormClosing writes to the logs folder.
            Clipboard.SetText(PeltaRix.CreateDebugLog());
            var mb = new DialogBox("Debuglog", "Debug Log copied to clipboard", MessageBoxButtons.OK, false, false);
            mb.ShowDialog();
        }
    }
}
