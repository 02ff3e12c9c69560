/*
 * Draws a project's frames and links on a scrollable, zoomable surface and turns mouse and
 * keyboard input into selection changes and into requests that other code carries out. Every frame
 * and link gets a view object, kept both in a list that sets paint and hit-test order and in a
 * hashtable keyed by the model object. The project's add and delete events keep the list and the
 * hashtable in step. Painting goes through an off-screen bitmap that is rebuilt only when marked
 * invalid, and OnPaint draws short-lived overlays on top of it. Mouse handling is a state machine
 * held in MouseOperation and driven by OnMouseDown, OnMouseMove and OnMouseUp; adding, deleting,
 * resizing, moving and retexting are raised as events for the host to apply, and one Matrix maps
 * logical workspace units to client pixels for painting, scrolling and zoom.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.Gui.BaseViews;
using FendaTor.MindPad.Gui.ViewBuilder;

namespace FendaTor.MindPad.Gui.Controls
{
	/// <summary>
	/// Summary description for WorkspaceViewControl.
	/// </summary>
	public sealed partial class WorkspaceViewControl : System.Windows.Forms.UserControl, IProjectView
	{
		private System.ComponentModel.Container components;

		/// <summary>
		/// Backing delegates for the custom events declared further down. Every raiser checks for
		/// null before invoking, so an event with no subscribers is skipped.
		/// </summary>
		private System.EventHandler afterFrameTextEdit; // AfterFrameTextEdit
		private ShiftEventHandler afterSelectionDrag; // AfterSelectionDrag
		private System.ComponentModel.CancelEventHandler beforeDelete; // BeforeDelete
		private System.EventHandler beforeFrameTextEdit; // BeforeFrameTextEdit
		private System.EventHandler beforeSelectionDrag; // BeforeSelectionDrag
		/// <summary>
		/// Off-screen image of the background, links, frames and in-buffer feedback. It is one
		/// pixel wider and taller than the control and is recreated by UpdateBackBuffer when the
		/// control size changes.
		/// </summary>
		private System.Drawing.Bitmap backBuffer;
		/// <summary>
		/// Set whenever the scene must be redrawn into backBuffer. It is cleared only after a full
		/// repaint in UpdateBackBuffer, so a change made without setting it shows only after some
		/// later invalidation.
		/// </summary>
		private bool backBufferInvalid;
		/// <summary>
		/// Pointer travel since the last mouse-down, in client pixels. logicalMouseOffset holds the
		/// same travel divided by the scale, and each drawing path uses the one that matches the
		/// coordinate space it draws in.
		/// </summary>
		private System.Drawing.Size mouseOffset;
		private System.Drawing.Size logicalMouseOffset;
		/// <summary>
		/// Client-pixel position of the last mouse-down. Move offsets are computed only while this
		/// is not (0,0).
		/// </summary>
		private System.Drawing.Point mouseDownPoint;
		private bool drawViewOrigin;
		/// <summary>
		/// Frame whose text is in editBox. It is non-null only while isEditing is true.
		/// </summary>
		private FendaTor.MindPad.DataModel.Core.Frame editedFrame;
		private bool isEditing;
		private System.Windows.Forms.KeyEventHandler hotKeyPressed; // HotKeyPressed
		private System.Windows.Forms.TextBox editBox;
		private FrameAddRequestedEventHandler frameAddRequested; // FrameAddRequested
		private FrameDeleteRequestedEventHandler frameDeleteRequested; // FrameDeleteRequested
		private System.EventHandler focusChanged; // FocusChanged
		/// <summary>
		/// Object outlined by the red focus rectangle. Clicks, right-clicks, band selection and
		/// AddFrame set it, and FocusedFrame reads it back as a frame view.
		/// </summary>
		private FendaTor.MindPad.Gui.BaseViews.IWorkspaceObjectView focusedObject;
		private FrameResizedEventHandler frameResize; // FrameResize
		/// <summary>
		/// Maps each model Frame to its IFrameView, so frames coming from the project or from
		/// callers turn into views in one lookup; frameViews holds the same views in order.
		/// </summary>
		private Hashtable frameViewTable;
		private FrameTextEditedEventHandler frameTextEdited; // FrameTextEdited
		/// <summary>
		/// Frame views in paint order. HitTestObject walks this list backwards so that the frame
		/// painted last is found first.
		/// </summary>
		private FendaTor.MindPad.Gui.BaseViews.FrameViewCollection frameViews;
		private bool backBufferEnabled;
		/// <summary>
		/// Records that the selection changed while selectionUpdateCount was above zero, so that
		/// EndSelectionUpdate can raise SelectionChanged once at the end.
		/// </summary>
		private bool selectionChangePending;
		/// <summary>
		/// Object under the pointer at the last mouse-down or right-button release, or null over
		/// empty space.
		/// </summary>
		private FendaTor.MindPad.Gui.BaseViews.IWorkspaceObjectView hitObject;
		/// <summary>
		/// Selection as it stood when the last band drag ended. Band selection with Ctrl or Shift
		/// combines the live rectangle with this snapshot.
		/// </summary>
		private FendaTor.MindPad.Gui.BaseViews.WorkspaceObjectCollection trackedSelection;
		private LinkAddRequestedEventHandler linkAddRequested; // LinkAddRequested
		/// <summary>
		/// Frame chosen as the start of a new link in AddLink mode. It is cleared when the link
		/// request is raised or when the mode changes.
		/// </summary>
		private FendaTor.MindPad.Gui.BaseViews.IFrameView linkSourceView;
		/// <summary>
		/// Maps each model Link to its ILinkView, in the same way frameViewTable does for frames.
		/// </summary>
		private System.Collections.Hashtable linkViewTable;
		private LinkDeleteRequestedEventHandler linkDeleteRequested; // LinkDeleteRequested
		private FendaTor.MindPad.Gui.BaseViews.LinkViewCollection linkViews;
		/// <summary>
		/// Current state of the mouse state machine. Change it through MouseOperation so that the
		/// cursor, the link source and MouseOperationChanged stay consistent.
		/// </summary>
		private MouseOperationType mouseOperation;
		private System.EventHandler mouseOperationChanged; // MouseOperationChanged
		/// <summary>
		/// Edge or corner being dragged during a resize. It is set together with resizedFrameView
		/// while the pointer hovers a handle, and reset once the resize is reported.
		/// </summary>
		private ResizeDir resizeDir;
		/// <summary>
		/// Line and page step sizes for both scroll bars. The page sizes are in logical units and
		/// also define ViewSize.
		/// </summary>
		private WorkspaceViewControl.WorkspaceScrollInfo scrollInfo;
		private System.EventHandler selectionChanged; // SelectionChanged
		/// <summary>
		/// Nesting depth of BeginSelectionUpdate calls. While it is above zero, SelectionChanged is
		/// deferred rather than raised.
		/// </summary>
		private int selectionUpdateCount;
		private System.Drawing.Color selectionRectangleColor;
		private System.Drawing.GraphicsUnit sizeUnit;
		private FendaTor.MindPad.DataModel.Core.Project project;
		private bool readOnly;
		private FendaTor.MindPad.Gui.BaseViews.IFrameView resizedFrameView;
		/// <summary>
		/// Logical-to-client mapping. The diagonal holds the scale and the offsets hold the
		/// negated, scaled view origin; size conversions read only the diagonal, so only scale and
		/// translation are supported.
		/// </summary>
		private System.Drawing.Drawing2D.Matrix transform;
		/// <summary>
		/// Nesting depth of BeginUpdate calls. While it is above zero, the back buffer is not
		/// rebuilt and no overlays are painted.
		/// </summary>
		private int updateCount;
		/// <summary>
		/// Scrollable logical area. The scroll bar ranges run from this origin across
		/// workspaceSize, which the constructor sets to 2000 by 2000.
		/// </summary>
		private System.Drawing.Point workspaceOrigin;
		private System.Drawing.Size workspaceSize;

		#region Initialization & Destruction

		/// <summary>
		/// Designer-style setup. The constructor later replaces the 240 by 248 size with 1 by 1 and
		/// docks the control to fill its parent.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.Color.Linen;
			// 
			// WorkspaceViewControl
			// 
			this.Name = "WorkspaceViewControl";
			this.Size = new System.Drawing.Size(240, 248);
		}

		/// <summary>
		/// Releases the designer component container when managed resources are disposed, then lets
		/// the base class tear down the window.
		/// </summary>
		protected override void Dispose(bool Disposing) 
		{
			if (Disposing && components != null)
				components.Dispose();
			
			base.Dispose(Disposing);
		}

		#endregion

		#region Protected method overrides

		/// <summary>
		/// Adds both window scroll bar styles so the window owns native scroll bars. AutoScroll is
		/// turned off in the constructor, and the bars are driven by SetScrollInfo and by the
		/// scroll messages handled in WndProc.
		/// </summary>
		protected sealed override System.Windows.Forms.CreateParams CreateParams 
		{
			get 
			{
				System.Windows.Forms.CreateParams v = base.CreateParams;
				v.Style = v.Style | 0x00100000 | 0x00200000; // WS_HSCROLL | WS_VSCROLL
				return v;
			}
		}

		/// <summary>
		/// Returning false for every key leaves arrows, Tab and similar keys to normal dialog-key
		/// processing instead of treating them as input for this control.
		/// </summary>
		protected sealed override bool IsInputKey(System.Windows.Forms.Keys keyData) 
		{
			return false;
		}

		/// <summary>
		/// Only forwards to the base class; a double click has no behavior of its own here.
		/// </summary>
		protected sealed override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
		}

		/// <summary>
		/// Repaints first because the caption drawn by DrawWorkspaceText uses ForeColor.
		/// </summary>
		protected override void OnForeColorChanged(EventArgs e)
		{
			Refresh();
			base.OnForeColorChanged(e);
		}

		/// <summary>
		/// Keys already handled by base KeyDown subscribers are ignored. Escape with no modifiers
		/// aborts the current mouse mode, and Return, Insert, Delete and F5 go to HotKeyPressed
		/// subscribers, which receive them only when the control is not read-only.
		/// </summary>
		protected sealed override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled)
			{
				return;
			}
			switch (e.KeyCode)
			{
				case Keys.Escape:
					if (e.Modifiers != Keys.None)
					{
						break;
					}
					else
					{
						// Going through the MouseOperation setter resets the cursor and the link
						// source, and Refresh removes any feedback already drawn.
						MouseOperation = MouseOperationType.None;
						Refresh();
						e.Handled = true;
					}
					break;
				case Keys.Return:
				case Keys.Insert:
				case Keys.Delete:
				case Keys.F5:
				{
					// The key is not marked handled here; a subscriber may set e.Handled itself.
					RaiseHotKeyPressed(e);
					break;
				}
			}
		}

		/// <summary>
		/// Every press takes focus and commits any open text edit, then records the press point and
		/// the hit object for all buttons, so right-clicks also update hitObject. Only the left
		/// button advances the mouse state machine.
		/// </summary>
		protected sealed override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			this.Focus();

			// The edit is committed before the hit test, so its text is reported and the box
			// removed before a new operation starts.
			EndEdit();
			mouseDownPoint		= new Point(e.X, e.Y);
			// Offsets restart at zero so that a click without movement reads as no drag.
			mouseOffset			= Size.Empty;
			logicalMouseOffset	= Size.Empty;
			Point point_logical	= ClientToLogical(mouseDownPoint);
			hitObject			= HitTestObject(point_logical);
			if (e.Button != MouseButtons.Left)
			{
				base.OnMouseDown(e);
				return;
			}
			switch (MouseOperation)
			{
				case MouseOperationType.AddFrame:
				{
					// No frame is created here; the host receives the logical click point and
					// decides what to do.
					RaiseFrameAddRequested(point_logical.X, point_logical.Y);
					break;
				}
				case MouseOperationType.None:
				{
					// A press on empty space starts a band selection. Without Shift the current
					// selection is cleared first; with Shift the band adds to it.
					if (hitObject == null)
					{
						if (ModifierKeys != Keys.Shift)
					    { 
					        DeselectAll();
						}
						MouseOperation = MouseOperationType.TrackSelection; // Track selection
					}
					else
					{
						// Nothing is selected yet. OnMouseMove turns this state into a drag after
						// 3 pixels of travel, and OnMouseUp turns it into a click.
						MouseOperation = MouseOperationType.PredragSelection; // Predrag selection
					}
					break;
				}
				case MouseOperationType.PredragSelection:
				{
					// A press on empty space while still in PredragSelection drops back to None.
					if (hitObject == null)
					{
						MouseOperation = MouseOperationType.None;
					}
					else
					{
						// This state is expected here and rightly handled in the MouseMove event.
					}
					break;
				}
				case MouseOperationType.PreResizeFrame:
				{
					if (e.Button == MouseButtons.Left)
					{
						// The handle found while hovering in OnMouseMove becomes an active resize.
						// resizedFrameView and resizeDir already hold the target.
						MouseOperation = MouseOperationType.ResizeFrame;
						Invalidate();
					}
					break;
				}
			}
			base.OnMouseDown(e);
		} 
		
		/// <summary>
		/// Returns the topmost view under a logical point, or null over empty space. Frames are
		/// scanned from last to first, matching DrawFrames' paint order, and frames win over links
		/// because links are painted underneath them.
		/// </summary>
		private BaseViews.IWorkspaceObjectView HitTestObject(Point static_pt)
		{
			int num;
			for (num = frameViews.Count - 1; num >= 0; num--)
			{
				if (frameViews[num].HitTest(static_pt))
				{
					return frameViews[num];
				}
			}
			for (num = linkViews.Count - 1; num >= 0; num--)
			{
				if (linkViews[num].HitTest(static_pt))
				{
					return linkViews[num];
				}
			}
			return null;
		} 
		
		/// <summary>
		/// Recomputes the drag offset on every move, then acts on the current mouse state. The
		/// hover branch at the end decides whether the pointer is over a resize handle of a
		/// selected frame.
		/// </summary>
		protected sealed override void OnMouseMove(System.Windows.Forms.MouseEventArgs e) 
		{
			if (!mouseDownPoint.IsEmpty)
			{
				mouseOffset = new Size(e.X - mouseDownPoint.X, e.Y - mouseDownPoint.Y);
				logicalMouseOffset = ClientToLogical(mouseOffset);
			}

			Point point	= ClientToLogical(new Point(e.X, e.Y));
			switch (MouseOperation)
			{
			    case MouseOperationType.TrackSelection:
			    {
			        // Skips the work while the logical offset from the press point is zero.
			        if (logicalMouseOffset != Size.Empty)
			        {
				        UpdateTrackSelection();
			        }
			        else
			        {
					    // Nothing changed, don't waste CPU time.
			        }
			        break;
			    }
			    case MouseOperationType.PredragSelection:
			    {
			        if (!readOnly)
			        {
				        // Example: a press at (100,100) followed by a move to (102,101) stays a
				        // click, while a move to (103,100) starts a drag. In read-only mode the
				        // state never leaves PredragSelection, so the release counts as a click.
				        if (Math.Abs(mouseOffset.Width) >= 3 || Math.Abs(mouseOffset.Height) >= 3)
				        { // Threshold to distinguish between a click and a drag
					        BeginSelectionUpdate();
					        // Dragging an unselected object selects it first, replacing the
					        // selection unless Shift is held. Dragging an object that is already
					        // selected moves the whole selection.
					        if (hitObject != null && !hitObject.IsSelected)
					        {
						        if (ModifierKeys != Keys.Shift)
						        {
										DeselectAll();
						        }
						        ToggleSelectionState (hitObject, true);
					        }
					        // The mode is set before Refresh so that UpdateBackBuffer draws the
					        // drag shadow on the first repaint.
					        MouseOperation = MouseOperationType.DragSelection;
					        FireBeforeSelectionDrag();
					        EndSelectionUpdate();
					        Refresh();
				        }
				        else
				        {
					        // We must ignore this event or we will generally get 
                            // more than 1 MouseMove event before the OnMouseUp method
                            // is called returning false dragging.
				        }
			        }
			        break;
			    }
			    case MouseOperationType.DragSelection:
			    {
			        // Refresh rebuilds the back buffer, where DrawDragSelection paints the shadow
			        // at the new logicalMouseOffset.
			        Refresh();
			        break;
			    }
			    case MouseOperationType.AddLink:
			    {
			        // The offset is taken here from the logical pointer position, so
			        // mouseDownPoint plus mouseOffset in UpdateBackBuffer equals the logical
			        // pointer position, which is used as the loose end of the link line.
			        mouseOffset = new Size (point.X - mouseDownPoint.X, point.Y - mouseDownPoint.Y);
			        Refresh();
			        break;
			    }
			    case MouseOperationType.ResizeFrame:
			    {
			        Invalidate();
			        break;
			    }
			    case MouseOperationType.None:
			    case MouseOperationType.PreResizeFrame:
			    {
			        // Runs only while no button is held and editing is allowed. The first selected
			        // frame whose handle band contains the point wins.
			        if (e.Button == MouseButtons.None && !readOnly)
			        {
				        bool resize_cursor_set = false;
				        foreach (IFrameView current_frame_view in frameViews.Selection())
				        {
					        ResizeDir possible_resize_dir = HitTestResizeHandles (current_frame_view, point);
					        if (possible_resize_dir != ResizeDir.ResizeNone)
					        {
						        resizedFrameView = current_frame_view;
						        resizeDir = possible_resize_dir;
						        MouseOperation = MouseOperationType.PreResizeFrame;
						        resize_cursor_set = true;
						        break;
					        }
				        }
				        
				        // Setting the default cursor 
				        if (!resize_cursor_set && MouseOperation != MouseOperationType.None)
				        {
					        MouseOperation = MouseOperationType.None;
					        resizeDir = ResizeDir.ResizeNone;
					        resizedFrameView = null;
				        }
			        }
			    
			        break;
			    }
			}
			base.OnMouseMove(e);
		} 

		/// <summary>
		/// Completes whatever the press and the moves started. Only left-button releases change
		/// state here; right-button releases are handled in WmRButtonUp through WndProc.
		/// </summary>
		protected sealed override void OnMouseUp(System.Windows.Forms.MouseEventArgs e) 
		{
			Point point	= ClientToLogical(new Point(e.X, e.Y));
			if (e.Button == MouseButtons.Left)
			{
				switch (MouseOperation)
				{
					case MouseOperationType.None:
					case MouseOperationType.AddFrame:
					{
						break;
					}
					case MouseOperationType.DragSelection:
					{
						// Frames are not moved here. AfterSelectionDrag subscribers receive the
						// logical offset and apply it.
						if (mouseOffset != Size.Empty)
						{
							MouseOperation = MouseOperationType.None;
							FireAfterSelectionDrag(logicalMouseOffset.Width, logicalMouseOffset.Height);
						}
						break;
					}
					case MouseOperationType.PredragSelection:
					{
						// A press and release that never crossed the drag threshold flips the hit
						// object's selected state. With Shift the click adds to or removes from
						// the existing selection instead of replacing it.
						BeginSelectionUpdate();
						if (ModifierKeys != Keys.Shift)
						{
							DeselectAll();
						}
						if (hitObject != null)
						{
							ToggleSelectionState(hitObject);
						}
						EndSelectionUpdate();
						// Only frames take focus; clicking a link leaves the focus rectangle where
						// it was.
						if (hitObject is IFrameView)
						{
							focusedObject = hitObject;
						}
						MouseOperation = MouseOperationType.None;
						Refresh();
						break;
					}
					case MouseOperationType.TrackSelection:
					{
						mouseOffset = Size.Empty;
						MouseOperation = MouseOperationType.None;
						// Snapshots the result so that the next band drag with Ctrl or Shift
						// combines with it.
						SaveTrackedSelection();
						Refresh();
						break;
					}
					case MouseOperationType.AddLink:
					{
						// BeginUpdate holds back repaints while the link source and the selection
						// change, and EndUpdate repaints once.
						BeginUpdate();

						BaseViews.IWorkspaceObjectView hit_object = HitTestObject(point);
						// The press and the release must land on the same frame. A release over
						// another object or over empty space does nothing.
						if (hit_object != null && hit_object is IFrameView && hitObject == hit_object) // если мы нашли, и таковая вообще была
						{
							// The first frame clicked becomes the link source, and the focus
							// rectangle is cleared.
							if (linkSourceView == null)
							{
								if (hit_object == hitObject)
								    linkSourceView = hit_object as BaseViews.IFrameView;
								focusedObject = null;	
							}
							else
							{
								// A second, different frame produces a LinkAddRequested event. The
								// source then resets so the next click starts a new link, and the
								// target becomes the only selected and focused object; the mode
								// stays AddLink. Clicking the source frame again keeps it as the
								// source.
								if (linkSourceView != (hit_object as BaseViews.IFrameView))
								{
									RaiseLinkAddRequested(linkSourceView.BaseFrame, (hitObject as BaseViews.IFrameView).BaseFrame);
									linkSourceView = null;
									BeginSelectionUpdate();
									DeselectAll();
									ToggleSelectionState(hit_object, true);
									EndSelectionUpdate();
									focusedObject = hitObject;
								}
							}
						}
						EndUpdate();
						
						break;
					}
					case MouseOperationType.ResizeFrame:
					{
						MouseOperation = MouseOperationType.None;
						// The mode is cleared first so the resize overlay is not drawn on the
						// following repaint. ResizeFrame then reports the new bounds.
						ResizeFrame();
						Refresh();
						break;
					}
				}
			}
			base.OnMouseUp(e);
		} 
		
	    /// <summary>
	    /// Brings the buffer up to date and copies only the invalidated region to the screen. It
	    /// then draws overlays in client pixels on the screen graphics, so they never enter the
	    /// buffer; overlays are skipped while BeginUpdate is active.
	    /// </summary>
	    protected sealed override void OnPaint(System.Windows.Forms.PaintEventArgs e) 
		{
			// Verify that the back buffer is valid
			UpdateBackBuffer();
			// Blit content of the back buffer to the screen
			e.Graphics.DrawImage (backBuffer, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel); 
			// Draw the temporary selection rectangle
			if (updateCount == 0)
			{
				switch (MouseOperation)
				{
					case MouseOperationType.TrackSelection:
					{
						DrawTrackSelection(e.Graphics);
						break;
					}
					case MouseOperationType.ResizeFrame:
					{
						DrawResizeFeedback(e.Graphics);
						break;
					}
				}

				DrawFocusRect(e.Graphics);
				DrawWorkspaceText(e.Graphics);
			}
			base.OnPaint(e); 
		} 
		
		/// <summary>
		/// Left empty because the Opaque style and the full blit from backBuffer cover the whole
		/// client area, so erasing first would only paint under the blit.
		/// </summary>
		protected sealed override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
		{
			// Nothing needed here. The control's blit process in this 
			// class happens deep inside OnPaint.
		} 
		
		/// <summary>
		/// The scroll bars are updated before the buffer because the page size they compute defines
		/// ViewRectangle, which UpdateBackBuffer paints.
		/// </summary>
		protected sealed override void OnResize(EventArgs e) 
		{
			base.OnResize(e);
			UpdateScrollBars();
			UpdateBackBuffer();
		} 
		
		/// <summary>
		/// Raises SelectionChanged at once, or marks it pending while a selection update is open.
		/// With no subscriber nothing is recorded, so a handler attached during an open update does
		/// not see earlier changes.
		/// </summary>
		protected void OnSelectionChanged(EventArgs e) 
		{
			if (selectionChanged != null)
			{
				if (selectionUpdateCount > 0)
				{
					selectionChangePending = true;
				}
				else
				{
					selectionChanged (this, e);
				}
			}
		}		

		/// <summary>
		/// The Text is drawn as an overlay caption, so a change needs only a screen repaint and not
		/// a rebuild of the back buffer.
		/// </summary>
		protected sealed override void OnTextChanged(EventArgs e) 
		{
			base.OnTextChanged(e);
			base.Invalidate();
		} 

		/// <summary>
		/// Runs the base processing but always reports the key as unhandled.
		/// </summary>
		protected sealed override bool ProcessDialogKey(System.Windows.Forms.Keys keyData) 
		{
			base.ProcessDialogKey(keyData);
			return false;
		}
		
		/// <summary>
		/// Scroll messages and right-button releases are handled here in addition to the default
		/// processing, because base.WndProc runs for every message.
		/// </summary>
		protected sealed override void WndProc(ref System.Windows.Forms.Message m) 
		{
			switch (m.Msg)
			{
				case 276: // WM_HSCROLL
				{
					WmHscroll (ref m);
					break;
				}
				case 277: // WM_VSCROLL
				{
					WmVscroll (ref m);
					break;
				}
				case 517: // WM_RBUTTONUP
				{
					WmRButtonUp (ref m);
					break;
				}
			}
			base.WndProc(ref m);
		}

		#endregion

		#region Private method implementations

		/// <summary>
		/// Gets a view from the view builder for the frame's class and registers it in both the
		/// hashtable and the ordered list. A class with no builder yields null, and that frame
		/// stays without a view. Each added view also becomes the focused object.
		/// </summary>
		private IFrameView AddFrame(Frame frame)
		{
			IFrameView frameView		= ViewBuilderManager.GetFrameView(frame.FrameClass);
			if (frameView != null)
			{
				frameView.SetFrame(frame);
				frameView			.Owner = this;
				frameViewTable[frame]	= frameView;
				frameViews.Add(frameView);
				focusedObject		= frameView;
			}
			return frameView;
		}

		private void BeginEdit(BaseViews.IFrameView frame_view) 
		{
			BeginEdit(frame_view, "");
		} 
		
		/// <summary>
		/// Opens a borderless multiline text box over the frame, at least as wide as twelve 'M'
		/// characters and three lines tall in client pixels. Before placing the box it scrolls the
		/// view so the box fits, and it raises BeforeFrameTextEdit last.
		/// </summary>
		private void BeginEdit(BaseViews.IFrameView frame_view, [In] string startText) 
		{
			// Any open edit is dropped without reporting its text.
			CancelEdit();
			Frame		frm			= frame_view.BaseFrame;
			editedFrame				= frm;
			ObjectStyle os			= Project.ObjectStyles[frm["Style"].ToString()];
			Point		pt			= (System.Drawing.Point)frm["Location"];
			Size		sz			= (System.Drawing.Size)frm["Size"];
			Size		szClient	= LogicalToClient(sz);
			Size		szMax		= CalculateMaxFontSize(os.Font);
			// Example: a frame 40 client pixels wide, whose font needs 110 pixels for twelve M
			// characters, gets a box 110 pixels wide.
			if (szClient.Width  < szMax.Width ) szClient.Width  = szMax.Width ;
			if (szClient.Height < szMax.Height) szClient.Height = szMax.Height;

			// Rectangle in logical units, used only to scroll the view so that the whole box is
			// visible.
			Rectangle edit_rect = new Rectangle(pt, ClientToLogical(szClient));
			AdjustViewOriginForRect(edit_rect);
			
			editBox						= new TextBox();
			
			// The location is computed after the scroll, so it uses the new view origin.
			editBox.Location			= LogicalToClient(pt);
			editBox.Size				= szClient;
			if (os.BackColor == Color.Transparent)
				editBox.BackColor = Color.White; // This makes mmore sense than just transparent
			else
				editBox.BackColor = os.BackColor;
			editBox.BorderStyle			= BorderStyle.None;
			editBox.Font				= os.Font;
			if (os.ForeColor == Color.Transparent)
				editBox.ForeColor = System.Drawing.Color.Black; // This makes mmore sense than just transparent
			else
				editBox.ForeColor = os.ForeColor;
			editBox.Multiline			= true;
			editBox.WordWrap			= true;
			// A start text replaces the frame text and places the caret after it; otherwise the
			// box starts with the frame's current text.
			if (!string.IsNullOrEmpty(startText))
			{
				editBox.Text			= startText;
				editBox.SelectionStart	= startText.Length;
			}
			else
			{
				editBox.Text			= frm["Text"] as string;
			}
			// Leaving the box commits the edit. Tab commits and Escape cancels through
			// editBox_KeyUp.
			editBox.Leave				+= editBox_Leave;
			editBox.KeyUp				+= editBox_KeyUp;
			Controls.Add				(editBox);
			editBox.Focus				();
			isEditing					= true;
			FireBeforeFrameTextEdit		();
		} 

		/// <summary>
		/// Rebuilds the off-screen image only when the buffer is enabled, no BeginUpdate is open,
		/// and the buffer is invalid or the control was resized. The repaint applies the view
		/// transform and paints background, links and frames for ViewRectangle. It then adds the
		/// drag shadow or the link line that belong in the buffer, plus the origin cross and the
		/// workspace border when DrawViewOrigin is on.
		/// </summary>
		private void UpdateBackBuffer()
		{
			if (backBufferEnabled && updateCount <= 0)
			{
				if (backBuffer == null || this.Width + 1 != backBuffer.Width || this.Height + 1 != backBuffer.Height)
				{
					Graphics graphics = this.CreateGraphics();
					try
					{
						if (backBuffer != null)
						{
							backBuffer.Dispose();
							backBuffer = null;
						}
						// One extra pixel each way. The size check compares against Width + 1 and
						// Height + 1, so the bitmap is not recreated on every call.
						backBuffer = new Bitmap(this.Width + 1, this.Height + 1, graphics);
						backBufferInvalid = true;
					}
					finally
					{
						graphics.Dispose();
					}
				}
				if (backBufferInvalid)
				{
					Graphics graphics = Graphics.FromImage(backBuffer);
					try
					{
						graphics.PageUnit = GraphicsUnit.Pixel;
						// With the transform set, everything drawn below uses logical units.
						graphics.Transform = transform;
						
						SetUpGraphicsObject (ref graphics);

						PaintTo					(graphics, ViewRectangle, true, true);

						// The link line is drawn only in AddLink mode once a source frame is
						// chosen, and the drag shadow only during DragSelection.
						MouseOperationType operation = MouseOperation;
						if (operation != MouseOperationType.AddLink)
						{
							if (operation == MouseOperationType.DragSelection)
							{
								DrawDragSelection (graphics);
							}
						}
						else
						{
							if (linkSourceView != null)
							{
								DrawLinkFeedback(graphics, linkSourceView, mouseDownPoint + mouseOffset);
							}
						}

						if (DrawViewOrigin)
						{
							graphics.DrawLine(Pens.DarkGray, -10, 0, 10, 0);
							graphics.DrawLine(Pens.DarkGray, 0, -10, 0, 10);
							graphics.DrawRectangle(Pens.DarkGray, WorkspaceRectangle);
						}

						backBufferInvalid = false;
					}
					finally
					{
						graphics.Dispose();
					}
				}
			}
		} 
		
		/// <summary>
		/// Takes the width of twelve 'M' characters in the font plus 2 pixels, and a height of
		/// three font lines. Example: a font 15 pixels high gives a height of 45. Measurement uses
		/// a Graphics made from backBuffer, so the buffer must already exist.
		/// </summary>
		private Size CalculateMaxFontSize([In] Font font) 
		{
			Graphics graphics = Graphics.FromImage (backBuffer);
			int height	= font.Height * 3;
			int width;
			StringFormat format	= new StringFormat();
			format.SetMeasurableCharacterRanges (new CharacterRange []{ new CharacterRange (0, 12) });
			Region[] regions = graphics.MeasureCharacterRanges (new String ('M', 12), font, new RectangleF(0, 0, float.MaxValue, float.MaxValue), format);
			RectangleF bounds = regions[0].GetBounds(graphics);
			width = (int)Math.Round(bounds.Width) + 2;
			Size size = new Size (width, height);
			format.Dispose();
			graphics.Dispose();
			return size;
		}

		/// <summary>
		/// Closes the edit box without raising FrameTextEdited, but still raises AfterFrameTextEdit
		/// so listeners see the edit end.
		/// </summary>
		private void CancelEdit()
		{
			if (isEditing)
			{
				editedFrame				= null;
				DisposeTextBox			();
				isEditing				= false;
				FireAfterFrameTextEdit	();
			}
		}

		/// <summary>
		/// Finds which edge or corner of a frame a point grabs, using a band 3 units wide on both
		/// sides of the border, with the point in the same units as the frame rectangle. Example:
		/// frame (10,10,100,50) and point (108,12) lie inside the inflated rectangle but outside
		/// the deflated one, and within 3 of both the top and the right edge, so the result is
		/// ResizeTopRight. Any point in the band is within 3 of at least one edge, so the last
		/// branch means the right edge.
		/// </summary>
		private ResizeDir HitTestResizeHandles(IFrameView view, Point ptTest)
		{
			bool bLeft, bRight, bTop, bBottom;
			Rectangle rClientInner = view.ClientRectangle;
			Rectangle rClientOuter = rClientInner;
			Rectangle rClientDeflated = rClientInner;
			rClientOuter.Inflate (3, 3);
			rClientDeflated.Inflate(-3, -3);
			if (rClientOuter.Contains(ptTest) && !rClientDeflated.Contains(ptTest))
			{
				bTop	= Math.Abs(rClientInner.Top	 - ptTest.Y) <= 3;
				bBottom	= Math.Abs(rClientInner.Bottom- ptTest.Y) <= 3;
				bLeft	= Math.Abs(rClientInner.Left - ptTest.X) <= 3;
				bRight	= Math.Abs(rClientInner.Right- ptTest.X) <= 3;
				if (bTop )
				    if (bLeft)
				        return ResizeDir.ResizeTopLeft;
					else if (bRight)
						return ResizeDir.ResizeTopRight;
				    else
                        return ResizeDir.ResizeTop;
				else if (bBottom)
					if (bLeft)
						return ResizeDir.ResizeBottomLeft;
					else if (bRight)
						return ResizeDir.ResizeBottomRight;
					else
				        return ResizeDir.ResizeBottom;
				else if (bLeft)
					return ResizeDir.ResizeLeft;
				else
				    return ResizeDir.ResizeRight;
			}
			else
			{
				return ResizeDir.ResizeNone;
			}
		}

		/// <summary>
		/// Copies the background color, background image and selection color from the project
		/// metadata onto the control and repaints. Does nothing without a project.
		/// </summary>
		private void ApplyMetaData()
		{
			if (Project != null)
			{
				BackColor					= Project.MetaData.BackColor;
				BackgroundImage				= Project.MetaData.BackgroundImage;
				SelectionRectangleColor		= Project.MetaData.SelectionColor;
				this.Refresh				();
			}
		}

		/// <summary>
		/// Clears the selected flag on every selected frame and link inside one selection update,
		/// so SelectionChanged fires at most once. The selection arrays are taken before any flag
		/// changes, so toggling does not disturb the loops, and empty arrays run zero iterations.
		/// </summary>
		private void DeselectAll()
		{
			BeginSelectionUpdate();
			IFrameView[] frames				= frameViews.Selection();
			int num;
			int count						= frames.GetUpperBound(0);
			num								= frames.GetLowerBound(0);
			if (count >= num)
			{
				count						= count + 1;
				do
				{
					ToggleSelectionState	(frames[num], false);
					num						= num + 1;
				} while (num != count);
			}

			ILinkView[] links				= linkViews.Selection();
			int count2						= links.GetUpperBound(0);
			num								= links.GetLowerBound(0);
			if (count2 >= num)
			{
				count2						= count2 + 1;
				do
				{
					ToggleSelectionState	(links[num], false);
					num						= num + 1;
				} while (num != count2);
			}
			backBufferInvalid				= true;
			EndSelectionUpdate				();
		} 
		
		/// <summary>
		/// Asks the host to delete links first, then frames, inside one BeginUpdate so the view
		/// repaints once at the end. Each item must have a view in its table, because the lookup
		/// result is used without a check. Two empty collections return at once.
		/// </summary>
		private void DeleteFrameAndLinks(ICoreCollection coll_frames, ICoreCollection coll_links) 
		{
			if (coll_frames.Count + coll_links.Count <= 0)
			{
				return;
			} 
			
			BeginUpdate();
			
			int num;
			int count;
			count							= coll_links.Count - 1;
			num							= 0;
			if (count >= num)
			{
				count						= count + 1;
				do
				{
					ILinkView linkView		= linkViewTable[coll_links[num]] as BaseViews.ILinkView;
					// Delete requests are dropped in read-only mode or when there is no
					// subscriber.
					RaiseLinkDeleteRequested (linkView.BaseLink);
					num					= num + 1;
				} while (num != count);
			}
			
			count							= coll_frames.Count - 1;
			num							= 0;
			if (count >= num)
			{
				count						= count + 1;
				do
				{
					IFrameView frameView	= frameViewTable[coll_frames[num]] as BaseViews.IFrameView;
					RaiseFrameDeleteRequested(frameView.BaseFrame);
					num					= num + 1;
				} while (num != count);
			}

			EndUpdate				();
			OnSelectionChanged		(EventArgs.Empty);
		} 
		
		/// <summary>
		/// Updates one object's selection while the band is dragged. With Ctrl the result is the
		/// saved state XOR being inside the band, so an object that was selected and lies inside
		/// becomes deselected; with Shift it is the saved state OR being inside; with no modifier
		/// the selection equals being inside. ModifierKeys is compared for equality, so Ctrl and
		/// Shift held together use the plain rule, and frames that change under a modifier or
		/// become selected take the focus.
		/// </summary>
		private void BringObjectInSelectionRect(BaseViews.IWorkspaceObjectView ws_obj, Rectangle r)
		{
			bool is_frame = ws_obj is IFrameView;
			bool changed;
			if (ModifierKeys == Keys.Control)
			{
				changed = ToggleSelectionState(ws_obj, trackedSelection.Contains(ws_obj) ^ ws_obj.IntersectsWith(r));
				if (changed && is_frame)
				{
					focusedObject = ws_obj;
				}
			}
			else if (ModifierKeys == Keys.Shift)
			{
				changed = ToggleSelectionState(ws_obj, trackedSelection.Contains(ws_obj) || ws_obj.IntersectsWith(r));
				if (changed && is_frame)
				{
					focusedObject = ws_obj;
				}
			}
			else if (!ws_obj.IsSelected && ws_obj.IntersectsWith(r))
			{
				ToggleSelectionState(ws_obj, true);
				if (is_frame)
				{
					focusedObject = ws_obj;
				}
			}
			else if (ws_obj.IsSelected && !ws_obj.IntersectsWith(r))
			{
				ToggleSelectionState(ws_obj, false);
			}
		}
		
		/// <summary>
		/// Clears to BackColor, then tiles BackgroundImage over r when one is set. r is in the
		/// units of the graphics transform.
		/// </summary>
		private void DrawBackground(Graphics graphics, Rectangle r)
		{
			graphics.Clear(this.BackColor);
			if (this.BackgroundImage != null)
			{
				TextureBrush brush = new TextureBrush(this.BackgroundImage, WrapMode.Tile);
				try
				{
					graphics.FillRectangle(brush, r);
				}
				finally
				{
					brush.Dispose();
				}
			}
		}
		
		/// <summary>
		/// Draws a rounded rectangle with corner radius 4: a fairly opaque outline and a faint fill
		/// of the same color. It serves both the band and the caption box.
		/// </summary>
		private void DrawFeedback(Graphics graphics, Color color, Point location, Size size)
		{
			GraphicsPath path	= Globals.Unit.CreateRoundedRectPath(location, size, 4);
			Pen pen				= new Pen(Color.FromArgb(150, color));
			Brush brush			= new SolidBrush(Color.FromArgb(25, color));
			graphics.FillPath	(brush, path);
			graphics.DrawPath	(pen, path);
			pen.Dispose();
			brush.Dispose();
			path.Dispose();
		}
		
		/// <summary>
		/// Draws on the screen graphics, which has no transform, so the focused frame's bounds are
		/// converted to client pixels. They are then grown by 2 and shrunk by 1 so the thick
		/// outline sits just outside the frame.
		/// </summary>
		private void DrawFocusRect(Graphics graphics) 
		{
			if (focusedObject != null && focusedObject is IFrameView)
			{
				Rectangle r		= (focusedObject as BaseViews.IFrameView).ClientRectangle;
				r				= LogicalToClient(r);
				r.Inflate		(2, 2);
				r.Width			= r.Width  - 1;
				r.Height		= r.Height - 1;
				Pen p	= new Pen(Color.FromArgb(128, Color.Red), 3);
				graphics.DrawRectangle(p, r);
				p.Dispose();
			}
		} 
		
		/// <summary>
		/// Paints frames in list order, so later frames cover earlier ones, which matches
		/// HitTestObject's search from last to first.
		/// </summary>
		private void DrawFrames(Graphics graphics, bool paintSelHandles) 
		{
			if (frameViews != null)
			{
				int count	= frameViews.Count - 1;
				int i		= 0;
				if (count >= i)
				{
					count	= count + 1;
					do
					{
						IFrameView frameView			= frameViews[i];
						frameView.Paint					(graphics);
						if (frameView.IsSelected && paintSelHandles)
						{
							frameView.PaintSelection	(graphics);
						}
						i = i + 1;
					} while (i != count);
				}
			}
		} 
		
		/// <summary>
		/// PaintTo calls this before DrawFrames, so frames cover the link ends.
		/// </summary>
		private void DrawLinks(Graphics graphics, bool paintSelHandles)
		{
			if (linkViews != null)
			{
				int count	= linkViews.Count - 1;
				int i		= 0;
				if (count >= i)
				{
					count	= count + 1;
					do
					{
						ILinkView linkView			= linkViews[i];
						linkView.Paint				(graphics);
						if (linkView.IsSelected && paintSelHandles)
						{
							linkView.PaintSelection	(graphics);
						}
						i = i + 1;
					} while (i != count);
				}
			}
		} 
		
		/// <summary>
		/// Draws the new bounds in client pixels with the client-pixel mouseOffset, as an overlay
		/// on the screen. ResizeFrame applies the same rule in logical units.
		/// </summary>
		private void DrawResizeFeedback(Graphics graphics)
		{
			Rectangle rect	= LogicalToClient(resizedFrameView.ClientRectangle);
			rect			= CalculateNewBounds (rect, mouseOffset, resizeDir);
			Pen p			= new Pen(Color.FromArgb(128, 128, 128, 128), 5);
			graphics.DrawRectangle(p, rect);
			p.Dispose();
		} 
		
		/// <summary>
		/// Draws a line from the source frame's center to pt, and skips it when pt, mapped to
		/// client pixels, falls outside the displayed area.
		/// </summary>
		private void DrawLinkFeedback(Graphics graphics, IFrameView frame, Point pt)
		{
			Point framePt	= LogicalToClient(pt);
			if (DisplayRectangle.Contains(framePt))
			{
				Point p		= new Point(frame.Left + frame.Width / 2, frame.Top + frame.Height / 2);
				graphics.DrawLine (Pens.Green, p, pt);
			}
		} 
		
		/// <summary>
		/// Builds one region from the outlines of all selected frames, shifted by the logical drag
		/// offset, and fills it with translucent black. Overlapping frames therefore cast a single
		/// shadow.
		/// </summary>
		private void DrawDragSelection(Graphics graphics) 
		{
			IFrameView[] frames	= frameViews.Selection();
			Brush brush			= new SolidBrush(Color.FromArgb(32, Color.Black));
			Region region		= new Region();
			region.MakeEmpty	();
			Matrix offset		= new Matrix();
			offset.Translate	((float) logicalMouseOffset.Width, (float) logicalMouseOffset.Height);
			for (int i = 0; i < frames.Length; i++)
			{
				// A frame whose style was never resolved has no outline and casts no shadow.
				if (frames[i].OutlinePath == null)
					continue;
				GraphicsPath path	= frames[i].OutlinePath.Clone() as GraphicsPath;
				path.Transform		(offset);
				region.Union		(path);
				path.Dispose		();
			}
			graphics.FillRegion	(brush, region);
			region.Dispose();
			brush.Dispose();
		} 
		
		/// <summary>
		/// The band corners are the client press point and the client offset, because this draws on
		/// the untransformed screen graphics.
		/// </summary>
		private void DrawTrackSelection(Graphics graphics) 
		{
			if (mouseOffset != Size.Empty)
			{
				DrawFeedback(graphics, selectionRectangleColor, mouseDownPoint, mouseOffset);
			}
		} 
		
		/// <summary>
		/// Shows the control's Text as a caption in the top-left corner: a feedback box at (5,5)
		/// padded by 10 pixels around the measured text, with the text itself at (10,10). Nothing
		/// is drawn for empty text.
		/// </summary>
		private void DrawWorkspaceText(Graphics graphics) 
		{
			if (!(this.Text == string.Empty))
			{
				SizeF size	= graphics.MeasureString(this.Text, this.Font);
				size.Width	= (float) (size.Width + 10);
				size.Height	= (float) (size.Height + 10);
				Point location	= new Point(5, 5);
				DrawFeedback(graphics, selectionRectangleColor, location, size.ToSize());
				location		= new Point(10, 10);
				SolidBrush brush	= new SolidBrush(this.ForeColor);
				graphics.DrawString(this.Text, this.Font, brush, location);
				brush.Dispose();
			}
		} 
		
		/// <summary>
		/// Computes the new bounds in logical units from the logical drag offset, clamps width and
		/// height to at least 2, and passes them to FrameResize subscribers; the frame itself is
		/// not changed here. Example: bounds (10,10,100,50) with the left edge dragged by +120 give
		/// X 130 and width -20, which becomes 2.
		/// </summary>
		private void ResizeFrame()
		{
			Rectangle rect	= CalculateNewBounds (resizedFrameView.ClientRectangle, logicalMouseOffset, resizeDir);
			if (rect.Width < 2)
			{
				rect.Width = 2;
			}
			if (rect.Height < 2)
			{
				rect.Height = 2;
			}
			RaiseFrameResize
                (
				    new FrameResizedEventArgs (resizedFrameView.BaseFrame, rect.Location, rect.Size)
			    );
			resizeDir			= ResizeDir.ResizeNone;
			resizedFrameView	= null;
		} 
		
		/// <summary>
		/// Returns the other frame view whose center is nearest to the given view's center, by
		/// rounded Euclidean distance. Ties keep the earlier view in the list, and the result is
		/// null when no other frame exists. A null view throws.
		/// </summary>
		private IFrameView FindClosestFrame(IFrameView frame_view) 
		{
			int i;
			int count;
			int distance;
			int minDistance;
			IFrameView frame = null;

			if (frame_view == null)
			    throw new System.ApplicationException("Inner exception: invalid Frame View");            
			
			// For the current frame view, take its center
			Point pt = Globals.Unit.GetRectangleCenter(frame_view.ClientRectangle);
			minDistance		= int.MaxValue;
			// Find the frame view whose center is the nearest one to the current frame view
			count		= frameViews.Count - 1;
			i		= 0;
			if (count >= i)
			{
				count	= count + 1;
				do
				{
					IFrameView loop_frame		= frameViews[i];
					if (loop_frame != frame_view)
					{
						Point pt2					= Globals.Unit.GetRectangleCenter(loop_frame.ClientRectangle);
						int dx				= pt.X - pt2.X; 
						dx					= dx * dx;
						int dy					= pt.Y - pt2.Y;
						distance							= (int) Math.Round(System.Math.Sqrt((double) (dx + dy * dy)));
						if (distance < minDistance)
						{
							frame					= loop_frame;
							minDistance						= distance;
						}
					}
					i			= i + 1;
				} while (i != count);
			}
			return frame;
		}
		
		private void FireAfterFrameTextEdit() 
		{
			if (afterFrameTextEdit != null)
			{
				afterFrameTextEdit(this, EventArgs.Empty);
			}
		} 
		
		private void FireAfterSelectionDrag(int x, int y) 
		{
			if (afterSelectionDrag != null)
			{
				afterSelectionDrag(this, new ShiftEventArgs(x, y));
			}
		} 
		
		private void FireBeforeFrameTextEdit() 
		{
			if (beforeFrameTextEdit != null)
			{
				beforeFrameTextEdit(this, EventArgs.Empty);
			}
		} 
		
		private void FireBeforeSelectionDrag() 
		{
			if (beforeSelectionDrag != null)
			{
				beforeSelectionDrag(this, EventArgs.Empty);
			}
		} 
		
		/// <summary>
		/// Returns true when any subscriber set Cancel. With no subscribers the deletion goes
		/// ahead.
		/// </summary>
		private bool RaiseBeforeDelete()
		{
			if (beforeDelete != null)
			{
				System.ComponentModel.CancelEventArgs args = new System.ComponentModel.CancelEventArgs(false);
				beforeDelete(this, args);
				return args.Cancel;
			}
			else
			{
				return false;
			}
		} 
		
		private void RaiseFocusChanged() 
		{
			if (focusChanged != null)
			{
				focusChanged(this, EventArgs.Empty);
			}
		} 
		
		/// <summary>
		/// Requests that change the model are raised only when the control is not read-only. Text
		/// edits, focus changes and mode changes are raised regardless.
		/// </summary>
		private void RaiseFrameAddRequested(int X, int Y) 
		{
			if (frameAddRequested != null)
			{
				if (!readOnly)
				{
					frameAddRequested(this, new FrameAddRequestedEventArgs(X, Y));
				}
			}
		}
		
		private void RaiseFrameDeleteRequested(Frame f) 
		{
			if (frameDeleteRequested != null)
			{
				if (!readOnly)
				{
					frameDeleteRequested(this, new FrameDeleteRequestedEventArgs(f));
				}
			}
		} 
		
		private void RaiseFrameResize(FrameResizedEventArgs e) 
		{
			if (frameResize != null)
			{
				if (!readOnly)
				{
					frameResize(this, e);
				}
			}
		} 
		
		private void RaiseFrameTextEdit(FrameTextEditEventArgs e) 
		{
			if (frameTextEdited != null)
			{
				frameTextEdited(this, e);
			}
		} 
		
		private void RaiseHotKeyPressed(KeyEventArgs e) 
		{
			if (hotKeyPressed != null)
			{
				if (!readOnly)
				{
					hotKeyPressed(this, e);
				}
			}
		} 
		
		private void RaiseLinkAddRequested(Frame source, Frame target) 
		{
			if (linkAddRequested != null)
			{
				if (!readOnly)
				{
					linkAddRequested(this, new LinkAddRequestedEventArgs(source, target));
				}
			}
		} 
		
		private void RaiseLinkDeleteRequested(Link l) 
		{
			if (linkDeleteRequested != null)
			{
				if (!readOnly)
				{
					linkDeleteRequested(this, new LinkDeleteRequestedEventArgs(l));
				}
			}
		} 
		
		private void RaiseMouseOperationTypeChanged() 
		{
			if (mouseOperationChanged != null)
			{
				mouseOperationChanged(this, EventArgs.Empty);
			}
		} 
		
		/// <summary>
		/// Focus moving anywhere else commits the edit.
		/// </summary>
		private void editBox_Leave(object sender, EventArgs e)
		{
			EndEdit();
		}
		
		/// <summary>
		/// Handled on KeyUp: Tab commits the edit and Escape discards it.
		/// </summary>
		private void editBox_KeyUp(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Tab:
				{
					EndEdit();
					break;
				}
				case Keys.Escape:
				{
					CancelEdit();
					break;
				}
			}
		}
		
		/// <summary>
		/// Copies the project's frames into a new array, which is empty without a project.
		/// </summary>
		private Frame[] GetFrames()
		{
			if (project == null)
			{
				return new Frame[0];
			}
			Frame[] frames = new Frame[project.Frames.Count];
			project.Frames.CopyTo(frames, 0);
			return frames;
		} 
		
		/// <summary>
		/// Frames first, then links, in one array, which is empty without a project.
		/// </summary>
		private object[] GetAllObjects()
		{
			object[] objects;
			if (project == null)
			{
				objects	= new object[0];
			}
			else
			{
				int num	= project.Frames.Count + project.Links.Count;
				objects	= new object[num];
				project.Frames.CopyTo(objects, 0);
				project.Links.CopyTo(objects, project.Frames.Count);
			}
			return objects;
		} 
		
		/// <summary>
		/// Collects the current selection into new collections: every selected link, every link
		/// attached to a selected frame, and every selected frame. Deleting this set therefore
		/// removes frames together with all their links.
		/// </summary>
		private void MakeCopies
		    (
	            ref FendaTor.MindPad.DataModel.Core.FrameCollection frames,
		        ref FendaTor.MindPad.DataModel.Core.LinkCollection links
		    ) 
		{
			ILinkView linkView;
			int count;
			int upper;
			Link link;
			Frame frame;
			int num;
			int inner;
			int innerCount;
			IFrameView[] selectedFrameViews = frameViews.Selection();
			ILinkView[] selectedLinkViews = linkViews.Selection();

			// Parameter initialization
			frames = new FendaTor.MindPad.DataModel.Core.FrameCollection(null);
			links  = new FendaTor.MindPad.DataModel.Core.LinkCollection(null);
			
			// Copying the selected links to the 'links' collection
			upper		= selectedLinkViews.GetUpperBound(0);
			num		= selectedLinkViews.GetLowerBound(0);
			count	= upper;
			if (count >= num)
			{
				count		= count + 1;
				do
				{
					linkView		= selectedLinkViews[num];
					links.Add		(linkView.BaseLink);
					num			= num + 1;
				} while (num != count);
			}
			
			// Copying the selected frames as well as all their incoming and outgoing links to the collections
			upper		= selectedFrameViews.GetUpperBound(0);
			num		= selectedFrameViews.GetLowerBound(0);
			count	= upper;
			if (count >= num)
			{
				count	= count + 1;
				do
				{
					frame					= selectedFrameViews[num].BaseFrame;
					frames.Add				(frame);
					innerCount				= frame.LinkEnds.Count - 1;
					inner					= 0;
					if (innerCount >= inner)
					{
						innerCount			= innerCount + 1;
						do
						{
							// The Contains check keeps a link that is already selected, or that
							// joins two selected frames, from being listed twice.
							link			= frame.LinkEnds[inner].Link;
							if (!links.Contains(link))
							{
								links.Add	(link);
							}
							inner			= inner + 1;
						} while (inner != innerCount);
					}
					num					= num + 1;
				} while (num != count);
			}
		} 
		
		/// <summary>
		/// Drops a deleted frame's view. If that view had focus, focus and selection move first,
		/// while the view is still registered, to the nearest remaining frame. The view is then
		/// detached from its frame and removed from the table, the list and the tracked selection
		/// before repainting.
		/// </summary>
		private void RemoveFrameView(Frame localFrame) 
		{
			IFrameView localIFrameView				= frameViewTable[localFrame] as BaseViews.IFrameView;
			if (localIFrameView != null)
			{
				if (localIFrameView == focusedObject as BaseViews.IFrameView)
				{
					IFrameView closestFrame			= FindClosestFrame(localIFrameView);
					SetFocus(closestFrame);
					if (closestFrame != null)
					{
						ToggleSelectionState(closestFrame, true);
					}
				}
				localIFrameView.SetFrame			(null);
				frameViewTable.Remove				(localFrame);
				frameViews.Remove					(localIFrameView);
				if (trackedSelection.Contains(localIFrameView))
				{
					trackedSelection.Remove			(localIFrameView);
				}
				localIFrameView.Owner				= null;
				Refresh();
			}
		} 
		
		/// <summary>
		/// Pair every call with EndSelectionUpdate; nesting is allowed.
		/// </summary>
		private void BeginSelectionUpdate()
		{
			selectionUpdateCount++;
		}
		
		/// <summary>
		/// Only the outermost end raises a deferred SelectionChanged. Calls made when the count is
		/// already zero are ignored.
		/// </summary>
		private void EndSelectionUpdate()
		{
			if (selectionUpdateCount > 0)
			{
				selectionUpdateCount--;
				if (selectionUpdateCount == 0 && selectionChangePending)
				{
					OnSelectionChanged(EventArgs.Empty);
					selectionChangePending = false;
				}
			}
		}
		
		/// <summary>
		/// Shifts the view origin just enough to keep r at least 5 units from each edge of the
		/// view. Left and top are checked first, and then right and bottom can override them, so a
		/// rectangle larger than the view is aligned to its right and bottom edges. Example: with
		/// view (0,0,400,300) and r (395,100,20,20), the right edge 415 passes 395, so the new X is
		/// 395-400+20+5 = 20.
		/// </summary>
		private void AdjustViewOriginForRect(Rectangle r)
		{
			Point oldOrigin		= ViewOrigin;
			Point newOrigin		= ViewOrigin;
			Rectangle view		= ViewRectangle;
			if (r.Left <= oldOrigin.X + 5)
			{
				newOrigin = new Point(r.Left - 5, newOrigin.Y);
			}
			if (r.Top <= oldOrigin.Y + 5)
			{
				newOrigin = new Point(newOrigin.X, r.Top - 5);
			}
			if (r.Right >= view.Right - 5)
			{
				newOrigin = new Point(r.Left - view.Width + r.Width + 5, newOrigin.Y);
			}
			if (r.Bottom >= view.Bottom - 5)
			{
				newOrigin = new Point(newOrigin.X, r.Top - view.Height + r.Height + 5);
			}
			if (oldOrigin != newOrigin)
			{
				ViewOrigin = newOrigin;
			}
		}
		
		/// <summary>
		/// Rebuilds every view from scratch after clearing both tables, both lists and the tracked
		/// selection. Links get their views from the view builder without a class. AddFrame focuses
		/// each new view, so the last frame ends up focused.
		/// </summary>
		private void OnProjectChangedImpl(CoreCollection fc, CoreCollection lc)
		{
			if (fc == null)
			{
				throw new System.ArgumentNullException("fc");
			}
			if (lc == null)
			{
				throw new System.ArgumentNullException("lc");
			}
			frameViewTable.Clear	();
			frameViews.Clear		();
			trackedSelection.Clear	();
			linkViewTable.Clear		();
			linkViews.Clear			();
			for (int i = 0; i < fc.Count; i++)
			{
				AddFrame(fc[i] as Frame);
			}
			for (int i = 0; i < lc.Count; i++)
			{
				ILinkView linkView		= ViewBuilderManager.GetLinkView();
				if (linkView != null)
				{
					Link link			= lc[i] as Link;
					linkView.SetLink	(link);
					linkViews.Add		(linkView);
					linkViewTable[link]	= linkView;
				}
			}
			// Forces a full repaint of the buffer on the next paint.
			backBufferInvalid = true;
			Invalidate();
		}
		
		/// <summary>
		/// Raises FocusChanged only when the focused frame view actually changes.
		/// </summary>
		private void SetFocus(BaseViews.IFrameView view) 
		{
			if (view != (focusedObject as BaseViews.IFrameView))
			{
				focusedObject = view;
				RaiseFocusChanged();
			}
		}
		
		/// <summary>
		/// Sets the selected state and reports whether it changed. BringObjectInSelectionRect uses
		/// the result to move focus only on a real change.
		/// </summary>
		private bool ToggleSelectionState(BaseViews.IWorkspaceObjectView ws_obj, bool selected)
		{
			bool changed = ws_obj.IsSelected != selected;
			if (changed)
			{
				ToggleSelectionState(ws_obj);
			}
			return changed;
		}
		
		/// <summary>
		/// Shared quality settings, with antialiasing and fast compositing, applied alike to the
		/// back buffer, PaintTo and snapshots.
		/// </summary>
		private void SetUpGraphicsObject(ref Graphics graphics)
		{
			graphics.CompositingQuality	= CompositingQuality.HighSpeed;
			graphics.SmoothingMode		= SmoothingMode.AntiAlias;
			graphics.TextRenderingHint	= System.Drawing.Text.TextRenderingHint.SystemDefault;
			graphics.InterpolationMode	= InterpolationMode.Default;
			graphics.PixelOffsetMode	= PixelOffsetMode.Default;
		}
		
		/// <summary>
		/// Pushes the view origin to the native scroll thumbs: the first call uses origin.X and the
		/// second uses origin.Y.
		/// </summary>
		private void UpdateScrollPositions()
		{
			Borland.Vcl.Windows.tagSCROLLINFO scrollinfo = new Borland.Vcl.Windows.tagSCROLLINFO();
			HandleRef handleRef	= new HandleRef(this, this.Handle);
			Point origin		= ViewOrigin;
			scrollinfo.cbSize	= (uint) Marshal.SizeOf(typeof( Borland.Vcl.Windows.tagSCROLLINFO ));
			scrollinfo.fMask	= (uint) 0x04; // SIF_POS
			scrollinfo.nPos		= origin.X;
			Borland.Vcl.Windows.Unit.SetScrollInfo((uint)(long)handleRef.Handle, 0, ref scrollinfo, (Borland.Delphi.System.LongBool)(-1));
			scrollinfo.cbSize	= (uint) Marshal.SizeOf(typeof( Borland.Vcl.Windows.tagSCROLLINFO ));
			scrollinfo.fMask	= (uint) 0x04; // SIF_POS
			scrollinfo.nPos		= origin.Y;
			Borland.Vcl.Windows.Unit.SetScrollInfo((uint)(long)handleRef.Handle, 1, ref scrollinfo, (Borland.Delphi.System.LongBool)(-1));
		}
		
		/// <summary>
		/// A new link gets a view, which becomes the only selection.
		/// </summary>
		private void OnLinkAdded(object o, LinkEventArgs e) 
		{
			Trace.WriteLine					("WorkspaceViewControl.Project_LinkAdded");
			ILinkView linkView				= ViewBuilderManager.GetLinkView();
			if (linkView != null)
			{
				linkView.SetLink			(e.Link);
				linkViewTable[e.Link]		= linkView;
				linkViews.Add				(linkView);
				BeginSelectionUpdate		();
				DeselectAll					();
				ToggleSelectionState		(linkView, true);
				EndSelectionUpdate			();
			}
		} 
		
		/// <summary>
		/// Removes the link's view from the table and the list, then repaints.
		/// </summary>
		private void OnLinkDeleted(object o, LinkEventArgs e) 
		{
			Debug.WriteLine("WorkspaceViewControl.Project_LinkDeleted");
			ILinkView linkView		= linkViewTable[e.Link] as BaseViews.ILinkView;
			if (linkView != null)
			{
				linkViewTable.Remove	(e.Link);
				linkViews.Remove		(linkView);
				Refresh();
			}
		} 
		
		/// <summary>
		/// Snapshot of the current selection, used by the next band drag with Ctrl or Shift.
		/// </summary>
		private void SaveTrackedSelection() 
		{
			trackedSelection.Clear		();
			trackedSelection.AddRange	(frameViews.Selection());
			trackedSelection.AddRange	(linkViews.Selection());
		} 
		
		/// <summary>
		/// Moves the dragged edges of r by s. The top and left edges shift position and shrink the
		/// size, and the bottom and right edges grow it. Example: r (10,10,100,50) with s (5,-4)
		/// and ResizeTopLeft gives (15,6,95,54); ResizeNone returns r unchanged.
		/// </summary>
		private Rectangle CalculateNewBounds(Rectangle r, Size s, ResizeDir dir)
		{
			switch (dir)
			{
				case ResizeDir.ResizeTop:
					r.Y			= r.Y + s.Height;
					r.Height	= r.Height - s.Height;
					break;
				case ResizeDir.ResizeBottom:
					r.Height	= r.Height + s.Height;
					break;
				case ResizeDir.ResizeLeft:
					r.X			= r.X + s.Width;
					r.Width		= r.Width - s.Width;
					break;
				case ResizeDir.ResizeRight:
					r.Width		= r.Width + s.Width;
					break;
				case ResizeDir.ResizeTopLeft:
					r.Y			= r.Y + s.Height;
					r.Height	= r.Height - s.Height;
					r.X			= r.X + s.Width;
					r.Width		= r.Width - s.Width;
					break;
				case ResizeDir.ResizeTopRight:
					r.Y			= r.Y + s.Height;
					r.Height	= r.Height - s.Height;
					r.Width		= r.Width + s.Width;
					break;
				case ResizeDir.ResizeBottomLeft:
					r.Height	= r.Height + s.Height;
					r.X			= r.X + s.Width;
					r.Width		= r.Width - s.Width;
					break;
				case ResizeDir.ResizeBottomRight:
					r.Width		= r.Width + s.Width;
					r.Height	= r.Height + s.Height;
					break;
			}
			return r;
		} 
		
		/// <summary>
		/// Unhooks Leave before removing the box, so a Leave raised during removal does not run
		/// EndEdit again. It then calls the parent form's non-public OnControlRemoved through
		/// reflection with the box, and disposes the box.
		/// </summary>
		private void DisposeTextBox() 
		{
			if (editBox != null)
			{
				editBox.Leave	-= editBox_Leave;
				Controls.Remove (editBox);
				if (ParentForm != null)
				    typeof(Control).GetMethod("OnControlRemoved", BindingFlags.Instance | BindingFlags.NonPublic)
				        .Invoke(ParentForm, new object[] { new ControlEventArgs (editBox) });
				editBox.Dispose	();
				editBox			= null;
			}
		} 
		
		/// <summary>
		/// Flips the flag and reports a selection change, which OnSelectionChanged defers while a
		/// selection update is open. A null object is ignored.
		/// </summary>
		private void ToggleSelectionState(BaseViews.IWorkspaceObjectView ws_obj) 
		{
			if (ws_obj != null)
			{
				ws_obj.IsSelected		= !ws_obj.IsSelected;
				OnSelectionChanged		(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Applies the current band to every frame and link inside one selection update, then
		/// repaints so the band and the selection marks show. Does nothing outside TrackSelection.
		/// </summary>
		private void UpdateTrackSelection() 
		{
			if (MouseOperation == MouseOperationType.TrackSelection)
			{
				BeginSelectionUpdate	();
				Rectangle r				= SelectionRectangle;
				int num;
				int count				= frameViews.Count - 1;
				num						= 0;
				if (count >= num)
				{
					count				= count + 1;
					do
					{
						IWorkspaceObjectView ws_obj			= frameViews[num];
						BringObjectInSelectionRect(ws_obj, r);
						num	= num + 1;
					} while (num != count);
				}

				int count2				= linkViews.Count - 1;
				num						= 0;
				if (count2 >= num)
				{
					count2				= count2 + 1;
					do
					{
						IWorkspaceObjectView ws_obj			= linkViews[num];
						BringObjectInSelectionRect(ws_obj, r);
						num = num + 1;
					} while (num != count2);
				}

				EndSelectionUpdate	();
				Refresh				();
			}
		} 
		
		/// <summary>
		/// Sets the page sizes to the visible client size divided by the scale, and sets each
		/// native scroll bar's range to the workspace extent on its axis. Example: an
		/// 800-pixel-wide display at scale 2 gives PageX 400, over a range of 0 to 2000 for the
		/// default workspace. Skipped while the display has zero width or height.
		/// </summary>
		private void UpdateScrollBars()
		{
			float num;
			Borland.Vcl.Windows.tagSCROLLINFO scrollinfo = new Borland.Vcl.Windows.tagSCROLLINFO();
			Rectangle displayRectangle	= DisplayRectangle;
			if (displayRectangle.Width >= 1 && displayRectangle.Height >= 1)
			{
				num				= WorkspaceScale;
				scrollInfo.LineX		= 5;
				scrollInfo.LineY		= 5;
				scrollInfo.PageX		= (ushort) Math.Round((double)displayRectangle.Width  / (double) num);
				scrollInfo.PageY		= (ushort) Math.Round((double)displayRectangle.Height / (double) num);
				// Reading Handle creates the window if it does not exist yet.
				HandleRef handleRef	= new HandleRef(this, this.Handle);
				scrollinfo.cbSize	= (uint) Marshal.SizeOf(typeof( Borland.Vcl.Windows.tagSCROLLINFO ));
				scrollinfo.fMask	= (uint) ( 0x08 | 0x03 );
				scrollinfo.nMin		= workspaceOrigin.X;
				scrollinfo.nMax		= workspaceOrigin.X + workspaceSize.Width;
				scrollinfo.nPage	= scrollInfo.PageX;
				Borland.Vcl.Windows.Unit.SetScrollInfo((uint)(long)handleRef.Handle, 0, ref scrollinfo, (Borland.Delphi.System.LongBool)(-1));
				scrollinfo.cbSize	= (uint) Marshal.SizeOf(typeof( Borland.Vcl.Windows.tagSCROLLINFO ));
				scrollinfo.fMask	= (uint) ( 0x08 | 0x03 );
				scrollinfo.nMin		= workspaceOrigin.Y;
				scrollinfo.nMax		= workspaceOrigin.Y + workspaceSize.Height;
				scrollinfo.nPage	= scrollInfo.PageY;
				Borland.Vcl.Windows.Unit.SetScrollInfo((uint)(long)handleRef.Handle, 1, ref scrollinfo, (Borland.Delphi.System.LongBool)(-1));
			}
		} 
		
		/// <summary>
		/// Turns a horizontal scroll message into a new view origin X, clamped to min..max, where
		/// max keeps the last page visible. Example: a workspace of 0..2000 with PageX 400 gives
		/// max 1601; a line-right step from 1600 would pass that limit, so pos becomes 1601.
		/// </summary>
		private void WmHscroll(ref System.Windows.Forms.Message m)
		{
			Point origin	= ViewOrigin;
			int pos			= origin.X;
			int min			= WorkspaceOrigin.X;
			int max			= min + WorkspaceSize.Width - (scrollInfo.PageX - 1);
			int wParam		= m.WParam.ToInt32();
			switch (wParam & 0xFFFF)
			{
				case 6: // SB_LEFT
					pos = min;
					break;
				case 7: // SB_RIGHT
					pos = max;
					break;
				case 0: // SB_LINELEFT
					if (pos >= min + scrollInfo.LineX) pos -= scrollInfo.LineX; else pos = min;
					break;
				case 1: // SB_LINERIGHT
					if (pos <= max - scrollInfo.LineX) pos += scrollInfo.LineX; else pos = max;
					break;
				case 2: // SB_PAGELEFT
					if (pos >= min + scrollInfo.PageX) pos -= scrollInfo.PageX; else pos = min;
					break;
				case 3: // SB_PAGERIGHT
					if (pos <= max - scrollInfo.PageX) pos += scrollInfo.PageX; else pos = max;
					break;
				case 5: // SB_THUMBTRACK
					// The thumb position comes from the high word of wParam, read as a signed
					// 16-bit value.
					pos = (short)((uint)wParam >> 16);
					break;
			}
			if (pos != origin.X)
			{
				ViewOrigin = new Point(pos, origin.Y);
				UpdateScrollPositions();
			}
		}
		
		/// <summary>
		/// Follows the same rules as WmHscroll on the vertical axis, using origin Y, PageY and
		/// LineY.
		/// </summary>
		private void WmVscroll(ref System.Windows.Forms.Message m)
		{
			Point origin	= ViewOrigin;
			int pos			= origin.Y;
			int min			= WorkspaceOrigin.Y;
			int max			= min + WorkspaceSize.Height - (scrollInfo.PageY - 1);
			int wParam		= m.WParam.ToInt32();
			switch (wParam & 0xFFFF)
			{
				case 7: // SB_BOTTOM
					pos = max;
					break;
				case 1: // SB_LINEDOWN
					if (pos <= max - scrollInfo.LineY) pos += scrollInfo.LineY; else pos = max;
					break;
				case 0: // SB_LINEUP
					if (pos >= min + scrollInfo.LineY) pos -= scrollInfo.LineY; else pos = min;
					break;
				case 3: // SB_PAGEDOWN
					if (pos <= max - scrollInfo.PageY) pos += scrollInfo.PageY; else pos = max;
					break;
				case 2: // SB_PAGEUP
					if (pos >= min + scrollInfo.PageY) pos -= scrollInfo.PageY; else pos = min;
					break;
				case 5: // SB_THUMBTRACK
					pos = (short)((uint)wParam >> 16);
					break;
				case 6: // SB_TOP
					pos = min;
					break;
			}
			if (pos != ViewOrigin.Y)
			{
				ViewOrigin = new Point(origin.X, pos);
				UpdateScrollPositions();
			}
		}
		
		/// <summary>
		/// On right-button release, the object under the pointer becomes selected, replacing the
		/// selection unless it was already selected, and a frame also takes focus. Over empty space
		/// everything is deselected and focus is cleared. All of this runs inside one selection
		/// update and is followed by a repaint.
		/// </summary>
		private void WmRButtonUp(ref System.Windows.Forms.Message m)
		{
			int lParam	= m.LParam.ToInt32();
			// The low word of lParam is X and the high word is Y, both in client pixels; they are
			// converted to logical units before hit testing.
			int x		= lParam & 0xFFFF;
			int y		= (int)((uint)lParam >> 16);
			IWorkspaceObjectView hit = HitTestObject(ClientToLogical(new Point(x, y)));
			BeginSelectionUpdate();
			if (hit != null)
			{
				if (!hit.IsSelected)
				{
					DeselectAll();
				}
				ToggleSelectionState(hit, true);
				hitObject = hit;
				if (hit is IFrameView)
				{
					focusedObject = hit;
				}
			}
			else
			{
				DeselectAll();
				hitObject		= null;
				focusedObject	= null;
			}
			EndSelectionUpdate();
			Refresh();
		}
		#endregion

		#region Public Method Implementations

		/// <summary>
		/// Bounds of all frames in the project, or Rectangle.Empty when there are none.
		/// </summary>
		public System.Drawing.Rectangle CalculateFramesBoundsRect() 
		{
		    return CalculateFramesBoundsRect (GetFrames());
		}

		/// <summary>
		/// Union of each frame's Location and Size values. Example: frames at (10,20) of size 30x40
		/// and at (50,5) of size 10x10 give min (10,5) and max (60,60), so the result is
		/// (10,5,50,55).
		/// </summary>
		public System.Drawing.Rectangle CalculateFramesBoundsRect(FendaTor.MindPad.DataModel.Core.Frame[] frameArr) 
		{
			if (frameArr == null || frameArr.Length == 0)
			{
				return Rectangle.Empty;
			}
			int num;
			int minX				= int.MaxValue;
			int minY				= int.MaxValue;
			int maxX				= int.MinValue;
			int maxY				= int.MinValue;
			bool hasFrames				= false;
			int count				= frameArr.GetUpperBound(0);
			num						= frameArr.GetLowerBound(0);
			if (count >= num)
			{
				count				= count + 1;
				do
				{
					hasFrames			= true;
					Point framepoint= (Point) frameArr[num]["Location"];
					Size frameSize		= (Size) frameArr[num]["Size"];
					minX			= Math.Min(minX, framepoint.X);
					minY			= Math.Min(minY, framepoint.Y);
					maxX			= Math.Max(maxX, framepoint.X + frameSize.Width);
					maxY			= Math.Max(maxY, framepoint.Y + frameSize.Height);
					num				= num + 1;
				} while (num != count);
			}
			if (hasFrames)
			{
				Point location		= new Point(minX, minY);
				Size  size			= new Size(maxX - minX, maxY - minY);
				return				new Rectangle(location, size); 
			}
			else
			{
			    return Rectangle.Empty;
			}
		}
		
		/// <summary>
		/// Maps a client pixel point to logical units by inverting a copy of transform, which
		/// leaves the shared matrix unchanged.
		/// </summary>
		public Point ClientToLogical(Point pt) 
		{
			Matrix invertedMatrix = transform.Clone();
			invertedMatrix.Invert();
			Point [] pts = new Point[] {pt};
			invertedMatrix.TransformPoints(pts);
			return pts[0];
		}

		/// <summary>
		/// Sizes ignore translation and are divided by the scale, then rounded. Example: 30 pixels
		/// at scale 2 give 15.
		/// </summary>
		public Size ClientToLogical(Size s) 
		{
			return new Size((int) Math.Round((double) s.Width / (double) transform.Elements[0]), (int) Math.Round((double) s.Height / (double) transform.Elements[3]));
		}

		public Rectangle ClientToLogical(Rectangle r) 
		{
			return new Rectangle(ClientToLogical(r.Location), ClientToLogical(r.Size));
		} 
		
		public void BeginEdit(Frame f) 
		{
			BeginEdit(f, "");
		}

		/// <summary>
		/// In read-only mode this returns before even checking f. Frames without a view are
		/// ignored, and the frame is focused before the edit box opens.
		/// </summary>
		public void BeginEdit(Frame f, [In] string startText) 
		{
			if (!readOnly)
			{
				if (f == null)
				{
					throw new System.ArgumentNullException("f");
				}
				IFrameView hashed_frame_view = frameViewTable[f] as BaseViews.IFrameView;
				if (hashed_frame_view != null)
				{
					FocusedFrame				= f;
					BeginEdit					(hashed_frame_view, startText);
				}
			}
		}
		
		/// <summary>
		/// Closes any edit without reporting it, then gathers the selected frames, the selected
		/// links and the links attached to selected frames. Unless a BeforeDelete subscriber
		/// cancels, delete requests for that set go to the host.
		/// </summary>
		public void DeleteSelection() 
		{ 
			CancelEdit();
			FrameCollection frame_coll = null;
			LinkCollection link_coll = null;
			MakeCopies(ref frame_coll, ref link_coll);
			if (frame_coll.Count + link_coll.Count > 0 && !RaiseBeforeDelete())
			{
				DeleteFrameAndLinks(frame_coll, link_coll);
			}
		}

		/// <summary>
		/// Commits the edit. FrameTextEdited is raised only when the box text differs, by ordinal
		/// comparison, from the frame's current text, with null counting as empty. The frame text
		/// is not written here; subscribers apply it, and AfterFrameTextEdit follows in every case.
		/// </summary>
		public void EndEdit()
		{
			if (isEditing)
			{
				string oldText = editedFrame["Text"] as string;
				if (!string.Equals(oldText ?? string.Empty, editBox.Text, StringComparison.Ordinal))
				{
					RaiseFrameTextEdit(new FrameTextEditEventArgs(editedFrame, editBox.Text));
				}
				editedFrame				= null;
				DisposeTextBox			();
				isEditing				= false;
				FireAfterFrameTextEdit	();
			}
		}

		/// <summary>
		/// Closes one BeginUpdate. The outermost close repaints, and calls with no open update are
		/// ignored.
		/// </summary>
		public void EndUpdate() 
		{
			if (updateCount > 0)
			{
				updateCount--;
				if (updateCount == 0)
				{
					Refresh();
				}
			}
		} 
		
		/// <summary>
		/// Returns the Frame or Link under a client point, or null.
		/// </summary>
		public object GetObjectAt(Point pt) 
		{
			return GetObjectAtLogicalPoint(ClientToLogical(pt));
		}
		
		public object GetObjectAtLogicalPoint(Point pt) 
		{
			BaseViews.IWorkspaceObjectView ws_obj	= HitTestObject(pt);
			if (ws_obj is IFrameView)
			{
				return (ws_obj as BaseViews.IFrameView).BaseFrame;
			}
			if (ws_obj is ILinkView)
			{
				return (ws_obj as BaseViews.ILinkView).BaseLink;
			}
			return null;
		}

		public Image GetSelectionSnapshot(bool useScale)
		{
			return GetSnapshot(Selection, useScale);
		} 
		
		/// <summary>
		/// Snapshot of the whole project. An empty project returns a 1 by 1 bitmap instead of the
		/// exception the array overload throws for an empty array.
		/// </summary>
		public Image GetSnapshot(bool useScale)
		{
			if (GetAllObjects().Length == 0)
			{
				return new Bitmap(1, 1);
			}
			else
			{
			    return GetSnapshot(GetAllObjects(), useScale);
			}
		}
		
		/// <summary>
		/// Renders the given frames and links into a new bitmap cropped to the frames' bounds plus
		/// 6 pixels on each side, and treats anything that is not a Frame as a Link. A link is
		/// drawn only when both of its ends connect to frames in the selection. Links are drawn
		/// before frames so the frames cover them, and a selection without frames yields a 1 by 1
		/// bitmap.
		/// </summary>
		public Image GetSnapshot([In] object[] selection, bool useScale) 
		{
			if (selection == null)
			{
				throw new System.ArgumentNullException("selection");
			}
			if (selection.Length == 0)
			{
				throw new System.ArgumentException("Selection array must not be empty", "selection");
			}
			int num;
			ArrayList frameList			= new ArrayList();
			ArrayList linkList			= new ArrayList();
			int count				= selection.GetUpperBound(0);
			num						= selection.GetLowerBound(0);
			if (count >= num)
			{
				count				= count + 1;
				do
				{
					if (selection[num] is FendaTor.MindPad.DataModel.Core.Frame)
					{
						frameList.Add	(selection[num]);
					}
					else
					{
						linkList.Add	(selection[num]);
					}
					num				= num + 1;
				} while (num != count);
			}
			FendaTor.MindPad.DataModel.Core.Frame[] frameArray	= (FendaTor.MindPad.DataModel.Core.Frame[]) frameList.ToArray
			    (typeof (FendaTor.MindPad.DataModel.Core.Frame));
			Rectangle rect		= CalculateFramesBoundsRect(frameArray);
			Image img;
			if (rect.IsEmpty)
			{
				img				= new Bitmap(1, 1);
			}
			else
			{
				// With useScale, the crop rectangle is scaled to pixels before it is inflated.
				// Example: bounds (100,50,200,100) at scale 1.5 become (150,75,300,150) and then
				// (144,69,312,162), so logical point (100,50) lands at pixel (6,6).
				float scale	= this.WorkspaceScale;
				if (useScale)
				{
					rect.X		= (int) Math.Round((double) rect.X * (double) scale);
					rect.Y		= (int) Math.Round((double) rect.Y * (double) scale);
					rect.Width	= (int) Math.Round((double) rect.Width * (double) scale);
					rect.Height	= (int) Math.Round((double) rect.Height * (double) scale);
				}
				rect.Inflate	(6, 6);
				img				= new Bitmap(rect.Width, rect.Height);
				Graphics g		= System.Drawing.Graphics.FromImage(img);
				g.PageUnit		= GraphicsUnit.Pixel;
				SetUpGraphicsObject(ref g);
				Matrix matrix	= new Matrix();
				if (useScale)
				{
					matrix.Scale (WorkspaceScale, WorkspaceScale);
				}
				// Append applies the translation after the scale, so the shift is in pixels.
				matrix.Translate(-rect.Left, -rect.Top, MatrixOrder.Append);
				g.Transform		= matrix;
				matrix.Dispose();
				DrawBackground(g, rect);
				int start		= 0;
				int count2		= linkList.Count - 1;
				num				= start;
				if (count2 >= num)
				{
					count2		= count2 + 1;
					do
					{
						Link link			= linkList[num] as FendaTor.MindPad.DataModel.Core.Link;
						if (frameList.Contains(link.EndA.ConnectedFrame) && frameList.Contains(link.EndB.ConnectedFrame))
						{
							ILinkView linkView	= linkViewTable[link] as BaseViews.ILinkView;
							if (linkView != null)
							{
								linkView.Paint(g);
							}
						}
						num					= num + 1;
					} while (num != count2);
				}
				start						= 0;
				count2						= frameList.Count - 1;
				num							= start;
				if (count2 >= num)
				{
					count2					= count2 + 1;
					do
					{
						IFrameView frameView	= frameViewTable[frameList[num]] as BaseViews.IFrameView;
						if (frameView != null)
						{
							frameView.Paint	(g);
						}
						num						= num + 1;
					} while (num != count2);
				}
				g.Dispose();
			}
			return img;
		}

		/// <summary>
		/// Applies transform directly; ClientToLogical performs the inverse mapping.
		/// </summary>
		public Point LogicalToClient(Point pt) 
		{
			Point[] array = new Point[1] {pt};
			transform.TransformPoints(array);
			return array[0];
		} 
		
		/// <summary>
		/// Sizes use only the scale. Example: 15 logical units at scale 2 give 30 pixels.
		/// </summary>
		public Size LogicalToClient(Size s) 
		{
			return new Size(System.Convert.ToInt32( Math.Round((double) s.Width * (double) transform.Elements[0])), System.Convert.ToInt32( Math.Round((double) s.Height * (double) transform.Elements[3])));
		} 
		
		public Rectangle LogicalToClient(Rectangle r) 
		{
			return new Rectangle(LogicalToClient(r.Location), LogicalToClient(r.Size));
		}

		/// <summary>
		/// Draws links and then frames, clipped to r, optionally over the background and with
		/// selection handles. The caller supplies any transform, as UpdateBackBuffer does.
		/// </summary>
		public void PaintTo(Graphics g, Rectangle r, bool paintBackground, bool paintSelHandles) 
		{
			SetUpGraphicsObject	(ref g);
			g.SetClip			(r);
			
			if (paintBackground)
			    DrawBackground	(g, r);
			
			DrawLinks			(g, paintSelHandles);
			DrawFrames			(g, paintSelHandles);
		} 
		
		/// <summary>
		/// Marks the back buffer invalid and repaints at once. Invalidate alone would only redraw
		/// the overlays over the old buffer.
		/// </summary>
		public override void Refresh() 
		{
			backBufferInvalid	= true;
			Invalidate();
			Update	();
		} 
		
		/// <summary>
		/// Selects every frame and link, with a single SelectionChanged at the end.
		/// </summary>
		public void SelectAll() 
		{
			BeginSelectionUpdate	();
			int num;
			int count	= frameViews.Count - 1;
			num			= 0;
			if (count >= num)
			{
				count	= count + 1;
				do
				{
					ToggleSelectionState(frameViews[num], true);
					num	= num + 1;
				} while (num != count);
			}
			int count2	= linkViews.Count - 1;
			num			= 0;
			if (count2 >= num)
			{
				count2	= count2 + 1;
				do
				{
					ToggleSelectionState(linkViews[num], true);
					num = num + 1;
				} while (num != count2);
			}
			EndSelectionUpdate	();
			this.Refresh();
		} 
		
		/// <summary>
		/// Scrolls so the frame plus a 30-unit margin is visible. Frames without a view are
		/// ignored.
		/// </summary>
		public void ScrollFrameIntoView(Frame f) 
		{
			IFrameView frameview	= frameViewTable[f] as BaseViews.IFrameView;
			if (frameview != null)
			{
				Rectangle rect		= frameview.ClientRectangle;
				rect.Inflate		(30, 30);
				AdjustViewOriginForRect(rect);
			}
		} 
		
		public void ScrollPointIntoView(Point pt) 
		{
			Rectangle rect	= new Rectangle(pt, new Size(1, 1));
			AdjustViewOriginForRect(rect);
		}

		/// <summary>
		/// Suspends back buffer rebuilding and overlay drawing until the matching EndUpdate. Nested
		/// calls are counted.
		/// </summary>
		public void BeginUpdate() 
		{
			updateCount ++;
		} 

		#endregion

		#region IProjectView Implementations

		/// <summary>
		/// Switching projects first discards any open edit and resets the mouse mode. It then
		/// detaches every handler from the old project and unregisters this view, clears focus,
		/// attaches to the new project, rebuilds all views and applies the project metadata. All of
		/// this runs inside one update, so the view repaints once; setting null leaves the old
		/// views in place.
		/// </summary>
		[BrowsableAttribute(false)]
		public FendaTor.MindPad.DataModel.Core.Project Project 
		{
			set   
			{
				BeginUpdate();
				this.CancelEdit();
				MouseOperation = MouseOperationType.None;
				if (project != null)
				{
					project.FrameAdded -= OnFrameAdded;
					project.FrameDeleted -= OnFrameDeleted;
					project.LinkAdded -= OnLinkAdded;
					project.LinkDeleted -= OnLinkDeleted;
					project.MetaData.MetaDataChanged -= OnMetaDataChanged;
					project.RemoveView(this);
				}
				focusedObject = null;
				project = value;
				if (project != null)
				{
					project.FrameAdded += OnFrameAdded;
					project.FrameDeleted += OnFrameDeleted;
					project.LinkAdded += OnLinkAdded;
					project.LinkDeleted += OnLinkDeleted;
					project.MetaData.MetaDataChanged += OnMetaDataChanged;
					project.AddView(this);
					OnProjectChangedImpl(value.Frames, value.Links);
					ApplyMetaData();
				}
				EndUpdate();
			} 
			
			get 
				{ return project; }
		}

		public Project GetProject()
		{
			return project;
		}

		/// <summary>
		/// Full repaint for IProjectView callers.
		/// </summary>
		public void UpdateView()
		{
			Refresh();
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// A new frame from the project gets a view, which becomes the only selection and, through
		/// AddFrame, the focus.
		/// </summary>
		private void OnFrameAdded(object o, FrameEventArgs e) 
		{
			Debug.WriteLine("WorkspaceViewControl.Project_FrameAdded");
			IFrameView frameView = AddFrame(e.Frame);
			if (frameView != null)
			{
				BeginSelectionUpdate();
				DeselectAll();
				ToggleSelectionState(frameView, true);
				EndSelectionUpdate();
			}
		} 
		
		private void OnFrameDeleted(object o, FrameEventArgs e) 
		{
			Debug.WriteLine("WorkspaceViewControl.Project_FrameDeleted");
			RemoveFrameView(e.Frame);
		} 
		
		private void OnMetaDataChanged(object o, EventArgs e) 
		{
			ApplyMetaData();
		} 
		
		#endregion

		#region Public method implementations

		/// <summary>
		/// Exposes the base display area unchanged and hides it from the designer.
		/// </summary>
		[BrowsableAttribute(false)]
		public override Rectangle DisplayRectangle
		{
			get
			{
				return base.DisplayRectangle;
			}
		}

		/// <summary>
		/// Blocks model-changing requests, drag starts, resize handles and text editing; selection
		/// still works.
		/// </summary>
		[BrowsableAttribute(true)]
		public bool ReadOnly 
		{
			set 
				{
					readOnly = value;
				} 
				
			get
				{
					return readOnly;
				}
		}
		
		[BrowsableAttribute(false)]
		public bool IsEditing
		{
			get 
				{ return isEditing; }
		}
		
		/// <summary>
		/// Setting replaces the selection with the views of the given frames and links, ignores
		/// objects without a view, and with null only deselects. Getting returns the selected
		/// frames first, then the selected links.
		/// </summary>
		[BrowsableAttribute(false)]
		public object[] Selection 
		{
			set  
			{
				int count;
				BeginSelectionUpdate	();
				DeselectAll	();
				if (value != null)
				{
					int i	= value.GetLowerBound(0);
					count		= value.GetUpperBound(0);
					if (count >= i)
					{
						count	= count + 1;
						do
						{
							BaseViews.IWorkspaceObjectView ws_obj	= frameViewTable[value[i]] as BaseViews.IFrameView;
							if (ws_obj != null)
							{
								ToggleSelectionState(ws_obj, true);
							}
							else
							{
								ws_obj						= linkViewTable[value[i]] as BaseViews.ILinkView;
								if (ws_obj != null)
								{
									ToggleSelectionState(ws_obj, true);
								}
							}
							i							= i + 1;
						} while (i != count);
					}
				}
				EndSelectionUpdate		();
			}
			
			get  
			{
				FendaTor.MindPad.Gui.BaseViews.IFrameView [] FrameViews = frameViews.Selection ();
				FendaTor.MindPad.Gui.BaseViews.ILinkView  [] LinkViews = linkViews.Selection ();
				
				int FrameCount, LinkCount;
				FrameCount						= FrameViews.Length; 
				LinkCount						= LinkViews.Length; 
				
				object[] toReturn				= new object[FrameCount + LinkCount];
				int count						= FrameCount - 1;
				int i							= 0;
				if (count >= i)
				{
					count						= count + 1;
					do
					{
						toReturn[i]				= FrameViews[i].BaseFrame;
						i						= i + 1;
					} while (i != count);
				}
				
				count							= FrameCount;
				i								= FrameCount + LinkCount - 1;
				if (i >= count)
				{
					i							= i + 1;
					do
					{
						toReturn[count]			= LinkViews[count - FrameCount].BaseLink;
						count					= count + 1;
					} while (count != i);
				}

				return toReturn;
			}
		}
		
		/// <summary>
		/// The band in logical units while TrackSelection is active, passed through
		/// NormalizeRectangle because dragging up or left gives a negative offset. Otherwise
		/// Rectangle.Empty.
		/// </summary>
		[BrowsableAttribute(false)]
		public System.Drawing.Rectangle SelectionRectangle 
		{
			get 
			{
				if (MouseOperation == MouseOperationType.TrackSelection)
				{
					return Globals.Unit.NormalizeRectangle 
					    (
					         new Rectangle (ClientToLogical (mouseDownPoint), logicalMouseOffset)
					    );
				}
				else
				{
				    return Rectangle.Empty;
				}
			}
		}
		
		[BrowsableAttribute(false)]
		public Rectangle UsedArea 
		{
			get 
			{
				return CalculateFramesBoundsRect(GetFrames());
			}
		}
		
		/// <summary>
		/// The logical point shown at the client's top-left corner. Setting it commits any edit,
		/// rebuilds transform with the scaled, negated origin as its offset, syncs the scroll
		/// thumbs and repaints. Example: origin (100,50) at scale 2 gives offsets (-200,-100), and
		/// the getter divides them back to (100,50).
		/// </summary>
		[BrowsableAttribute(true)]
		public Point ViewOrigin 
		{
			set 
			{	
				// The edit box is placed in client pixels and would no longer sit over its frame
				// after the view moves.
				EndEdit();
				float floatScale	= WorkspaceScale;
				float x				= (float) ((double) value.X * floatScale);
				float y				= (float) ((double) value.Y * floatScale);
				if (transform != null)
					transform.Dispose();
				transform			= new Matrix(floatScale, 0, 0, floatScale, -x, -y);
				UpdateScrollPositions();
				this.Refresh();
			} 

			get
			{
				float floatScale	= WorkspaceScale;
			    return new Point
				        (
							(int) Math.Round(-((double) transform.OffsetX) / floatScale),  
							(int) Math.Round(-((double) transform.OffsetY) / floatScale)
						);
			}
		}
		
		[BrowsableAttribute(true)]
		public Rectangle ViewRectangle 
		{
			get {
				return new Rectangle(ViewOrigin, ViewSize);
			}
		}

		/// <summary>
		/// Logical size visible in the client, as last computed by UpdateScrollBars.
		/// </summary>
		[BrowsableAttribute(true)]
		public Size ViewSize 
		{
			get {
				return new Size(scrollInfo.PageX, scrollInfo.PageY);
			}
		}
		
		[BrowsableAttribute(true)]
		public Rectangle WorkspaceRectangle 
		{
			get {
				return new Rectangle(workspaceOrigin, workspaceSize);
			}
		}
		
		[BrowsableAttribute(true)]
		public Point WorkspaceOrigin 
		{
			set 
			{
				workspaceOrigin = value;
				UpdateScrollBars();
			}
				
			get
			{
				return workspaceOrigin;
			}
		}
		
		[BrowsableAttribute(true)]
		public Size WorkspaceSize 
		{
			set 
			{
				if (workspaceSize != value)
				{
					workspaceSize = value;
					UpdateScrollBars();
				}
			} 
			get
			{
				return workspaceSize;
			}
		}

		/// <summary>
		/// A new scale keeps the old client-pixel offsets, so the logical origin changes with it:
		/// an offset of -200 means origin 100 at scale 2 but 50 at scale 4. After the scroll bars
		/// are recomputed, each axis whose page covers at least the visible pixel size, as at any
		/// scale of 1 or less, resets to origin 0. Scales at or below 0.0001 throw.
		/// </summary>
		[BrowsableAttribute(true)]
		public float WorkspaceScale 
		{
			set 
			{
				if (value <= 0.0001)
				{
					throw new System.ArgumentException("Scale is too low");
				}
				// Changes smaller than float.Epsilon are ignored.
				float delta = value - transform.Elements[0];
				if (Math.Abs(delta) > float.Epsilon)
				{
					float offsetX				= transform.OffsetX;
					float offsetY				= transform.OffsetY;
					transform.Dispose			();
					transform = new Matrix(value, 0, 0, value, offsetX, offsetY);
					UpdateScrollBars();
					Point origin				= ViewOrigin;
					Rectangle visiblePart		= DisplayRectangle;
					if (scrollInfo.PageX >= visiblePart.Width)
					{
						origin.X				= 0;
					}
					if (scrollInfo.PageY >= visiblePart.Height)
					{
						origin.Y				= 0;
					}
					ViewOrigin					= origin;
					Refresh						();
				}
			} 
			
			get
			{
			    return transform.Elements[0];
			}
		}

		/// <summary>
		/// Turns on or off the origin cross and workspace border drawn into the back buffer, and
		/// repaints only on a real change.
		/// </summary>
		[BrowsableAttribute(true)]
		public bool DrawViewOrigin 
		{
			set   
			{
				if (drawViewOrigin != value)
				{
					drawViewOrigin	= value;
					Refresh	();
				}
			} 
			get
			{
			    return drawViewOrigin;
			}
		}
		
		/// <summary>
		/// Keeps the cursor in step with the mode. While leaving or staying in a resize state the
		/// cursor follows resizeDir, and any other new mode gets its own cursor. Entering AddLink
		/// with exactly one selected frame makes that frame the link source, any other mode clears
		/// the source, and MouseOperationChanged fires only on a real change.
		/// </summary>
		[BrowsableAttribute(false)]
		public MouseOperationType MouseOperation 
		{
			set 
			{
				Frame frame;
				object[] arr;
				if (mouseOperation == MouseOperationType.PreResizeFrame || mouseOperation == MouseOperationType.ResizeFrame)
				{
					this.Cursor = CustomCursor.ResizeCursors(resizeDir);
				}
				if (mouseOperation != value)
				{
					mouseOperation = value;
					if (mouseOperation != MouseOperationType.PreResizeFrame && mouseOperation != MouseOperationType.ResizeFrame)
					{
						this.Cursor = CustomCursor.OperationTypeCursors(value);
					}
					if (mouseOperation == MouseOperationType.AddLink)
					{
						arr					= Selection;
						if (arr.Length == 1 && arr[0] is Frame)
						{
							frame			= arr[0] as Frame;
							linkSourceView	= frameViewTable[frame] as BaseViews.IFrameView;
							this.Refresh	();
						}
					}
					else
					{
						linkSourceView		= null;
					}
					Refresh					();
					RaiseMouseOperationTypeChanged	();
				}
			} 
				
			get 
			{
				return mouseOperation;
			} 
		}

		/// <summary>
		/// Setting looks up the frame's view, so a frame without one clears the focus; only the
		/// focus overlay is repainted. The getter treats the focused object as a frame view.
		/// </summary>
		[BrowsableAttribute(false)]
		public Frame FocusedFrame 
		{
			set 
			{
			    if (value != null)
			    {
				    focusedObject = frameViewTable[value] as BaseViews.IWorkspaceObjectView;
			    }
			    else 
			    {
				    focusedObject = null;
			    }
			    Invalidate();
			}

			get 
			{
				if (focusedObject != null)
				{
				    return (focusedObject as BaseViews.IFrameView).BaseFrame;
				}
				else
				{
				    return null;
				}
			}
		}
		
		/// <summary>
		/// Model frames of the selected views, in list order.
		/// </summary>
		[BrowsableAttribute(false)]
		public Frame[] SelectedFrames 
		{
			get 
			{
				int count;
				int num;
				IFrameView[] views	= frameViews.Selection();
				Frame[] frames		= new Frame[views.Length];
				count				= views.Length - 1;
				num					= 0;
				if (count >= num)
				{
					count			= count + 1;
					do
					{
						frames[num]	= views[num].BaseFrame;
						num			= num + 1;
					} while (num != count);
				}
				return frames;
			}
		}
		
		/// <summary>
		/// Model links of the selected views, in list order.
		/// </summary>
		[BrowsableAttribute(false)]
		public Link[] SelectedLinks 
		{
			get 
			{
				int count;
				int num;
				ILinkView[] views	= linkViews.Selection();
				Link[] links		= new Link[views.Length];
				count				= views.Length - 1;
				num					= 0;
				if (count >= num)
				{
					count			= count + 1;
					do
					{
						links[num]	= views[num].BaseLink;
						num			= num + 1;
					} while (num != count);
				}
				return links;
			}
		}
		#endregion

		#region Public Events

		/// <summary>
		/// Each event accessor combines or removes delegates under MethodImplOptions.Synchronized,
		/// which locks on the control instance for every add or remove.
		/// </summary>
		public event System.Windows.Forms.KeyEventHandler HotKeyPressed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				hotKeyPressed = (System.Windows.Forms.KeyEventHandler)
				    System.Delegate.Combine(hotKeyPressed, value);
			}
				
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				hotKeyPressed = (System.Windows.Forms.KeyEventHandler)
				    System.Delegate.Remove(hotKeyPressed, value);
			}
		} 		

		public event System.EventHandler AfterFrameTextEdit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				afterFrameTextEdit = (System.EventHandler)
				    System.Delegate.Combine(afterFrameTextEdit, value);
			}
				
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				afterFrameTextEdit = (System.EventHandler)
				    System.Delegate.Remove(afterFrameTextEdit, value);
			}
		} 		
 
		/// <summary>
		/// Carries the logical drag offset; subscribers move the frames.
		/// </summary>
		public event ShiftEventHandler AfterSelectionDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				afterSelectionDrag = (ShiftEventHandler)
				    System.Delegate.Combine(afterSelectionDrag, value);
			}
				
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				afterSelectionDrag = (ShiftEventHandler)
				    System.Delegate.Remove(afterSelectionDrag, value);
			}
		} 
		
		/// <summary>
		/// Subscribers can set Cancel to stop DeleteSelection.
		/// </summary>
		public event System.ComponentModel.CancelEventHandler BeforeDelete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				beforeDelete = (System.ComponentModel.CancelEventHandler)
				    System.Delegate.Combine(beforeDelete, value);
			}
				
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				beforeDelete = (System.ComponentModel.CancelEventHandler)
				    System.Delegate.Remove(beforeDelete, value);
			}
		} 		 

		public event System.EventHandler BeforeFrameTextEdit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				beforeFrameTextEdit = (System.EventHandler)
				    System.Delegate.Combine(beforeFrameTextEdit, value);
			}
				
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				beforeFrameTextEdit = (System.EventHandler)
				    System.Delegate.Remove(beforeFrameTextEdit, value);
			}
		} 		

		public event System.EventHandler BeforeSelectionDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				beforeSelectionDrag = (System.EventHandler)
				    System.Delegate.Combine(beforeSelectionDrag, value);
			}
				
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				beforeSelectionDrag = (System.EventHandler)
				    System.Delegate.Remove(beforeSelectionDrag, value);
			}
		} 	 

		public event System.EventHandler FocusChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				focusChanged = (System.EventHandler)
				    System.Delegate.Combine(focusChanged, value);
			}
				
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				focusChanged = (System.EventHandler)
				    System.Delegate.Remove(focusChanged, value);
			}
		}

		/// <summary>
		/// Carries the logical click point in AddFrame mode.
		/// </summary>
		public event FrameAddRequestedEventHandler FrameAddRequested
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				frameAddRequested = (FrameAddRequestedEventHandler)
				    System.Delegate.Combine(frameAddRequested, value);
			}
				
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				frameAddRequested = (FrameAddRequestedEventHandler)
				    System.Delegate.Remove(frameAddRequested, value);
			}
		} 		 
		
		public event FrameDeleteRequestedEventHandler FrameDeleteRequested
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				frameDeleteRequested = (FrameDeleteRequestedEventHandler)
				    System.Delegate.Combine(frameDeleteRequested, value);
			}
				
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				frameDeleteRequested = (FrameDeleteRequestedEventHandler)
				    System.Delegate.Remove(frameDeleteRequested, value);
			}
		} 	

		public event FrameTextEditedEventHandler FrameTextEdited
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				frameTextEdited = (FrameTextEditedEventHandler)
				    System.Delegate.Combine(frameTextEdited, value);
			}
				
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				frameTextEdited = (FrameTextEditedEventHandler)
				    System.Delegate.Remove(frameTextEdited, value);
			}
		} 	

		/// <summary>
		/// Carries the new logical location and size, at least 2 by 2.
		/// </summary>
		public event FrameResizedEventHandler FrameResize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				frameResize = (FrameResizedEventHandler)
				    System.Delegate.Combine(frameResize, value);
			}
				
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				frameResize = (FrameResizedEventHandler)
				    System.Delegate.Remove(frameResize, value);
			}
		} 

		/// <summary>
		/// Carries the source and target frames chosen in AddLink mode.
		/// </summary>
		public event LinkAddRequestedEventHandler LinkAddRequested
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				linkAddRequested = (LinkAddRequestedEventHandler)
				    System.Delegate.Combine(linkAddRequested, value);
			}
				
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				linkAddRequested = (LinkAddRequestedEventHandler)
				    System.Delegate.Remove(linkAddRequested, value);
			}
		} 	

		public event LinkDeleteRequestedEventHandler LinkDeleteRequested
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				linkDeleteRequested = (LinkDeleteRequestedEventHandler)
				    System.Delegate.Combine(linkDeleteRequested, value);
			}
				
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				linkDeleteRequested = (LinkDeleteRequestedEventHandler)
				    System.Delegate.Remove(linkDeleteRequested, value);
			}
		} 
 		
		[CategoryAttribute("Property Changed")]
		[System.ComponentModel.DescriptionAttribute("Occurs when mouse operation mode changed")]
		public event System.EventHandler MouseOperationChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mouseOperationChanged = (System.EventHandler)
				    System.Delegate.Combine(mouseOperationChanged, value);
			}
				
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mouseOperationChanged = (System.EventHandler)
				    System.Delegate.Remove(mouseOperationChanged, value);
			}
		} 

		/// <summary>
		/// Raised once per outermost selection update rather than once per object.
		/// </summary>
		[System.ComponentModel.DescriptionAttribute("Occurs when set of selected object changed")]
		[CategoryAttribute("Property Changed")]
		public event System.EventHandler SelectionChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				selectionChanged = (System.EventHandler)
				    System.Delegate.Combine(selectionChanged, value);
			}
				
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				selectionChanged = (System.EventHandler)
				    System.Delegate.Remove(selectionChanged, value);
			}
		} 

		#endregion
		
		#region Public Properties
		
		/// <summary>
		/// Colors the band and the caption box. ApplyMetaData overwrites it from the project
		/// metadata.
		/// </summary>
		[BrowsableAttribute(true)]
		[DefaultValue(typeof (Color), "Navy")]
		public Color SelectionRectangleColor 
		{
			get 
			{
				return selectionRectangleColor;
			}

			set 
			{
				selectionRectangleColor = value;
				this.Invalidate();
			}
		}

		[BrowsableAttribute(true)]
		public System.Drawing.GraphicsUnit SizeUnit 
		{
			get 
			{
			    return sizeUnit;
			}

			set 
			{
				if (sizeUnit != value)
					sizeUnit = value;
			}
		}
		#endregion

		#region Construction and destruction
		/// <summary>
		/// The transform is created first because the scale, origin and conversion members all read
		/// it. The styles request user painting, opacity and double buffering, and
		/// backBufferEnabled is set just before the first UpdateBackBuffer, which creates the
		/// initial bitmap.
		/// </summary>
		public WorkspaceViewControl()
		{
			transform	= new Matrix();
			this.InitializeComponent();
			workspaceOrigin	= new Point(0, 0);
			workspaceSize	= new Size(2000, 2000);
			frameViews	= new BaseViews.FrameViewCollection();
			linkViews	= new BaseViews.LinkViewCollection();
			trackedSelection	= new BaseViews.WorkspaceObjectCollection();
			this.AutoScroll	= false;
			frameViewTable	= new System.Collections.Hashtable();
			linkViewTable	= new System.Collections.Hashtable();
			selectionRectangleColor	= System.Drawing.Color.Navy;
			sizeUnit	= GraphicsUnit.Pixel;
			// A 1 by 1 size with DockStyle.Fill leaves the real size to the parent.
			this.Size = new System.Drawing.Size(1, 1);
			this.Dock = DockStyle.Fill;
			this.SetStyle(
					System.Windows.Forms.ControlStyles.UserPaint |
					System.Windows.Forms.ControlStyles.Opaque |
					System.Windows.Forms.ControlStyles.ResizeRedraw |
					System.Windows.Forms.ControlStyles.Selectable | 
					System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
					System.Windows.Forms.ControlStyles.DoubleBuffer, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.ContainerControl, true);
			this.UpdateStyles();
			UpdateScrollBars();
			backBufferEnabled = true;
			UpdateBackBuffer();
		}
		#endregion
		
		#region structures
        /// <summary>
        /// Step sizes for the scroll bars: line steps fit in a byte and are set to 5, and page
        /// steps are the visible size in logical units.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        public struct WorkspaceScrollInfo 
		{
            public byte LineX;
            public byte LineY;
            public ushort PageX;
            public ushort PageY;
        }
		#endregion
	}
}
