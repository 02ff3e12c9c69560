namespace FendaTor.MindPad.Gui.Controls
{
	using Borland.Delphi;
	using Borland.Delphi.System;
	using FendaTor.MindPad.DataModel.Core;
	using FendaTor.MindPad.Gui.TypeDescriptors;
	using FendaTor.MindPad.Gui.Commands;

	/// <summary>
	/// Occurs when user tries to edit the text within the frame
	/// </summary>
	public delegate void FrameTextEditedEventHandler(object s, FrameTextEditEventArgs e);

	/// <summary>
	/// Occurs when user requests adding a new frame...
	/// </summary>
	public delegate void FrameAddRequestedEventHandler(object s, FrameAddRequestedEventArgs e);

	/// <summary>
	/// Occurs when user requests deletion of an existing frame...
	/// </summary>
	public delegate void FrameDeleteRequestedEventHandler(object s, FrameDeleteRequestedEventArgs e);

	/// <summary>
	/// Occurs when user moves an existing frame...
	/// </summary>
	public delegate void FrameResizedEventHandler(object s, FrameResizedEventArgs e);

	/// <summary>
	/// Occurs when user tries to request a new link
	/// </summary>
	public delegate void LinkAddRequestedEventHandler(object s, LinkAddRequestedEventArgs e);

	/// <summary>
	/// Occurs when user requests deletion of a link
	/// </summary>
	public delegate void LinkDeleteRequestedEventHandler(object s, LinkDeleteRequestedEventArgs e);

}
