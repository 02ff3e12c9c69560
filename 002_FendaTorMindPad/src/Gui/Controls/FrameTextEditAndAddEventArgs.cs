/*
 * Event argument types for a frame text edit, which carries the frame and its new text, and for a
 * request to add a frame at given X and Y coordinates.
 */
using System;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.Controls
{
    public partial class FrameTextEditEventArgs : System.EventArgs
    {
        private string ftText;
        private Frame ftFrame;

        public FrameTextEditEventArgs(Frame f, string newText) : base()
        {
            ftFrame = f;
            ftText = newText;
        }

        /// <summary>
        /// Both Frame and Text are settable, so handlers can replace the values they were given.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Frame Frame
        {
            get { return ftFrame; }
            set { ftFrame = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public string Text
        {
            get { return ftText; }
            set { ftText = value; }
        }

    }

  	public partial class FrameAddRequestedEventArgs : System.EventArgs
	{
        /// <summary>
        /// X and Y are read-only to outside callers, but code in the same assembly can change these
        /// fields directly.
        /// </summary>
        internal int xx;
        internal int yy;

        public FrameAddRequestedEventArgs(int AX, int AY) : base()
        {
            xx = AX;
            yy = AY;
        }

        [System.ComponentModel.Browsable(false)]
        public int X
        {
            get { return xx; }
        }

        [System.ComponentModel.Browsable(false)]
        public int Y
        {
            get { return yy; }
        }

	}

}
