using System;
using System.Runtime.InteropServices;
using FendaTor.MindPad.DataModel;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Scripting
{
    /// <summary>
    /// MindPad object available to scripts.
    /// </summary>
    [ProgId("MindPad.Application"), Guid("DFE25240-2ADA-4698-9FBE-1E809C356685")]
    public sealed class MindPadApplication : IMindPadApplication
    {
    }
}
