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
    using FendaTor.MindPad.Gui.Controls;
    
    /// <summary>
    /// Represents graphical view of Link object.
    /// </summary>
    [GuidAttribute("83C80ADE-37B6-41F1-801A-DF345228CD5E")]
    public interface ILinkView : IWorkspaceObjectView
    {
        /// <summary>
        /// Checks whether the given point pt is in this (ILinkView) view
        /// </summary>
        bool HitTest(Point pt);
        /// <summary>
        /// Sets the .DataObject property 
        /// </summary>
        
        void SetLink(Link l);

        Link BaseLink { get; }
    }
}
