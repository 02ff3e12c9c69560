namespace FendaTor.MindPad.Gui.FrameClassTreeView
{
    using System.Windows.Forms;
    using Borland.Delphi;
    using Borland.Delphi.System;
    using Borland.Vcl;
    using Borland.Vcl.Classes;

    using FendaTor.MindPad.DataModel.Core;
    using FendaTor.MindPad.DataModel.Persistance;
    using FendaTor.MindPad.ExtMenus;
    using FendaTor.MindPad.Types;
    using FendaTor.MindPad.Gui.UndoMan;
    
    /// <summary>
    /// Represents the delegate to handle FrameClassTreeView events...
    /// </summary>
    public delegate void FrameClassTreeViewEventHandler(object Sender, FrameClassTreeViewEventArgs e);

}
