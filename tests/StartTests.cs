/*
 * Checks application start-up: the services the factory offers after Init, the error when no
 * models are found, and the single box shown when the main window cannot be built. It also covers
 * the editor command-line switch and the rule for when a registration counts as expired.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using FendaTor.MindPad.AppInterface;
using FendaTor.MindPad.Apps;
using Xunit;

[Collection("ModelManager")]
public class StartTests
{
  [Fact]
  public void InitServesGlobalsAndRegInfoUnderBase()
  {
    // Runs the factory unit's static setup first; before Init the factory serves no IAppGlobals.
    RuntimeHelpers.RunClassConstructor(typeof(FendaTor.MindPad.AppFactory.Unit).TypeHandle);
    var f = FendaTor.MindPad.AppFactory.AppFactory.GetAppFactory();
    Assert.Null(f.GetService(typeof(IAppGlobals)));
    string dir = Path.Combine(Path.GetTempPath(), "mp-start");
    // The test expects the three folders under dir and an expired registration from these
    // arguments.
    f.Init(dir, "", -1);
    var g = (IAppGlobals)f.GetService(typeof(IAppGlobals));
    Assert.Equal(Path.Combine(dir, "Models"), g.ModelsFolder);
    Assert.Equal(Path.Combine(dir, "Templates"), g.TemplatesFolder);
    Assert.Equal(Path.Combine(dir, "Macros"), g.MacrosFolder);
    Assert.True(((IRegInfo)f.GetService(typeof(IRegInfo))).Expired);
  }

  [Fact]
  public void RunWithoutModelsRaisesNotInitialized()
  {
    var f = FendaTor.MindPad.AppFactory.AppFactory.GetAppFactory();
    f.Init(Path.Combine(Path.GetTempPath(), "mp-nomodels-" + Guid.NewGuid()), "", -1);
    // A fresh folder with no models makes RunApplication throw this ApplicationException.
    Assert.Equal("Application is not initialized properly", Assert.Throws<ApplicationException>(() => f.RunApplication()).Message);

    // A main window that fails to build is shown, once, and ends the run instead of a loop with no window.
    string dir = Path.Combine(Path.GetTempPath(), "mp-badmacro-" + Guid.NewGuid());
    TestServices.LoadShippedModels(Path.Combine(dir, "Models"));
    Directory.CreateDirectory(Path.Combine(dir, "Macros"));
    // The .mps file with no name before its extension is what makes building the main window fail
    // here.
    File.WriteAllText(Path.Combine(dir, "Macros", ".mps"), "");
    f.Init(dir, "", -1);
    // The 10-second timer ends the message loop if a window stays open, so the test cannot hang.
    var stop = new System.Windows.Forms.Timer { Interval = 10000 };
    stop.Tick += (s, e) => System.Windows.Forms.Application.ExitThread();
    stop.Start();
    // Exactly one modal box appears and is closed at once, after which RunApplication throws.
    Assert.Single(TestServices.Dialogs(() => Assert.Throws<ApplicationException>(() => f.RunApplication()), (d, i) => d.Close()));
    stop.Dispose();
    Directory.Delete(dir, true);
  }

  [Fact]
  public void EditorSwitchSelectsEditorForm()
  {
    // Created without running a constructor, so only the command-line field needs setting before
    // HasSwitch runs.
    var app = (MindPadMainApplication)FormatterServices.GetUninitializedObject(typeof(MindPadMainApplication));
    var args = typeof(MindPadMainApplication).GetField("FCmdLineArgs", BindingFlags.NonPublic | BindingFlags.Instance);
    // Both the / and - prefixes count as the editor switch; a project file argument does not.
    Func<string[], bool> run = a => { args.SetValue(app, a); return (bool)TestServices.Call(app, "HasSwitch", "editor"); };
    Assert.True(run(new[] { "MindPad.exe", "/editor" }));
    Assert.True(run(new[] { "MindPad.exe", "-editor" }));
    Assert.False(run(new[] { "MindPad.exe", "p.mprj" }));
  }

  [Fact]
  public void ExpiredOnlyWithNoUserAndNegativeDays()
  {
    // Expired needs both an empty user and negative days: zero days or a user name each keep it
    // unexpired.
    Assert.True(new RegInfo(-1, "").Expired);
    Assert.False(new RegInfo(0, "").Expired);
    Assert.False(new RegInfo(-1, "user").Expired);
  }
}
