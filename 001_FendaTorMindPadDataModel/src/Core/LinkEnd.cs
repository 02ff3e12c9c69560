/*
 * One side of a link, tying a Link to a Frame. Changing the frame moves this end between the
 * frames' LinkEnds collections, keeping both in step. Link sets the owning link through the
 * internal SetLink.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace FendaTor.MindPad.DataModel.Core
{
    [Serializable]
    public partial class LinkEnd : CoreBase, ILinkEnd
    {
        private Frame FConnectedFrame;
        private Link FLink;
        internal void SetLink(Link OwnerLink)
        {
            if (!object.Equals(OwnerLink, FLink))
                FLink = OwnerLink;
        }
        public Frame ConnectedFrame
        {
            get { return FConnectedFrame; }
            set
            {
                // Assigning the current frame again does nothing. Otherwise the end leaves the old
                // frame's LinkEnds and joins the new one's, and null simply detaches it.
                if (!object.Equals(FConnectedFrame, value))
                {
                    if (FConnectedFrame != null)
                        FConnectedFrame.LinkEnds.Remove(this);
                    if (value != null)
                        value.LinkEnds.Add(this);
                    FConnectedFrame = value;
                }
            }
        }
        public new Guid Id
        {
            get { return base.Id; }
        }
        public Link Link
        {
            get { return FLink; }
        }
        /// <summary>
        /// Chains to the frame constructor with null, producing an end attached to no frame.
        /// </summary>
        public LinkEnd() : this(null)
        {
            
        }

        public LinkEnd(
            [In]
            Frame AConnectedFrame)
        {
            ConnectedFrame = AConnectedFrame;
        }
    }
}
