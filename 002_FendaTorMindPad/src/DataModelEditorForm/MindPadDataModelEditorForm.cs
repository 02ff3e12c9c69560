/*
 * Hosts a stand-alone editor for data models, with a model hierarchy tab, an edit tab holding a
 * frame-class tree for the active model, and a property grid beside both. Menu items, context
 * menus and toolbar buttons are bound to shared actions, and each action's Execute handler does
 * the work, mostly through the static ModelManager for create, save, install and uninstall. The
 * ActiveModel property is the single point where the edited model changes, and it keeps the
 * frame-class tree, the properties button and the title label in step. The property grid shows a
 * proxy object for whatever is selected in either tree, and grid edits are pushed back into the
 * tree views. Services come first from the provider passed to the constructor and only then from
 * the form's own site.
 */
namespace FendaTor.MindPad.DataModelEditorForm
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.IO;

	using FendaTor.MindPad.DataModel.Core;
	using FendaTor.MindPad.AppInterface;

	/// <summary>
	/// Stand alone model editor
	/// </summary>
	public class MindPadDataModelEditorForm : System.Windows.Forms.Form, System.IServiceProvider
	{
		#region Designer variables

		/// <summary>
		/// Owns the action list, the actions, the image list, the tooltips and the menu provider;
		/// Dispose releases them all through this container.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Each action is bound to its menu items and buttons by SetAction in InitializeComponent,
		/// so handlers enable or disable the action instead of the individual controls.
		/// </summary>
		private CDiese.Actions.ActionList actionList;
		private System.Windows.Forms.MainMenu MainMenu;
		private CDiese.Actions.Action actExit;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuFileExit;
		private System.Windows.Forms.ImageList ActionImageList;
		private CDiese.Actions.Action actCreateModel;
		private CDiese.Actions.Action actLoadModel;
		private CDiese.Actions.Action actSaveModel;
		private System.Windows.Forms.MenuItem mnuFileSave;
		private System.Windows.Forms.MenuItem mnuFileOpen;
		private System.Windows.Forms.MenuItem mnuFileCreate;
		private System.Windows.Forms.MenuItem mnuFileSep2;
		private System.Windows.Forms.StatusBar StatusBar;
		private System.Windows.Forms.OpenFileDialog OpenFileDialog;
		private System.Windows.Forms.SaveFileDialog SaveFileDialog;
		private System.Windows.Forms.MenuItem mnuHelp;
		private CDiese.Actions.Action actAbout;
		private System.Windows.Forms.MenuItem mnuHelpAbout;
		private System.Windows.Forms.ToolTip ToolTip;
		private System.Windows.Forms.Panel Panel1;
		private System.Windows.Forms.PropertyGrid PropertyGrid;
		private System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.Label lblPropertyGrid;
		private System.Windows.Forms.Splitter Splitter1;
		private CDiese.Actions.Action actAddFrameClass;
		private CDiese.Actions.Action actEditFrameClass;
		private CDiese.Actions.Action actRemoveFrameClass;
		private System.Windows.Forms.ContextMenu FrameClassContextMenu;
		private System.Windows.Forms.MenuItem mnuFrameClassContextMenuAdd;
		private System.Windows.Forms.MenuItem mnuFrameClassContextMenuRemove;
		private System.Windows.Forms.MenuItem mnuFrameClassContextMenu1;
		private System.Windows.Forms.MenuItem mnuFrameClassContextMenuRename;
		private System.Windows.Forms.Panel FrameClassTreeViewPanel;
		private System.Windows.Forms.MenuItem mnuDev;
		private System.Windows.Forms.TabControl MainTabControl;
		private System.Windows.Forms.TabPage tabEditModel;
		private System.Windows.Forms.TabPage tabHierarchy;
		private System.Windows.Forms.ToolBar ToolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBar ToolBar2;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.Panel ModelTreePanel;
		private CDiese.Actions.Action actInstallModel;
		private CDiese.Actions.Action actUninstallModel;
		private CDiese.Actions.Action actEditModel;
		private System.Windows.Forms.ContextMenu ModelContextMenu;
		private System.Windows.Forms.MenuItem mnuModelContextMenuEdit;
		private System.Windows.Forms.MenuItem mnuModelContextMenuInstall;
		private System.Windows.Forms.MenuItem mnuModelContextMenuUninstall;
		private System.Windows.Forms.MenuItem mnuModelContextMenu1;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.MenuItem mnuModelContextMenuCreate;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.ToolBarButton toolBarButton9;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		private System.Windows.Forms.MenuItem mnuDevCreateRootModel;
		private System.Windows.Forms.MenuItem mnuDevCreateChildModel;
		private System.Windows.Forms.Label lblModel;
		private System.Windows.Forms.Panel Panel3;
		private System.Windows.Forms.Button btnModelProperties;
		private CDiese.Actions.Action actModelProperties;
		private System.Windows.Forms.MenuItem mnuListChildren;
		private System.Windows.Forms.Panel LegendPanel;
		private System.Windows.Forms.Label Label1;
		private System.Windows.Forms.Label Label2;
		private System.Windows.Forms.Label Label3;
		private System.Windows.Forms.Label Label4;
		private System.Windows.Forms.Label Label6;
		private System.Windows.Forms.Label Label5;
		private System.Windows.Forms.Label Label7;
		private System.Windows.Forms.MenuItem mnuTest;
		private System.Windows.Forms.MenuItem mnuTestListChildren;
		private System.Windows.Forms.MenuItem mnuFileInstall;
		private System.Windows.Forms.MenuItem mnuFileUninstall;
		private System.Windows.Forms.MenuItem mnuFileSep1;
		private System.Windows.Forms.MenuItem mnuFileEdit;
		private CDiese.Actions.Action actHomePage;
		private CDiese.Actions.Action actSendEmail;
		private CDiese.Actions.Action actOrderOnline;
		private CDiese.Actions.Action actRegister;
		private System.Windows.Forms.MenuItem mnuHelpSep2;
		private System.Windows.Forms.MenuItem mnuHelpReg;
		private System.Windows.Forms.MenuItem mnuHelpEmail;
		private System.Windows.Forms.MenuItem mnuHelpHome;
		private System.Windows.Forms.MenuItem mnuHelpSep1;
		private System.Windows.Forms.MenuItem mnuHelpOrder;
		private vbWindowsUI.VSNetMenuProvider vSNetMenuProvider1;
		private System.Windows.Forms.Label lblExpiredNote1;
		private System.Windows.Forms.Label lblExpiredNote2;
		/// <summary>
		/// Taken from the service provider in the constructor, before InitializeComponent; supplies
		/// ModelsFolder and DeveloperMode.
		/// </summary>
		private IAppGlobals mAppGlobals;
		/// <summary>
		/// Created in the constructor rather than in InitializeComponent, and it must exist before
		/// ActiveModel is first assigned, because the setter writes to it.
		/// </summary>
		private FendaTor.MindPad.Gui.FrameClassTreeView.FrameClassTreeView FrameClassTreeView;
		/// <summary>
		/// Backing field for ActiveModel; the shown code writes it only through that setter, so
		/// tree, button and title never go out of step.
		/// </summary>
		private Model mActiveModel;
		/// <summary>
		/// Set when a model is created, and used by the save action as the target path while the
		/// active model has no file name of its own.
		/// </summary>
		private String mLastSavedFileName;
		private FendaTor.MindPad.Gui.ModelTreeView.ModelTreeView ModelTreeView;
		/// <summary>
		/// Copied once from IRegInfo.Expired in the constructor and exposed through ReadOnly.
		/// </summary>
		private bool mReadOnly;
		/// <summary>
		/// Consulted first by GetService, before the form's own site.
		/// </summary>
		private System.IServiceProvider mServiceProvider;
		private string mWorkFolder;
		#endregion //Designer variables

		#region Designer Code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MindPadDataModelEditorForm));
			this.actionList = new CDiese.Actions.ActionList(this.components);
			this.actExit = new CDiese.Actions.Action(this.components);
			this.actAddFrameClass = new CDiese.Actions.Action(this.components);
			this.actEditFrameClass = new CDiese.Actions.Action(this.components);
			this.actRemoveFrameClass = new CDiese.Actions.Action(this.components);
			this.actCreateModel = new CDiese.Actions.Action(this.components);
			this.actLoadModel = new CDiese.Actions.Action(this.components);
			this.actSaveModel = new CDiese.Actions.Action(this.components);
			this.actEditModel = new CDiese.Actions.Action(this.components);
			this.actInstallModel = new CDiese.Actions.Action(this.components);
			this.actUninstallModel = new CDiese.Actions.Action(this.components);
			this.actModelProperties = new CDiese.Actions.Action(this.components);
			this.actAbout = new CDiese.Actions.Action(this.components);
			this.actHomePage = new CDiese.Actions.Action(this.components);
			this.actSendEmail = new CDiese.Actions.Action(this.components);
			this.actOrderOnline = new CDiese.Actions.Action(this.components);
			this.actRegister = new CDiese.Actions.Action(this.components);
			this.ActionImageList = new System.Windows.Forms.ImageList(this.components);
			this.mnuFileExit = new System.Windows.Forms.MenuItem();
			this.mnuFileSave = new System.Windows.Forms.MenuItem();
			this.mnuFileOpen = new System.Windows.Forms.MenuItem();
			this.mnuFileCreate = new System.Windows.Forms.MenuItem();
			this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
			this.mnuFrameClassContextMenuAdd = new System.Windows.Forms.MenuItem();
			this.mnuFrameClassContextMenuRemove = new System.Windows.Forms.MenuItem();
			this.mnuFrameClassContextMenuRename = new System.Windows.Forms.MenuItem();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.mnuModelContextMenuEdit = new System.Windows.Forms.MenuItem();
			this.mnuModelContextMenuInstall = new System.Windows.Forms.MenuItem();
			this.mnuModelContextMenuUninstall = new System.Windows.Forms.MenuItem();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.mnuModelContextMenuCreate = new System.Windows.Forms.MenuItem();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
			this.btnModelProperties = new System.Windows.Forms.Button();
			this.mnuFileInstall = new System.Windows.Forms.MenuItem();
			this.mnuFileUninstall = new System.Windows.Forms.MenuItem();
			this.mnuFileEdit = new System.Windows.Forms.MenuItem();
			this.mnuHelpReg = new System.Windows.Forms.MenuItem();
			this.mnuHelpEmail = new System.Windows.Forms.MenuItem();
			this.mnuHelpHome = new System.Windows.Forms.MenuItem();
			this.mnuHelpOrder = new System.Windows.Forms.MenuItem();
			this.MainMenu = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuFileSep1 = new System.Windows.Forms.MenuItem();
			this.mnuFileSep2 = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuHelpSep1 = new System.Windows.Forms.MenuItem();
			this.mnuHelpSep2 = new System.Windows.Forms.MenuItem();
			this.mnuDev = new System.Windows.Forms.MenuItem();
			this.mnuDevCreateRootModel = new System.Windows.Forms.MenuItem();
			this.mnuDevCreateChildModel = new System.Windows.Forms.MenuItem();
			this.StatusBar = new System.Windows.Forms.StatusBar();
			this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.Label4 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.Label6 = new System.Windows.Forms.Label();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.lblPropertyGrid = new System.Windows.Forms.Label();
			this.Splitter1 = new System.Windows.Forms.Splitter();
			this.FrameClassContextMenu = new System.Windows.Forms.ContextMenu();
			this.mnuFrameClassContextMenu1 = new System.Windows.Forms.MenuItem();
			this.mnuTest = new System.Windows.Forms.MenuItem();
			this.mnuTestListChildren = new System.Windows.Forms.MenuItem();
			this.MainTabControl = new System.Windows.Forms.TabControl();
			this.tabHierarchy = new System.Windows.Forms.TabPage();
			this.ModelTreePanel = new System.Windows.Forms.Panel();
			this.ModelContextMenu = new System.Windows.Forms.ContextMenu();
			this.mnuModelContextMenu1 = new System.Windows.Forms.MenuItem();
			this.ToolBar2 = new System.Windows.Forms.ToolBar();
			this.tabEditModel = new System.Windows.Forms.TabPage();
			this.FrameClassTreeViewPanel = new System.Windows.Forms.Panel();
			this.LegendPanel = new System.Windows.Forms.Panel();
			this.Label7 = new System.Windows.Forms.Label();
			this.Panel3 = new System.Windows.Forms.Panel();
			this.lblModel = new System.Windows.Forms.Label();
			this.ToolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.mnuListChildren = new System.Windows.Forms.MenuItem();
			this.vSNetMenuProvider1 = new vbWindowsUI.VSNetMenuProvider(this.components);
			this.lblExpiredNote1 = new System.Windows.Forms.Label();
			this.lblExpiredNote2 = new System.Windows.Forms.Label();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.MainTabControl.SuspendLayout();
			this.tabHierarchy.SuspendLayout();
			this.ModelTreePanel.SuspendLayout();
			this.tabEditModel.SuspendLayout();
			this.FrameClassTreeViewPanel.SuspendLayout();
			this.LegendPanel.SuspendLayout();
			this.Panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// actionList
			// 
			this.actionList.Actions.AddRange(new CDiese.Actions.Action[] { this.actExit, this.actAddFrameClass, this.actEditFrameClass, this.actRemoveFrameClass, this.actCreateModel, this.actLoadModel, this.actSaveModel, this.actEditModel, 
																		   this.actInstallModel, this.actUninstallModel, this.actModelProperties, this.actAbout, this.actHomePage, this.actSendEmail, this.actOrderOnline, this.actRegister });
			this.actionList.ImageList = this.ActionImageList;
			this.actionList.ShowTextOnToolBar = false;
			this.actionList.Tag = null;
			// 
			// actExit
			// 
			this.actExit.Checked = false;
			this.actExit.Enabled = true;
			this.actExit.Hint = "Quits the MindPad Data Model Editor";
			this.actExit.ImageIndex = 0;
			this.actExit.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actExit.Tag = null;
			this.actExit.Text = "E&xit";
			this.actExit.Visible = true;
			this.actExit.Execute += new System.EventHandler(this.actExit_Execute);
			// 
			// actAddFrameClass
			// 
			this.actAddFrameClass.Checked = false;
			this.actAddFrameClass.Enabled = true;
			this.actAddFrameClass.Hint = "Add new Frame Class to selected position";
			this.actAddFrameClass.ImageIndex = 1;
			this.actAddFrameClass.Shortcut = System.Windows.Forms.Shortcut.Ins;
			this.actAddFrameClass.Tag = null;
			this.actAddFrameClass.Text = "Add Frame Class";
			this.actAddFrameClass.Visible = true;
			this.actAddFrameClass.Execute += new System.EventHandler(this.actAddFrameClass_Execute);
			// 
			// actEditFrameClass
			// 
			this.actEditFrameClass.Checked = false;
			this.actEditFrameClass.Enabled = false;
			this.actEditFrameClass.Hint = "Edit selected Frame Class name";
			this.actEditFrameClass.ImageIndex = 3;
			this.actEditFrameClass.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.actEditFrameClass.Tag = null;
			this.actEditFrameClass.Text = "Edit Frame Class name";
			this.actEditFrameClass.Visible = true;
			this.actEditFrameClass.Execute += new System.EventHandler(this.actEditFrameClass_Execute);
			// 
			// actRemoveFrameClass
			// 
			this.actRemoveFrameClass.Checked = false;
			this.actRemoveFrameClass.Enabled = true;
			this.actRemoveFrameClass.Hint = "Remove selected Frame Class and all it\'s children";
			this.actRemoveFrameClass.ImageIndex = 2;
			this.actRemoveFrameClass.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.actRemoveFrameClass.Tag = null;
			this.actRemoveFrameClass.Text = "Remove Frame Class";
			this.actRemoveFrameClass.Visible = true;
			this.actRemoveFrameClass.Execute += new System.EventHandler(this.actRemoveFrameClass_Execute);
			// 
			// actCreateModel
			// 
			this.actCreateModel.Checked = false;
			this.actCreateModel.Enabled = true;
			this.actCreateModel.Hint = "Create new model";
			this.actCreateModel.ImageIndex = 4;
			this.actCreateModel.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actCreateModel.Tag = null;
			this.actCreateModel.Text = "Create new model";
			this.actCreateModel.Visible = true;
			this.actCreateModel.Execute += new System.EventHandler(this.actCreateModel_Execute);
			// 
			// actLoadModel
			// 
			this.actLoadModel.Checked = false;
			this.actLoadModel.Enabled = true;
			this.actLoadModel.Hint = "Open model from file";
			this.actLoadModel.ImageIndex = 5;
			this.actLoadModel.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.actLoadModel.Tag = null;
			this.actLoadModel.Text = "Open model...";
			this.actLoadModel.Visible = false;
			this.actLoadModel.Execute += new System.EventHandler(this.actLoadModel_Execute);
			// 
			// actSaveModel
			// 
			this.actSaveModel.Checked = false;
			this.actSaveModel.Enabled = true;
			this.actSaveModel.Hint = "Save model to file";
			this.actSaveModel.ImageIndex = 6;
			this.actSaveModel.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.actSaveModel.Tag = null;
			this.actSaveModel.Text = "Save model";
			this.actSaveModel.Visible = true;
			this.actSaveModel.Execute += new System.EventHandler(this.actSaveModel_Execute);
			// 
			// actEditModel
			// 
			this.actEditModel.Checked = false;
			this.actEditModel.Enabled = true;
			this.actEditModel.Hint = "Edit model";
			this.actEditModel.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actEditModel.Tag = null;
			this.actEditModel.Text = "Edit model";
			this.actEditModel.Visible = true;
			this.actEditModel.Execute += new System.EventHandler(this.actEditModel_Execute);
			// 
			// actInstallModel
			// 
			this.actInstallModel.Checked = false;
			this.actInstallModel.Enabled = true;
			this.actInstallModel.Hint = "Install model and make it available for projects";
			this.actInstallModel.ImageIndex = 1;
			this.actInstallModel.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actInstallModel.Tag = null;
			this.actInstallModel.Text = "Install model";
			this.actInstallModel.Visible = true;
			this.actInstallModel.Execute += new System.EventHandler(this.actInstallModel_Execute);
			// 
			// actUninstallModel
			// 
			this.actUninstallModel.Checked = false;
			this.actUninstallModel.Enabled = true;
			this.actUninstallModel.Hint = "Uninstall model";
			this.actUninstallModel.ImageIndex = 2;
			this.actUninstallModel.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actUninstallModel.Tag = null;
			this.actUninstallModel.Text = "Uninstall model";
			this.actUninstallModel.Visible = true;
			this.actUninstallModel.Execute += new System.EventHandler(this.actUninstallModel_Execute);
			// 
			// actModelProperties
			// 
			this.actModelProperties.Checked = false;
			this.actModelProperties.Enabled = true;
			this.actModelProperties.Hint = "Edit Model properties";
			this.actModelProperties.ImageIndex = 7;
			this.actModelProperties.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actModelProperties.Tag = null;
			this.actModelProperties.Text = "Properties";
			this.actModelProperties.Visible = true;
			this.actModelProperties.Execute += new System.EventHandler(this.actModelProperties_Execute);
			// 
			// actAbout
			// 
			this.actAbout.Checked = false;
			this.actAbout.Enabled = true;
			this.actAbout.Hint = "Shows product info";
			this.actAbout.Shortcut = System.Windows.Forms.Shortcut.AltF1;
			this.actAbout.Tag = null;
			this.actAbout.Text = "&About";
			this.actAbout.Visible = true;
			this.actAbout.Execute += new System.EventHandler(this.actAbout_Execute);
			// 
			// actHomePage
			// 
			this.actHomePage.Checked = false;
			this.actHomePage.Enabled = true;
			this.actHomePage.Hint = null;
			this.actHomePage.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actHomePage.Tag = null;
			this.actHomePage.Text = "Mind Pad home page";
			this.actHomePage.Visible = true;
			this.actHomePage.Execute += new System.EventHandler(this.actHomePage_Execute);
			// 
			// actSendEmail
			// 
			this.actSendEmail.Checked = false;
			this.actSendEmail.Enabled = true;
			this.actSendEmail.Hint = null;
			this.actSendEmail.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actSendEmail.Tag = null;
			this.actSendEmail.Text = "Obtain support via e-mail";
			this.actSendEmail.Visible = true;
			this.actSendEmail.Execute += new System.EventHandler(this.actSendEmail_Execute);
			// 
			// actOrderOnline
			// 
			this.actOrderOnline.Checked = false;
			this.actOrderOnline.Enabled = true;
			this.actOrderOnline.Hint = null;
			this.actOrderOnline.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actOrderOnline.Tag = null;
			this.actOrderOnline.Text = "Order on-line";
			this.actOrderOnline.Visible = true;
			this.actOrderOnline.Execute += new System.EventHandler(this.actOrderOnline_Execute);
			// 
			// actRegister
			// 
			this.actRegister.Checked = false;
			this.actRegister.Enabled = true;
			this.actRegister.Hint = null;
			this.actRegister.Shortcut = System.Windows.Forms.Shortcut.None;
			this.actRegister.Tag = null;
			this.actRegister.Text = "Enter registration code";
			this.actRegister.Visible = true;
			this.actRegister.Execute += new System.EventHandler(this.actRegister_Execute);
			// 
			// ActionImageList
			// 
			this.ActionImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ActionImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.ActionImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("ActionImageList.ImageStream"));
			this.ActionImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mnuFileExit
			// 
			this.actionList.SetAction(this.mnuFileExit, this.actExit);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuFileExit, 0);
			this.mnuFileExit.Index = 8;
			this.mnuFileExit.OwnerDraw = true;
			this.mnuFileExit.Text = "E&xit";
			// 
			// mnuFileSave
			// 
			this.actionList.SetAction(this.mnuFileSave, this.actSaveModel);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuFileSave, 6);
			this.mnuFileSave.Index = 6;
			this.mnuFileSave.OwnerDraw = true;
			this.mnuFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.mnuFileSave.Text = "Save model";
			// 
			// mnuFileOpen
			// 
			this.actionList.SetAction(this.mnuFileOpen, this.actLoadModel);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuFileOpen, 5);
			this.mnuFileOpen.Index = 4;
			this.mnuFileOpen.OwnerDraw = true;
			this.mnuFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.mnuFileOpen.Text = "Open model...";
			this.mnuFileOpen.Visible = false;
			// 
			// mnuFileCreate
			// 
			this.actionList.SetAction(this.mnuFileCreate, this.actCreateModel);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuFileCreate, 4);
			this.mnuFileCreate.Index = 3;
			this.mnuFileCreate.OwnerDraw = true;
			this.mnuFileCreate.Text = "Create new model";
			// 
			// mnuHelpAbout
			// 
			this.actionList.SetAction(this.mnuHelpAbout, this.actAbout);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuHelpAbout, 10);
			this.mnuHelpAbout.Index = 6;
			this.mnuHelpAbout.OwnerDraw = true;
			this.mnuHelpAbout.Shortcut = System.Windows.Forms.Shortcut.AltF1;
			this.mnuHelpAbout.Text = "&About";
			// 
			// mnuFrameClassContextMenuAdd
			// 
			this.actionList.SetAction(this.mnuFrameClassContextMenuAdd, this.actAddFrameClass);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuFrameClassContextMenuAdd, -1);
			this.mnuFrameClassContextMenuAdd.Index = 2;
			this.mnuFrameClassContextMenuAdd.OwnerDraw = true;
			this.mnuFrameClassContextMenuAdd.Shortcut = System.Windows.Forms.Shortcut.Ins;
			this.mnuFrameClassContextMenuAdd.Text = "Add Frame Class";
			// 
			// mnuFrameClassContextMenuRemove
			// 
			this.actionList.SetAction(this.mnuFrameClassContextMenuRemove, this.actRemoveFrameClass);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuFrameClassContextMenuRemove, -1);
			this.mnuFrameClassContextMenuRemove.Index = 3;
			this.mnuFrameClassContextMenuRemove.OwnerDraw = true;
			this.mnuFrameClassContextMenuRemove.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.mnuFrameClassContextMenuRemove.Text = "Remove Frame Class";
			// 
			// mnuFrameClassContextMenuRename
			// 
			this.actionList.SetAction(this.mnuFrameClassContextMenuRename, this.actEditFrameClass);
			this.mnuFrameClassContextMenuRename.Enabled = false;
			this.vSNetMenuProvider1.SetImageIndex(this.mnuFrameClassContextMenuRename, 3);
			this.mnuFrameClassContextMenuRename.Index = 0;
			this.mnuFrameClassContextMenuRename.OwnerDraw = true;
			this.mnuFrameClassContextMenuRename.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.mnuFrameClassContextMenuRename.Text = "Edit Frame Class name";
			// 
			// toolBarButton1
			// 
			this.actionList.SetAction(this.toolBarButton1, this.actEditFrameClass);
			this.toolBarButton1.Enabled = false;
			this.toolBarButton1.ImageIndex = 3;
			this.toolBarButton1.ToolTipText = "Edit selected Frame Class name";
			// 
			// toolBarButton3
			// 
			this.actionList.SetAction(this.toolBarButton3, this.actAddFrameClass);
			this.toolBarButton3.ImageIndex = 1;
			this.toolBarButton3.ToolTipText = "Add new Frame Class to selected position";
			// 
			// toolBarButton4
			// 
			this.actionList.SetAction(this.toolBarButton4, this.actRemoveFrameClass);
			this.toolBarButton4.ImageIndex = 2;
			this.toolBarButton4.ToolTipText = "Remove selected Frame Class and all it\'s children";
			// 
			// toolBarButton5
			// 
			this.actionList.SetAction(this.toolBarButton5, this.actInstallModel);
			this.toolBarButton5.ImageIndex = 1;
			this.toolBarButton5.ToolTipText = "Install model and make it available for projects";
			// 
			// toolBarButton6
			// 
			this.actionList.SetAction(this.toolBarButton6, this.actUninstallModel);
			this.toolBarButton6.ImageIndex = 2;
			this.toolBarButton6.ToolTipText = "Uninstall model";
			// 
			// mnuModelContextMenuEdit
			// 
			this.actionList.SetAction(this.mnuModelContextMenuEdit, this.actEditModel);
			this.mnuModelContextMenuEdit.DefaultItem = true;
			this.vSNetMenuProvider1.SetImageIndex(this.mnuModelContextMenuEdit, -1);
			this.mnuModelContextMenuEdit.Index = 0;
			this.mnuModelContextMenuEdit.OwnerDraw = true;
			this.mnuModelContextMenuEdit.Text = "Edit model";
			// 
			// mnuModelContextMenuInstall
			// 
			this.actionList.SetAction(this.mnuModelContextMenuInstall, this.actInstallModel);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuModelContextMenuInstall, -1);
			this.mnuModelContextMenuInstall.Index = 3;
			this.mnuModelContextMenuInstall.OwnerDraw = true;
			this.mnuModelContextMenuInstall.Text = "Install model";
			// 
			// mnuModelContextMenuUninstall
			// 
			this.actionList.SetAction(this.mnuModelContextMenuUninstall, this.actUninstallModel);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuModelContextMenuUninstall, -1);
			this.mnuModelContextMenuUninstall.Index = 4;
			this.mnuModelContextMenuUninstall.OwnerDraw = true;
			this.mnuModelContextMenuUninstall.Text = "Uninstall model";
			// 
			// toolBarButton7
			// 
			this.actionList.SetAction(this.toolBarButton7, this.actCreateModel);
			this.toolBarButton7.ImageIndex = 4;
			this.toolBarButton7.ToolTipText = "Create new model";
			// 
			// mnuModelContextMenuCreate
			// 
			this.actionList.SetAction(this.mnuModelContextMenuCreate, this.actCreateModel);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuModelContextMenuCreate, -1);
			this.mnuModelContextMenuCreate.Index = 2;
			this.mnuModelContextMenuCreate.OwnerDraw = true;
			this.mnuModelContextMenuCreate.Text = "Create new model";
			// 
			// toolBarButton8
			// 
			this.actionList.SetAction(this.toolBarButton8, this.actLoadModel);
			this.toolBarButton8.ImageIndex = 5;
			this.toolBarButton8.ToolTipText = "Open model from file";
			this.toolBarButton8.Visible = false;
			// 
			// toolBarButton9
			// 
			this.actionList.SetAction(this.toolBarButton9, this.actSaveModel);
			this.toolBarButton9.ImageIndex = 6;
			this.toolBarButton9.ToolTipText = "Save model to file";
			// 
			// btnModelProperties
			// 
			this.actionList.SetAction(this.btnModelProperties, this.actModelProperties);
			this.btnModelProperties.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnModelProperties.Enabled = false;
			this.btnModelProperties.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnModelProperties.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnModelProperties.ImageList = this.ActionImageList;
			this.btnModelProperties.Location = new System.Drawing.Point(208, 1);
			this.btnModelProperties.Name = "btnModelProperties";
			this.btnModelProperties.Size = new System.Drawing.Size(104, 18);
			this.btnModelProperties.TabIndex = 13;
			this.btnModelProperties.TabStop = false;
			this.btnModelProperties.Text = "Properties";
			// 
			// mnuFileInstall
			// 
			this.actionList.SetAction(this.mnuFileInstall, this.actInstallModel);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuFileInstall, 1);
			this.mnuFileInstall.Index = 0;
			this.mnuFileInstall.OwnerDraw = true;
			this.mnuFileInstall.Text = "Install model";
			// 
			// mnuFileUninstall
			// 
			this.actionList.SetAction(this.mnuFileUninstall, this.actUninstallModel);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuFileUninstall, 2);
			this.mnuFileUninstall.Index = 1;
			this.mnuFileUninstall.OwnerDraw = true;
			this.mnuFileUninstall.Text = "Uninstall model";
			// 
			// mnuFileEdit
			// 
			this.actionList.SetAction(this.mnuFileEdit, this.actEditModel);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuFileEdit, 3);
			this.mnuFileEdit.Index = 5;
			this.mnuFileEdit.OwnerDraw = true;
			this.mnuFileEdit.Text = "Edit model";
			// 
			// mnuHelpReg
			// 
			this.actionList.SetAction(this.mnuHelpReg, this.actRegister);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuHelpReg, -1);
			this.mnuHelpReg.Index = 4;
			this.mnuHelpReg.OwnerDraw = true;
			this.mnuHelpReg.Text = "Enter registration code";
			// 
			// mnuHelpEmail
			// 
			this.actionList.SetAction(this.mnuHelpEmail, this.actSendEmail);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuHelpEmail, -1);
			this.mnuHelpEmail.Index = 1;
			this.mnuHelpEmail.OwnerDraw = true;
			this.mnuHelpEmail.Text = "Obtain support via e-mail";
			// 
			// mnuHelpHome
			// 
			this.actionList.SetAction(this.mnuHelpHome, this.actHomePage);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuHelpHome, 9);
			this.mnuHelpHome.Index = 0;
			this.mnuHelpHome.OwnerDraw = true;
			this.mnuHelpHome.Text = "Mind Pad home page";
			// 
			// mnuHelpOrder
			// 
			this.actionList.SetAction(this.mnuHelpOrder, this.actOrderOnline);
			this.vSNetMenuProvider1.SetImageIndex(this.mnuHelpOrder, 8);
			this.mnuHelpOrder.Index = 2;
			this.mnuHelpOrder.OwnerDraw = true;
			this.mnuHelpOrder.Text = "Order on-line";
			// 
			// MainMenu
			// 
			this.MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.mnuFile, this.mnuHelp, this.mnuDev });
			// 
			// mnuFile
			// 
			this.vSNetMenuProvider1.SetImageIndex(this.mnuFile, -1);
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.mnuFileInstall, this.mnuFileUninstall, this.mnuFileSep1, this.mnuFileCreate, this.mnuFileOpen, this.mnuFileEdit, this.mnuFileSave, this.mnuFileSep2, this.mnuFileExit });
			this.mnuFile.OwnerDraw = true;
			this.mnuFile.Text = "&File";
			// 
			// mnuFileSep1
			// 
			this.vSNetMenuProvider1.SetImageIndex(this.mnuFileSep1, -1);
			this.mnuFileSep1.Index = 2;
			this.mnuFileSep1.OwnerDraw = true;
			this.mnuFileSep1.Text = "-";
			// 
			// mnuFileSep2
			// 
			this.vSNetMenuProvider1.SetImageIndex(this.mnuFileSep2, -1);
			this.mnuFileSep2.Index = 7;
			this.mnuFileSep2.OwnerDraw = true;
			this.mnuFileSep2.Text = "-";
			// 
			// mnuHelp
			// 
			this.vSNetMenuProvider1.SetImageIndex(this.mnuHelp, -1);
			this.mnuHelp.Index = 1;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.mnuHelpHome, this.mnuHelpEmail, this.mnuHelpOrder, this.mnuHelpSep1, this.mnuHelpReg, this.mnuHelpSep2, this.mnuHelpAbout });
			this.mnuHelp.OwnerDraw = true;
			this.mnuHelp.Text = "&Help";
			// 
			// mnuHelpSep1
			// 
			this.vSNetMenuProvider1.SetImageIndex(this.mnuHelpSep1, -1);
			this.mnuHelpSep1.Index = 3;
			this.mnuHelpSep1.OwnerDraw = true;
			this.mnuHelpSep1.Text = "-";
			// 
			// mnuHelpSep2
			// 
			this.vSNetMenuProvider1.SetImageIndex(this.mnuHelpSep2, -1);
			this.mnuHelpSep2.Index = 5;
			this.mnuHelpSep2.OwnerDraw = true;
			this.mnuHelpSep2.Text = "-";
			// 
			// mnuDev
			// 
			this.vSNetMenuProvider1.SetImageIndex(this.mnuDev, -1);
			this.mnuDev.Index = 2;
			this.mnuDev.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.mnuDevCreateRootModel, this.mnuDevCreateChildModel });
			this.mnuDev.OwnerDraw = true;
			this.mnuDev.Text = "Test";
			this.mnuDev.Visible = false;
			// 
			// mnuDevCreateRootModel
			// 
			this.vSNetMenuProvider1.SetImageIndex(this.mnuDevCreateRootModel, -1);
			this.mnuDevCreateRootModel.Index = 0;
			this.mnuDevCreateRootModel.OwnerDraw = true;
			this.mnuDevCreateRootModel.Text = "Create root model";
			this.mnuDevCreateRootModel.Click += new System.EventHandler(this.mnuDevCreateRootModel_Click);
			// 
			// mnuDevCreateChildModel
			// 
			this.vSNetMenuProvider1.SetImageIndex(this.mnuDevCreateChildModel, -1);
			this.mnuDevCreateChildModel.Index = 1;
			this.mnuDevCreateChildModel.OwnerDraw = true;
			this.mnuDevCreateChildModel.Text = "Create child model";
			this.mnuDevCreateChildModel.Click += new System.EventHandler(this.mnuDevCreateChildModel_Click);
			// 
			// StatusBar
			// 
			this.StatusBar.Location = new System.Drawing.Point(0, 359);
			this.StatusBar.Name = "StatusBar";
			this.StatusBar.Size = new System.Drawing.Size(528, 22);
			this.StatusBar.TabIndex = 0;
			// 
			// OpenFileDialog
			// 
			this.OpenFileDialog.DefaultExt = "*.mdm";
			this.OpenFileDialog.Filter = "Data models (*.mdm)|*.mdm|All files (*.*)|*.*";
			this.OpenFileDialog.RestoreDirectory = true;
			this.OpenFileDialog.Title = "Select Data Model to open";
			// 
			// SaveFileDialog
			// 
			this.SaveFileDialog.DefaultExt = "mdm";
			this.SaveFileDialog.FileName = "NewDataModel";
			this.SaveFileDialog.Filter = "Data models (*.mdm)|*.mdm|All files (*.*)|*.*";
			this.SaveFileDialog.RestoreDirectory = true;
			this.SaveFileDialog.Title = "Select file name to save Data Model";
			// 
			// Label4
			// 
			this.Label4.AutoSize = true;
			this.Label4.Location = new System.Drawing.Point(80, 32);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(118, 17);
			this.Label4.TabIndex = 3;
			this.Label4.Text = "belong to active model";
			this.ToolTip.SetToolTip(this.Label4, "Frame Classes belong to the model being edited are shown in black.\r\nNew FrameCla" +
					"sses can be inherited from these Frame Classes");
			// 
			// Label3
			// 
			this.Label3.AutoSize = true;
			this.Label3.Location = new System.Drawing.Point(8, 32);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(72, 17);
			this.Label3.TabIndex = 2;
			this.Label3.Text = "FrameClasses";
			this.ToolTip.SetToolTip(this.Label3, "Frame Classes belong to the model being edited are shown in black.\r\nNew FrameCla" +
					"sses can be inherited from these Frame Classes");
			// 
			// Label2
			// 
			this.Label2.AutoSize = true;
			this.Label2.ForeColor = System.Drawing.Color.Blue;
			this.Label2.Location = new System.Drawing.Point(8, 48);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(72, 17);
			this.Label2.TabIndex = 1;
			this.Label2.Text = "FrameClasses";
			this.ToolTip.SetToolTip(this.Label2, "Frame Classes belong to the base model for model being edited are shown in blue." +
					"\r\nNew Frame Classes can be inherited from these Frame Classes");
			// 
			// Label5
			// 
			this.Label5.AutoSize = true;
			this.Label5.Location = new System.Drawing.Point(80, 48);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(196, 17);
			this.Label5.TabIndex = 3;
			this.Label5.Text = "belong to base model for active model";
			this.ToolTip.SetToolTip(this.Label5, "Frame Classes belong to the base model for model being edited are shown in blue." +
					"\r\nNew Frame Classes can be inherited from these Frame Classes");
			// 
			// Label1
			// 
			this.Label1.AutoSize = true;
			this.Label1.ForeColor = System.Drawing.Color.DarkGray;
			this.Label1.Location = new System.Drawing.Point(8, 64);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(72, 17);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "FrameClasses";
			this.ToolTip.SetToolTip(this.Label1, "Frame Classes belong to other models are shown in gray.\r\nNew Frame Claasses can " +
					"not be inherited from these Frame Classes");
			// 
			// Label6
			// 
			this.Label6.AutoSize = true;
			this.Label6.Location = new System.Drawing.Point(80, 64);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(120, 17);
			this.Label6.TabIndex = 3;
			this.Label6.Text = "belong to other models";
			this.ToolTip.SetToolTip(this.Label6, "Frame Classes belong to other models are shown in gray.\r\nNew Frame Claasses can " +
					"not be inherited from these Frame Classes");
			// 
			// Panel1
			// 
			this.Panel1.Controls.Add(this.PropertyGrid);
			this.Panel1.Controls.Add(this.Panel2);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.Panel1.Location = new System.Drawing.Point(328, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(200, 359);
			this.Panel1.TabIndex = 4;
			// 
			// PropertyGrid
			// 
			this.PropertyGrid.CommandsVisibleIfAvailable = true;
			this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PropertyGrid.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.PropertyGrid.LargeButtons = false;
			this.PropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.PropertyGrid.Location = new System.Drawing.Point(0, 16);
			this.PropertyGrid.Name = "PropertyGrid";
			this.PropertyGrid.Size = new System.Drawing.Size(200, 343);
			this.PropertyGrid.TabIndex = 0;
			this.PropertyGrid.Text = "PropertyGrid";
			this.PropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.PropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.PropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.PropertyGrid_PropertyValueChanged);
			// 
			// Panel2
			// 
			this.Panel2.Controls.Add(this.lblPropertyGrid);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel2.Location = new System.Drawing.Point(0, 0);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(200, 16);
			this.Panel2.TabIndex = 1;
			// 
			// lblPropertyGrid
			// 
			this.lblPropertyGrid.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblPropertyGrid.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblPropertyGrid.Location = new System.Drawing.Point(0, 0);
			this.lblPropertyGrid.Name = "lblPropertyGrid";
			this.lblPropertyGrid.Size = new System.Drawing.Size(200, 16);
			this.lblPropertyGrid.TabIndex = 0;
			this.lblPropertyGrid.Text = "Properties";
			this.lblPropertyGrid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Splitter1
			// 
			this.Splitter1.Dock = System.Windows.Forms.DockStyle.Right;
			this.Splitter1.Location = new System.Drawing.Point(323, 0);
			this.Splitter1.Name = "Splitter1";
			this.Splitter1.Size = new System.Drawing.Size(5, 359);
			this.Splitter1.TabIndex = 5;
			this.Splitter1.TabStop = false;
			// 
			// FrameClassContextMenu
			// 
			this.FrameClassContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.mnuFrameClassContextMenuRename, this.mnuFrameClassContextMenu1, this.mnuFrameClassContextMenuAdd, this.mnuFrameClassContextMenuRemove, this.mnuTest });
			// 
			// mnuFrameClassContextMenu1
			// 
			this.vSNetMenuProvider1.SetImageIndex(this.mnuFrameClassContextMenu1, -1);
			this.mnuFrameClassContextMenu1.Index = 1;
			this.mnuFrameClassContextMenu1.OwnerDraw = true;
			this.mnuFrameClassContextMenu1.Text = "-";
			// 
			// mnuTest
			// 
			this.vSNetMenuProvider1.SetImageIndex(this.mnuTest, -1);
			this.mnuTest.Index = 4;
			this.mnuTest.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.mnuTestListChildren });
			this.mnuTest.OwnerDraw = true;
			this.mnuTest.Text = "Test";
			this.mnuTest.Visible = false;
			// 
			// mnuTestListChildren
			// 
			this.vSNetMenuProvider1.SetImageIndex(this.mnuTestListChildren, -1);
			this.mnuTestListChildren.Index = 0;
			this.mnuTestListChildren.OwnerDraw = true;
			this.mnuTestListChildren.Text = "List children";
			this.mnuTestListChildren.Click += new System.EventHandler(this.mnuTestListChildren_Click);
			// 
			// MainTabControl
			// 
			this.MainTabControl.Controls.Add(this.tabHierarchy);
			this.MainTabControl.Controls.Add(this.tabEditModel);
			this.MainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainTabControl.Location = new System.Drawing.Point(0, 0);
			this.MainTabControl.Name = "MainTabControl";
			this.MainTabControl.SelectedIndex = 0;
			this.MainTabControl.Size = new System.Drawing.Size(323, 359);
			this.MainTabControl.TabIndex = 8;
			this.MainTabControl.SelectedIndexChanged += new System.EventHandler(this.MainTabControl_SelectedIndexChanged);
			// 
			// tabHierarchy
			// 
			this.tabHierarchy.Controls.Add(this.ModelTreePanel);
			this.tabHierarchy.Controls.Add(this.ToolBar2);
			this.tabHierarchy.Location = new System.Drawing.Point(4, 22);
			this.tabHierarchy.Name = "tabHierarchy";
			this.tabHierarchy.Size = new System.Drawing.Size(315, 333);
			this.tabHierarchy.TabIndex = 1;
			this.tabHierarchy.Text = "Model hierarchy";
			// 
			// ModelTreePanel
			// 
			this.ModelTreePanel.ContextMenu = this.ModelContextMenu;
			this.ModelTreePanel.Controls.Add(this.lblExpiredNote1);
			this.ModelTreePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ModelTreePanel.Location = new System.Drawing.Point(0, 28);
			this.ModelTreePanel.Name = "ModelTreePanel";
			this.ModelTreePanel.Size = new System.Drawing.Size(315, 305);
			this.ModelTreePanel.TabIndex = 5;
			// 
			// ModelContextMenu
			// 
			this.ModelContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.mnuModelContextMenuEdit, this.mnuModelContextMenu1, this.mnuModelContextMenuCreate, this.mnuModelContextMenuInstall, this.mnuModelContextMenuUninstall });
			this.ModelContextMenu.Popup += new System.EventHandler(this.ModelContextMenu_Popup);
			// 
			// mnuModelContextMenu1
			// 
			this.vSNetMenuProvider1.SetImageIndex(this.mnuModelContextMenu1, -1);
			this.mnuModelContextMenu1.Index = 1;
			this.mnuModelContextMenu1.OwnerDraw = true;
			this.mnuModelContextMenu1.Text = "-";
			// 
			// ToolBar2
			// 
			this.ToolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.ToolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] { this.toolBarButton7, this.toolBarButton5, this.toolBarButton6 });
			this.ToolBar2.DropDownArrows = true;
			this.ToolBar2.ImageList = this.ActionImageList;
			this.ToolBar2.Location = new System.Drawing.Point(0, 0);
			this.ToolBar2.Name = "ToolBar2";
			this.ToolBar2.ShowToolTips = true;
			this.ToolBar2.Size = new System.Drawing.Size(315, 28);
			this.ToolBar2.TabIndex = 4;
			this.ToolBar2.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			// 
			// tabEditModel
			// 
			this.tabEditModel.Controls.Add(this.FrameClassTreeViewPanel);
			this.tabEditModel.Controls.Add(this.LegendPanel);
			this.tabEditModel.Controls.Add(this.Panel3);
			this.tabEditModel.Controls.Add(this.ToolBar1);
			this.tabEditModel.Location = new System.Drawing.Point(4, 22);
			this.tabEditModel.Name = "tabEditModel";
			this.tabEditModel.Size = new System.Drawing.Size(315, 333);
			this.tabEditModel.TabIndex = 0;
			this.tabEditModel.Text = "Edit model";
			// 
			// FrameClassTreeViewPanel
			// 
			this.FrameClassTreeViewPanel.Controls.Add(this.lblExpiredNote2);
			this.FrameClassTreeViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FrameClassTreeViewPanel.Location = new System.Drawing.Point(0, 48);
			this.FrameClassTreeViewPanel.Name = "FrameClassTreeViewPanel";
			this.FrameClassTreeViewPanel.Size = new System.Drawing.Size(315, 197);
			this.FrameClassTreeViewPanel.TabIndex = 9;
			// 
			// LegendPanel
			// 
			this.LegendPanel.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.LegendPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LegendPanel.Controls.Add(this.Label7);
			this.LegendPanel.Controls.Add(this.Label4);
			this.LegendPanel.Controls.Add(this.Label3);
			this.LegendPanel.Controls.Add(this.Label2);
			this.LegendPanel.Controls.Add(this.Label1);
			this.LegendPanel.Controls.Add(this.Label6);
			this.LegendPanel.Controls.Add(this.Label5);
			this.LegendPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.LegendPanel.Location = new System.Drawing.Point(0, 245);
			this.LegendPanel.Name = "LegendPanel";
			this.LegendPanel.Size = new System.Drawing.Size(315, 88);
			this.LegendPanel.TabIndex = 13;
			// 
			// Label7
			// 
			this.Label7.AutoSize = true;
			this.Label7.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Label7.Location = new System.Drawing.Point(24, 8);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(54, 19);
			this.Label7.TabIndex = 4;
			this.Label7.Text = "Legend";
			// 
			// Panel3
			// 
			this.Panel3.Controls.Add(this.btnModelProperties);
			this.Panel3.Controls.Add(this.lblModel);
			this.Panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel3.Location = new System.Drawing.Point(0, 28);
			this.Panel3.Name = "Panel3";
			this.Panel3.Size = new System.Drawing.Size(315, 20);
			this.Panel3.TabIndex = 12;
			// 
			// lblModel
			// 
			this.lblModel.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblModel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblModel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblModel.Location = new System.Drawing.Point(0, 0);
			this.lblModel.Name = "lblModel";
			this.lblModel.Size = new System.Drawing.Size(315, 20);
			this.lblModel.TabIndex = 14;
			this.lblModel.Text = "(no active model)";
			this.lblModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ToolBar1
			// 
			this.ToolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.ToolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] { this.toolBarButton8, this.toolBarButton9, this.toolBarButton10, this.toolBarButton1, this.toolBarButton2, this.toolBarButton3, this.toolBarButton4 });
			this.ToolBar1.DropDownArrows = true;
			this.ToolBar1.ImageList = this.ActionImageList;
			this.ToolBar1.Location = new System.Drawing.Point(0, 0);
			this.ToolBar1.Name = "ToolBar1";
			this.ToolBar1.ShowToolTips = true;
			this.ToolBar1.Size = new System.Drawing.Size(315, 28);
			this.ToolBar1.TabIndex = 10;
			this.ToolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			// 
			// toolBarButton10
			// 
			this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.ImageIndex = 1;
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// mnuListChildren
			// 
			this.vSNetMenuProvider1.SetImageIndex(this.mnuListChildren, -1);
			this.mnuListChildren.Index = -1;
			this.mnuListChildren.OwnerDraw = true;
			this.mnuListChildren.Text = "List children";
			// 
			// vSNetMenuProvider1
			// 
			this.vSNetMenuProvider1.ImageList = this.ActionImageList;
			// 
			// lblExpiredNote1
			// 
			this.lblExpiredNote1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblExpiredNote1.BackColor = System.Drawing.Color.White;
			this.lblExpiredNote1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblExpiredNote1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblExpiredNote1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblExpiredNote1.ForeColor = System.Drawing.Color.Red;
			this.lblExpiredNote1.Location = new System.Drawing.Point(8, 256);
			this.lblExpiredNote1.Name = "lblExpiredNote1";
			this.lblExpiredNote1.Size = new System.Drawing.Size(292, 20);
			this.lblExpiredNote1.TabIndex = 10;
			this.lblExpiredNote1.Text = "Mind Pad has expired. Running in read only mode!";
			this.lblExpiredNote1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblExpiredNote1.Visible = false;
			// 
			// lblExpiredNote2
			// 
			this.lblExpiredNote2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblExpiredNote2.BackColor = System.Drawing.Color.White;
			this.lblExpiredNote2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblExpiredNote2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblExpiredNote2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblExpiredNote2.ForeColor = System.Drawing.Color.Red;
			this.lblExpiredNote2.Location = new System.Drawing.Point(8, 152);
			this.lblExpiredNote2.Name = "lblExpiredNote2";
			this.lblExpiredNote2.Size = new System.Drawing.Size(292, 20);
			this.lblExpiredNote2.TabIndex = 10;
			this.lblExpiredNote2.Text = "Mind Pad has expired. Running in read only mode!";
			this.lblExpiredNote2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblExpiredNote2.Visible = false;
			// 
			// MindPadDataModelEditorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(528, 381);
			this.Controls.Add(this.MainTabControl);
			this.Controls.Add(this.Splitter1);
			this.Controls.Add(this.Panel1);
			this.Controls.Add(this.StatusBar);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
			this.Menu = this.MainMenu;
			this.MinimumSize = new System.Drawing.Size(536, 410);
			this.Name = "MindPadDataModelEditorForm";
			this.Text = "Mind Pad Data Model editor";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MindPadDataModelEditorForm_Closing);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.MainTabControl.ResumeLayout(false);
			this.tabHierarchy.ResumeLayout(false);
			this.ModelTreePanel.ResumeLayout(false);
			this.tabEditModel.ResumeLayout(false);
			this.FrameClassTreeViewPanel.ResumeLayout(false);
			this.LegendPanel.ResumeLayout(false);
			this.Panel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion //Designer Code

		#region Custom implementation

		/// <summary>
		/// Close raises Closing, so the exit confirmation in MindPadDataModelEditorForm_Closing
		/// also applies here.
		/// </summary>
		private void actExit_Execute(object sender, System.EventArgs e)
		{
			Close();
		}

		private void actAddFrameClass_Execute(object sender, System.EventArgs e)
		{
			// Classes are added to the edited model, so there is nothing to do before one is edited.
			if (ActiveModel == null)
				return;
			// A null selection is passed on as a null parent, the same value
			// mnuDevCreateRootModel_Click uses when it adds a top-level class.
			FrameClass fc = FrameClassTreeView.SelectedFrameClass;
			TreeNode node = FrameClassTreeView.SelectedNode;
			// The default name comes from the count of all nodes in the tree, subtrees included;
			// with 5 nodes shown the new class is named "FrameClass_5".
			FrameClass newFC = ActiveModel.AddFrameClass("FrameClass_" + FrameClassTreeView.GetNodeCount(true), fc);
			// The node is captured before the add so the new child appears under it on refresh,
			// and only then is the new class selected.
			FrameClassTreeView.RefreshNode(node);
			FrameClassTreeView.SelectedFrameClass = newFC;
			RefreshTitles();
		}

		private void actEditFrameClass_Execute(object sender, System.EventArgs e)
		{
			// Assumes a node is selected. BeforeLabelEdit cancels the edit when the action is
			// disabled, and AfterLabelEdit writes the accepted name back to the class.
			TreeNode node = FrameClassTreeView.SelectedNode;
			node.BeginEdit();
		}

		private void actRemoveFrameClass_Execute(object sender, System.EventArgs e)
		{
			// Nothing to remove while no class is selected.
			if (FrameClassTreeView.SelectedFrameClass == null)
				return;
			// The parent class and its node are looked up before the removal, so the tree can be
			// refreshed and the selection moved to the parent afterwards.
			FrameClass parentFC = FrameClassTreeView.SelectedFrameClass.Ancestor;
			TreeNode parentNode;
			if (parentFC != null)
			{
				parentNode = FrameClassTreeView.NodeFromFrameClass(parentFC);
			}
			else
			{
				// A top-level class has no ancestor, so a null node is refreshed and the selection
				// is cleared.
				parentNode = null;
			}

			// The class is removed from the model that owns it, which is read from the class
			// itself rather than from ActiveModel.
			Model md = FrameClassTreeView.SelectedFrameClass.Model;
			md.RemoveFrameClass(FrameClassTreeView.SelectedFrameClass);
			FrameClassTreeView.RefreshNode(parentNode);
			FrameClassTreeView.SelectedFrameClass = parentFC;
			RefreshTitles();
		}

		private void actCreateModel_Execute(object sender, System.EventArgs e)
		{
			SaveFileDialog.InitialDirectory = mAppGlobals.ModelsFolder;
			if (SaveFileDialog.ShowDialog() == DialogResult.OK)
			{
				// With a model selected in the hierarchy the new model derives from that model's
				// identity; otherwise it becomes a new root and is shown as the tree's root.
				if (ModelTreeView.SelectedModel != null)
				{
					ActiveModel = ModelManager.CreateModel(ModelTreeView.SelectedModel.Identity);
				}
				else
				{
					ActiveModel = ModelManager.CreateModel(null);
					ModelTreeView.RootModel = ActiveModel;
				}
				mLastSavedFileName = SaveFileDialog.FileName;
				// The model name comes from the chosen file; "C:\Models\Shapes.mdm" gives
				// "Shapes".
				ActiveModel.Identity.Name = Path.GetFileNameWithoutExtension(SaveFileDialog.FileName);
				// The model is written to disk right away, whether or not it can be installed.
				ModelManager.SaveModelAs(ActiveModel, mLastSavedFileName);

				// Installs only when the chosen file's folder matches ModelsFolder; any other
				// folder leaves the model saved but uninstalled and shows a warning.
				if (Borland.Vcl.SysUtils.Unit.SameFileName(Path.GetDirectoryName(SaveFileDialog.FileName), mAppGlobals.ModelsFolder))
				{
					ModelManager.InstallModel(mLastSavedFileName);
					FrameClassTreeView.RefreshNodes();
					ModelTreeView.RefreshView();
				}
				else
				{
					MessageBox.Show("Model must be placed in folder " + mAppGlobals.ModelsFolder+ " to be able to install.", "Mind Map",
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				}

			}
		}

		private void actSaveModel_Execute(object sender, System.EventArgs e)
		{
			if (mActiveModel != null)
			{
				// A model that has never had its own file name is saved under mLastSavedFileName;
				// otherwise it goes back to its own file.
				if (string.IsNullOrEmpty(mActiveModel.FileName))
				{
					ModelManager.SaveModelAs(mActiveModel, mLastSavedFileName);
				}
				else
				{
					ModelManager.SaveModel(mActiveModel);
				}

				// Refreshes the title so the "(not saved)" marker follows the model's Modified
				// flag.
				RefreshTitles();
				RefreshStatusBar("Model saved");
			}
		}

		private void actLoadModel_Execute(object sender, System.EventArgs e)
		{

		}

		private void MainTabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = MainTabControl.SelectedIndex;
			// Only the hierarchy tab (index 0) is handled: on return to it, the grid again shows
			// the selected model's identity, built with flag true as in
			// ModelTreeView_SelectedModelChanged.
			if (index == 0)
			{
				if (ModelTreeView.SelectedModel != null)
				{
					PropertyGrid.SelectedObject =
						new FendaTor.MindPad.Gui.TypeDescriptors.ModelIdentityProxy(ModelTreeView.SelectedModel.Identity, true);
				}
				else
					PropertyGrid.SelectedObject = null;
			}
		}

		private void ModelContextMenu_Popup(object sender, System.EventArgs e)
		{
			// Runs just before the context menu opens, so Edit is offered only while a model is
			// selected.
			actEditModel.Enabled = (ModelTreeView.SelectedModel != null);
		}

		private void actEditModel_Execute(object sender, System.EventArgs e)
		{
			// The selected model becomes active, the editor switches to the edit tab, and the
			// model's first frame class is selected; if there is no model or no class, the
			// selection is cleared.
			ActiveModel = ModelTreeView.SelectedModel;
			MainTabControl.SelectedTab = tabEditModel;
			if (ActiveModel != null && ActiveModel.FrameClasses.Count > 0)
			{
				FrameClassTreeView.SelectedFrameClass = mActiveModel.FrameClasses[0];
			}
			else
			{
				FrameClassTreeView.SelectedFrameClass = null;
			}
		}

		private void mnuDevCreateRootModel_Click(object sender, System.EventArgs e)
		{
			// Developer helper; refuses to run when a root model is already installed.
			if (ModelManager.RootModel != null)
			{
				MessageBox.Show("Root model is already defined");
				return;
			}

			Model model = ModelManager.CreateModel(null);
			model.Identity.Name = "Base model";
			// Builds base1 with children base11 and base12, then eleven children base13_0 to
			// base13_10 under base12, for 14 classes in all.
			FrameClass fc = model.AddFrameClass("base1", null);
			model.AddFrameClass("base11", fc);
			fc = model.AddFrameClass("base12", fc);
			for (int i = 0; i < 11; i++)
			{
				model.AddFrameClass("base13_" + i, fc);
			}
			// Saved under a bare file name, so the path resolves against the process's current
			// directory, and installed from that path.
			ModelManager.SaveModelAs(model, "base.mdm");
			ModelManager.InstallModel("base.mdm");
			FrameClassTreeView.RefreshNodes();
			ModelTreeView.RootModel = model;
			MessageBox.Show("Done!");
		}

		private void mnuDevCreateChildModel_Click(object sender, System.EventArgs e)
		{
			// Expects an installed root model with at least one frame class; the new model derives
			// from the root's identity.
			FrameClass rootFC = ModelManager.RootModel.FrameClasses[0];
			Model model = ModelManager.CreateModel(ModelManager.RootModel.Identity);
			model.Identity.Name = "Child Model";
			String objval = "10";
			if (Borland.Vcl.Dialogs.Unit.InputQuery("MindPad test", "Number of children", ref objval))
			{
				// Non-numeric input makes int.Parse throw; an entry of "3" adds child1_1 to
				// child1_3 under child1.
				int count = int.Parse(objval);
				FrameClass child1 = model.AddFrameClass("child1", rootFC);
				for (int i = 1; i <= count; i++)
				{
					model.AddFrameClass("child1_" + i, child1);
				}
				ModelManager.SaveModelAs(model, "child.mdm");
				// Installed from the Model object here, where the root helper installs from a file
				// path.
				ModelManager.InstallModel(model);
				FrameClassTreeView.RefreshNodes();
				ModelTreeView.RefreshView();
				MessageBox.Show("Done!");
			}
		}

		private void actModelProperties_Execute(object sender, System.EventArgs e)
		{
			// Shows the active model's identity with flag false. The properties button is disabled
			// while ActiveModel is null, through the setter.
			PropertyGrid.SelectedObject =
				new FendaTor.MindPad.Gui.TypeDescriptors.ModelIdentityProxy(mActiveModel.Identity, false);
		}

		private void actUninstallModel_Execute(object sender, System.EventArgs e)
		{
			Model model = ModelTreeView.SelectedModel;
			// Only a selected model with a non-empty file name is uninstalled, and only after the
			// user answers Yes.
			if (model != null && !string.IsNullOrEmpty(model.FileName) &&
				MessageBox.Show("Uninstall model " + model.Identity.Name + " and all descendant models?", "MindPad", MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
			{
				ModelManager.UninstallModel(model);
				// If uninstalling removed the root, the hierarchy tree is cleared instead of
				// refreshed; the frame-class tree is refreshed in both cases.
				if (ModelManager.RootModel == null)
				{
					ModelTreeView.RootModel = null;
				}
				else
				{
					ModelTreeView.RefreshView();
				}
				FrameClassTreeView.RefreshNodes();
			}
		}

		private void mnuTestListChildren_Click(object sender, System.EventArgs e)
		{
			int count;
			int i;
			FrameClass fc;
			String strHolder = "";
			fc = FrameClassTreeView.SelectedFrameClass;
			// Holds the last index rather than the count, so the loop runs i <= count; with no
			// children count is -1 and the message is empty.
			count = fc.Children.Count - 1;
			for (i = 0; i <= count; i++)
			{
				strHolder += fc.Children[i].Name + "\r\n";

			}
			MessageBox.Show(strHolder);
		}

		private void PropertyGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			// An identity edit, such as a rename, can change the hierarchy labels and the title,
			// so both are refreshed.
			if (PropertyGrid.SelectedObject.GetType().Equals(typeof(FendaTor.MindPad.Gui.TypeDescriptors.ModelIdentityProxy)))
			{
				this.ModelTreeView.RefreshView();
				RefreshTitles();
			}
			else if (PropertyGrid.SelectedObject.GetType().Equals(typeof(FendaTor.MindPad.Gui.TypeDescriptors.FrameClassProxy))
				&& e.ChangedItem.Label == "Name")
			{
				// Only a Name change on a frame class affects the tree, so the new value is copied
				// to the selected node's text.
				this.FrameClassTreeView.SelectedNode.Text = e.ChangedItem.Value as string;
			}
		}

		private void actInstallModel_Execute(object sender, System.EventArgs e)
		{
			OpenFileDialog.InitialDirectory = mAppGlobals.ModelsFolder;
			if (OpenFileDialog.ShowDialog() == DialogResult.OK)
			{
				ModelManager.InstallModel(OpenFileDialog.FileName);
				// The root is reassigned because installing can create the first root model.
				ModelTreeView.RootModel = ModelManager.RootModel;
				ModelTreeView.RefreshView();
				FrameClassTreeView.RefreshNodes();
			}
		}

		private void actAbout_Execute(object sender, System.EventArgs e)
		{
			FendaTor.MindPad.Gui.AboutForm.AboutForm aboutForm = new FendaTor.MindPad.Gui.AboutForm.AboutForm(this);
			try
			{
				// The dialog is modal, and the finally block disposes it even if ShowDialog
				// throws.
				aboutForm.ShowDialog();
			}
			finally
			{
				aboutForm.Dispose();
			}
		}

		private void actHomePage_Execute(object sender, System.EventArgs e)
		{
			// Opens the product page with the shell "open" verb; the final 1 asks for a normally
			// shown window.
			Borland.Vcl.ShellAPI.Unit.ShellExecute(0,"open","http://www.product-site.example","","",1);
		}

		private void actRegister_Execute(object sender, System.EventArgs e)
		{
			FendaTor.MindPad.Gui.RegForm.MindPadRegForm regForm = new FendaTor.MindPad.Gui.RegForm.MindPadRegForm(this);
			try
			{
				// Only a restart prompt follows a successful registration; the title and read-only
				// state were fixed in the constructor and are not updated here.
				if (regForm.ShowDialog() == DialogResult.OK)
				{
					MessageBox.Show("Thank you for your registration.\r\nPlease, restart the application.", "Registration",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			finally
			{
				regForm.Dispose();
			}
		}

		private void actSendEmail_Execute(object sender, System.EventArgs e)
		{
			// Opens the default mail client through a mailto link with a preset subject.
			Borland.Vcl.ShellAPI.Unit.ShellExecute(0,"open","mailto:support@product-site.example?subject=MindPad_version_1_1","","",1);
		}

		private void actOrderOnline_Execute(object sender, System.EventArgs e)
		{
			Borland.Vcl.ShellAPI.Unit.ShellExecute(0,"open","http://www.product-site.example/ordering.htm?mp_ver_1_1","","",1);
		}

		private void MindPadDataModelEditorForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancels the close when the user answers No, which is also the default button; this
			// covers both the Exit action and the window's close box.
			e.Cancel = MessageBox.Show("Exit data model editor?", "Mind Pad model editor", MessageBoxButtons.YesNo,
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				// Releases every component added to the container in InitializeComponent.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override object GetService(Type serviceType)
		{
			// The injected provider wins, and the form's own site is asked only when it returns
			// null; if both return null, the caller gets null.
			object service = mServiceProvider.GetService(serviceType);
			if (service == null)
			{
				service = base.GetService(serviceType);
			}
			return service;
		}

		object System.IServiceProvider.GetService(Type serviceType)
		{
			// Callers holding the form as an IServiceProvider get the same two-step lookup as the
			// protected override.
			return GetService(serviceType);
		}

		private void FrameClassTreeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// WinForms passes a null Label when the text was not changed, so only a real,
			// non-empty name is applied; the grid is then refreshed to show it.
			if (!string.IsNullOrEmpty(e.Label) && !e.CancelEdit)
			{
				FrameClassTreeView.SelectedFrameClass.Name = e.Label;
				PropertyGrid.Refresh();
			}
		}

		private void FrameClassTreeView_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// In-place renaming follows the action's Enabled state, which the selection handler
			// sets only for classes of the active model.
			e.CancelEdit = !actEditFrameClass.Enabled;
		}

		private void FrameClassTreeView_MouseHover(object sender, System.EventArgs e)
		{

		}

		private void FrameClassTreeView_SelectedFrameClassChanged(object sender, FendaTor.MindPad.Gui.FrameClassTreeView.FrameClassTreeViewEventArgs e)
		{
			if (e.SelectedFrameClass != null)
			{
				// The grid edits the selected class through a FrameClassProxy, so
				// PropertyGrid_PropertyValueChanged recognises that case by the proxy type.
				PropertyGrid.SelectedObject = new FendaTor.MindPad.Gui.TypeDescriptors.FrameClassProxy(e.SelectedFrameClass);
				Model fcModel = FrameClassTreeView.SelectedFrameClass.Model;
				// Classes from base or other models appear in the tree too, but only those owned
				// by the active model may be renamed.
				actEditFrameClass.Enabled = fcModel.Equals(mActiveModel);
				// Shows the node path plus the description, for example "base1\base12 : text",
				// using the tree's path separator.
				RefreshStatusBar(FrameClassTreeView.SelectedNode.FullPath + " : " + e.SelectedFrameClass.Description);
			}
			else
			{
				PropertyGrid.SelectedObject = null;
				actEditFrameClass.Enabled = false;
				RefreshStatusBar("");
			}
		}

		private void ModelTreeView_DoubleClick(object sender, System.EventArgs e)
		{
			if (ModelTreeView.SelectedModel != null)
			{
				// A double click on a selected model behaves like the Edit model action.
				actEditModel_Execute(this, EventArgs.Empty);
			}
		}

		private void ModelTreeView_SelectedModelChanged(object sender, System.EventArgs e)
		{
			if (ModelTreeView.SelectedModel != null)
			{
				// Flag true here matches the tab-switch handler; the properties action uses false.
				PropertyGrid.SelectedObject =
					new FendaTor.MindPad.Gui.TypeDescriptors.ModelIdentityProxy(ModelTreeView.SelectedModel.Identity, true);
			}
			else
				PropertyGrid.SelectedObject = null;
		}

		private void RefreshStatusBar(String Value)
		{
			StatusBar.Text = Value;
		}

		private void RefreshTitles()
		{
			String Value;
			if (mActiveModel != null)
			{
				// For a modified model named "Shapes" the label reads "Active model: Shapes (not
				// saved)".
				Value = "Active model: " + mActiveModel.Identity.Name;
				if(mActiveModel.Modified)
				{
					Value += " (not saved)";
				}
			}
			else
			{
				Value = "(no active model)";
			}
			lblModel.Text = Value;
		}

		#endregion //Custom implementation

		[System.ComponentModel.Browsable(false)]
		public Model ActiveModel
		{
			get {
				return mActiveModel;
			}
			set {
				// The frame-class tree and the properties button are enabled only while a model is
				// active, and the title is refreshed in both cases.
				mActiveModel = value;
				FrameClassTreeView.ActiveModel = mActiveModel;
				if (mActiveModel != null)
				{
					FrameClassTreeView.Enabled = true;
					btnModelProperties.Enabled = true;
				}
				else
				{
					FrameClassTreeView.Enabled = false;
					btnModelProperties.Enabled = false;
				}
				RefreshTitles();
			}
		}

		public MindPadDataModelEditorForm(System.IServiceProvider srvProv)
		{
			// Called before anything else in the constructor, ahead of all controls.
			FendaTor.MindPad.Gui.ViewBuilder.ViewBuilderManager.Initialize();
			mServiceProvider = srvProv;
			// Read before InitializeComponent, since later constructor steps use ModelsFolder and
			// DeveloperMode.
			mAppGlobals = ((IAppGlobals)srvProv.GetService(typeof(IAppGlobals)));
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Get Id Info
			IRegInfo iRegInfo = srvProv.GetService(typeof(IRegInfo)) as IRegInfo;
			// A registered user gets the plain title; otherwise DaysLeft 7 yields "[UNREGISTERED -
			// 7 day(s) left]", and a negative value yields the expired title.
			if (string.IsNullOrEmpty(iRegInfo.UserName))
			{
				if (iRegInfo.DaysLeft >= 0)
				{
					this.Text = String.Format("Mind Pad data model editor [UNREGISTERED - {0} day(s) left]", iRegInfo.DaysLeft);
				}
				else
					this.Text = "Mind Pad data model editor [EXPIRED - Running in read only mode]";
			}
			else
			{
				this.Text = "Mind Pad data model editor";
			}
			// Read-only mode follows the Expired flag rather than DaysLeft or the user name.
			mReadOnly = iRegInfo.Expired;

			// Init FrameClassTreeView
			FrameClassTreeView = new FendaTor.MindPad.Gui.FrameClassTreeView.FrameClassTreeView();
			FrameClassTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			FrameClassTreeView.ContextMenu = FrameClassContextMenu;
			FrameClassTreeView.SelectedFrameClassChanged += new FendaTor.MindPad.Gui.FrameClassTreeView.FrameClassTreeViewEventHandler(this.FrameClassTreeView_SelectedFrameClassChanged);
			FrameClassTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.FrameClassTreeView_AfterLabelEdit);
			FrameClassTreeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.FrameClassTreeView_BeforeLabelEdit);
			FrameClassTreeView.MouseHover += new System.EventHandler(this.FrameClassTreeView_MouseHover);
			// Nodes are filled before any model is active, so the tree shows the installed models'
			// classes from the start.
			FrameClassTreeView.RefreshNodes();
			FrameClassTreeViewPanel.Controls.Add(FrameClassTreeView);

			// Init ModelTreeView
			ModelTreeView = new FendaTor.MindPad.Gui.ModelTreeView.ModelTreeView();
			ModelTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			// Shows whatever root ModelManager already holds, which is null when nothing is
			// installed.
			ModelTreeView.RootModel = ModelManager.RootModel;
			ModelTreeView.DoubleClick += new System.EventHandler(this.ModelTreeView_DoubleClick);
			ModelTreeView.SelectedModelChanged += new System.EventHandler(this.ModelTreeView_SelectedModelChanged);
			ModelTreePanel.Controls.Add(ModelTreeView);

			// Init selection
			mWorkFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
							 "MindPad\\ModelEditor");

			// Must come after both tree views exist; it starts the editor with the frame-class
			// tree disabled and "(no active model)" in the title.
			ActiveModel = null;

			// Development functions
			if (mAppGlobals.DeveloperMode)
			{
				// Developer mode only reveals the test menus; their handlers are wired in
				// InitializeComponent either way.
				mnuDev.Visible = true;
				mnuTest.Visible = true;
			}

			if (ReadOnly == true)
			{
				// Read-only mode disables every editing action and the grid, and reveals the
				// expired notes on both tabs.
				actInstallModel.Enabled = false;
				actUninstallModel.Enabled = false;
				actCreateModel.Enabled = false;
				actSaveModel.Enabled = false;
				actAddFrameClass.Enabled = false;
				actEditFrameClass.Enabled = false;
				actRemoveFrameClass.Enabled = false;
				PropertyGrid.Enabled = false;

				lblExpiredNote1.Visible = true;
				lblExpiredNote2.Visible = true;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool ReadOnly
		{
			get {
				return mReadOnly;
			}
		}
	}
}
