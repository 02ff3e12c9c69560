using System;
using System.Runtime.InteropServices;
using FendaTor.MindPad.DataModel;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Scripting
{
    /// <summary>
    /// MindPad object available to scripts.
    /// </summary>
    public sealed partial class MindPadApplication : IMindPadApplication
    {
    }
}
