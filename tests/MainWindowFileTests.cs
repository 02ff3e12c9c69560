/*
 * Drives the main window's file, edit, print, find, zoom and close jobs by invoking its private
 * handlers through reflection, while WithDialogs and AnswerFile answer the modal dialogs from a
 * timer. Each test gets its own temporary folder with copies of the shipped models, a new main
 * form over the test services, and an empty project from OnFileNew. Dispose releases the form and
 * deletes the folder. Frames are added through the form's AddFrame handler, so undo, clipboard and
 * find see them as they see clicked frames. Results are read back from the static current project
 * and the workspace view field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.Gui.Controls;
using FendaTor.MindPad.MainForm;
using Xunit;
using static TestServices;

// Main-window jobs 4-13 and 25 through the form's own handlers (the licence leaves it read-only).
[Collection("ModelManager")]
public class MainWindowFileTests : IDisposable
{
  /// <summary>
  /// xUnit builds one instance per test, so each test gets a folder of its own and its model copies
  /// and saved files never clash with another test's.
  /// </summary>
  readonly string dir = Path.Combine(Path.GetTempPath(), "mp-main-" + Guid.NewGuid());
  readonly MindPadMainForm form;

  public MainWindowFileTests()
  {
    // Loads and initialises the models before the form is built, so that
    // ModelManager.RootFrameClass, which Add passes, is set.
    TestServices.LoadShippedModels(dir);
    form = new MindPadMainForm(new TestServices.Services());
    // Each test starts from a new project, so Texts begins empty and P is the project the form is
    // working on.
    Call("OnFileNew");
    // Mono's file dialog stalls in a crowded /tmp (TestServices' ProjectsFolder) with the image filter.
    foreach (string d in new[] { "ofdOpenFileDialog", "sfdSaveFileDialog" })
      Field<FileDialog>(form, d).InitialDirectory = dir;
  }

  public void Dispose()
  {
    form.Dispose();
    Directory.Delete(dir, true);
  }

  /// <summary>
  /// Handlers get the form as sender and empty args unless others are given; passing both makes
  /// TestServices.Call pick the overload with two parameters.
  /// </summary>
  object Call(string handler, object sender = null, EventArgs e = null) => TestServices.Call(form, handler, sender ?? form, e ?? EventArgs.Empty);
  WorkspaceViewControl View => Field<WorkspaceViewControl>(form, "workspaceView");
  static Project P => ProjectManager.CurrentProject;
  /// <summary>
  /// Reads each frame's Text attribute in project order, and the assertions compare these as
  /// arrays, so frame order matters.
  /// </summary>
  string[] Texts => P.Frames.Cast<Frame>().Select(f => (string)f["Text"]).ToArray();

  // Adds a frame as a click in add-frame mode does: FrameAddCommand through UndoMan.
  Frame Add(string text, int x = 300, int y = 300)
  {
    var f = (Frame)TestServices.Call(form, "AddFrame", ModelManager.RootFrameClass, new Point(x, y), true);
    f["Text"] = text;
    return f;
  }

  // Types path into a file dialog and presses its Save or Open button.
  static Action<Form> AnswerFile(string path) => f =>
  {
    // The one combo box in DropDown style is taken as the file-name field, and the full path typed
    // there names the file.
    All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
    // Save and Open are matched by caption, so the same answer serves both the save and the open
    // dialogs.
    All(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
  };

  [Fact]
  public void Job4_TemplateSavedUnderPromptedNameMakesNewProjects()
  {
    // The template is expected under its prompted name plus .mpt in the temp folder, which the
    // test services give as the templates folder; a copy left by an earlier run is removed first.
    string name = "Default", file = Path.Combine(Path.GetTempPath(), name + ".mpt");
    File.Delete(file);
    Add("From template");
    // The name prompt's single text box gets the name and OK closes it; WithDialogs also asserts
    // that exactly one modal window opened.
    WithDialogs(() => Call("OnSaveProjectAsTemplate"), f => { All(f).OfType<TextBox>().Single().Text = name; f.DialogResult = DialogResult.OK; });
    try
    {
      Assert.True(File.Exists(file));
      // Once a template named Default exists, File New starts from it: the new project holds the
      // template's frame and has an empty file name.
      WithDialogs(() => Call("OnFileNew"), f => f.DialogResult = DialogResult.Yes); // "not saved, continue anyway?"
      Assert.Equal(new[] { "From template" }, Texts);
      Assert.Equal("", P.FileName);
      // Clearing the frames shows that the next step adds them back from the chosen template and
      // does not simply keep them.
      P.Frames.Clear();
      WithDialogs(() => Call("OnNewProjectFromTemplate"), f =>
      {
        var lb = All(f).OfType<ListBox>().Single();
        // Selects the entry whose text equals the template name; FindIndex gives -1 when no entry
        // matches, which leaves nothing selected.
        lb.SelectedIndex = lb.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == name);
        f.DialogResult = DialogResult.OK;
      });
      Assert.Equal(new[] { "From template" }, Texts);
    }
    finally { File.Delete(file); }
  }

  [Fact]
  public void Job5And6_SavedAsThenSavedThenOpened()
  {
    string file = Path.Combine(dir, "p.mprj");
    Add("First");
    // Save As writes p.mprj and gives the project its file name, so the plain Save that follows is
    // called without any dialog answerer.
    WithDialogs(() => Call("OnSaveProjectAs"), AnswerFile(file));
    Add("Second");
    Call("OnSaveProject");
    Call("OnFileNew");
    Assert.Empty(Texts);
    WithDialogs(() => Call("OnOpenProject"), AnswerFile(file));
    // The second frame proves that the Save made after Save As reached the same file.
    Assert.Equal(new[] { "First", "Second" }, Texts);
    Assert.Equal(file, P.FileName);
  }

  [Fact]
  public void Job7_WorkspaceExportedAsImage()
  {
    Add("Pictured");
    // Each extension is paired with the image format GUID the written file must carry, so the test
    // checks that the encoder follows the file name.
    foreach (var (ext, format) in new[] { ("png", ImageFormat.Png), ("jpg", ImageFormat.Jpeg), ("bmp", ImageFormat.Bmp), ("gif", ImageFormat.Gif) })
    {
      string file = Path.Combine(dir, "shot." + ext);
      WithDialogs(() => Call("OnExportImageToFile"), AnswerFile(file));
      // Image.FromFile keeps the file open until it is disposed, so the using block frees it
      // before the folder is deleted.
      using (Image img = Image.FromFile(file))
        Assert.Equal(format.Guid, img.RawFormat.Guid);
    }
  }

  [Fact]
  public void Job8_PrintPagesComeFromPrintHelper()
  {
    // Frames placed at x 100 and x 1500 spread the workspace past one page; the test expects three
    // pages.
    Add("Left", 100, 100);
    Add("Right", 1500, 100);
    int pages = 0;
    // Pages are drawn onto an 850 by 1100 bitmap, with a 650 by 900 margin area inside it.
    using (var bmp = new Bitmap(850, 1100))
    using (Graphics g = Graphics.FromImage(bmp))
    {
      PrintPageEventArgs e;
      do
      {
        // A new args object is built for each page and the handler sets HasMorePages on it; the
        // loop stops at 10 so that a handler which keeps asking cannot loop forever.
        e = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), new PageSettings());
        Call("OnPrintPage", null, e);
        pages++;
      } while (e.HasMorePages && pages < 10);
    }
    Assert.Equal(3, pages);
    var begin = new PrintEventArgs();
    // OnPrintPage paginates when called directly, but starting a print job under the expired
    // services brings up one box and returns the args cancelled.
    WithDialogs(() => Call("OnBeginPrint", null, begin), f => f.DialogResult = DialogResult.OK); // "Mind pad has expired!"
    Assert.True(begin.Cancel);
  }

  [Fact]
  public void Job9_UndoAndRedoAddedFrame()
  {
    Add("Undone");
    // The frame added by Add is the step that is undone, and redo restores it with its text.
    Call("actionUndo_Execute");
    Assert.Empty(Texts);
    Call("actionRedo_Execute");
    Assert.Equal(new[] { "Undone" }, Texts);
  }

  [Fact]
  public void Job10_ClipboardJobsAndDroppedText()
  {
    View.ReadOnly = false; // below the licence: the workspace as a registered copy runs it
    Add("A");
    Add("B", 600, 300);
    Call("actionSelectAll_Execute");
    Assert.Equal(2, View.Selection.Length);
    // Cut takes both selected frames out of the project, and Paste puts them back in their
    // original order.
    Call("actionCut_Execute");
    Assert.Empty(Texts);
    Call("actionPaste_Execute");
    Assert.Equal(new[] { "A", "B" }, Texts);
    Call("actionSelectAll_Execute");
    Call("actionDelete_Execute");
    Assert.Empty(Texts);
    View.ReadOnly = true; // dropping stays on when expired
    var drop = new DataObject(DataFormats.Text, "Dropped");
    // A text drop with effect Copy at point (10,10) is expected to add one frame whose Text is the
    // dropped string.
    Call("workspaceView_DragDrop", View, new DragEventArgs(drop, 0, 10, 10, DragDropEffects.Copy, DragDropEffects.Copy));
    Assert.Equal(new[] { "Dropped" }, Texts);
  }

  [Fact]
  public void Job11_ProjectOptionsShowTheMetaData()
  {
    object shown = null;
    // The options form is cast to the property grid form to read the object it edits, which must
    // be the project's own MetaData instance.
    WithDialogs(() => Call("OnProjectOptions"), f => { shown = ((FendaTor.MindPad.Gui.PropertyGridForm.PropertyGridForm)f).EditObject; f.DialogResult = DialogResult.OK; });
    Assert.Same(P.MetaData, shown);
  }

  [Fact]
  public void Job12_FindAndFindNextFocusMatches()
  {
    // Category holds cat only inside a word, so a whole-word search skips it; CAT food differs
    // only in case.
    Frame cat = Add("The cat"), category = Add("Category", 600), food = Add("CAT food", 900);
    WithDialogs(() => Call("actionFind_Execute"), f =>
    {
      var find = (FendaTor.MindPad.Gui.FindReplaceForm.FindForm)f;
      find.FindText = "cat";
      // With Reverse set, the first match is the last frame added, CAT food, and Find Next moves
      // back to The cat, so matching ignores case.
      find.FindOptions = FindTextOptions.WholeWord | FindTextOptions.Reverse;
      f.DialogResult = DialogResult.OK;
    });
    Assert.Same(food, View.FocusedFrame);
    Call("actionFindNext_Execute");
    Assert.Same(cat, View.FocusedFrame);
  }

  [Fact]
  public void Job13_ZoomFromTenToTwoHundredPercent()
  {
    // Each action field's name ends with its percent value, and 100 comes last so the view
    // finishes back at a scale of 1.
    foreach (var (action, scale) in new[] { ("10", 0.1f), ("25", 0.25f), ("50", 0.5f), ("150", 1.5f), ("200", 2f), ("100", 1f) })
    {
      // The action object is passed as sender, since the scale the handler applies depends on
      // which action sent it.
      Call("OnWorkspaceScaleChange", Field<object>(form, "actionWorkspaceScale" + action));
      Assert.Equal(scale, View.WorkspaceScale);
    }
  }

  [Fact]
  public void Job25_ExitAsksToSaveModifiedProject()
  {
    Add("Unsaved");
    var e = new CancelEventArgs();
    // The same args are used for both calls: No leaves Cancel set, and the Yes that follows must
    // clear it, so the handler assigns Cancel both ways.
    WithDialogs(() => Call("MindPadMainForm_Closing", null, e), f => f.DialogResult = DialogResult.No);
    Assert.True(e.Cancel);
    WithDialogs(() => Call("MindPadMainForm_Closing", null, e), f => f.DialogResult = DialogResult.Yes);
    Assert.False(e.Cancel);
  }
}
