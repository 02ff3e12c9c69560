namespace FendaTor.MindPad.Gui.BaseViews
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Delphi.System;
    using Borland.Vcl;
    using Borland.Vcl.Classes;
    using Borland.Vcl.SysUtils;
    using Borland.Vcl.Windows;
    using FendaTor.MindPad.DataModel.Core;
    using FendaTor.MindPad.DataModel.Persistance;
    using FendaTor.MindPad.DataModel.Types;
    using FendaTor.MindPad.Gui.TypeDescriptors;
    
    /// <summary>
    /// Represents graphical view of the DM Frame object.
    /// </summary>
    [GuidAttribute("C7A198B8-A257-4F19-A6BA-971BB7254397")]
    public interface IFrameView : IWorkspaceObjectView
    {
        /// <summary>
        /// Checks whether the given point pt is in this (IFrameView) view
        /// </summary>
        bool HitTest(Point pt);
        /// <summary>
        /// Sets the .DataObject property 
        /// </summary>
        
        void SetFrame([In] Frame f);

        Frame BaseFrame { get; }
        IProjectView Owner { get; set; }
        Rectangle ClientRectangle { get; }
        int Left { get; }
        int Top { get; }
        int Width { get; }
        int Height { get; }
        GraphicsPath OutlinePath { get; }
    }
}
