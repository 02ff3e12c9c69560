/*
 * Base for MindPad applications. Its constructor takes the global settings from the service
 * provider, loads the model definitions from models.xml in the models folder, and creates the
 * projects and templates folders before a subclass builds its form. GetService forwards every
 * request to the provider it was given.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FendaTor.MindPad.AppInterface;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Apps
{
  //  TMindPadApplicationBase - class                            7CA9ED59-4374-4C38-86FE-791EFE65E8FA
  // -----------------------------------------------------------------------------
  //  Base class for applications
  [Guid("7CA9ED59-4374-4C38-86FE-791EFE65E8FA")]
  public abstract class MindPadApplicationBase : IApplication, IServiceProvider
  {
    private IAppGlobals appGlobals;
    private string commandLine;
    private IServiceProvider serviceProvider;

    public abstract Form MainForm { get; }
    
    public abstract void Run();
    
    protected IAppGlobals AppGlobals
    {
      get
      {
        return appGlobals;
      }
    }

    public MindPadApplicationBase(string cmdLine, IServiceProvider srvProvider)
      : base()
    {
      commandLine = cmdLine;
      serviceProvider = srvProvider;
      // If the provider does not supply IAppGlobals, this is null and the next line throws when it
      // reads ModelsFolder.
      appGlobals = srvProvider.GetService(typeof(IAppGlobals)) as IAppGlobals;
      ModelManager.InitModels(Path.Combine(this.AppGlobals.ModelsFolder, "models.xml"));
      this.AppGlobals.CreateProjectsFolder();
      this.AppGlobals.CreateTemplatesFolder();
    }

    public object GetService(Type serviceType)
    {
      return serviceProvider.GetService(serviceType);
    }

    public string CommandLine
    {
      get
      {
        return commandLine;
      }
    }

    [Browsable(false)]
    public IServiceProvider ServiceProvider
    {
      get
      {
        return serviceProvider;
      }
    }
  }
}
