using System;
using System.IO;
using System.Windows.Forms;
using FendaTor.MindPad.AppInterface;
using Xunit;

[Collection("ModelManager")]
public class GuiFormsTests
{
  sealed class Services : IServiceProvider, IAppGlobals, IRegInfo
  {
    public object GetService(Type t) => t.IsInstanceOfType(this) ? this : null;
    public string ApplicationFolder => Path.GetTempPath();
    public bool DeveloperMode => false;
    public string MacrosFolder => Path.Combine(Path.GetTempPath(), "MindPadTestMacros");
    public string ModelsFolder => Path.GetTempPath();
    public string ProjectsFolder => Path.GetTempPath();
    public string TemplatesFolder => Path.GetTempPath();
    public string CommonRegistryKey => "";
    public void CreateProjectsFolder() { }
    public void CreateTemplatesFolder() { }
    public string UserName => "";
    public int DaysLeft => -1;
    public bool Expired => true;
    public void RegisterKey(string key) { }
  }

  sealed class Host : Form, IServiceProvider
  {
    readonly Services services = new Services();
    object IServiceProvider.GetService(Type t) => services.GetService(t);
  }

  static void Constructs(Func<Form> make)
  {
    using (Form form = make())
      Assert.NotNull(form);
  }

  [Fact] public void MainWindow() => Constructs(() => new FendaTor.MindPad.MainForm.MindPadMainForm(new Services()));
  [Fact] public void ModelEditor() => Constructs(() => new FendaTor.MindPad.DataModelEditorForm.MindPadDataModelEditorForm(new Services()));
  [Fact] public void ScriptEditor() => Constructs(() => new FendaTor.MindPad.Gui.ScriptIdeForm.ScriptEditorForm(new Host()));
  [Fact] public void Find() => Constructs(() => new FendaTor.MindPad.Gui.FindReplaceForm.FindForm());
  [Fact] public void LineCaps() => Constructs(() => new FendaTor.MindPad.Gui.LineCapAdjustForm.LineCapAdjustForm());
  [Fact] public void PropertyGrid() => Constructs(() => new FendaTor.MindPad.Gui.PropertyGridForm.PropertyGridForm((s, e) => { }));
  [Fact] public void ProjectTemplates() => Constructs(() => new FendaTor.MindPad.Gui.ProjectTemplateForm.ProjectTemplateForm());
  [Fact] public void Registration() => Constructs(() => new FendaTor.MindPad.Gui.RegForm.MindPadRegForm(new Services()));
  [Fact] public void About() => Constructs(() => new FendaTor.MindPad.Gui.AboutForm.AboutForm(new Services()));
  [Fact] public void BrowseFrameClass() => Constructs(() => new FendaTor.MindPad.Gui.BrowseFrameClassForm.BrowseFrameClassForm(new FendaTor.MindPad.DataModel.Core.FrameClassCollection(null)));
}
