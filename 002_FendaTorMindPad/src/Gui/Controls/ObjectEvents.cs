/*
 * Event argument types for workspace object changes. They cover a link to be added between a
 * source and a target frame, a frame's new location and size, and requests to delete a frame or a
 * link that carry a Cancel flag. Each only stores what its constructor is given, and none
 * validates its arguments.
 */
using System;
using System.Drawing;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.Controls
{
    public class LinkAddRequestedEventArgs : System.EventArgs
    {
        private Frame _sourceFrame;
        private Frame _targetFrame;

        public LinkAddRequestedEventArgs(Frame source, Frame target)
            : base()
        {
            _sourceFrame = source;
            _targetFrame = target;
        }

        [System.ComponentModel.Browsable(false)]
        public Frame SourceFrame
        {
            get { return _sourceFrame; }
            set { _sourceFrame = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public Frame TargetFrame
        {
            get { return _targetFrame; }
            set { _targetFrame = value; }
        }

    }

    public class FrameResizedEventArgs : System.EventArgs
    {
        private Frame _Frame;
        /// <summary>
        /// Point and Size are structs, so the stored values are copies independent of the caller's
        /// variables.
        /// </summary>
        private Point _location;
        private Size _size;

        public FrameResizedEventArgs(Frame f, Point loc, Size sz)
            : base()
        {
            _Frame = f;
            _location = loc;
            _size = sz;
        }

        [System.ComponentModel.Browsable(false)]
        public Frame Frame
        {
            get { return _Frame; }
            set { _Frame = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public Point Location
        {
            get { return _location; }
            set { _location = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public Size Size
        {
            get { return _size; }
            set { _size = value; }
        }

    }

    public class FrameDeleteRequestedEventArgs : System.EventArgs
    {
        private Frame FFrame;
        /// <summary>
        /// FCancel is public and is also exposed through Cancel, so both read and write the same
        /// flag; it starts false on every new instance.
        /// </summary>
        public bool FCancel;

        public FrameDeleteRequestedEventArgs(Frame fr)
            : base()
        {
            FFrame = fr;
            FCancel = false;
        }

        [System.ComponentModel.Browsable(false)]
        public bool Cancel
        {
            get { return FCancel; }
            set { FCancel = value; }
        }

        /// <summary>
        /// Frame is read-only here, unlike in the other argument types, so handlers cannot swap the
        /// frame that is to be deleted.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Frame Frame
        {
            get { return FFrame; }
        }

    }

    public class LinkDeleteRequestedEventArgs : System.EventArgs
    {
        private Link FLink;
        /// <summary>
        /// Same shared public field and Cancel property as FrameDeleteRequestedEventArgs; the link
        /// itself is read-only.
        /// </summary>
        public bool FCancel;

        public LinkDeleteRequestedEventArgs(Link lnk)
            : base()
        {
            FLink = lnk;
            FCancel = false;
        }

        [System.ComponentModel.Browsable(false)]
        public bool Cancel
        {
            get { return FCancel; }
            set { FCancel = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public Link Link
        {
            get { return FLink; }
        }

    }
}
