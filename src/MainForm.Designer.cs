using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using SolnoVo.Classes;
using SolnoVo.Controls;

namespace SolnoVo {
    public partial class MainForm : Form {
        #region Private Fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.NotifyIcon TrayIcon;
        private System.Windows.Forms.ContextMenuStrip LayerMenuContext;
        private System.Windows.Forms.ToolStripMenuItem NewLayerMenu;
        private System.Windows.Forms.ToolStripMenuItem editLayerMenu;
        private System.Windows.Forms.ToolStripMenuItem deleteLayerMenu;
        private System.Windows.Forms.ToolStripMenuItem renameLayerMenu;
        private System.Windows.Forms.ToolStripMenuItem moveLayerToTopMenu;
        private System.Windows.Forms.ToolStripMenuItem moveLayerUpMenu;
        private System.Windows.Forms.ToolStripMenuItem moveLayerDownMenu;
        private System.Windows.Forms.ToolStripMenuItem moveLayerToBottomMenu;
        private System.Windows.Forms.ContextMenuStrip CanvasMenuContext;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.StatusStrip StatusBar;
        /// <summary>
        /// This label is public so that code outside the form can write status text to it.
        /// </summary>
        public System.Windows.Forms.ToolStripStatusLabel StatusBarInfoLabel;
        private System.Windows.Forms.ToolStripSeparator Seperator1;
        private System.Windows.Forms.ToolStripStatusLabel StatusText;
        private System.Windows.Forms.ToolStripSeparator Seperator2;
        private System.Windows.Forms.ToolStripMenuItem visibleMenu;
        private System.Windows.Forms.ToolStripMenuItem lockedMenu;
        private System.Windows.Forms.ToolStripSeparator Seperator3;
        private System.Windows.Forms.ToolStripMenuItem fitToCanvasMenu;
        private System.Windows.Forms.ToolStripMenuItem centerMenu;
        private System.Windows.Forms.ToolStripMenuItem resetMenu;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem viewportToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem reportBugToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem openLocalRecsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem openLogsDirToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem importPresentationToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exportPresentationToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gettingStartedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem supportChatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private Classes.PaddingPanel midBackPanel;
        private Classes.PaddingPanel midPanel;
        private System.Windows.Forms.Panel previewPanel;
        private Classes.PaddingPanel PaddingBottomPanel;
        private Classes.PaddingPanel PaddingTopPanel;
        private Classes.PaddingPanel PaddingLeftPanel;
        private Classes.PaddingPanel MidLayerPanel;
        private Classes.PaddingPanel panel7;
        private Classes.PaddingPanel panel5;
        private Classes.PaddingPanel PaddingRightPanel;
        private Classes.PaddingPanel panel8;
        private Classes.DarkPanel VolumePanel;
        private Classes.DarkPanel QuickPanel;
        private Classes.DarkPanel CanvasPanel;
        private Classes.DarkPanel statsTopPanel;
        private Classes.DarkPanel StatsPanel;
        private Classes.DarkPanel LayerPanel;
        /// <summary>
        /// It is created disabled in InitializeComponent, so its editors take no input until it is
        /// enabled.
        /// </summary>
        private Classes.DarkPanel LayerInfoPanel;
        private Classes.LightLabel LayerInfoPanelLabel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Label AlphaSliderValueLabel;
        /// <summary>
        /// The range is 0–100 and it starts at 100, matching the "100%" text in
        /// AlphaSliderValueLabel.
        /// </summary>
        private System.Windows.Forms.TrackBar AlphaSlider;
        /// <summary>
        /// X, Y, W and H all use the NumericUpDown default minimum of 0 and a Maximum of 1920, and
        /// start at 1920. Any value outside 0–1920 must be clamped before assignment, or the
        /// control throws.
        /// </summary>
        private System.Windows.Forms.NumericUpDown HBox;
        private System.Windows.Forms.NumericUpDown WBox;
        private System.Windows.Forms.NumericUpDown YBox;
        /// <summary>
        /// All four boxes and AlphaSlider share the LayerInfoPanelChanged handler. Setting their
        /// values in code while loading a layer raises it once per changed control.
        /// </summary>
        private System.Windows.Forms.NumericUpDown XBox;
        private System.Windows.Forms.Panel statsBotPanel;
        private Classes.DarkLabel label2;
        private System.Windows.Forms.Button OtherStatsButton;
        /// <summary>
        /// Both volume sliders run from -10 to the TrackBar default maximum of 10. Because
        /// SmallChange and LargeChange are 10, the arrow and page keys step -10 → 0 → 10. A handler
        /// mapping position to a percentage has to handle negative values.
        /// </summary>
        private System.Windows.Forms.TrackBar MicVolumeSlider;
        private System.Windows.Forms.Panel panel1;
        private Classes.DarkCheckBox muteMicButton;
        private Classes.DarkCheckBox muteOutButton;
        private System.Windows.Forms.Label MicVolumeLabel;
        private System.Windows.Forms.TrackBar MainVolumeSlider;
        private System.Windows.Forms.Label MainVolumeLabel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private Classes.DarkLabel label1;
        private System.Windows.Forms.Button QuickTextButton;
        private System.Windows.Forms.Button QuickWindowButton;
        private System.Windows.Forms.Button QuickRegionButton;
        private System.Windows.Forms.Panel CanvasButtonPanel;
        private System.Windows.Forms.Button OtherCanvasButton;
        private System.Windows.Forms.Button DelCanvasButton;
        private System.Windows.Forms.Button NewCanvasButton;
        private System.Windows.Forms.Panel LayerButtonPanel;
        private Classes.DarkLabel fillerLabel1;
        private System.Windows.Forms.Button OtherLayerButton;
        private System.Windows.Forms.Button EditLayerButton;
        private System.Windows.Forms.Button DelLayerButton;
        private System.Windows.Forms.Button NewLayerButton;
        private Classes.DarkRadioButton StreamStatsRadioButton;
        private Classes.DarkRadioButton LayerRadioButton;
        private System.Windows.Forms.Panel StartPanel;
        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.Button OptionsButton;
        private System.Windows.Forms.Panel QuickTopPanel;
        /// <summary>
        /// Both list boxes are OwnerDrawFixed with ItemHeight 20. Every row is painted by DrawItem,
        /// and a row height change must stay in step with that drawing.
        /// </summary>
        private SolnoVo.Controls.ExtendedListBox LayerListBox;
        private Classes.DarkCheckBox LayerLockButton;
        private Classes.DarkCheckBox LayerHideButton;
        private System.Windows.Forms.ToolStripMenuItem newCanvasMenu;
        private System.Windows.Forms.ToolStripMenuItem renameCanvasMenu;
        private System.Windows.Forms.ToolStripMenuItem deleteCanvasMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem moveCanvasToTopMenu;
        private System.Windows.Forms.ToolStripMenuItem moveCanvasUpMenu;
        private System.Windows.Forms.ToolStripMenuItem moveCanvasDownMenu;
        private System.Windows.Forms.ToolStripMenuItem moveCanvasToBottomMenu;
        private Controls.ExtendedListBox CanvasListBox;
        /// <summary>
        /// This member is public and starts hidden, so it can be shown from outside the form.
        /// ViewerCount also starts hidden with the text "Viewers: 0".
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem LiveIndicator;
        private System.Windows.Forms.ToolStripMenuItem enablePreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem snapToEdgesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ViewerCount;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a pool thread by default. SynchronizingObject is
        /// set to the form in InitializeComponent, so the Elapsed handler runs on the UI thread and
        /// can touch controls directly. The interval is 10000 ms, so it fires every 10 seconds
        /// while enabled.
        /// </summary>
        private System.Timers.Timer AutoReconnectTimer;
        private System.Windows.Forms.ToolStripMenuItem createMiniDumpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        /// <summary>
        /// The session text box and LayerInfoPanel are both docked Fill inside statsTopPanel, so
        /// they share the same area. LayerInfoPanel starts disabled.
        /// </summary>
        private SolnoVo.Controls.SessionTextBox sessionTextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem setCanvasHotkeyMenu;
        private System.Windows.Forms.ToolStripMenuItem duplicateCanvasMenu;

        #endregion

        #region Form

