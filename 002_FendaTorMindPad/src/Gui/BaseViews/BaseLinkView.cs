/*
 * Draws and hit-tests a link between two frames on the workspace. Every geometric method reads
 * FLink, so SetLink must be called first. Endpoints come from each connected frame's "Location"
 * and "Size" values: either the two frame centers, or the points where the center-to-center line
 * meets each frame's bounds. Paint builds a pen from the current project's link style, which is
 * looked up by the link's StyleID. Its caps come from cap settings that the static constructor
 * deserializes once from an embedded resource. Focus, selection and owner are only stored here.
 */
using FendaTor.MindPad.AppInterface;
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.Gui.Globals;
using FendaTor.MindPad.Utils.LineCapSettings;
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace FendaTor.MindPad.Gui.BaseViews
{
	public class BaseLinkView : ILinkView, IWorkspaceObjectView
	{
		private Link FLink;
		private bool FIsFocused;
		private bool FIsSelected;
		private IProjectView FOwner;

		public static CustomLineCap[] CustomLineCaps;
		
		public static CapSettings FCapSettings;

		static BaseLinkView()
		{
			// Five fixed caps: 0 has an empty path, 1 an ellipse, 2 a diamond, 3 an open chevron
			// drawn as a stroke, and 4 a filled adjustable arrow.
			BaseLinkView.CustomLineCaps = new CustomLineCap[5];
			CustomLineCap linecap;
			GraphicsPath path;

			// The stream is closed in the finally block even when deserialization throws; `as`
			// leaves FCapSettings null if the result is not a CapSettings.
			Stream str = Assembly.GetExecutingAssembly().GetManifestResourceStream("ArrowCapOptions.dat");
			try 
			{
				XmlSerializer ser = new XmlSerializer(typeof(CapSettings));
				FCapSettings = ser.Deserialize(str) as CapSettings;
			}
			finally
			{
				str.Close();
			}

			BaseLinkView.CustomLineCaps[0] = new CustomLineCap(new GraphicsPath(), (GraphicsPath)null);

			linecap = new CustomLineCap(Globals.Unit.CreateEllipsePath(-3, -6, 6, 6), (GraphicsPath)null);
			linecap.WidthScale = 0.4f;
			BaseLinkView.CustomLineCaps[1] = linecap;

			linecap = new CustomLineCap(Globals.Unit.CreateDiamondPath(-3, -10, 6, 10), (GraphicsPath)null);
			linecap.WidthScale = 0.4f;
			linecap.BaseInset = 4f;
			BaseLinkView.CustomLineCaps[2] = linecap;

			path = new GraphicsPath();
			path.AddLine(-3, -8, 0, 0);
			path.AddLine(0, 0, 3, -8);

			// The chevron is passed as the stroke path rather than the fill path, so it draws as
			// two open lines meeting at the tip.
			linecap = new CustomLineCap((GraphicsPath)null, path);
			linecap.BaseInset = 1.8f;
			linecap.WidthScale = 0.4f;
			BaseLinkView.CustomLineCaps[3] = linecap;

			// The arrow is 6 wide and 8 high, and true makes it filled.
			linecap = new AdjustableArrowCap(6f, 8f, true);
			linecap.BaseInset = 20f;
			linecap.WidthScale = 0.4f;
			BaseLinkView.CustomLineCaps[4] = linecap;
		}
		
		internal Point GetFrameCenter(Frame frame)
		{
			Point location = (Point)frame["Location"];
			Size size = (Size)frame["Size"];
			// Integer division: Location (10,20) with Size (31,41) gives the center (25,40).
			return new Point(location.X+size.Width/2, location.Y+size.Height/2);
		}

		/// <summary>
		/// With centers true, both points are frame centers. Otherwise each point comes from
		/// RectLineIntersection, run on that frame's bounds with the line between both centers.
		/// </summary>
		internal void CalcEndPoints(ref Point pt1, ref Point pt2, bool centers)
		{
			if(centers)
			{
				pt1=GetFrameCenter(FLink.EndA.ConnectedFrame);
				pt2=GetFrameCenter(FLink.EndB.ConnectedFrame);
			}
			else
				unchecked
				{
					var centerA=GetFrameCenter(FLink.EndA.ConnectedFrame);
					var centerB=GetFrameCenter(FLink.EndB.ConnectedFrame);
					Globals.Unit.RectLineIntersection(GetFrameBounds(FLink.EndA.ConnectedFrame), centerA, centerB, out pt1);
					Globals.Unit.RectLineIntersection(GetFrameBounds(FLink.EndB.ConnectedFrame), centerA, centerB, out pt2);
				}
		}

		internal Rectangle GetFrameBounds(Frame frame)
		{
			Point location = (Point)frame["Location"];
			Size size = (Size)frame["Size"];
			return new Rectangle(location, size);
		}
		
		[Browsable(false)]
		public LinkStyle LinkStyle
		{
			get
			{
				// The style comes from whichever project is current in ProjectManager, indexed by
				// the link's StyleID.
				return ProjectManager.CurrentProject.LinkStyles[FLink.StyleID];
			}
		}

		// рисует точку контроля на конце данного линка
		public virtual void PaintSelection(Graphics g)
		{
			Point point1 = new Point();
			Point point2 = new Point();
			this.CalcEndPoints(ref point1, ref point2, false);
			Brush FillBrush =new SolidBrush(Color.Black);

			// Each marker is a 4x4 square centered on an endpoint: an endpoint at (10,10) gives
			// the rectangle (8,8,4,4).
			var r=new Rectangle(point1.X-2,point1.Y-2,4,4);
			g.FillRectangle(FillBrush,r);

			r=new Rectangle(point2.X-2,point2.Y-2,4,4);
			g.FillRectangle(FillBrush,r);
			FillBrush.Dispose();
		}

		public virtual void Paint(Graphics g)
		{
			Point point1 = new Point();
			Point point2 = new Point();
			this.CalcEndPoints(ref point1, ref point2,false);
			LinkStyle linkstyle = this.LinkStyle;
			Pen pen=new Pen(linkstyle.Color,(float)linkstyle.Width);
			LinkBrushStyle linkbrushstyle=linkstyle.BrushStyle;
			// Any other brush style keeps the pen's default dash style.
			switch(linkbrushstyle)
			{
				case LinkBrushStyle.Solid:
					pen.DashStyle=DashStyle.Solid;
					break;
				case LinkBrushStyle.Dashed:
					pen.DashStyle=DashStyle.Dash;
					break;
				case LinkBrushStyle.Dotted:
					pen.DashStyle=DashStyle.Dot;
					break;
			}

			CustomLineCap clstart;
			// Caps are created on each paint from FCapSettings and scaled by the style's width;
			// they are disposed after the line is drawn.
			if(linkstyle.StartCap!= LinkCapStyle.NoneCap)
			{
				clstart=FCapSettings.CreateLineCap(linkstyle.StartCap,linkstyle.Width);
				pen.CustomStartCap=clstart;
			}
			else
				clstart=null;
			
			CustomLineCap clEnd;
			if(linkstyle.EndCap!=LinkCapStyle.NoneCap)
			{
				clEnd=FCapSettings.CreateLineCap(linkstyle.EndCap,linkstyle.Width);
				pen.CustomEndCap=clEnd;
			}
			else
				clEnd=null;

			g.DrawLine(pen,point1,point2);
			if(clstart!=null)
				clstart.Dispose();
			if(clEnd!=null)
				clEnd.Dispose();
			pen.Dispose();
		}

		public bool IntersectsWith(Rectangle r)
		{
			Point point1 = new Point(), point2 = new Point();
			this.CalcEndPoints(ref point1, ref point2, false);
			// A quick accept when either clipped endpoint lies inside r. Otherwise the result
			// depends on the segment crossing r, and the intersection point is discarded.
			if(r.Contains(point1)||r.Contains(point2))
				return true;
			Point fakepoint;
			return Globals.Unit.RectLineIntersection(r, point1, point2,out fakepoint);
		}

		public bool HitTest(Point pt)
		{
			Point point1 = new Point(), point2 = new Point();
			// Centers are used here, unlike painting, so the stretch of line inside each frame
			// also counts as a hit. If both centers coincide, nothing is hit.
			this.CalcEndPoints(ref point1, ref point2,true);
			if(point1==point2)
				return false;

			// The bounding-box test comes first, the box widened by the same 3 pixels so that
			// straight horizontal and vertical links can be hit. A point then hits only within 3
			// pixels of the line.
			if(!Rectangle.Inflate(Globals.Unit.NormalizeRectangle(new Rectangle(point1.X, point1.Y, point2.X-point1.X, point2.Y-point1.Y)), 3, 3).Contains(pt))
				return false;
			return Globals.Unit.DistanceToLine(point1, point2, pt)<=3;
		}

		/// <summary>
		/// Returns the same border-clipped endpoints that Paint and PaintSelection draw.
		/// </summary>
		public void GetEndPoints(out Point pt1, out Point pt2)
		{
			pt1 = new Point();
			pt2 = new Point();
			CalcEndPoints(ref pt1, ref pt2,false);
		}

		public void SetLink(Link l)
		{
			this.FLink = l;
		}

#region Interface IWorkspaceObjectView
		public Link BaseLink
		{
			get
			{
				return this.FLink;
			}
		}
		/// <summary>
		/// The setters only store the flag; nothing here repaints.
		/// </summary>
		public bool IsFocused
		{
			get
			{
				return this.FIsFocused;
			}
			set
			{
				this.FIsFocused = value;
			}
		}
		public bool IsSelected
		{
			get
			{
				return this.FIsSelected;
			}
			set
			{
				this.FIsSelected = value;
			}
		}
		public IProjectView Owner
		{
			get
			{
				return this.FOwner;
			}
			set
			{
				this.FOwner = value;
			}
		}
#endregion
	}
}
