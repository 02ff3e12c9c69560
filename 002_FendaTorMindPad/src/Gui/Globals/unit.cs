namespace FendaTor.MindPad.Gui.Globals;

using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Organization;
using Borland.Delphi;
using Borland.Delphi.System;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static Borland.Delphi.System.Unit;
using static FendaTor.MindPad.DataModel.Core.Unit;
using static FendaTor.MindPad.DataModel.Organization.Unit;
using static Borland.Delphi.Unit;

// This unit contains special functions and classes to support GDI+.
public class Unit
{
	// Gets the 'typeID' and 'version' AssemblyInfo-specified data.
	public static void GetAssemblyTypeInfo([In]System.Reflection.Assembly assm, out string TypeID, out string version)
	{
		// Only a GuidAttribute declared on the assembly itself counts, because inherit is false;
		// without one this throws ApplicationException and TypeID stays unassigned.
		object[] attr = assm.GetCustomAttributes(typeof(GuidAttribute), false);
		if (attr.Length > 0)
			TypeID = (attr[0] as GuidAttribute).Value;
		else
			throw new ApplicationException("Assembly has no Guid");
		attr = null;
		version = assm.GetName().Version.ToString(2);
	}

	// This function creates a rounded rectangle GraphicsPath.
	public static GraphicsPath CreateRoundedRectPath(int x, int y, int width, int height, int radius)
	{
		Rectangle r = new Rectangle(x, y, width, height);
		return CreateRoundedRectPath(r, radius);
	}

	// This function creates a rounded rectangle GraphicsPath.
	public static GraphicsPath CreateRoundedRectPath(Point startPt, Size rectSize, int Radius)
	{
		Rectangle r = new Rectangle(startPt, rectSize);
		return CreateRoundedRectPath(r, Radius);
	}

	// This function creates a rounded rectangle GraphicsPath.
	public static GraphicsPath CreateRoundedRectPath(Rectangle r, int Radius)
	{
		// Normalize first so a rectangle with negative width or height is compared against the
		// diameter by its real size.
		r = NormalizeRectangle(r);
		int diameter = Radius * 2;
		GraphicsPath res;
		// If a side is no longer than two radii, the corner arcs would overlap, so a plain
		// rectangle is used instead. With radius 5, a width of 10 gives a rectangle.
		if (r.Width <= diameter || r.Height <= diameter)
			res = CreateRectPath(r);
		else
		{
			// Right and bottom are the last pixel inside r, matching CreateRectPath's one-pixel
			// shrink: x 0, width 100 gives right 99.
			int rectRight = r.Left + r.Width - 1;
			int rectBottom = r.Top + r.Height - 1;

			res = new GraphicsPath();
			// Arcs go clockwise from top-left; GraphicsPath joins consecutive arcs with straight
			// lines, so this order produces the straight edges, and CloseFigure adds the left one.
			res.AddArc(r.Left, r.Top, diameter, diameter, 180.0F, 90.0F);
			res.AddArc(rectRight - diameter, r.Top, diameter, diameter, 270.0F, 90.0F);
			res.AddArc(rectRight - diameter, rectBottom - diameter, diameter, diameter, 0.0F, 90.0F);
			res.AddArc(r.Left, rectBottom - diameter, diameter, diameter, 90.0F, 90.0F);
			res.CloseFigure();
		}
		return res;
	}

	// This function creates a rectangle GraphicsPath.
	public static GraphicsPath CreateRectPath(int x, int y, int width, int Height)
	{
		Rectangle r = new Rectangle(x, y, width, Height);
		return CreateRectPath(r);
	}

	// This function creates a rectangle GraphicsPath.
	public static GraphicsPath CreateRectPath(Point startPt, Size rectSize)
	{
		Rectangle r = new Rectangle(startPt, rectSize);
		return CreateRectPath(r);
	}