        /// <summary>
        /// Docked controls are laid out in reverse order of addition. midBackPanel is added first,
        /// so it takes the Fill area left between MainMenu and BottomPanel. AutoScaleMode is None,
        /// so all sizes here are raw pixels with no DPI scaling. The minimum width of 1003 leaves
        /// room for the fixed bottom panels (180 + 208 + 120 + 119 = 627 px) beside the fill-docked
        /// LayerPanel. Each SuspendLayout or BeginInit is matched by a ResumeLayout or EndInit at
        /// the end of this method.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.StatusBarInfoLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.LayerMenuContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.NewLayerMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.editLayerMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLayerMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.renameLayerMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.Seperator1 = new System.Windows.Forms.ToolStripSeparator();
            this.moveLayerToTopMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.moveLayerUpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.moveLayerDownMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.moveLayerToBottomMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.Seperator2 = new System.Windows.Forms.ToolStripSeparator();
            this.visibleMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.lockedMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.Seperator3 = new System.Windows.Forms.ToolStripSeparator();
            this.fitToCanvasMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.centerMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.resetMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.CanvasMenuContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newCanvasMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.renameCanvasMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteCanvasMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicateCanvasMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.moveCanvasToTopMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.moveCanvasUpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.moveCanvasDownMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.moveCanvasToBottomMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.setCanvasHotkeyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.StatusText = new System.Windows.Forms.ToolStripStatusLabel();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.importPresentationToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.exportPresentationToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.createMiniDumpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.openLocalRecsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openLogsDirToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewportToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.enablePreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.snapToEdgesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LiveIndicator = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gettingStartedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportChatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportBugToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewerCount = new System.Windows.Forms.ToolStripMenuItem();
            this.TrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.AutoReconnectTimer = new System.Timers.Timer();
            this.midBackPanel = new SolnoVo.Classes.PaddingPanel();
            this.midPanel = new SolnoVo.Classes.PaddingPanel();
            this.previewPanel = new System.Windows.Forms.Panel();
            this.PaddingBottomPanel = new SolnoVo.Classes.PaddingPanel();
            this.PaddingTopPanel = new SolnoVo.Classes.PaddingPanel();
            this.PaddingLeftPanel = new SolnoVo.Classes.PaddingPanel();
            this.MidLayerPanel = new SolnoVo.Classes.PaddingPanel();
            this.panel7 = new SolnoVo.Classes.PaddingPanel();
            this.panel5 = new SolnoVo.Classes.PaddingPanel();
            this.PaddingRightPanel = new SolnoVo.Classes.PaddingPanel();
            this.panel8 = new SolnoVo.Classes.PaddingPanel();
            this.LayerPanel = new SolnoVo.Classes.DarkPanel();
            this.LayerListBox = new SolnoVo.Controls.ExtendedListBox();
            this.LayerButtonPanel = new System.Windows.Forms.Panel();
            this.fillerLabel1 = new SolnoVo.Classes.DarkLabel();
            this.LayerLockButton = new SolnoVo.Classes.DarkCheckBox();
            this.LayerHideButton = new SolnoVo.Classes.DarkCheckBox();
            this.OtherLayerButton = new System.Windows.Forms.Button();
            this.EditLayerButton = new System.Windows.Forms.Button();
            this.DelLayerButton = new System.Windows.Forms.Button();
            this.NewLayerButton = new System.Windows.Forms.Button();
            this.StatsPanel = new SolnoVo.Classes.DarkPanel();
            this.statsTopPanel = new SolnoVo.Classes.DarkPanel();
            this.sessionTextBox = new SolnoVo.Controls.SessionTextBox();
            this.LayerInfoPanel = new SolnoVo.Classes.DarkPanel();
            this.LayerInfoPanelLabel = new SolnoVo.Classes.LightLabel();
            this.AlphaSliderValueLabel = new System.Windows.Forms.Label();
            this.AlphaSlider = new System.Windows.Forms.TrackBar();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.HBox = new System.Windows.Forms.NumericUpDown();
            this.WBox = new System.Windows.Forms.NumericUpDown();
            this.YBox = new System.Windows.Forms.NumericUpDown();
            this.XBox = new System.Windows.Forms.NumericUpDown();
            this.statsBotPanel = new System.Windows.Forms.Panel();
            this.label2 = new SolnoVo.Classes.DarkLabel();
            this.StreamStatsRadioButton = new SolnoVo.Classes.DarkRadioButton();
            this.LayerRadioButton = new SolnoVo.Classes.DarkRadioButton();
            this.OtherStatsButton = new System.Windows.Forms.Button();
            this.VolumePanel = new SolnoVo.Classes.DarkPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.MicVolumeSlider = new System.Windows.Forms.TrackBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.muteMicButton = new SolnoVo.Classes.DarkCheckBox();
            this.muteOutButton = new SolnoVo.Classes.DarkCheckBox();
            this.MicVolumeLabel = new System.Windows.Forms.Label();
            this.MainVolumeSlider = new System.Windows.Forms.TrackBar();
            this.MainVolumeLabel = new System.Windows.Forms.Label();
            this.QuickPanel = new SolnoVo.Classes.DarkPanel();
            this.StartPanel = new System.Windows.Forms.Panel();
            this.StartButton = new System.Windows.Forms.Button();
            this.OptionsButton = new System.Windows.Forms.Button();
            this.QuickTopPanel = new System.Windows.Forms.Panel();
            this.label1 = new SolnoVo.Classes.DarkLabel();
            this.QuickTextButton = new System.Windows.Forms.Button();
            this.QuickWindowButton = new System.Windows.Forms.Button();
            this.QuickRegionButton = new System.Windows.Forms.Button();
            this.CanvasPanel = new SolnoVo.Classes.DarkPanel();
            this.CanvasListBox = new SolnoVo.Controls.ExtendedListBox();
            this.CanvasButtonPanel = new System.Windows.Forms.Panel();
            this.OtherCanvasButton = new System.Windows.Forms.Button();
            this.DelCanvasButton = new System.Windows.Forms.Button();
            this.NewCanvasButton = new System.Windows.Forms.Button();
            this.optionsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.BottomPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.StatusBar.SuspendLayout();
            this.LayerMenuContext.SuspendLayout();
            this.CanvasMenuContext.SuspendLayout();
            this.MainMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AutoReconnectTimer)).BeginInit();
            this.midBackPanel.SuspendLayout();
            this.midPanel.SuspendLayout();
            this.MidLayerPanel.SuspendLayout();
            this.LayerPanel.SuspendLayout();
            this.LayerButtonPanel.SuspendLayout();
            this.StatsPanel.SuspendLayout();
            this.statsTopPanel.SuspendLayout();
            this.LayerInfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlphaSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XBox)).BeginInit();
            this.statsBotPanel.SuspendLayout();
            this.VolumePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MicVolumeSlider)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainVolumeSlider)).BeginInit();
            this.QuickPanel.SuspendLayout();
            this.StartPanel.SuspendLayout();
            this.QuickTopPanel.SuspendLayout();
            this.CanvasPanel.SuspendLayout();
            this.CanvasButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BottomPanel
            // 
            this.BottomPanel.BackColor = System.Drawing.Color.DarkGray;
            this.BottomPanel.Controls.Add(this.LayerPanel);
            this.BottomPanel.Controls.Add(this.StatsPanel);
            this.BottomPanel.Controls.Add(this.VolumePanel);
            this.BottomPanel.Controls.Add(this.QuickPanel);
            this.BottomPanel.Controls.Add(this.CanvasPanel);
            this.BottomPanel.Controls.Add(this.panel2);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 520);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Padding = new System.Windows.Forms.Padding(1);
            this.BottomPanel.Size = new System.Drawing.Size(989, 219);
            this.BottomPanel.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.panel2.Controls.Add(this.StatusBar);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(1, 194);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(987, 24);
            this.panel2.TabIndex = 7;
            // 
            // StatusBar
            // 
            this.StatusBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusBarInfoLabel});
            this.StatusBar.Location = new System.Drawing.Point(0, 2);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(987, 22);
            this.StatusBar.SizingGrip = false;
            this.StatusBar.TabIndex = 0;
            this.StatusBar.Text = "statusStrip1";
            // 
            // StatusBarInfoLabel
            // 
            this.StatusBarInfoLabel.ForeColor = System.Drawing.Color.White;
            this.StatusBarInfoLabel.Name = "StatusBarInfoLabel";
            this.StatusBarInfoLabel.Size = new System.Drawing.Size(0, 17);
            this.StatusBarInfoLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LayerMenuContext
            // 
            this.LayerMenuContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewLayerMenu,
            this.editLayerMenu,
            this.deleteLayerMenu,
            this.renameLayerMenu,
            this.Seperator1,
            this.moveLayerToTopMenu,
            this.moveLayerUpMenu,
            this.moveLayerDownMenu,
            this.moveLayerToBottomMenu,
            this.Seperator2,
            this.visibleMenu,
            this.lockedMenu,
            this.Seperator3,
            this.fitToCanvasMenu,
            this.centerMenu,
            this.resetMenu});
            this.LayerMenuContext.Name = "LayerMenuContext";
            this.LayerMenuContext.Size = new System.Drawing.Size(162, 308);
            this.LayerMenuContext.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.LayerMenuContext_Closed);
            this.LayerMenuContext.Opening += new System.ComponentModel.CancelEventHandler(this.LayerMenuContext_Opening);
            // 
            // NewLayerMenu
            // 
            this.NewLayerMenu.Name = "NewLayerMenu";
            this.NewLayerMenu.Size = new System.Drawing.Size(161, 22);
            this.NewLayerMenu.Text = "New Layer";
            this.NewLayerMenu.Click += new System.EventHandler(this.NewLayerMenu_Click);
            // 
            // editLayerMenu
            // 
            this.editLayerMenu.Name = "editLayerMenu";
            this.editLayerMenu.Size = new System.Drawing.Size(161, 22);
            this.editLayerMenu.Text = "Edit Layer";
            this.editLayerMenu.Click += new System.EventHandler(this.editLayerMenu_Click);
            // 
            // deleteLayerMenu
            // 
            this.deleteLayerMenu.Name = "deleteLayerMenu";
            this.deleteLayerMenu.Size = new System.Drawing.Size(161, 22);
            this.deleteLayerMenu.Text = "Delete Layer";
            this.deleteLayerMenu.Click += new System.EventHandler(this.deleteLayerMenu_Click);
            // 
            // renameLayerMenu
            // 
            this.renameLayerMenu.Name = "renameLayerMenu";
            this.renameLayerMenu.Size = new System.Drawing.Size(161, 22);
            this.renameLayerMenu.Text = "Rename Layer";
            this.renameLayerMenu.Click += new System.EventHandler(this.renameLayerMenu_Click);
            // 
            // Seperator1
            // 
            this.Seperator1.Name = "Seperator1";
            this.Seperator1.Size = new System.Drawing.Size(158, 6);
            // 
            // moveLayerToTopMenu
            // 
            this.moveLayerToTopMenu.Name = "moveLayerToTopMenu";
            this.moveLayerToTopMenu.Size = new System.Drawing.Size(161, 22);
            this.moveLayerToTopMenu.Text = "Move to &top";
            this.moveLayerToTopMenu.Click += new System.EventHandler(this.moveToTopMenu_Click);
            // 
            // moveLayerUpMenu
            // 
            this.moveLayerUpMenu.Name = "moveLayerUpMenu";
            this.moveLayerUpMenu.Size = new System.Drawing.Size(161, 22);
            this.moveLayerUpMenu.Text = "Move up";
            this.moveLayerUpMenu.Click += new System.EventHandler(this.moveUpMenu_Click);
            // 
            // moveLayerDownMenu
            // 
            this.moveLayerDownMenu.Name = "moveLayerDownMenu";
            this.moveLayerDownMenu.Size = new System.Drawing.Size(161, 22);
            this.moveLayerDownMenu.Text = "Move down";
            this.moveLayerDownMenu.Click += new System.EventHandler(this.moveDownMenu_Click);
            // 
            // moveLayerToBottomMenu
            // 
            this.moveLayerToBottomMenu.Name = "moveLayerToBottomMenu";
            this.moveLayerToBottomMenu.Size = new System.Drawing.Size(161, 22);
            this.moveLayerToBottomMenu.Text = "Move to &bottom";
            this.moveLayerToBottomMenu.Click += new System.EventHandler(this.moveToBottomMenu_Click);
            // 
            // Seperator2
            // 
            this.Seperator2.Name = "Seperator2";
            this.Seperator2.Size = new System.Drawing.Size(158, 6);
            // 
            // visibleMenu
            // 
            this.visibleMenu.Name = "visibleMenu";
            this.visibleMenu.Size = new System.Drawing.Size(161, 22);
            this.visibleMenu.Text = "Visible";
            this.visibleMenu.Click += new System.EventHandler(this.visibleMenu_Click);
            // 
            // lockedMenu
            // 
            this.lockedMenu.Name = "lockedMenu";
            this.lockedMenu.Size = new System.Drawing.Size(161, 22);
            this.lockedMenu.Text = "Locked";
            this.lockedMenu.Click += new System.EventHandler(this.lockedMenu_Click);
            // 
            // Seperator3
            // 
            this.Seperator3.Name = "Seperator3";
            this.Seperator3.Size = new System.Drawing.Size(158, 6);
            // 
            // fitToCanvasMenu
            // 
            this.fitToCanvasMenu.Name = "fitToCanvasMenu";
            this.fitToCanvasMenu.Size = new System.Drawing.Size(161, 22);
            this.fitToCanvasMenu.Text = "Fit to Canvas";
            this.fitToCanvasMenu.Click += new System.EventHandler(this.fitToCanvasMenu_Click);
            // 
            // centerMenu
            // 
            this.centerMenu.Name = "centerMenu";
            this.centerMenu.Size = new System.Drawing.Size(161, 22);
            this.centerMenu.Text = "Center";
            this.centerMenu.Click += new System.EventHandler(this.centerMenu_Click);
            // 
            // resetMenu
            // 
            this.resetMenu.Name = "resetMenu";
            this.resetMenu.Size = new System.Drawing.Size(161, 22);
            this.resetMenu.Text = "Reset";
            this.resetMenu.Click += new System.EventHandler(this.resetMenu_Click);
            // 
            // CanvasMenuContext
            // 
            this.CanvasMenuContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newCanvasMenu,
            this.renameCanvasMenu,
            this.deleteCanvasMenu,
            this.duplicateCanvasMenu,
            this.toolStripSeparator1,
            this.moveCanvasToTopMenu,
            this.moveCanvasUpMenu,
            this.moveCanvasDownMenu,
            this.moveCanvasToBottomMenu,
            this.toolStripSeparator3,
            this.setCanvasHotkeyMenu});
            this.CanvasMenuContext.Name = "CanvasMenuContext";
            this.CanvasMenuContext.Size = new System.Drawing.Size(166, 214);
            this.CanvasMenuContext.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.CanvasMenuContext_Closed);
            this.CanvasMenuContext.Opening += new System.ComponentModel.CancelEventHandler(this.CanvasMenuContext_Opening);
            // 
            // newCanvasMenu
            // 
            this.newCanvasMenu.Name = "newCanvasMenu";
            this.newCanvasMenu.Size = new System.Drawing.Size(165, 22);
            this.newCanvasMenu.Text = "New Canvas";
            this.newCanvasMenu.Click += new System.EventHandler(this.newCanvasMenu_Click);
            // 
            // renameCanvasMenu
            // 
            this.renameCanvasMenu.Name = "renameCanvasMenu";
            this.renameCanvasMenu.Size = new System.Drawing.Size(165, 22);
            this.renameCanvasMenu.Text = "Rename Canvas";
            this.renameCanvasMenu.Click += new System.EventHandler(this.renameCanvasMenu_Click);
            // 
            // deleteCanvasMenu
            // 
            this.deleteCanvasMenu.Name = "deleteCanvasMenu";
            this.deleteCanvasMenu.Size = new System.Drawing.Size(165, 22);
            this.deleteCanvasMenu.Text = "Delete Canvas";
            this.deleteCanvasMenu.Click += new System.EventHandler(this.deleteCanvasMenu_Click);
            // 
            // duplicateCanvasMenu
            // 
            this.duplicateCanvasMenu.Name = "duplicateCanvasMenu";
            this.duplicateCanvasMenu.Size = new System.Drawing.Size(165, 22);
            this.duplicateCanvasMenu.Text = "Duplicate Canvas";
            this.duplicateCanvasMenu.Click += new System.EventHandler(this.duplicateCanvasMenu_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(162, 6);
            // 
            // moveCanvasToTopMenu
            // 
            this.moveCanvasToTopMenu.Name = "moveCanvasToTopMenu";
            this.moveCanvasToTopMenu.Size = new System.Drawing.Size(165, 22);
            this.moveCanvasToTopMenu.Text = "Move to Top";
            this.moveCanvasToTopMenu.Click += new System.EventHandler(this.moveCanvasToTopMenu_Click);
            // 
            // moveCanvasUpMenu
            // 
            this.moveCanvasUpMenu.Name = "moveCanvasUpMenu";
            this.moveCanvasUpMenu.Size = new System.Drawing.Size(165, 22);
            this.moveCanvasUpMenu.Text = "Move up";
            this.moveCanvasUpMenu.Click += new System.EventHandler(this.moveCanvasUpMenu_Click);
            // 
            // moveCanvasDownMenu
            // 
            this.moveCanvasDownMenu.Name = "moveCanvasDownMenu";
            this.moveCanvasDownMenu.Size = new System.Drawing.Size(165, 22);
            this.moveCanvasDownMenu.Text = "Move down";
            this.moveCanvasDownMenu.Click += new System.EventHandler(this.moveCanvasDownMenu_Click);
            // 
            // moveCanvasToBottomMenu
            // 
            this.moveCanvasToBottomMenu.Name = "moveCanvasToBottomMenu";
            this.moveCanvasToBottomMenu.Size = new System.Drawing.Size(165, 22);
            this.moveCanvasToBottomMenu.Text = "Move to Bottom";
            this.moveCanvasToBottomMenu.Click += new System.EventHandler(this.moveCanvasToBottomMenu_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(162, 6);
            // 
            // setCanvasHotkeyMenu
            // 
            this.setCanvasHotkeyMenu.Name = "setCanvasHotkeyMenu";
            this.setCanvasHotkeyMenu.Size = new System.Drawing.Size(165, 22);
            this.setCanvasHotkeyMenu.Text = "Set &Hotkey";
            this.setCanvasHotkeyMenu.Click += new System.EventHandler(this.setCanvasHotkeyMenu_Click);
            // 
            // StatusText
            // 
            this.StatusText.BackColor = System.Drawing.Color.DimGray;
            this.StatusText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StatusText.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.StatusText.Name = "StatusText";
            this.StatusText.Size = new System.Drawing.Size(62, 17);
            this.StatusText.Text = "PeltaRix 0.7";
            // 
            // MainMenu
            // 
            this.MainMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem1,
            this.viewportToolStripMenuItem1,
            this.LiveIndicator,
            this.helpToolStripMenuItem,
            this.ViewerCount});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(989, 24);
            this.MainMenu.TabIndex = 6;
            this.MainMenu.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem1
            // 
            this.fileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importPresentationToolStripMenuItem1,
            this.exportPresentationToolStripMenuItem1,
            this.toolStripSeparator4,
            this.createMiniDumpToolStripMenuItem,
            this.toolStripSeparator2,
            this.openLocalRecsToolStripMenuItem1,
            this.openLogsDirToolStripMenuItem1,
            this.toolStripSeparator5,
            this.optionsToolStripMenuItem1,
            this.toolStripSeparator7,
            this.exitToolStripMenuItem1});
            this.fileToolStripMenuItem1.ForeColor = System.Drawing.Color.White;
            this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
            this.fileToolStripMenuItem1.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem1.Text = "File";
            this.fileToolStripMenuItem1.DropDownClosed += new System.EventHandler(this.fileToolStripMenuItem1_DropDownClosed);
            this.fileToolStripMenuItem1.DropDownOpened += new System.EventHandler(this.fileToolStripMenuItem1_DropDownOpened);
            // 
            // importPresentationToolStripMenuItem1
            // 
            this.importPresentationToolStripMenuItem1.Name = "importPresentationToolStripMenuItem1";
            this.importPresentationToolStripMenuItem1.Size = new System.Drawing.Size(205, 22);
            this.importPresentationToolStripMenuItem1.Text = "Import Presentation...";
            this.importPresentationToolStripMenuItem1.ToolTipText = "Import saved canvases and layers from file.";
            this.importPresentationToolStripMenuItem1.Click += new System.EventHandler(this.importPresentationToolStripMenuItem_Click);
            // 
            // exportPresentationToolStripMenuItem1
            // 
            this.exportPresentationToolStripMenuItem1.Name = "exportPresentationToolStripMenuItem1";
            this.exportPresentationToolStripMenuItem1.Size = new System.Drawing.Size(205, 22);
            this.exportPresentationToolStripMenuItem1.Text = "Export Presentation...";
            this.exportPresentationToolStripMenuItem1.ToolTipText = "Export all canvases and layers to file.";
            this.exportPresentationToolStripMenuItem1.Click += new System.EventHandler(this.exportPresentationToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(202, 6);
            // 
            // createMiniDumpToolStripMenuItem
            // 
            this.createMiniDumpToolStripMenuItem.Name = "createMiniDumpToolStripMenuItem";
            this.createMiniDumpToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.createMiniDumpToolStripMenuItem.Text = "Create Debug Log";
            this.createMiniDumpToolStripMenuItem.ToolTipText = "Create debug log to clipboard.";
            this.createMiniDumpToolStripMenuItem.Click += new System.EventHandler(this.createMiniDumpToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(202, 6);
            // 
            // openLocalRecsToolStripMenuItem1
            // 
            this.openLocalRecsToolStripMenuItem1.Name = "openLocalRecsToolStripMenuItem1";
            this.openLocalRecsToolStripMenuItem1.Size = new System.Drawing.Size(205, 22);
            this.openLocalRecsToolStripMenuItem1.Text = "Open Local Recordings...";
            this.openLocalRecsToolStripMenuItem1.ToolTipText = "Open the folder where locally recorded videos are saved.";
            this.openLocalRecsToolStripMenuItem1.Click += new System.EventHandler(this.openLocalRecsToolStripMenuItem1_Click);
            // 
            // openLogsDirToolStripMenuItem1
            // 
            this.openLogsDirToolStripMenuItem1.Name = "openLogsDirToolStripMenuItem1";
            this.openLogsDirToolStripMenuItem1.Size = new System.Drawing.Size(205, 22);
            this.openLogsDirToolStripMenuItem1.Text = "Open Logs Directory...";
            this.openLogsDirToolStripMenuItem1.ToolTipText = "Open the folder containing all past log files.";
            this.openLogsDirToolStripMenuItem1.Click += new System.EventHandler(this.openLogsDirToolStripMenuItem1_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(202, 6);
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Size = new System.Drawing.Size(205, 22);
            this.exitToolStripMenuItem1.Text = "Exit";
            this.exitToolStripMenuItem1.ToolTipText = "Leave the building.";
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewportToolStripMenuItem1
            // 
            this.viewportToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enablePreviewToolStripMenuItem,
            this.snapToEdgesToolStripMenuItem});
            this.viewportToolStripMenuItem1.ForeColor = System.Drawing.Color.White;
            this.viewportToolStripMenuItem1.Name = "viewportToolStripMenuItem1";
            this.viewportToolStripMenuItem1.Size = new System.Drawing.Size(66, 20);
            this.viewportToolStripMenuItem1.Text = "Viewport";
            this.viewportToolStripMenuItem1.DropDownClosed += new System.EventHandler(this.viewportToolStripMenuItem1_DropDownClosed);
            this.viewportToolStripMenuItem1.DropDownOpened += new System.EventHandler(this.viewportToolStripMenuItem1_DropDownOpened);
            // 
            // enablePreviewToolStripMenuItem
            // 
            this.enablePreviewToolStripMenuItem.Checked = true;
            this.enablePreviewToolStripMenuItem.CheckOnClick = true;
            this.enablePreviewToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enablePreviewToolStripMenuItem.Name = "enablePreviewToolStripMenuItem";
            this.enablePreviewToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.enablePreviewToolStripMenuItem.Text = "Enable Preview";
            this.enablePreviewToolStripMenuItem.ToolTipText = "Disable canvas overview.";
            this.enablePreviewToolStripMenuItem.Click += new System.EventHandler(this.enablePreviewToolStripMenuItem_Click);
            // 
            // snapToEdgesToolStripMenuItem
            // 
            this.snapToEdgesToolStripMenuItem.Checked = true;
            this.snapToEdgesToolStripMenuItem.CheckOnClick = true;
            this.snapToEdgesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.snapToEdgesToolStripMenuItem.Name = "snapToEdgesToolStripMenuItem";
            this.snapToEdgesToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.snapToEdgesToolStripMenuItem.Text = "Snap to Edges";
            this.snapToEdgesToolStripMenuItem.ToolTipText = "Snap layers to viewport edges.";
            this.snapToEdgesToolStripMenuItem.Click += new System.EventHandler(this.snapToEdgesToolStripMenuItem_Click);
            // 
            // LiveIndicator
            // 
            this.LiveIndicator.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.LiveIndicator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.LiveIndicator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.LiveIndicator.ForeColor = System.Drawing.Color.White;
            this.LiveIndicator.Image = global::SolnoVo.Properties.Resources.LlamaLive;
            this.LiveIndicator.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.LiveIndicator.Name = "LiveIndicator";
            this.LiveIndicator.Size = new System.Drawing.Size(68, 20);
            this.LiveIndicator.Visible = false;
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gettingStartedToolStripMenuItem,
            this.supportChatToolStripMenuItem,
            this.reportBugToolStripMenuItem1,
            this.toolStripSeparator6,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.DropDownClosed += new System.EventHandler(this.helpToolStripMenuItem_DropDownClosed);
            this.helpToolStripMenuItem.DropDownOpened += new System.EventHandler(this.helpToolStripMenuItem_DropDownOpened);
            // 
            // gettingStartedToolStripMenuItem
            // 
            this.gettingStartedToolStripMenuItem.Name = "gettingStartedToolStripMenuItem";
            this.gettingStartedToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.gettingStartedToolStripMenuItem.Text = "Getting Started...";
            this.gettingStartedToolStripMenuItem.ToolTipText = "Open getting started guide in new window.";
            this.gettingStartedToolStripMenuItem.Click += new System.EventHandler(this.gettingStartedToolStripMenuItem_Click);
            // 
            // supportChatToolStripMenuItem
            // 
            this.supportChatToolStripMenuItem.Name = "supportChatToolStripMenuItem";
            this.supportChatToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.supportChatToolStripMenuItem.Text = "Live Support...";
            this.supportChatToolStripMenuItem.ToolTipText = "Open PeltaRix live support in new window.";
            this.supportChatToolStripMenuItem.Click += new System.EventHandler(this.supportChatToolStripMenuItem_Click);
            // 
            // reportBugToolStripMenuItem1
            // 
            this.reportBugToolStripMenuItem1.Name = "reportBugToolStripMenuItem1";
            this.reportBugToolStripMenuItem1.Size = new System.Drawing.Size(162, 22);
            this.reportBugToolStripMenuItem1.Text = "Report Bugs...";
            this.reportBugToolStripMenuItem1.ToolTipText = "Open PeltaRix issue tracker in new window.";
            this.reportBugToolStripMenuItem1.Click += new System.EventHandler(this.reportBugToolStripMenuItem1_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(159, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.aboutToolStripMenuItem.Text = "About PeltaRix";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // ViewerCount
            // 
            this.ViewerCount.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ViewerCount.ForeColor = System.Drawing.Color.White;
            this.ViewerCount.Name = "ViewerCount";
            this.ViewerCount.Size = new System.Drawing.Size(71, 20);
            this.ViewerCount.Text = "Viewers: 0";
            this.ViewerCount.Visible = false;
            // 
            // TrayIcon
            // 
            this.TrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("TrayIcon.Icon")));
            this.TrayIcon.Text = "PeltaRix";
            this.TrayIcon.BalloonTipClosed += new System.EventHandler(this.TrayIcon_BalloonTipClosed);
            this.TrayIcon.BalloonTipShown += new System.EventHandler(this.TrayIcon_BalloonTipShown);
            this.TrayIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TrayIcon_MouseClick);
            this.TrayIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TrayIcon_MouseMove);
            // 
            // AutoReconnectTimer
            // 
            this.AutoReconnectTimer.Interval = 10000;
            this.AutoReconnectTimer.SynchronizingObject = this;
            this.AutoReconnectTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.AutoReconnectTimer_Elapsed);
            // 
            // midBackPanel
            // 
            this.midBackPanel.Controls.Add(this.midPanel);
            this.midBackPanel.Controls.Add(this.PaddingBottomPanel);
            this.midBackPanel.Controls.Add(this.PaddingTopPanel);
            this.midBackPanel.Controls.Add(this.PaddingLeftPanel);
            this.midBackPanel.Controls.Add(this.MidLayerPanel);
            this.midBackPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.midBackPanel.Location = new System.Drawing.Point(0, 24);
            this.midBackPanel.Name = "midBackPanel";
            this.midBackPanel.Size = new System.Drawing.Size(989, 496);
            this.midBackPanel.TabIndex = 8;
            // 
            // midPanel
            // 
            this.midPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.midPanel.Controls.Add(this.previewPanel);
            this.midPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.midPanel.Location = new System.Drawing.Point(14, 14);
            this.midPanel.Name = "midPanel";
            this.midPanel.Size = new System.Drawing.Size(527, 468);
            this.midPanel.TabIndex = 7;
            this.midPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.midPanel_MouseClick);
            // 
            // previewPanel
            // 
            this.previewPanel.BackColor = System.Drawing.Color.DimGray;
            this.previewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.previewPanel.Location = new System.Drawing.Point(20, 19);
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Size = new System.Drawing.Size(360, 180);
            this.previewPanel.TabIndex = 5;
            this.previewPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.previewPanel_MouseDoubleClick);
            this.previewPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.previewPanel_MouseDown);
            this.previewPanel.MouseLeave += new System.EventHandler(this.previewPanel_MouseLeave);
            this.previewPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.previewPanel_MouseMove);
            this.previewPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.previewPanel_MouseUp);
            // 
            // PaddingBottomPanel
            // 
            this.PaddingBottomPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.PaddingBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PaddingBottomPanel.Location = new System.Drawing.Point(14, 482);
            this.PaddingBottomPanel.Name = "PaddingBottomPanel";
            this.PaddingBottomPanel.Size = new System.Drawing.Size(527, 14);
            this.PaddingBottomPanel.TabIndex = 11;
            // 
            // PaddingTopPanel
            // 
            this.PaddingTopPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.PaddingTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PaddingTopPanel.Location = new System.Drawing.Point(14, 0);
            this.PaddingTopPanel.Name = "PaddingTopPanel";
            this.PaddingTopPanel.Size = new System.Drawing.Size(527, 14);
            this.PaddingTopPanel.TabIndex = 10;
            // 
            // PaddingLeftPanel
            // 
            this.PaddingLeftPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.PaddingLeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.PaddingLeftPanel.Location = new System.Drawing.Point(0, 0);
            this.PaddingLeftPanel.Name = "PaddingLeftPanel";
            this.PaddingLeftPanel.Size = new System.Drawing.Size(14, 496);
            this.PaddingLeftPanel.TabIndex = 9;
            // 
            // MidLayerPanel
            // 
            this.MidLayerPanel.BackColor = System.Drawing.Color.DimGray;
            this.MidLayerPanel.Controls.Add(this.panel7);
            this.MidLayerPanel.Controls.Add(this.panel5);
            this.MidLayerPanel.Controls.Add(this.PaddingRightPanel);
            this.MidLayerPanel.Controls.Add(this.panel8);
            this.MidLayerPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.MidLayerPanel.Location = new System.Drawing.Point(541, 0);
            this.MidLayerPanel.Name = "MidLayerPanel";
            this.MidLayerPanel.Size = new System.Drawing.Size(448, 496);
            this.MidLayerPanel.TabIndex = 8;
            // 
            // panel7
            // 
            this.panel7.AutoSize = true;
            this.panel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(11, 0);
            this.panel7.MinimumSize = new System.Drawing.Size(0, 25);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(434, 25);
            this.panel7.TabIndex = 1;
            // 
            // panel5
            // 
            this.panel5.AutoSize = true;
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(11, 471);
            this.panel5.MinimumSize = new System.Drawing.Size(0, 25);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(434, 25);
            this.panel5.TabIndex = 0;
            // 
            // PaddingRightPanel
            // 
            this.PaddingRightPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.PaddingRightPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.PaddingRightPanel.Location = new System.Drawing.Point(0, 0);
            this.PaddingRightPanel.Name = "PaddingRightPanel";
            this.PaddingRightPanel.Size = new System.Drawing.Size(11, 496);
            this.PaddingRightPanel.TabIndex = 3;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.panel8.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel8.Location = new System.Drawing.Point(445, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(3, 496);
            this.panel8.TabIndex = 2;
            // 
            // LayerPanel
            // 
            this.LayerPanel.BorderColor = System.Drawing.Color.Transparent;
            this.LayerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LayerPanel.Controls.Add(this.LayerListBox);
            this.LayerPanel.Controls.Add(this.LayerButtonPanel);
            this.LayerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayerPanel.Location = new System.Drawing.Point(181, 1);
            this.LayerPanel.Name = "LayerPanel";
            this.LayerPanel.Size = new System.Drawing.Size(360, 193);
            this.LayerPanel.TabIndex = 1;
            // 
            // LayerListBox
            // 
            this.LayerListBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.LayerListBox.BackDropAlpha = 25;
            this.LayerListBox.BackDropFontSize = 20;
            this.LayerListBox.BackDropShow = true;
            this.LayerListBox.BackDropText = "LAYER";
            this.LayerListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LayerListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayerListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.LayerListBox.ForeColor = System.Drawing.Color.White;
            this.LayerListBox.FormattingEnabled = true;
            this.LayerListBox.IntegralHeight = false;
            this.LayerListBox.ItemHeight = 20;
            this.LayerListBox.Location = new System.Drawing.Point(0, 0);
            this.LayerListBox.Name = "LayerListBox";
            this.LayerListBox.NumberItems = false;
            this.LayerListBox.Size = new System.Drawing.Size(358, 164);
            this.LayerListBox.TabIndex = 14;
            this.LayerListBox.TextPaddingLeft = 0;
            this.LayerListBox.ItemEdited += new System.EventHandler(this.LayerListBox_ItemEdited);
            this.LayerListBox.Click += new System.EventHandler(this.LayerListBox_Click);
            this.LayerListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.LayerListBox_DrawItem);
            this.LayerListBox.SelectedIndexChanged += new System.EventHandler(this.LayerListBox_SelectedIndexChanged);
            this.LayerListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LayerListBox_KeyDown);
            this.LayerListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LayerListBox_MouseUp);
            // 
            // LayerButtonPanel
            // 
            this.LayerButtonPanel.BackColor = System.Drawing.Color.DimGray;
            this.LayerButtonPanel.Controls.Add(this.fillerLabel1);
            this.LayerButtonPanel.Controls.Add(this.LayerLockButton);
            this.LayerButtonPanel.Controls.Add(this.LayerHideButton);
            this.LayerButtonPanel.Controls.Add(this.OtherLayerButton);
            this.LayerButtonPanel.Controls.Add(this.EditLayerButton);
            this.LayerButtonPanel.Controls.Add(this.DelLayerButton);
            this.LayerButtonPanel.Controls.Add(this.NewLayerButton);
            this.LayerButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.LayerButtonPanel.Location = new System.Drawing.Point(0, 164);
            this.LayerButtonPanel.Name = "LayerButtonPanel";
            this.LayerButtonPanel.Size = new System.Drawing.Size(358, 27);
            this.LayerButtonPanel.TabIndex = 13;
            // 
            // fillerLabel1
            // 
            this.fillerLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.fillerLabel1.Location = new System.Drawing.Point(360, 2);
            this.fillerLabel1.Name = "fillerLabel1";
            this.fillerLabel1.Size = new System.Drawing.Size(89, 24);
            this.fillerLabel1.TabIndex = 17;
            // 
            // LayerLockButton
            // 
            this.LayerLockButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.LayerLockButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.LayerLockButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LayerLockButton.FlatAppearance.BorderSize = 0;
            this.LayerLockButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(170)))), ((int)(((byte)(210)))));
            this.LayerLockButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.LayerLockButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.LayerLockButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LayerLockButton.ForeColor = System.Drawing.Color.White;
            this.LayerLockButton.Location = new System.Drawing.Point(240, 2);
            this.LayerLockButton.Name = "LayerLockButton";
            this.LayerLockButton.Size = new System.Drawing.Size(58, 24);
            this.LayerLockButton.TabIndex = 16;
            this.LayerLockButton.Text = "Lock";
            this.LayerLockButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LayerLockButton.UseVisualStyleBackColor = false;
            this.LayerLockButton.CheckedChanged += new System.EventHandler(this.LayerLockButton_CheckedChanged);
            // 
            // LayerHideButton
            // 
            this.LayerHideButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.LayerHideButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.LayerHideButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LayerHideButton.FlatAppearance.BorderSize = 0;
            this.LayerHideButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(170)))), ((int)(((byte)(210)))));
            this.LayerHideButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.LayerHideButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.LayerHideButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LayerHideButton.ForeColor = System.Drawing.Color.White;
            this.LayerHideButton.Location = new System.Drawing.Point(180, 2);
            this.LayerHideButton.Name = "LayerHideButton";
            this.LayerHideButton.Size = new System.Drawing.Size(58, 24);
            this.LayerHideButton.TabIndex = 15;
            this.LayerHideButton.Text = "Hide";
            this.LayerHideButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LayerHideButton.UseVisualStyleBackColor = false;
            this.LayerHideButton.CheckedChanged += new System.EventHandler(this.LayerHideButton_CheckedChanged);
            // 
            // OtherLayerButton
            // 
            this.OtherLayerButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.OtherLayerButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.OtherLayerButton.FlatAppearance.BorderSize = 0;
            this.OtherLayerButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.OtherLayerButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.OtherLayerButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.OtherLayerButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OtherLayerButton.ForeColor = System.Drawing.Color.White;
            this.OtherLayerButton.Location = new System.Drawing.Point(300, 2);
            this.OtherLayerButton.Name = "OtherLayerButton";
            this.OtherLayerButton.Size = new System.Drawing.Size(58, 24);
            this.OtherLayerButton.TabIndex = 6;
            this.OtherLayerButton.Text = ". . .";
            this.OtherLayerButton.UseVisualStyleBackColor = false;
            // 
            // EditLayerButton
            // 
            this.EditLayerButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.EditLayerButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.EditLayerButton.FlatAppearance.BorderSize = 0;
            this.EditLayerButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.EditLayerButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.EditLayerButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.EditLayerButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.EditLayerButton.ForeColor = System.Drawing.Color.White;
            this.EditLayerButton.Location = new System.Drawing.Point(60, 2);
            this.EditLayerButton.Name = "EditLayerButton";
            this.EditLayerButton.Size = new System.Drawing.Size(58, 24);
            this.EditLayerButton.TabIndex = 5;
            this.EditLayerButton.Text = "Edit";
            this.EditLayerButton.UseVisualStyleBackColor = false;
            this.EditLayerButton.Click += new System.EventHandler(this.EditLayerButton_Click);
            // 
            // DelLayerButton
            // 
            this.DelLayerButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.DelLayerButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.DelLayerButton.FlatAppearance.BorderSize = 0;
            this.DelLayerButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.DelLayerButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.DelLayerButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.DelLayerButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DelLayerButton.ForeColor = System.Drawing.Color.White;
            this.DelLayerButton.Location = new System.Drawing.Point(120, 2);
            this.DelLayerButton.Name = "DelLayerButton";
            this.DelLayerButton.Size = new System.Drawing.Size(58, 24);
            this.DelLayerButton.TabIndex = 4;
            this.DelLayerButton.Text = "Delete";
            this.DelLayerButton.UseVisualStyleBackColor = false;
            this.DelLayerButton.Click += new System.EventHandler(this.DelLayerButton_Click);
            // 
            // NewLayerButton
            // 
            this.NewLayerButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.NewLayerButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.NewLayerButton.FlatAppearance.BorderSize = 0;
            this.NewLayerButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.NewLayerButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.NewLayerButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.NewLayerButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NewLayerButton.ForeColor = System.Drawing.Color.White;
            this.NewLayerButton.Location = new System.Drawing.Point(0, 2);
            this.NewLayerButton.Name = "NewLayerButton";
            this.NewLayerButton.Size = new System.Drawing.Size(58, 24);
            this.NewLayerButton.TabIndex = 3;
            this.NewLayerButton.Text = "New";
            this.NewLayerButton.UseVisualStyleBackColor = false;
            this.NewLayerButton.Click += new System.EventHandler(this.NewLayerButton_Click);
            // 
            // StatsPanel
            // 
            this.StatsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.StatsPanel.BorderColor = System.Drawing.Color.Transparent;
            this.StatsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StatsPanel.Controls.Add(this.statsTopPanel);
            this.StatsPanel.Controls.Add(this.statsBotPanel);
            this.StatsPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.StatsPanel.Location = new System.Drawing.Point(541, 1);
            this.StatsPanel.Name = "StatsPanel";
            this.StatsPanel.Size = new System.Drawing.Size(208, 193);
            this.StatsPanel.TabIndex = 5;
            // 
            // statsTopPanel
            // 
            this.statsTopPanel.BorderColor = System.Drawing.Color.Transparent;
            this.statsTopPanel.Controls.Add(this.sessionTextBox);
            this.statsTopPanel.Controls.Add(this.LayerInfoPanel);
            this.statsTopPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statsTopPanel.Location = new System.Drawing.Point(0, 0);
            this.statsTopPanel.Name = "statsTopPanel";
            this.statsTopPanel.Size = new System.Drawing.Size(206, 164);
            this.statsTopPanel.TabIndex = 14;
            // 
            // sessionTextBox
            // 
            this.sessionTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.sessionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sessionTextBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.sessionTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sessionTextBox.ForeColor = System.Drawing.Color.White;
            this.sessionTextBox.Location = new System.Drawing.Point(0, 0);
            this.sessionTextBox.Name = "sessionTextBox";
            this.sessionTextBox.ReadOnly = true;
            this.sessionTextBox.Size = new System.Drawing.Size(206, 164);
            this.sessionTextBox.TabIndex = 6;
            this.sessionTextBox.Text = "\n      Click \"Start\" to start streaming!";
            this.sessionTextBox.TextChanged += new System.EventHandler(this.sessionTextBox_TextChanged);
            // 
            // LayerInfoPanel
            // 
            this.LayerInfoPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.LayerInfoPanel.BorderColor = System.Drawing.Color.Transparent;
            this.LayerInfoPanel.Controls.Add(this.LayerInfoPanelLabel);
            this.LayerInfoPanel.Controls.Add(this.AlphaSliderValueLabel);
            this.LayerInfoPanel.Controls.Add(this.AlphaSlider);
            this.LayerInfoPanel.Controls.Add(this.label9);
            this.LayerInfoPanel.Controls.Add(this.label8);
            this.LayerInfoPanel.Controls.Add(this.label5);
            this.LayerInfoPanel.Controls.Add(this.label4);
            this.LayerInfoPanel.Controls.Add(this.label3);
            this.LayerInfoPanel.Controls.Add(this.HBox);
            this.LayerInfoPanel.Controls.Add(this.WBox);
            this.LayerInfoPanel.Controls.Add(this.YBox);
            this.LayerInfoPanel.Controls.Add(this.XBox);
            this.LayerInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayerInfoPanel.Enabled = false;
            this.LayerInfoPanel.Location = new System.Drawing.Point(0, 0);
            this.LayerInfoPanel.Name = "LayerInfoPanel";
            this.LayerInfoPanel.Size = new System.Drawing.Size(206, 164);
            this.LayerInfoPanel.TabIndex = 4;
            // 
            // LayerInfoPanelLabel
            // 
            this.LayerInfoPanelLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.LayerInfoPanelLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.LayerInfoPanelLabel.ForeColor = System.Drawing.Color.White;
            this.LayerInfoPanelLabel.Location = new System.Drawing.Point(0, 0);
            this.LayerInfoPanelLabel.Name = "LayerInfoPanelLabel";
            this.LayerInfoPanelLabel.Size = new System.Drawing.Size(206, 20);
            this.LayerInfoPanelLabel.TabIndex = 11;
            this.LayerInfoPanelLabel.Text = "Layer";
            this.LayerInfoPanelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AlphaSliderValueLabel
            // 
            this.AlphaSliderValueLabel.AutoSize = true;
            this.AlphaSliderValueLabel.ForeColor = System.Drawing.Color.White;
            this.AlphaSliderValueLabel.Location = new System.Drawing.Point(150, 143);
            this.AlphaSliderValueLabel.Name = "AlphaSliderValueLabel";
            this.AlphaSliderValueLabel.Size = new System.Drawing.Size(35, 15);
            this.AlphaSliderValueLabel.TabIndex = 10;
            this.AlphaSliderValueLabel.Text = "100%";
            // 
            // AlphaSlider
            // 
            this.AlphaSlider.AutoSize = false;
            this.AlphaSlider.LargeChange = 20;
            this.AlphaSlider.Location = new System.Drawing.Point(64, 138);
            this.AlphaSlider.Maximum = 100;
            this.AlphaSlider.Name = "AlphaSlider";
            this.AlphaSlider.Size = new System.Drawing.Size(80, 24);
            this.AlphaSlider.TabIndex = 9;
            this.AlphaSlider.TickFrequency = 10;
            this.AlphaSlider.TickStyle = System.Windows.Forms.TickStyle.None;
            this.AlphaSlider.Value = 100;
            this.AlphaSlider.ValueChanged += new System.EventHandler(this.LayerInfoPanelChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(17, 143);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 15);
            this.label9.TabIndex = 8;
            this.label9.Text = "Alpha:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(41, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 15);
            this.label8.TabIndex = 7;
            this.label8.Text = "X:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(41, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 15);
            this.label5.TabIndex = 6;
            this.label5.Text = "Y:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(12, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 15);
            this.label4.TabIndex = 5;
            this.label4.Text = "Height:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(17, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "Width:";
            // 
            // HBox
            // 
            this.HBox.BackColor = System.Drawing.Color.DimGray;
            this.HBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HBox.ForeColor = System.Drawing.Color.White;
            this.HBox.Location = new System.Drawing.Point(74, 108);
            this.HBox.Maximum = new decimal(new int[] {
            1920,
            0,
            0,
            0});
            this.HBox.Name = "HBox";
            this.HBox.Size = new System.Drawing.Size(59, 23);
            this.HBox.TabIndex = 3;
            this.HBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.HBox.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.HBox.Value = new decimal(new int[] {
            1920,
            0,
            0,
            0});
            this.HBox.ValueChanged += new System.EventHandler(this.LayerInfoPanelChanged);
            // 
            // WBox
            // 
            this.WBox.BackColor = System.Drawing.Color.DimGray;
            this.WBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.WBox.ForeColor = System.Drawing.Color.White;
            this.WBox.Location = new System.Drawing.Point(74, 80);
            this.WBox.Maximum = new decimal(new int[] {
            1920,
            0,
            0,
            0});
            this.WBox.Name = "WBox";
            this.WBox.Size = new System.Drawing.Size(59, 23);
            this.WBox.TabIndex = 2;
            this.WBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.WBox.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.WBox.Value = new decimal(new int[] {
            1920,
            0,
            0,
            0});
            this.WBox.ValueChanged += new System.EventHandler(this.LayerInfoPanelChanged);
            // 
            // YBox
            // 
            this.YBox.BackColor = System.Drawing.Color.DimGray;
            this.YBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.YBox.ForeColor = System.Drawing.Color.White;
            this.YBox.Location = new System.Drawing.Point(74, 52);
            this.YBox.Maximum = new decimal(new int[] {
            1920,
            0,
            0,
            0});
            this.YBox.Name = "YBox";
            this.YBox.Size = new System.Drawing.Size(59, 23);
            this.YBox.TabIndex = 1;
            this.YBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.YBox.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.YBox.Value = new decimal(new int[] {
            1920,
            0,
            0,
            0});
            this.YBox.ValueChanged += new System.EventHandler(this.LayerInfoPanelChanged);
            // 
            // XBox
            // 
            this.XBox.BackColor = System.Drawing.Color.DimGray;
            this.XBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.XBox.ForeColor = System.Drawing.Color.White;
            this.XBox.Location = new System.Drawing.Point(74, 24);
            this.XBox.Maximum = new decimal(new int[] {
            1920,
            0,
            0,
            0});
            this.XBox.Name = "XBox";
            this.XBox.Size = new System.Drawing.Size(59, 23);
            this.XBox.TabIndex = 0;
            this.XBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.XBox.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.XBox.Value = new decimal(new int[] {
            1920,
            0,
            0,
            0});
            this.XBox.ValueChanged += new System.EventHandler(this.LayerInfoPanelChanged);
            // 
            // statsBotPanel
            // 
            this.statsBotPanel.BackColor = System.Drawing.Color.DimGray;
            this.statsBotPanel.Controls.Add(this.label2);
            this.statsBotPanel.Controls.Add(this.StreamStatsRadioButton);
            this.statsBotPanel.Controls.Add(this.LayerRadioButton);
            this.statsBotPanel.Controls.Add(this.OtherStatsButton);
            this.statsBotPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statsBotPanel.Location = new System.Drawing.Point(0, 164);
            this.statsBotPanel.Name = "statsBotPanel";
            this.statsBotPanel.Size = new System.Drawing.Size(206, 27);
            this.statsBotPanel.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.label2.Location = new System.Drawing.Point(180, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 24);
            this.label2.TabIndex = 20;
            // 
            // StreamStatsRadioButton
            // 
            this.StreamStatsRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.StreamStatsRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.StreamStatsRadioButton.FlatAppearance.BorderSize = 0;
            this.StreamStatsRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(170)))), ((int)(((byte)(210)))));
            this.StreamStatsRadioButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.StreamStatsRadioButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.StreamStatsRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StreamStatsRadioButton.ForeColor = System.Drawing.Color.White;
            this.StreamStatsRadioButton.Location = new System.Drawing.Point(60, 2);
            this.StreamStatsRadioButton.Name = "StreamStatsRadioButton";
            this.StreamStatsRadioButton.Size = new System.Drawing.Size(58, 24);
            this.StreamStatsRadioButton.TabIndex = 14;
            this.StreamStatsRadioButton.TabStop = true;
            this.StreamStatsRadioButton.Text = "Stream";
            this.StreamStatsRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.StreamStatsRadioButton.UseVisualStyleBackColor = false;
            this.StreamStatsRadioButton.CheckedChanged += new System.EventHandler(this.StreamStatsRadioButton_CheckedChanged);
            // 
            // LayerRadioButton
            // 
            this.LayerRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.LayerRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.LayerRadioButton.FlatAppearance.BorderSize = 0;
            this.LayerRadioButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(170)))), ((int)(((byte)(210)))));
            this.LayerRadioButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.LayerRadioButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.LayerRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LayerRadioButton.ForeColor = System.Drawing.Color.White;
            this.LayerRadioButton.Location = new System.Drawing.Point(0, 2);
            this.LayerRadioButton.Name = "LayerRadioButton";
            this.LayerRadioButton.Size = new System.Drawing.Size(58, 24);
            this.LayerRadioButton.TabIndex = 13;
            this.LayerRadioButton.TabStop = true;
            this.LayerRadioButton.Text = "Layer";
            this.LayerRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LayerRadioButton.UseVisualStyleBackColor = false;
            this.LayerRadioButton.CheckedChanged += new System.EventHandler(this.LayerRadioButton_CheckedChanged);
            // 
            // OtherStatsButton
            // 
            this.OtherStatsButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.OtherStatsButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.OtherStatsButton.FlatAppearance.BorderSize = 0;
            this.OtherStatsButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.OtherStatsButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.OtherStatsButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.OtherStatsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OtherStatsButton.ForeColor = System.Drawing.Color.White;
            this.OtherStatsButton.Location = new System.Drawing.Point(120, 2);
            this.OtherStatsButton.Name = "OtherStatsButton";
            this.OtherStatsButton.Size = new System.Drawing.Size(58, 24);
            this.OtherStatsButton.TabIndex = 12;
            this.OtherStatsButton.Text = "Log";
            this.OtherStatsButton.UseVisualStyleBackColor = false;
            this.OtherStatsButton.Click += new System.EventHandler(this.OtherStatsButton_Click);
            // 
            // VolumePanel
            // 
            this.VolumePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.VolumePanel.BorderColor = System.Drawing.Color.Transparent;
            this.VolumePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.VolumePanel.Controls.Add(this.label7);
            this.VolumePanel.Controls.Add(this.label6);
            this.VolumePanel.Controls.Add(this.MicVolumeSlider);
            this.VolumePanel.Controls.Add(this.panel1);
            this.VolumePanel.Controls.Add(this.MicVolumeLabel);
            this.VolumePanel.Controls.Add(this.MainVolumeSlider);
            this.VolumePanel.Controls.Add(this.MainVolumeLabel);
            this.VolumePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.VolumePanel.Location = new System.Drawing.Point(749, 1);
            this.VolumePanel.Name = "VolumePanel";
            this.VolumePanel.Size = new System.Drawing.Size(120, 193);
            this.VolumePanel.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(75, 142);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 15);
            this.label7.TabIndex = 9;
            this.label7.Text = "MIC";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(14, 142);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 15);
            this.label6.TabIndex = 8;
            this.label6.Text = "OUT";
            // 
            // MicVolumeSlider
            // 
            this.MicVolumeSlider.LargeChange = 10;
            this.MicVolumeSlider.Location = new System.Drawing.Point(67, 24);
            this.MicVolumeSlider.Minimum = -10;
            this.MicVolumeSlider.Name = "MicVolumeSlider";
            this.MicVolumeSlider.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.MicVolumeSlider.Size = new System.Drawing.Size(45, 114);
            this.MicVolumeSlider.SmallChange = 10;
            this.MicVolumeSlider.TabIndex = 7;
            this.MicVolumeSlider.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.MicVolumeSlider.ValueChanged += new System.EventHandler(this.MicVolumeSlider_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DimGray;
            this.panel1.Controls.Add(this.muteMicButton);
            this.panel1.Controls.Add(this.muteOutButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 164);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(118, 27);
            this.panel1.TabIndex = 6;
            // 
            // muteMicButton
            // 
            this.muteMicButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.muteMicButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.muteMicButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.muteMicButton.FlatAppearance.BorderSize = 0;
            this.muteMicButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(170)))), ((int)(((byte)(210)))));
            this.muteMicButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.muteMicButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.muteMicButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.muteMicButton.ForeColor = System.Drawing.Color.White;
            this.muteMicButton.Location = new System.Drawing.Point(60, 2);
            this.muteMicButton.Name = "muteMicButton";
            this.muteMicButton.Size = new System.Drawing.Size(58, 24);
            this.muteMicButton.TabIndex = 17;
            this.muteMicButton.Text = "Mute";
            this.muteMicButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.muteMicButton.UseVisualStyleBackColor = false;
            this.muteMicButton.CheckedChanged += new System.EventHandler(this.muteMicButton_CheckedChanged);
            // 
            // muteOutButton
            // 
            this.muteOutButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.muteOutButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.muteOutButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.muteOutButton.FlatAppearance.BorderSize = 0;
            this.muteOutButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(170)))), ((int)(((byte)(210)))));
            this.muteOutButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.muteOutButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.muteOutButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.muteOutButton.ForeColor = System.Drawing.Color.White;
            this.muteOutButton.Location = new System.Drawing.Point(0, 2);
            this.muteOutButton.Name = "muteOutButton";
            this.muteOutButton.Size = new System.Drawing.Size(58, 24);
            this.muteOutButton.TabIndex = 16;
            this.muteOutButton.Text = "Mute";
            this.muteOutButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.muteOutButton.UseVisualStyleBackColor = false;
            this.muteOutButton.CheckedChanged += new System.EventHandler(this.muteOutButton_CheckedChanged);
            // 
            // MicVolumeLabel
            // 
            this.MicVolumeLabel.AutoSize = true;
            this.MicVolumeLabel.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.MicVolumeLabel.Location = new System.Drawing.Point(72, 5);
            this.MicVolumeLabel.Name = "MicVolumeLabel";
            this.MicVolumeLabel.Size = new System.Drawing.Size(35, 15);
            this.MicVolumeLabel.TabIndex = 0;
            this.MicVolumeLabel.Text = "100%";
            // 
            // MainVolumeSlider
            // 
            this.MainVolumeSlider.LargeChange = 10;
            this.MainVolumeSlider.Location = new System.Drawing.Point(7, 24);
            this.MainVolumeSlider.Minimum = -10;
            this.MainVolumeSlider.Name = "MainVolumeSlider";
            this.MainVolumeSlider.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.MainVolumeSlider.Size = new System.Drawing.Size(45, 114);
            this.MainVolumeSlider.SmallChange = 10;
            this.MainVolumeSlider.TabIndex = 1;
            this.MainVolumeSlider.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.MainVolumeSlider.ValueChanged += new System.EventHandler(this.MainVolumeSlider_ValueChanged);
            // 
            // MainVolumeLabel
            // 
            this.MainVolumeLabel.AutoSize = true;
            this.MainVolumeLabel.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.MainVolumeLabel.Location = new System.Drawing.Point(12, 5);
            this.MainVolumeLabel.Name = "MainVolumeLabel";
            this.MainVolumeLabel.Size = new System.Drawing.Size(35, 15);
            this.MainVolumeLabel.TabIndex = 2;
            this.MainVolumeLabel.Text = "100%";
            // 
            // QuickPanel
            // 
            this.QuickPanel.BackColor = System.Drawing.Color.DimGray;
            this.QuickPanel.BorderColor = System.Drawing.Color.Transparent;
            this.QuickPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.QuickPanel.Controls.Add(this.StartPanel);
            this.QuickPanel.Controls.Add(this.QuickTopPanel);
            this.QuickPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.QuickPanel.Location = new System.Drawing.Point(869, 1);
            this.QuickPanel.Name = "QuickPanel";
            this.QuickPanel.Size = new System.Drawing.Size(119, 193);
            this.QuickPanel.TabIndex = 2;
            // 
            // StartPanel
            // 
            this.StartPanel.BackColor = System.Drawing.Color.DimGray;
            this.StartPanel.Controls.Add(this.StartButton);
            this.StartPanel.Controls.Add(this.OptionsButton);
            this.StartPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.StartPanel.Location = new System.Drawing.Point(0, 164);
            this.StartPanel.Name = "StartPanel";
            this.StartPanel.Size = new System.Drawing.Size(117, 27);
            this.StartPanel.TabIndex = 22;
            // 
            // StartButton
            // 
            this.StartButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.StartButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.StartButton.FlatAppearance.BorderSize = 0;
            this.StartButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.StartButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.StartButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.StartButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StartButton.ForeColor = System.Drawing.Color.White;
            this.StartButton.Location = new System.Drawing.Point(0, 2);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(58, 24);
            this.StartButton.TabIndex = 7;
            this.StartButton.Text = "Start";
            this.StartButton.UseVisualStyleBackColor = false;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // OptionsButton
            // 
            this.OptionsButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.OptionsButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.OptionsButton.FlatAppearance.BorderSize = 0;
            this.OptionsButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.OptionsButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.OptionsButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.OptionsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OptionsButton.ForeColor = System.Drawing.Color.White;
            this.OptionsButton.Location = new System.Drawing.Point(60, 2);
            this.OptionsButton.Name = "OptionsButton";
            this.OptionsButton.Size = new System.Drawing.Size(58, 24);
            this.OptionsButton.TabIndex = 9;
            this.OptionsButton.Text = "Options";
            this.OptionsButton.UseVisualStyleBackColor = false;
            this.OptionsButton.Click += new System.EventHandler(this.OptionsButton_Click);
            // 
            // QuickTopPanel
            // 
            this.QuickTopPanel.Controls.Add(this.label1);
            this.QuickTopPanel.Controls.Add(this.QuickTextButton);
            this.QuickTopPanel.Controls.Add(this.QuickWindowButton);
            this.QuickTopPanel.Controls.Add(this.QuickRegionButton);
            this.QuickTopPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.QuickTopPanel.Location = new System.Drawing.Point(0, 0);
            this.QuickTopPanel.Name = "QuickTopPanel";
            this.QuickTopPanel.Size = new System.Drawing.Size(117, 191);
            this.QuickTopPanel.TabIndex = 21;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.label1.Location = new System.Drawing.Point(0, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 86);
            this.label1.TabIndex = 25;
            // 
            // QuickTextButton
            // 
            this.QuickTextButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.QuickTextButton.FlatAppearance.BorderSize = 0;
            this.QuickTextButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.QuickTextButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.QuickTextButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.QuickTextButton.ForeColor = System.Drawing.Color.White;
            this.QuickTextButton.Location = new System.Drawing.Point(-1, 52);
            this.QuickTextButton.Name = "QuickTextButton";
            this.QuickTextButton.Size = new System.Drawing.Size(119, 24);
            this.QuickTextButton.TabIndex = 23;
            this.QuickTextButton.Text = "Quick Text";
            this.QuickTextButton.UseVisualStyleBackColor = false;
            this.QuickTextButton.Click += new System.EventHandler(this.QuickTextButton_Click);
            // 
            // QuickWindowButton
            // 
            this.QuickWindowButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.QuickWindowButton.FlatAppearance.BorderSize = 0;
            this.QuickWindowButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.QuickWindowButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.QuickWindowButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.QuickWindowButton.ForeColor = System.Drawing.Color.White;
            this.QuickWindowButton.Location = new System.Drawing.Point(-1, 26);
            this.QuickWindowButton.Name = "QuickWindowButton";
            this.QuickWindowButton.Size = new System.Drawing.Size(119, 24);
            this.QuickWindowButton.TabIndex = 22;
            this.QuickWindowButton.Text = "Quick Window";
            this.QuickWindowButton.UseVisualStyleBackColor = false;
            this.QuickWindowButton.Click += new System.EventHandler(this.QuickWindowButton_Click);
            // 
            // QuickRegionButton
            // 
            this.QuickRegionButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.QuickRegionButton.FlatAppearance.BorderSize = 0;
            this.QuickRegionButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.QuickRegionButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.QuickRegionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.QuickRegionButton.ForeColor = System.Drawing.Color.White;
            this.QuickRegionButton.Location = new System.Drawing.Point(0, 0);
            this.QuickRegionButton.Name = "QuickRegionButton";
            this.QuickRegionButton.Size = new System.Drawing.Size(118, 24);
            this.QuickRegionButton.TabIndex = 21;
            this.QuickRegionButton.Text = "Quick Region";
            this.QuickRegionButton.UseVisualStyleBackColor = false;
            this.QuickRegionButton.Click += new System.EventHandler(this.QuickRegionButton_Click);
            // 
            // CanvasPanel
            // 
            this.CanvasPanel.BorderColor = System.Drawing.Color.Transparent;
            this.CanvasPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CanvasPanel.Controls.Add(this.CanvasListBox);
            this.CanvasPanel.Controls.Add(this.CanvasButtonPanel);
            this.CanvasPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.CanvasPanel.Location = new System.Drawing.Point(1, 1);
            this.CanvasPanel.Name = "CanvasPanel";
            this.CanvasPanel.Size = new System.Drawing.Size(180, 193);
            this.CanvasPanel.TabIndex = 0;
            // 
            // CanvasListBox
            // 
            this.CanvasListBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.CanvasListBox.BackDropAlpha = 25;
            this.CanvasListBox.BackDropFontSize = 20;
            this.CanvasListBox.BackDropShow = true;
            this.CanvasListBox.BackDropText = "CANVAS";
            this.CanvasListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CanvasListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CanvasListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.CanvasListBox.ForeColor = System.Drawing.SystemColors.Info;
            this.CanvasListBox.FormattingEnabled = true;
            this.CanvasListBox.IntegralHeight = false;
            this.CanvasListBox.ItemHeight = 20;
            this.CanvasListBox.Location = new System.Drawing.Point(0, 0);
            this.CanvasListBox.Name = "CanvasListBox";
            this.CanvasListBox.NumberItems = false;
            this.CanvasListBox.Size = new System.Drawing.Size(178, 164);
            this.CanvasListBox.TabIndex = 1;
            this.CanvasListBox.TextPaddingLeft = 0;
            this.CanvasListBox.ItemEdited += new System.EventHandler(this.CanvasListBox_ItemEdited);
            this.CanvasListBox.SelectedIndexChanged += new System.EventHandler(this.CanvasListBox_SelectedIndexChanged);
            this.CanvasListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CanvasListBox_KeyDown);
            this.CanvasListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CanvasListBox_MouseUp);
            // 
            // CanvasButtonPanel
            // 
            this.CanvasButtonPanel.BackColor = System.Drawing.Color.DimGray;
            this.CanvasButtonPanel.Controls.Add(this.OtherCanvasButton);
            this.CanvasButtonPanel.Controls.Add(this.DelCanvasButton);
            this.CanvasButtonPanel.Controls.Add(this.NewCanvasButton);
            this.CanvasButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.CanvasButtonPanel.Location = new System.Drawing.Point(0, 164);
            this.CanvasButtonPanel.Name = "CanvasButtonPanel";
            this.CanvasButtonPanel.Size = new System.Drawing.Size(178, 27);
            this.CanvasButtonPanel.TabIndex = 13;
            // 
            // OtherCanvasButton
            // 
            this.OtherCanvasButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.OtherCanvasButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.OtherCanvasButton.FlatAppearance.BorderSize = 0;
            this.OtherCanvasButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.OtherCanvasButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.OtherCanvasButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.OtherCanvasButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OtherCanvasButton.ForeColor = System.Drawing.Color.White;
            this.OtherCanvasButton.Location = new System.Drawing.Point(120, 2);
            this.OtherCanvasButton.Name = "OtherCanvasButton";
            this.OtherCanvasButton.Size = new System.Drawing.Size(58, 24);
            this.OtherCanvasButton.TabIndex = 2;
            this.OtherCanvasButton.Text = ". . .";
            this.OtherCanvasButton.UseVisualStyleBackColor = false;
            // 
            // DelCanvasButton
            // 
            this.DelCanvasButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.DelCanvasButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.DelCanvasButton.FlatAppearance.BorderSize = 0;
            this.DelCanvasButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.DelCanvasButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.DelCanvasButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.DelCanvasButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DelCanvasButton.ForeColor = System.Drawing.Color.White;
            this.DelCanvasButton.Location = new System.Drawing.Point(60, 2);
            this.DelCanvasButton.Name = "DelCanvasButton";
            this.DelCanvasButton.Size = new System.Drawing.Size(58, 24);
            this.DelCanvasButton.TabIndex = 1;
            this.DelCanvasButton.Text = "Delete";
            this.DelCanvasButton.UseVisualStyleBackColor = false;
            this.DelCanvasButton.Click += new System.EventHandler(this.DelCanvasButton_Click);
            // 
            // NewCanvasButton
            // 
            this.NewCanvasButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.NewCanvasButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.NewCanvasButton.FlatAppearance.BorderSize = 0;
            this.NewCanvasButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.NewCanvasButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.NewCanvasButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.NewCanvasButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NewCanvasButton.ForeColor = System.Drawing.Color.White;
            this.NewCanvasButton.Location = new System.Drawing.Point(0, 2);
            this.NewCanvasButton.Name = "NewCanvasButton";
            this.NewCanvasButton.Size = new System.Drawing.Size(58, 24);
            this.NewCanvasButton.TabIndex = 0;
            this.NewCanvasButton.Text = "New";
            this.NewCanvasButton.UseVisualStyleBackColor = false;
            this.NewCanvasButton.Click += new System.EventHandler(this.NewCanvasButton_Click);
            // 
            // optionsToolStripMenuItem1
            // 
            this.optionsToolStripMenuItem1.Name = "optionsToolStripMenuItem1";
            this.optionsToolStripMenuItem1.Size = new System.Drawing.Size(205, 22);
            this.optionsToolStripMenuItem1.Text = "Options";
            this.optionsToolStripMenuItem1.Click += new System.EventHandler(this.optionsToolStripMenuItem1_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(202, 6);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.ClientSize = new System.Drawing.Size(989, 739);
            this.Controls.Add(this.midBackPanel);
            this.Controls.Add(this.MainMenu);
            this.Controls.Add(this.BottomPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1003, 360);
            this.Name = "MainForm";
            this.Text = "PeltaRix";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.BottomPanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.LayerMenuContext.ResumeLayout(false);
            this.CanvasMenuContext.ResumeLayout(false);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AutoReconnectTimer)).EndInit();
            this.midBackPanel.ResumeLayout(false);
            this.midPanel.ResumeLayout(false);
            this.MidLayerPanel.ResumeLayout(false);
            this.MidLayerPanel.PerformLayout();
            this.LayerPanel.ResumeLayout(false);
            this.LayerButtonPanel.ResumeLayout(false);
            this.StatsPanel.ResumeLayout(false);
            this.statsTopPanel.ResumeLayout(false);
            this.LayerInfoPanel.ResumeLayout(false);
            this.LayerInfoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlphaSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.XBox)).EndInit();
            this.statsBotPanel.ResumeLayout(false);
            this.VolumePanel.ResumeLayout(false);
            this.VolumePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MicVolumeSlider)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainVolumeSlider)).EndInit();
            this.QuickPanel.ResumeLayout(false);
            this.StartPanel.ResumeLayout(false);
            this.QuickTopPanel.ResumeLayout(false);
            this.CanvasPanel.ResumeLayout(false);
            this.CanvasButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
