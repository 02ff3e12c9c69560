/*
 * Drives the main window through its private handlers and the workspace's protected mouse and key
 * methods, reached by reflection through TestServices. It covers styles, adding frames and links,
 * text editing, moving and resizing, hyperlinks, the property grid, the line cap dialog, help,
 * registration and About. The constructor loads the shipped models, shows the form and pumps
 * messages before each test, and Dispose disposes the form and deletes the folder. Positions are
 * given in workspace logical coordinates and converted to client coordinates before a mouse event
 * is sent, and modal dialogs are handled by callbacks passed to WithDialogs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Hyperlink;
using FendaTor.MindPad.Gui.Controls;
using FendaTor.MindPad.Gui.UndoMan;
using FendaTor.MindPad.MainForm;
using Xunit;
using static TestServices;

// Main window jobs 14-24. The form runs expired (read-only); the jobs that this turns off are
// driven below the licence check: the workspace with ReadOnly lifted, and the form's handlers.
[Collection("ModelManager")]
public class MainWindowEditTests : IDisposable
{
  readonly string dir = Path.Combine(Path.GetTempPath(), "mp-edit-" + Guid.NewGuid());
  readonly MindPadMainForm form;
  readonly WorkspaceViewControl view;

  public MainWindowEditTests()
  {
    TestServices.LoadShippedModels(dir);
    form = new MindPadMainForm(new TestServices.Services());
    form.Show();
    // Pumps pending messages so the shown form finishes starting up before the tests reach into
    // it.
    Application.DoEvents();
    // The form's workspace control is read from its private field.
    view = Field<WorkspaceViewControl>(form, "workspaceView");
  }

  public void Dispose()
  {
    form.Dispose();
    Directory.Delete(dir, true);
  }

  /// <summary>
  /// Invokes a private member of the main window by name.
  /// </summary>
  object Call(string name, params object[] args) => TestServices.Call(form, name, args);
  Project Project => ProjectManager.CurrentProject;
  Frame AddFrame(int x, int y) => (Frame)Call("AddFrame", Project.DefaultFrameClass, new Point(x, y), true);
  /// <summary>
  /// The mouse handlers take client coordinates, so the view converts the logical point first.
  /// </summary>
  void Mouse(string what, Point logical, MouseButtons b = MouseButtons.Left)
  {
    Point p = view.LogicalToClient(logical);
    TestServices.Call(view, what, new MouseEventArgs(b, 1, p.X, p.Y, 0));
  }
  /// <summary>
  /// A press and a release at one point, with no move between them.
  /// </summary>
  void Click(Point logical) { Mouse("OnMouseDown", logical); Mouse("OnMouseUp", logical); }

  [Fact]
  public void StyleListsShowAddPickApplyAndDelete()
  {
    Call("actionViewFrameStyles_Execute");
    Assert.True(Field<Panel>(form, "pnlFrameStyles").Visible);
    var lb = Field<ListBox>(form, "lbFrameStyles");
    // The new style is appended at index n and named from the new count, so with 3 styles it is
    // Style_4 at index 3.
    int n = Project.ObjectStyles.Count;
    Call("actionAddFrameStyle_Execute");
    Assert.Equal(n + 1, lb.Items.Count);
    lb.SelectedIndex = n;
    // Selecting the list entry puts that style's proxy into the grid.
    var picked = (FendaTor.MindPad.Gui.TypeDescriptors.FrameStyleProxy)Field<PropertyGrid>(form, "grid").SelectedObject;
    Assert.Equal("Style_" + (n + 1), picked.FrameStyle.ID);

    Frame f = AddFrame(300, 300);
    view.Selection = new object[] { f };
    // Item n of the style menu corresponds to the new style and applies it to the selected frame.
    Call("miFrameStyle_Click", Field<ContextMenu>(form, "cmFrameStyles").MenuItems[n], EventArgs.Empty);
    Assert.Equal("Style_" + (n + 1), f["Style"]);
    UndoMan.Undo(Project);

    lb.SelectedIndex = n;
    // The style list takes focus, and the delete then removes the selected style.
    lb.Focus();
    Call("actionDeleteStyles_Execute");
    Assert.Equal(n, Project.ObjectStyles.Count);
    Assert.Equal(n, lb.Items.Count);

    Frame g = AddFrame(500, 300);
    Link l = (Link)Call("AddLink", f, g, true, false);
    Call("actionAddLinkStyle_Execute");
    view.Selection = new object[] { l };
    var cm = Field<ContextMenu>(form, "cmLinkStyles");
    // The newest link style is the last menu item, and its ID is named from the count of link
    // styles.
    Call("miLinkStyle_Click", cm.MenuItems[cm.MenuItems.Count - 1], EventArgs.Empty);
    Assert.Equal("LinkStyle_" + Project.LinkStyles.Count, l.StyleID);
  }

  // The arrow of Add frame, clicked on the toolbar, opens the frame class browser: Cancel keeps the
  // class; a class of a second installed model, picked with OK, is the class of the next frames.
  [Fact]
  public void FrameClassOfNewFramesFromToolBarDropDown()
  {
    Model m = ModelManager.CreateModel(ModelManager.RootModel.Identity);
    FrameClass task = m.AddFrameClass("Task", ModelManager.RootFrameClass);
    ModelManager.SaveModelAs(m, Path.Combine(dir, "tasks.mdm"));
    ModelManager.InstallModel(m);
    FrameClass before = Project.DefaultFrameClass;
    var bar = Field<ToolBar>(form, "workspaceToolBar");
    Rectangle r = Field<ToolBarButton>(form, "tbbAddFrame").Rectangle;
    // A point 3 pixels in from the button's right edge, halfway down, hits its drop-down arrow
    // rather than the button face.
    var arrow = new MouseEventArgs(MouseButtons.Left, 1, r.Right - 3, r.Top + r.Height / 2, 0);
    Action click = () => { TestServices.Call(bar, "OnMouseDown", arrow); TestServices.Call(bar, "OnMouseUp", arrow); };
    // WithDialogs runs the click and hands the modal dialog it opens to the callback.
    WithDialogs(click, d => Field<Button>(d, "CancelBtn").PerformClick());
    Assert.Same(before, Project.DefaultFrameClass);
    WithDialogs(click, d => { All(d).OfType<FendaTor.MindPad.Gui.FrameClassTreeView.FrameClassTreeView>().First().SelectedFrameClass = task; Field<Button>(d, "OkButton").PerformClick(); });
    // With ReadOnly lifted, the press on the workspace adds a frame, and that frame has the chosen
    // class.
    view.ReadOnly = false;
    Mouse("OnMouseDown", new Point(400, 400));
    Assert.Same(task, Project.Frames[0].FrameClass);
    ModelManager.UninstallModel(m);
  }

  [Fact]
  public void ModesClicksAndKeysAddFramesAndLinks()
  {
    view.ReadOnly = false;
    // The add-frame action becomes checked, and one press on the workspace places a frame and ends
    // the mode, leaving no mouse operation.
    Call("actionAddFrame_Execute");
    Assert.True(Field<CDiese.Actions.Action>(form, "actionAddFrame").Checked);
    Mouse("OnMouseDown", new Point(400, 400));
    Frame a = Project.Frames[0];
    Assert.Equal(MouseOperationType.None, view.MouseOperation);
    Frame b = AddFrame(700, 400);

    Call("actionAddLink_Execute");
    // In link mode, a click on one frame and then on another joins them.
    Click(new Point(400, 400));
    Click(new Point(700, 400));
    Assert.Equal(1, Project.Links.Count);

    view.FocusedFrame = b;
    // Insert on the focused frame adds a new frame linked to it, giving three frames and two
    // links, and Enter on the new selected frame does the same again.
    TestServices.Call(view, "OnKeyDown", new KeyEventArgs(Keys.Insert));
    Assert.Equal(3, Project.Frames.Count);
    Assert.Equal(2, Project.Links.Count);
    view.FocusedFrame = view.SelectedFrames[0];
    TestServices.Call(view, "OnKeyDown", new KeyEventArgs(Keys.Enter));
    Assert.Equal(4, Project.Frames.Count);
    Assert.Equal(3, Project.Links.Count);

    view.Selection = new object[] { a, Project.Frames[3] };
    // The L hot key links the two selected frames.
    Call("workspaceView_HotKeyPress", view, new KeyEventArgs(Keys.L));
    Assert.Equal(4, Project.Links.Count);

    // c lies 50, 25 from a's corner, and a third frame goes 300 below it. A click 150 below c
    // falls on the upright link between the frames, so the link alone is selected.
    Point c = (Point)a["Location"] + new Size(50, 25);
    Link down = (Link)Call("AddLink", a, AddFrame(c.X, c.Y + 300), true, false);
    Call("actionWorkspaceSelect_Execute");
    Click(c + new Size(1, 150)); // on the upright link, between the frames
    Assert.Equal(new object[] { down }, view.Selection);
  }

  [Fact]
  public void TypeTextMoveAndResizeFrame()
  {
    view.ReadOnly = false;
    AddFrame(3200, 2600); // far out, so that both scroll bars show
    Application.DoEvents();
    Assert.Equal(2, All(view).Count(c => c is ScrollBar && c.Visible));
    view.Focus(); // as a click on the workspace does: the keys then go to it, not to a scroll bar
    Assert.True(view.Focused);
    Frame f = AddFrame(400, 400);
    view.Selection = new object[] { f };
    view.FocusedFrame = f;
    // A typed character opens the edit box; its text is then replaced, and EndEdit writes it to
    // the frame.
    Call("workspaceView_KeyPress", view, new KeyPressEventArgs('H'));
    Field<TextBox>(view, "editBox").Text = "Hello";
    view.EndEdit();
    Assert.Equal("Hello", f["Text"]);

    Point loc = (Point)f["Location"];
    Size size = (Size)f["Size"];
    Point mid = loc + new Size(size.Width / 2, size.Height / 2);
    // A drag from the frame's middle moves the frame by the same 20, 10.
    Mouse("OnMouseDown", mid);
    Mouse("OnMouseMove", mid + new Size(20, 10));
    Mouse("OnMouseUp", mid + new Size(20, 10));
    Assert.Equal(loc + new Size(20, 10), f["Location"]);

    Point corner = (Point)f["Location"] + size;
    // Hovering over the bottom-right corner with no button pressed comes first; the drag from
    // there then grows the size by 30, 6, and one Undo takes it back.
    Mouse("OnMouseMove", corner, MouseButtons.None);
    Mouse("OnMouseDown", corner);
    Mouse("OnMouseMove", corner + new Size(30, 6));
    Mouse("OnMouseUp", corner + new Size(30, 6));
    Assert.Equal(size + new Size(30, 6), f["Size"]);
    UndoMan.Undo(Project);
    Assert.Equal(size, f["Size"]);
  }

  [Fact]
  public void HyperlinkAddEditOpenAndDelete()
  {
    Frame f = AddFrame(400, 400);
    view.Selection = new object[] { f };
    // The popup handler decides which hyperlink actions show for the current selection.
    Call("cmWorkspace_Popup");
    Assert.True(Field<CDiese.Actions.Action>(form, "actionAddHyperlink").Visible);
    // The address typed into the dialog's first text box is stored as a web address.
    WithDialogs(() => Call("actionAddHyperlink_Execute"), d => { All(d).OfType<TextBox>().First().Text = "www.example.org"; d.AcceptButton.PerformClick(); });
    Assert.Equal(HyperlinkType.WebAddress, ((Hyperlink)f["Hyperlink"]).LinkType);

    Call("cmWorkspace_Popup");
    var edit = Field<CDiese.Actions.Action>(form, "actionEditHyperlink");
    Assert.True(edit.Visible);
    edit.Enabled = true;
    // The edit dialog opens with the current address, and giving it the path of an existing folder
    // makes the link a folder.
    WithDialogs(() => Field<MenuItem>(form, "miWorkspaceEditHyperlink").PerformClick(),
      d => { var box = All(d).OfType<TextBox>().First(); Assert.Equal("www.example.org", box.Text); box.Text = dir; d.AcceptButton.PerformClick(); });
    Assert.Equal(HyperlinkType.Folder, ((Hyperlink)f["Hyperlink"]).LinkType);

    Call("cmWorkspace_Popup");
    // Opened records what the action launches, here only the folder.
    Assert.Equal(new[] { dir }, Opened(dir, () => Call("actionHyperlink_Execute"), 1));
    // Deleting leaves a Hyperlink value in the attribute, with type None.
    Call("actionDeleteHyperlink_Execute");
    Assert.Equal(HyperlinkType.None, ((Hyperlink)f["Hyperlink"]).LinkType);
  }

  [Fact]
  public void PropertyGridEditsFramesAndLinksThroughUndo()
  {
    Frame f = AddFrame(400, 400), g = AddFrame(700, 400);
    Link l = (Link)Call("AddLink", f, g, true, false);
    Call("actionAddLinkStyle_Execute");
    var grid = Field<PropertyGrid>(form, "grid");
    view.Selection = new object[] { f };
    // The grid's object follows the view selection, and a Text edit through its descriptor is
    // undoable.
    TypeDescriptor.GetProperties(grid.SelectedObject)["Text"].SetValue(grid.SelectedObject, "Grid text");
    Assert.Equal("Grid text", f["Text"]);
    UndoMan.Undo(Project);
    Assert.NotEqual("Grid text", f["Text"]);

    view.Selection = new object[] { l };
    LinkStyle ls = Project.LinkStyles["LinkStyle_" + Project.LinkStyles.Count];
    // The link's Style row takes a LinkStyle object, and the link stores that style's ID.
    TypeDescriptor.GetProperties(grid.SelectedObject)["Style"].SetValue(grid.SelectedObject, ls);
    Assert.Equal(ls.ID, l.StyleID);
  }

  [Fact]
  public void LineCapsFormSavesOpensAndPreviews()
  {
    string file = Path.Combine(dir, "ArrowCapOptions.dat");
    Bitmap preview = null;
    WithDialogs(() => Call("miDevAdjustLineCaps_Click"), d =>
    {
      var caps = Field<FendaTor.MindPad.Utils.LineCapSettings.CapSettings>(d, "CapOptions");
      // Scale 3 is saved to the file through a menu item and then set to 1, so LoadData from the
      // same file must bring back 3.
      caps.ArrowCapParams[0].Scale = 3;
      // FileName is set by reflection so that the save goes into the test folder.
      d.GetType().GetField("FileName", Any).SetValue(d, file);
      Field<MenuItem>(d, "MenuItem6").PerformClick();
      caps.ArrowCapParams[0].Scale = 1;
      TestServices.Call(d, "LoadData", file);
      Assert.Equal(3, Field<FendaTor.MindPad.Utils.LineCapSettings.CapSettings>(d, "CapOptions").ArrowCapParams[0].Scale);
      // Opened from the menu with another style picked, the grid shows that style's settings.
      Field<ComboBox>(d, "cbCapStyle").SelectedItem = LinkCapStyle.DiamondCap;
      // The file dialog opens in the test folder, and its editable name box is given the saved
      // file.
      Field<OpenFileDialog>(d, "OpenFileDialog1").InitialDirectory = dir;
      WithDialogs(() => Field<MenuItem>(d, "MenuItem4").PerformClick(), f =>
      {
        All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
        All(f).OfType<Button>().First(b => b.Text == "Open").PerformClick();
      });
      // After opening, the grid shows the diamond settings, the style picked in the combo box.
      Assert.Same(Field<FendaTor.MindPad.Utils.LineCapSettings.CapSettings>(d, "CapOptions").DiamondCapParams, Field<PropertyGrid>(d, "grid").SelectedObject);
      Field<ComboBox>(d, "cbCapStyle").SelectedItem = LinkCapStyle.ArrowCap;
      var pnl = Field<Panel>(d, "pnlPreview");
      // The arrow cap preview is captured before the dialog closes.
      preview = new Bitmap(pnl.Width, pnl.Height);
      pnl.DrawToBitmap(preview, new Rectangle(Point.Empty, pnl.Size));
      Field<MenuItem>(d, "MenuItem5").PerformClick();
    });
    Assert.Equal(Color.Black.ToArgb(), preview.GetPixel(preview.Width / 2, 55).ToArgb());
    Call("miDevTest_Click");
    Assert.Equal(new Point(300, 300), view.ViewOrigin);
  }

  [Fact]
  public void HelpOpensContentsHomePageMailAndOrder()
  {
    string chm = Path.Combine(Path.GetTempPath(), "MindPad.chm");
    // An empty help file in the temp folder gives the help handler something to open.
    File.WriteAllText(chm, "");
    string[] opened;
    // Each of the four help handlers launches a target, and Opened collects them.
    try { opened = Opened(dir, () => { foreach (string h in new[] { "OnHelpContent", "OnHomePage", "OnEmailSupport", "OnOrder" }) Call(h); }, 4); }
    finally { File.Delete(chm); }
    Assert.Contains(chm, opened);
    Assert.Contains(opened, o => o.StartsWith("mailto:support@"));
    Assert.Contains(opened, o => o.Contains("ordering.htm"));
    // The help file, the home page, the mail address and the ordering page make four targets.
    Assert.Equal(4, opened.Length);
  }

  [Fact]
  public void RegisterWritesKeyAndAsksForRestart()
  {
    // The registry subkey for the registration data comes from AppGlobals built on the test
    // folder.
    string sub = new FendaTor.MindPad.Apps.AppGlobals(dir).CommonRegistryKey;
    // Writes the key to the current user's registry; the value is read back and deleted so no key
    // stays behind.
    new FendaTor.MindPad.Apps.RegInfo(-1, "").RegisterKey("TEST-KEY");
    using (var k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sub, true))
    {
      Assert.Equal("TEST-KEY", k.GetValue("Key"));
      k.DeleteValue("Key");
    }
    string asked = null;
    // The first callback enters the key and presses OK, and the second takes the following message
    // box, titled Registration, and closes it.
    WithDialogs(() => Call("OnRegister"),
      d => { Field<TextBox>(d, "tbKey").Text = "TEST-KEY"; Field<Button>(d, "btnOk").PerformClick(); },
      d => { asked = d.Text; d.Close(); });
    Assert.Equal("Registration", asked);
  }

  [Fact]
  public void AboutShowsTheVersionAndTheLicenceState()
  {
    string version = null, state = null;
    // Both labels are read before the dialog is closed.
    WithDialogs(() => Call("OnAbout"), d => { version = Field<Label>(d, "lblVersion").Text; state = Field<Label>(d, "lblRegState").Text; d.Close(); });
    Assert.Equal("Version 1.1.0.0", version);
    Assert.Equal("EXPIRED - Running in read only mode", state);
  }
}
