/*
 * Shows a list of hotkeys in a four-column grid and lets the user bind a main and an alternate key
 * combination to each one. The constructor takes the hotkey list from the settings, or creates six
 * defaults, and then edits that same list in place; Populate redraws the grid from it. A double
 * click or Bind starts a capture: SetKey hooks the InputListener events, key-down records the
 * modifier and the main key, and the first key release calls KeyPressed. KeyPressed unhooks,
 * writes the combination into the list entry, or onto a matching canvas for rows past the list,
 * and repopulates. Cell clicks record the row and column that all of these steps act on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SolnoVo.Classes;


namespace SolnoVo.SmartControls
{
    public class SmartHotkeyConfig : UserControl
    {
        /// <summary>
        /// The same list object as the settings' HotKeyList, so edits land in the settings
        /// directly; an entry's Id must equal its index in the list.
        /// </summary>
        private List<Hotkey> _hotKeyList;
        /// <summary>
        /// _key, _modKey, _altKey and _altModKey stage the fields of the Hotkey that KeyPressed
        /// builds, and are cleared after each capturing key release.
        /// </summary>
        private String _key;
        private String _modKey;
        private String _altKey;
        private String _altModKey;
        /// <summary>
        /// Filled by GrabHotkey_KeyDown while a capture is running and read by KeyPressed.
        /// </summary>
        private String _grabbedKey;
        private String _grabbedModKey;
        /// <summary>
        /// Set by cell clicks and start at 0, so Bind before any click captures for the Function
        /// cell of row 0 and KeyPressed then leaves every binding as it was.
        /// </summary>
        private int _selectedColumn;
        private int _selectedRow;

        public SmartHotkeyConfig(SettingClass settingsClass, SmartForm smartForm)
        {
            InitializeComponent();

            if (settingsClass.HotKeyList == null)
            {
                settingsClass.HotKeyList = new List<Hotkey>();
                _hotKeyList = settingsClass.HotKeyList;
                // The default Ids 0 to 5 match their list positions, which Populate and KeyPressed
                // depend on.
                _hotKeyList.Add(new Hotkey { Id = 0, Name = "Start", Description = "Starts the stream" });
                _hotKeyList.Add(new Hotkey { Id = 1, Name = "Stop", Description = "Stops the stream" });
                _hotKeyList.Add(new Hotkey { Id = 2, Name = "Mute Sound", Description = "Mutes all sound on stream" });
                _hotKeyList.Add(new Hotkey { Id = 3, Name = "Mute Microphone", Description = "Mutes microphone on stream" });
                _hotKeyList.Add(new Hotkey { Id = 4, Name = "Mute All", Description = "Mutes ALL sound on stream" });
                _hotKeyList.Add(new Hotkey { Id = 5, Name = "Push to Talk", Description = "Hold down to enable microphone" });
            }
            else
            _hotKeyList = settingsClass.HotKeyList;
            
        }

        internal void Populate()
        {
            HotKeyGrid.Rows.Clear();
            foreach (Hotkey thisKey in _hotKeyList)
            {
                HotKeyGrid.Rows.Add();
                // The row is looked up by Id, not by loop position, so the entry with Id n must be
                // the nth added; the sort in KeyPressed keeps this order.
                HotKeyGrid.Rows[thisKey.Id].Cells[0].Value = thisKey.Name;
                string altKey = string.Empty;
                string key = string.Empty;
                // A ModKey of "LControlKey" and a Key of "S" show as "LControlKey + S"; with no
                // modifier only the key name is shown.
                if (!String.IsNullOrEmpty(thisKey.ModKey)) key = thisKey.ModKey + " + ";
                key += thisKey.Key;
                if (!String.IsNullOrEmpty(thisKey.AltModKey)) altKey = thisKey.AltModKey + " + ";
                altKey += thisKey.AltKey;
                HotKeyGrid.Rows[thisKey.Id].Cells[1].Value = key;
                HotKeyGrid.Rows[thisKey.Id].Cells[2].Value = altKey;
                HotKeyGrid.Rows[thisKey.Id].Cells[3].Value = thisKey.Description;
            }

            HotKeyGrid.DefaultCellStyle.ForeColor = Color.Black;
        }

        private void SetKey()
        {
            // A click on the header row sets _selectedRow to -1, and no capture starts for it.
            if (_selectedRow < 0)
                return;

            HotkeyStatusBox.Text = "Press Any Key ...";
            _grabbedModKey = "";
            _grabbedKey = "";

            // The listener is reset before the handlers are attached, so a key that is already
            // held does not end the capture at once. A capture already pending (a double click
            // and then Bind) keeps one pair of handlers, so the key binds once.
            InputListener.ResetStates();
            InputListener.AnyKeyMode = true;
            InputListener.HotkeyDownEvent -= GrabHotkey_KeyDown;
            InputListener.HotkeyUpEvent -= GrabHotkey_KeyUp;
            InputListener.HotkeyDownEvent += GrabHotkey_KeyDown;
            InputListener.HotkeyUpEvent += GrabHotkey_KeyUp;
        }

        private void ClearHotkeyButton_Click(object sender, EventArgs e)
        {
            // && binds tighter than ||, so this returns when the cell is outside columns 1 and 2,
            // or when it is on the header row.
            if (_selectedColumn != 1 && _selectedColumn != 2 || _selectedRow < 0)
                return;

            HotKeyGrid.Rows[_selectedRow].Cells[_selectedColumn].Value = "";
            if (_selectedColumn == 1)    
            {
                // Key and ModKey are cleared together, so the entry keeps no modifier without a
                // key.
                _hotKeyList[_selectedRow].Key = "";
                _hotKeyList[_selectedRow].ModKey = "";
            }
            else
            {
                _hotKeyList[_selectedRow].AltKey = "";
                _hotKeyList[_selectedRow].AltModKey = "";
            }
        }

        void GrabHotkey_KeyDown(object sender, EventArgs e)
        {
            var key = (InputListener.KeyState)sender;
            // Mouse buttons are ignored, so the click that starts a capture neither records a key
            // nor ends the capture on its release.
            if (key.key == (int)Keys.LButton || key.key == (int)Keys.RButton)
                return;
            // Every key-down clears the main key. Ctrl then S leaves LControlKey and S, but S then
            // Ctrl leaves only the modifier, which binds alone.
            _grabbedKey = "";
            // Values 160 to 165 of Keys are LShiftKey, RShiftKey, LControlKey, RControlKey, LMenu
            // and RMenu, so these are kept as the modifier.
            if (key.key > 159 && key.key < 166)
            {
                _grabbedModKey = ((Keys)key.key != Keys.None)? ((Keys)key.key).ToString() : "";
            }
            else
            {
                _grabbedKey = ((Keys)key.key != Keys.None)? ((Keys)key.key).ToString() : "";
            }
        }

        void GrabHotkey_KeyUp(object sender, EventArgs e)
        {
            var key = (InputListener.KeyState)sender;
            if (key.key == (int)Keys.LButton || key.key == (int)Keys.RButton)
                return;
            // The first non-mouse release ends the capture, so what is bound is whatever was
            // pressed before that release.
            KeyPressed();
            _altKey = "";
            _altModKey = "";
            _key = "";
            _modKey = "";
        }



        private void KeyPressed()
        {
            // The handlers are removed before the binding is written, so later key releases do not
            // run KeyPressed again.
            InputListener.AnyKeyMode = false;
            InputListener.HotkeyDownEvent -= GrabHotkey_KeyDown;
            InputListener.HotkeyUpEvent -= GrabHotkey_KeyUp;
            InputListener.ResetStates();


            // Escape, or a selected cell outside the Hotkey and Alternate columns, leaves the
            // existing binding unchanged; only the status text and the grid are refreshed.
            if (_grabbedKey != Keys.Escape.ToString() && (_selectedColumn == 1 || _selectedColumn == 2))
            {

                string stringKey;
                if (!String.IsNullOrEmpty(_grabbedModKey))
                    stringKey = _grabbedModKey + " + " + _grabbedKey;
                else if (!String.IsNullOrEmpty(_grabbedModKey) && string.IsNullOrEmpty(_grabbedKey))
                    stringKey = _grabbedModKey;
                else
                    stringKey = _grabbedKey;
                switch (_selectedColumn)
                {
                    case 1:
                        HotKeyGrid.Rows[_selectedRow].Cells[1].Value = stringKey;
                        // A modifier pressed alone becomes the Key with an empty ModKey; holding
                        // only LShiftKey binds Key "LShiftKey".
                        if (!String.IsNullOrEmpty(_grabbedModKey) && string.IsNullOrEmpty(_grabbedKey))
                        {
                            _key = _grabbedModKey;
                            _modKey = "";
                            // The alternate pair is copied from the current entry, so only the
                            // Hotkey column changes.
                            _altKey = _hotKeyList[_selectedRow].AltKey;
                            _altModKey = _hotKeyList[_selectedRow].AltModKey;
                        }
                        else
                        {
                            _key = _grabbedKey;
                            _modKey = _grabbedModKey;
                            _altKey = _hotKeyList[_selectedRow].AltKey;
                            _altModKey = _hotKeyList[_selectedRow].AltModKey;
                        }
                        break;
                    case 2:
                        HotKeyGrid.Rows[_selectedRow].Cells[2].Value = stringKey;
                        if (!String.IsNullOrEmpty(_grabbedModKey) && string.IsNullOrEmpty(_grabbedKey))
                        {
                            _altKey = _grabbedModKey;
                            _altModKey = "";
                            // The main pair is copied from the current entry, so only the
                            // Alternate column changes.
                            _key = _hotKeyList[_selectedRow].Key;
                            _modKey = _hotKeyList[_selectedRow].ModKey;
                        }
                        else
                        {
                            _altKey = _grabbedKey;
                            _altModKey = _grabbedModKey;
                            _key = _hotKeyList[_selectedRow].Key;
                            _modKey = _hotKeyList[_selectedRow].ModKey;
                        }
                        break;
                    default:
                        return;
                }
                //if the id for a hotkey is under 100, it is well known, and should be dealing with the list below
                //otherwise, is should be a presets hotkey
                var name = HotKeyGrid.Rows[_selectedRow].Cells[0].Value.ToString();
                var description = HotKeyGrid.Rows[_selectedRow].Cells[3].Value.ToString();
                // The entry is replaced as a whole, with its name and description read back from
                // grid cells 0 and 3.
                var hotkey = new Hotkey
                {
                    Id = _selectedRow, 
                    Name = name, 
                    Key = _key, 
                    ModKey = _modKey, 
                    AltKey = _altKey, 
                    AltModKey = _altModKey, 
                    Description = description
                };
                // Rows inside the list are built-in hotkeys; rows past its end go to the canvas
                // branch below.
                if (_selectedRow < _hotKeyList.Count)
                {
                    try
                    {
                        _hotKeyList.RemoveAt(_selectedRow);
                    }
                    catch (Exception) 
                    {
                    }
                    _grabbedKey = "";
                    _grabbedModKey = "";
                    // The new entry is appended and the sort by Id moves it back. For row 2, it is
                    // removed, added at the end, and sorted back to index 2, so Id again equals
                    // the index.
                    _hotKeyList.Add(hotkey);
                    _hotKeyList.Sort(delegate(Hotkey x, Hotkey y) 
                                     { return x.Id.CompareTo(y.Id); });
                    
                }
                else
                {
                    if (PeltaRix.Settings != null)
                    {
                        foreach (Canvas canvas in PeltaRix.Settings.PresentationList[0].CanvasList)
                        {
                            if (canvas.CanvasName == HotKeyGrid.Rows[_selectedRow].Cells[0].Value.ToString())
                            {
                                // Canvas hotkeys are stored with 100 added to the row; row 7 is
                                // stored with Id 107.
                                hotkey.Id = hotkey.Id + 100;
                                canvas.Hotkey = hotkey;
                            }
                        }
                    }
                }
            }

            HotkeyStatusBox.Text = "Select a hotkey and press Bind Hotkey (or double click)";

            // The grid is rebuilt from the list, so every cell shows what was stored.
            Populate();
        }

        private void HotKeyGrid_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            // Only cells in the Hotkey and Alternate columns stay selected; other cells, and any
            // with row index -1, are deselected at once.
            if (e.Cell.ColumnIndex != 1 && e.Cell.ColumnIndex != 2 || e.Cell.RowIndex == -1)
                e.Cell.Selected = false;
                
        }

        private void HotKeyGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            _selectedRow = e.RowIndex;
            _selectedColumn = e.ColumnIndex;
        }

        private void HotKeyGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            _selectedRow = e.RowIndex;
            _selectedColumn = e.ColumnIndex;
            SetKey();
        }

        private void BindButton_Click(object sender, EventArgs e)
        {
            // Bind acts on the cell last recorded by a click or a double click.
            SetKey();
        }
        #region Designer
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Closing the dialog destroys the handle (disposing it does too), so a capture still
        /// pending ends here and later key releases do not bind into the settings.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            InputListener.HotkeyDownEvent -= GrabHotkey_KeyDown;
            InputListener.HotkeyUpEvent -= GrabHotkey_KeyUp;
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// The order of the columns added to the grid fixes the cell indices the code relies on: 0
        /// is Function, 1 Hotkey, 2 Alternate and 3 Description.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.hotkeyTopPanel = new System.Windows.Forms.Panel();
            this.hotkeyBotPanel = new System.Windows.Forms.Panel();
            this.HotkeyStatusBox = new System.Windows.Forms.Label();
            this.BindButton = new System.Windows.Forms.Button();
            this.label35 = new SolnoVo.Classes.LightLabel();
            this.HotKeyGrid = new System.Windows.Forms.DataGridView();
            this.FunctionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HotkeyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AltHotkeyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DescriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClearHotkeyButton = new System.Windows.Forms.Button();
            this.hotkeyBotPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HotKeyGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // hotkeyTopPanel
            // 
            this.hotkeyTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.hotkeyTopPanel.Location = new System.Drawing.Point(0, 0);
            this.hotkeyTopPanel.Margin = new System.Windows.Forms.Padding(0);
            this.hotkeyTopPanel.Name = "hotkeyTopPanel";
            this.hotkeyTopPanel.Size = new System.Drawing.Size(588, 29);
            this.hotkeyTopPanel.TabIndex = 1;
            // 
            // hotkeyBotPanel
            // 
            this.hotkeyBotPanel.Controls.Add(this.HotkeyStatusBox);
            this.hotkeyBotPanel.Controls.Add(this.BindButton);
            this.hotkeyBotPanel.Controls.Add(this.label35);
            this.hotkeyBotPanel.Controls.Add(this.HotKeyGrid);
            this.hotkeyBotPanel.Controls.Add(this.ClearHotkeyButton);
            this.hotkeyBotPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hotkeyBotPanel.Location = new System.Drawing.Point(0, 29);
            this.hotkeyBotPanel.Margin = new System.Windows.Forms.Padding(0);
            this.hotkeyBotPanel.Name = "hotkeyBotPanel";
            this.hotkeyBotPanel.Size = new System.Drawing.Size(588, 366);
            this.hotkeyBotPanel.TabIndex = 62;
            // 
            // HotkeyStatusBox
            // 
            this.HotkeyStatusBox.AutoSize = true;
            this.HotkeyStatusBox.Location = new System.Drawing.Point(8, 39);
            this.HotkeyStatusBox.Name = "HotkeyStatusBox";
            this.HotkeyStatusBox.Size = new System.Drawing.Size(357, 17);
            this.HotkeyStatusBox.TabIndex = 40;
            this.HotkeyStatusBox.Text = "Select a hotkey and press Bind Hotkey (or double click)";
            // 
            // BindButton
            // 
            this.BindButton.FlatAppearance.BorderSize = 0;
            this.BindButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.BindButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.BindButton.Location = new System.Drawing.Point(326, 35);
            this.BindButton.Name = "BindButton";
            this.BindButton.Size = new System.Drawing.Size(115, 23);
            this.BindButton.TabIndex = 11;
            this.BindButton.Text = "Bind Hotkey";
            this.BindButton.Click += new System.EventHandler(this.BindButton_Click);
            // 
            // label35
            // 
            this.label35.Dock = System.Windows.Forms.DockStyle.Top;
            this.label35.Location = new System.Drawing.Point(0, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(588, 23);
            this.label35.TabIndex = 56;
            this.label35.Text = "Hotkeys";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // HotKeyGrid
            // 
            this.HotKeyGrid.AllowUserToAddRows = false;
            this.HotKeyGrid.AllowUserToDeleteRows = false;
            this.HotKeyGrid.AllowUserToResizeColumns = false;
            this.HotKeyGrid.AllowUserToResizeRows = false;
            this.HotKeyGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.HotKeyGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.HotKeyGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.HotKeyGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.HotKeyGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.HotKeyGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.HotKeyGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FunctionColumn,
            this.HotkeyColumn,
            this.AltHotkeyColumn,
            this.DescriptionColumn});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.HotKeyGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.HotKeyGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.HotKeyGrid.EnableHeadersVisualStyles = false;
            this.HotKeyGrid.Location = new System.Drawing.Point(11, 70);
            this.HotKeyGrid.MultiSelect = false;
            this.HotKeyGrid.Name = "HotKeyGrid";
            this.HotKeyGrid.ReadOnly = true;
            this.HotKeyGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.HotKeyGrid.RowHeadersVisible = false;
            this.HotKeyGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.HotKeyGrid.Size = new System.Drawing.Size(567, 286);
            this.HotKeyGrid.TabIndex = 39;
            this.HotKeyGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.HotKeyGrid_CellClick);
            this.HotKeyGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.HotKeyGrid_CellDoubleClick);
            this.HotKeyGrid.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.HotKeyGrid_CellStateChanged);
            // 
            // FunctionColumn
            // 
            this.FunctionColumn.HeaderText = "Function";
            this.FunctionColumn.Name = "FunctionColumn";
            this.FunctionColumn.ReadOnly = true;
            this.FunctionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FunctionColumn.Width = 67;
            // 
            // HotkeyColumn
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.HotkeyColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.HotkeyColumn.HeaderText = "Hotkey";
            this.HotkeyColumn.Name = "HotkeyColumn";
            this.HotkeyColumn.ReadOnly = true;
            this.HotkeyColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.HotkeyColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.HotkeyColumn.Width = 57;
            // 
            // AltHotkeyColumn
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.AltHotkeyColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.AltHotkeyColumn.HeaderText = "Alternate";
            this.AltHotkeyColumn.Name = "AltHotkeyColumn";
            this.AltHotkeyColumn.ReadOnly = true;
            this.AltHotkeyColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AltHotkeyColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AltHotkeyColumn.Width = 70;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DescriptionColumn.HeaderText = "Description";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.ReadOnly = true;
            this.DescriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ClearHotkeyButton
            // 
            this.ClearHotkeyButton.FlatAppearance.BorderSize = 0;
            this.ClearHotkeyButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.ClearHotkeyButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.ClearHotkeyButton.Location = new System.Drawing.Point(463, 35);
            this.ClearHotkeyButton.Name = "ClearHotkeyButton";
            this.ClearHotkeyButton.Size = new System.Drawing.Size(115, 23);
            this.ClearHotkeyButton.TabIndex = 12;
            this.ClearHotkeyButton.Text = "Clear";
            this.ClearHotkeyButton.Click += new System.EventHandler(this.ClearHotkeyButton_Click);
            // 
            // SmartHotkeyConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.hotkeyBotPanel);
            this.Controls.Add(this.hotkeyTopPanel);
            this.Name = "SmartHotkeyConfig";
            this.Size = new System.Drawing.Size(588, 395);
            this.hotkeyBotPanel.ResumeLayout(false);
            this.hotkeyBotPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HotKeyGrid)).EndInit();
            this.ResumeLayout(false);

        }

        private IContainer components;
        
        private Panel hotkeyTopPanel;
        private Panel hotkeyBotPanel;
        
        private Label HotkeyStatusBox;
        private Button BindButton;
        private Button ClearHotkeyButton;
        private LightLabel label35;
        /// <summary>
        /// The grid is read-only with single-cell selection; cells change only through Populate,
        /// KeyPressed and the Clear button.
        /// </summary>
        private DataGridView HotKeyGrid;
        private DataGridViewTextBoxColumn FunctionColumn;
        private DataGridViewTextBoxColumn HotkeyColumn;
        private DataGridViewTextBoxColumn AltHotkeyColumn;
        private DataGridViewTextBoxColumn DescriptionColumn;   
        #endregion
    }
}
