namespace FendaTor.MindPad.Gui.BaseViews
{
    using System.Collections;
    using System.Drawing.Drawing2D;
    using Borland.Delphi;
    using Borland.Delphi.System;
    using Borland.Vcl;
    using Borland.Vcl.Classes;
    using Borland.Vcl.SysUtils;
    using Borland.Vcl.Windows;
    using FendaTor.MindPad.DataModel.Core;
    using FendaTor.MindPad.DataModel.Persistance;
    using FendaTor.MindPad.DataModel.Types;
    
    /// <summary>
    /// Represents a collection of FrameView objects...
    /// </summary>
    public partial class FrameViewCollection : CollectionBase
    {
    }

    /// <summary>
    /// Represents a collection of LinkView objects...
    /// </summary>
    public partial class LinkViewCollection : CollectionBase
    {
    }
}
