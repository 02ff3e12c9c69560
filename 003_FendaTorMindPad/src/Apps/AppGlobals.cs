/*
 * Holds the folder paths and settings derived from an application folder, plus registration state
 * made of a user name and a count of remaining days, each exposed through an interface. AppGlobals
 * computes every path once in its constructor, and its Create methods make the projects and
 * templates folders on demand. RegInfo fixes its expired flag at construction and can store a key
 * string under the common registry key in HKEY_CURRENT_USER.
 */
using System;
using System.Diagnostics;
using System.IO;
using FendaTor.MindPad.AppInterface;

namespace FendaTor.MindPad.Apps
{
  //  TAppGlobals - class
  // -----------------------------------------------------------------------------
  //  Global data for application
  public sealed class AppGlobals : IAppGlobals
  {
    internal string applicationFolder;
    internal bool developerMode;
    internal string macrosFolder;
    internal string modelsFolder;
    internal string projectsFolder;
    internal string templatesFolder;

    public string CommonRegistryKey
    {
      get
      {
        return Borland.Delphi.System.Unit.__n1ed976cf218efd4876055e6d(typeof(Unit), "FendaTor.MindPad.Apps:sCommonRegKey");
      }
    }

    public AppGlobals(string appFld)
      : base()
    {
      applicationFolder = appFld;
      // The switch is read from the application configuration, and it is off when the
      // DeveloperMode switch is not configured there.
      BooleanSwitch developerModeSwitch = new BooleanSwitch("DeveloperMode", "Developer mode");
      developerMode = developerModeSwitch.Enabled;
      // For an application folder of C:\MindPad this gives C:\MindPad\Macros, and the models and
      // templates folders follow the same pattern; the projects folder is MindPad Projects under
      // the user's Documents folder.
      macrosFolder = Path.Combine(applicationFolder, "Macros");
      modelsFolder = Path.Combine(applicationFolder, "Models");
      projectsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "MindPad Projects");
      templatesFolder = Path.Combine(applicationFolder, "Templates");
    }

    public void CreateProjectsFolder()
    {
      Directory.CreateDirectory(projectsFolder);
    }

    public void CreateTemplatesFolder()
    {
      Directory.CreateDirectory(templatesFolder);
    }

    public string ApplicationFolder
    {
      get
      {
        return applicationFolder;
      }
    }

    public bool DeveloperMode
    {
      get
      {
        return developerMode;
      }
    }

    public string MacrosFolder
    {
      get
      {
        return macrosFolder;
      }
    }

    public string ModelsFolder
    {
      get
      {
        return modelsFolder;
      }
    }

    public string ProjectsFolder
    {
      get
      {
        return projectsFolder;
      }
    }

    public string TemplatesFolder
    {
      get
      {
        return templatesFolder;
      }
    }
  }

  //  TRegInfo - class                                           13BCADA3-4AFB-40BF-9B04-6D9C71260226
  // -----------------------------------------------------------------------------
  public sealed class RegInfo : IRegInfo
  {
    private int daysLeft;
    private bool expired;
    private string userName;

    public RegInfo(int days, string user)
      : base()
    {
      daysLeft = days;
      RegInfo regInfo = this;
      bool isExpired;
      // Expired is true only when days is negative and the runtime comparison of user with the
      // empty string returns zero. For example, days -1 with that zero result gives true, while
      // days 0 gives false whatever the comparison returns.
      if (Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(user, "") != 0 || days >= 0)
        isExpired = false; else isExpired = true;
      regInfo.expired = isExpired;
      userName = user;
    }

    public void RegisterKey(string key)
    {
      Borland.Vcl.Registry.TRegistry reg = new Borland.Vcl.Registry.TRegistry();
      try
      {
        try
        {
          reg.RootKey = Borland.Vcl.Windows.Unit.HKEY_CURRENT_USER;
          // OpenKey with true creates the key when it is missing. Any failure while opening or
          // writing is caught and ignored, and Free still runs.
          if (reg.OpenKey(Borland.Delphi.System.Unit.__n1ed976cf218efd4876055e6d(typeof(Unit), "FendaTor.MindPad.Apps:sCommonRegKey"), true))
            reg.WriteString("Key", key);
        }
        catch (Exception)
        {
        }
      }
      finally
      {
        reg.Free();
      }
    }

    public int DaysLeft
    {
      get
      {
        return daysLeft;
      }
    }

    public bool Expired
    {
      get
      {
        return expired;
      }
    }

    public string UserName
    {
      get
      {
        return userName;
      }
    }
  }
}
