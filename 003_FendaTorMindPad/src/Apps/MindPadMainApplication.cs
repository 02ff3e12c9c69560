using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FendaTor.MindPad.AppInterface;

namespace FendaTor.MindPad.Apps
{
  using Borland.Vcl.Registry;

  //  TMindPadMainApplication - class                            07515C53-3D3F-4AC4-9A26-C164133E3C94
  // -----------------------------------------------------------------------------
  //  Main application, running the code
  [Guid("07515C53-3D3F-4AC4-9A26-C164133E3C94")]
  public sealed partial class MindPadMainApplication : MindPadApplicationBase
  {
    /// <summary>
    /// typeName is appended to "FendaTor.MindPad.", so "MainForm.MindPadMainForm" becomes
    /// "FendaTor.MindPad.MainForm.MindPadMainForm". The type needs a constructor taking
    /// serviceProvider alone. Null is returned when the type is missing. When its constructor throws,
    /// the exception is shown and passed on, so that the program ends instead of running with no window.
    /// </summary>
    private Form CreateForm(string typeName)
    {
      Assembly gui;
      object form = null;
      gui = Assembly.Load("FendaTor.MindPad.Gui");
      if (gui != null)
      {
        Type formType = gui.GetType(string.Concat("FendaTor.MindPad.", typeName));
        if (formType != null)
        {
          try
          {
            form = System.Activator.CreateInstance(formType, new object[] { serviceProvider });
          }
          catch (Exception e)
          {
            this.ShowException(e);
            throw;
          }
        }
      }
      return (Form)form;
    }

    private void WriteInstallPath()
    {
      TRegistry _reg = new TRegistry();
      try
      {
        _reg.RootKey = Borland.Vcl.Windows.Unit.HKEY_CURRENT_USER;
        if (_reg.OpenKey(this.AppGlobals.CommonRegistryKey, true))
          _reg.WriteString("InstallPath", System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
        else
          throw new ApplicationException("Error writing registry data");
      }
      finally
      {
        _reg.Free();
      }
    }

    /// <summary>
    /// Each message gets one more "&gt;" than its outer one, so outer "A" with inner "B" gives the
    /// lines "A" and "&gt;B". Only the outermost stack trace is appended.
    /// </summary>
    private void ShowException(System.Exception exc)
    {
      Trace.WriteLine("#### Unhandled exception occured ####");
      System.Exception E = exc;
      string res = "";
      // Null formats as empty and += on null yields ">", so the first line has no prefix.
      string prefix = default(string);
      if (E != null)
        do
        {
          res = string.Format("{0}\r\n{1}{2}", res, prefix, E.Message);
          prefix += ">";
          E = E.InnerException;
        } while (E != null);
      res = string.Format("{0}\r\n\r\n{1}", res, exc.StackTrace);
      MessageBox.Show(res);
      Trace.WriteLine(res);
    }

    /// <summary>
    /// Matches "/switchName" or "-switchName" against every argument, including the program path at
    /// index 0.
    /// </summary>
    private bool HasSwitch([In] string switchName)
    {
      int I;
      int TO;
      for (I = 0, TO = FCmdLineArgs.Length - 1; I <= TO; I++)
        if (Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(FCmdLineArgs[I], string.Concat("/", switchName)) == 0 ||
          Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(FCmdLineArgs[I], string.Concat("-", switchName)) == 0)
          return true;
      return false;
    }

    [Browsable(false)]
    public override Form MainForm
    {
      get
      {
        return mainForm;
      }
    }

    /// <summary>
    /// serviceProvider must be assigned before CreateForm, which passes it to the form's constructor.
    /// "/editor" or "-editor" selects the model editor instead of the main window.
    /// </summary>
    public MindPadMainApplication(IServiceProvider srvProvider)
      : base(Borland.Delphi.System.Unit.CmdLine(), srvProvider)
    {
      FCmdLineArgs = System.Environment.GetCommandLineArgs();
      regInfo = srvProvider.GetService(typeof(IRegInfo)) as IRegInfo;
      appGlobals = srvProvider.GetService(typeof(IAppGlobals)) as IAppGlobals;
      serviceProvider = srvProvider;
      if (HasSwitch("editor"))
        mainForm = CreateForm("DataModelEditorForm.MindPadDataModelEditorForm");
      else
        mainForm = CreateForm("MainForm.MindPadMainForm");
    }

    /// <summary>
    /// Exceptions reaching here are shown and not rethrown, so the factory's catch never sees them.
    /// </summary>
    public override void Run()
    {
      try
      {
        appGlobals.CreateProjectsFolder();
        appGlobals.CreateTemplatesFolder();
        Application.Run(mainForm);
      }
      catch (Exception e)
      {
        this.ShowException(e);
      }
    }
  }
}
