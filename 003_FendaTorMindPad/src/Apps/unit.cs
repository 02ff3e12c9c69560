/*
 * Declares the resource identifier for the common registry key. The static constructor forces the
 * Delphi runtime, data model core, VCL registry and Windows units to initialize before calling the
 * empty Initialize.
 */
using Borland.Delphi.System;

namespace FendaTor.MindPad.Apps
{
  public class Unit
  {
    [TResourceKeyString]
    public const string sCommonRegKey = "FendaTor.MindPad.Apps:sCommonRegKey";

    static Unit()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DataModel.Core.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Registry.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
      Initialize();
    }
    public static void Initialize()
    {
    }
  }
}
