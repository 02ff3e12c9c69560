using System;
using System.ComponentModel;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.ViewBuilder
{
  /// <summary>
  /// This attribute define corresponding view builder for every frame defined in
  /// model.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public partial class ViewBuilderAttribute : System.Attribute
  {
    private System.Type FBuilderType;

    /// <summary>
    /// The type is stored as given, without checks. Null is accepted and returned unchanged.
    /// </summary>
    public ViewBuilderAttribute(Type ABuilderType)
    {
      FBuilderType = ABuilderType;
    }

    /// <summary>
    /// System.Type of view builder implementation
    /// </summary>
    [Browsable(false)]
    public Type BuilderType
    {
      get { return FBuilderType; }
    }
  }
}
