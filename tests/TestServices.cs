using System;
using System.IO;
using System.Windows.Forms;
using FendaTor.MindPad.AppInterface;

// What the application factory serves to the forms: folders under a temp folder, and an expired
// licence (no user, negative days), as the program runs when started.
internal static class TestServices
{
  internal sealed class Services : IServiceProvider, IAppGlobals, IRegInfo
  {
    public object GetService(Type t) => t.IsInstanceOfType(this) ? this : null;
    public string ApplicationFolder => Path.GetTempPath();
    public bool DeveloperMode => false;
    public string MacrosFolder => Path.Combine(Path.GetTempPath(), "MindPadTestMacros");
    public string ModelsFolder { get; set; } = Path.GetTempPath();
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

  internal sealed class Host : Form, IServiceProvider
  {
    readonly Services services = new Services();
    object IServiceProvider.GetService(Type t) => services.GetService(t);
  }

  // The shipped models, copied to dir so that installs do not rewrite them, loaded as the program does.
  internal static void LoadShippedModels(string dir)
  {
    Directory.CreateDirectory(dir);
    var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
    while (!Directory.Exists(Path.Combine(d.FullName, "003_FendaTorMindPad")))
      d = d.Parent;
    foreach (string f in new[] { "models.xml", "base.mdm" })
      File.Copy(Path.Combine(d.FullName, "003_FendaTorMindPad", "Models", f), Path.Combine(dir, f));
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FendaTor.MindPad.DataModel.Core.Unit).TypeHandle);
    FendaTor.MindPad.DataModel.Core.ModelManager.InitModels(Path.Combine(dir, "models.xml"));
  }
}
