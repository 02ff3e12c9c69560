/*
 * Creates and starts the MindPad main application and acts as its service provider for global
 * settings and registration data. The constructor hooks AssemblyResolve and then records any
 * already loaded assembly named FendaTor.MindPad.Types, so that later failed loads of that name
 * resolve to it. Init must run before RunApplication: the application constructor asks GetService
 * for IAppGlobals and reads its models folder, so without Init the run ends in
 * ApplicationException.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using FendaTor.MindPad.Apps;
using FendaTor.MindPad.AppInterface;

namespace FendaTor.MindPad.AppFactory
{
  [Serializable]
  public class AppFactory : IServiceProvider
  {
    private IApplication application;
    private IAppGlobals appGlobals;
    private IRegInfo regInfo;
    /// <summary>
    /// Set by FindTypesAssembly to the last loaded assembly whose display name starts with
    /// FendaTor.MindPad.Types; it stays null when none is loaded at construction.
    /// </summary>
    private Assembly typesAssembly;

    /// <summary>
    /// Only names starting with "FendaTor.MindPad.Types" are answered, with the assembly found at
    /// construction. That is null if none was loaded then.
    /// </summary>
    private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
    {
      Trace.WriteLine(string.Concat("Assembly resolve: ", args.Name));
      string name = args.Name;
      if (name.StartsWith("FendaTor.MindPad.Types"))
        return typesAssembly;
      else
        return null;
    }

    private Assembly OnResourceResolve(object sender, ResolveEventArgs args)
    {
      Trace.WriteLine(string.Concat("Resource resolve: ", args.Name));
      if (args.Name.StartsWith("FendaTor.MindPad.DataModelEditorForm"))
        return Assembly.Load("FendaTor.MindPad.Gui");
      else
        return null;
    }

    private void DoInit([In] string appBase, [In] string userName, int daysLeft)
    {
      Trace.WriteLine("---------- Application started -----------------");
      Trace.WriteLine("DoInit");
      appGlobals = new AppGlobals(appBase);
      regInfo = new RegInfo(daysLeft, userName) as IRegInfo;
    }

    private void DoRun()
    {
      try
      {
        // The factory passes itself as the service provider, so the application's constructor
        // reads the objects created by Init. Any exception from construction or Run is replaced by
        // the ApplicationException from RaiseNotInitialized.
        application = new MindPadMainApplication(this);
        application.Run();
      }
      catch (Exception)
      {
        this.RaiseNotInitialized();
      }
    }

    private void FindTypesAssembly()
    {
      AppDomain domain = AppDomain.CurrentDomain;
      Assembly[] assemblies = domain.GetAssemblies();
      for (int I = 0, TO = assemblies.Length - 1; I <= TO; I++)
      {
        if (assemblies[I].ToString().StartsWith("FendaTor.MindPad.Types"))
          typesAssembly = assemblies[I];
      }
    }

    private void RaiseNotInitialized()
    {
      throw new ApplicationException("Application is not initialized properly");
    }

    public AppFactory()
      : base()
    {
      AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
      this.FindTypesAssembly();
    }

    public object GetService(Type serviceType)
    {
      // Only exact type matches are answered, and both values stay null until Init runs.
      if (object.Equals(serviceType, typeof(IAppGlobals)))
        return appGlobals;
      else if (object.Equals(serviceType, typeof(IRegInfo)))
        return regInfo;
      else
        return null;
    }

    public void Init([In] string appBase, [In] string userName, int daysLeft)
    {
      this.DoInit(appBase, userName, daysLeft);
    }

    public void RunApplication()
    {
      this.DoRun();
    }

    public static AppFactory GetAppFactory()
    {
      return new AppFactory();
    }
  }
}
