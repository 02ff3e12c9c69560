/*
 * Holds the command-line arguments, registration info, folders, service provider and main form
 * shared by the class's other parts.
 */
using System;
using System.Windows.Forms;
using FendaTor.MindPad.AppInterface;

namespace FendaTor.MindPad.Apps
{
  public sealed partial class MindPadMainApplication
  {
    private string[] FCmdLineArgs;
    private IRegInfo regInfo;
    private IAppGlobals appGlobals;
    private IServiceProvider serviceProvider;
    private Form mainForm;
  }
}
