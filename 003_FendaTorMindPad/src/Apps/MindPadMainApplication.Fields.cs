using System;
using System.Windows.Forms;
using FendaTor.MindPad.AppInterface;

namespace FendaTor.MindPad.Apps
{
  public sealed partial class MindPadMainApplication
  {
    private string[] FCmdLineArgs;
    private IRegInfo s;
    private IAppGlobals q;
    private IServiceProvider t;
    private Form r;
  }
}
