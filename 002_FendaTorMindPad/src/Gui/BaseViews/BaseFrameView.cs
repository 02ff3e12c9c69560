/*
 * BaseFrameView shows a data-model Frame as a box that can be drawn and hit-tested. Its position,
 * size and text are kept in the frame's "Location", "Size" and "Text" attributes, not in fields.
 * Its style comes from the owner's project, so SetFrame must be called before the Owner setter,
 * which looks up the frame's "Style" name in that project's ObjectStyles. A later change to the
 * frame's "Style" attribute repeats the lookup. The outline path is cached and rebuilt only when
 * the style's shape or the client rectangle changes; Paint, HitTest and OutlinePath all read that
 * cache.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.BaseViews
{
  public class BaseFrameView : IFrameView, IWorkspaceObjectView
  {
    /// <summary>
    /// This flag and FSelected are only stored here; nothing in this class reads them while
    /// painting, and PaintSelection draws its handles without checking IsSelected.
    /// </summary>
    private bool FFocused;
    private bool FSelected;
    /// <summary>
    /// Cached outline built by CheckShapeOutline; the old path is disposed each time it is rebuilt.
    /// </summary>
    private GraphicsPath FOutline;
    private IProjectView FOwner;
    private ObjectStyle FStyle;
    /// <summary>
    /// This field and FClientRect record what FOutline was built for. Both start at default values,
    /// so if the first style's shape is the enum's zero value and the client rectangle is empty, no
    /// outline is built and FOutline stays null.
    /// </summary>
    private Shape FShape;
    private Rectangle FClientRect;

    protected Frame FFrame;
    /// <summary>
    /// Shared template that PaintText copies on every paint, so the alignment changes made there
    /// never reach this instance.
    /// </summary>
    protected static StringFormat FStringFormat;

    public Frame BaseFrame
    {
      get { return FFrame; }
    }

    public IProjectView Owner
    {
      get { return FOwner; }
      set { SetOwner(value); }
    }

    public bool IsSelected
    {
      get { return FSelected; }
      set { FSelected = value; }
    }

    public bool IsFocused
    {
      get { return FFocused; }
      set { FFocused = value; }
    }

    public GraphicsPath OutlinePath
    {
      get { return GetOutlinePath(); }
    }

    [Browsable(false)]
    public Color BackColor
    {
      get
      {
        if (FStyle != null)
          return FStyle.BackColor;
        else
          return Color.Empty;
      }
    }

    [Browsable(false)]
    public Color BorderColor
    {
      get
      {
        if (FStyle != null)
          return FStyle.BorderColor;
        else
          return Color.Empty;
      }
    }

    [Browsable(false)]
    public Font Font
    {
      get
      {
        if (FStyle != null)
          return FStyle.Font;
        else
          return null;
      }
    }

    [Browsable(false)]
    public Color ForeColor
    {
      get
      {
        if (FStyle != null)
          return FStyle.ForeColor;
        else
          return Color.Empty;
      }
    }

    [Browsable(false)]
    public ContentAlignment TextAlign
    {
      get
      {
        if (FStyle != null)
          return FStyle.TextAlign;
        else
          return ContentAlignment.TopCenter;
      }
    }

    [Browsable(false)]
    public string Text
    {
      get
      {
        if (FFrame != null)
          return FFrame["Text"].ToString();
        else
          return "";
      }
      set
      {
        if (FFrame != null)
          FFrame["Text"] = value;
      }
    }

    public Rectangle ClientRectangle
    {
      get { return GetClientRectangle(); }
    }

    public int Height
    {
      get { return GetHeight(); }
      set { SetHeight(value); }
    }

    public int Left
    {
      get { return GetLeft(); }
      set { SetLeft(value); }
    }

    public Point Location
    {
      get { return GetLocation(); }
      set { SetLocation(value); }
    }

    public Size Size
    {
      get { return GetSize(); }
      set { SetSize(value); }
    }

    public int Top
    {
      get { return GetTop(); }
      set { SetTop(value); }
    }

    public int Width
    {
      get { return GetWidth(); }
      set { SetWidth(value); }
    }

    /// <summary>
    /// Text is centred horizontally by default and cut off with an ellipsis when it does not fit
    /// the text rectangle.
    /// </summary>
    static BaseFrameView()
    {
      FStringFormat = new StringFormat();
      FStringFormat.Alignment = StringAlignment.Center;
      FStringFormat.Trimming = StringTrimming.EllipsisCharacter;
    }

    /// <summary>
    /// Only "Style" changes are handled here. Changes to Location or Size are noticed later, when
    /// CheckShapeOutline compares the client rectangle with FClientRect.
    /// </summary>
    private void AttributeChanged(object d, AttributeValueChangedEventArgs e)
    {
      if (string.Compare(e.AttributeName, "Style", StringComparison.Ordinal) == 0)
        CheckStyle();
    }

    private Rectangle GetClientRectangle()
    {
      return new Rectangle(Location, Size);
    }

    /// <summary>
    /// These getters return 0 without a frame. Otherwise they read the whole Size or Location
    /// attribute and pick one component from it.
    /// </summary>
    private int GetHeight()
    {
      if (FFrame != null)
        return Size.Height;
      else
        return 0;
    }

    private int GetLeft()
    {
      if (FFrame != null)
        return Location.X;
      else
        return 0;
    }

    /// <summary>
    /// The cast unboxes the attribute, so it must hold a Point; a null or different value throws.
    /// </summary>
    private Point GetLocation()
    {
      if (FFrame != null)
        return (Point)FFrame["Location"];
      else
        return Point.Empty;
    }

    private Size GetSize()
    {
      if (FFrame != null)
        return (Size)FFrame["Size"];
      else
        return Size.Empty;
    }

    private int GetTop()
    {
      if (FFrame != null)
        return Location.Y;
      else
        return 0;
    }

    private int GetWidth()
    {
      if (FFrame != null)
        return Size.Width;
      else
        return 0;
    }

    /// <summary>
    /// The frame stores Size as a single attribute, so the whole value is rebuilt. For example,
    /// 80x40 with SetHeight(60) writes 80x60 back.
    /// </summary>
    private void SetHeight(int Value)
    {
      if (FFrame != null)
      {
        Size s = Size;
        Size = new Size(s.Width, Value);
      }
    }

    private void SetLeft(int Value)
    {
      if (FFrame != null)
      {
        Point p = Location;
        Location = new Point(Value, p.Y);
      }
    }

    private void SetLocation(Point Value)
    {
      if (FFrame != null)
        FFrame["Location"] = Value;
    }

    private void SetSize(Size Value)
    {
      if (FFrame != null)
        FFrame["Size"] = Value;
    }

    private void SetTop(int Value)
    {
      if (FFrame != null)
      {
        Point p = Location;
        Location = new Point(p.X, Value);
      }
    }

    private void SetWidth(int Value)
    {
      if (FFrame != null)
      {
        Size s = Size;
        Size = new Size(Value, s.Height);
      }
    }

    /// <summary>
    /// Can return null if no style has been resolved. The returned instance is disposed at the next
    /// rebuild, so callers should not keep it.
    /// </summary>
    private GraphicsPath GetOutlinePath()
    {
      // outlinepath ähnelt clientrectangle, unterscheidet sich aber bei diamond etc. shape
      CheckShapeOutline();
      return FOutline;
    }

    /// <summary>Paints frame and all childs</summary>
    /// <param name="g">graphics- objects</param>
    public virtual void Paint(Graphics g)
    {
      CheckShapeOutline();
      // FOutline is null until a style has been resolved, and FStyle is null again once the
      // style is lost; without a style nothing is painted.
      if (FOutline != null && FStyle != null)
      {
        PaintBackround(g);
        PaintText(g);
      }
    }

    /// <summary>Paints background elements</summary>
    /// <param name="g">Handle to the graphics object</param>
    protected virtual void PaintBackround(Graphics g)
    {
      // This relies on Paint having checked that FStyle and FOutline are not null. A background
      // image is tiled across the outline; otherwise BackColor fills it. The border is drawn
      // afterwards so the fill does not cover it.
      Brush brush;
      Pen cpen;
      Image bmp;

      cpen = new Pen(BorderColor);
      bmp = FStyle.BackGroundImage;
      if (bmp != null)
        brush = new TextureBrush(bmp, WrapMode.Tile);
      else
        brush = new SolidBrush(BackColor);
      g.FillPath(brush, FOutline);
      g.DrawPath(cpen, FOutline);
      cpen.Dispose();
      brush.Dispose();
    }

    /// <summary>Paints text elements</summary>
    /// <param name="g">Handle to the graphics object</param>
    protected virtual void PaintText(Graphics g)
    {
      Brush brush;
      Rectangle rect;
      StringFormat sf;

      brush = new SolidBrush(ForeColor);
      rect = GetTextRectangle();
      sf = new StringFormat(FStringFormat);
      // Alignment sets the horizontal position and LineAlignment the vertical one. A value not
      // listed keeps the template's centred horizontal alignment and the default line alignment.
      switch (TextAlign)
      {
        case ContentAlignment.TopLeft:
          sf.Alignment = StringAlignment.Near;
          sf.LineAlignment = StringAlignment.Near;
          break;
        case ContentAlignment.TopCenter:
          sf.Alignment = StringAlignment.Center;
          sf.LineAlignment = StringAlignment.Near;
          break;
        case ContentAlignment.TopRight:
          sf.Alignment = StringAlignment.Far;
          sf.LineAlignment = StringAlignment.Near;
          break;
        case ContentAlignment.MiddleLeft:
          sf.Alignment = StringAlignment.Near;
          sf.LineAlignment = StringAlignment.Center;
          break;
        case ContentAlignment.MiddleCenter:
          sf.Alignment = StringAlignment.Center;
          sf.LineAlignment = StringAlignment.Center;
          break;
        case ContentAlignment.MiddleRight:
          sf.Alignment = StringAlignment.Far;
          sf.LineAlignment = StringAlignment.Center;
          break;
        case ContentAlignment.BottomLeft:
          sf.Alignment = StringAlignment.Near;
          sf.LineAlignment = StringAlignment.Far;
          break;
        case ContentAlignment.BottomCenter:
          sf.Alignment = StringAlignment.Center;
          sf.LineAlignment = StringAlignment.Far;
          break;
        case ContentAlignment.BottomRight:
          sf.Alignment = StringAlignment.Far;
          sf.LineAlignment = StringAlignment.Far;
          break;
      }
      g.DrawString(Text, Font, brush, (RectangleF)rect, sf);
      brush.Dispose();
    }

    /// <summary>HitTest on Frame</summary>
    /// <param name="pt">Query Point</param>
    /// <returns>True, if pt is within outline of Frame</returns>
    public virtual bool HitTest(Point pt)
    {
      // Builds the outline as Paint does. A frame whose style was never resolved has none and
      // is not hit.
      CheckShapeOutline();
      return FOutline != null && FOutline.IsVisible(pt);
    }

    /// <summary>
    /// This uses the bounding client rectangle, not the outline, so the corners outside a diamond
    /// or ellipse also count.
    /// </summary>
    public bool IntersectsWith(Rectangle r)
    {
      return ClientRectangle.IntersectsWith(r);
    }

    /// <summary>
    /// Draws a 5x5 black handle at each corner. For a rectangle (10,20,100,50), the handles start
    /// at (6,16), (109,16), (109,69) and (6,69), and each one covers its corner pixel.
    /// </summary>
    public virtual void PaintSelection(Graphics g)
    {
      Brush b;
      Rectangle r, cr;

      b = new SolidBrush(Color.Black);
      r = ClientRectangle;
      cr = new Rectangle(r.Left - 4, r.Top - 4, 5, 5);
      g.FillRectangle(b, cr);
      cr.Offset(r.Width + 3, 0);
      g.FillRectangle(b, cr);
      cr.Offset(0, r.Height + 3);
      g.FillRectangle(b, cr);
      cr.Offset(-r.Width - 3, 0);
      g.FillRectangle(b, cr);
      b.Dispose();
    }

    /// <summary>
    /// A view is bound to a single frame: binding it to a different frame throws. Passing null
    /// removes the attribute handler from the current frame, after which another frame may be set.
    /// </summary>
    public virtual void SetFrame(Frame f)
    {
      if (FFrame != null && f != null && !object.Equals(FFrame, f))
        throw new DataModelIntegrityException("Frame View is already initialized with Frame");
      if (f == null)
      {
        if (FFrame != null)
          FFrame.AttributeValueChanged -= AttributeChanged;
      }
      else
        f.AttributeValueChanged += AttributeChanged;
      FFrame = f;
    }

    private void SetOwner(IProjectView Value)
    {
      // The frame must come first because CheckStyle reads its "Style" attribute. A null
      // owner is always accepted and clears the style.
      if (FFrame == null && Value != null)
        throw new ArgumentException("BaseFrame must be assigned before IFrameView.Owner");
      FOwner = Value;
      CheckStyle();
    }

    private Project GetCurrentProject()
    {
      if (Owner != null)
        return Owner.GetProject();
      else
        return null;
    }

    /// <summary>Updates the text rectangle</summary>
    /// <returns>the text area</returns>
    protected virtual Rectangle GetTextRectangle()
    {
      TextMargins margins;
      int rx, ry;
      Rectangle rect;
      Rectangle Result;

      if (FStyle == null)
        return Rectangle.Empty;

      switch (FStyle.FrameShape)
      {
        case Shape.Rectangle:
          Result = ClientRectangle;
          break;
        case Shape.RoundedRectangle:
          Result = ClientRectangle;
          Result.Inflate(-2, -2);
          break;
        case Shape.Diamond:
          Result = ClientRectangle;
          Result.Inflate(-Result.Width / 4, -Result.Height / 4);
          break;
        case Shape.Ellipse:
          rect = ClientRectangle;
          // Width / 2 is integer division. The factor √2/2 gives the half-size of the largest
          // rectangle that fits inside the ellipse. For a 100x60 ellipse at (0,0), rx =
          // round(35.36) = 35 and ry = round(21.21) = 21, so the result is (15,9,70,42) after the
          // offset.
          rx = (int)Math.Round(rect.Width / 2 * Math.Sqrt(2) / 2);
          ry = (int)Math.Round(rect.Height / 2 * Math.Sqrt(2) / 2);
          Result = new Rectangle(-rx, -ry, 2 * rx, 2 * ry);
          Result.Offset(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
          break;
        default:
          Result = ClientRectangle;
          break;
      }
      margins = FStyle.TextMargins;
      Result.X = Result.X + (int)margins.Left;
      Result.Y = Result.Y + (int)margins.Top;
      Result.Width = Result.Width - (int)margins.Left - (int)margins.Right;
      Result.Height = Result.Height - (int)margins.Top - (int)margins.Bottom;
      return Result;
    }

    /// <summary>
    /// Does nothing without a style, so any earlier outline is kept. An unknown shape throws
    /// DataModelException, both here and during Paint and HitTest.
    /// </summary>
    private void CheckShapeOutline()
    {
      if (FStyle != null)
        if (FShape != FStyle.FrameShape || ClientRectangle != FClientRect)
        {
          if (FOutline != null)
            FOutline.Dispose();
          switch (FStyle.FrameShape)
          {
            case Shape.Rectangle:
              FOutline = Globals.Unit.CreateRectPath(ClientRectangle);
              break;
            case Shape.RoundedRectangle:
              FOutline = Globals.Unit.CreateRoundedRectPath(ClientRectangle, 4);
              break;
            case Shape.Diamond:
              FOutline = Globals.Unit.CreateDiamondPath(ClientRectangle);
              break;
            case Shape.Ellipse:
              FOutline = Globals.Unit.CreateEllipsePath(ClientRectangle);
              break;
            default:
              throw new DataModelException("Unsupported Frame Shape");
          }
          // The client rectangle and shape are stored only after a successful build, so the next
          // call skips the rebuild until one of them changes.
          FClientRect = ClientRectangle;
          FShape = FStyle.FrameShape;
        }
    }

    private void CheckStyle()
    {
      Project p;

      // The style is cleared first so an old style does not survive a lost owner, project or
      // frame. The "as string" cast gives null when the attribute is not a string.
      FStyle = null;
      if (FFrame != null)
      {
        p = GetCurrentProject();
        if (p != null)
          FStyle = p.ObjectStyles[FFrame["Style"] as string];
      }
    }
  }
}
