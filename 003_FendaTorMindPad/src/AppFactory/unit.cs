/*
 * The static constructor forces the Delphi runtime unit and then the Apps unit to initialize
 * before calling the empty Initialize.
 */
using Borland.Delphi.System;

namespace FendaTor.MindPad.AppFactory
{
  public class Unit
  {
    static Unit()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Apps.Unit).TypeHandle);
      Initialize();
    }
    public static void Initialize()
    {
    }
  }
}
