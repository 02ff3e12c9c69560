/*
 * Carries two integer offsets, dX and dY, that are given at construction and that handlers can
 * change afterwards; Browsable(false) keeps both out of property grids.
 */
namespace FendaTor.MindPad.Gui.Controls
{
    public class ShiftEventArgs : System.EventArgs
    {
        private int FdX;
        private int FdY;

        public ShiftEventArgs(int _dx, int _dy)
            : base()
        {
            FdX = _dx;
            FdY = _dy;
        }

        [System.ComponentModel.Browsable(false)]
        public int dX
        {
            get { return FdX; }
            set { FdX = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public int dY
        {
            get { return FdY; }
            set { FdY = value; }
        }

    } 
}
