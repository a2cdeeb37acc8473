/*
 * Runs the main form's status bar hints, the microphone mute toggle, the enabling of scene editing
 * controls and the refilling of the canvas and layer lists. SetStatusMessages pairs controls with
 * hint text and hooks their mouse events. StatusMouseEnter and StatusMouseLeave then swap the hint
 * label between that text and the version string. SetWindowState enables editing only when the
 * capture source is "SolnoVo" and SceneEditingEnabled holds. The two Populate methods rebuild
 * their list boxes from the shared canvas and layer collections and try to keep the current
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SolnoVo.Classes;
using SolnoVo.Controls;
using Microsoft.Win32;

namespace SolnoVo {
	/// <summary>
	/// Main application form.
	/// </summary>
	public partial class MainForm : Form {
		/// <summary>
		/// Checked means the mic is muted. With push-to-talk on, the button reads "OFF" while muted
		/// and "ON" otherwise. Without it, the button names the action the next click takes
		/// ("Unmute" or "Mute").
		/// </summary>
		private void muteMicButton_CheckedChanged(object sender, EventArgs e) {
			if (muteMicButton.Checked)
			{
				muteMicButton.Text = PeltaRix.Settings.Capture.PushToTalk ? "OFF" : "Unmute";
				// Muting writes the flag and a zero volume to the same registry key, so the stored
				// volume does not keep its previous value.
				_volumeKey.SetValue("MicMute", true, RegistryValueKind.DWord);
				// Set the base volume of the mic when it's turned off to 0
				_volumeKey.SetValue("MicVolume", 0, RegistryValueKind.DWord);
			}
			else
			{
				muteMicButton.Text = PeltaRix.Settings.Capture.PushToTalk ? "ON" : "Mute";
				// Only the flag is cleared here. The zero written while muted is not read back,
				// and SetMicVolume supplies the volume instead.
				_volumeKey.SetValue("MicMute", false, RegistryValueKind.DWord);
				// Restore the mic volume
				SetMicVolume();
			}
		}

		#region Status Bar Messages

		/// <summary>
		/// Each entry ties a control to the hint shown while the pointer is over it. Every entry
		/// gets both handlers, so each listed control shows its text on enter and the version
		/// string on leave.
		/// </summary>
		private void SetStatusMessages()
		{

			_statusBarMessageList = new List<Classes.StatusBarMessage> { // Canvas and layers
																		 new SolnoVo.Classes.StatusBarMessage(CanvasListBox, "Click on a canvas or press Numpad to display it in the viewport"),
																		 new SolnoVo.Classes.StatusBarMessage(NewCanvasButton, "Create a new Canvas"),
																		 new SolnoVo.Classes.StatusBarMessage(DelCanvasButton, "Delete the currently selected Canvas"),
																		 new SolnoVo.Classes.StatusBarMessage(OtherCanvasButton, "Additional Canvas Options"),
																		 new SolnoVo.Classes.StatusBarMessage(LayerListBox, "Click on a layer to select it  -  Click on the Eye or Lock icons to Hide/Show or Lock/unlock a layer  -  Press up or down keys to move layers up and down."),
																		 new SolnoVo.Classes.StatusBarMessage(NewLayerButton, "Create a new Layer"),
																		 new SolnoVo.Classes.StatusBarMessage(EditLayerButton, "Edit the currently selected Layer"),
																		 new SolnoVo.Classes.StatusBarMessage(DelLayerButton, "Delete the currently selected Layer"),
																		 new SolnoVo.Classes.StatusBarMessage(LayerHideButton, "Hide the currently selected Layer"),
																		 new SolnoVo.Classes.StatusBarMessage(LayerLockButton, "Lock the currently selected Layer"),
																		 new SolnoVo.Classes.StatusBarMessage(OtherLayerButton, "Additional layer options..."),
																		 // Layer/Stats windows
																		 new SolnoVo.Classes.StatusBarMessage(LayerRadioButton, "Click to show layer information"),
																		 new SolnoVo.Classes.StatusBarMessage(StreamStatsRadioButton, "Show Stream information"),
																		 new SolnoVo.Classes.StatusBarMessage(OtherStatsButton, "Additional stats options..."),
																		 new SolnoVo.Classes.StatusBarMessage(sessionTextBox, "Stream information"),

																		 // Streaming Buttons
																		 new SolnoVo.Classes.StatusBarMessage(muteOutButton, "Mute the main audio"),
																		 new SolnoVo.Classes.StatusBarMessage(muteMicButton, "Mute the microphone"),
																		 new SolnoVo.Classes.StatusBarMessage(MainVolumeSlider, "Adjust main playback volume"),
																		 new SolnoVo.Classes.StatusBarMessage(MicVolumeSlider, "Adjust microphone volume"),

																		 // Quick Buttons
																		 new SolnoVo.Classes.StatusBarMessage(QuickRegionButton, "Quickly select region to capture. Select the region you wish to capture and click the checkmark to add."),
																		 new SolnoVo.Classes.StatusBarMessage(QuickWindowButton, "Quickly add a window layer. Click on a window to add."),
																		 new SolnoVo.Classes.StatusBarMessage(QuickTextButton, "Quickly add default text layer. Type a message and press OK to add."),

																		 //Stream buttons
																		 new SolnoVo.Classes.StatusBarMessage(StartButton, "Start/Stop/Kill stream"),
																		 new SolnoVo.Classes.StatusBarMessage(OptionsButton, "PeltaRix Options"),

																		 new SolnoVo.Classes.StatusBarMessage(LayerPanel, "Layer information"),
																		 new SolnoVo.Classes.StatusBarMessage(LayerInfoPanelLabel, "Layer information"),
																		 new SolnoVo.Classes.StatusBarMessage(XBox, "X coordinate of the selected layer"),
																		 new SolnoVo.Classes.StatusBarMessage(YBox, "Y coordinate of the selected layer"),
																		 new SolnoVo.Classes.StatusBarMessage(WBox, "Width of the selected layer"),
																		 new SolnoVo.Classes.StatusBarMessage(HBox, "Height of the selected layer"),
																		 new SolnoVo.Classes.StatusBarMessage(AlphaSlider, "Adjust Transparency of the selected layer"),
																		 new SolnoVo.Classes.StatusBarMessage(StatusBar, "This is a statusbar displaying status message about a statusbar displaying a status message S#($#&($(#& DIVIDE BY ZERO AAAAH MEIN LEBEN"),
																		 new SolnoVo.Classes.StatusBarMessage(previewPanel, "Hold CTRL to only move the layer. Hold Shift to stretch layers. Double-Click layer while holding Shift to reset the size.")};

			foreach (Classes.StatusBarMessage statusMessage in _statusBarMessageList)
			{
				statusMessage.Control.MouseEnter += StatusMouseEnter;
				statusMessage.Control.MouseLeave += StatusMouseLeave;
			}
		}

		/// <summary>
		/// Reads the capture source and SceneEditingEnabled on each call and changes only Enabled
		/// flags and, in one case, the radio selection.
		/// </summary>
		private void SetWindowState()
		{
			bool solnoVoInput = true;
			// Before settings are loaded, everything counts as the SolnoVo scene source, so
			// editing stays enabled.
			if (PeltaRix.Settings != null)
			{
				solnoVoInput = (PeltaRix.Settings.Capture.VideoInput == "SolnoVo");
			}
			// The layer buttons also need the panel to be at least 356 wide. Canvas, list and
			// quick controls depend only on the source and SceneEditingEnabled.
			LayerButtonPanel.Enabled = solnoVoInput && LayerButtonPanel.Width >= 356 && SceneEditingEnabled;
			CanvasButtonPanel.Enabled = solnoVoInput && SceneEditingEnabled;
			LayerListBox.Enabled = solnoVoInput && SceneEditingEnabled;
			CanvasListBox.Enabled = solnoVoInput && SceneEditingEnabled;
			QuickTopPanel.Enabled = solnoVoInput && SceneEditingEnabled;

			// The layer view option depends on the source alone, not on SceneEditingEnabled, so it
			// stays usable while editing is off.
			LayerRadioButton.Enabled = solnoVoInput;
			// When the source is not SolnoVo and the layer view was showing, this switches to
			// stream stats. Otherwise the view the user chose stays.
			if (!solnoVoInput && LayerRadioButton.Checked)
			{
				StreamStatsRadioButton.Checked = true;
			}

			// Presentation import, export and snapping follow the same source check, again without
			// SceneEditingEnabled.
			importPresentationToolStripMenuItem1.Enabled = solnoVoInput;
			exportPresentationToolStripMenuItem1.Enabled = solnoVoInput;
			snapToEdgesToolStripMenuItem.Enabled = solnoVoInput;
		}

		/// <summary>
		/// Matches the sender against each entry's control by reference and shows that entry's
		/// message. The break means only the first match is used. A control with no entry leaves
		/// the label unchanged.
		/// </summary>
		private void StatusMouseEnter(object sender, EventArgs e)
		{
			foreach (Classes.StatusBarMessage statusMessage in _statusBarMessageList.Where(c => c.Control == sender))
			{
				StatusBarInfoLabel.Text = statusMessage.Message;
				break;
			}
		}

		/// <summary>
		/// Leaving any registered control resets the label to "PeltaRix " followed by
		/// Global.Version, whatever hint was showing.
		/// </summary>
		private void StatusMouseLeave(object sender, EventArgs e)
		{
			StatusBarInfoLabel.Text = "PeltaRix " + Global.Version;
		}
		#endregion

		#region Initialize CanvasList and LayerList

		/// <summary>
		/// Rebuilds the list from layer names in collection order. With no layer collection the
		/// method returns before clearing, so the box keeps its old items.
		/// </summary>
		private void PopulateLayerListBox()
		{
			if (_layerListInstance == null)
			{
				return;
			}
			int index = LayerListBox.SelectedIndex;
			LayerListBox.Items.Clear();
			foreach (BaseLayer l in _layerListInstance)
			{
				LayerListBox.Items.Add(l.LayerName);
			}
			// The old index is reapplied only if it still exists. For example, index 3 with three
			// layers left gives 3 > 3, which is false, so nothing is selected after Clear. An
			// index of -1 passes the test and leaves the box unselected.
			if (LayerListBox.Items.Count > index)
			{
				LayerListBox.SelectedIndex = index;
			}
		}

		/// <summary>
		/// Does the same rebuild and selection restore as the layer list, using canvas names. The
		/// bound test below is the same check written the other way round.
		/// </summary>
		private void PopulateCanvasListBox()
		{
			int index = CanvasListBox.SelectedIndex;
			CanvasListBox.Items.Clear();
			foreach (Canvas c in _canvasListInstance)
			{
				CanvasListBox.Items.Add(c.CanvasName);
			}
			if (index < CanvasListBox.Items.Count)
			{
				CanvasListBox.SelectedIndex = index;
			}
		}
		#endregion

		/// <summary>
		/// Disposes the designer's component container only on an explicit dispose, then lets the
		/// base Form release the rest. On the finalizer path only the base call runs.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
