/*
 * Runs the AppFactory.Unit static constructor before asking for the factory, then initializes the
 * factory with the executable's folder and runs the application. An ApplicationException ends in a
 * message box, and any other exception propagates.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FendaTor.MindPad
{
  static class Program
  {
    /// <summary>Unregistered start: user "" and daysLeft -1, so the application runs expired.</summary>
    [STAThread]
    static void Main()
    {
      RuntimeHelpers.RunClassConstructor(typeof(global::FendaTor.MindPad.AppFactory.Unit).TypeHandle);
      var factory = global::FendaTor.MindPad.AppFactory.AppFactory.GetAppFactory();
      factory.Init(Path.GetDirectoryName(Application.ExecutablePath), "", -1);
      try
      {
        factory.RunApplication();
      }
      catch (ApplicationException e)
      {
        MessageBox.Show(e.Message);
      }
    }
  }
}
