namespace FendaTor.MindPad.Gui.Controls
{
	/// <summary>
	/// Defines possible resizing directions of a Frame...
	/// </summary>
	public enum ResizeDir : byte
	{
		/// <summary>
		/// No resize...
		/// </summary>
		ResizeNone,
		/// <summary>
		/// User is resizing Frame from top (i.e., represents a point over upper border)...
		/// </summary>
		ResizeTop,
		/// <summary>
		/// Resizing from bottom...
		/// </summary>
		ResizeBottom,
		/// <summary>
		/// Resizing from left...
		/// </summary>
		ResizeLeft,
		/// <summary>
		/// Resizing from right...
		/// </summary>
		ResizeRight,
		/// <summary>
		/// RTL...
		/// </summary>
		ResizeTopLeft,
		/// <summary>
		/// RTR...
		/// </summary>
		ResizeTopRight,
		/// <summary>
		/// RBL...
		/// </summary>
		ResizeBottomLeft,
		/// <summary>
		/// RBR...
		/// </summary>
		ResizeBottomRight
	}

	/// <summary>
	/// Defines the possible mouse operations in the WorkspaceViewControl
	/// </summary>
	public enum MouseOperationType : byte
	{
		/// <summary>
		/// Not doing anything. FSO=nil.
		/// </summary>
		None,
		/// <summary>
		/// Byte-backed and numbered from zero in declaration order, so AddFrame is 1; inserting or
		/// reordering members renumbers the later ones.
		/// </summary>
		AddFrame,
		AddLink,
		TrackSelection,
		PredragSelection,
		DragSelection,
		PreResizeFrame,
		ResizeFrame
	}

	/// <summary>
	/// Handler signature for events carrying ShiftEventArgs, with the sender passed as s.
	/// </summary>
	public delegate void ShiftEventHandler(object s, ShiftEventArgs e);

}
