/*
 * Compiles and runs scripts through the scripting engine against the shipped models. The tests
 * check that a script adds a frame to the current project, and that a compile error, a missing
 * Main or a runtime exception surfaces as an engine exception carrying its message. The Macros
 * menu test writes script files into the services' fixed macros folder, builds the main form and
 * calls one item's click handler. The editor test saves, reopens, edits and runs a script through
 * the script editor's private methods. The macros folder is deleted before and after each test, so
 * every test starts without macros.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.VsaEngine;
using Xunit;
using static TestServices;

// Scripts run as the Macros menu and the script editor run them: new VsaEngine(code).
[Collection("ModelManager")]
public class ScriptingTests : IDisposable
{
  readonly string dir = Path.Combine(Path.GetTempPath(), "mindpad-test-" + Guid.NewGuid());
  readonly string macros = new TestServices.Services().MacrosFolder;

  /// <summary>
  /// Script that adds one frame of the class named by {0} and sets its Text; Code fills in the root
  /// class name, which is known only after the models load.
  /// </summary>
  const string AddsFrame = "Module Script\r\n  Sub Main()\r\n"
    + "    Dim p = Application.ProjectManager.CurrentProject\r\n"
    + "    p.AddFrame(Application.get_FrameClasses(\"{0}\"))(\"Text\") = \"From script\"\r\n"
    + "  End Sub\r\nEnd Module\r\n";

  public ScriptingTests()
  {
    TestServices.LoadShippedModels(dir);
    if (Directory.Exists(macros))
      Directory.Delete(macros, true);
  }

  public void Dispose()
  {
    Directory.Delete(dir, true);
    if (Directory.Exists(macros))
      Directory.Delete(macros, true);
  }

  static string Code() => string.Format(AddsFrame, ModelManager.RootFrameClass.Name);

  [Fact]
  public void ScriptChangesCurrentProjectThroughApplication()
  {
    Project p = ProjectManager.CreateProject();
    // Building the engine runs Main, as the runtime-error test shows by catching the exception
    // from the constructor; Free is called afterwards.
    new VsaEngine(Code()).Free();
    // The script acts on the project created just before, which it reaches through
    // Application.ProjectManager.
    Frame f = Assert.Single(p.Frames.Cast<Frame>());
    Assert.Equal("From script", f["Text"]);
    Assert.Same(ModelManager.RootFrameClass, f.FrameClass);
  }

  [Fact]
  public void SyntaxErrorNamesItsLine()
  {
    var x = Assert.Throws<VsaCompileException>(() => new VsaEngine("Module Script\r\n  Sub Main()\r\n    Dim = 1\r\n  End Sub\r\nEnd Module\r\n"));
    Assert.Contains("Line 3:", x.Message);
  }

  [Fact]
  public void ScriptWithoutMainIsRefused()
  {
    var x = Assert.ThrowsAny<VsaEngineException>(() => new VsaEngine("Module Script\r\n  Sub Other()\r\n  End Sub\r\nEnd Module\r\n"));
    Assert.Equal("Sub Main() is not found in Module Script", x.Message);
  }

  [Fact]
  public void ScriptThrowingGivesItsMessage()
  {
    var x = Assert.Throws<VsaRuntimeException>(() => new VsaEngine("Module Script\r\n  Sub Main()\r\n    Throw New Exception(\"Stop here\")\r\n  End Sub\r\nEnd Module\r\n"));
    // The script's own exception message reaches the caller unchanged inside VsaRuntimeException.
    Assert.Equal("Stop here", x.Message);
  }

  // Expired, the items are disabled; their handler still runs the picked macro (no message box on success).
  [Fact]
  public void MacroMenuListsFolderAndRunsPickedMacro()
  {
    Directory.CreateDirectory(Path.Combine(macros, "MyTools"));
    File.WriteAllText(Path.Combine(macros, "MyTools", "AddFrame.mps"), Code());
    File.WriteAllText(Path.Combine(macros, "Top.mps"), Code());
    File.WriteAllText(Path.Combine(macros, "notes.txt"), "");
    Project p = ProjectManager.CreateProject();
    using (var form = new FendaTor.MindPad.MainForm.MindPadMainForm(new TestServices.Services()))
    {
      MenuItem menu = Field<MenuItem>(form, "miMacros");
      // The subfolder becomes a submenu ahead of a separator, names are split at capital letters
      // and lose their .mps extension, and notes.txt is left out.
      Assert.Equal(new[] { "My Tools", "-", "Top" }, menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
      MenuItem item = Assert.Single(menu.MenuItems[0].MenuItems.Cast<MenuItem>());
      Assert.Equal("Add Frame", item.Text);
      Assert.False(item.Enabled);
      // The item is passed as sender, so the handler knows which macro file to run.
      Call(form, "miMacro_Click", item, EventArgs.Empty);
    }
    // Checked after the form is disposed: the frame went into the project created before the form.
    Assert.Equal("From script", Assert.Single(p.Frames.Cast<Frame>())["Text"]);
  }

  // Save and Open go through their dialogs; their file steps are the editor's own SaveFile/OpenFile.
  [Fact]
  public void ScriptEditorSavesOpensAndStartsNew()
  {
    Directory.CreateDirectory(macros);
    string path = Path.Combine(macros, "s.mps");
    using (var form = new FendaTor.MindPad.Gui.ScriptIdeForm.ScriptEditorForm(new TestServices.Host()))
    {
      TextBox text = Field<TextBox>(form, "txtScript");
      text.Text = Code();
      // Setting the text marks the editor modified; SaveFile clears the flag, and New leaves it
      // clear with empty text.
      Assert.True(form.Modified);
      Call(form, "SaveFile", path);
      Assert.False(form.Modified);
      Call(form, "actionFileNew_Execute", null, EventArgs.Empty);
      Assert.Equal("", text.Text);
      Assert.False(form.Modified);
      Call(form, "OpenFile", path);
      Assert.Equal(Code(), text.Text);
      text.AppendText("' edited\r\n");
      // File Save writes to the file opened last without a dialog, as the final check on its
      // contents shows; the appended comment line keeps the script valid.
      Call(form, "actionFileSave_Execute", null, EventArgs.Empty);
      Project p = ProjectManager.CreateProject();
      // Running the edited script adds one frame to the newly created project.
      Call(form, "actionScriptRun_Execute", null, EventArgs.Empty);
      Assert.Single(p.Frames.Cast<Frame>());
    }
    Assert.EndsWith("' edited\r\n", File.ReadAllText(path));
  }
}
