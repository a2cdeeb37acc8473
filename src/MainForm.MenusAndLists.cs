/*
 * Handles the main form's menus and its layer and canvas lists. The File menu saves or loads the
 * whole presentation as XML through XmlSerializer. The Viewport menu and the layer toggles pass
 * their settings to DllHook. Each layer or canvas edit changes _canvasListInstance first, or
 * _layerListInstance, which is the LayerList of the selected canvas. The same edit is then sent to
 * DllHook by index, so the two orders must stay matched. Most edits set Change. The
 * _streamInfoUserSelected counter decides whether selecting a layer switches the side panel from
 * stream stats to layer info.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using SolnoVo.Classes;
using SolnoVo.Controls;
using SolnoVo.Properties;


namespace SolnoVo
{
    public partial class MainForm : Form
    {
        #region File Menu

        /// <summary>
        /// Serializes _presentationInstance, with all its canvases and layers, as indented XML to
        /// the chosen file. Cancelling the dialog does nothing.
        /// </summary>
        private void exportPresentationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var saveFileDialog = new SaveFileDialog { InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal), Filter = "XML file (*.XML)|*.XML", Title = "Select where to export your presentation" };
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Any exception from creating the writer or from serializing shows one generic
                // error box. The exception itself is discarded.
                try
                {
                    var xmlSerializer = new XmlSerializer(typeof(Classes.Presentation));
                    var settings = new XmlWriterSettings { Indent = true };
                    using (var xmlWriter = XmlWriter.Create(saveFileDialog.FileName, settings))
                        xmlSerializer.Serialize(xmlWriter, _presentationInstance);
                }
                catch (Exception)
                {
                    var basicBox = new DialogBox("Error!", "Something went wrong while exporting the presentation!", MessageBoxButtons.OKCancel, false, false);
                    basicBox.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Replaces the whole scene with a deserialized Presentation, then refreshes the lists,
        /// hotkeys and renderer to match it.
        /// </summary>
        private void importPresentationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog { InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal), Filter = "XML files (*.XML)|*.XML|All files (*.*)|*.*", Title = "Select presentation to import" };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // A file that is not a valid Presentation makes Deserialize throw, and the
                    // catch below shows an error box. In that case none of the instance fields are
                    // changed.
                    var deserializer = new XmlSerializer(typeof(Classes.Presentation));
                    Classes.Presentation presentation;
                    using (var textReader = new StreamReader(dialog.FileName))
                        presentation = (Classes.Presentation)deserializer.Deserialize(textReader);
                    // The first canvas's layers are taken before anything is replaced, so a
                    // presentation without canvases shows the same import error box as a bad file
                    // and leaves the old scene in place.
                    _layerListInstance = presentation.CanvasList[0].LayerList;
                    _presentationInstance = presentation;
                    // _canvasListInstance refers to the presentation's own list, so later canvas
                    // edits change the object that export serializes.
                    _canvasListInstance = _presentationInstance.CanvasList;
                    // The first canvas is selected before the list boxes are refilled.
                    CanvasListBox.SelectedIndex = 0;
                    PopulateCanvasListBox();
                    PopulateLayerListBox();
                    // Hotkeys are registered again because the imported canvases can carry
                    // different bindings.
                    RegisterHotkeys();
                    // The renderer still holds the old scene, so it is restarted with the imported
                    // one now, or after the running session ends, as OptionsButton_Click does.
                    if (_ffmpeg == null || !_ffmpeg.IsBusy())
                    {
                        StopRenderer();
                        StartRenderer();
                    }
                    else
                    {
                        // A value of 1 marks a restart that is still pending while the renderer is
                        // busy.
                        _restartRendererLater = 1;
                    }
                }
                catch (Exception)
                {
                    var basicBox = new DialogBox("Error!", "Something went wrong while importing the presentation!", MessageBoxButtons.OKCancel, false, false);
                    basicBox.ShowDialog();
                }
            }
        }

        private void optionsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Opens the same options flow as the options button, passing the menu item as sender.
            OptionsButton_Click(sender, e);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Viewport Menu

        private void enablePreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reads the item's Checked state after the click, so the value sent to DllHook is the
            // new one.
            DllHook.SetEditPreview(enablePreviewToolStripMenuItem.Checked);
        }

        private void snapToEdgesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DllHook.SetEditSnapping(snapToEdgesToolStripMenuItem.Checked);
        }
        #endregion

        #region Help Menu

        private void openLocalRecsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The recording folder from settings is opened through the shell, so it shows in the
            // system file browser.
            var process = new Process { StartInfo = { UseShellExecute = true, FileName = PeltaRix.Settings.Main.LocalRecordingFolder } };
            // The folder is created first so that Start has an existing path to open.
            if (!Directory.Exists(PeltaRix.Settings.Main.LocalRecordingFolder)){ Directory.CreateDirectory(PeltaRix.Settings.Main.LocalRecordingFolder); }
            process.Start();
        }

        private void openLogsDirToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Logs live in a "logs" folder under the application's startup directory. The folder
            // is created here if it is missing.
            var process = new Process { StartInfo = { UseShellExecute = true, FileName = Application.StartupPath + @"\logs" } };
            if (!Directory.Exists(Application.StartupPath + @"\logs")) { Directory.CreateDirectory(Application.StartupPath + @"\logs"); }
            process.Start();
        }

        /// <summary>
        /// While its drop-down is open, the header uses the system text colour. On close it goes
        /// back to the themed Style.ForeColor, and the other menus follow the same pattern.
        /// </summary>
        private void fileToolStripMenuItem1_DropDownOpened(object sender, EventArgs e)
        {
            fileToolStripMenuItem1.ForeColor = SystemColors.ControlText;
        }

        private void fileToolStripMenuItem1_DropDownClosed(object sender, EventArgs e)
        {
            fileToolStripMenuItem1.ForeColor = Style.ForeColor;
        }

        private void viewportToolStripMenuItem1_DropDownOpened(object sender, EventArgs e)
        {
            viewportToolStripMenuItem1.ForeColor = SystemColors.ControlText;
        }

        private void viewportToolStripMenuItem1_DropDownClosed(object sender, EventArgs e)
        {
            viewportToolStripMenuItem1.ForeColor = Style.ForeColor;
        }

        private void helpToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            helpToolStripMenuItem.ForeColor = SystemColors.ControlText;
        }

        private void helpToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
            helpToolStripMenuItem.ForeColor = Style.ForeColor;
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens as a modal dialog, so the main form waits until it is closed.
            var form = new AboutForm();
            form.ShowDialog();
        }

        private void supportChatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the address in the default browser through the shell.
            Process.Start("http://www.streamtool.example/irc-support/");
        }

        private void gettingStartedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.streamtool.example/forum/index.php?threads/quick-start-guide.1658/");
        }

        private void reportBugToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.streamtool.example/ccount/click.php?id=9");
        }
        #endregion

        #region LayerList

        /// <summary>
        /// Hit-tests the click against the lock and eye icons of the selected row, using the same
        /// geometry as LayerListBox_DrawItem. Clicking an icon toggles that flag and leaves the
        /// selection in place. Clicking empty space below the items clears the selection.
        /// </summary>
        private void LayerListBox_Click(object sender, EventArgs e)
        {
            if (LayerListBox.SelectedIndex == -1)
            {
                return;
            }

            var selectedLayerRectangle = LayerListBox.GetItemRectangle(LayerListBox.SelectedIndex);
            // Only X and Y of this rectangle are used. For example, with row bounds X=0, Y=20 and
            // ItemHeight 24, the lock icon area becomes (7,22) at 20x20.
            var lockedRect = new Rectangle(selectedLayerRectangle.X + 5, selectedLayerRectangle.Y, selectedLayerRectangle.X + 10 + LayerListBox.ItemHeight, selectedLayerRectangle.Y);
            var lockedRec = new Rectangle(lockedRect.X + 2, lockedRect.Y + 2, LayerListBox.ItemHeight - 4, LayerListBox.ItemHeight - 4);
            // The eye icon starts ItemHeight+10 pixels into the row. In the same example its area
            // is (36,22) at 20x20.
            var visibilityRect = new Rectangle(selectedLayerRectangle.X + 10 + LayerListBox.ItemHeight, selectedLayerRectangle.Y, selectedLayerRectangle.X + 10 + LayerListBox.ItemHeight, selectedLayerRectangle.Y);
            var visibilityRec = new Rectangle(visibilityRect.X + 2, visibilityRect.Y + 2, LayerListBox.ItemHeight - 4, LayerListBox.ItemHeight - 4);

            if (lockedRec.Contains(LayerListBox.PointToClient(MousePosition)))
            {
                // The local list is changed before DllHook so that the Refresh below draws the new
                // icon.
                _layerListInstance[LayerListBox.SelectedIndex].Locked = !_layerListInstance[LayerListBox.SelectedIndex].Locked;
                DllHook.SetLayerLocked(LayerListBox.SelectedIndex, _layerListInstance[LayerListBox.SelectedIndex].Locked);
                LayerListBox.Refresh();
                return;
            }
            if (visibilityRec.Contains(LayerListBox.PointToClient(MousePosition)))
            {
                _layerListInstance[LayerListBox.SelectedIndex].Visible = !_layerListInstance[LayerListBox.SelectedIndex].Visible;
                DllHook.SetLayerVisibility(LayerListBox.SelectedIndex, _layerListInstance[LayerListBox.SelectedIndex].Visible);
                LayerListBox.Refresh();
                return;
            }
            // A click inside any item's bounds keeps the selection that the list box has already
            // made. Only a click past the last item reaches ClearSelected.
            for (int i = 0; i < LayerListBox.Items.Count; i++)
            {
                if (LayerListBox.GetItemRectangle(i).Contains(LayerListBox.PointToClient(MousePosition)))
                {
                    return;
                }
            }
            LayerListBox.ClearSelected();
        }

        /// <summary>
        /// On right click, selects the item under the pointer first, or clears the selection when
        /// the pointer is over no item. This makes the context menu act on the item that was
        /// clicked.
        /// </summary>
        void LayerListBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var index = LayerListBox.IndexFromPoint(e.Location);
                LayerListBox.SelectedIndex = index;
                if (index != -1)
                {
                    // The four move entries are left alone here. LayerMenuContext_Opening sets
                    // them through CheckLayerListLocation, based on the row's position.
                    editLayerMenu.Enabled = true;
                    deleteLayerMenu.Enabled = true;
                    renameLayerMenu.Enabled = true;
                    visibleMenu.Enabled = true;
                    lockedMenu.Enabled = true;
                    fitToCanvasMenu.Enabled = true;
                    centerMenu.Enabled = true;
                    resetMenu.Enabled = true;
                }
                else
                {
                    // With no layer selected, every per-layer entry is disabled, including the
                    // move entries. Only actions that need no selection stay usable.
                    deleteLayerMenu.Enabled = false;
                    editLayerMenu.Enabled = false;
                    renameLayerMenu.Enabled = false;
                    visibleMenu.Enabled = false;
                    lockedMenu.Enabled = false;
                    fitToCanvasMenu.Enabled = false;
                    centerMenu.Enabled = false;
                    resetMenu.Enabled = false;
                    moveLayerDownMenu.Enabled = false;
                    moveLayerUpMenu.Enabled = false;
                    moveLayerToBottomMenu.Enabled = false;
                    moveLayerToTopMenu.Enabled = false;
                }
                LayerMenuContext.Show(LayerListBox.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Keeps the engine's selection, the lock and hide buttons and the side panel in step with
        /// the list box. Running with index -1 clears them.
        /// </summary>
        private void LayerListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DllHook.SelectLayer(LayerListBox.SelectedIndex);
            // SelectedLayerIndex is read back from DllHook rather than copied from the list box.
            // The reset, center and fit actions use that value.
            SelectedLayerIndex = DllHook.GetSelectedLayer();

            if (LayerListBox.SelectedIndex == -1)
            {
                // Changing these Checked values raises their CheckedChanged handlers. Those
                // handlers return early while nothing is selected.
                LayerLockButton.Checked = false;
                LayerHideButton.Checked = false;
                LayerRadioButton.Enabled = false;
                // Adding 2 moves the counter off 0 and 1 while the radio button is set in code, so
                // neither radio handler treats this as a user choice. Example: a value of 1
                // becomes 3, StreamStatsRadioButton_CheckedChanged leaves it alone, and the value
                // goes back to 1.
                _streamInfoUserSelected += 2;
                StreamStatsRadioButton.Checked = true;
                _streamInfoUserSelected -= 2;
                return;
            }

            // Setting these buttons raises their CheckedChanged handlers when the value changes.
            // The handlers then write the same values back to the layer and to DllHook.
            LayerLockButton.Checked = _layerListInstance[LayerListBox.SelectedIndex].Locked;
            LayerHideButton.Checked = !_layerListInstance[LayerListBox.SelectedIndex].Visible;
            LayerRadioButton.Enabled = true;

            if (_streamInfoUserSelected == 0) //If user hasn't made up their mind yet. Switch to layer info.
            {
                _streamInfoUserSelected += 2;
                LayerRadioButton.Checked = true;
                _streamInfoUserSelected -= 2;
            }

            SetLayerInfoPanel();
        }

        /// <summary>
        /// Draws only the lock and eye icons over the row. A hidden layer gets a white diagonal
        /// stroke across its eye. The rectangles must match those in LayerListBox_Click, or clicks
        /// will miss the icons.
        /// </summary>
        private void LayerListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index == -1)
            {
                return;
            }

            var rectangle = e.Bounds;
            var lockedRect = new Rectangle(rectangle.X + 5, rectangle.Y, rectangle.X + 10 + LayerListBox.ItemHeight, rectangle.Y);
            var lockedRec = new Rectangle(lockedRect.X + 2, lockedRect.Y + 2, LayerListBox.ItemHeight - 4, LayerListBox.ItemHeight - 4);
            var visibilityRect = new Rectangle(rectangle.X + 10 + LayerListBox.ItemHeight, rectangle.Y, rectangle.X + 10 + LayerListBox.ItemHeight, rectangle.Y);
            var visibilityRec = new Rectangle(visibilityRect.X + 2, visibilityRect.Y + 2, LayerListBox.ItemHeight - 4, LayerListBox.ItemHeight - 4);

            e.Graphics.DrawImage(_layerListInstance[e.Index].Locked ? Resources.LlamaLock : Resources.LlamaUnLock, lockedRec);
            e.Graphics.DrawImage(Resources.LlamaEye, visibilityRec);
            if (!_layerListInstance[e.Index].Visible)
            {
                using (var pen = new Pen(Color.White, 2))
                    e.Graphics.DrawLine(pen, visibilityRec.Left, visibilityRec.Bottom, visibilityRec.Right, visibilityRec.Top);
            }
        }

        /// <summary>
        /// Moves the selected layer one place with the Up and Down keys. Any other key also gets
        /// marked handled.
        /// </summary>
        private void LayerListBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (LayerListBox.SelectedIndex == -1) { return; }
            var listMax = LayerListBox.Items.Count - 1;
            var selectedLayer = LayerListBox.SelectedIndex;

            // Up on the top row or Down on the bottom row returns before e.Handled is set, so the
            // list box still handles the key itself.
            if (e.KeyCode == Keys.Up && selectedLayer == 0 || e.KeyCode == Keys.Down && listMax == selectedLayer) { return; }

            switch (e.KeyCode)
            {
                case Keys.Up:
                    SendLayerTo(selectedLayer, selectedLayer - 1);
                    break;
                case Keys.Down:
                    SendLayerTo(selectedLayer, selectedLayer + 1);
                    break;
            }
            e.Handled = true;
        }

        /// <summary>
        /// The new name comes from sender's ToString, as in CanvasListBox_ItemEdited. Only the
        /// local layer is renamed, and nothing is sent to DllHook.
        /// </summary>
        private void LayerListBox_ItemEdited(object sender, EventArgs e)
        {
            if (LayerListBox.SelectedIndex == -1) { return; }
            _layerListInstance[LayerListBox.SelectedIndex].LayerName = sender.ToString();
            Change = true;
        }

        /// <summary>
        /// Runs just before the layer context menu shows. It sets the move entries and the visible
        /// and locked checks from the selected layer. With no selection, the check states keep
        /// their previous values.
        /// </summary>
        private void LayerMenuContext_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (LayerListBox.SelectedIndex == -1) { return; }

            var layer = _layerListInstance[LayerListBox.SelectedIndex];
            CheckLayerListLocation();

            visibleMenu.Checked = layer.Visible;
            lockedMenu.Checked = layer.Locked;
        }

        private void LayerMenuContext_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Change is set whenever the menu closes, even if no entry was used.
            Change = true;
        }

        /// <summary>
        /// Turns all four move entries on, then turns off the ones that cannot apply. On a one-item
        /// list, index 0 is both first and last, so all four end up disabled.
        /// </summary>
        private void CheckLayerListLocation()
        {
            moveLayerToTopMenu.Enabled = true;
            moveLayerUpMenu.Enabled = true;
            moveLayerDownMenu.Enabled = true;
            moveLayerToBottomMenu.Enabled = true;
            var index = LayerListBox.SelectedIndex;
            if (index == 0)
            {
                moveLayerToTopMenu.Enabled = false;
                moveLayerUpMenu.Enabled = false;
            }
            if (index == LayerListBox.Items.Count - 1)
            {
                moveLayerDownMenu.Enabled = false;
                moveLayerToBottomMenu.Enabled = false;
            }
        }

        private void moveToTopMenu_Click(object sender, EventArgs e)
        {
            var index = LayerListBox.SelectedIndex;
            SendLayerTo(index, 0);
        }

        private void moveToBottomMenu_Click(object sender, EventArgs e)
        {
            var index = LayerListBox.SelectedIndex;
            // Targets the last index. SendLayerTo ignores the call when the layer is already
            // there.
            SendLayerTo(index, LayerListBox.Items.Count - 1);
        }

        private void moveUpMenu_Click(object sender, EventArgs e)
        {
            var index = LayerListBox.SelectedIndex;
            // When the layer is already at the top, to becomes -1 and SendLayerTo ignores it.
            SendLayerTo(index, index - 1);
        }

        private void moveDownMenu_Click(object sender, EventArgs e)
        {
            var index = LayerListBox.SelectedIndex;
            SendLayerTo(index, index + 1);
        }

        private void editLayerMenu_Click(object sender, EventArgs e)
        {
            EditLayer();
        }

        private void deleteLayerMenu_Click(object sender, EventArgs e)
        {
            DeleteLayer();
        }

        private void renameLayerMenu_Click(object sender, EventArgs e)
        {
            // Starts in-place renaming. The result arrives through LayerListBox_ItemEdited.
            LayerListBox.EditSelectedItem();
        }

        /// <summary>
        /// The check state is flipped here, and then the new value is copied to the layer and to
        /// DllHook.
        /// </summary>
        private void visibleMenu_Click(object sender, EventArgs e)
        {
            if (LayerListBox.SelectedIndex == -1) { return; }

            visibleMenu.Checked = !visibleMenu.Checked;
            _layerListInstance[LayerListBox.SelectedIndex].Visible = visibleMenu.Checked;
            DllHook.SetLayerVisibility(LayerListBox.SelectedIndex, visibleMenu.Checked);
            LayerListBox.Refresh();
        }

        private void lockedMenu_Click(object sender, EventArgs e)
        {
            if (LayerListBox.SelectedIndex == -1) { return; }

            lockedMenu.Checked = !lockedMenu.Checked;
            _layerListInstance[LayerListBox.SelectedIndex].Locked = lockedMenu.Checked;
            DllHook.SetLayerLocked(LayerListBox.SelectedIndex, lockedMenu.Checked);
            LayerListBox.Refresh();
        }

        private void NewLayerMenu_Click(object sender, EventArgs e)
        {
            NewLayer();
        }

        /// <summary>
        /// Moves one layer from index to to in the local list, rebuilds the list box, tells DllHook
        /// about the move, and selects the layer at its new place. Calls that are out of range or
        /// that would not move the layer are ignored.
        /// </summary>
        private void SendLayerTo(int index, int to)
        {
            if (to == -1 || index == -1 || to >= _layerListInstance.Count || index == to) { return; }

            var selectedLayer = _layerListInstance[index];

            // When moving up, the copy is inserted first, which shifts the old entry down by one.
            // For example, in [A,B,C,D] with 3 to 1, Insert gives [A,D,B,C,D] and RemoveAt(4)
            // gives [A,D,B,C].
            if (index > to)
            {
                _layerListInstance.Insert(to, selectedLayer);
                _layerListInstance.RemoveAt(index + 1);
            }
            else
            {
                // When moving down, the copy is inserted after the target and the old entry is
                // then removed. For example, 0 to 2 gives [A,B,C,A,D] and then [B,C,A,D].
                _layerListInstance.Insert(to + 1, selectedLayer);
                _layerListInstance.RemoveAt(index);
            }
            PopulateLayerListBox();
            // A move of more than one place, such as to the top or bottom, is flagged separately
            // for DllHook. A move of one place counts as a swap of neighbours.
            var wasFarMove = Math.Abs(index - to) > 1;
            DllHook.SwapLayer(index, to, wasFarMove);
            // Setting SelectedIndex also raises LayerListBox_SelectedIndexChanged, which sends its
            // own selection and updates the lock and hide buttons.
            LayerListBox.SelectedIndex = to;
            DllHook.SelectLayer(to);
        }

        /// <summary>
        /// Asks DllHook to resize the layer, then copies the engine's resulting geometry back into
        /// the local layer and the info panel. The same steps follow the center and fit actions
        /// below.
        /// </summary>
        private void resetMenu_Click(object sender, EventArgs e)
        {
            DllHook.LayerResetSize(SelectedLayerIndex);
            UpdateLayerData(SelectedLayerIndex);
            SetLayerInfoPanel();
        }

        private void centerMenu_Click(object sender, EventArgs e)
        {
            DllHook.LayerMoveToCenter(SelectedLayerIndex);
            UpdateLayerData(SelectedLayerIndex);
            SetLayerInfoPanel();
        }

        private void fitToCanvasMenu_Click(object sender, EventArgs e)
        {
            DllHook.LayerFitToCanvas(SelectedLayerIndex);
            UpdateLayerData(SelectedLayerIndex);
            SetLayerInfoPanel();
        }

        private void NewLayerButton_Click(object sender, EventArgs e)
        {
            NewLayer();
        }

        private void EditLayerButton_Click(object sender, EventArgs e)
        {
            EditLayer();
        }

        private void DelLayerButton_Click(object sender, EventArgs e)
        {
            DeleteLayer();
        }

        private void LayerHideButton_CheckedChanged(object sender, EventArgs e)
        {
            // With no selection, this forces the button back to unchecked. The Checked change
            // raises this handler again, and it returns at once.
            if (LayerListBox.SelectedIndex == -1) { LayerHideButton.Checked = false; return; }

            _layerListInstance[LayerListBox.SelectedIndex].Visible = !LayerHideButton.Checked;
            DllHook.SetLayerVisibility(LayerListBox.SelectedIndex, !LayerHideButton.Checked);
            LayerListBox.Refresh();
        }

        private void LayerLockButton_CheckedChanged(object sender, EventArgs e)
        {
            if (LayerListBox.SelectedIndex == -1) { LayerLockButton.Checked = false; return; }

            _layerListInstance[LayerListBox.SelectedIndex].Locked = LayerLockButton.Checked;
            DllHook.SetLayerLocked(LayerListBox.SelectedIndex, LayerLockButton.Checked);
            LayerListBox.Refresh();
        }

        /// <summary>
        /// Opens a LayerControl with no layer over the middle panel to create one. LayerEdit false
        /// makes LayerChanged_Event insert the result at the top.
        /// </summary>
        private void NewLayer()
        {
            // SceneEditingEnabled and AllowEditing stay off while the layer editor is open, and
            // LayerIsDisposed turns them back on when it closes.
            SceneEditingEnabled = false;
            LayerEdit = false;
            LayerListBox.AllowEditing = false;
            var layerControl = new LayerControl(null) { Dock = DockStyle.Fill };
            // LayerChanged_Event takes the finished layer. LayerIsDisposed undoes the editing lock
            // when the control goes away.
            layerControl.LayerChanged += LayerChanged_Event;
            layerControl.Disposed += LayerIsDisposed;
            MidLayerPanel.Controls.Add(layerControl);
            layerControl.BringToFront();
            MaintainAspectRatio();
        }

        /// <summary>
        /// Opens a LayerControl on the selected layer. EditLayerIndex records which slot
        /// LayerChanged_Event should replace, even if the list selection changes while the editor
        /// is open.
        /// </summary>
        private void EditLayer()
        {
            if (LayerListBox.SelectedIndex == -1) { return; }
            SceneEditingEnabled = false;
            LayerEdit = true;
            LayerListBox.AllowEditing = false;
            EditLayerIndex = LayerListBox.SelectedIndex;
            var layerControl = new LayerControl(_layerListInstance[LayerListBox.SelectedIndex]) { Dock = DockStyle.Fill };
            layerControl.LayerChanged += LayerChanged_Event;
            layerControl.Disposed += LayerIsDisposed;
            MidLayerPanel.Controls.Add(layerControl);
            layerControl.BringToFront();
            MaintainAspectRatio();
        }

        /// <summary>
        /// Deletes the selected layer after an optional confirmation.
        /// </summary>
        private void DeleteLayer()
        {
            if (LayerListBox.SelectedIndex == -1) { return; }
            var choice = DialogResult.Yes;
            if (PeltaRix.Settings.Main.ShowDeleteDialogs)
            {
                var basicBox = new DialogBox("Delete Layer?", "Are you sure you want to delete this Layer: " + _layerListInstance[LayerListBox.SelectedIndex].LayerName + "?", MessageBoxButtons.YesNo, true, false);
                choice = basicBox.ShowDialog();
                // A result of Ignore turns off future delete prompts in settings, and the deletion
                // still goes ahead as if Yes was chosen.
                if (choice == DialogResult.Ignore)
                {
                    PeltaRix.Settings.Main.ShowDeleteDialogs = false;
                    choice = DialogResult.Yes;
                }
            }
            if (choice == DialogResult.Yes)
            {
                // The list box still shows its old selection until PopulateLayerListBox runs, so
                // both removals use the same index.
                _layerListInstance.RemoveAt(LayerListBox.SelectedIndex);
                DllHook.RemoveLayer(LayerListBox.SelectedIndex);
                PopulateLayerListBox();
            }
        }

        /// <summary>
        /// Turns scene editing and in-place renaming back on, and clears the edit slot to -1 once
        /// the layer editor control is disposed.
        /// </summary>
        private void LayerIsDisposed(object sender, EventArgs e)
        {
            SceneEditingEnabled = true;
            LayerListBox.AllowEditing = true;
            EditLayerIndex = -1;
            MaintainAspectRatio();
        }

        /// <summary>
        /// Copies a layer's geometry, visibility, lock and alpha from DllHook into the local layer.
        /// It also stores that geometry as fractions of the primary encode profile's size.
        /// </summary>
        private void UpdateLayerData(int index)
        {
            var width = Convert.ToInt32(PeltaRix.Settings.EncodeProfileList[PeltaRix.Settings.Session.PrimaryEncodeProfile].Width);
            var height = Convert.ToInt32(PeltaRix.Settings.EncodeProfileList[PeltaRix.Settings.Session.PrimaryEncodeProfile].Height);
            int layerX, layerY, layerWidth, layerHeight;
            bool layerVisible, layerLocked;
            float layerAlpha;
            DllHook.GetLayerOptions(index, out layerX, out layerY, out layerWidth, out layerHeight, out layerVisible, out layerLocked, out layerAlpha);
            var xRatio = (float)layerX / width;
            var yRatio = (float)layerY / height;
            var wRatio = (float)layerWidth / width;
            // HRatio is height over the layer's own width, an aspect ratio, not a fraction of the
            // canvas height. duplicateCanvasMenu_Click rebuilds Height as HRatio times Width.
            var hRatio = (float)layerHeight / layerWidth;
            _layerListInstance[index].X = layerX;
            _layerListInstance[index].Y = layerY;
            _layerListInstance[index].Width = layerWidth;
            _layerListInstance[index].Height = layerHeight;
            // Example: on a 1920x1080 profile, a 960x540 layer at (480,270) gets XRatio 0.25,
            // YRatio 0.25, WRatio 0.5 and HRatio 0.5625.
            _layerListInstance[index].XRatio = xRatio;
            _layerListInstance[index].YRatio = yRatio;
            _layerListInstance[index].WRatio = wRatio;
            _layerListInstance[index].HRatio = hRatio;
            _layerListInstance[index].Visible = layerVisible;
            _layerListInstance[index].Locked = layerLocked;
            _layerListInstance[index].Alpha = layerAlpha;
        }

        /// <summary>
        /// Runs when the layer editor reports a change. It stores AddLayer, replacing the edited
        /// slot or inserting a new top layer at 0, and selects that layer in DllHook. Then it
        /// refreshes every layer from DllHook.
        /// </summary>
        private void LayerChanged_Event(object sender, EventArgs e)
        {
            if (AddLayer != null)
            {
                int layerIndex;
                if (LayerEdit)
                {
                    layerIndex = EditLayerIndex;
                    _layerListInstance[layerIndex] = AddLayer;
                }
                else
                {
                    layerIndex = 0;
                    _layerListInstance.Insert(0, AddLayer);
                }
                PopulateLayerListBox();
                DllHook.SelectLayer(layerIndex);
            }

            // Every layer is refreshed, not just the one that changed, because the local list is
            // reread from DllHook by index.
            for (var i = 0; i < _layerListInstance.Count; i++)
            {
                UpdateLayerData(i);
            }
            SceneEditingEnabled = true;
            Change = true;
        }
        #endregion

        #region CanvasList

        /// <summary>
        /// Moves the selected canvas one place with the Up and Down keys, in the same way as
        /// LayerListBox_KeyDown.
        /// </summary>
        private void CanvasListBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (CanvasListBox.SelectedIndex == -1) { return; }
            var listMax = CanvasListBox.Items.Count - 1;
            var selectedCanvas = CanvasListBox.SelectedIndex;

            if (e.KeyCode == Keys.Up && selectedCanvas == 0 || e.KeyCode == Keys.Down && listMax == selectedCanvas) { return; }

            switch (e.KeyCode)
            {
                case Keys.Up:
                    SendCanvasTo(selectedCanvas, selectedCanvas - 1);
                    break;
                case Keys.Down:
                    SendCanvasTo(selectedCanvas, selectedCanvas + 1);
                    break;
            }
            e.Handled = true;
        }

        private void NewCanvasButton_Click(object sender, EventArgs e)
        {
            NewCanvas();
        }

        private void DelCanvasButton_Click(object sender, EventArgs e)
        {
            DeleteCanvas();
        }

        /// <summary>
        /// Points _layerListInstance at the selected canvas's own LayerList, so layer edits go into
        /// that canvas. Index -1 is ignored, which keeps the previous canvas's layers.
        /// </summary>
        private void CanvasListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CanvasListBox.SelectedIndex == -1) { return; }
            _layerListInstance = _canvasListInstance[CanvasListBox.SelectedIndex].LayerList;
            // The layer selection is cleared before the list is refilled, so no old index is
            // applied to the new canvas's layers.
            LayerListBox.SelectedIndex = -1;
            PopulateLayerListBox();
            EditingCanvas = CanvasListBox.SelectedIndex;
        }

        /// <summary>
        /// On right click, selects the canvas under the pointer when there is one, then shows the
        /// menu. A click on empty space keeps the current selection.
        /// </summary>
        private void CanvasListBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var index = CanvasListBox.IndexFromPoint(e.Location);
                if (index != -1) { CanvasListBox.SelectedIndex = index; }
                CanvasMenuContext.Show(CanvasListBox.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// The new name comes from sender's ToString, which is the edited text; the list box item
        /// is replaced only after this handler.
        /// </summary>
        private void CanvasListBox_ItemEdited(object sender, EventArgs e)
        {
            _canvasListInstance[CanvasListBox.SelectedIndex].CanvasName = sender.ToString();
        }

        /// <summary>
        /// Appends an empty canvas named after the count before adding, so with two canvases the
        /// new one is "Canvas 2". After deletions such names can repeat.
        /// </summary>
        private void NewCanvas()
        {
            var newLayerList = new List<BaseLayer>();
            var newCanvas = new Canvas { CanvasName = "Canvas " + _canvasListInstance.Count, LayerList = newLayerList };
            _canvasListInstance.Add(newCanvas);
            PopulateCanvasListBox();
            // The engine canvas is added at the last index, matching the position in the local
            // list.
            DllHook.AddCanvas(_canvasListInstance.Count - 1);
            Change = true;
        }

        private void DeleteCanvas()
        {
            // At least one canvas always remains, and nothing is deleted while none is selected.
            if (_canvasListInstance.Count <= 1 || CanvasListBox.SelectedIndex == -1) { return; }

            // After removal, the selection moves to the previous canvas. Deleting index 0 assigns
            // -1, which is then raised to 0, the next canvas.
            var deleteThisCanvas = CanvasListBox.SelectedIndex;
            _canvasListInstance.RemoveAt(deleteThisCanvas);
            PopulateCanvasListBox();
            DllHook.RemoveCanvas(deleteThisCanvas);
            CanvasListBox.SelectedIndex = deleteThisCanvas - 1;
            if (CanvasListBox.SelectedIndex < 0)
            {
                CanvasListBox.SelectedIndex = 0;
            }
            Change = true;
        }

        /// <summary>
        /// Runs just before the canvas menu shows. It updates the move entries only when a canvas
        /// is selected, and otherwise leaves them in their previous state.
        /// </summary>
        private void CanvasMenuContext_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (CanvasListBox.SelectedIndex == -1) { return; }
            CheckCanvasListLocation();
        }

        private void newCanvasMenu_Click(object sender, EventArgs e)
        {
            NewCanvas();
        }

        private void deleteCanvasMenu_Click(object sender, EventArgs e)
        {
            DeleteCanvas();
        }

        private void renameCanvasMenu_Click(object sender, EventArgs e)
        {
            CanvasListBox.EditSelectedItem();
        }

        private void moveCanvasToTopMenu_Click(object sender, EventArgs e)
        {
            var index = CanvasListBox.SelectedIndex;
            SendCanvasTo(index, 0);
        }

        private void moveCanvasUpMenu_Click(object sender, EventArgs e)
        {
            var index = CanvasListBox.SelectedIndex;
            SendCanvasTo(index, index - 1);
        }

        private void moveCanvasDownMenu_Click(object sender, EventArgs e)
        {
            var index = CanvasListBox.SelectedIndex;
            SendCanvasTo(index, index + 1);
        }

        private void moveCanvasToBottomMenu_Click(object sender, EventArgs e)
        {
            var index = CanvasListBox.SelectedIndex;
            SendCanvasTo(index, CanvasListBox.Items.Count - 1);
        }

        private void setCanvasHotkeyMenu_Click(object sender, EventArgs e)
        {
            // Hands the menu click to GrabHotkey with the original sender and event arguments.
            GrabHotkey(sender, e);
        }

        private void CanvasMenuContext_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            Change = true;
        }

        /// <summary>
        /// Same enable rules as CheckLayerListLocation, applied to the canvas move entries.
        /// </summary>
        private void CheckCanvasListLocation()
        {
            moveCanvasToTopMenu.Enabled = true;
            moveCanvasUpMenu.Enabled = true;
            moveCanvasDownMenu.Enabled = true;
            moveCanvasToBottomMenu.Enabled = true;
            var index = CanvasListBox.SelectedIndex;
            if (index == 0)
            {
                moveCanvasToTopMenu.Enabled = false;
                moveCanvasUpMenu.Enabled = false;
            }
            if (index == CanvasListBox.Items.Count - 1)
            {
                moveCanvasDownMenu.Enabled = false;
                moveCanvasToBottomMenu.Enabled = false;
            }
        }

        /// <summary>
        /// Moves a canvas in the local list using the same insert-then-remove steps as SendLayerTo.
        /// </summary>
        private void SendCanvasTo(int index, int to)
        {
            if (to == -1 || index == -1 || to >= _canvasListInstance.Count || index == to) { return; }

            var selectedCanvas = _canvasListInstance[index];

            if (index > to)
            {
                _canvasListInstance.Insert(to, selectedCanvas);
                _canvasListInstance.RemoveAt(index + 1);
            }
            else
            {
                _canvasListInstance.Insert(to + 1, selectedCanvas);
                _canvasListInstance.RemoveAt(index);
            }

            var wasFarMove = (Math.Abs(index - to)) > 1;
            // Unlike SendLayerTo, DllHook is told about the move before the list box is rebuilt.
            DllHook.SwapCanvas(index, to, wasFarMove);
            PopulateCanvasListBox();
            // Setting the selection raises CanvasListBox_SelectedIndexChanged, which loads the
            // moved canvas's layers and sets EditingCanvas.
            CanvasListBox.SelectedIndex = to;
        }

        /// <summary>
        /// Adds an engine canvas and a deep copy of the selected local canvas. Each cloned layer is
        /// then rebuilt in the engine from its stored ratios, scaled to the current primary
        /// profile.
        /// </summary>
        private void duplicateCanvasMenu_Click(object sender, EventArgs e)
        {
            if (CanvasListBox.SelectedIndex == -1) { return; }
            // Before the Add below, Count equals the index the clone will take, so the engine
            // canvas and the local canvas share that index.
            DllHook.AddCanvas(_canvasListInstance.Count);
            DllHook.SetEditCanvas(_canvasListInstance.Count);

            var canvasToClone = PeltaRix.Clone(_canvasListInstance[CanvasListBox.SelectedIndex]);
            _canvasListInstance.Add(canvasToClone);

            var encodeProfile = PeltaRix.Settings.EncodeProfileList[PeltaRix.Settings.Session.PrimaryEncodeProfile];
            var width = Convert.ToInt32(encodeProfile.Width);
            var height = Convert.ToInt32(encodeProfile.Height);

            // Layers are walked from last to first. Each one is rendered with 0, and when Render
            // returns 1 its options are applied at index 0.
            foreach (var layer in canvasToClone.LayerList.AsEnumerable().Reverse())
            {
                // Positions come from ratios, not stored pixels, so a clone follows the current
                // profile. For example, XRatio 0.25 at width 1280 gives X = 320, and HRatio 0.5625
                // with Width 640 gives Height 360.
                layer.X = (int)Math.Round(layer.XRatio * width);
                layer.Y = (int)Math.Round(layer.YRatio * height);
                layer.Width = (int)Math.Round(layer.WRatio * width);
                layer.Height = (int)Math.Round(layer.HRatio * layer.Width);
                if (layer.Render(0) == 1)
                {
                    DllHook.SetLayerOptions(0, layer.X, layer.Y, layer.Width, layer.Height, layer.Visible, layer.Locked, layer.Alpha);
                }
            }
            PopulateCanvasListBox();
            Change = true;
        }
        #endregion

        /// <summary>
        /// Shows the Log window.
        /// </summary>
        private void OtherStatsButton_Click(object sender, EventArgs e)
        {
            Log.Show();
        }

        /// <summary>
        /// Shows the layer info panel instead of the session text. When the counter is 1, a user's
        /// earlier choice of stream stats, a real switch back to layers resets it to 0.
        /// </summary>
        private void LayerRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            LayerInfoPanel.Visible = true;
            sessionTextBox.Visible = false;
            statsTopPanel.Padding = new Padding(0);
            if (_streamInfoUserSelected == 1) //If meant to show layer info instead.
                _streamInfoUserSelected = 0;
        }

        /// <summary>
        /// Shows the session text and pads the top panel. When the counter is 0, a user click sets
        /// it to 1, and after that selecting a layer no longer switches to layer info
        /// automatically.
        /// </summary>
        private void StreamStatsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            LayerInfoPanel.Visible = false;
            sessionTextBox.Visible = true;
            statsTopPanel.Padding = new Padding(7);
            if (_streamInfoUserSelected == 0) //Make it stay even if you click a layer now
                _streamInfoUserSelected = 1;
        }
    }
}
