namespace FendaTor.MindPad.Gui.BaseViews
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents graphical view of workspace objects, v.z., Frame views, Link Views...
    /// </summary>
    [GuidAttribute("230DEC7A-083F-45A4-8F1F-EF71A99117A8")]
    public interface IWorkspaceObjectView
    {
        /// <summary>
        /// When implemented, should return whether the object
        /// intersects with rectangle r.
        /// </summary>
        bool IntersectsWith(Rectangle r);

        /// <summary>
        /// When implemented, should paint the object on the given Graphics object.
        /// </summary>
        void Paint(Graphics g);

        /// <summary>
        /// When implemented, should paint the object's selection marking on g; it is separate from
        /// Paint, so each can be called alone.
        /// </summary>
        void PaintSelection(Graphics g);

        bool IsSelected { get; set; }
    }

}
