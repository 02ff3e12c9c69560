namespace FendaTor.MindPad.Gui.Controls
{
    using System;

    using Borland.Delphi;
    using Borland.Delphi.System;
    using Borland.Vcl;

    using FendaTor.MindPad.DataModel.Core;

    /// <summary>
    /// Represents event args for frame text editing events.
    /// </summary>
    public partial class FrameTextEditEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Represents args of FrameAddRequested event.
    /// </summary>
    public partial class FrameAddRequestedEventArgs : EventArgs
    {
    }

}