	// This function creates a rectangle GraphicsPath.
	public static GraphicsPath CreateRectPath(Rectangle r)
	{
		r = NormalizeRectangle(r);
		// Shrinking by one puts the right and bottom edges on the last pixel inside r; an input
		// side under 3 leaves less than 2 and yields an empty figure.
		r = new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1);
		GraphicsPath res = new GraphicsPath();
		if (r.Height < 2 || r.Width < 2)
			res.AddRectangle(Rectangle.Empty);
		else
			res.AddRectangle(r);
		return res;
	}

	// This function creates a diamond GraphicsPath.
	public static GraphicsPath CreateDiamondPath(int x, int y, int width, int Height)
	{
		Rectangle r = new Rectangle(x, y, width, Height);
		return CreateDiamondPath(r);
	}

	// This function creates a diamond GraphicsPath.
	public static GraphicsPath CreateDiamondPath(Point startPt, Size rectSize)
	{
		Rectangle r = new Rectangle(startPt, rectSize);
		return CreateDiamondPath(r);
	}

	// This function creates a diamond GraphicsPath.
	public static GraphicsPath CreateDiamondPath(Rectangle r)
	{
		// Integer halving rounds down (width 7 gives 3). Unlike the rectangle paths, r is neither
		// normalized nor shrunk, so vertices lie on r.Right and r.Bottom.
		int xCenter = r.Width / 2;
		int yCenter = r.Height / 2;
		byte[] types = new byte[5];
		types[0] = (byte)PathPointType.Line;
		types[1] = (byte)PathPointType.Line;
		types[2] = (byte)PathPointType.Line;
		types[3] = (byte)PathPointType.Line;
		types[4] = (byte)PathPointType.Line;
		Point[] points = new Point[5];
		points[0] = new Point(r.Left + xCenter, r.Top);
		points[1] = new Point(r.Left + r.Width, r.Top + yCenter);
		points[2] = new Point(r.Left + xCenter, r.Top + r.Height);
		points[3] = new Point(r.Left, r.Top + yCenter);
		// The fifth point repeats the first to bring the outline back to its start; no point
		// carries the close-subpath flag.
		points[4] = new Point(r.Left + xCenter, r.Top);
		return new GraphicsPath(points, types);
	}


	public static GraphicsPath CreateDiamondPath(float x, float y, float width, float Height) => CreateDiamondPath(new RectangleF(x, y, width, Height));


	public static GraphicsPath CreateDiamondPath(PointF startPt, SizeF rectSize) => CreateDiamondPath(new RectangleF(startPt, rectSize));


	public static GraphicsPath CreateDiamondPath(RectangleF r)
	{
		// Float halving keeps the fractional center, so width 7 gives 3.5.
		float xCenter = (float)(r.Width / 2.0);
		float yCenter = (float)(r.Height / 2.0);
		byte[] types = new byte[5];
		types[0] = (byte)PathPointType.Line;
		types[1] = (byte)PathPointType.Line;
		types[2] = (byte)PathPointType.Line;
		types[3] = (byte)PathPointType.Line;
		types[4] = (byte)PathPointType.Line;
		PointF[] points = new PointF[5];
		points[0] = new PointF(r.Left + xCenter, r.Top);
		points[1] = new PointF(r.Left + r.Width, r.Top + yCenter);
		points[2] = new PointF(r.Left + xCenter, r.Top + r.Height);
		points[3] = new PointF(r.Left, r.Top + yCenter);
		points[4] = new PointF(r.Left + xCenter, r.Top);
		return new GraphicsPath(points, types);
	}

	// This function creates an ellipse GraphicsPath.
	public static GraphicsPath CreateEllipsePath(int x, int y, int width, int height)
	{
		Rectangle r = new Rectangle(x, y, width, height);
		return CreateEllipsePath(r);
	}

	// This function creates an ellipse GraphicsPath.
	public static GraphicsPath CreateEllipsePath(Point startPt, Size rectSize)
	{
		Rectangle r = new Rectangle(startPt, rectSize);
		return CreateEllipsePath(r);
	}

	// This function creates an ellipse GraphicsPath.
	public static GraphicsPath CreateEllipsePath(Point pt, int rx, int ry)
	{
		// Builds the bounding box from center and radii: center x 50 with rx 10 gives left 40,
		// width 20.
		Rectangle r = new Rectangle(pt.X - rx, pt.Y - ry, rx * 2, ry * 2);
		return CreateEllipsePath(r);
	}

	// This function creates an ellipse GraphicsPath.
	public static GraphicsPath CreateEllipsePath(Rectangle r)
	{
		GraphicsPath res = new GraphicsPath();
		res.AddEllipse(r);
		return res;
	}


	// This function creates an ellipse GraphicsPath.
	public static GraphicsPath CreateEllipsePath(float x, float y, float width, float height)
	{
		RectangleF r = new RectangleF(x, y, width, height);
		return CreateEllipsePath(r);
	}


	// This function creates an ellipse GraphicsPath.
	public static GraphicsPath CreateEllipsePath(PointF startPt, SizeF rectSize)
	{
		RectangleF r = new RectangleF(startPt, rectSize);
		return CreateEllipsePath(r);
	}


	// This function creates an ellipse GraphicsPath.
	public static GraphicsPath CreateEllipsePath(PointF pt, float rx, float ry)
	{
		RectangleF r = new RectangleF(
			pt.X - rx, pt.Y - ry, rx * 2, ry * 2);
		return CreateEllipsePath(r);
	}


	// This function creates an ellipse GraphicsPath.
	public static GraphicsPath CreateEllipsePath(RectangleF r)
	{
		GraphicsPath res = new GraphicsPath();
		res.AddEllipse(r);
		return res;
	}

	// Returns the distance between a point and a line specified by two points belonging to the line.
	public static double DistanceToLine(Point StartPt, Point EndPt, Point TargetPt)
	{
		// Uses the infinite line Ax + By + C = 0 through both points, not the segment. Start
		// (0,0), end (10,0), target (5,3) gives |-30| / 10 = 3. If both points coincide, A, B and
		// C are zero and the result is NaN.
		double A = EndPt.Y - StartPt.Y;
		double B = StartPt.X - EndPt.X;
		double C = StartPt.Y * EndPt.X - StartPt.X * EndPt.Y;
		return Math.Abs((A * TargetPt.X + B * TargetPt.Y + C) / Math.Sqrt(A * A + B * B));
	}

	// Returns the center point of a rectangle.
	public static Point GetRectangleCenter(Rectangle r) => new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);

	// Returns whether two lines (AB and CD) intersect or not. If they intersect, then theintersection point is returned in the Pt variable.
	public static bool LinesIntersection(Point a, Point b, Point c, Point d, out Point pt)
	{
		// Tests the finite segments AB and CD. U is the cross product of their directions; with
		// integer inputs any nonzero U is at least 1, so the threshold only rejects parallel or
		// collinear segments, overlapping ones included.
		double cl, s, U; int n;
		double ABdx = b.X - a.X;
		double ABdy = b.Y - a.Y;
		double CDdx = d.X - c.X;
		double CDdy = d.Y - c.Y;
		double ACdx = a.X - c.X;
		double ACdy = a.Y - c.Y;
		pt = new Point(0, 0);
		if (Math.Abs(U = CDdy * ABdx - CDdx * ABdy) < 1E-08)
			return false;
		else
		{
			// Multiplying by the sign of U lets one range check work for either orientation. This
			// cl equals t*U for the position along CD; 0 to |U| means t is between 0 and 1, and
			// endpoints count.
			n = Math.Sign(U);
			cl = n * (ABdx * ACdy - ABdy * ACdx);
			if (cl < 0 || cl > n * U)
				return false;
			else
			{
				// This cl is s*U, the position along AB. A(0,0) B(10,0) C(5,-5) D(5,5) gives U
				// 100, cl 50, s 0.5 and pt (5,0).
				cl = n * (CDdx * ACdy - CDdy * ACdx);
				if (cl < 0 || cl > n * U)
					return false;
				else
				{
					s = Math.Abs(cl / U);
					pt = new Point((int)Math.Round(a.X + s * ABdx), (int)Math.Round(a.Y + s * ABdy));
					return true;
				}
			}
		}
	}

	// Normalizes a rectangle so its Height and Width always are positive. This way rectangle
	// is put to its normalized form.
	public static Rectangle NormalizeRectangle(Rectangle r)
	{
		Rectangle res = r;
		// Normalize the rectangle so it doesn't have negative
		// Height/Width.
		if (res.Width < 0)
		{
			// X 10 with width -4 becomes X 6 with width 4. Rectangle is a struct, so r itself is
			// unchanged.
			res.X = res.X + res.Width;
			res.Width = -res.Width;
		}
		if (res.Height < 0)
		{
			res.Y = res.Y + res.Height;
			res.Height = -res.Height;
		}
		return res;
	}

	// Computes whether a rectangle edge (one at a time) intersects a line extending from the rectangle.
	public static bool RectLineIntersection(Rectangle r, Point pt1, Point pt2, out Point pt)
	{
		// Edges are tried top, bottom, left, right, and && stops at the first hit, so pt is that
		// edge's crossing, not necessarily the one nearest pt1. The edges use the full width and
		// height without the one-pixel shrink.
		bool res = true;
		if (
			!LinesIntersection(new Point(r.Left, r.Top),
							   new Point(r.Left + r.Width, r.Top), pt1, pt2, out pt)
							   &&
							   !LinesIntersection(new Point(r.Left, r.Top + r.Height),
							   new Point(r.Left + r.Width, r.Top + r.Height), pt1, pt2, out pt)
							   &&
							   !LinesIntersection(new Point(r.Left, r.Top),
							   new Point(r.Left, r.Top + r.Height), pt1, pt2, out pt)
							   &&
							   !LinesIntersection(new Point(r.Left + r.Width, r.Top),
							   new Point(r.Left + r.Width, r.Top + r.Height), pt1, pt2, out pt))
		{
			pt = new Point(0, 0);
			res = false; // no intersection
		}
		return res;
	}
}
