using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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

  internal const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

  internal static T Field<T>(object target, string name) => (T)target.GetType().GetField(name, Any).GetValue(target);

  // Invokes target's (private) method name with args, a handler with (target, EventArgs.Empty) when none are given.
  internal static object Call(object target, string name, params object[] args) =>
    target.GetType().GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == (args.Length == 0 ? 2 : args.Length))
      .Invoke(target, args.Length == 0 ? new object[] { target, EventArgs.Empty } : args);

  internal static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

  // Runs body; a timer in its modal loops hands each modal window that opens meanwhile to answer, with the
  // number of windows before it. Gives back the windows seen.
  internal static List<Form> Dialogs(Action body, Action<Form, int> answer)
  {
    var seen = new List<Form>();
    Exception err = null;
    var t = new Timer { Interval = 50 };
    t.Tick += (s, e) =>
    {
      Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && !seen.Contains(x));
      if (f == null) return;
      seen.Add(f);
      try { answer(f, seen.Count - 1); }
      catch (Exception x) { err = x; f.Close(); }
    };
    t.Start();
    try { body(); } finally { t.Dispose(); }
    if (err != null) throw err;
    return seen;
  }

  // Runs body; each modal window that opens meanwhile goes to the next action (the rest are closed).
  internal static void WithDialogs(Action body, params Action<Form>[] acts) =>
    Xunit.Assert.Equal(acts.Length, Dialogs(body, (f, i) => { if (i < acts.Length) acts[i](f); else f.Close(); }).Count);

  // Runs body with a stand-in xdg-open first on PATH that logs, under dir, what the program asks the
  // desktop to open; waits for n lines and gives them back.
  internal static string[] Opened(string dir, Action body, int n)
  {
    string bin = Path.Combine(dir, "bin"), log = Path.Combine(dir, "opened.txt"), path = Environment.GetEnvironmentVariable("PATH");
    Directory.CreateDirectory(bin);
    File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + log + "'\n");
    System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
    Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
    try
    {
      body();
      for (int i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < n); i++)
        System.Threading.Thread.Sleep(50);
    }
    finally { Environment.SetEnvironmentVariable("PATH", path); }
    return File.ReadAllLines(log);
  }
}
