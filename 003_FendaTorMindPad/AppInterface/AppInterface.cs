namespace FendaTor.MindPad.AppInterface
{
  /// <summary>
  /// The application's folders and switches, served by the application factory.
  /// </summary>
  public interface IAppGlobals
  {
    string ApplicationFolder { get; }
    bool DeveloperMode { get; }
    string MacrosFolder { get; }
    string ModelsFolder { get; }
    string ProjectsFolder { get; }
    string TemplatesFolder { get; }
    string CommonRegistryKey { get; }
    void CreateProjectsFolder();
    void CreateTemplatesFolder();
  }

  /// <summary>
  /// The registration state that the application was started with.
  /// </summary>
  public interface IRegInfo
  {
    string UserName { get; }
    int DaysLeft { get; }
    bool Expired { get; }
    void RegisterKey(string key);
  }

  public interface IApplication
  {
    void Run();
  }
}
