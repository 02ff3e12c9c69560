/*
 * Runs the main window of a mind-map editor. The window builds its menus, toolbars and context
 * menus from shared actions and holds the open Project. It edits the project only through UndoMan:
 * each change is queued with Do and closed as one undo step by Commit, and UndoMan_AfterOperation
 * marks the project modified. ClosingProjectIsOK then asks before the project is replaced or the
 * window closes. Fields shared across handlers carry cross-event state: dragMarker and mouseStart
 * for the insertion point, findEnum for searches, pageHelper for printing, and macroFiles for the
 * Macros menu. The window is also a project view (UpdateView) and a service provider.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Hyperlink;
using FendaTor.MindPad.Gui.Controls;
using FendaTor.MindPad.Gui.Commands;
using FendaTor.MindPad.Gui.UndoMan;

using Action = CDiese.Actions.Action;
using ActionList = CDiese.Actions.ActionList;

namespace FendaTor.MindPad.MainForm
{
	/// <summary>
	/// Main window of the application.
	/// </summary>
	public class MindPadMainForm : System.Windows.Forms.Form, FendaTor.MindPad.DataModel.Core.IProjectView, IServiceProvider
	{
		#region Designer construct
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mmMainMenu;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miFileExit;
		private System.Windows.Forms.MenuItem miFileNew;
		private System.Windows.Forms.MenuItem miFileOpen;
		private System.Windows.Forms.MenuItem miFileSave;
		private System.Windows.Forms.MenuItem miFileSaveAs;
		private System.Windows.Forms.MenuItem miFileSep2;
		private System.Windows.Forms.StatusBar sbMainStatusBar;
		private System.Windows.Forms.MenuItem miEdit;
		private System.Windows.Forms.OpenFileDialog ofdOpenFileDialog;
		private System.Windows.Forms.SaveFileDialog sfdSaveFileDialog;
		private System.Windows.Forms.ImageList ilImageList;
		/// <summary>
		/// Each menu item and toolbar button is bound to one Action through SetAction, so Enabled,
		/// Checked, Visible and Execute set on the action apply to every control bound to it.
		/// </summary>
		private ActionList mainActionList;
		private Action actionFileExit;
		private Action actionFileOpen;
		private Action actionFileSave;
		private Action actionFileSaveAs;
		private Action actionFileNew;
		private Action actionScriptEditor;
		private System.Windows.Forms.MenuItem miTools;
		private System.Windows.Forms.MenuItem miToolsScriptEditor;
		private System.Windows.Forms.Panel pnlGridHost;
		private System.Windows.Forms.PropertyGrid grid;
		private System.Windows.Forms.Panel pnlPropertiesCaption;
		private System.Windows.Forms.Label lblProperties;
		private System.Windows.Forms.ToolBar workspaceToolBar;
		private System.Windows.Forms.Splitter splFrameStyles;
		private System.Windows.Forms.Panel pnlWorkspaceView;
		private Action actionAddFrame;
		private Action actionAddLink;
		private Action actionWorkspaceSelect;
		private System.Windows.Forms.ToolBarButton tbbSelect;
		private System.Windows.Forms.ToolBarButton tbbAddFrame;
		private System.Windows.Forms.ToolBarButton tbbAddLink;
		private System.Windows.Forms.ToolBarButton tbbDelete;
		private FendaTor.MindPad.Gui.Controls.WorkspaceViewControl workspaceView;
		private Action actionShowPrintPreview;
		private System.Windows.Forms.MenuItem miFileSep1;
		private System.Windows.Forms.MenuItem miFilePrintPreview;
		private System.Windows.Forms.PageSetupDialog dlgPageSetup;
		private Action actionPageSetup;
		private System.Windows.Forms.MenuItem miFilePageSetup;
		private System.Windows.Forms.PrintPreviewDialog dlgPrintPreview;
		private System.Drawing.Printing.PrintDocument printDocument;
		private Action actionFilePrint;
		private System.Windows.Forms.MenuItem miFilePrint;
		private Action actionViewFrameStyles;
		private System.Windows.Forms.MenuItem miView;
		private System.Windows.Forms.MenuItem miViewFrameStyles;
		private Action actionAddFrameStyle;
		private Action actionDeleteStyle;
		private Action actionOptionsProject;
		private System.Windows.Forms.MenuItem miEditProjectOptions;
		/// <summary>
		/// Right-click menu of the workspace; cmWorkspace_Popup decides which hyperlink items it
		/// shows each time it opens.
		/// </summary>
		private System.Windows.Forms.ContextMenu cmWorkspace;
		private System.Windows.Forms.MenuItem miWorkspaceProjectOptions;
		private Action actionDelete;
		private System.Windows.Forms.MenuItem miEditDelete;
		private System.Windows.Forms.MenuItem miEditSep2;
		private System.Windows.Forms.MenuItem miWorkspaceDelete;
		private System.Windows.Forms.MenuItem miMacros;
		private Action actionAddLinkStyle;
		private System.Windows.Forms.Panel pnlFrameStyles;
		private System.Windows.Forms.Panel pnlLinkStyles;
		/// <summary>
		/// Filled by UpdateView with FrameStyleProxy items; sorted and multi-select, and its
		/// selection is what actionDeleteStyles_Execute deletes when it has focus.
		/// </summary>
		private System.Windows.Forms.ListBox lbFrameStyles;
		/// <summary>
		/// Filled by UpdateView with LinkStyleProxy items; unlike the frame list it keeps the
		/// project's own order.
		/// </summary>
		private System.Windows.Forms.ListBox lbLinkStyles;
		private System.Windows.Forms.Label lblFrameStyles;
		private System.Windows.Forms.Label lblLinkStyles;
		private System.Windows.Forms.ContextMenu cmStyles;
		/// <summary>
		/// The Tag of each scale action holds its factor, which OnWorkspaceScaleChange converts to
		/// the view scale.
		/// </summary>
		private Action actionWorkspaceScale100;
		private Action actionWorkspaceScale50;
		private Action actionWorkspaceScale25;
		private Action actionWorkspaceScale10;
		private Action actionWorkspaceScale150;
		private Action actionWorkspaceScale200;
		private System.Windows.Forms.MenuItem miViewScale;
		private System.Windows.Forms.MenuItem miView10;
		private System.Windows.Forms.MenuItem miView200;
		private System.Windows.Forms.MenuItem miView150;
		private System.Windows.Forms.MenuItem miView100;
		private System.Windows.Forms.MenuItem miView50;
		private System.Windows.Forms.MenuItem miView25;
		private System.Windows.Forms.MenuItem miScale;
		private System.Windows.Forms.MenuItem miWorkspaceScale;
		private System.Windows.Forms.MenuItem miWorkspaceScale200;
		private System.Windows.Forms.MenuItem miWorkspaceScale150;
		private System.Windows.Forms.MenuItem miWorkspaceScale100;
		private System.Windows.Forms.MenuItem miWorkspaceScale50;
		private System.Windows.Forms.MenuItem miWorkspaceScale25;
		private System.Windows.Forms.MenuItem miWorkspaceScale10;
		private System.Windows.Forms.MenuItem miFileExport;
		private System.Windows.Forms.MenuItem miFileExportImage;
		private Action actionFileExportImage;
		/// <summary>
		/// Clears the status text shown on the workspace two seconds after the last
		/// ShowStatusMessage call.
		/// </summary>
		private System.Windows.Forms.Timer statusBarTimer;
		private Action actionHelpAbout;
		private System.Windows.Forms.MenuItem miHelp;
		private System.Windows.Forms.MenuItem miHelpAbout;
		private Action actionHyperlink;
		private System.Windows.Forms.MenuItem miWorkspaceHyperlink;
		private System.Windows.Forms.MenuItem miWorkspaceSep3;
		private Action actionAddHyperlink;
		private Action actionEditHyperlink;
		private Action actionDeleteHyperlink;
		private System.Windows.Forms.MenuItem miWorkspaceDeleteHyperlink;
		private System.Windows.Forms.MenuItem miWorkspaceEditHyperlink;
		private System.Windows.Forms.MenuItem miWorkspaceAddHyperlink;
		private Action actionCut;
		private Action actionPaste;
		private Action actionUndo;
		private Action actionRedo;
		private System.Windows.Forms.MenuItem miEditPaste;
		private System.Windows.Forms.MenuItem miEditCopy;
		private System.Windows.Forms.MenuItem miEditSep1;
		private System.Windows.Forms.MenuItem miEditCut;
		private System.Windows.Forms.MenuItem miEditRedo;
		private System.Windows.Forms.MenuItem miEditUndo;
		private System.Windows.Forms.MenuItem miWorkspaceSep2;
		private System.Windows.Forms.MenuItem miWorkspacePaste;
		private System.Windows.Forms.MenuItem miWorkspaceCopy;
		private System.Windows.Forms.MenuItem miWorkspaceCut;
		private Action actionSelectAll;
		private System.Windows.Forms.MenuItem miViewLinkStyles;
		private System.Windows.Forms.Panel pnlRight;
		private System.Windows.Forms.Splitter splLinkStyles;
		private System.Windows.Forms.Splitter splRightPanel;
		private Action actionFileNewFromTemplate;
		private System.Windows.Forms.MenuItem miFileNewFromTemplate;
		private System.Windows.Forms.MenuItem miFileSaveAsTemplate;
		private Action actionFileSaveAsTemplate;
		private Action actionCopy;
		private Action actionFind;
		private Action actionFindNext;
		private System.Windows.Forms.MenuItem miSearch;
		private System.Windows.Forms.MenuItem miSearchFind;
		private System.Windows.Forms.MenuItem miSearchFindNext;
		private Action actionViewLinkStyles;
		private System.Windows.Forms.MenuItem miEditSelectAll;
		private System.Windows.Forms.MenuItem miWorkspaceSelectAll;
		private System.Windows.Forms.MenuItem miDevAdjustLineCaps;
		private System.Windows.Forms.MenuItem miDevTest;
		private System.Windows.Forms.ToolBarButton tbbFileNew;
		private System.Windows.Forms.ToolBarButton tbbFileOpen;
		private System.Windows.Forms.ToolBarButton tbbFileSave;
		private System.Windows.Forms.ToolBarButton tbbSep1;
		private System.Windows.Forms.ToolBarButton tbbPrintPreview;
		private System.Windows.Forms.ToolBarButton tbbPrint;
		private System.Windows.Forms.ToolBarButton tbbSep2;
		private System.Windows.Forms.ToolBarButton tbbUndo;
		private System.Windows.Forms.ToolBarButton tbbRedo;
		private System.Windows.Forms.ToolBarButton tbbSep3;
		private System.Windows.Forms.ToolBarButton tbbCut;
		private System.Windows.Forms.ToolBarButton tbbCopy;
		private System.Windows.Forms.ToolBarButton tbbPaste;
		private System.Windows.Forms.ToolBarButton tbbSep4;
		private System.Windows.Forms.MenuItem miWorkspaceModeSelect;
		private System.Windows.Forms.MenuItem miWorkspaceMode;
		private System.Windows.Forms.MenuItem miWorkspaceSep1;
		private System.Windows.Forms.MenuItem miWorkspaceModeFrame;
		private System.Windows.Forms.MenuItem miWorkspaceModeLink;
		private System.Windows.Forms.ToolBar stylesToolBar;
		private System.Windows.Forms.ToolBarButton tbbNewFrameStyle;
		private System.Windows.Forms.ToolBarButton tbbNewLinkStyle;
		private System.Windows.Forms.ToolBarButton tbbDeleteStyle;
		private System.Windows.Forms.Panel topDividerPanel;
		private Action actionHelpHomePage;
		private System.Windows.Forms.MenuItem miHelpSep3;
		private System.Windows.Forms.MenuItem miHelpHomePage;
		private Action actionHelpEmail;
		private System.Windows.Forms.MenuItem miHelpEmail;
		private Action actionHelpOrder;
		private Action actionHelpRegister;
		private System.Windows.Forms.MenuItem miHelpRegister;
		private System.Windows.Forms.MenuItem miHelpSep2;
		private System.Windows.Forms.MenuItem miHelpOrder;
		private System.Windows.Forms.ToolBarButton tbbSep5;
		/// <summary>
		/// Drop-down button whose text shows the link style of the selected links, or the default
		/// link style.
		/// </summary>
		private System.Windows.Forms.ToolBarButton tbbLinkStyle;
		/// <summary>
		/// Drop-down button whose text shows the frame style of the selected frames, or the default
		/// frame style.
		/// </summary>
		private System.Windows.Forms.ToolBarButton tbbFrameStyle;
		/// <summary>
		/// The design-time items here are replaced by UpdateView with one item per frame style in
		/// the project.
		/// </summary>
		private System.Windows.Forms.ContextMenu cmFrameStyles;
		private System.Windows.Forms.MenuItem miFrameStyleOne;
		private System.Windows.Forms.MenuItem miFrameStyleTwo;
		private System.Windows.Forms.MenuItem miFrameStyleThree;
		/// <summary>
		/// Filled by UpdateView with one item per link style; miLinkStyle_Click uses the item text
		/// as the style name.
		/// </summary>
		private System.Windows.Forms.ContextMenu cmLinkStyles;
		private vbWindowsUI.VSNetMenuProvider miUI;
		private Action actionHelpContent;
		private System.Windows.Forms.MenuItem miHelpSep1;
		private System.Windows.Forms.MenuItem miHelpContent;
		private System.Windows.Forms.ToolBarButton tbbStyles;
		private System.Windows.Forms.MenuItem miToolsDeveloper;
		#endregion

		/// <summary>
		/// Folders and developer flag, taken from the service provider in the constructor and used
		/// for templates, macros, projects and help.
		/// </summary>
		private FendaTor.MindPad.AppInterface.IAppGlobals appGlobals;
		/// <summary>
		/// The scale action now checked; OnWorkspaceScaleChange unchecks it before checking the new
		/// one, so it must never be null when a scale is picked.
		/// </summary>
		private Action currentScaleAction;
		private string defaultFrameStyle;
		private string defaultLinkStyle;
		/// <summary>
		/// Enumerator of the last search; null means there is no search to continue, and it is
		/// reset whenever a project is loaded or created.
		/// </summary>
		private FindFrameTextEnumerator findEnum;
		/// <summary>
		/// Text and options of the last search, kept so the Find dialog opens with them.
		/// </summary>
		private FindTextInfo findInfo;
		/// <summary>
		/// Hyperlink of the frame under the context menu, set by cmWorkspace_Popup and opened by
		/// actionHyperlink_Execute.
		/// </summary>
		private Hyperlink currentHL;
		/// <summary>
		/// Client point where new or pasted frames go; Point.Empty means no marker, and then
		/// placement falls back to the focused frame or the view.
		/// </summary>
		private System.Drawing.Point dragMarker;
		/// <summary>
		/// Client point of a left press on empty space; Point.Empty means the press was elsewhere
		/// or there was none.
		/// </summary>
		private System.Drawing.Point mouseStart;
		/// <summary>
		/// Maps each macro MenuItem to the full path of its script file.
		/// </summary>
		private System.Collections.Hashtable macroFiles;
		private FendaTor.MindPad.DataModel.Core.Model projectModel;
		/// <summary>
		/// Set by any undo-manager operation and cleared on new, open, save and template load;
		/// ClosingProjectIsOK asks only while it is true.
		/// </summary>
		private bool modifiedFlag;
		private FendaTor.MindPad.DataModel.Core.Project projectDocument;
		/// <summary>
		/// Page layout for the current print job; built on the first page and dropped at the start
		/// and end of each job.
		/// </summary>
		private PrintHelper pageHelper;
		/// <summary>
		/// Copied from the registration info in the constructor; when true, editing, saving,
		/// printing and macros are disabled.
		/// </summary>
		private bool readOnly;
		private IServiceProvider serviceProvider;
		private FendaTor.MindPad.Gui.ScriptEngines.IScriptEngine scriptEngine;

		#region Initialize component

		/// <summary>
		/// Creates every control, action and menu, wires each to its handler and lays out the
		/// window. Layout is suspended while the panels are filled and resumed at the end. The
		/// scale actions store their factor in Tag as a double, or as a byte for 100% and 200%.
		/// Convert.ToSingle turns both forms into the float that OnWorkspaceScaleChange gives the
		/// view. The Edit hyperlink action is wired to the same handler as Add hyperlink.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MindPadMainForm));
			mmMainMenu = new System.Windows.Forms.MainMenu();
			miFile = new System.Windows.Forms.MenuItem();
			miFileNew = new System.Windows.Forms.MenuItem();
			miFileNewFromTemplate = new System.Windows.Forms.MenuItem();
			miFileOpen = new System.Windows.Forms.MenuItem();
			miFileSave = new System.Windows.Forms.MenuItem();
			miFileSaveAs = new System.Windows.Forms.MenuItem();
			miFileSaveAsTemplate = new System.Windows.Forms.MenuItem();
			miFileExport = new System.Windows.Forms.MenuItem();
			miFileExportImage = new System.Windows.Forms.MenuItem();
			miFileSep1 = new System.Windows.Forms.MenuItem();
			miFilePrintPreview = new System.Windows.Forms.MenuItem();
			miFilePageSetup = new System.Windows.Forms.MenuItem();
			miFilePrint = new System.Windows.Forms.MenuItem();
			miFileSep2 = new System.Windows.Forms.MenuItem();
			miFileExit = new System.Windows.Forms.MenuItem();
			miEdit = new System.Windows.Forms.MenuItem();
			miEditUndo = new System.Windows.Forms.MenuItem();
			miEditRedo = new System.Windows.Forms.MenuItem();
			miEditSep1 = new System.Windows.Forms.MenuItem();
			miEditCut = new System.Windows.Forms.MenuItem();
			miEditCopy = new System.Windows.Forms.MenuItem();
			miEditPaste = new System.Windows.Forms.MenuItem();
			miEditDelete = new System.Windows.Forms.MenuItem();
			miEditSelectAll = new System.Windows.Forms.MenuItem();
			miEditSep2 = new System.Windows.Forms.MenuItem();
			miEditProjectOptions = new System.Windows.Forms.MenuItem();
			miSearch = new System.Windows.Forms.MenuItem();
			miSearchFind = new System.Windows.Forms.MenuItem();
			miSearchFindNext = new System.Windows.Forms.MenuItem();
			miView = new System.Windows.Forms.MenuItem();
			miViewScale = new System.Windows.Forms.MenuItem();
			miView10 = new System.Windows.Forms.MenuItem();
			miView25 = new System.Windows.Forms.MenuItem();
			miView50 = new System.Windows.Forms.MenuItem();
			miView100 = new System.Windows.Forms.MenuItem();
			miView150 = new System.Windows.Forms.MenuItem();
			miView200 = new System.Windows.Forms.MenuItem();
			miViewFrameStyles = new System.Windows.Forms.MenuItem();
			miViewLinkStyles = new System.Windows.Forms.MenuItem();
			miTools = new System.Windows.Forms.MenuItem();
			miToolsScriptEditor = new System.Windows.Forms.MenuItem();
			miToolsDeveloper = new System.Windows.Forms.MenuItem();
			miDevAdjustLineCaps = new System.Windows.Forms.MenuItem();
			miDevTest = new System.Windows.Forms.MenuItem();
			miMacros = new System.Windows.Forms.MenuItem();
			miHelp = new System.Windows.Forms.MenuItem();
			miHelpContent = new System.Windows.Forms.MenuItem();
			miHelpSep1 = new System.Windows.Forms.MenuItem();
			miHelpHomePage = new System.Windows.Forms.MenuItem();
			miHelpEmail = new System.Windows.Forms.MenuItem();
			miHelpOrder = new System.Windows.Forms.MenuItem();
			miHelpSep2 = new System.Windows.Forms.MenuItem();
			miHelpRegister = new System.Windows.Forms.MenuItem();
			miHelpSep3 = new System.Windows.Forms.MenuItem();
			miHelpAbout = new System.Windows.Forms.MenuItem();
			sbMainStatusBar = new System.Windows.Forms.StatusBar();
			ofdOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			sfdSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			ilImageList = new System.Windows.Forms.ImageList(components);
			mainActionList = new ActionList(components);
			actionFileNew = new Action(components);
			actionFileNewFromTemplate = new Action(components);
			actionFileOpen = new Action(components);
			actionFileSave = new Action(components);
			actionFileSaveAs = new Action(components);
			actionFileSaveAsTemplate = new Action(components);
			actionFileExportImage = new Action(components);
			actionShowPrintPreview = new Action(components);
			actionPageSetup = new Action(components);
			actionFilePrint = new Action(components);
			actionFileExit = new Action(components);
			actionUndo = new Action(components);
			actionRedo = new Action(components);
			actionCut = new Action(components);
			actionCopy = new Action(components);
			actionPaste = new Action(components);
			actionDelete = new Action(components);
			actionSelectAll = new Action(components);
			actionOptionsProject = new Action(components);
			actionFind = new Action(components);
			actionFindNext = new Action(components);
			actionWorkspaceScale10 = new Action(components);
			actionWorkspaceScale25 = new Action(components);
			actionWorkspaceScale50 = new Action(components);
			actionWorkspaceScale100 = new Action(components);
			actionWorkspaceScale150 = new Action(components);
			actionWorkspaceScale200 = new Action(components);
			actionViewFrameStyles = new Action(components);
			actionViewLinkStyles = new Action(components);
			actionScriptEditor = new Action(components);
			actionHelpContent = new Action(components);
			actionHelpHomePage = new Action(components);
			actionHelpEmail = new Action(components);
			actionHelpOrder = new Action(components);
			actionHelpRegister = new Action(components);
			actionHelpAbout = new Action(components);
			actionWorkspaceSelect = new Action(components);
			actionAddFrame = new Action(components);
			actionAddLink = new Action(components);
			actionAddFrameStyle = new Action(components);
			actionAddLinkStyle = new Action(components);
			actionDeleteStyle = new Action(components);
			actionAddHyperlink = new Action(components);
			actionEditHyperlink = new Action(components);
			actionDeleteHyperlink = new Action(components);
			actionHyperlink = new Action(components);
			tbbSelect = new System.Windows.Forms.ToolBarButton();
			tbbAddFrame = new System.Windows.Forms.ToolBarButton();
			tbbAddLink = new System.Windows.Forms.ToolBarButton();
			miWorkspaceProjectOptions = new System.Windows.Forms.MenuItem();
			miWorkspaceDelete = new System.Windows.Forms.MenuItem();
			miWorkspaceScale10 = new System.Windows.Forms.MenuItem();
			miWorkspaceScale25 = new System.Windows.Forms.MenuItem();
			miWorkspaceScale50 = new System.Windows.Forms.MenuItem();
			miWorkspaceScale100 = new System.Windows.Forms.MenuItem();
			miWorkspaceScale150 = new System.Windows.Forms.MenuItem();
			miWorkspaceScale200 = new System.Windows.Forms.MenuItem();
			miWorkspaceHyperlink = new System.Windows.Forms.MenuItem();
			miWorkspaceDeleteHyperlink = new System.Windows.Forms.MenuItem();
			miWorkspaceEditHyperlink = new System.Windows.Forms.MenuItem();
			miWorkspaceAddHyperlink = new System.Windows.Forms.MenuItem();
			miWorkspacePaste = new System.Windows.Forms.MenuItem();
			miWorkspaceCopy = new System.Windows.Forms.MenuItem();
			miWorkspaceCut = new System.Windows.Forms.MenuItem();
			miWorkspaceSelectAll = new System.Windows.Forms.MenuItem();
			tbbFileNew = new System.Windows.Forms.ToolBarButton();
			tbbFileOpen = new System.Windows.Forms.ToolBarButton();
			tbbFileSave = new System.Windows.Forms.ToolBarButton();
			tbbPrintPreview = new System.Windows.Forms.ToolBarButton();
			tbbPrint = new System.Windows.Forms.ToolBarButton();
			tbbUndo = new System.Windows.Forms.ToolBarButton();
			tbbRedo = new System.Windows.Forms.ToolBarButton();
			tbbCut = new System.Windows.Forms.ToolBarButton();
			tbbCopy = new System.Windows.Forms.ToolBarButton();
			tbbPaste = new System.Windows.Forms.ToolBarButton();
			miWorkspaceModeSelect = new System.Windows.Forms.MenuItem();
			miWorkspaceModeFrame = new System.Windows.Forms.MenuItem();
			miWorkspaceModeLink = new System.Windows.Forms.MenuItem();
			tbbDelete = new System.Windows.Forms.ToolBarButton();
			tbbNewFrameStyle = new System.Windows.Forms.ToolBarButton();
			tbbNewLinkStyle = new System.Windows.Forms.ToolBarButton();
			tbbDeleteStyle = new System.Windows.Forms.ToolBarButton();
			workspaceToolBar = new System.Windows.Forms.ToolBar();
			tbbSep1 = new System.Windows.Forms.ToolBarButton();
			tbbSep2 = new System.Windows.Forms.ToolBarButton();
			tbbSep3 = new System.Windows.Forms.ToolBarButton();
			tbbSep4 = new System.Windows.Forms.ToolBarButton();
			tbbSep5 = new System.Windows.Forms.ToolBarButton();
			tbbStyles = new System.Windows.Forms.ToolBarButton();
			tbbFrameStyle = new System.Windows.Forms.ToolBarButton();
			tbbLinkStyle = new System.Windows.Forms.ToolBarButton();
			cmFrameStyles = new System.Windows.Forms.ContextMenu();
			miFrameStyleOne = new System.Windows.Forms.MenuItem();
			miFrameStyleTwo = new System.Windows.Forms.MenuItem();
			miFrameStyleThree = new System.Windows.Forms.MenuItem();
			cmLinkStyles = new System.Windows.Forms.ContextMenu();
			pnlWorkspaceView = new System.Windows.Forms.Panel();
			workspaceView = new FendaTor.MindPad.Gui.Controls.WorkspaceViewControl();
			cmWorkspace = new System.Windows.Forms.ContextMenu();
			miWorkspaceMode = new System.Windows.Forms.MenuItem();
			miWorkspaceSep1 = new System.Windows.Forms.MenuItem();
			miWorkspaceSep2 = new System.Windows.Forms.MenuItem();
			miWorkspaceSep3 = new System.Windows.Forms.MenuItem();
			miWorkspaceScale = new System.Windows.Forms.MenuItem();
			splRightPanel = new System.Windows.Forms.Splitter();
			pnlRight = new System.Windows.Forms.Panel();
			splFrameStyles = new System.Windows.Forms.Splitter();
			pnlGridHost = new System.Windows.Forms.Panel();
			grid = new System.Windows.Forms.PropertyGrid();
			pnlPropertiesCaption = new System.Windows.Forms.Panel();
			lblProperties = new System.Windows.Forms.Label();
			stylesToolBar = new System.Windows.Forms.ToolBar();
			pnlFrameStyles = new System.Windows.Forms.Panel();
			lbFrameStyles = new System.Windows.Forms.ListBox();
			lblFrameStyles = new System.Windows.Forms.Label();
			splLinkStyles = new System.Windows.Forms.Splitter();
			pnlLinkStyles = new System.Windows.Forms.Panel();
			lbLinkStyles = new System.Windows.Forms.ListBox();
			lblLinkStyles = new System.Windows.Forms.Label();
			topDividerPanel = new System.Windows.Forms.Panel();
			dlgPageSetup = new System.Windows.Forms.PageSetupDialog();
			printDocument = new System.Drawing.Printing.PrintDocument();
			dlgPrintPreview = new System.Windows.Forms.PrintPreviewDialog();
			cmStyles = new System.Windows.Forms.ContextMenu();
			miScale = new System.Windows.Forms.MenuItem();
			statusBarTimer = new System.Windows.Forms.Timer(components);
			miUI = new vbWindowsUI.VSNetMenuProvider(components);
			pnlWorkspaceView.SuspendLayout();
			pnlRight.SuspendLayout();
			pnlGridHost.SuspendLayout();
			pnlPropertiesCaption.SuspendLayout();
			pnlFrameStyles.SuspendLayout();
			pnlLinkStyles.SuspendLayout();
			SuspendLayout();
			// 
			// mmMainMenu
			// 
			mmMainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				  miFile,
																				  miEdit,
																				  miSearch,
																				  miView,
																				  miTools,
																				  miMacros,
																				  miHelp});
			// 
			// miFile
			// 
			miUI.SetImageIndex(miFile, -1);
			miFile.Index = 0;
			miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																			  miFileNew,
																			  miFileNewFromTemplate,
																			  miFileOpen,
																			  miFileSave,
																			  miFileSaveAs,
																			  miFileSaveAsTemplate,
																			  miFileExport,
																			  miFileSep1,
																			  miFilePrintPreview,
																			  miFilePageSetup,
																			  miFilePrint,
																			  miFileSep2,
																			  miFileExit});
			miFile.OwnerDraw = true;
			miFile.Text = "&File";
			mainActionList.SetAction(miFileNew, actionFileNew);
			miUI.SetImageIndex(miFileNew, 9);
			miFileNew.Index = 0;
			miFileNew.OwnerDraw = true;
			miFileNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			miFileNew.Text = "New...";
			mainActionList.SetAction(miFileNewFromTemplate, actionFileNewFromTemplate);
			miUI.SetImageIndex(miFileNewFromTemplate, -1);
			miFileNewFromTemplate.Index = 1;
			miFileNewFromTemplate.OwnerDraw = true;
			miFileNewFromTemplate.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
			miFileNewFromTemplate.Text = "New from template...";
			mainActionList.SetAction(miFileOpen, actionFileOpen);
			miUI.SetImageIndex(miFileOpen, 10);
			miFileOpen.Index = 2;
			miFileOpen.OwnerDraw = true;
			miFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			miFileOpen.Text = "Open...";
			mainActionList.SetAction(miFileSave, actionFileSave);
			miUI.SetImageIndex(miFileSave, 11);
			miFileSave.Index = 3;
			miFileSave.OwnerDraw = true;
			miFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			miFileSave.Text = "Save";
			mainActionList.SetAction(miFileSaveAs, actionFileSaveAs);
			miUI.SetImageIndex(miFileSaveAs, -1);
			miFileSaveAs.Index = 4;
			miFileSaveAs.OwnerDraw = true;
			miFileSaveAs.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
			miFileSaveAs.Text = "Save as...";
			mainActionList.SetAction(miFileSaveAsTemplate, actionFileSaveAsTemplate);
			miUI.SetImageIndex(miFileSaveAsTemplate, -1);
			miFileSaveAsTemplate.Index = 5;
			miFileSaveAsTemplate.OwnerDraw = true;
			miFileSaveAsTemplate.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftT;
			miFileSaveAsTemplate.Text = "Save as template...";
			miUI.SetImageIndex(miFileExport, -1);
			miFileExport.Index = 6;
			miFileExport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					miFileExportImage});
			miFileExport.OwnerDraw = true;
			miFileExport.Text = "&Export";
			mainActionList.SetAction(miFileExportImage, actionFileExportImage);
			miUI.SetImageIndex(miFileExportImage, -1);
			miFileExportImage.Index = 0;
			miFileExportImage.OwnerDraw = true;
			miFileExportImage.Text = "Workspace image to file";
			miUI.SetImageIndex(miFileSep1, -1);
			miFileSep1.Index = 7;
			miFileSep1.OwnerDraw = true;
			miFileSep1.Text = "-";
			mainActionList.SetAction(miFilePrintPreview, actionShowPrintPreview);
			miUI.SetImageIndex(miFilePrintPreview, 12);
			miFilePrintPreview.Index = 8;
			miFilePrintPreview.OwnerDraw = true;
			miFilePrintPreview.Text = "Print preview...";
			mainActionList.SetAction(miFilePageSetup, actionPageSetup);
			miUI.SetImageIndex(miFilePageSetup, -1);
			miFilePageSetup.Index = 9;
			miFilePageSetup.OwnerDraw = true;
			miFilePageSetup.Text = "Page setup...";
			mainActionList.SetAction(miFilePrint, actionFilePrint);
			miUI.SetImageIndex(miFilePrint, 13);
			miFilePrint.Index = 10;
			miFilePrint.OwnerDraw = true;
			miFilePrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			miFilePrint.Text = "Print";
			miUI.SetImageIndex(miFileSep2, -1);
			miFileSep2.Index = 11;
			miFileSep2.OwnerDraw = true;
			miFileSep2.Text = "-";
			mainActionList.SetAction(miFileExit, actionFileExit);
			miUI.SetImageIndex(miFileExit, 27);
			miFileExit.Index = 12;
			miFileExit.OwnerDraw = true;
			miFileExit.Text = "Exit";
			// 
			// miEdit
			// 
			miUI.SetImageIndex(miEdit, -1);
			miEdit.Index = 1;
			miEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																			  miEditUndo,
																			  miEditRedo,
																			  miEditSep1,
																			  miEditCut,
																			  miEditCopy,
																			  miEditPaste,
																			  miEditDelete,
																			  miEditSelectAll,
																			  miEditSep2,
																			  miEditProjectOptions});
			miEdit.OwnerDraw = true;
			miEdit.Text = "&Edit";
			mainActionList.SetAction(miEditUndo, actionUndo);
			miUI.SetImageIndex(miEditUndo, 14);
			miEditUndo.Index = 0;
			miEditUndo.OwnerDraw = true;
			miEditUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			miEditUndo.Text = "Undo";
			mainActionList.SetAction(miEditRedo, actionRedo);
			miUI.SetImageIndex(miEditRedo, 15);
			miEditRedo.Index = 1;
			miEditRedo.OwnerDraw = true;
			miEditRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftZ;
			miEditRedo.Text = "Redo";
			miUI.SetImageIndex(miEditSep1, -1);
			miEditSep1.Index = 2;
			miEditSep1.OwnerDraw = true;
			miEditSep1.Text = "-";
			mainActionList.SetAction(miEditCut, actionCut);
			miUI.SetImageIndex(miEditCut, 16);
			miEditCut.Index = 3;
			miEditCut.OwnerDraw = true;
			miEditCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			miEditCut.Text = "Cu&t";
			mainActionList.SetAction(miEditCopy, actionCopy);
			miUI.SetImageIndex(miEditCopy, 17);
			miEditCopy.Index = 4;
			miEditCopy.OwnerDraw = true;
			miEditCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			miEditCopy.Text = "&Copy";
			mainActionList.SetAction(miEditPaste, actionPaste);
			miUI.SetImageIndex(miEditPaste, 18);
			miEditPaste.Index = 5;
			miEditPaste.OwnerDraw = true;
			miEditPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			miEditPaste.Text = "&Paste";
			mainActionList.SetAction(miEditDelete, actionDelete);
			miEditDelete.Enabled = false;
			miUI.SetImageIndex(miEditDelete, 3);
			miEditDelete.Index = 6;
			miEditDelete.OwnerDraw = true;
			miEditDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
			miEditDelete.Text = "&Delete";
			mainActionList.SetAction(miEditSelectAll, actionSelectAll);
			miUI.SetImageIndex(miEditSelectAll, -1);
			miEditSelectAll.Index = 7;
			miEditSelectAll.OwnerDraw = true;
			miEditSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			miEditSelectAll.Text = "Select all";
			miUI.SetImageIndex(miEditSep2, -1);
			miEditSep2.Index = 8;
			miEditSep2.OwnerDraw = true;
			miEditSep2.Text = "-";
			mainActionList.SetAction(miEditProjectOptions, actionOptionsProject);
			miUI.SetImageIndex(miEditProjectOptions, 19);
			miEditProjectOptions.Index = 9;
			miEditProjectOptions.OwnerDraw = true;
			miEditProjectOptions.Text = "Project options...";
			// 
			// miSearch
			// 
			miUI.SetImageIndex(miSearch, -1);
			miSearch.Index = 2;
			miSearch.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				miSearchFind,
																				miSearchFindNext});
			miSearch.OwnerDraw = true;
			miSearch.Text = "&Search";
			mainActionList.SetAction(miSearchFind, actionFind);
			miUI.SetImageIndex(miSearchFind, 8);
			miSearchFind.Index = 0;
			miSearchFind.OwnerDraw = true;
			miSearchFind.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			miSearchFind.Text = "Find...";
			mainActionList.SetAction(miSearchFindNext, actionFindNext);
			miUI.SetImageIndex(miSearchFindNext, -1);
			miSearchFindNext.Index = 1;
			miSearchFindNext.OwnerDraw = true;
			miSearchFindNext.Shortcut = System.Windows.Forms.Shortcut.F3;
			miSearchFindNext.Text = "Find next";
			// 
			// miView
			// 
			miUI.SetImageIndex(miView, -1);
			miView.Index = 3;
			miView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																			  miViewScale,
																			  miViewFrameStyles,
																			  miViewLinkStyles});
			miView.OwnerDraw = true;
			miView.Text = "&View";
			miUI.SetImageIndex(miViewScale, -1);
			miViewScale.Index = 0;
			miViewScale.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   miView10,
																				   miView25,
																				   miView50,
																				   miView100,
																				   miView150,
																				   miView200});
			miViewScale.OwnerDraw = true;
			miViewScale.Text = "Scale";
			mainActionList.SetAction(miView10, actionWorkspaceScale10);
			miUI.SetImageIndex(miView10, -1);
			miView10.Index = 0;
			miView10.OwnerDraw = true;
			miView10.RadioCheck = true;
			miView10.Text = "10%";
			mainActionList.SetAction(miView25, actionWorkspaceScale25);
			miUI.SetImageIndex(miView25, -1);
			miView25.Index = 1;
			miView25.OwnerDraw = true;
			miView25.RadioCheck = true;
			miView25.Text = "25%";
			mainActionList.SetAction(miView50, actionWorkspaceScale50);
			miUI.SetImageIndex(miView50, -1);
			miView50.Index = 2;
			miView50.OwnerDraw = true;
			miView50.RadioCheck = true;
			miView50.Text = "50%";
			mainActionList.SetAction(miView100, actionWorkspaceScale100);
			miView100.Checked = true;
			miUI.SetImageIndex(miView100, -1);
			miView100.Index = 3;
			miView100.OwnerDraw = true;
			miView100.RadioCheck = true;
			miView100.Text = "100%";
			mainActionList.SetAction(miView150, actionWorkspaceScale150);
			miUI.SetImageIndex(miView150, -1);
			miView150.Index = 4;
			miView150.OwnerDraw = true;
			miView150.RadioCheck = true;
			miView150.Text = "150%";
			mainActionList.SetAction(miView200, actionWorkspaceScale200);
			miUI.SetImageIndex(miView200, -1);
			miView200.Index = 5;
			miView200.OwnerDraw = true;
			miView200.RadioCheck = true;
			miView200.Text = "200%";
			mainActionList.SetAction(miViewFrameStyles, actionViewFrameStyles);
			miUI.SetImageIndex(miViewFrameStyles, -1);
			miViewFrameStyles.Index = 1;
			miViewFrameStyles.OwnerDraw = true;
			miViewFrameStyles.Text = "Frame styles";
			mainActionList.SetAction(miViewLinkStyles, actionViewLinkStyles);
			miUI.SetImageIndex(miViewLinkStyles, -1);
			miViewLinkStyles.Index = 2;
			miViewLinkStyles.OwnerDraw = true;
			miViewLinkStyles.Text = "Link Styles";
			// 
			// miTools
			// 
			miUI.SetImageIndex(miTools, -1);
			miTools.Index = 4;
			miTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																			   miToolsScriptEditor,
																			   miToolsDeveloper});
			miTools.OwnerDraw = true;
			miTools.Text = "&Tools";
			mainActionList.SetAction(miToolsScriptEditor, actionScriptEditor);
			miUI.SetImageIndex(miToolsScriptEditor, 28);
			miToolsScriptEditor.Index = 0;
			miToolsScriptEditor.OwnerDraw = true;
			miToolsScriptEditor.Text = "Script editor";
			miUI.SetImageIndex(miToolsDeveloper, -1);
			miToolsDeveloper.Index = 1;
			miToolsDeveloper.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						miDevAdjustLineCaps,
																						miDevTest});
			miToolsDeveloper.OwnerDraw = true;
			miToolsDeveloper.Text = "Developer tools";
			miUI.SetImageIndex(miDevAdjustLineCaps, -1);
			miDevAdjustLineCaps.Index = 0;
			miDevAdjustLineCaps.OwnerDraw = true;
			miDevAdjustLineCaps.Text = "Adjust line caps";
			miDevAdjustLineCaps.Click += new System.EventHandler(this.miDevAdjustLineCaps_Click);
			miUI.SetImageIndex(miDevTest, -1);
			miDevTest.Index = 1;
			miDevTest.OwnerDraw = true;
			miDevTest.Text = "Test";
			miDevTest.Click += new System.EventHandler(this.miDevTest_Click);
			// 
			// miMacros
			// 
			miUI.SetImageIndex(miMacros, -1);
			miMacros.Index = 5;
			miMacros.OwnerDraw = true;
			miMacros.Text = "&Macros";
			// 
			// miHelp
			// 
			miUI.SetImageIndex(miHelp, -1);
			miHelp.Index = 6;
			miHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																			  miHelpContent,
																			  miHelpSep1,
																			  miHelpHomePage,
																			  miHelpEmail,
																			  miHelpOrder,
																			  miHelpSep2,
																			  miHelpRegister,
																			  miHelpSep3,
																			  miHelpAbout});
			miHelp.OwnerDraw = true;
			miHelp.Text = "&Help";
			mainActionList.SetAction(miHelpContent, actionHelpContent);
			miUI.SetImageIndex(miHelpContent, 24);
			miHelpContent.Index = 0;
			miHelpContent.OwnerDraw = true;
			miHelpContent.Shortcut = System.Windows.Forms.Shortcut.F1;
			miHelpContent.Text = "Content";
			miUI.SetImageIndex(miHelpSep1, -1);
			miHelpSep1.Index = 1;
			miHelpSep1.OwnerDraw = true;
			miHelpSep1.Text = "-";
			mainActionList.SetAction(miHelpHomePage, actionHelpHomePage);
			miUI.SetImageIndex(miHelpHomePage, 23);
			miHelpHomePage.Index = 2;
			miHelpHomePage.OwnerDraw = true;
			miHelpHomePage.Text = "Mind Pad home page";
			mainActionList.SetAction(miHelpEmail, actionHelpEmail);
			miUI.SetImageIndex(miHelpEmail, -1);
			miHelpEmail.Index = 3;
			miHelpEmail.OwnerDraw = true;
			miHelpEmail.Text = "Obtain support via e-mail";
			mainActionList.SetAction(miHelpOrder, actionHelpOrder);
			miUI.SetImageIndex(miHelpOrder, 22);
			miHelpOrder.Index = 4;
			miHelpOrder.OwnerDraw = true;
			miHelpOrder.Text = "Order online";
			miUI.SetImageIndex(miHelpSep2, -1);
			miHelpSep2.Index = 5;
			miHelpSep2.OwnerDraw = true;
			miHelpSep2.Text = "-";
			mainActionList.SetAction(miHelpRegister, actionHelpRegister);
			miUI.SetImageIndex(miHelpRegister, -1);
			miHelpRegister.Index = 6;
			miHelpRegister.OwnerDraw = true;
			miHelpRegister.Text = "Enter registration code";
			miUI.SetImageIndex(miHelpSep3, -1);
			miHelpSep3.Index = 7;
			miHelpSep3.OwnerDraw = true;
			miHelpSep3.Text = "-";
			mainActionList.SetAction(miHelpAbout, actionHelpAbout);
			miUI.SetImageIndex(miHelpAbout, 26);
			miHelpAbout.Index = 8;
			miHelpAbout.OwnerDraw = true;
			miHelpAbout.Text = "About MindPad";
			// 
			// sbMainStatusBar
			// 
			sbMainStatusBar.Location = new System.Drawing.Point(0, 513);
			sbMainStatusBar.Name = "StatusBar";
			sbMainStatusBar.Size = new System.Drawing.Size(608, 22);
			sbMainStatusBar.TabIndex = 0;
			// 
			// sfdSaveFileDialog
			// 
			sfdSaveFileDialog.RestoreDirectory = true;
			// 
			// ilImageList
			// 
			ilImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			ilImageList.ImageSize = new System.Drawing.Size(16, 16);
			ilImageList.ImageStream = resources.GetObject("ActionImageList.ImageStream") as System.Windows.Forms.ImageListStreamer;
			ilImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mainActionList
			// 
			mainActionList.Actions.AddRange(new Action[] {
															 actionFileNew,
															 actionFileNewFromTemplate,
															 actionFileOpen,
															 actionFileSave,
															 actionFileSaveAs,
															 actionFileSaveAsTemplate,
															 actionFileExit,
															 actionFilePrint,
															 actionShowPrintPreview,
															 actionPageSetup,
															 actionUndo,
															 actionRedo,
															 actionCut,
															 actionCopy,
															 actionPaste,
															 actionSelectAll,
															 actionDelete,
															 actionOptionsProject,
															 actionFind,
															 actionFindNext,
															 actionWorkspaceSelect,
															 actionAddFrame,
															 actionAddLink,
															 actionViewFrameStyles,
															 actionViewLinkStyles,
															 actionWorkspaceScale10,
															 actionWorkspaceScale25,
															 actionWorkspaceScale50,
															 actionWorkspaceScale100,
															 actionWorkspaceScale150,
															 actionWorkspaceScale200,
															 actionAddFrameStyle,
															 actionAddLinkStyle,
															 actionDeleteStyle,
															 actionScriptEditor,
															 actionFileExportImage,
															 actionHelpAbout,
															 actionHelpHomePage,
															 actionHelpEmail,
															 actionHelpOrder,
															 actionHelpContent,
															 actionHelpRegister,
															 actionAddHyperlink,
															 actionEditHyperlink,
															 actionDeleteHyperlink,
															 actionHyperlink});
			mainActionList.ImageList = ilImageList;
			mainActionList.ShowTextOnToolBar = false;
			mainActionList.Tag = null;
			// 
			// actionFileNew
			// 
			actionFileNew.Checked = false;
			actionFileNew.Enabled = true;
			actionFileNew.Hint = null;
			actionFileNew.ImageIndex = 9;
			actionFileNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			actionFileNew.Tag = null;
			actionFileNew.Text = "New...";
			actionFileNew.Visible = true;
			actionFileNew.Execute += new System.EventHandler(this.OnFileNew);
			// 
			// actionFileNewFromTemplate
			// 
			actionFileNewFromTemplate.Checked = false;
			actionFileNewFromTemplate.Enabled = true;
			actionFileNewFromTemplate.Hint = null;
			actionFileNewFromTemplate.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
			actionFileNewFromTemplate.Tag = null;
			actionFileNewFromTemplate.Text = "New from template...";
			actionFileNewFromTemplate.Visible = true;
			actionFileNewFromTemplate.Execute += new System.EventHandler(this.OnNewProjectFromTemplate);
			// 
			// actionFileOpen
			// 
			actionFileOpen.Checked = false;
			actionFileOpen.Enabled = true;
			actionFileOpen.Hint = null;
			actionFileOpen.ImageIndex = 10;
			actionFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			actionFileOpen.Tag = null;
			actionFileOpen.Text = "Open...";
			actionFileOpen.Visible = true;
			actionFileOpen.Execute += new System.EventHandler(this.OnOpenProject);
			// 
			// actionFileSave
			// 
			actionFileSave.Checked = false;
			actionFileSave.Enabled = true;
			actionFileSave.Hint = null;
			actionFileSave.ImageIndex = 11;
			actionFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			actionFileSave.Tag = null;
			actionFileSave.Text = "Save";
			actionFileSave.Visible = true;
			actionFileSave.Execute += new System.EventHandler(this.OnSaveProject);
			// 
			// actionFileSaveAs
			// 
			actionFileSaveAs.Checked = false;
			actionFileSaveAs.Enabled = true;
			actionFileSaveAs.Hint = null;
			actionFileSaveAs.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
			actionFileSaveAs.Tag = null;
			actionFileSaveAs.Text = "Save as...";
			actionFileSaveAs.Visible = true;
			actionFileSaveAs.Execute += new System.EventHandler(this.OnSaveProjectAs);
			// 
			// actionFileSaveAsTemplate
			// 
			actionFileSaveAsTemplate.Checked = false;
			actionFileSaveAsTemplate.Enabled = true;
			actionFileSaveAsTemplate.Hint = null;
			actionFileSaveAsTemplate.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftT;
			actionFileSaveAsTemplate.Tag = null;
			actionFileSaveAsTemplate.Text = "Save as template...";
			actionFileSaveAsTemplate.Visible = true;
			actionFileSaveAsTemplate.Execute += new System.EventHandler(this.OnSaveProjectAsTemplate);
			// 
			// actionFileExportImage
			// 
			actionFileExportImage.Checked = false;
			actionFileExportImage.Enabled = true;
			actionFileExportImage.Hint = null;
			actionFileExportImage.Shortcut = System.Windows.Forms.Shortcut.None;
			actionFileExportImage.Tag = null;
			actionFileExportImage.Text = "Workspace image to file";
			actionFileExportImage.Visible = true;
			actionFileExportImage.Execute += new System.EventHandler(this.OnExportImageToFile);
			// 
			// actionShowPrintPreview
			// 
			actionShowPrintPreview.Checked = false;
			actionShowPrintPreview.Enabled = true;
			actionShowPrintPreview.Hint = null;
			actionShowPrintPreview.ImageIndex = 12;
			actionShowPrintPreview.Shortcut = System.Windows.Forms.Shortcut.None;
			actionShowPrintPreview.Tag = null;
			actionShowPrintPreview.Text = "Print preview...";
			actionShowPrintPreview.Visible = true;
			actionShowPrintPreview.Execute += new System.EventHandler(this.OnPrintPreview);
			// 
			// actionPageSetup
			// 
			actionPageSetup.Checked = false;
			actionPageSetup.Enabled = true;
			actionPageSetup.Hint = null;
			actionPageSetup.Shortcut = System.Windows.Forms.Shortcut.None;
			actionPageSetup.Tag = null;
			actionPageSetup.Text = "Page setup...";
			actionPageSetup.Visible = true;
			actionPageSetup.Execute += new System.EventHandler(this.OnPageSetup);
			// 
			// actionFilePrint
			// 
			actionFilePrint.Checked = false;
			actionFilePrint.Enabled = true;
			actionFilePrint.Hint = null;
			actionFilePrint.ImageIndex = 13;
			actionFilePrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			actionFilePrint.Tag = null;
			actionFilePrint.Text = "Print";
			actionFilePrint.Visible = true;
			actionFilePrint.Execute += new System.EventHandler(this.OnPrintDocument);
			// 
			// actionFileExit
			// 
			actionFileExit.Checked = false;
			actionFileExit.Enabled = true;
			actionFileExit.Hint = null;
			actionFileExit.ImageIndex = 27;
			actionFileExit.Shortcut = System.Windows.Forms.Shortcut.None;
			actionFileExit.Tag = null;
			actionFileExit.Text = "Exit";
			actionFileExit.Visible = true;
			actionFileExit.Execute += new System.EventHandler(this.actionFileExit_Execute);
			// 
			// actionUndo
			// 
			actionUndo.Checked = false;
			actionUndo.Enabled = true;
			actionUndo.Hint = null;
			actionUndo.ImageIndex = 14;
			actionUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			actionUndo.Tag = null;
			actionUndo.Text = "Undo";
			actionUndo.Visible = true;
			actionUndo.Execute += new System.EventHandler(this.actionUndo_Execute);
			// 
			// actionRedo
			// 
			actionRedo.Checked = false;
			actionRedo.Enabled = true;
			actionRedo.Hint = null;
			actionRedo.ImageIndex = 15;
			actionRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftZ;
			actionRedo.Tag = null;
			actionRedo.Text = "Redo";
			actionRedo.Visible = true;
			actionRedo.Execute += new System.EventHandler(this.actionRedo_Execute);
			// 
			// actionCut
			// 
			actionCut.Checked = false;
			actionCut.Enabled = true;
			actionCut.Hint = null;
			actionCut.ImageIndex = 16;
			actionCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			actionCut.Tag = null;
			actionCut.Text = "Cu&t";
			actionCut.Visible = true;
			actionCut.Execute += new System.EventHandler(this.actionCut_Execute);
			// 
			// actionCopy
			// 
			actionCopy.Checked = false;
			actionCopy.Enabled = true;
			actionCopy.Hint = null;
			actionCopy.ImageIndex = 17;
			actionCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			actionCopy.Tag = null;
			actionCopy.Text = "&Copy";
			actionCopy.Visible = true;
			actionCopy.Execute += new System.EventHandler(this.actionCopy_Execute);
			// 
			// actionPaste
			// 
			actionPaste.Checked = false;
			actionPaste.Enabled = true;
			actionPaste.Hint = null;
			actionPaste.ImageIndex = 18;
			actionPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			actionPaste.Tag = null;
			actionPaste.Text = "&Paste";
			actionPaste.Visible = true;
			actionPaste.Execute += new System.EventHandler(this.actionPaste_Execute);
			// 
			// actionDelete
			// 
			actionDelete.Checked = false;
			actionDelete.Enabled = false;
			actionDelete.Hint = "Delete selected frames and links";
			actionDelete.ImageIndex = 3;
			actionDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
			actionDelete.Tag = null;
			actionDelete.Text = "&Delete";
			actionDelete.Visible = true;
			actionDelete.Execute += new System.EventHandler(this.actionDelete_Execute);
			// 
			// actionSelectAll
			// 
			actionSelectAll.Checked = false;
			actionSelectAll.Enabled = true;
			actionSelectAll.Hint = null;
			actionSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			actionSelectAll.Tag = null;
			actionSelectAll.Text = "Select all";
			actionSelectAll.Visible = true;
			actionSelectAll.Execute += new System.EventHandler(this.actionSelectAll_Execute);
			// 
			// actionOptionsProject
			// 
			actionOptionsProject.Checked = false;
			actionOptionsProject.Enabled = true;
			actionOptionsProject.Hint = null;
			actionOptionsProject.ImageIndex = 19;
			actionOptionsProject.Shortcut = System.Windows.Forms.Shortcut.None;
			actionOptionsProject.Tag = null;
			actionOptionsProject.Text = "Project options...";
			actionOptionsProject.Visible = true;
			actionOptionsProject.Execute += new System.EventHandler(this.OnProjectOptions);
			// 
			// actionFind
			// 
			actionFind.Checked = false;
			actionFind.Enabled = true;
			actionFind.Hint = null;
			actionFind.ImageIndex = 8;
			actionFind.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			actionFind.Tag = null;
			actionFind.Text = "Find...";
			actionFind.Visible = true;
			actionFind.Execute += new System.EventHandler(this.actionFind_Execute);
			// 
			// actionFindNext
			// 
			actionFindNext.Checked = false;
			actionFindNext.Enabled = true;
			actionFindNext.Hint = null;
			actionFindNext.Shortcut = System.Windows.Forms.Shortcut.F3;
			actionFindNext.Tag = null;
			actionFindNext.Text = "Find next";
			actionFindNext.Visible = true;
			actionFindNext.Execute += new System.EventHandler(this.actionFindNext_Execute);
			// 
			// actionWorkspaceScale10
			// 
			actionWorkspaceScale10.Checked = false;
			actionWorkspaceScale10.Enabled = true;
			actionWorkspaceScale10.Hint = null;
			actionWorkspaceScale10.Shortcut = System.Windows.Forms.Shortcut.None;
			actionWorkspaceScale10.Tag = 0.1;
			actionWorkspaceScale10.Text = "10%";
			actionWorkspaceScale10.Visible = true;
			actionWorkspaceScale10.Execute += new System.EventHandler(this.OnWorkspaceScaleChange);
			// 
			// actionWorkspaceScale25
			// 
			actionWorkspaceScale25.Checked = false;
			actionWorkspaceScale25.Enabled = true;
			actionWorkspaceScale25.Hint = null;
			actionWorkspaceScale25.Shortcut = System.Windows.Forms.Shortcut.None;
			actionWorkspaceScale25.Tag = 0.25;
			actionWorkspaceScale25.Text = "25%";
			actionWorkspaceScale25.Visible = true;
			actionWorkspaceScale25.Execute += new System.EventHandler(this.OnWorkspaceScaleChange);
			// 
			// actionWorkspaceScale50
			// 
			actionWorkspaceScale50.Checked = false;
			actionWorkspaceScale50.Enabled = true;
			actionWorkspaceScale50.Hint = null;
			actionWorkspaceScale50.Shortcut = System.Windows.Forms.Shortcut.None;
			actionWorkspaceScale50.Tag = 0.5;
			actionWorkspaceScale50.Text = "50%";
			actionWorkspaceScale50.Visible = true;
			actionWorkspaceScale50.Execute += new System.EventHandler(this.OnWorkspaceScaleChange);
			// 
			// actionWorkspaceScale100
			// 
			actionWorkspaceScale100.Checked = true;
			actionWorkspaceScale100.Enabled = true;
			actionWorkspaceScale100.Hint = null;
			actionWorkspaceScale100.Shortcut = System.Windows.Forms.Shortcut.None;
			actionWorkspaceScale100.Tag = ((byte)(1));
			actionWorkspaceScale100.Text = "100%";
			actionWorkspaceScale100.Visible = true;
			actionWorkspaceScale100.Execute += new System.EventHandler(this.OnWorkspaceScaleChange);
			// 
			// actionWorkspaceScale150
			// 
			actionWorkspaceScale150.Checked = false;
			actionWorkspaceScale150.Enabled = true;
			actionWorkspaceScale150.Hint = null;
			actionWorkspaceScale150.Shortcut = System.Windows.Forms.Shortcut.None;
			actionWorkspaceScale150.Tag = 1.5;
			actionWorkspaceScale150.Text = "150%";
			actionWorkspaceScale150.Visible = true;
			actionWorkspaceScale150.Execute += new System.EventHandler(this.OnWorkspaceScaleChange);
			// 
			// actionWorkspaceScale200
			// 
			actionWorkspaceScale200.Checked = false;
			actionWorkspaceScale200.Enabled = true;
			actionWorkspaceScale200.Hint = null;
			actionWorkspaceScale200.Shortcut = System.Windows.Forms.Shortcut.None;
			actionWorkspaceScale200.Tag = ((byte)(2));
			actionWorkspaceScale200.Text = "200%";
			actionWorkspaceScale200.Visible = true;
			actionWorkspaceScale200.Execute += new System.EventHandler(this.OnWorkspaceScaleChange);
			// 
			// actionViewFrameStyles
			// 
			actionViewFrameStyles.Checked = false;
			actionViewFrameStyles.Enabled = true;
			actionViewFrameStyles.Hint = "Show/hide Frame Style manager";
			actionViewFrameStyles.Shortcut = System.Windows.Forms.Shortcut.None;
			actionViewFrameStyles.Tag = null;
			actionViewFrameStyles.Text = "Frame styles";
			actionViewFrameStyles.Visible = true;
			actionViewFrameStyles.Execute += new System.EventHandler(this.actionViewFrameStyles_Execute);
			// 
			// actionViewLinkStyles
			// 
			actionViewLinkStyles.Checked = false;
			actionViewLinkStyles.Enabled = true;
			actionViewLinkStyles.Hint = "Show/hide Link Style manager";
			actionViewLinkStyles.Shortcut = System.Windows.Forms.Shortcut.None;
			actionViewLinkStyles.Tag = null;
			actionViewLinkStyles.Text = "Link Styles";
			actionViewLinkStyles.Visible = true;
			actionViewLinkStyles.Execute += new System.EventHandler(this.actionViewLinkStyles_Execute);
			// 
			// actionScriptEditor
			// 
			actionScriptEditor.Checked = false;
			actionScriptEditor.Enabled = true;
			actionScriptEditor.Hint = null;
			actionScriptEditor.ImageIndex = 28;
			actionScriptEditor.Shortcut = System.Windows.Forms.Shortcut.None;
			actionScriptEditor.Tag = null;
			actionScriptEditor.Text = "Script editor";
			actionScriptEditor.Visible = true;
			actionScriptEditor.Execute += new System.EventHandler(this.actionScriptEditor_Execute);
			// 
			// actionHelpContent
			// 
			actionHelpContent.Checked = false;
			actionHelpContent.Enabled = true;
			actionHelpContent.Hint = null;
			actionHelpContent.ImageIndex = 24;
			actionHelpContent.Shortcut = System.Windows.Forms.Shortcut.F1;
			actionHelpContent.Tag = null;
			actionHelpContent.Text = "Content";
			actionHelpContent.Visible = true;
			actionHelpContent.Execute += new System.EventHandler(this.OnHelpContent);
			// 
			// actionHelpHomePage
			// 
			actionHelpHomePage.Checked = false;
			actionHelpHomePage.Enabled = true;
			actionHelpHomePage.Hint = "Visit Mind Pad home page on the Web";
			actionHelpHomePage.ImageIndex = 23;
			actionHelpHomePage.Shortcut = System.Windows.Forms.Shortcut.None;
			actionHelpHomePage.Tag = null;
			actionHelpHomePage.Text = "Mind Pad home page";
			actionHelpHomePage.Visible = true;
			actionHelpHomePage.Execute += new System.EventHandler(this.OnHomePage);
			// 
			// actionHelpEmail
			// 
			actionHelpEmail.Checked = false;
			actionHelpEmail.Enabled = true;
			actionHelpEmail.Hint = "Send e-mail to Mind Pad support team";
			actionHelpEmail.Shortcut = System.Windows.Forms.Shortcut.None;
			actionHelpEmail.Tag = null;
			actionHelpEmail.Text = "Obtain support via e-mail";
			actionHelpEmail.Visible = true;
			actionHelpEmail.Execute += new System.EventHandler(this.OnEmailSupport);
			// 
			// actionHelpOrder
			// 
			actionHelpOrder.Checked = false;
			actionHelpOrder.Enabled = true;
			actionHelpOrder.Hint = "Buy Mind Pad now!";
			actionHelpOrder.ImageIndex = 22;
			actionHelpOrder.Shortcut = System.Windows.Forms.Shortcut.None;
			actionHelpOrder.Tag = null;
			actionHelpOrder.Text = "Order online";
			actionHelpOrder.Visible = true;
			actionHelpOrder.Execute += new System.EventHandler(this.OnOrder);
			// 
			// actionHelpRegister
			// 
			actionHelpRegister.Checked = false;
			actionHelpRegister.Enabled = true;
			actionHelpRegister.Hint = "Enter registration code obtained from Example Vendor";
			actionHelpRegister.Shortcut = System.Windows.Forms.Shortcut.None;
			actionHelpRegister.Tag = null;
			actionHelpRegister.Text = "Enter registration code";
			actionHelpRegister.Visible = true;
			actionHelpRegister.Execute += new System.EventHandler(this.OnRegister);
			// 
			// actionHelpAbout
			// 
			actionHelpAbout.Checked = false;
			actionHelpAbout.Enabled = true;
			actionHelpAbout.Hint = null;
			actionHelpAbout.ImageIndex = 26;
			actionHelpAbout.Shortcut = System.Windows.Forms.Shortcut.None;
			actionHelpAbout.Tag = null;
			actionHelpAbout.Text = "About MindPad";
			actionHelpAbout.Visible = true;
			actionHelpAbout.Execute += new System.EventHandler(this.OnAbout);
			// 
			// actionWorkspaceSelect
			// 
			actionWorkspaceSelect.Checked = true;
			actionWorkspaceSelect.Enabled = true;
			actionWorkspaceSelect.Hint = null;
			actionWorkspaceSelect.ImageIndex = 0;
			actionWorkspaceSelect.Shortcut = System.Windows.Forms.Shortcut.None;
			actionWorkspaceSelect.Tag = null;
			actionWorkspaceSelect.Text = "Select";
			actionWorkspaceSelect.Visible = true;
			actionWorkspaceSelect.Execute += new System.EventHandler(this.actionWorkspaceSelect_Execute);
			// 
			// actionAddFrame
			// 
			actionAddFrame.Checked = false;
			actionAddFrame.Enabled = true;
			actionAddFrame.Hint = null;
			actionAddFrame.ImageIndex = 1;
			actionAddFrame.Shortcut = System.Windows.Forms.Shortcut.None;
			actionAddFrame.Tag = null;
			actionAddFrame.Text = "Add frame";
			actionAddFrame.Visible = true;
			actionAddFrame.Execute += new System.EventHandler(this.actionAddFrame_Execute);
			// 
			// actionAddLink
			// 
			actionAddLink.Checked = false;
			actionAddLink.Enabled = true;
			actionAddLink.Hint = null;
			actionAddLink.ImageIndex = 2;
			actionAddLink.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
			actionAddLink.Tag = null;
			actionAddLink.Text = "Add link";
			actionAddLink.Visible = true;
			actionAddLink.Execute += new System.EventHandler(this.actionAddLink_Execute);
			// 
			// actionAddFrameStyle
			// 
			actionAddFrameStyle.Checked = false;
			actionAddFrameStyle.Enabled = true;
			actionAddFrameStyle.Hint = null;
			actionAddFrameStyle.ImageIndex = 4;
			actionAddFrameStyle.Shortcut = System.Windows.Forms.Shortcut.None;
			actionAddFrameStyle.Tag = null;
			actionAddFrameStyle.Text = "New frame style";
			actionAddFrameStyle.Visible = true;
			actionAddFrameStyle.Execute += new System.EventHandler(this.actionAddFrameStyle_Execute);
			// 
			// actionAddLinkStyle
			// 
			actionAddLinkStyle.Checked = false;
			actionAddLinkStyle.Enabled = true;
			actionAddLinkStyle.Hint = null;
			actionAddLinkStyle.ImageIndex = 5;
			actionAddLinkStyle.Shortcut = System.Windows.Forms.Shortcut.None;
			actionAddLinkStyle.Tag = null;
			actionAddLinkStyle.Text = "New link style";
			actionAddLinkStyle.Visible = true;
			actionAddLinkStyle.Execute += new System.EventHandler(this.actionAddLinkStyle_Execute);
			// 
			// actionDeleteStyle
			// 
			actionDeleteStyle.Checked = false;
			actionDeleteStyle.Enabled = true;
			actionDeleteStyle.Hint = null;
			actionDeleteStyle.ImageIndex = 6;
			actionDeleteStyle.Shortcut = System.Windows.Forms.Shortcut.None;
			actionDeleteStyle.Tag = null;
			actionDeleteStyle.Text = "Delete selected style";
			actionDeleteStyle.Visible = true;
			actionDeleteStyle.Execute += new System.EventHandler(this.actionDeleteStyles_Execute);
			// 
			// actionAddHyperlink
			// 
			actionAddHyperlink.Checked = false;
			actionAddHyperlink.Enabled = true;
			actionAddHyperlink.Hint = null;
			actionAddHyperlink.Shortcut = System.Windows.Forms.Shortcut.None;
			actionAddHyperlink.Tag = null;
			actionAddHyperlink.Text = "Add hyperlink";
			actionAddHyperlink.Visible = true;
			actionAddHyperlink.Execute += new System.EventHandler(this.actionAddHyperlink_Execute);
			// 
			// actionEditHyperlink
			// 
			actionEditHyperlink.Checked = false;
			actionEditHyperlink.Enabled = true;
			actionEditHyperlink.Hint = null;
			actionEditHyperlink.Shortcut = System.Windows.Forms.Shortcut.None;
			actionEditHyperlink.Tag = null;
			actionEditHyperlink.Text = "Edit hyperlink";
			actionEditHyperlink.Visible = true;
			actionEditHyperlink.Execute += new System.EventHandler(this.actionAddHyperlink_Execute);
			// 
			// actionDeleteHyperlink
			// 
			actionDeleteHyperlink.Checked = false;
			actionDeleteHyperlink.Enabled = true;
			actionDeleteHyperlink.Hint = null;
			actionDeleteHyperlink.Shortcut = System.Windows.Forms.Shortcut.None;
			actionDeleteHyperlink.Tag = null;
			actionDeleteHyperlink.Text = "Delete hyperlink";
			actionDeleteHyperlink.Visible = true;
			actionDeleteHyperlink.Execute += new System.EventHandler(this.actionDeleteHyperlink_Execute);
			// 
			// actionHyperlink
			// 
			actionHyperlink.Checked = false;
			actionHyperlink.Enabled = true;
			actionHyperlink.Hint = null;
			actionHyperlink.ImageIndex = 7;
			actionHyperlink.Shortcut = System.Windows.Forms.Shortcut.None;
			actionHyperlink.Tag = null;
			actionHyperlink.Text = "<hyperlink>";
			actionHyperlink.Visible = true;
			actionHyperlink.Execute += new System.EventHandler(this.actionHyperlink_Execute);
			// 
			// tbbSelect
			// 
			mainActionList.SetAction(tbbSelect, actionWorkspaceSelect);
			tbbSelect.ImageIndex = 0;
			tbbSelect.Pushed = true;
			// 
			// tbbAddFrame
			// 
			mainActionList.SetAction(tbbAddFrame, actionAddFrame);
			tbbAddFrame.ImageIndex = 1;
			tbbAddFrame.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			// Mono's ToolBar raises ButtonDropDown only for a button with a menu; an empty menu shows nothing.
			tbbAddFrame.DropDownMenu = new System.Windows.Forms.ContextMenu();
			// 
			// tbbAddLink
			// 
			mainActionList.SetAction(tbbAddLink, actionAddLink);
			tbbAddLink.ImageIndex = 2;
			// 
			// miWorkspaceProjectOptions
			// 
			mainActionList.SetAction(miWorkspaceProjectOptions, actionOptionsProject);
			miUI.SetImageIndex(miWorkspaceProjectOptions, 19);
			miWorkspaceProjectOptions.Index = 13;
			miWorkspaceProjectOptions.OwnerDraw = true;
			miWorkspaceProjectOptions.Text = "Project options...";
			// 
			// miWorkspaceDelete
			// 
			mainActionList.SetAction(miWorkspaceDelete, actionDelete);
			miWorkspaceDelete.Enabled = false;
			miUI.SetImageIndex(miWorkspaceDelete, 3);
			miWorkspaceDelete.Index = 5;
			miWorkspaceDelete.OwnerDraw = true;
			miWorkspaceDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
			miWorkspaceDelete.Text = "&Delete";
			// 
			// miWorkspaceScale10
			// 
			mainActionList.SetAction(miWorkspaceScale10, actionWorkspaceScale10);
			miUI.SetImageIndex(miWorkspaceScale10, -1);
			miWorkspaceScale10.Index = 0;
			miWorkspaceScale10.OwnerDraw = true;
			miWorkspaceScale10.RadioCheck = true;
			miWorkspaceScale10.Text = "10%";
			// 
			// miWorkspaceScale25
			// 
			mainActionList.SetAction(miWorkspaceScale25, actionWorkspaceScale25);
			miUI.SetImageIndex(miWorkspaceScale25, -1);
			miWorkspaceScale25.Index = 1;
			miWorkspaceScale25.OwnerDraw = true;
			miWorkspaceScale25.RadioCheck = true;
			miWorkspaceScale25.Text = "25%";
			// 
			// miWorkspaceScale50
			// 
			mainActionList.SetAction(miWorkspaceScale50, actionWorkspaceScale50);
			miUI.SetImageIndex(miWorkspaceScale50, -1);
			miWorkspaceScale50.Index = 2;
			miWorkspaceScale50.OwnerDraw = true;
			miWorkspaceScale50.RadioCheck = true;
			miWorkspaceScale50.Text = "50%";
			// 
			// miWorkspaceScale100
			// 
			mainActionList.SetAction(miWorkspaceScale100, actionWorkspaceScale100);
			miWorkspaceScale100.Checked = true;
			miUI.SetImageIndex(miWorkspaceScale100, -1);
			miWorkspaceScale100.Index = 3;
			miWorkspaceScale100.OwnerDraw = true;
			miWorkspaceScale100.RadioCheck = true;
			miWorkspaceScale100.Text = "100%";
			// 
			// miWorkspaceScale150
			// 
			mainActionList.SetAction(miWorkspaceScale150, actionWorkspaceScale150);
			miUI.SetImageIndex(miWorkspaceScale150, -1);
			miWorkspaceScale150.Index = 4;
			miWorkspaceScale150.OwnerDraw = true;
			miWorkspaceScale150.RadioCheck = true;
			miWorkspaceScale150.Text = "150%";
			// 
			// miWorkspaceScale200
			// 
			mainActionList.SetAction(miWorkspaceScale200, actionWorkspaceScale200);
			miUI.SetImageIndex(miWorkspaceScale200, -1);
			miWorkspaceScale200.Index = 5;
			miWorkspaceScale200.OwnerDraw = true;
			miWorkspaceScale200.RadioCheck = true;
			miWorkspaceScale200.Text = "200%";
			// 
			// miWorkspaceHyperlink
			// 
			mainActionList.SetAction(miWorkspaceHyperlink, actionHyperlink);
			miUI.SetImageIndex(miWorkspaceHyperlink, -1);
			miWorkspaceHyperlink.Index = 8;
			miWorkspaceHyperlink.OwnerDraw = true;
			miWorkspaceHyperlink.Text = "<hyperlink>";
			// 
			// miWorkspaceDeleteHyperlink
			// 
			mainActionList.SetAction(miWorkspaceDeleteHyperlink, actionDeleteHyperlink);
			miUI.SetImageIndex(miWorkspaceDeleteHyperlink, -1);
			miWorkspaceDeleteHyperlink.Index = 11;
			miWorkspaceDeleteHyperlink.OwnerDraw = true;
			miWorkspaceDeleteHyperlink.Text = "Delete hyperlink";
			// 
			// miWorkspaceEditHyperlink
			// 
			mainActionList.SetAction(miWorkspaceEditHyperlink, actionEditHyperlink);
			miUI.SetImageIndex(miWorkspaceEditHyperlink, 7);
			miWorkspaceEditHyperlink.Index = 10;
			miWorkspaceEditHyperlink.OwnerDraw = true;
			miWorkspaceEditHyperlink.Text = "Edit hyperlink";
			// 
			// miWorkspaceAddHyperlink
			// 
			mainActionList.SetAction(miWorkspaceAddHyperlink, actionAddHyperlink);
			miUI.SetImageIndex(miWorkspaceAddHyperlink, -1);
			miWorkspaceAddHyperlink.Index = 9;
			miWorkspaceAddHyperlink.OwnerDraw = true;
			miWorkspaceAddHyperlink.Text = "Add hyperlink";
			// 
			// miWorkspacePaste
			// 
			mainActionList.SetAction(miWorkspacePaste, actionPaste);
			miUI.SetImageIndex(miWorkspacePaste, 18);
			miWorkspacePaste.Index = 4;
			miWorkspacePaste.OwnerDraw = true;
			miWorkspacePaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			miWorkspacePaste.Text = "&Paste";
			// 
			// miWorkspaceCopy
			// 
			mainActionList.SetAction(miWorkspaceCopy, actionCopy);
			miUI.SetImageIndex(miWorkspaceCopy, 17);
			miWorkspaceCopy.Index = 3;
			miWorkspaceCopy.OwnerDraw = true;
			miWorkspaceCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			miWorkspaceCopy.Text = "&Copy";
			// 
			// miWorkspaceCut
			// 
			mainActionList.SetAction(miWorkspaceCut, actionCut);
			miUI.SetImageIndex(miWorkspaceCut, 16);
			miWorkspaceCut.Index = 2;
			miWorkspaceCut.OwnerDraw = true;
			miWorkspaceCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			miWorkspaceCut.Text = "Cu&t";
			// 
			// miWorkspaceSelectAll
			// 
			mainActionList.SetAction(miWorkspaceSelectAll, actionSelectAll);
			miUI.SetImageIndex(miWorkspaceSelectAll, -1);
			miWorkspaceSelectAll.Index = 6;
			miWorkspaceSelectAll.OwnerDraw = true;
			miWorkspaceSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			miWorkspaceSelectAll.Text = "Select all";
			// 
			// workspace toolbar buttons
			// 
			mainActionList.SetAction(tbbFileNew, actionFileNew);
			tbbFileNew.ImageIndex = 9;
			mainActionList.SetAction(tbbFileOpen, actionFileOpen);
			tbbFileOpen.ImageIndex = 10;
			mainActionList.SetAction(tbbFileSave, actionFileSave);
			tbbFileSave.ImageIndex = 11;
			mainActionList.SetAction(tbbPrintPreview, actionShowPrintPreview);
			tbbPrintPreview.ImageIndex = 12;
			mainActionList.SetAction(tbbPrint, actionFilePrint);
			tbbPrint.ImageIndex = 13;
			mainActionList.SetAction(tbbUndo, actionUndo);
			tbbUndo.ImageIndex = 14;
			mainActionList.SetAction(tbbRedo, actionRedo);
			tbbRedo.ImageIndex = 15;
			mainActionList.SetAction(tbbCut, actionCut);
			tbbCut.ImageIndex = 16;
			mainActionList.SetAction(tbbCopy, actionCopy);
			tbbCopy.ImageIndex = 17;
			mainActionList.SetAction(tbbPaste, actionPaste);
			tbbPaste.ImageIndex = 18;
			// 
			// miWorkspaceModeSelect
			// 
			mainActionList.SetAction(miWorkspaceModeSelect, actionWorkspaceSelect);
			miWorkspaceModeSelect.Checked = true;
			miUI.SetImageIndex(miWorkspaceModeSelect, 0);
			miWorkspaceModeSelect.Index = 0;
			miWorkspaceModeSelect.OwnerDraw = true;
			miWorkspaceModeSelect.Text = "Select";
			// 
			// miWorkspaceModeFrame
			// 
			mainActionList.SetAction(miWorkspaceModeFrame, actionAddFrame);
			miUI.SetImageIndex(miWorkspaceModeFrame, 1);
			miWorkspaceModeFrame.Index = 1;
			miWorkspaceModeFrame.OwnerDraw = true;
			miWorkspaceModeFrame.Text = "Add frame";
			// 
			// miWorkspaceModeLink
			// 
			mainActionList.SetAction(miWorkspaceModeLink, actionAddLink);
			miUI.SetImageIndex(miWorkspaceModeLink, 2);
			miWorkspaceModeLink.Index = 2;
			miWorkspaceModeLink.OwnerDraw = true;
			miWorkspaceModeLink.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
			miWorkspaceModeLink.Text = "Add link";
			// 
			// tbbDelete
			// 
			mainActionList.SetAction(tbbDelete, actionDelete);
			tbbDelete.Enabled = false;
			tbbDelete.ImageIndex = 3;
			tbbDelete.ToolTipText = "Delete selected frames and links";
			// 
			// styles toolbar buttons
			// 
			mainActionList.SetAction(tbbNewFrameStyle, actionAddFrameStyle);
			tbbNewFrameStyle.ImageIndex = 4;
			mainActionList.SetAction(tbbNewLinkStyle, actionAddLinkStyle);
			tbbNewLinkStyle.ImageIndex = 5;
			mainActionList.SetAction(tbbDeleteStyle, actionDeleteStyle);
			tbbDeleteStyle.ImageIndex = 6;
			// 
			// workspaceToolBar
			// 
			workspaceToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			workspaceToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						   tbbFileNew,
																						   tbbFileOpen,
																						   tbbFileSave,
																						   tbbSep1,
																						   tbbPrintPreview,
																						   tbbPrint,
																						   tbbSep2,
																						   tbbUndo,
																						   tbbRedo,
																						   tbbSep3,
																						   tbbCut,
																						   tbbCopy,
																						   tbbPaste,
																						   tbbDelete,
																						   tbbSep4,
																						   tbbSelect,
																						   tbbAddFrame,
																						   tbbAddLink,
																						   tbbSep5,
																						   tbbStyles,
																						   tbbFrameStyle,
																						   tbbLinkStyle});
			workspaceToolBar.Divider = false;
			workspaceToolBar.DropDownArrows = true;
			workspaceToolBar.ImageList = ilImageList;
			workspaceToolBar.Location = new System.Drawing.Point(0, 0);
			workspaceToolBar.Name = "workspaceToolBar";
			workspaceToolBar.ShowToolTips = true;
			workspaceToolBar.Size = new System.Drawing.Size(608, 26);
			workspaceToolBar.TabIndex = 7;
			workspaceToolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			workspaceToolBar.ButtonDropDown += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.workspaceToolBar_ButtonDropDown);
			workspaceToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.workspaceToolBar_ButtonClick);
			tbbSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			tbbSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			tbbSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			tbbSep4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			tbbSep5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			tbbStyles.Enabled = false;
			tbbStyles.Text = "Styles";
			tbbFrameStyle.ImageIndex = 20;
			tbbFrameStyle.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			tbbFrameStyle.Text = "Default";
			tbbLinkStyle.ImageIndex = 21;
			tbbLinkStyle.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			tbbLinkStyle.Text = "Default";
			// 
			// cmFrameStyles
			// 
			cmFrameStyles.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 miFrameStyleOne,
																					 miFrameStyleTwo,
																					 miFrameStyleThree});
			miUI.SetImageIndex(miFrameStyleOne, -1);
			miFrameStyleOne.Index = 0;
			miFrameStyleOne.OwnerDraw = true;
			miFrameStyleOne.Text = "One";
			miUI.SetImageIndex(miFrameStyleTwo, -1);
			miFrameStyleTwo.Index = 1;
			miFrameStyleTwo.OwnerDraw = true;
			miFrameStyleTwo.Text = "Two";
			miUI.SetImageIndex(miFrameStyleThree, -1);
			miFrameStyleThree.Index = 2;
			miFrameStyleThree.OwnerDraw = true;
			miFrameStyleThree.Text = "Three";
			// 
			// pnlWorkspaceView
			// 
			pnlWorkspaceView.Controls.Add(workspaceView);
			pnlWorkspaceView.Controls.Add(splRightPanel);
			pnlWorkspaceView.Controls.Add(pnlRight);
			pnlWorkspaceView.Controls.Add(topDividerPanel);
			pnlWorkspaceView.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlWorkspaceView.Location = new System.Drawing.Point(0, 26);
			pnlWorkspaceView.Name = "WorkspaceViewPanel";
			pnlWorkspaceView.Size = new System.Drawing.Size(608, 487);
			pnlWorkspaceView.TabIndex = 9;
			// 
			// workspaceView
			// 
			workspaceView.AllowDrop = true;
			workspaceView.AutoScroll = true;
			workspaceView.BackColor = System.Drawing.Color.Linen;
			workspaceView.ContextMenu = cmWorkspace;
			workspaceView.Dock = System.Windows.Forms.DockStyle.Fill;
			workspaceView.DrawViewOrigin = false;
			workspaceView.FocusedFrame = null;
			workspaceView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			workspaceView.Location = new System.Drawing.Point(0, 1);
			workspaceView.MouseOperation = FendaTor.MindPad.Gui.Controls.MouseOperationType.None;
			workspaceView.Name = "WorkspaceView";
			workspaceView.Project = null;
			workspaceView.ReadOnly = true;
			workspaceView.Selection = new object[0];
			workspaceView.Size = new System.Drawing.Size(405, 486);
			workspaceView.SizeUnit = System.Drawing.GraphicsUnit.Pixel;
			workspaceView.TabIndex = 0;
			workspaceView.ViewOrigin = new System.Drawing.Point(0, 0);
			workspaceView.WorkspaceOrigin = new System.Drawing.Point(0, 0);
			workspaceView.WorkspaceScale = 1F;
			workspaceView.WorkspaceSize = new System.Drawing.Size(1000, 1000);
			workspaceView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.workspaceView_MouseDown);
			workspaceView.LinkDeleteRequested += new FendaTor.MindPad.Gui.Controls.LinkDeleteRequestedEventHandler(this.OnLinkDeleteRequested);
			workspaceView.FrameResize += new FendaTor.MindPad.Gui.Controls.FrameResizedEventHandler(this.OnFrameResized);
			workspaceView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.workspaceView_KeyPress);
			workspaceView.BeforeDelete += new System.ComponentModel.CancelEventHandler(this.FrameView_BeforeDelete);
			workspaceView.DoubleClick += new System.EventHandler(this.workspaceView_DoubleClick);
			workspaceView.FrameTextEdited += new FendaTor.MindPad.Gui.Controls.FrameTextEditedEventHandler(this.OnFrameTextEdited);
			workspaceView.FrameAddRequested += new FendaTor.MindPad.Gui.Controls.FrameAddRequestedEventHandler(this.workspaceView_FrameAdd);
			workspaceView.HotKeyPressed += new System.Windows.Forms.KeyEventHandler(this.workspaceView_HotKeyPress);
			workspaceView.DragOver += new System.Windows.Forms.DragEventHandler(this.workspaceView_DragOver);
			workspaceView.BeforeSelectionDrag += new System.EventHandler(this.workspaceView_BeforeSelectionDrag);
			workspaceView.DragDrop += new System.Windows.Forms.DragEventHandler(this.workspaceView_DragDrop);
			workspaceView.LinkAddRequested += new FendaTor.MindPad.Gui.Controls.LinkAddRequestedEventHandler(this.workspaceView_LinkAdd);
			workspaceView.AfterFrameTextEdit += new System.EventHandler(this.WorkspaceView_FrameEditEnd);
			workspaceView.MouseOperationChanged += new System.EventHandler(this.WorkspaceView_OperationModeChanged);
			workspaceView.Paint += new System.Windows.Forms.PaintEventHandler(this.workspaceView_Paint);
			workspaceView.BeforeFrameTextEdit += new System.EventHandler(this.WorkspaceView_FrameEditBegin);
			workspaceView.FocusChanged += new System.EventHandler(this.WorkspaceView_FocusChanged);
			workspaceView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.workspaceView_MouseUp);
			workspaceView.FrameDeleteRequested += new FendaTor.MindPad.Gui.Controls.FrameDeleteRequestedEventHandler(this.OnFrameDeleteRequested);
			workspaceView.AfterSelectionDrag += new FendaTor.MindPad.Gui.Controls.ShiftEventHandler(this.workspaceView_AfterSelectionDrag);
			workspaceView.SelectionChanged += new System.EventHandler(this.WorkspaceView_SelectionChanged);
			workspaceView.DragEnter += new System.Windows.Forms.DragEventHandler(this.workspaceView_DragEnter);
			// 
			// cmWorkspace
			// 
			cmWorkspace.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   miWorkspaceMode,
																				   miWorkspaceSep1,
																				   miWorkspaceCut,
																				   miWorkspaceCopy,
																				   miWorkspacePaste,
																				   miWorkspaceDelete,
																				   miWorkspaceSelectAll,
																				   miWorkspaceSep2,
																				   miWorkspaceHyperlink,
																				   miWorkspaceAddHyperlink,
																				   miWorkspaceEditHyperlink,
																				   miWorkspaceDeleteHyperlink,
																				   miWorkspaceSep3,
																				   miWorkspaceProjectOptions,
																				   miWorkspaceScale});
			cmWorkspace.Popup += new System.EventHandler(this.cmWorkspace_Popup);
			miUI.SetImageIndex(miWorkspaceMode, -1);
			miWorkspaceMode.Index = 0;
			miWorkspaceMode.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   miWorkspaceModeSelect,
																					   miWorkspaceModeFrame,
																					   miWorkspaceModeLink});
			miWorkspaceMode.OwnerDraw = true;
			miWorkspaceMode.Text = "Mode";
			miUI.SetImageIndex(miWorkspaceSep1, -1);
			miWorkspaceSep1.Index = 1;
			miWorkspaceSep1.OwnerDraw = true;
			miWorkspaceSep1.Text = "-";
			miUI.SetImageIndex(miWorkspaceSep2, -1);
			miWorkspaceSep2.Index = 7;
			miWorkspaceSep2.OwnerDraw = true;
			miWorkspaceSep2.Text = "-";
			miUI.SetImageIndex(miWorkspaceSep3, -1);
			miWorkspaceSep3.Index = 12;
			miWorkspaceSep3.OwnerDraw = true;
			miWorkspaceSep3.Text = "-";
			miUI.SetImageIndex(miWorkspaceScale, -1);
			miWorkspaceScale.Index = 14;
			miWorkspaceScale.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						miWorkspaceScale10,
																						miWorkspaceScale25,
																						miWorkspaceScale50,
																						miWorkspaceScale100,
																						miWorkspaceScale150,
																						miWorkspaceScale200});
			miWorkspaceScale.OwnerDraw = true;
			miWorkspaceScale.Text = "Scale";
			// 
			// splRightPanel
			// 
			splRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
			splRightPanel.Location = new System.Drawing.Point(405, 1);
			splRightPanel.Name = "splRightPanel";
			splRightPanel.Size = new System.Drawing.Size(3, 486);
			splRightPanel.TabIndex = 7;
			splRightPanel.TabStop = false;
			// 
			// pnlRight
			// 
			pnlRight.Controls.Add(splFrameStyles);
			pnlRight.Controls.Add(pnlGridHost);
			pnlRight.Controls.Add(pnlFrameStyles);
			pnlRight.Controls.Add(splLinkStyles);
			pnlRight.Controls.Add(pnlLinkStyles);
			pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
			pnlRight.Location = new System.Drawing.Point(408, 1);
			pnlRight.Name = "pnlRight";
			pnlRight.Size = new System.Drawing.Size(200, 486);
			pnlRight.TabIndex = 6;
			// 
			// splFrameStyles
			// 
			splFrameStyles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			splFrameStyles.Dock = System.Windows.Forms.DockStyle.Bottom;
			splFrameStyles.Location = new System.Drawing.Point(0, 318);
			splFrameStyles.Name = "splFrameStyles";
			splFrameStyles.Size = new System.Drawing.Size(200, 4);
			splFrameStyles.TabIndex = 9;
			splFrameStyles.TabStop = false;
			splFrameStyles.Visible = false;
			// 
			// pnlGridHost
			// 
			pnlGridHost.Controls.Add(grid);
			pnlGridHost.Controls.Add(pnlPropertiesCaption);
			pnlGridHost.Controls.Add(stylesToolBar);
			pnlGridHost.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlGridHost.Location = new System.Drawing.Point(0, 0);
			pnlGridHost.Name = "pnlGridHost";
			pnlGridHost.Size = new System.Drawing.Size(200, 322);
			pnlGridHost.TabIndex = 6;
			// 
			// grid
			// 
			grid.BackColor = System.Drawing.SystemColors.Control;
			grid.CommandsForeColor = System.Drawing.SystemColors.Control;
			grid.CommandsVisibleIfAvailable = true;
			grid.Dock = System.Windows.Forms.DockStyle.Fill;
			grid.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			grid.LargeButtons = false;
			grid.LineColor = System.Drawing.SystemColors.ScrollBar;
			grid.Location = new System.Drawing.Point(0, 16);
			grid.Name = "grid";
			grid.Size = new System.Drawing.Size(200, 278);
			grid.TabIndex = 0;
			grid.Text = "PropertyGrid";
			grid.ViewBackColor = System.Drawing.SystemColors.Window;
			grid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			grid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.grid_PropertyValueChanged);
			// 
			// pnlPropertiesCaption
			// 
			pnlPropertiesCaption.Controls.Add(lblProperties);
			pnlPropertiesCaption.Dock = System.Windows.Forms.DockStyle.Top;
			pnlPropertiesCaption.Location = new System.Drawing.Point(0, 0);
			pnlPropertiesCaption.Name = "Panel2";
			pnlPropertiesCaption.Size = new System.Drawing.Size(200, 16);
			pnlPropertiesCaption.TabIndex = 1;
			// 
			// lblProperties
			// 
			lblProperties.BackColor = System.Drawing.SystemColors.ActiveCaption;
			lblProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			lblProperties.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblProperties.Location = new System.Drawing.Point(0, 0);
			lblProperties.Name = "Label1";
			lblProperties.Size = new System.Drawing.Size(200, 16);
			lblProperties.TabIndex = 0;
			lblProperties.Text = "Properties";
			lblProperties.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// stylesToolBar
			// 
			stylesToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			stylesToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						tbbNewFrameStyle,
																						tbbNewLinkStyle,
																						tbbDeleteStyle});
			stylesToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			stylesToolBar.DropDownArrows = true;
			stylesToolBar.ImageList = ilImageList;
			stylesToolBar.Location = new System.Drawing.Point(0, 294);
			stylesToolBar.Name = "stylesToolBar";
			stylesToolBar.ShowToolTips = true;
			stylesToolBar.Size = new System.Drawing.Size(200, 28);
			stylesToolBar.TabIndex = 15;
			stylesToolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			stylesToolBar.Visible = false;
			// 
			// pnlFrameStyles
			// 
			pnlFrameStyles.Controls.Add(lbFrameStyles);
			pnlFrameStyles.Controls.Add(lblFrameStyles);
			pnlFrameStyles.Dock = System.Windows.Forms.DockStyle.Bottom;
			pnlFrameStyles.Location = new System.Drawing.Point(0, 322);
			pnlFrameStyles.Name = "pnlFrameStyles";
			pnlFrameStyles.Size = new System.Drawing.Size(200, 80);
			pnlFrameStyles.TabIndex = 7;
			pnlFrameStyles.Visible = false;
			// 
			// lbFrameStyles
			// 
			lbFrameStyles.Dock = System.Windows.Forms.DockStyle.Fill;
			lbFrameStyles.IntegralHeight = false;
			lbFrameStyles.Location = new System.Drawing.Point(0, 16);
			lbFrameStyles.Name = "lbFrameStyles";
			lbFrameStyles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			lbFrameStyles.Size = new System.Drawing.Size(200, 64);
			lbFrameStyles.Sorted = true;
			lbFrameStyles.TabIndex = 0;
			lbFrameStyles.SelectedIndexChanged += new System.EventHandler(this.OnLBChange);
			// 
			// lblFrameStyles
			// 
			lblFrameStyles.BackColor = System.Drawing.SystemColors.ActiveCaption;
			lblFrameStyles.Dock = System.Windows.Forms.DockStyle.Top;
			lblFrameStyles.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblFrameStyles.Location = new System.Drawing.Point(0, 0);
			lblFrameStyles.Name = "lblFrameStyles";
			lblFrameStyles.Size = new System.Drawing.Size(200, 16);
			lblFrameStyles.TabIndex = 1;
			lblFrameStyles.Text = "Frame styles";
			lblFrameStyles.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// splLinkStyles
			// 
			splLinkStyles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			splLinkStyles.Dock = System.Windows.Forms.DockStyle.Bottom;
			splLinkStyles.Location = new System.Drawing.Point(0, 402);
			splLinkStyles.Name = "splLinkStyles";
			splLinkStyles.Size = new System.Drawing.Size(200, 4);
			splLinkStyles.TabIndex = 10;
			splLinkStyles.TabStop = false;
			splLinkStyles.Visible = false;
			// 
			// pnlLinkStyles
			// 
			pnlLinkStyles.Controls.Add(lbLinkStyles);
			pnlLinkStyles.Controls.Add(lblLinkStyles);
			pnlLinkStyles.Dock = System.Windows.Forms.DockStyle.Bottom;
			pnlLinkStyles.Location = new System.Drawing.Point(0, 406);
			pnlLinkStyles.Name = "pnlLinkStyles";
			pnlLinkStyles.Size = new System.Drawing.Size(200, 80);
			pnlLinkStyles.TabIndex = 8;
			pnlLinkStyles.Visible = false;
			// 
			// lbLinkStyles
			// 
			lbLinkStyles.Dock = System.Windows.Forms.DockStyle.Fill;
			lbLinkStyles.IntegralHeight = false;
			lbLinkStyles.Location = new System.Drawing.Point(0, 16);
			lbLinkStyles.Name = "lbLinkStyles";
			lbLinkStyles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			lbLinkStyles.Size = new System.Drawing.Size(200, 64);
			lbLinkStyles.TabIndex = 0;
			lbLinkStyles.SelectedIndexChanged += new System.EventHandler(this.OnLBChange);
			// 
			// lblLinkStyles
			// 
			lblLinkStyles.BackColor = System.Drawing.SystemColors.ActiveCaption;
			lblLinkStyles.Dock = System.Windows.Forms.DockStyle.Top;
			lblLinkStyles.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			lblLinkStyles.Location = new System.Drawing.Point(0, 0);
			lblLinkStyles.Name = "lblLinkStyles";
			lblLinkStyles.Size = new System.Drawing.Size(200, 16);
			lblLinkStyles.TabIndex = 1;
			lblLinkStyles.Text = "Link styles";
			lblLinkStyles.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// topDividerPanel
			// 
			topDividerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			topDividerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			topDividerPanel.Location = new System.Drawing.Point(0, 0);
			topDividerPanel.Name = "topDividerPanel";
			topDividerPanel.Size = new System.Drawing.Size(608, 1);
			topDividerPanel.TabIndex = 8;
			// 
			// dlgPageSetup
			// 
			dlgPageSetup.Document = printDocument;
			// 
			// printDocument
			// 
			printDocument.DocumentName = "MindPad project";
			printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.OnBeginPrint);
			printDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.OnEndPrint);
			printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);
			// 
			// dlgPrintPreview
			// 
			dlgPrintPreview.AutoScrollMargin = new System.Drawing.Size(0, 0);
			dlgPrintPreview.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			dlgPrintPreview.ClientSize = new System.Drawing.Size(400, 300);
			dlgPrintPreview.Document = printDocument;
			dlgPrintPreview.Enabled = true;
			dlgPrintPreview.Icon = resources.GetObject("PrintPreviewDialog.Icon") as System.Drawing.Icon;
			dlgPrintPreview.Location = new System.Drawing.Point(282, 91);
			dlgPrintPreview.MinimumSize = new System.Drawing.Size(375, 250);
			dlgPrintPreview.Name = "PrintPreviewDialog";
			dlgPrintPreview.TransparencyKey = System.Drawing.Color.Empty;
			dlgPrintPreview.Visible = false;
			// 
			// miScale
			// 
			miUI.SetImageIndex(miScale, -1);
			miScale.Index = -1;
			miScale.OwnerDraw = true;
			miScale.Text = "Scale";
			// 
			// statusBarTimer
			// 
			statusBarTimer.Interval = 2000;
			statusBarTimer.Tick += new System.EventHandler(this.OnStatusTimerExpired);
			// 
			// miUI
			// 
			miUI.ImageList = ilImageList;
			// 
			// MindPadMainForm
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			ClientSize = new System.Drawing.Size(608, 535);
			Controls.Add(pnlWorkspaceView);
			Controls.Add(sbMainStatusBar);
			Controls.Add(workspaceToolBar);
			Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			Icon = resources.GetObject("$this.Icon") as System.Drawing.Icon;
			Menu = mmMainMenu;
			Name = "MindPadMainForm";
			Text = "Mind Pad";
			WindowState = System.Windows.Forms.FormWindowState.Maximized;
			Resize += new System.EventHandler(this.MindPadMainForm_Resize);
			Closing += new System.ComponentModel.CancelEventHandler(this.MindPadMainForm_Closing);
			Load += new System.EventHandler(this.OnMindPadMainForm_Load);
			Closed += new System.EventHandler(this.mainForm_Closed);
			pnlWorkspaceView.ResumeLayout(false);
			pnlRight.ResumeLayout(false);
			pnlGridHost.ResumeLayout(false);
			pnlPropertiesCaption.ResumeLayout(false);
			pnlFrameStyles.ResumeLayout(false);
			pnlLinkStyles.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion

		#region Action handling code

		private void actionScriptEditor_Execute(object sender, System.EventArgs e)
		{
			// The editor window is modal and gets this form as owner; it is disposed even if
			// ShowDialog throws.
			FendaTor.MindPad.Gui.ScriptIdeForm.ScriptEditorForm dlg = new FendaTor.MindPad.Gui.ScriptIdeForm.ScriptEditorForm(this);
			try
			{
				dlg.ShowDialog();
			}
			finally
			{
				dlg.Dispose();
			}
		}

		private void actionAddFrame_Execute(object sender, System.EventArgs e)
		{
			// The mode check marks are not set here; WorkspaceView_OperationModeChanged keeps the
			// three mode actions in step with the view.
			workspaceView.MouseOperation = MouseOperationType.AddFrame;
		}

		private void actionAddLink_Execute(object sender, System.EventArgs e)
		{
			workspaceView.MouseOperation = MouseOperationType.AddLink;
		}

		private void actionWorkspaceSelect_Execute(object sender, System.EventArgs e)
		{
			workspaceView.MouseOperation = MouseOperationType.None;
		}

		private void actionFileExit_Execute(object sender, System.EventArgs e)
		{
			// Close raises Closing, where ClosingProjectIsOK can still cancel the exit.
			Close();
		}

		private void OnFileNew(object sender, EventArgs e)
		{
			// Nothing changes if the user refuses to drop unsaved work.
			if (ClosingProjectIsOK())
			{
				// Detaches the old project from the view before a new one is built.
				workspaceView.Project = null; //! Clean up older project

				FendaTor.MindPad.DataModel.Core.Project doc;
				string defaultTemplatePath = Path.Combine(
					appGlobals.TemplatesFolder, "Default.mpt");

				// When a Default.mpt template exists, LoadTemplate does the whole setup, including
				// the undo reset and the modified flag.
				if (File.Exists(defaultTemplatePath))
					LoadTemplate(defaultTemplatePath);
				else 
				{
					// Create new
					doc = ProjectManager.CreateProject();
					doc.DefaultFrameClass = ModelManager.RootFrameClass;			

					// The history is cleared before the new project is assigned, so undo cannot
					// replay commands from the old project on the new one.
					UndoMan.Reset();
					Project = doc;					

					modifiedFlag = false;

					// Resets the workspace to 2000x2000 at 100%, centres the view and places the
					// insertion marker in the middle of the display.
					OnInitialSetup();

					findEnum = null;
					ShowStatusMessage("New project");
				}
			}
		}

		private void mainForm_Closed(object sender, System.EventArgs e)
		{
			if (scriptEngine != null)
			{
				scriptEngine.Stop();
				scriptEngine.Dispose();
				scriptEngine = null;
			}
		}

		private void OnMindPadMainForm_Load(object sender, System.EventArgs e)
		{
			workspaceView.MouseOperation = MouseOperationType.None;

			// Element 0 is the program path, so index 1 is the first real argument.
			string[] arguments = Environment.GetCommandLineArgs();

			// Only a first argument ending in ".mprj" (case-sensitive) is opened; anything else,
			// or a project that could not be opened, starts a new project.
			if (arguments.Length > 1 && arguments[1].EndsWith(".mprj"))
			{
				try
				{
					OpenProject(arguments[1]);
				}
				catch(DataModelException x)
				{
					ShowErrorMessage(x.Message);
				}
				catch(FendaTor.MindPad.DataModel.Persistance.StorageException)
				{
					ShowErrorMessage("Project file " + arguments[1]+
						" is not valid Mind Pad project or has been corrupted");
				}
			}
			// Project is still null when no file was given, the file was missing or opening threw,
			// so a new project is always created then.
			if (Project == null)
				// create new project
				OnFileNew(this, EventArgs.Empty);
		}

		private void grid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			// Any property edit can change how frames look, so the whole view is repainted.
			workspaceView.Refresh();
			// A change to a property whose label starts with "Style" can change the style names
			// shown on the toolbar buttons.
			if (e.ChangedItem.Label.StartsWith("Style"))
				refreshToolBarStylesList();
		}

		private void OnSaveProject(object sender, System.EventArgs e)
		{
			// A project never saved has no file name, so saving turns into Save as.
			if (String.IsNullOrEmpty(ProjectManager.CurrentProject.FileName))
				OnSaveProjectAs(this, EventArgs.Empty);
			else 
			{
				ProjectManager.SaveProject();
				modifiedFlag = false;
				ShowStatusMessage("Project saved");
			}
		}

		private void OnSaveProjectAs(object sender, System.EventArgs e)
		{
			// The dialog is shared with image export, so the title, filter, name and extension are
			// set again on each use.
			SaveFileDialog dlg = sfdSaveFileDialog;
			dlg.Title = "Select file to save project";
			dlg.Filter = "Project files (*.mprj)|*.mprj|All files (*.*)|*.*";
			dlg.FileName = "NewProject";
			dlg.DefaultExt = "mprj";

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				ProjectManager.SaveProjectAs(dlg.FileName);
				modifiedFlag = false;
				ShowStatusMessage("Project saved");
			}
		}

		private void OnOpenProject(object sender, System.EventArgs e)
		{
			// Checked before the file dialog, so cancelling the question never shows it.
			if (!ClosingProjectIsOK())
			{
				return;
			}

			OpenFileDialog dlg = ofdOpenFileDialog;

			dlg.Title = "Select file to save project";
			dlg.Filter = "Project files (*.mprj)|*.mprj|All files (*.*)|*.*";
			dlg.FileName = "NewProject";
			dlg.DefaultExt = "mprj";

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// A missing file only shows a message inside OpenProject; load and format errors
				// come back here as exceptions and are reported.
				try
				{
					OpenProject(dlg.FileName);
				}
				catch(DataModelException x)
				{
					ShowErrorMessage(x.Message);
				}
				catch(FendaTor.MindPad.DataModel.Persistance.StorageException)
				{
					ShowErrorMessage("Project file " + dlg.FileName +
						" is not valid Mind Pad project or has been corrupted");
				}
			}
		}

		private void WorkspaceView_SelectionChanged(object sender, System.EventArgs e)
		{
			object[] selection = workspaceView.Selection;
			int count = selection.Length;

			// Cut, copy and delete follow the selection size, but only when editing is allowed and
			// no frame text is being edited.
			if (!ReadOnly && !workspaceView.IsEditing)
			{
				actionCut.Enabled = count > 0;
				actionCopy.Enabled = count > 0;
				actionDelete.Enabled = count > 0;
			}

			refreshToolBarStylesList();

			if (count == 0)
				grid.SelectedObject = null;
			else
			{
				// Each selected object is wrapped in a proxy and the grid shows the proxy. Frames
				// get FrameProxy and every other object is treated as a link.
				object[] proxies = new object[count];
				int frameCount = 0;
				int linkCount = 0;

				for (int i = 0; i < count; i++)
				{
					if (selection[i] is Frame)
					{
						proxies[i] = new FendaTor.MindPad.Gui.TypeDescriptors.FrameProxy(selection[i] as Frame);
						frameCount++;
					}
					else
					{
						proxies[i] = new FendaTor.MindPad.Gui.TypeDescriptors.LinkProxy(selection[i] as Link);
						linkCount++;
					}
				}
				grid.SelectedObjects = proxies;
				// For example, two frames and one link give "2 frame(s) and 1 link(s) selected" in
				// the status bar.
				sbMainStatusBar.Text = String.Format("{0} frame(s) and {1} link(s) selected", frameCount, linkCount);
			}
		}

		private void workspaceToolBar_ButtonDropDown(object sender, ToolBarButtonClickEventArgs e)
		{
			// The add-frame arrow picks the default frame class; the style buttons open their
			// style menus.
			if (Object.Equals(e.Button, tbbAddFrame))
				SelectDefaultFrameClass();
			else if (Object.Equals(e.Button, tbbFrameStyle))
				showFrameStyleList();
			else if (Object.Equals(e.Button, tbbLinkStyle))
				showLinkStyleList();
		}

		private void OnPrintPreview(object sender, System.EventArgs e)
		{
			try
			{
				// Throws when no printer is installed; the catch turns any failure into a message
				// box.
				ValidatePrintSettings();
				dlgPrintPreview.ShowDialog();
			}
			catch(Exception x)
			{
				ShowErrorMessage(x.Message);
			}
		}

		private void OnPageSetup(object sender, System.EventArgs e)
		{
			try
			{
				ValidatePrintSettings();
				PageSetupDialog d = dlgPageSetup;
				
				if (d.ShowDialog() == DialogResult.OK)
				{
					// The margins are converted from display units (hundredths of an inch) to
					// tenths of a millimetre, so a margin of 100 becomes 254.
					d.PageSettings.Margins = PrinterUnitConvert.Convert(
						d.PageSettings.Margins, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter);
				}
			}
			catch(Exception x)
			{
				ShowErrorMessage(x.Message);
			}
		}

		private void OnPrintDocument(object sender, System.EventArgs e)
		{
			try
			{
				ValidatePrintSettings();
				// Uses the printer picked in the page setup dialog.
				printDocument.PrinterSettings = dlgPageSetup.PrinterSettings;
				printDocument.Print();
			}
			catch(Exception x)
			{
				ShowErrorMessage(x.Message);
			}
		}

		private void OnBeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			// Dropping the helper makes OnPrintPage build a new page layout for this job.
			if (pageHelper != null)
				pageHelper = null;
			// A read-only session cancels the job before any page is drawn.
			if (ReadOnly)
			{
				e.Cancel = true;
				ShowErrorMessage("Mind pad has expired!");
			}
		}

		private void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			float workspaceScale = workspaceView.WorkspaceScale;

			// The layout is computed once per job. It covers the bounds of all frames, grown by 6
			// on each side, cut into pages whose size in workspace units is the margin area
			// divided by the scale. At scale 0.5, a 650x900 margin area covers 1300x1800 units per
			// page.
			if (pageHelper == null) 
			{
				Rectangle projectRect = workspaceView.CalculateFramesBoundsRect();
				projectRect.Inflate(6,6);
				pageHelper = new PrintHelper(projectRect,
					new SizeF(e.MarginBounds.Size.Width / workspaceScale,
					e.MarginBounds.Size.Height / workspaceScale));
			}

			GraphicsContainer gState = e.Graphics.BeginContainer();

			// The logical rectangle this page prints, by page index.
			RectangleF rRect = pageHelper[pageHelper.CurrentPage];
			Matrix transform = e.Graphics.Transform; 
			// Scale is applied before Translate in the matrix order, so the shift is in workspace
			// units. A point at the page rectangle's top-left lands at the margin's top-left,
			// which is why the margins are divided by the scale.
			transform.Scale(workspaceScale, workspaceScale);
			transform.Translate(-rRect.Left + e.MarginBounds.Left / workspaceScale,
				-rRect.Top + e.MarginBounds.Top / workspaceScale);
			e.Graphics.Transform = transform;
			workspaceView.PaintTo(e.Graphics, Rectangle.Round(rRect), true, false);

			e.Graphics.EndContainer(gState);

			pageHelper.CurrentPage += 1;
			// Pages run from 0 to PageCount-1; with 3 pages, HasMorePages is true after pages 0
			// and 1 and false after page 2.
			e.HasMorePages = pageHelper.CurrentPage <= pageHelper.PageCount - 1;
		}

		private void actionViewFrameStyles_Execute(object sender, System.EventArgs e)
		{
			// Toggles the frame-style panel and its splitter; the styles toolbar stays visible
			// while either style panel is shown.
			actionViewFrameStyles.Checked = !actionViewFrameStyles.Checked;

			// Layout is suspended so the three visibility changes are laid out once.
			pnlRight.SuspendLayout();
			pnlFrameStyles.Visible = actionViewFrameStyles.Checked;
			splFrameStyles.Visible = actionViewFrameStyles.Checked;
			stylesToolBar.Visible = actionViewFrameStyles.Checked || actionViewLinkStyles.Checked;

			pnlRight.ResumeLayout();		
		}

		///Called whenever item in LB is selected
		private void OnLBChange(object sender, System.EventArgs e)
		{
			// Shared by both style lists; the grid edits the selected style proxies directly.
			ListBox listBox = (ListBox)sender;
			if (listBox != null)
			{
				if (listBox.SelectedItems.Count > 0)
				{
					object[] obj = new object[listBox.SelectedItems.Count];
					listBox.SelectedItems.CopyTo(obj, 0);
					grid.SelectedObjects = obj;
				}
				else
					grid.SelectedObject = null;
			}
		}

		///Called whenever frame style is added
		private void actionAddFrameStyle_Execute(object sender, System.EventArgs e)
		{
			// The name counts the existing styles: with 3 frame styles the new one is "Style_4".
			// Its child link style is the project's default link style.
			ObjectStyle newStyle = 
				new ObjectStyle(String.Format("Style_{0}", ProjectManager.CurrentProject.ObjectStyles.Count + 1));
			newStyle.LinkChildStyle = Project.LinkStyles.DefaultStyle;

			// Queued and committed at once, so adding the style is one undo step.
			UndoMan.Do(
				ProjectManager.CurrentProject,
				new StyleAddCommand(newStyle));		
		
			UndoMan.Commit();
		}

		///Called whenever style deletion is requested
		private void actionDeleteStyles_Execute(object sender, System.EventArgs e)
		{
			int SelSize;

			// The list with focus decides which kind of style is deleted; when neither has focus
			// nothing happens.
			if (lbFrameStyles.Focused)
			{
				SelSize = lbFrameStyles.SelectedItems.Count;

				// Selecting every style is refused, so the project always keeps at least one frame
				// style.
				if (SelSize == Project.ObjectStyles.Count)
					MessageBox.Show("Unable to delete all styles from project.\r\n" +
						"At least one frame style must be defined",
						"Mind Pad", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else
				{
					object[] obj = new object[SelSize];
					lbFrameStyles.SelectedItems.CopyTo(obj, 0);
					DeleteFrameStyles(obj);
				}
			}
			else if (lbLinkStyles.Focused)
			{
				SelSize = lbLinkStyles.SelectedItems.Count;

				// The same rule for link styles: at least one must remain.
				if (SelSize == Project.LinkStyles.Count)
					MessageBox.Show("Unable to delete all styles from project.\r\n" +
						"At least one link style must be defined",
						"Mind Pad", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else
				{
					object[] obj = new object[SelSize];
					lbLinkStyles.SelectedItems.CopyTo(obj, 0);
					DeleteLinkStyles(obj);
				}
			}
		}

		private void OnProjectOptions(object sender, System.EventArgs e)
		{
			FendaTor.MindPad.Gui.PropertyGridForm.PropertyGridForm dlg = new 
				FendaTor.MindPad.Gui.PropertyGridForm.PropertyGridForm(new PropertyValueChangedEventHandler(OnProjectPropertyChanged));

			try
			{
				dlg.Text = "Project properties";
				// The dialog edits the project's metadata object; its change callback,
				// OnProjectPropertyChanged, does nothing.
				dlg.EditObject = ProjectManager.CurrentProject.MetaData;
				// workspaceView.Text is where ShowStatusMessage shows status text; it is set while
				// the dialog is open and cleared after it closes.
				workspaceView.Text = "Selection test";
				dlg.ShowDialog();
				workspaceView.Text = "";
			}
			finally
			{
				dlg.Dispose();
			}
		}

		private void actionDelete_Execute(object sender, System.EventArgs e)
		{
			workspaceView.DeleteSelection();
			// Commit closes one undo step for whatever commands were queued while the selection
			// was deleted.
			UndoMan.Commit();
		}

		private void workspaceView_FrameAdd(object sender, FendaTor.MindPad.Gui.Controls.FrameAddRequestedEventArgs e)
		{
			Point pt = new Point(e.X, e.Y);
			// AddFrame treats the point as the frame centre; the click point is shifted by (-9,
			// -10) before it is used.
			pt.Offset(-9, -10); // Size of a new frame

			AddFrame(
				ProjectManager.CurrentProject.DefaultFrameClass,
				pt, true);			
			// Add-frame mode ends after one frame.
			workspaceView.MouseOperation = MouseOperationType.None;
		}

		private void workspaceView_LinkAdd(object sender, FendaTor.MindPad.Gui.Controls.LinkAddRequestedEventArgs e)
		{
			// HasLink checks both directions, so a second link between the same two frames is
			// refused whichever frame was first.
			if (HasLink(e.SourceFrame, e.TargetFrame))
				ShowStatusMessage("Only one link allowed");
			else
			{
				AddLink(e.SourceFrame, e.TargetFrame, true, false);
				workspaceView.MouseOperation = MouseOperationType.None;
			}
		}

		private void OnFrameDeleteRequested(Object sender, FendaTor.MindPad.Gui.Controls.FrameDeleteRequestedEventArgs e)
		{
			// Only queued, not committed; the code that started the delete calls Commit, so
			// several deletions form one undo step.
			ICommand cmd = new FrameDeleteCommand(e.Frame);

			UndoMan.Do(
				ProjectManager.CurrentProject,
				cmd);
		}

		private void OnLinkDeleteRequested(Object sender, FendaTor.MindPad.Gui.Controls.LinkDeleteRequestedEventArgs e)
		{
			// Queued without Commit for the same reason as frame deletion.
			ICommand cmd = new LinkDeleteCommand(e.Link);

			UndoMan.Do(
				ProjectManager.CurrentProject,
				cmd);
		}

		private void FrameView_BeforeDelete(Object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		///Called whenever link style is added
		private void actionAddLinkStyle_Execute(object sender, System.EventArgs e)
		{
			// Named from the current count, so with 2 link styles the new one is "LinkStyle_3".
			LinkStyle newStyle = 
				new LinkStyle(String.Format("LinkStyle_{0}", Project.LinkStyles.Count + 1));

			UndoMan.Do(
				Project,
				new StyleAddCommand(newStyle));		
			
			UndoMan.Commit();
		}

		private void OnWorkspaceScaleChange(object sender, EventArgs e)
		{
			// Only Action senders change the scale, so calls from other sources are ignored.
			if (sender != null && object.Equals(sender.GetType(), typeof(Action)))
			{
				// Tag values 0.1, 0.25, 0.5 and 1.5 are doubles and 1 and 2 are bytes;
				// Convert.ToSingle turns each into a float factor.
				workspaceView.WorkspaceScale = Convert.ToSingle((sender as Action).Tag);
				currentScaleAction.Checked = false;
				currentScaleAction = sender as Action;
				currentScaleAction.Checked = true;
			}
		}

		private void OnExportImageToFile(object sender, System.EventArgs e)
		{
			// A project without frames produces no image, so the dialog is not shown.
			if (ProjectManager.CurrentProject.Frames.Count == 0)
			{
				MessageBox.Show("Project has no frames or links", "Mind Pad", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Shares the save dialog with project saving, so its filter and default name are reset
			// here.
			SaveFileDialog dlg = sfdSaveFileDialog;
			dlg.DefaultExt = "jpg";
			dlg.Filter = "Images (*.png, *.jpg, *.bmp, *.tiff)|*.jpg;*.png;*.bmp;*.gif";
			dlg.FileName = "Snapshot." + dlg.DefaultExt;
			
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// The snapshot is disposed in the finally block even when saving fails.
				Image iImage = workspaceView.GetSnapshot(true);

				try
				{
					System.Drawing.Imaging.ImageFormat iFormat;
					// Lower-cased so ".JPG" and ".jpg" both pick JPEG.
					string extension = Path.GetExtension(dlg.FileName).ToLower();
					// Any extension other than .jpg, .jpeg, .bmp, .gif or .tiff is saved as PNG.
					if (extension == ".jpg" || extension == ".jpeg")
						iFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
					else if (extension == ".bmp")
						iFormat = System.Drawing.Imaging.ImageFormat.Bmp;
					else if (extension == ".tiff")
						iFormat = System.Drawing.Imaging.ImageFormat.Tiff;
					else if (extension == ".gif")
						iFormat = System.Drawing.Imaging.ImageFormat.Gif;
					else
						iFormat = System.Drawing.Imaging.ImageFormat.Png;
		
					iImage.Save(dlg.FileName, iFormat);									
				}
				finally
				{
					iImage.Dispose();									
				}
			}
		}

		private void cmWorkspace_Popup(object sender, System.EventArgs e)
		{
			object[] selectedObjects = workspaceView.Selection;
			// Hyperlink items appear only when exactly one frame is selected.
			if (selectedObjects.Length == 1 
				&& selectedObjects[0] is Frame)
			{
				Frame frm = selectedObjects[0] as Frame;
				Hyperlink hl = (Hyperlink)frm["Hyperlink"];

				// A frame without a hyperlink offers only Add; a frame with one offers Edit,
				// Delete and an item that opens it.
				if (hl.LinkType == HyperlinkType.None)
				{
					actionAddHyperlink.Visible = true;
					actionEditHyperlink.Visible = false;
					actionDeleteHyperlink.Visible = false;
					actionHyperlink.Visible = false;
				}
				else
				{
					actionAddHyperlink.Visible = false;
					actionEditHyperlink.Visible = true;
					actionDeleteHyperlink.Visible = true;
					actionHyperlink.Visible = true;
					currentHL = hl;

					switch (hl.LinkType)
					{
						case HyperlinkType.File:
						case HyperlinkType.Folder:
							// File and folder paths are cut to at most 60 characters by Shorten;
							// other kinds show their full text.
							actionHyperlink.Text = Shorten(currentHL.ToString(), 60);
							break;
						default:
							actionHyperlink.Text = currentHL.ToString();
							break;
					}
				}
				miWorkspaceSep3.Visible = true;
			}
			else
			{
				actionAddHyperlink.Visible = false;
				actionEditHyperlink.Visible = false;
				actionDeleteHyperlink.Visible = false;
				actionHyperlink.Visible = false;
				miWorkspaceSep3.Visible = false;

				// With no single frame, the stored hyperlink is replaced so an earlier frame's
				// link cannot be opened.
				currentHL = new Hyperlink("");
			}	
		}

		private void OnStatusTimerExpired(Object sender, EventArgs e)
		{
			// Stopping the timer here makes each status message disappear once.
			workspaceView.Text = "";
			statusBarTimer.Stop();
		}

		private void OnFrameTextEdited(Object sender, FendaTor.MindPad.Gui.Controls.FrameTextEditEventArgs e)
		{
			// The new text goes through the undo manager and is committed, so each text edit is
			// one undo step.
			ICommand cmd = new FrameEditAttributeCommand(e.Frame, "Text", e.Text);
			UndoMan.Do(
				ProjectManager.CurrentProject,
				cmd);	
			UndoMan.Commit();
		}

		private void workspaceView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Trace.WriteLine("WorkspaceView_DragEnter");

			// Both markers are reset at the start of each drag so a stale insertion point is not
			// used.
			dragMarker = Point.Empty;
			mouseStart = Point.Empty;
			
			string[] strings = e.Data.GetFormats();
			for (int i = 0; i <= strings.Length - 1; i++)
				Trace.Write(strings[i] + " ");
			Trace.WriteLine("");

			// Copy is preferred over Link; data the project cannot paste is refused.
			if (ProjectManager.CurrentProject.GetDataPresent(e.Data))
			{
				if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
					e.Effect = DragDropEffects.Copy;
				else if ((e.AllowedEffect & DragDropEffects.Link) == DragDropEffects.Link)
					e.Effect = DragDropEffects.Link;
			} 
			else
				e.Effect = DragDropEffects.None;
		}

		private void OnAbout(object sender, System.EventArgs e)
		{
			FendaTor.MindPad.Gui.AboutForm.AboutForm dlg = new FendaTor.MindPad.Gui.AboutForm.AboutForm(this);
			try
			{
				dlg.ShowDialog();
			}
			finally
			{
				dlg.Dispose();
			}
		}

		private void actionHyperlink_Execute(object sender, System.EventArgs e)
		{
			string message = null;
			// Open reports failure through its return value and fills message with the reason.
			if (currentHL.LinkType != HyperlinkType.None && !currentHL.Open(ref message))
				ShowErrorMessage(message);		
		}

		private void actionDeleteHyperlink_Execute(object sender, System.EventArgs e)
		{
			// The hyperlink is replaced directly on the frame, not through UndoMan; grid.Refresh
			// shows the change in the property grid.
			object[] selectedObjects = workspaceView.Selection;
			if (selectedObjects.Length == 1 
				&& selectedObjects[0] is Frame)
			{
				(selectedObjects[0] as Frame)["Hyperlink"] = new Hyperlink("");
				grid.Refresh();
			}		
		}

		private void actionAddHyperlink_Execute(object sender, System.EventArgs e)
		{
			object[] selectedObjects = workspaceView.Selection;
			if (selectedObjects.Length == 1 
				&& selectedObjects[0] is Frame)
			{
				// Also runs for Edit hyperlink; the editor starts from the frame's current value.
				invokeHyperlinkEditor(selectedObjects[0] as Frame);
				grid.Refresh();
			}
		}

		private void actionCopy_Execute(object sender, System.EventArgs e)
		{
			System.Drawing.Image snapshot;
			System.Windows.Forms.IDataObject dataObj = new System.Windows.Forms.DataObject();
			// The project writes its own format for the selection into the data object.
			ProjectManager.CurrentProject.CopyToDataObject(
				workspaceView.Selection, 
				ref dataObj);

			// must create snapshot only if selection is not empty
			if (workspaceView.Selection.Length > 0)
			{
				// A bitmap of the selection is added as well, so programs that cannot read the
				// project format can paste a picture.
				snapshot = workspaceView.GetSelectionSnapshot(true);
				dataObj.SetData(typeof(System.Drawing.Bitmap), snapshot);
			}

			// The true argument keeps the data on the clipboard after the application exits.
			Clipboard.SetDataObject(dataObj, true);
		}

		private void actionPaste_Execute(object sender, System.EventArgs e)
		{
			System.Windows.Forms.IDataObject dataObj = Clipboard.GetDataObject();
			// Pasted frames are placed by AddFramesAndLinks at the drag marker, beside the focused
			// frame, or near the workspace origin.
			if (ProjectManager.CurrentProject.GetDataPresent(dataObj))
			{
				Frame[] boxes;
				Link[] links;
				ProjectManager.CurrentProject.PasteFromDataObject(
					dataObj,
					out boxes, out links);
				AddFramesAndLinks(boxes, links);
				workspaceView.Refresh();
			}
		}

		private void actionViewLinkStyles_Execute(object sender, System.EventArgs e)
		{
			// Same toggle as the frame style panel, for link styles.
			actionViewLinkStyles.Checked = !actionViewLinkStyles.Checked;

			pnlRight.SuspendLayout();
			pnlLinkStyles.Visible = actionViewLinkStyles.Checked;
			splLinkStyles.Visible = actionViewLinkStyles.Checked;
			stylesToolBar.Visible = actionViewFrameStyles.Checked || actionViewLinkStyles.Checked;

			pnlRight.ResumeLayout();
		}

		private void workspaceView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Acts only when the press started on empty space, as recorded by
			// workspaceView_MouseDown.
			if (!mouseStart.IsEmpty)
			{
				Size dragSize = SystemInformation.DragSize;
				Point loc = new Point(e.X, e.Y);

				// A release within the system drag size counts as a click and sets the insertion
				// marker. With a 4x4 drag size, press (100,100) and release (102,101) mark
				// (102,101); release at (110,100) clears the marker.
				if (Math.Abs(mouseStart.X - loc.X) < dragSize.Width 
					&& Math.Abs(mouseStart.Y - loc.Y) < dragSize.Height)
					dragMarker = loc;
				else
					dragMarker = Point.Empty;
				workspaceView.Invalidate();
			}
		}

		private void actionCut_Execute(object sender, System.EventArgs e)
		{
			// Copy first, then delete, with one Commit closing the undo step for the deletion.
			actionCopy_Execute(this, EventArgs.Empty);
			workspaceView.DeleteSelection();
			UndoMan.Commit();
		}

		private void workspaceView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			System.Windows.Forms.IDataObject dataObj = e.Data;
			// A drop is handled like a paste, placed by the same AddFramesAndLinks rules.
			if (ProjectManager.CurrentProject.GetDataPresent(dataObj))
			{
				Frame[] boxes;
				Link[] links;
				ProjectManager.CurrentProject.PasteFromDataObject(dataObj, out boxes, out links);
				AddFramesAndLinks(boxes, links);
				workspaceView.Refresh();
			}				
		}

		private void workspaceView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Point cursorLoc = workspaceView.PointToClient(new Point(e.X, e.Y));
			// Over empty space the marker follows the cursor. Over a frame the marker is cleared
			// and that frame is focused, so a drop there places the data beside that frame and
			// links it. Over a link the marker stays as it was.
			object dropTarget = workspaceView.GetObjectAt(cursorLoc);
			if (dropTarget == null)
				dragMarker = cursorLoc;
			else if (dropTarget is Frame)
			{
				dragMarker = Point.Empty;
				workspaceView.FocusedFrame = dropTarget as Frame;
			}

			workspaceView.Refresh();
		}

		private void workspaceView_BeforeSelectionDrag(object sender, System.EventArgs e)
		{
		}

		private void OnNewProjectFromTemplate(object sender, System.EventArgs e)
		{
			//! get template names
			string[] templates = Directory.GetFiles(appGlobals.TemplatesFolder, "*.mpt");

			// Templates are checked before the close question, so the user is not asked to drop
			// work when there is nothing to choose.
			if (templates.Length == 0)
			{
				MessageBox.Show("No templates defined.\r\n"+
					"Use File->Save as template to define new project template", 
					"Mind Pad", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning);
			}
			else if (ClosingProjectIsOK())
			{
				FendaTor.MindPad.Gui.ProjectTemplateForm.ProjectTemplateForm templForm = 
					new FendaTor.MindPad.Gui.ProjectTemplateForm.ProjectTemplateForm();

				templForm.Templates = templates;

				if (templForm.ShowDialog() == DialogResult.OK)
				{
					LoadTemplate(templForm.SelectedTemplate);
					ShowStatusMessage("New project");
				}
			}
		}

		private void OnSaveProjectAsTemplate(object sender, System.EventArgs e)
		{
			string templateName;
			string fileName;
			bool askAgain;

			// The suggested name is the project file name without its extension, or "New template"
			// for a project never saved.
			if (String.IsNullOrEmpty(ProjectManager.CurrentProject.FileName))
				templateName = "New template";
			else
				templateName = Path.GetFileNameWithoutExtension(ProjectManager.CurrentProject.FileName);

			// Repeats until the name is new or overwriting is confirmed: No asks for the name
			// again, and Cancel, in either prompt, stops.
			do
			{
				if (!Borland.Vcl.Dialogs.Unit.InputQuery("Save project as template",
					"Enter template name:",
					ref templateName))
				{
					// Cancel
					return;
				}

				// The template is stored as <name>.mpt in the templates folder.
				fileName = String.Format("{0}\\{1}.mpt", appGlobals.TemplatesFolder, templateName);
				askAgain = false;
				if (File.Exists(fileName))
				{
					switch (MessageBox.Show("Template " + templateName + "already exists\r\n" +
						"Overwrite it?", "Overwrite template", 
						MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, 
						MessageBoxDefaultButton.Button2))
					{
						case DialogResult.Cancel:
							return;
						case DialogResult.Yes:
							askAgain = false;
							break;
						default:
							askAgain = true;
							break;
					}
				}
			}
			while (askAgain);

			try
			{
				ProjectManager.SaveProjectAsTemplate(fileName);
			}
			catch(DataModelException x)
			{
				ShowErrorMessage("Unable to save project template:\r\n" + x.Message);
			}
		}

		/// <summary>
		/// Draws the drag marker as a triangle pointing right, 10 units long and 10 high, with its
		/// tip on dragMarker and a fill at alpha 25.
		/// </summary>
		private void workspaceView_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			GraphicsPath triangle;
			FendaTor.MindPad.Gui.Controls.WorkspaceViewControl view = workspaceView;

			// Nothing is drawn without a marker.
			if (!dragMarker.IsEmpty)
			{
				triangle = new GraphicsPath();
				Pen dragPen = new Pen(view.SelectionRectangleColor);
				Brush fillBrush = new SolidBrush(System.Drawing.Color.FromArgb(25, view.SelectionRectangleColor));

				Point[] triPoints = new Point[3];
				triPoints[0] = dragMarker;
				triPoints[1] = new Point(dragMarker.X - 10, dragMarker.Y - 5);
				triPoints[2] = new Point(dragMarker.X - 10, dragMarker.Y + 5);
				triangle.AddPolygon(triPoints);

				e.Graphics.FillPath(fillBrush, triangle);
				e.Graphics.DrawPath(dragPen, triangle);

				// Path, pen and brush are disposed by hand on every paint.
				triangle.Dispose();
				dragPen.Dispose();
				fillBrush.Dispose();
			}
		}

		private void actionFind_Execute(object sender, System.EventArgs e)
		{
			FendaTor.MindPad.Gui.FindReplaceForm.FindForm dlg = 
				new FendaTor.MindPad.Gui.FindReplaceForm.FindForm();
			
			// The dialog opens with the previous search text and options.
			dlg.FindText = findInfo.Text;
			dlg.FindOptions = findInfo.Options;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				findInfo.Text = dlg.FindText;
				findInfo.Options = dlg.FindOptions;

				// Starting a search replaces the enumerator and jumps straight to the first match.
				findEnum = ProjectManager.CurrentProject.FindFrameText(findInfo);
				actionFindNext_Execute(this, EventArgs.Empty);
			}		
		}

		private void actionFindNext_Execute(object sender, System.EventArgs e)
		{
			if (findEnum != null)
			{
				// The enumerator only moves forward; once it is exhausted, each F3 shows "No
				// matches found" until a new Find starts over.
				if (findEnum.MoveNext())
				{
					workspaceView.FocusedFrame = findEnum.Current as Frame;
					workspaceView.ScrollFrameIntoView(workspaceView.FocusedFrame);
				}
				else
					ShowStatusMessage("No matches found");
			}
		}

		private void actionSelectAll_Execute(object sender, System.EventArgs e)
		{
			workspaceView.SelectAll();
		}

		private void actionUndo_Execute(object sender, System.EventArgs e)
		{
			// Undo is skipped when the history is empty.
			if (UndoMan.CanUndo())
				UndoMan.Undo(ProjectManager.CurrentProject);
		}

		private void actionRedo_Execute(object sender, System.EventArgs e)
		{
			if (UndoMan.CanRedo())
			{
				// BeginUpdate and EndUpdate around Redo keep the view from repainting part way
				// through.
				workspaceView.BeginUpdate();
				UndoMan.Redo(ProjectManager.CurrentProject);
				workspaceView.EndUpdate();
			}
		}

		private void workspaceView_AfterSelectionDrag(object sender, 
			FendaTor.MindPad.Gui.Controls.ShiftEventArgs e)
		{
			Frame[] selectedFrames = workspaceView.SelectedFrames;

			// A drag that moved no frames changes nothing and adds no undo step.
			if (selectedFrames.Length == 0)
				return;

			workspaceView.BeginUpdate();

			// move all selected frames
			for (int i = 0; i < selectedFrames.Length; i++)
			{
				Frame frame = selectedFrames[i];
				Point newLocation = (Point)frame["Location"]; 
				newLocation.Offset(e.dX, e.dY);

				ICommand c = new FrameEditAttributeCommand(frame, "Location", newLocation); 
				
				UndoMan.Do(
					ProjectManager.CurrentProject, 
					c);
			}

			FendaTor.MindPad.Gui.Controls.WorkspaceViewControl view = workspaceView;
			// The workspace is grown so the moved frames keep a margin at the edges.
			Rectangle minRect = view.CalculateFramesBoundsRect(selectedFrames);
			minRect = view.ClientToLogical(minRect);
			EnsureRectInWorkspaceView(minRect);

			UndoMan.Commit();
			
			workspaceView.EndUpdate();
		}

		private void miDevAdjustLineCaps_Click(object sender, System.EventArgs e)
		{
			FendaTor.MindPad.Gui.LineCapAdjustForm.LineCapAdjustForm dlg = new FendaTor.MindPad.Gui.LineCapAdjustForm.LineCapAdjustForm();
			dlg.ShowDialog();
			dlg.Dispose();
		}

		private void MindPadMainForm_Resize(object sender, EventArgs e)
		{
		}

		private void miDevTest_Click(object sender, System.EventArgs e)
		{
			workspaceView.ViewOrigin = new Point(300, 300);
		}

		private void workspaceView_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Typing a printable character starts editing the focused frame, with that character
			// as the first text.
			if (!char.IsControl(e.KeyChar)
				&& workspaceView.FocusedFrame != null)
			{
				workspaceView.BeginEdit(
					workspaceView.FocusedFrame,
					e.KeyChar.ToString());
			}
		}

		private void WorkspaceView_OperationModeChanged(object sender, System.EventArgs e)
		{
			// Exactly one mode action is checked; any mode other than adding frames or links
			// counts as selection.
			switch (workspaceView.MouseOperation)
			{
				case MouseOperationType.AddFrame:
					actionWorkspaceSelect.Checked = false;
					actionAddLink.Checked = false;
					actionAddFrame.Checked = true;
					break;
				case MouseOperationType.AddLink:
					actionWorkspaceSelect.Checked = false;
					actionAddLink.Checked = true;
					actionAddFrame.Checked = false;
					break;
				default:
					actionWorkspaceSelect.Checked = true;
					actionAddLink.Checked = false;
					actionAddFrame.Checked = false;
					break;
			}
		}

		/// <summary>
		/// Records a left-button press on empty space in mouseStart. Point.Empty in mouseStart or
		/// dragMarker means "no position".
		/// </summary>
		private void workspaceView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Any press clears the insertion marker; workspaceView_MouseUp sets it again for a
			// click on empty space.
			dragMarker = Point.Empty;

			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				Point loc;
				// Point.Empty marks "no position", so the origin is shifted by one pixel
				if (e.X == 0 && e.Y == 0)
					loc = new Point(1, 0);
				else
					loc = new Point(e.X, e.Y);

				// A press on an object records no start, so workspaceView_MouseUp will not place a
				// marker.
				if (workspaceView.GetObjectAt(loc) == null)
					mouseStart = loc;
				else
					mouseStart = Point.Empty;
			}
			else
				mouseStart = Point.Empty;
		}

		private void workspaceView_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click acts only in add-frame or add-link mode.
			if (workspaceView.MouseOperation == MouseOperationType.AddFrame
				|| workspaceView.MouseOperation == MouseOperationType.AddLink)
			{
				Point clickLocal = workspaceView.PointToClient(Control.MousePosition);
				object clickObj = workspaceView.GetObjectAt(clickLocal);
				if (clickObj == null)
				{	
					// The frame is centred on the click, given in workspace units.
					clickLocal = workspaceView.ClientToLogical(clickLocal);
					AddFrame(ProjectManager.CurrentProject.DefaultFrameClass, clickLocal, true);
					dragMarker = Point.Empty;
					mouseStart = Point.Empty;
				}
				else if (clickObj is Frame)
					workspaceView.BeginEdit(clickObj as Frame);
			}
		}

		private void OnEndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			// The helper is dropped so a later job lays out its pages again.
			ShowStatusMessage("Map has been sent to printer");
			if (pageHelper != null)
				pageHelper = null;		
		}

		private void OnFrameResized(Object sender, FendaTor.MindPad.Gui.Controls.FrameResizedEventArgs e)
		{
			workspaceView.BeginUpdate();

			// Location and size are queued as two commands and committed together, so undo
			// restores both at once.
			UndoMan.Do(
				ProjectManager.CurrentProject, 
				new FrameEditAttributeCommand(e.Frame, "Location", e.Location));

			UndoMan.Do(
				ProjectManager.CurrentProject, 
				new FrameEditAttributeCommand(e.Frame, "Size", e.Size));		

			UndoMan.Commit();

			// Grows the workspace if the resized frame came too close to an edge.
			EnsureRectInWorkspaceView(new Rectangle(e.Location, e.Size));
			
			workspaceView.EndUpdate();

			grid.Refresh();
		}

		private void MindPadMainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is cancelled when the user declines to drop unsaved changes.
			e.Cancel = !ClosingProjectIsOK();
		}

		private void OnHomePage(object sender, System.EventArgs e)
		{
			// Hands the fixed vendor address to the shell's open verb, which opens it in the
			// default handler.
			Borland.Vcl.ShellAPI.Unit.ShellExecute(
				0, "open", "http://www.example-vendor.example", "", "", 1);
		}

		private void OnOrder(object sender, System.EventArgs e)
		{
			Borland.Vcl.ShellAPI.Unit.ShellExecute(
				0, "open", "http://www.example-vendor.example/ordering.htm?mp_ver_1_1", "", "", 1);
		}

		private void OnEmailSupport(object sender, System.EventArgs e)
		{
			// Same shell call with a mail link, which opens the default mail program.
			Borland.Vcl.ShellAPI.Unit.ShellExecute(
				0, "open", "mailto:support@example-vendor.example?subject=MindPad_version_1_1", "", "", 1);
		}

		private void OnRegister(object sender, System.EventArgs e)
		{
			FendaTor.MindPad.Gui.RegForm.MindPadRegForm dlg = new FendaTor.MindPad.Gui.RegForm.MindPadRegForm(this);
			try
			{
				// The thank-you message is shown only when the dialog returns OK.
				if (dlg.ShowDialog() == DialogResult.OK)
					MessageBox.Show("Thank you for your registration.\r\n" +
						"Please, restart the application.",
						"Registration", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			finally
			{
				dlg.Dispose();
			}
		}

		private void workspaceView_HotKeyPress(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Frame newBox;
			Rectangle displayRect;
			Point pos;

			switch (e.KeyCode)
			{
				case System.Windows.Forms.Keys.Enter:
					newBox = null;

					// Enter with no marker adds a sibling of the focused frame: a child of that
					// frame's single parent. If the focused frame has no single parent, nothing is
					// added.
					if (dragMarker.IsEmpty)
					{
						// Adds a sibling of the focused frame, or a new frame
						// in the middle of the view if nothing is focused.
						Frame focusedFrame = workspaceView.FocusedFrame;

						if (focusedFrame != null)
						{
							newBox = GetParentFrame(workspaceView.FocusedFrame);

							if (newBox != null)
								newBox = AddChildFrame(
									newBox, 
									ProjectManager.CurrentProject.DefaultFrameClass, 
									true, true); 
						}
						else
						{
							// With nothing focused, the frame goes in the middle of the display. A
							// display rectangle of (0,0,800,600) gives client point (400,300),
							// then converted to workspace units.
							displayRect = workspaceView.DisplayRectangle;
							pos = new Point(
								displayRect.X + displayRect.Width / 2,
								displayRect.Y + displayRect.Height / 2);

							pos = workspaceView.ClientToLogical(pos);

							newBox = AddFrame(
								ProjectManager.CurrentProject.DefaultFrameClass, 
								pos, true);
						} 
					}
					else
					{
						// With a marker set, the new frame is centred on it.
						newBox = AddFrame(
							ProjectManager.CurrentProject.DefaultFrameClass, 
							workspaceView.ClientToLogical(dragMarker), true);
					}

					if (newBox != null)
						workspaceView.Selection = new object[] { newBox };

					// Resets the drag point
					dragMarker = Point.Empty;
					workspaceView.Invalidate();
					break;
				case System.Windows.Forms.Keys.Insert:
					// Insert adds a child of the focused frame, linked to it, or with nothing
					// focused a frame in the middle of the view.
					if (workspaceView.FocusedFrame != null)
					{
						workspaceView.BeginUpdate();
						Frame focusedFrame = workspaceView.FocusedFrame;
						Frame newFrame = AddChildFrame(
							focusedFrame, ProjectManager.CurrentProject.DefaultFrameClass, true, true); 

						workspaceView.Selection = new object[] { newFrame };

						workspaceView.EndUpdate();
					}
					else
					{
						displayRect = workspaceView.DisplayRectangle;
						pos = new Point(
							displayRect.X + displayRect.Width / 2,
							displayRect.Y + displayRect.Height / 2);

						pos = workspaceView.ClientToLogical(pos);

						AddFrame(
							ProjectManager.CurrentProject.DefaultFrameClass, 
							pos, true);
					}
					break;
				case System.Windows.Forms.Keys.F5:
					workspaceView.Refresh();
					break;
				case System.Windows.Forms.Keys.L: 
					// L with no modifier links the first selected frame to the second when exactly
					// two frames are selected.
					if (e.Modifiers == System.Windows.Forms.Keys.None)
					{
						object[] selection = workspaceView.Selection;
						if (selection.Length == 2 
							&& selection[0] is Frame 
							&& selection[1] is Frame)
						{
							if (HasLink(selection[0] as Frame, selection[1] as Frame))
								ShowStatusMessage("Only one link is allowed");
							else
								AddLink(selection[0] as Frame, selection[1] as Frame, true, false);
						}
					}
					break;
			}
		}

		private void workspaceToolBar_ButtonClick(System.Object sender,
			ToolBarButtonClickEventArgs e)
		{
			// A click on the main part of a style button opens the same menu as its arrow.
			if (Object.Equals(e.Button, tbbFrameStyle))
				showFrameStyleList();
			else if (Object.Equals(e.Button, tbbLinkStyle))
				showLinkStyleList();
		}

		private void OnHelpContent(object sender, System.EventArgs e)
		{
			// The help file must sit in the application folder; it is opened through the shell.
			string helpFile = Path.Combine(appGlobals.ApplicationFolder, "MindPad.chm");
			if (!File.Exists(helpFile))
				MessageBox.Show("Help file MindPad.chm not found in application folder", "Mind Pad", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else
				Borland.Vcl.ShellAPI.Unit.ShellExecute(0, "Open", helpFile, "", "", 1);
		}

		private void WorkspaceView_FrameEditBegin(object sender, System.EventArgs e)
		{
			// While frame text is edited, these actions would act on the workspace, so they are
			// turned off.
			actionUndo.Enabled = false;
			actionRedo.Enabled = false;
			actionCut.Enabled = false;
			actionCopy.Enabled = false;
			actionPaste.Enabled = false;
			actionDelete.Enabled = false;
			actionSelectAll.Enabled = false;
		}

		private void WorkspaceView_FrameEditEnd(object sender, System.EventArgs e)
		{
			// All seven are turned back on without checking selection or ReadOnly;
			// WorkspaceView_SelectionChanged sets cut, copy and delete again on the next selection
			// change.
			actionUndo.Enabled = true;
			actionRedo.Enabled = true;
			actionCut.Enabled = true;
			actionCopy.Enabled = true;
			actionPaste.Enabled = true;
			actionDelete.Enabled = true;
			actionSelectAll.Enabled = true;
		}

		private void WorkspaceView_FocusChanged(object sender, System.EventArgs e)
		{
			FendaTor.MindPad.Gui.Controls.WorkspaceViewControl view = workspaceView;
			if (view.FocusedFrame != null)
				view.ScrollFrameIntoView(view.FocusedFrame);
		}

		private void OnProjectPropertyChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
		}

		private void UndoMan_AfterOperation(object sender, OperationEventArgs e)
		{
			// Every operation, including undo and redo, marks the project as changed.
			modifiedFlag = true;

			grid.Refresh();
			switch (e.OperationType)
			{
				case OperationType.UndoOperation:
					ShowStatusMessage("Undo");
					break;
				case OperationType.RedoOperation:
					ShowStatusMessage("Redo");
					break;
			}
		}

		private void UndoMan_BeforeOperation(object sender, OperationEventArgs e)
		{
		}

		#endregion

		#region Class implementation

		protected override void Dispose(bool disposing)
		{
			// Disposes every component created with the components container, such as the actions,
			// image list and timer.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		protected override object GetService(Type serviceType)
		{
			// The injected provider is asked first; only when it has no such service does the
			// form's own lookup run.
			object service = serviceProvider.GetService(serviceType);
			if (service == null)
				service = base.GetService(serviceType);
			return service;
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			// Explicit IServiceProvider member that uses the same two-step lookup.
			return GetService(serviceType);
		}

		/// <summary>
		/// The setter moves this view from the old project to the new one and hands the project to
		/// the workspace view. Each project brings its own default frame and link styles, and each
		/// default setter shows a status message. Null is not accepted: the setter calls AddView on
		/// the value.
		/// </summary>
		[Browsable(false)]
		public FendaTor.MindPad.DataModel.Core.Project Project 
		{ 
			set 
			{ 
				if (projectDocument != null)
					projectDocument.RemoveView(this);  
				projectDocument = value;                
				projectDocument.AddView(this);
				DefaultFrameStyle = projectDocument.ObjectStyles.DefaultStyle.ID;
				DefaultLinkStyle = projectDocument.LinkStyles.DefaultStyle.ID;
				workspaceView.Project = projectDocument;
				
				refreshToolBarStylesList();
			}
			get 
			{				
				return projectDocument;
			}
		}

		public MindPadMainForm(System.IServiceProvider srvProv)
		{
			// The view builders are set up before any control is created.
			FendaTor.MindPad.Gui.ViewBuilder.ViewBuilderManager.Initialize();

			serviceProvider = srvProv;
			// appGlobals must be available before InitializeComponent and the dialog folders below
			// use it.
			appGlobals = srvProv.GetService(
				typeof(FendaTor.MindPad.AppInterface.IAppGlobals))
				as FendaTor.MindPad.AppInterface.IAppGlobals;			

			Trace.WriteLine("Command line is : ");

			// Required for Win Form Designer support
			InitializeComponent();

			FendaTor.MindPad.AppInterface.IRegInfo regInfo = 
				srvProv.GetService(
				typeof(FendaTor.MindPad.AppInterface.IRegInfo))
				as FendaTor.MindPad.AppInterface.IRegInfo;			

			// A non-empty user name gives the plain title. Otherwise the days left are shown, for
			// example 5 gives "[UNREGISTERED - 5 day(s) left]", and a negative count shows the
			// expired title.
			if (regInfo.UserName != "")
				this.Text = "Mind Pad";
			else
				if (regInfo.DaysLeft >= 0)
					this.Text = String.Format("Mind Pad [UNREGISTERED - {0} day(s) left]", regInfo.DaysLeft);
				else
					this.Text = "Mind Pad [EXPIRED - Running in read only mode]";

			// Read-only mode follows the Expired flag, not the day count used for the title.
			readOnly = regInfo.Expired;
			workspaceView.ReadOnly = readOnly;

			// Keeps at most 100 undo steps.
			UndoMan.SetUndoDepth(100);

			// Must be set before OnWorkspaceScaleChange first runs, since that method unchecks
			// this action.
			currentScaleAction = actionWorkspaceScale100;
			findInfo = new FindTextInfo("", FindTextOptions.None);

			ofdOpenFileDialog.InitialDirectory = appGlobals.ProjectsFolder;
			sfdSaveFileDialog.InitialDirectory = appGlobals.ProjectsFolder;
			projectModel = ModelManager.RootModel;
			// Must exist before loadMacroList, which fills it.
			macroFiles = new Hashtable();

			// Reads the macros files in selected folder and creates shortcuts
			// to the macros in the menu.
			loadMacroList();
			miToolsDeveloper.Visible = appGlobals.DeveloperMode;

			UndoMan.AfterOperation += 
				new OperationEventHandler(UndoMan_AfterOperation);

			UndoMan.BeforeOperation += 
				new OperationEventHandler(UndoMan_BeforeOperation);

			// A read-only session disables every action that changes, saves, prints or scripts the
			// project.
			if (readOnly)
			{
				actionFileNew.Enabled = false;
				actionFileNewFromTemplate.Enabled = false;
				actionFileSave.Enabled = false;
				actionFileSaveAs.Enabled = false;
				actionFileSaveAsTemplate.Enabled = false;
				actionFilePrint.Enabled = false;
				actionShowPrintPreview.Enabled = false;

				actionUndo.Enabled = false;
				actionRedo.Enabled = false;
				actionDelete.Enabled = false;
				actionCut.Enabled = false;
				actionCopy.Enabled = false;
				actionPaste.Enabled = false;
				actionSelectAll.Enabled = false;

				actionAddHyperlink.Enabled = false;
				actionDeleteHyperlink.Enabled = false;
				actionEditHyperlink.Enabled = false;
				actionHyperlink.Enabled = false;

				actionScriptEditor.Enabled = false;

				grid.Enabled = false;
			}
		}

		public FendaTor.MindPad.DataModel.Core.Project GetProject() 
		{
			return projectDocument;
		}

		/// <summary>
		/// Rebuilds both style lists and both style drop-down menus from the current project. Each
		/// menu item's text is the style's string form, and its click handler uses that text as the
		/// style name. In read-only mode the menu items are disabled.
		/// </summary>
		public void UpdateView()
		{
			MenuItem mi;
			FendaTor.MindPad.DataModel.Core.Project project;
			System.Collections.IEnumerator em;

			// BeginUpdate and EndUpdate, the latter in finally, stop the list from repainting item
			// by item while it is refilled.
			lbFrameStyles.BeginUpdate();
			try
			{
				lbFrameStyles.Items.Clear();
				cmFrameStyles.MenuItems.Clear();

				// With no current project, both lists and both menus are left empty.
				project = ProjectManager.CurrentProject;
				if (project != null) 
				{
					em = project.ObjectStyles.GetEnumerator();
					while (em.MoveNext())
					{
						lbFrameStyles.Items.Add(new FendaTor.MindPad.Gui.TypeDescriptors.FrameStyleProxy(
							em.Current as ObjectStyle));

						mi = cmFrameStyles.MenuItems.Add(em.Current.ToString());
						mi.Enabled = !ReadOnly;
						miUI.SetImageIndex(mi, -1);
						mi.Click += new EventHandler(miFrameStyle_Click);
					}
				}
			}
			finally
			{
				lbFrameStyles.EndUpdate();
			}
			
			lbLinkStyles.BeginUpdate();
			try
			{
				lbLinkStyles.Items.Clear();
				cmLinkStyles.MenuItems.Clear();

				if (project != null)
				{
					em = project.LinkStyles.GetEnumerator();
					while (em.MoveNext())
					{
						lbLinkStyles.Items.Add(new FendaTor.MindPad.Gui.TypeDescriptors.LinkStyleProxy(
							em.Current as LinkStyle));
						
						mi = cmLinkStyles.MenuItems.Add(em.Current.ToString());
						mi.Enabled = !ReadOnly;
						miUI.SetImageIndex(mi, -1);
						mi.Click += new EventHandler(miLinkStyle_Click);
					}
				}
			}
			finally
			{
				lbLinkStyles.EndUpdate();
			}
		}

		[Browsable(false)]
		public bool ReadOnly { get { return readOnly; } }

		private string DefaultFrameStyle
		{
			get { return defaultFrameStyle; }
			set
			{
				defaultFrameStyle = value;
				// Every change of default is shown in the status bar, including the change made
				// when a project is assigned.
				ShowStatusMessage("Set frame style " + value + " as default");
			}
		}

		private string DefaultLinkStyle
		{
			get { return defaultLinkStyle; }
			set
			{
				defaultLinkStyle = value;
				ShowStatusMessage("Set link style " + value + " as default");
			}
		}

		/// <summary>
		/// Removes the first folder of a path part and puts "...\" in its place, keeping a leading
		/// backslash. "\a\b\c\" becomes "\...\b\c\", then "\...\c\", then "\...\". A lone "\"
		/// becomes empty.
		/// </summary>
		private static void crop(ref string s)
		{
			if (s == "\\")
				s = "";
			else
			{
				bool rootMarked;
				
				if (s[0] == '\\') 
				{
					rootMarked = true;
					s = s.Remove(0, 1);
				}
				else 
					rootMarked = false;
				
				// A part that already starts with "..." has that marker and its backslash removed
				// first, so the marker never doubles.
				if (s[0] == '.')
					s = s.Remove(0, Math.Min(4, s.Length));

				int foundPos = s.IndexOf("\\") + 1;
				if (foundPos != 0)
				{
					s = s.Remove(0, foundPos);
					s = "...\\" + s;
				}
				else 
					s = "";
				
				if (rootMarked) 
					s = "\\" + s;
			}
		}

		/// <summary>
		/// Shortens a path by cropping folders from the front until it fits max_length, dropping
		/// the drive only at the end. "C:\a\b\c\file.txt" (17) with limit 14 goes through 19, 17
		/// and 15 characters to "...\file.txt" (12). At worst only the file name remains.
		/// </summary>
		private string Shorten(string s, int max_length)
		{
			string drivePart, dirPart;
			
			dirPart = Borland.Vcl.SysUtils.Unit.ExtractFilePath(s);
			string fileName = Path.GetFileName(s);
			
			if (dirPart.Length >= 2 && dirPart[1] == ':')
			{
				drivePart = dirPart.Substring(0, 2);
				dirPart = dirPart.Remove(0, 2);
			}
			else 
				drivePart = "";
			
			// Stops once the text fits or there is no drive or folder left to remove.
			while ((dirPart != "" || drivePart != "") && s.Length > max_length)
			{
				// When the folders are down to "\...\", the drive is dropped together with the
				// leading backslash.
				if (dirPart == "\\...\\")
				{
					drivePart = "";
					dirPart = "...\\";
				}
				else if (dirPart == "")
					drivePart = "";
				else
					crop(ref dirPart);

				s = drivePart + dirPart + fileName;
			}
			
			return s;
		}

		#endregion

		#region Methods

		private void ShowErrorMessage(string Msg)
		{
			MessageBox.Show(Msg, "Mind Pad", 
				MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void ShowStatusMessage(string Msg)
		{
			// Restarting the timer keeps each new message on screen for the full two seconds.
			statusBarTimer.Stop();
			workspaceView.Text = Msg;
			statusBarTimer.Start();
		}

		private void SelectDefaultFrameClass()
		{
			FendaTor.MindPad.Gui.BrowseFrameClassForm.BrowseFrameClassForm dlg = 
				new FendaTor.MindPad.Gui.BrowseFrameClassForm.BrowseFrameClassForm(ModelManager.RootModel.FrameClasses);
			// Picking a class also switches to add-frame mode, so the next click adds a frame of
			// that class.
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				ProjectManager.CurrentProject.DefaultFrameClass = dlg.SelectedFrameClass;
				actionAddFrame_Execute(this, EventArgs.Empty);
			}
		}

		private void CenterView()
		{
			FendaTor.MindPad.Gui.Controls.WorkspaceViewControl view = workspaceView;
			// Puts the middle of the workspace in the middle of the view: workspace (0,0) of
			// 2000x2000 and view 800x600 give ViewOrigin (600,700).
			view.ViewOrigin = new Point(
				view.WorkspaceOrigin.X + view.WorkspaceSize.Width / 2 - view.ViewSize.Width / 2,
				view.WorkspaceOrigin.Y + view.WorkspaceSize.Height / 2 - view.ViewSize.Height / 2);
		}

		private bool HasLink(Frame frame1, Frame frame2)
		{
			// Only frame1's links are scanned, but both directions are tested, so HasLink(a,b)
			// equals HasLink(b,a).
			for (int i = 0; i < frame1.Degree; i++)
			{
				Link link = frame1.LinkEnds[i].Link;
				if ((Object.Equals(link.EndA.ConnectedFrame, frame1) && Object.Equals(link.EndB.ConnectedFrame, frame2))
					|| (Object.Equals(link.EndA.ConnectedFrame, frame2) && Object.Equals(link.EndB.ConnectedFrame, frame1)))
					return true;
			}
			return false;
		}

		private void ValidatePrintSettings()
		{
			// Thrown exceptions are caught by the print handlers and shown as messages.
			if (PrinterSettings.InstalledPrinters.Count == 0)
				throw new ApplicationException("No printers installed.");
		}

		private bool ClosingProjectIsOK()
		{
			// No is the default button, so pressing Enter keeps the unsaved project.
			if (modifiedFlag)
				return MessageBox.Show("Current project is not saved.\r\nContinue anyway?", "Mind Pad",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2) == DialogResult.Yes;
			else
				return true;
		}

		private void LoadTemplate(string templateFile)
		{
			FendaTor.MindPad.DataModel.Core.Project doc;
			// Any failure while loading the template falls back to an empty project, with a
			// message.
			try
			{
				doc = ProjectManager.CreateProjectFromTemplate(templateFile);
				doc.DefaultFrameClass = ModelManager.RootFrameClass;
				Project = doc;
				ShowStatusMessage("New project from template " + Path.GetFileNameWithoutExtension(templateFile));
			}
			catch (Exception)
			{
				ShowErrorMessage("Template " + Path.GetFileNameWithoutExtension(templateFile) +
					" corrupted and will not be used to create new project.\r\n" +
					"Empty project created instead.");
				doc = ProjectManager.CreateProject();
				Project = doc;
				ShowStatusMessage("New project empty project");
			}

			// Shared reset for both outcomes. The marker is cleared after OnInitialSetup, which
			// overrides the centre marker it sets.
			modifiedFlag = false;
			UndoMan.Reset();
			OnInitialSetup();
			dragMarker = Point.Empty;
			findEnum = null;
		}

		private void DeleteFrameStyles(object[] styles)
		{
			StringBuilder errors = new StringBuilder();

			// Every selected style is checked before anything is deleted: is it still assigned to
			// a frame, or is it the child frame style of another style? Any error cancels the
			// whole delete.
			for (int i = 0; i < styles.Length; i++)
			{
				ObjectStyle style = (styles[i] as FendaTor.MindPad.Gui.TypeDescriptors.FrameStyleProxy).FrameStyle;
				string styleId = style.ID;

				for (int j = 0; j < Project.Frames.Count; j++)
				{
					// Frames refer to their style by its ID string.
					if (Project.Frames[j]["Style"].ToString() == styleId)
					{
						errors.Append("Frame style \"" + styleId + "\" is assigned to frame(s)");
						errors.Append("\r\n");
						break;
					}
				}

				IEnumerator em = Project.ObjectStyles.GetEnumerator();
				while (em.MoveNext())
				{
					ObjectStyle other = em.Current as ObjectStyle;
					if (!Object.Equals(style, other) && Object.Equals(style, other.FrameChildStyle))
					{
						errors.AppendFormat("Frame style \"{0}\" used as child frame style for \"{1}\"", style.ID, other.ID);
						errors.Append("\r\n");
					}
				}
			}

			if (errors.Length > 0)
			{
				// Removes the last "\r\n" and adds a heading line.
				errors.Remove(errors.Length - 2, 2);
				errors.Insert(0, "Unable to delete frame styles:\r\n");
				MessageBox.Show(errors.ToString(), "Mind Pad", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				// All deletions form one undo step.
				for (int i = 0; i < styles.Length; i++)
					UndoMan.Do(Project, new StyleDeleteCommand(styles[i]));
				UndoMan.Commit();

				// When the default style was deleted, the project's default becomes the new
				// default.
				if (!Project.ObjectStyles.IdExists(DefaultFrameStyle))
					DefaultFrameStyle = Project.ObjectStyles.DefaultStyle.ID;
			}
		}

		private void DeleteLinkStyles(object[] styles)
		{
			StringBuilder errors = new StringBuilder();

			for (int i = 0; i < styles.Length; i++)
			{
				LinkStyle style = (styles[i] as FendaTor.MindPad.Gui.TypeDescriptors.LinkStyleProxy).LinkStyle;
				string styleId = style.ID;

				// The same check for link styles: in use by a link, or the child link style of a
				// frame style.
				for (int j = 0; j < Project.Links.Count; j++)
				{
					if (Project.Links[j].StyleID == styleId)
					{
						errors.Append("\"" + styleId + "\" is assigned to link(s)");
						errors.Append("\r\n");
						break;
					}
				}

				IEnumerator em = Project.ObjectStyles.GetEnumerator();
				while (em.MoveNext())
				{
					ObjectStyle frameStyle = em.Current as ObjectStyle;
					if (Object.Equals(frameStyle.LinkChildStyle, style))
					{
						errors.Append("\"" + styleId + "\" is used as child link style for frame style \"" + frameStyle.ID + "\"");
						errors.Append("\r\n");
					}
				}
			}

			if (errors.Length > 0)
			{
				errors.Remove(errors.Length - 2, 2);
				errors.Insert(0, "Unable to delete link styles:\r\n");
				MessageBox.Show(errors.ToString(), "Mind Pad", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				for (int i = 0; i < styles.Length; i++)
					UndoMan.Do(Project, new StyleDeleteCommand(styles[i]));
				UndoMan.Commit();

				if (!Project.LinkStyles.IdExists(DefaultLinkStyle))
					DefaultLinkStyle = Project.LinkStyles.DefaultStyle.ID;
			}
		}

		//! Opens project with filename passed as argument
		private void OpenProject(string filename)
		{
			// A missing file only shows a message and leaves Project unchanged; errors from
			// ProjectManager.OpenProject reach the caller.
			if (!File.Exists(filename)) 
				ShowErrorMessage("Project file " + filename + " does not exist");
			else
			{
				FendaTor.MindPad.DataModel.Core.Project doc = ProjectManager.OpenProject(filename);
				doc.DefaultFrameClass = ModelManager.RootFrameClass;

				// The history is cleared before the new project is assigned, as in OnFileNew.
				UndoMan.Reset();
				modifiedFlag = false;

				Project = doc;

				findEnum = null;

				Frame[] objColl = new Frame[doc.Frames.Count];
				doc.Frames.CopyTo(objColl, 0);
				
				// Grows the workspace so every frame of the opened project fits with margin.
				Rectangle projectRect = workspaceView.CalculateFramesBoundsRect(objColl);
				EnsureRectInWorkspaceView(projectRect);

				ShowStatusMessage("Project opened");
			}
		}

		private void invokeHyperlinkEditor(Frame frame)
		{
			if (frame != null)
			{
				// Uses whatever editor is registered for Hyperlink. The value it returns is
				// written back to the frame, outside the undo history.
				System.Drawing.Design.UITypeEditor editor =
					TypeDescriptor.GetEditor(typeof(Hyperlink), 
					typeof(System.Drawing.Design.UITypeEditor)) as System.Drawing.Design.UITypeEditor;

				object editedValue = editor.EditValue(null, frame["Hyperlink"]);
				frame["Hyperlink"] = (Hyperlink)editedValue;
			}
		}

		/// <summary>
		/// Picks a free spot for a new frame by walking an elliptical ring around the siblings'
		/// bounding rectangle. Each ring has 14 candidates, about 0.449 rad (25.7°) apart, starting
		/// straight above the centre. After a full ring the radii grow by the rectangle's width+30
		/// and height+30, and the start angle turns by 0.175 rad (about 10°), so later rings do not
		/// repeat earlier angles. Example: a 100x40 parent and an 80x30 new frame give halfWidth=40
		/// and halfHeight=15. The first radii are 50+40+30=120 horizontally and 20+15+30=65
		/// vertically, so the first candidate is the centre shifted 65 up. The loop only ends when a
		/// candidate is free.
		/// </summary>
		private Point findLocationForNewFrame(
			Rectangle siblingsBoundRect,
			Size newObjectSize)
		{
			Point center = FendaTor.MindPad.Gui.Globals.Unit.GetRectangleCenter(siblingsBoundRect);
			Point result = Point.Empty;

			int iteration_count = 14;
			int halfWidth = newObjectSize.Width / 2;
			int halfHeight = newObjectSize.Height / 2;

			float radiusX = siblingsBoundRect.Width / 2 + halfWidth + 30;	
			float radiusY = siblingsBoundRect.Height / 2 + halfHeight + 30;
			int ringGrowthX = siblingsBoundRect.Width + 30;
			int ringGrowthY = siblingsBoundRect.Height + 30;

			float startAngle = 0.0F;
			// 6.28318 is a full turn in radians, split into 14 steps.
			float iteration_step = (float)(6.28318 / iteration_count); 

			bool posOK = false;
			int i = 0;
			int nextX, nextY;

			while (!posOK) 
			{
				// x uses sine and y subtracts cosine, so with screen y pointing down angle 0 is
				// straight up and candidates go clockwise.
				nextX = (int)Math.Round(center.X + radiusX * Math.Sin(startAngle + (double)iteration_step * i));
				nextY = (int)Math.Round(center.Y - radiusY * Math.Cos(startAngle + (double)iteration_step * i));

				result = new Point(nextX, nextY);
				
				Point pt1 = new Point(nextX - halfWidth, nextY - halfHeight);
				Point pt2 = new Point(nextX + halfWidth, nextY - halfHeight);
				Point pt3 = new Point(nextX - halfWidth, nextY + halfHeight);
				Point pt4 = new Point(nextX + halfWidth, nextY + halfHeight);
				Point ptx = new Point(nextX, nextY);

				// check intersect with other frames
				FendaTor.MindPad.Gui.Controls.WorkspaceViewControl view = workspaceView;
				// Only the centre and the four corners are tested, so a small frame lying between
				// those points is not detected.
				posOK = !(view.GetObjectAtLogicalPoint(ptx) != null 
					|| view.GetObjectAtLogicalPoint(pt1) != null 
					|| view.GetObjectAtLogicalPoint(pt2) != null 
					|| view.GetObjectAtLogicalPoint(pt3) != null 
					|| view.GetObjectAtLogicalPoint(pt4) != null);
					
				i++;
				if (i >= iteration_count)
				{
					radiusX = (float)((double)radiusX + ringGrowthX);
					radiusY = (float)((double)radiusY + ringGrowthY);
					i = 0;
					startAngle = (float)(startAngle + 0.175);
				}
			}
			return result;
		}
	
		//! Returns the only frame linked to the given one as its parent, or null
		private Frame GetParentFrame(Frame oFrame)
		{
			Frame parentFrame = null;

			if (oFrame.Degree != 0)
			{
				for (int i = 0; i < oFrame.Degree; i++)
				{
					Link link = oFrame.LinkEnds[i].Link;
					if (Object.Equals(link.EndB.ConnectedFrame, oFrame))
					{
						if (parentFrame == null)
							parentFrame = link.EndA.ConnectedFrame;
						else
						{
							parentFrame = null;
							break;
						}
					}
				}
			}
			
			return parentFrame;
		}

		/// <summary>
		/// Used after each new project: a 2000x2000 workspace at origin 0, 100% scale, view centred
		/// and the insertion marker in the middle of the display.
		/// </summary>
		private void OnInitialSetup()
		{
			FendaTor.MindPad.Gui.Controls.WorkspaceViewControl view = workspaceView;
			view.WorkspaceOrigin = new Point(0, 0);
			view.WorkspaceSize = new Size(2000, 2000);
			// Also checks the 100% menu items through currentScaleAction.
			OnWorkspaceScaleChange(actionWorkspaceScale100, EventArgs.Empty);
			CenterView();
			dragMarker = FendaTor.MindPad.Gui.Globals.Unit.GetRectangleCenter(workspaceView.DisplayRectangle);
		}

		/// <summary>
		/// Grows the workspace so rect keeps at least 250 units to each edge; it never shrinks.
		/// Workspace (0,0,2000,2000) and rect (100,50,80,30) need 150 more on the left and 200 more
		/// on top. The new origin is (-150,-200) with size 2150x2200.
		/// </summary>
		private void EnsureRectInWorkspaceView(Rectangle rect)
		{
			int delta;
			Rectangle workspaceRect = workspaceView.WorkspaceRectangle;
			Rectangle newRect = workspaceRect;

			if (rect.Left - workspaceRect.Left <= 250)
			{
				delta = workspaceRect.Left - rect.Left + 250;
				newRect.X = newRect.X - delta;
				newRect.Width = newRect.Width + delta;
			}
			if (rect.Top - workspaceRect.Top <= 250)
			{
				delta = workspaceRect.Top - rect.Top + 250;
				newRect.Y = newRect.Y - delta;
				newRect.Height = newRect.Height + delta;
			}
			if (rect.Right >= workspaceRect.Right - 250)
			{
				delta = rect.Right + 250 - workspaceRect.Right;
				newRect.Width = newRect.Width + delta;
			}
			if (rect.Bottom >= workspaceRect.Bottom - 250)
			{
				delta = rect.Bottom + 250 - workspaceRect.Bottom;
				newRect.Height = newRect.Height + delta;
			}

			// The view is only updated when a side actually moved.
			if (workspaceRect != newRect)
			{
				workspaceView.WorkspaceOrigin = newRect.Location;
				workspaceView.WorkspaceSize = newRect.Size;
			}
		}

		private void refreshToolBarStylesList()
		{
			bool multiple;
			string style;

			Frame[] selectedFrames = workspaceView.SelectedFrames;
			// All selected frames sharing one style show that style's name; differing styles show
			// "<multiple>"; with no frames selected, the default is shown.
			if (selectedFrames.Length > 0)
			{
				multiple = false;
				style = selectedFrames[0]["Style"].ToString();
				for (int i = 1; i < selectedFrames.Length; i++)
				{
					if (style != selectedFrames[i]["Style"].ToString())
					{
						multiple = true;
						break;
					}
				}
				if (multiple)
					tbbFrameStyle.Text = "<multiple>";
				else
					tbbFrameStyle.Text = style;
			}
			else
				tbbFrameStyle.Text = DefaultFrameStyle;

			// The same rule for links, compared by StyleID.
			Link[] selectedLinks = workspaceView.SelectedLinks;
			if (selectedLinks.Length > 0)
			{
				multiple = false;
				style = selectedLinks[0].StyleID;
				for (int i = 1; i < selectedLinks.Length; i++)
				{
					if (style != selectedLinks[i].StyleID)
					{
						multiple = true;
						break;
					}
				}
				if (multiple)
					tbbLinkStyle.Text = "<multiple>";
				else
					tbbLinkStyle.Text = style;
			}
			else
				tbbLinkStyle.Text = DefaultLinkStyle;
		}

		#endregion

		#region Script engine 

		/// <summary>
		/// macroFiles must hold a path for the clicked item. Constructing the engine is the only
		/// step here that can raise compile, runtime or engine errors; those are reported, and the
		/// engine is freed in every case.
		/// </summary>
		private void miMacro_Click(Object sender, EventArgs e)
		{
			if (sender != null)
			{
				// macroFiles is keyed by the clicked MenuItem.
				string filename = macroFiles[sender].ToString();
				string code;

				// The whole script is read before the engine is created.
				if (File.Exists(filename))
				{
					using (StreamReader reader = new StreamReader(filename))
						code = reader.ReadToEnd();
				}
				else
					throw new ApplicationException("Internal error. Macro file not found.");

				FendaTor.MindPad.VsaEngine.VsaEngine engine = null;
				try 
				{
					engine = new FendaTor.MindPad.VsaEngine.VsaEngine(code);
				}
				catch(FendaTor.MindPad.VsaEngine.VsaRuntimeException x)
				{
					ShowErrorMessage("Error occured while running macro " + Path.GetFileName(filename) + ":\r\n" + x.Message);
				}
				catch(FendaTor.MindPad.VsaEngine.VsaCompileException x)
				{
					ShowErrorMessage("Error compiling macro " + Path.GetFileName(filename) + ":\r\n" + x.Message);
				}
				catch(FendaTor.MindPad.VsaEngine.VsaEngineException x)
				{
					ShowErrorMessage("Generic macro failure in " + Path.GetFileName(filename) + ":\r\n" + x.Message);
				}
				finally
				{
					if (engine != null)
						engine.Free();
				}
			}
			// Repaints even when the macro failed, since it may have changed frames first.
			workspaceView.Refresh();
		}

		private void loadMacroList()
		{
			loadFilesToMenuItem(appGlobals.MacrosFolder, miMacros, true);
		}

		//! Inserts a space before each capital letter that follows a non-blank character
		private string normalizeMacroName(string name)
		{
			StringBuilder result = new StringBuilder(name.Length + 5);
			result.Append(name[0]);
			for (int i = 1; i < name.Length; i++)
			{
				if (char.IsUpper(name[i]) && !char.IsWhiteSpace(name[i - 1]))
					result.Append(' ');
				result.Append(name[i]);
			}
			return result.ToString();
		}

		/// <summary>
		/// Subfolders are added first as submenus, each loaded recursively. A separator follows
		/// when there are any, and then the *.mps files. Each file item is mapped to its path in
		/// macroFiles. Path.Combine returns the second argument unchanged here, since
		/// GetDirectories already gives full paths.
		/// </summary>
		private void loadFilesToMenuItem(string path, 
			System.Windows.Forms.MenuItem parentItem, 
			bool folders)
		{
			if (parentItem == null)
				throw new System.ArgumentNullException("parentItem");

			if (Directory.Exists(path))
			{
				MenuItem item;
				int folderCount;

				if (folders)
				{
					string[] logicalFolders = Directory.GetDirectories(path);
					folderCount = logicalFolders.Length;
					for (int i = 0; i < logicalFolders.Length; i++)
					{
						// Each subfolder becomes a submenu named after the folder and is filled by
						// recursion.
						item = parentItem.MenuItems.Add(normalizeMacroName(Path.GetFileName(logicalFolders[i])));
						miUI.SetImageIndex(item, -1);
						loadFilesToMenuItem(Path.Combine(path, logicalFolders[i]), item, true);
					}
				}
				else
					folderCount = 0;

				if (folderCount > 0)
					miUI.SetImageIndex(parentItem.MenuItems.Add("-"), -1);

				string[] files = Directory.GetFiles(path, "*.mps");
				for (int i = 0; i < files.Length; i++)
				{
					item = new MenuItem(normalizeMacroName(
						Path.GetFileNameWithoutExtension(files[i])), 
						new EventHandler(miMacro_Click));
					// Macro items are disabled in read-only mode.
					item.Enabled = !ReadOnly;
					miUI.SetImageIndex(item, -1);

					parentItem.MenuItems.Add(item);

					macroFiles[item] = files[i];
				}
			}
		}

		#endregion
		
		#region Frame/Link operations

		/// <summary>
		/// center is the frame's middle point: an 80x30 frame at (400,300) gets Location (360,285).
		/// The frame takes the current default frame style. The workspace is grown before the add
		/// command. When commit is false, the caller closes the undo step, so the frame can be
		/// grouped with other commands.
		/// </summary>
		private Frame AddFrame(FrameClass frameClass, Point center, bool commit)
		{
			Frame frame = new Frame(frameClass);
			Size size = (Size)frame["Size"];
			Point location = new Point(center.X - size.Width / 2, center.Y - size.Height / 2);
			frame["Location"] = location;
			frame["Style"] = defaultFrameStyle;

			workspaceView.BeginUpdate();
			EnsureRectInWorkspaceView(new Rectangle(location, size));

			ICommand cmd = new FrameAddCommand(frame);
			UndoMan.Do(ProjectManager.CurrentProject, cmd);
			if (commit)
				UndoMan.Commit();

			// The new frame is scrolled into view inside the same update, so there is one repaint.
			workspaceView.ScrollFrameIntoView(frame);
			workspaceView.EndUpdate();
			return frame;
		}

		private Frame AddChildFrame(Frame parentFrame, FrameClass frameClass, bool useChildStyle, bool addLink)
		{
			if (parentFrame == null)
				throw new ArgumentNullException("parentFrame");

			Rectangle parentRect = new Rectangle((Point)parentFrame["Location"], (Size)parentFrame["Size"]);
			// The spot comes from the ring search around the parent, using the class's default
			// size.
			Point location = findLocationForNewFrame(parentRect, (Size)frameClass["Size"].DefaultValue);
			Frame newFrame = AddFrame(frameClass, location, false);

			// The child takes its parent style's child frame style, or the parent's own style.
			if (useChildStyle)
			{
				string parentStyle = parentFrame["Style"] as string;
				ObjectStyle style = ProjectManager.CurrentProject.ObjectStyles[parentStyle];
				newFrame["Style"] = style.FrameChildStyle.ID;
			}
			else
				newFrame["Style"] = parentFrame["Style"];

			if (addLink)
				AddLink(parentFrame, newFrame, false, true);

			// The frame and link are one undo step.
			UndoMan.Commit();
			return newFrame;
		}

		private Link AddLink(Frame endA, Frame endB, bool commit, bool useParentStyle)
		{
			Link link = new Link(endA, endB);

			// With useParentStyle, the link style comes from endA's frame style; otherwise the
			// default link style is used.
			if (useParentStyle)
			{
				ObjectStyle style = Project.ObjectStyles[endA["Style"].ToString()];
				link.StyleID = style.LinkChildStyle.ID;
			}
			else
				link.StyleID = defaultLinkStyle;

			ICommand cmd = new LinkAddCommand(link);
			UndoMan.Do(ProjectManager.CurrentProject, cmd);
			if (commit)
				UndoMan.Commit();
			return link;
		}

		private void AddFramesAndLinks(Frame[] Frames, Link[] Links)
		{
			// With no frames nothing is added, even if links were passed.
			if (Frames.Length == 0)
				return;

			workspaceView.BeginUpdate();

			Frame newFrame;
			FendaTor.MindPad.DataModel.Core.Project aDoc = ProjectManager.CurrentProject;
			Rectangle boundsRect = workspaceView.CalculateFramesBoundsRect(Frames);
			Frame selFrame;
			Point loc;
			Size size;
			int deltaX, deltaY;

			// Three placements. At the marker, the block's top-left goes to the marker. Beside the
			// focused frame, the block goes 50 units right of it and each new frame is linked to
			// it. With neither, the block's positions are shifted by the workspace origin plus 10.
			// Focused frame at (100,100) sized 80x30 and block (0,0,200,60) give a shift of
			// (230,100).
			if (dragMarker.IsEmpty)
			{
				selFrame = workspaceView.FocusedFrame;
				if (selFrame == null)
				{
					loc = workspaceView.WorkspaceOrigin;
					loc.Offset(10, 10);
					deltaX = loc.X;
					deltaY = loc.Y;
				}
				else
				{
					loc = (Point)selFrame["Location"];
					size = (Size)selFrame["Size"];

					deltaX = loc.X + size.Width + 50 - boundsRect.Left;
					deltaY = loc.Y + size.Height - boundsRect.Height / 2 - boundsRect.Top;
				}
			}
			else
			{
				selFrame = null;
				loc = workspaceView.ClientToLogical(dragMarker);

				deltaX = loc.X - boundsRect.Left;
				deltaY = loc.Y - boundsRect.Top;
			}

			for (int i = 0; i < Frames.Length; i++)
			{
				newFrame = Frames[i];

				loc = (Point)newFrame["Location"];
				loc.Offset(deltaX, deltaY);

				newFrame["Location"] = loc;

				// add frame
				UndoMan.Do(
					aDoc,
					new FrameAddCommand(newFrame));

				if (selFrame != null)
				{
					// add link between selection and new frame
					UndoMan.Do(
						aDoc,
						new LinkAddCommand(selFrame, newFrame));
				}
			}

			// The links passed in are added after all their frames.
			for (int i = 0; i < Links.Length; i++)
			{
				UndoMan.Do(
					aDoc,
					new LinkAddCommand(Links[i]));
			}

			// The whole paste, frames, links and links to the focused frame, is one undo step.
			UndoMan.Commit();

			workspaceView.Selection = Frames;

			// The bounds are moved by the same shift so the workspace grows around the placed
			// block.
			boundsRect.X = boundsRect.X + deltaX;
			boundsRect.Y = boundsRect.Y + deltaY;
			EnsureRectInWorkspaceView(boundsRect);

			workspaceView.EndUpdate();
		}

		private void changeFrameStyle(string styleName)
		{
			Frame[] selectedFrames = workspaceView.SelectedFrames;
			int nMax = selectedFrames.Length;

			for (int i = 0; i < nMax; i++)
			{
				ICommand cmd = new FrameEditAttributeCommand(selectedFrames[i], "Style", styleName);

				UndoMan.Do(
					ProjectManager.CurrentProject, 
					cmd);
			}
			// With nothing selected there is no command and no empty undo step.
			if (nMax > 0)
				UndoMan.Commit();        
		}

		private void changeLinkStyle(string styleName)
		{
			Link[] selectedLinks = workspaceView.SelectedLinks;
			int nMax = selectedLinks.Length;

			for (int i = 0; i < nMax; i++)
			{				
				ICommand cmd = new LinkEditAttributeCommand(selectedLinks[i], "StyleID", styleName);

				UndoMan.Do(
					ProjectManager.CurrentProject, 
					cmd);
			}
			// The same rule as for frames: no Commit without a change.
			if (nMax > 0)
				UndoMan.Commit();        
		}

		private void showFrameStyleList()
		{
			System.Drawing.Rectangle rect = tbbFrameStyle.Rectangle;
			// Opens the menu just below the button.
			cmFrameStyles.Show(workspaceToolBar, new Point(rect.Left, rect.Bottom));
		}

		private void miFrameStyle_Click(object sender, EventArgs e)
		{
			if (sender is MenuItem)
			{
				string styleName = (sender as MenuItem).Text;

				// With no frames selected, the picked style becomes the default for new frames
				// instead.
				if (workspaceView.SelectedFrames.Length == 0)
					DefaultFrameStyle = styleName;
				else
					changeFrameStyle(styleName);
				
				tbbFrameStyle.Text = styleName;
			}
		}

		private void showLinkStyleList()
		{
			System.Drawing.Rectangle rect = tbbLinkStyle.Rectangle;
			cmLinkStyles.Show(workspaceToolBar, new Point(rect.Left, rect.Bottom));
		}

		private void miLinkStyle_Click(object sender, EventArgs e)
		{
			if (sender is MenuItem)
			{
				string styleName = (sender as MenuItem).Text;

				// With no links selected, the picked style becomes the default for new links.
				if (workspaceView.SelectedLinks.Length == 0)
					DefaultLinkStyle = styleName;
				else
					changeLinkStyle(styleName);
				
				tbbLinkStyle.Text = styleName;
			}
		}

		#endregion
	}
}
