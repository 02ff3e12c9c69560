/*
 * A Windows Forms editor for script text, kept in a multiline text box. Main-menu and context-menu
 * items are bound to shared action objects, and each action's Execute handler does one file, edit
 * or run command on that text box. The modified flag lives in the text box's own Modified
 * property: SetProjectModified writes it and echoes it on the first status panel, typing sets it,
 * and New, Open and Save clear it. The constructor needs a parent form that supplies an
 * IAppGlobals service, whose macros folder becomes the start folder of both file dialogs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using FendaTor.MindPad.AppInterface;
using FendaTor.MindPad.VsaEngine;
using CDiese.Actions;

namespace FendaTor.MindPad.Gui.ScriptIdeForm
{
	public partial class ScriptEditorForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owns the actions, the action list and the menu provider, since each is created with it,
		/// so Dispose releases them all together.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Links each menu item to an action through SetAction, so a main-menu item and its
		/// context-menu twin share one Execute handler.
		/// </summary>
		private CDiese.Actions.ActionList actionList;
		private System.Windows.Forms.MainMenu MainMenu;
		private CDiese.Actions.Action actionFileNew;
		private CDiese.Actions.Action actionFileOpen;
		private CDiese.Actions.Action actionFileSave;
		private CDiese.Actions.Action actionFileSaveAs;
		private CDiese.Actions.Action actionFileClose;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuFileNew;
		private System.Windows.Forms.MenuItem mnuFileOpen;
		private System.Windows.Forms.MenuItem mnuFileSave;
		private System.Windows.Forms.MenuItem mnuFileSaveAs;
		private System.Windows.Forms.MenuItem mnuFileHyphen0;
		private System.Windows.Forms.MenuItem mnuFileClose;
		private CDiese.Actions.Action actionEditCut;
		private CDiese.Actions.Action actionEditCopy;
		private CDiese.Actions.Action actionEditPaste;
		private CDiese.Actions.Action actionEditSelectAll;
		private CDiese.Actions.Action actionEditDelete;
		private System.Windows.Forms.MenuItem mnuEditCut;
		private System.Windows.Forms.MenuItem mnuEditCopy;
		private System.Windows.Forms.MenuItem mnuEditPaste;
		private System.Windows.Forms.MenuItem mnuEditDelete;
		private System.Windows.Forms.MenuItem mnuEditSelectAll;
		private System.Windows.Forms.MenuItem mnuEditHyphen2;
		private CDiese.Actions.Action actionEditUndo;
		private CDiese.Actions.Action actionEditRedo;
		private System.Windows.Forms.MenuItem mnuEdit;
		private System.Windows.Forms.MenuItem mnuEditHyphen0;
		private System.Windows.Forms.MenuItem mnuEditRedo2;
		private System.Windows.Forms.MenuItem mnuEditUndo2;
		private System.Windows.Forms.TextBox txtScript;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.OpenFileDialog openDialog;
		private System.Windows.Forms.SaveFileDialog saveDialog;
		private CDiese.Actions.Action actionScriptRun;
		private System.Windows.Forms.MenuItem mnuScript;
		private System.Windows.Forms.MenuItem mnuScriptRun;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem mnuContextUndo2;
		private System.Windows.Forms.MenuItem mnuContextRedo2;
		private System.Windows.Forms.MenuItem mnuContextHyphen0;
		private System.Windows.Forms.MenuItem mnuContextCut;
		private System.Windows.Forms.MenuItem mnuContextCopy;
		private System.Windows.Forms.MenuItem mnuContextPaste;
		private System.Windows.Forms.MenuItem mnuContextDelete;
		private System.Windows.Forms.MenuItem mnuContextHyphen1;
		private System.Windows.Forms.MenuItem mnuContextSelectAll;
		/// <summary>
		/// Shows "Modified" or "Not modified", written only by SetProjectModified.
		/// </summary>
		private System.Windows.Forms.StatusBarPanel statusBarPanel;
		/// <summary>
		/// Takes messages from ShowMessage, and is spring-sized so it fills the width left by the
		/// other panels.
		/// </summary>
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private vbWindowsUI.VSNetMenuProvider menuProvider;
		/// <summary>
		/// Null until a file is opened or saved, and empty after New; Save treats both cases the
		/// same way and falls through to Save As.
		/// </summary>
		private string fileName;
		
		
		//* đĺäŕęňîđ Delphi
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScriptEditorForm));
			this.actionList = new CDiese.Actions.ActionList(components);
			this.actionFileNew = new CDiese.Actions.Action(components);
			this.actionFileOpen = new CDiese.Actions.Action(components);
			this.actionFileSave = new CDiese.Actions.Action(components);
			this.actionFileSaveAs = new CDiese.Actions.Action(components);
			this.actionFileClose = new CDiese.Actions.Action(components);
			this.actionEditCut = new CDiese.Actions.Action(components);
			this.actionEditCopy = new CDiese.Actions.Action(components);
			this.actionEditPaste = new CDiese.Actions.Action(components);
			this.actionEditDelete = new CDiese.Actions.Action(components);
			this.actionEditSelectAll = new CDiese.Actions.Action(components);
			this.actionEditRedo = new CDiese.Actions.Action(components);
			this.actionEditUndo = new CDiese.Actions.Action(components);
			this.actionScriptRun = new CDiese.Actions.Action(components);
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuEditRedo2 = new System.Windows.Forms.MenuItem();
			this.mnuEditUndo2 = new System.Windows.Forms.MenuItem();
			this.mnuEditCut = new System.Windows.Forms.MenuItem();
			this.mnuEditCopy = new System.Windows.Forms.MenuItem();
			this.mnuEditPaste = new System.Windows.Forms.MenuItem();
			this.mnuEditDelete = new System.Windows.Forms.MenuItem();
			this.mnuEditSelectAll = new System.Windows.Forms.MenuItem();
			this.MainMenu = new System.Windows.Forms.MainMenu();
			this.mnuFileNew = new System.Windows.Forms.MenuItem();
			this.mnuFileOpen = new System.Windows.Forms.MenuItem();
			this.mnuFileSave = new System.Windows.Forms.MenuItem();
			this.mnuFileSaveAs = new System.Windows.Forms.MenuItem();
			this.mnuFileHyphen0 = new System.Windows.Forms.MenuItem();
			this.mnuFileClose = new System.Windows.Forms.MenuItem();
			this.mnuEdit = new System.Windows.Forms.MenuItem();
			this.mnuEditHyphen0 = new System.Windows.Forms.MenuItem();
			this.mnuEditHyphen2 = new System.Windows.Forms.MenuItem();
			this.mnuScript = new System.Windows.Forms.MenuItem();
			this.mnuScriptRun = new System.Windows.Forms.MenuItem();
			this.txtScript = new System.Windows.Forms.TextBox();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.mnuContextUndo2 = new System.Windows.Forms.MenuItem();
			this.mnuContextRedo2 = new System.Windows.Forms.MenuItem();
			this.mnuContextHyphen0 = new System.Windows.Forms.MenuItem();
			this.mnuContextCut = new System.Windows.Forms.MenuItem();
			this.mnuContextCopy = new System.Windows.Forms.MenuItem();
			this.mnuContextPaste = new System.Windows.Forms.MenuItem();
			this.mnuContextDelete = new System.Windows.Forms.MenuItem();
			this.mnuContextHyphen1 = new System.Windows.Forms.MenuItem();
			this.mnuContextSelectAll = new System.Windows.Forms.MenuItem();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.statusBarPanel = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.openDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveDialog = new System.Windows.Forms.SaveFileDialog();
			this.menuProvider = new vbWindowsUI.VSNetMenuProvider(components);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			this.SuspendLayout();
			// 
			// actionList
			// 
			this.actionList.Actions.AddRange(new CDiese.Actions.Action[] {
																	this.actionFileNew,
																	this.actionFileOpen,
																	this.actionFileSave,
																	this.actionFileSaveAs,
																	this.actionFileClose,
																	this.actionEditCut,
																	this.actionEditCopy,
																	this.actionEditPaste,
																	this.actionEditDelete,
																	this.actionEditSelectAll,
																	this.actionEditUndo,
																	this.actionEditRedo,
																	this.actionScriptRun});
			this.actionList.ImageList = null;
			this.actionList.ShowTextOnToolBar = false;
			this.actionList.Tag = null;
			// 
			// actionFileNew
			// 
			this.actionFileNew.Checked = false;
			this.actionFileNew.Enabled = true;
			this.actionFileNew.Hint = null;
			this.actionFileNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.actionFileNew.Tag = null;
			this.actionFileNew.Text = "New";
			this.actionFileNew.Visible = true;
			this.actionFileNew.Execute += new System.EventHandler(this.actionFileNew_Execute);
			// 
			// actionFileOpen
			// 
			this.actionFileOpen.Checked = false;
			this.actionFileOpen.Enabled = true;
			this.actionFileOpen.Hint = null;
			this.actionFileOpen.Shortcut = System.Windows.Forms.Shortcut.F3;
			this.actionFileOpen.Tag = null;
			this.actionFileOpen.Text = "Open...";
			this.actionFileOpen.Visible = true;
			this.actionFileOpen.Execute += new System.EventHandler(this.actionFileOpen_Execute);
			// 
			// actionFileSave
			// 
			this.actionFileSave.Checked = false;
			this.actionFileSave.Enabled = true;
			this.actionFileSave.Hint = null;
			this.actionFileSave.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.actionFileSave.Tag = null;
			this.actionFileSave.Text = "Save";
			this.actionFileSave.Visible = true;
			this.actionFileSave.Execute += new System.EventHandler(this.actionFileSave_Execute);
			// 
			// actionFileSaveAs
			// 
			this.actionFileSaveAs.Checked = false;
			this.actionFileSaveAs.Enabled = true;
			this.actionFileSaveAs.Hint = null;
			this.actionFileSaveAs.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
			this.actionFileSaveAs.Tag = null;
			this.actionFileSaveAs.Text = "Save as...";
			this.actionFileSaveAs.Visible = true;
			this.actionFileSaveAs.Execute += new System.EventHandler(this.actionFileSaveAs_Execute);
			// 
			// actionFileClose
			// 
			this.actionFileClose.Checked = false;
			this.actionFileClose.Enabled = true;
			this.actionFileClose.Hint = null;
			this.actionFileClose.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actionFileClose.Tag = null;
			this.actionFileClose.Text = "Close";
			this.actionFileClose.Visible = true;
			this.actionFileClose.Execute += new System.EventHandler(this.actionFileClose_Execute);
			// 
			// actionEditCut
			// 
			this.actionEditCut.Checked = false;
			this.actionEditCut.Enabled = true;
			this.actionEditCut.Hint = null;
			this.actionEditCut.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actionEditCut.Tag = null;
			this.actionEditCut.Text = "&Cut";
			this.actionEditCut.Visible = true;
			this.actionEditCut.Execute += new System.EventHandler(this.actionEditCut_Execute);
			// 
			// actionEditCopy
			// 
			this.actionEditCopy.Checked = false;
			this.actionEditCopy.Enabled = true;
			this.actionEditCopy.Hint = null;
			this.actionEditCopy.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actionEditCopy.Tag = null;
			this.actionEditCopy.Text = "Copy";
			this.actionEditCopy.Visible = true;
			this.actionEditCopy.Execute += new System.EventHandler(this.actionEditCopy_Execute);
			// 
			// actionEditPaste
			// 
			this.actionEditPaste.Checked = false;
			this.actionEditPaste.Enabled = true;
			this.actionEditPaste.Hint = null;
			this.actionEditPaste.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actionEditPaste.Tag = null;
			this.actionEditPaste.Text = "Paste";
			this.actionEditPaste.Visible = true;
			this.actionEditPaste.Execute += new System.EventHandler(this.actionEditPaste_Execute);
			// 
			// actionEditDelete
			// 
			this.actionEditDelete.Checked = false;
			this.actionEditDelete.Enabled = true;
			this.actionEditDelete.Hint = null;
			this.actionEditDelete.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actionEditDelete.Tag = null;
			this.actionEditDelete.Text = "Delete";
			this.actionEditDelete.Visible = true;
			this.actionEditDelete.Execute += new System.EventHandler(this.actionEditDelete_Execute);
			// 
			// actionEditSelectAll
			// 
			this.actionEditSelectAll.Checked = false;
			this.actionEditSelectAll.Enabled = true;
			this.actionEditSelectAll.Hint = null;
			this.actionEditSelectAll.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actionEditSelectAll.Tag = null;
			this.actionEditSelectAll.Text = "Select all";
			this.actionEditSelectAll.Visible = true;
			this.actionEditSelectAll.Execute += new System.EventHandler(this.actionEditSelectAll_Execute);
			// 
			// actionEditRedo
			// 
			this.actionEditRedo.Checked = false;
			this.actionEditRedo.Enabled = true;
			this.actionEditRedo.Hint = null;
			this.actionEditRedo.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actionEditRedo.Tag = null;
			this.actionEditRedo.Text = "Redo";
			this.actionEditRedo.Visible = false;
			// 
			// actionEditUndo
			// 
			this.actionEditUndo.Checked = false;
			this.actionEditUndo.Enabled = true;
			this.actionEditUndo.Hint = null;
			this.actionEditUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			this.actionEditUndo.Tag = null;
			this.actionEditUndo.Text = "Undo";
			this.actionEditUndo.Visible = true;
			this.actionEditUndo.Execute += new System.EventHandler(this.actionEditUndo_Execute);
			// 
			// actionScriptRun
			// 
			this.actionScriptRun.Checked = false;
			this.actionScriptRun.Enabled = true;
			this.actionScriptRun.Hint = null;
			this.actionScriptRun.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.actionScriptRun.Tag = null;
			this.actionScriptRun.Text = "Run";
			this.actionScriptRun.Visible = true;
			this.actionScriptRun.Execute += new System.EventHandler(this.actionScriptRun_Execute);
			// 
			// mnuFile
			// 
			this.menuProvider.SetImageIndex(this.mnuFile, -1);
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuFileNew,
																					this.mnuFileOpen,
																					this.mnuFileSave,
																					this.mnuFileSaveAs,
																					this.mnuFileHyphen0,
																					this.mnuFileClose});
			this.mnuFile.Text = "&File";
			// 
			// mnuEditRedo2
			// 
			this.actionList.SetAction(this.mnuEditRedo2, this.actionEditRedo);
			this.menuProvider.SetImageIndex(this.mnuEditRedo2, -1);
			this.mnuEditRedo2.Index = 1;
			this.mnuEditRedo2.Text = "Redo";
			this.mnuEditRedo2.Visible = false;
			// 
			// mnuEditUndo2
			// 
			this.actionList.SetAction(this.mnuEditUndo2, this.actionEditUndo);
			this.menuProvider.SetImageIndex(this.mnuEditUndo2, -1);
			this.mnuEditUndo2.Index = 0;
			this.mnuEditUndo2.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			this.mnuEditUndo2.Text = "Undo";
			// 
			// mnuEditCut
			// 
			this.actionList.SetAction(this.mnuEditCut, this.actionEditCut);
			this.menuProvider.SetImageIndex(this.mnuEditCut, -1);
			this.mnuEditCut.Index = 3;
			this.mnuEditCut.Text = "&Cut";
			// 
			// mnuEditCopy
			// 
			this.actionList.SetAction(this.mnuEditCopy, this.actionEditCopy);
			this.menuProvider.SetImageIndex(this.mnuEditCopy, -1);
			this.mnuEditCopy.Index = 4;
			this.mnuEditCopy.Text = "Copy";
			// 
			// mnuEditPaste
			// 
			this.actionList.SetAction(this.mnuEditPaste, this.actionEditPaste);
			this.menuProvider.SetImageIndex(this.mnuEditPaste, -1);
			this.mnuEditPaste.Index = 5;
			this.mnuEditPaste.Text = "Paste";
			// 
			// mnuEditDelete
			// 
			this.actionList.SetAction(this.mnuEditDelete, this.actionEditDelete);
			this.menuProvider.SetImageIndex(this.mnuEditDelete, -1);
			this.mnuEditDelete.Index = 6;
			this.mnuEditDelete.Text = "Delete";
			// 
			// mnuEditSelectAll
			// 
			this.actionList.SetAction(this.mnuEditSelectAll, this.actionEditSelectAll);
			this.menuProvider.SetImageIndex(this.mnuEditSelectAll, -1);
			this.mnuEditSelectAll.Index = 8;
			this.mnuEditSelectAll.Text = "Select all";
			// 
			// MainMenu
			// 
			this.MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mnuFile,
																					 this.mnuEdit,
																					 this.mnuScript});
			// 
			// mnuFileNew
			// 
			this.actionList.SetAction(this.mnuFileNew, this.actionFileNew);
			this.menuProvider.SetImageIndex(this.mnuFileNew, -1);
			this.mnuFileNew.Index = 0;
			this.mnuFileNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.mnuFileNew.Text = "New";
			// 
			// mnuFileOpen
			// 
			this.actionList.SetAction(this.mnuFileOpen, this.actionFileOpen);
			this.menuProvider.SetImageIndex(this.mnuFileOpen, -1);
			this.mnuFileOpen.Index = 1;
			this.mnuFileOpen.Shortcut = System.Windows.Forms.Shortcut.F3;
			this.mnuFileOpen.Text = "Open...";
			// 
			// mnuFileSave
			// 
			this.actionList.SetAction(this.mnuFileSave, this.actionFileSave);
			this.menuProvider.SetImageIndex(this.mnuFileSave, -1);
			this.mnuFileSave.Index = 2;
			this.mnuFileSave.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.mnuFileSave.Text = "Save";
			// 
			// mnuFileSaveAs
			// 
			this.actionList.SetAction(this.mnuFileSaveAs, this.actionFileSaveAs);
			this.menuProvider.SetImageIndex(this.mnuFileSaveAs, -1);
			this.mnuFileSaveAs.Index = 3;
			this.mnuFileSaveAs.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
			this.mnuFileSaveAs.Text = "Save as...";
			// 
			// mnuFileHyphen0
			// 
			this.menuProvider.SetImageIndex(this.mnuFileHyphen0, -1);
			this.mnuFileHyphen0.Index = 4;
			this.mnuFileHyphen0.Text = "-";
			// 
			// mnuFileClose
			// 
			this.actionList.SetAction(this.mnuFileClose, this.actionFileClose);
			this.menuProvider.SetImageIndex(this.mnuFileClose, -1);
			this.mnuFileClose.Index = 5;
			this.mnuFileClose.Text = "Close";
			// 
			// mnuEdit
			// 
			this.menuProvider.SetImageIndex(this.mnuEdit, -1);
			this.mnuEdit.Index = 1;
			this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuEditUndo2,
																					this.mnuEditRedo2,
																					this.mnuEditHyphen0,
																					this.mnuEditCut,
																					this.mnuEditCopy,
																					this.mnuEditPaste,
																					this.mnuEditDelete,
																					this.mnuEditHyphen2,
																					this.mnuEditSelectAll});
			this.mnuEdit.Text = "&Edit";
			// 
			// mnuEditHyphen0
			// 
			this.menuProvider.SetImageIndex(this.mnuEditHyphen0, -1);
			this.mnuEditHyphen0.Index = 2;
			this.mnuEditHyphen0.Text = "-";
			// 
			// mnuEditHyphen2
			// 
			this.menuProvider.SetImageIndex(this.mnuEditHyphen2, -1);
			this.mnuEditHyphen2.Index = 7;
			this.mnuEditHyphen2.Text = "-";
			// 
			// mnuScript
			// 
			this.menuProvider.SetImageIndex(this.mnuScript, -1);
			this.mnuScript.Index = 2;
			this.mnuScript.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuScriptRun});
			this.mnuScript.Text = "&Script";
			// 
			// mnuScriptRun
			// 
			this.actionList.SetAction(this.mnuScriptRun, this.actionScriptRun);
			this.menuProvider.SetImageIndex(this.mnuScriptRun, -1);
			this.mnuScriptRun.Index = 0;
			this.mnuScriptRun.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.mnuScriptRun.Text = "Run";
			// 
			// txtScript
			// 
			this.txtScript.AcceptsReturn = true;
			this.txtScript.AcceptsTab = true;
			this.txtScript.ContextMenu = this.contextMenu;
			this.txtScript.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtScript.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.txtScript.Location = new System.Drawing.Point(0, 0);
			this.txtScript.Multiline = true;
			this.txtScript.Name = "txtScript";
			this.txtScript.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtScript.Size = new System.Drawing.Size(448, 365);
			this.txtScript.TabIndex = 0;
			this.txtScript.Text = "";
			this.txtScript.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtScript_KeyPress);
			this.txtScript.TextChanged += new System.EventHandler(this.txtScript_TextChanged);
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuContextUndo2,
																						this.mnuContextRedo2,
																						this.mnuContextHyphen0,
																						this.mnuContextCut,
																						this.mnuContextCopy,
																						this.mnuContextPaste,
																						this.mnuContextDelete,
																						this.mnuContextHyphen1,
																						this.mnuContextSelectAll});
			// 
			// mnuContextUndo2
			// 
			this.actionList.SetAction(this.mnuContextUndo2, this.actionEditUndo);
			this.menuProvider.SetImageIndex(this.mnuContextUndo2, -1);
			this.mnuContextUndo2.Index = 0;
			this.mnuContextUndo2.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			this.mnuContextUndo2.Text = "Undo";
			// 
			// mnuContextRedo2
			// 
			this.actionList.SetAction(this.mnuContextRedo2, this.actionEditRedo);
			this.menuProvider.SetImageIndex(this.mnuContextRedo2, -1);
			this.mnuContextRedo2.Index = 1;
			this.mnuContextRedo2.Text = "Redo";
			this.mnuContextRedo2.Visible = false;
			// 
			// mnuContextHyphen0
			// 
			this.menuProvider.SetImageIndex(this.mnuContextHyphen0, -1);
			this.mnuContextHyphen0.Index = 2;
			this.mnuContextHyphen0.Text = "-";
			// 
			// mnuContextCut
			// 
			this.actionList.SetAction(this.mnuContextCut, this.actionEditCut);
			this.menuProvider.SetImageIndex(this.mnuContextCut, -1);
			this.mnuContextCut.Index = 3;
			this.mnuContextCut.Text = "&Cut";
			// 
			// mnuContextCopy
			// 
			this.actionList.SetAction(this.mnuContextCopy, this.actionEditCopy);
			this.menuProvider.SetImageIndex(this.mnuContextCopy, -1);
			this.mnuContextCopy.Index = 4;
			this.mnuContextCopy.Text = "Copy";
			// 
			// mnuContextPaste
			// 
			this.actionList.SetAction(this.mnuContextPaste, this.actionEditPaste);
			this.menuProvider.SetImageIndex(this.mnuContextPaste, -1);
			this.mnuContextPaste.Index = 5;
			this.mnuContextPaste.Text = "Paste";
			// 
			// mnuContextDelete
			// 
			this.actionList.SetAction(this.mnuContextDelete, this.actionEditDelete);
			this.menuProvider.SetImageIndex(this.mnuContextDelete, -1);
			this.mnuContextDelete.Index = 6;
			this.mnuContextDelete.Text = "Delete";
			// 
			// mnuContextHyphen1
			// 
			this.menuProvider.SetImageIndex(this.mnuContextHyphen1, -1);
			this.mnuContextHyphen1.Index = 7;
			this.mnuContextHyphen1.Text = "-";
			// 
			// mnuContextSelectAll
			// 
			this.actionList.SetAction(this.mnuContextSelectAll, this.actionEditSelectAll);
			this.menuProvider.SetImageIndex(this.mnuContextSelectAll, -1);
			this.mnuContextSelectAll.Index = 8;
			this.mnuContextSelectAll.Text = "Select all";
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 365);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.statusBarPanel,
																						 this.statusBarPanel2,
																						 this.statusBarPanel1});
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = new System.Drawing.Size(448, 22);
			this.statusBar.TabIndex = 1;
			// 
			// statusBarPanel
			// 
			this.statusBarPanel.MinWidth = 30;
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Width = 60;
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel1.Width = 272;
			// 
			// openDialog
			// 
			this.openDialog.DefaultExt = "mps";
			this.openDialog.Filter = "MindPad scripts (*.mps)|*.mps|All files (*.*)|*.*";
			this.openDialog.Title = "Select MindPad script file";
			// 
			// saveDialog
			// 
			this.saveDialog.DefaultExt = "mps";
			this.saveDialog.Filter = "MindPad scripts (*.mps)|*.mps|All files (*.*)|*.*";
			this.saveDialog.Title = "Select MindPad script file";
			// 
			// ScriptEditorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(448, 387);
			this.Controls.Add(this.txtScript);
			this.Controls.Add(this.statusBar);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.MainMenu;
			this.Name = "ScriptEditorForm";
			this.Text = "Mind Pad script editor";
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			this.ResumeLayout(false);

		}

		//* ńîçäŕíčĺ îęíŕ
		public ScriptEditorForm(System.Windows.Forms.Form parentWnd) 
		{
			IServiceProvider sp = parentWnd as IServiceProvider;
			IAppGlobals appGlobals = sp.GetService(typeof(IAppGlobals)) as IAppGlobals;

			// Must run before the dialog lines below, because it is what creates the dialogs.
			this.InitializeComponent();
			this.openDialog.InitialDirectory = appGlobals.MacrosFolder;
			this.saveDialog.InitialDirectory = appGlobals.MacrosFolder;
			this.SetProjectModified(false);
		}
		//* ďđîńëóřęŕ ŕęöčč: "îňęđűňü ôŕéë äë˙ đĺäŕęňčđîâŕíč˙"
		private void actionFileOpen_Execute(System.Object sender, System.EventArgs e) 
		{
			if (this.openDialog.ShowDialog() == DialogResult.OK) this.OpenFile(this.openDialog.FileName);
		}
		//* ďđîńëóřęŕ ŕęöčč: "çŕęđűňü đĺäŕęňîđ"
		private void actionFileClose_Execute(System.Object sender, System.EventArgs e) 
		{
			this.Close();
		}
		//* ďđîńëóřęŕ ŕęöčč: "ńîőđŕíč˙ň˙ ôŕéë čç đĺäŕęňîđŕ"
		private void actionFileSave_Execute(System.Object sender, System.EventArgs e) 
		{
			// If the Save As dialog is cancelled, nothing is written and the editor stays
			// modified.
			if (string.IsNullOrEmpty(this.fileName)) this.actionFileSaveAs_Execute(this, System.EventArgs.Empty);
			else this.SaveFile(this.fileName);
		}

		//* ďđîńëóřęŕ ŕęöčč: "ńîőđŕíčňü ôŕéë č ďîěĺńňčňü â đĺäŕęňîđ"
		private void actionFileSaveAs_Execute(System.Object sender, System.EventArgs e) 
		{
			if (this.saveDialog.ShowDialog() == DialogResult.OK) this.SaveFile(this.saveDialog.FileName);
		}
		//* ďđîńëóřęŕ ŕęöčč: "ńîçäŕň˙ íîâűé ńęđčďň č çŕăđóćŕĺňń˙ â đĺäŕęňîđ"
		private void actionFileNew_Execute(System.Object sender, System.EventArgs e) 
		{
			this.fileName = "";
			// Clearing the text fires TextChanged, which sets the flag, so it has to be reset
			// afterwards.
			txtScript.Text = "";
			SetProjectModified(false);
		}
		//* ďđîńëóřęŕ ŕęöčč: "ęîďčđîâŕíčĺ âűäĺëĺííîăî â đĺäŕęňîđĺ  â áóôĺđ îáěĺíŕ"
		private void actionEditCopy_Execute(System.Object sender, System.EventArgs e) 
		{
			txtScript.Copy();
		}
		//* ďđîńëóřęŕ ŕęöčč: "âűđĺçłí˙ âűäĺëĺííîăî â đĺäŕęňîđĺ â áóôĺđ îáěĺíŕ"
		private void actionEditCut_Execute(System.Object sender, System.EventArgs e) 
		{
			txtScript.Cut();
		}
		//* ďđîńëóřęŕ ŕęöčč: "óäŕëčňü âűäĺëĺííűé"
		private void actionEditDelete_Execute(System.Object sender, System.EventArgs e) 
		{
			// Rebuilds the text from the parts before and after the selection. For example, with
			// "abcdef", start 2 and length 3, this gives "ab" plus the last 6-(2+3)=1 character,
			// "f", so "abf". Assigning Text raises TextChanged and so marks the script modified.
			txtScript.Text = string.Concat(txtScript.Text.Substring(0, txtScript.SelectionStart),
				txtScript.Text.Substring(txtScript.SelectionStart + txtScript.SelectionLength, txtScript.Text.Length - (txtScript.SelectionStart + txtScript.SelectionLength)));
		}
		//* ďđîńëóřęŕ ŕęöčč: "âńňŕâčňü ńîäĺđćčěîĺ áóôĺđŕ îáěĺíŕ â äîęóěĺíň"
		private void actionEditPaste_Execute(System.Object sender, System.EventArgs e) 
		{
			txtScript.Paste();
		}
		//* ďđîńëóřęŕ ŕęöčč: "âűäĺëčňü âĺńü ňĺęńň"
		private void actionEditSelectAll_Execute(System.Object sender, System.EventArgs e) 
		{
			txtScript.SelectAll();
		}
		//* ďđîńëóřęŕ ŕęöčč: "îňěĺíčňü ďîńëĺäíčĺ äĺéńňâč˙"
		private void actionEditUndo_Execute(System.Object sender, System.EventArgs e) 
		{
			// The guard makes Undo a no-op when the text box has nothing to undo.
			if (this.txtScript.CanUndo) this.txtScript.Undo();
		}
		//* ďđîńëóřęŕ ńîáűňč˙: "čçěĺíĺíčĺ ňĺęňŕ"
		private void txtScript_TextChanged(System.Object sender, System.EventArgs e) 
		{
			SetProjectModified(true);
		}
		//* ďđîńëóřęŕ ŕęöčč: "ěčęđîńęčďňîâŕíčĺ"
		private void actionScriptRun_Execute(System.Object sender, System.EventArgs e) 
		{
			// Stays null if the constructor throws, so the finally block frees only an engine that
			// was actually built.
			FendaTor.MindPad.VsaEngine.VsaEngine vsaEngine = null;
			try
			{
				try
				{
					vsaEngine = new FendaTor.MindPad.VsaEngine.VsaEngine(txtScript.Text);
				}
				catch (VsaEngineException e1)
				{
					System.Windows.Forms.MessageBox.Show(e1.Message, "Script error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			finally
			{
				if (vsaEngine != null) vsaEngine.Free();
			}
		}
		//* ďđîńëóřęŕ ńîáűňč˙: "íŕćŕňčĺ âňîđîé ęëŕâčřč ńčěâîëüíűő ęëŕâčř"
		private void txtScript_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) 
		{
			this.Run();
		}
		//* óíč÷ňîćĺíčĺ îęíŕ
		protected override void Dispose(bool Disposing) 
		{
			// Disposing the container also disposes every component created with it.
			if (Disposing) 
				if (this.components != null) this.components.Dispose();
			base.Dispose(Disposing);
		}
		//* ôëŕă čçěĺíĺíč˙ ńęđčďňŕ
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool Modified
		{
			// Hidden from the designer's property grid, and reads the same flag that
			// SetProjectModified writes.
			get { return txtScript.Modified; }
		}
		//* óńňŕíîâęŕ č öĺíňđčđîâŕíčĺ îęíŕ ďîâĺđő îęíŕ-ďđčëîćĺíč˙ RPM
		void PositionAndCenter()
		{
		}
		//* çŕăđóçęŕ ôŕéëŕ ń äčńęŕ â đĺäŕęňîđ
		void OpenFile(string _fileName)
		{
			System.IO.StreamReader sr = System.IO.File.OpenText(_fileName);
			try
			{
				// Assigning Text raises TextChanged, which marks the script modified; the next
				// line must therefore come after it to clear the flag.
				txtScript.Text = sr.ReadToEnd();
				SetProjectModified(false);
				// Set only after a successful read, so a failed open leaves the previous file name
				// and text in place while the exception reaches the caller.
				fileName = _fileName;
				ShowMessage("Script opened");
			}
			finally
			{
				sr.Close();
			}
		}
		//* çŕăđóçęŕ ôŕéëŕ ń đĺäŕęňîđŕ â äčńę
		void SaveFile(string _fileName)
		{
			// Creates the file or overwrites it, with the default encoding of File.CreateText.
			System.IO.StreamWriter sw = System.IO.File.CreateText(_fileName);
			try
			{
				sw.Write(txtScript.Text);
				// Runs only after Write succeeds, so if writing fails the flag and file name stay
				// as they were.
				SetProjectModified(false);
				fileName = _fileName;
				ShowMessage("Script saved");
			}
			finally
			{
				sw.Close();
			}
		}
		//* âűâĺńňč ôëŕă čçěĺíĺíč˙ â ńňŕňóń áŕđĺ
		void SetProjectModified(bool _bValue) 
		{
			// The text box keeps this flag itself, and the Modified property returns it from
			// there.
			txtScript.Modified = _bValue;
			if (_bValue) statusBarPanel.Text = "Modified";
			else statusBarPanel.Text = "Not modified";
		}
		//* âűâîä číôîđěŕöčîííîăî ńîîáůĺíč˙ â ńňŕňóń áŕđĺ
		void ShowMessage(string _strText) 
		{
			statusBarPanel1.Text = _strText;
		}
		//* çŕďóńę ńęđčďňŕ íŕ âűďîëíĺíčĺ
		void Run() {}
}
}
