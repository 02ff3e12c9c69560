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
    RuntimeHelpers.RunClassConstructor(typeof(FendaTor.MindPad.AppFactory.Unit).TypeHandle);
    var f = FendaTor.MindPad.AppFactory.AppFactory.GetAppFactory();
    Assert.Null(f.GetService(typeof(IAppGlobals)));
    string dir = Path.Combine(Path.GetTempPath(), "mp-start");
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
    Assert.Equal("Application is not initialized properly", Assert.Throws<ApplicationException>(() => f.RunApplication()).Message);
  }

  [Fact]
  public void EditorSwitchSelectsEditorForm()
  {
    var app = (MindPadMainApplication)FormatterServices.GetUninitializedObject(typeof(MindPadMainApplication));
    var args = typeof(MindPadMainApplication).GetField("FCmdLineArgs", BindingFlags.NonPublic | BindingFlags.Instance);
    Func<string[], bool> run = a => { args.SetValue(app, a); return (bool)TestServices.Call(app, "HasSwitch", "editor"); };
    Assert.True(run(new[] { "MindPad.exe", "/editor" }));
    Assert.True(run(new[] { "MindPad.exe", "-editor" }));
    Assert.False(run(new[] { "MindPad.exe", "p.mprj" }));
  }

  [Fact]
  public void ExpiredOnlyWithNoUserAndNegativeDays()
  {
    Assert.True(new RegInfo(-1, "").Expired);
    Assert.False(new RegInfo(0, "").Expired);
    Assert.False(new RegInfo(-1, "user").Expired);
  }
}
