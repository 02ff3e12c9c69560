/*
 * Checks that each form of the application can be constructed and then disposed, using the stub
 * services or stub host from TestServices where a constructor takes one. The tests run in the
 * ModelManager collection, one at a time with the other tests there.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FendaTor.MindPad.AppInterface;
using Xunit;

[Collection("ModelManager")]
public class GuiFormsTests
{
  /// <summary>
  /// Builds the form, asserts that it exists and disposes it even when the assert fails.
  /// </summary>
  static void Constructs(Func<Form> make)
  {
    using (Form form = make())
      Assert.NotNull(form);
  }

  [Fact] public void MainWindow() => Constructs(() => new FendaTor.MindPad.MainForm.MindPadMainForm(new TestServices.Services()));
  [Fact] public void ModelEditor() => Constructs(() => new FendaTor.MindPad.DataModelEditorForm.MindPadDataModelEditorForm(new TestServices.Services()));
  [Fact] public void ScriptEditor() => Constructs(() => new FendaTor.MindPad.Gui.ScriptIdeForm.ScriptEditorForm(new TestServices.Host()));
  [Fact] public void Find() => Constructs(() => new FendaTor.MindPad.Gui.FindReplaceForm.FindForm());
  [Fact] public void LineCaps() => Constructs(() => new FendaTor.MindPad.Gui.LineCapAdjustForm.LineCapAdjustForm());
  [Fact] public void PropertyGrid() => Constructs(() => new FendaTor.MindPad.Gui.PropertyGridForm.PropertyGridForm((s, e) => { }));
  [Fact] public void ProjectTemplates() => Constructs(() => new FendaTor.MindPad.Gui.ProjectTemplateForm.ProjectTemplateForm());
  [Fact] public void Registration() => Constructs(() => new FendaTor.MindPad.Gui.RegForm.MindPadRegForm(new TestServices.Services()));
  [Fact] public void About() => Constructs(() => new FendaTor.MindPad.Gui.AboutForm.AboutForm(new TestServices.Services()));
  [Fact] public void BrowseFrameClass() => Constructs(() => new FendaTor.MindPad.Gui.BrowseFrameClassForm.BrowseFrameClassForm(new FendaTor.MindPad.DataModel.Core.FrameClassCollection(null)));
}
