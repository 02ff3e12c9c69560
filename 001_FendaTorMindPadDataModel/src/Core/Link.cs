/*
 * Connects two frames through two link ends: A on the source frame and B on the target frame, each
 * pointing back to this link. A new link starts as a Simple link, named after its two frames
 * joined by a hyphen. A copy constructor also carries over the link type and style ID from an
 * existing link.
 */
using System;
using System.ComponentModel;

namespace FendaTor.MindPad.DataModel.Core
{
    [Serializable]
    public partial class Link : NamedCoreBase
    {
        private LinkEnd FEndA;
        private LinkEnd FEndB;
        private LinkType FLinkType;
        private string FStyleID;

        protected Link()
            : base()
        {

        }
        public Link(Frame FromFrame, Frame ToFrame)
        {
            if (FromFrame == null)
                throw new ArgumentNullException("FromFrame");
            if (ToFrame == null)
                throw new ArgumentNullException("ToFrame");
            FLinkType = LinkType.Simple;
            // Creating each end assigns its ConnectedFrame, which adds the end to that frame's
            // LinkEnds. Building a link therefore registers it with both frames.
            FEndA = new LinkEnd(FromFrame);
            FEndA.SetLink(this);
            FEndB = new LinkEnd(ToFrame);
            FEndB.SetLink(this);
            // For frames named "Idea" and "Task", the link is named "Idea-Task".
            this.Name = String.Format("{0}-{1}",FEndA.ConnectedFrame.Name, FEndB.ConnectedFrame.Name);
        }
        public Link(Frame FromFrame, Frame ToFrame, Link lnk)
            : this(FromFrame, ToFrame)
        {
            // The ends still come from the two given frames; only type and style are taken from
            // lnk, which must not be null.
            FLinkType = lnk.LinkType;
            FStyleID = lnk.StyleID;
        }
        [Browsable(false)]
        public LinkEnd EndA
        {
            // The setter only replaces the field: it does not touch any frame's LinkEnds or call
            // SetLink on the new end.
            get { return FEndA; }
            set { FEndA = value; }
        }
        [Browsable(false)]
        public LinkEnd EndB
        {
            get { return FEndB; }
            set { FEndB = value; }
        }
        [Browsable(false)]
        public LinkType LinkType
        {
            get { return FLinkType; }
            set { FLinkType = value; }
        }
        /// <summary>
        /// Identifier of the style.
        /// </summary>
        [Browsable(false)]
        public string StyleID
        {
            get { return FStyleID; }
            set { FStyleID = value; }
        }
    }
}
