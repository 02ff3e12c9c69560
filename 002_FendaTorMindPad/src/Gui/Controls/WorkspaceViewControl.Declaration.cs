namespace FendaTor.MindPad.Gui.Controls
{
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using Borland.Delphi;
	using Borland.Delphi.System;
	using Borland.Vcl;
	using FendaTor.MindPad.DataModel.Core;
	using FendaTor.MindPad.Gui.BaseViews;
	using FendaTor.MindPad.Gui.Commands;
	using FendaTor.MindPad.Gui.Globals;
	using FendaTor.MindPad.Gui.LineCapAdjustForm;
	using FendaTor.MindPad.Gui.PropertyGridForm;
	using FendaTor.MindPad.Utils.LineCapSettings;
	using FendaTor.MindPad.Gui.UndoMan;
	using FendaTor.MindPad.Gui.ViewBuilder;
	
	/// <summary>
	/// Represents a WorkspaceViewControl.
	/// </summary>
	public sealed partial class WorkspaceViewControl : UserControl, IProjectView
	{
	}

}
