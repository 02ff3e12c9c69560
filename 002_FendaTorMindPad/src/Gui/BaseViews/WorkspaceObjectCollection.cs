/*
 * Presents frame views and link views as one collection of workspace object views. Frames take
 * indices 0 to F-1 and links take F to F+L-1, where F and L are the current counts of the two
 * inner collections. The indexer, Add, IndexOf, CopyTo and Selection all keep this frame-first
 * order. Calls are routed by whether the element is an IFrameView, and everything else is handled
 * as a link view. The nested enumerator walks that combined index through the owner's indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.BaseViews
{
    public class WorkspaceObjectCollection : System.Collections.ICollection
	{
		#region Nested enumerator

		/// <summary>
		/// Reads Count and items from the owner on every step, so changes made during enumeration
		/// show up in the results rather than being detected.
		/// </summary>
		public class WorkspaceObjectCollectionEnumerator : System.Collections.IEnumerator
		{        
			/// <summary>
			/// FPosition is -1 before the first MoveNext. FDone turns true once FPosition reaches
			/// the owner's Count and stays true until Reset.
			/// </summary>
			private bool FDone;
			private int FPosition;
			private WorkspaceObjectCollection FOwner;

            public object Current
            {
                get
                {
                    if (FPosition < 0)
                        throw new System.InvalidOperationException("Enumeration is not started");
                    if (FDone)
                        throw new System.InvalidOperationException("Enumeration ended");
                    return FOwner[FPosition];
                }
            }

            public WorkspaceObjectCollectionEnumerator(WorkspaceObjectCollection owner)
            {
                FOwner = owner;
                Reset();
            }

            /// <summary>
            /// Example with Count 2: the first two calls move FPosition to 0 and 1 and return true,
            /// the third moves it to 2 and returns false. Any later call returns false without
            /// moving.
            /// </summary>
            public bool MoveNext()
		    {
			    if (FDone)
				    return false;
			    else
                {
				    FPosition = FPosition + 1;
				    FDone = FPosition >= FOwner.Count;
				    return !FDone;

			    };
		    }

		    public void Reset()
		    {
			    FPosition = -1;
			    FDone = false;
		    }

		};//Enumerator

		#endregion

	#region Fields

		private FrameViewCollection FFrameViews;
		private LinkViewCollection FLinkViews;
		/// <summary>
		/// FSyncRoot is handed out for callers' own locking; the collection itself never locks, so
		/// IsSynchronized is false.
		/// </summary>
		private Object FSyncRoot;

	#endregion

	#region Methods / properties

		[System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
		public IWorkspaceObjectView this[int idx]
		{
			get
			{
				// Example with 3 frames and 2 links: idx 3 maps to link 0 and idx 5 throws.
				// Out-of-range indices raise IndexOutOfRangeException, not
				// ArgumentOutOfRangeException.
				if ((idx < 0) || (idx >= FFrameViews.Count + FLinkViews.Count)) 
					throw new IndexOutOfRangeException();
				if (idx < FFrameViews.Count) return FFrameViews[idx]; else
					return FLinkViews[idx - FFrameViews.Count];
			}
		}

        public int Count
		{
			get { return FFrameViews.Count + FLinkViews.Count; }
		}

        public object SyncRoot
		{
			get { return FSyncRoot; }
		}

        public bool IsSynchronized
		{
			get { return false; }
		}

	    public WorkspaceObjectCollection()
		{
			FFrameViews = new FrameViewCollection();
			FLinkViews = new LinkViewCollection();
			FSyncRoot = new object();
		}

        /// <summary>
        /// The returned index holds only until a frame is added or removed, since every link's
        /// combined index moves with the frame count.
        /// </summary>
        public int Add(IWorkspaceObjectView Element)
		{
            // Anything that is not a frame view is treated as a link view. Its index is shifted
            // by the frame count, as in IndexOf.
            if (Element is IFrameView)
                return FFrameViews.Add(Element as IFrameView);
            else
                return FLinkViews.Add(Element as ILinkView) + FFrameViews.Count;
        }

		/// <summary>
		/// Unlike Add, items that are neither frame nor link views are skipped silently.
		/// </summary>
		public void AddRange(System.Collections.ICollection collection)
		{
            System.Collections.IEnumerator enm = collection.GetEnumerator();
			while (enm.MoveNext())
			{
                if (enm.Current is IFrameView)
                    FFrameViews.Add(enm.Current as IFrameView);
                else if (enm.Current is ILinkView)
                    FLinkViews.Add(enm.Current as ILinkView);
			}
		}

	    public void Clear()
		{
			FFrameViews.Clear();
			FLinkViews.Clear();
		}

        public bool Contains(IWorkspaceObjectView Element)
		{
            if (Element is IFrameView)
                return FFrameViews.Contains(Element as IFrameView);
            else
                return FLinkViews.Contains(Element as ILinkView);
		}

		public void CopyTo(Array arr, int Index)
		{
			if (arr == null)
				throw new ArgumentNullException("array");
			if (Index < 0)
				throw new ArgumentOutOfRangeException("Index must be non-negative");
			if (arr.Rank != 1)
				throw new ArgumentException("Multidimensional arrays are not supported");
			// Count covers both parts. Example: with Index 2, 3 frames and 2 links, the frames
			// land at 2 to 4 and the links at 5 to 6, so arr.Length must be at least 7.
			if ((arr.Length - Index) < Count)
				throw new ArgumentException("Destination array is too small");

			FFrameViews.CopyTo(arr, Index);
			FLinkViews.CopyTo(arr, Index + FFrameViews.Count);
		}

        public System.Collections.IEnumerator GetEnumerator()
        {
			return new WorkspaceObjectCollectionEnumerator(this);
        }

        public int IndexOf(IWorkspaceObjectView Element)
		{
			int res;

            if (Element is IFrameView)
                res = FFrameViews.IndexOf(Element as IFrameView);
            else
            {
                res = FLinkViews.IndexOf(Element as ILinkView);
                // A result of -1 is left unshifted, so a missing link is reported the same way as
                // a missing frame.
                if (res != -1) res += FFrameViews.Count;
            }
			return res;
		}

        public IWorkspaceObjectView[] Selection()
        {
            int frameCount, linkCount;
            IWorkspaceObjectView[] result = null;
            IFrameView[] frameSel = FFrameViews.Selection();
            ILinkView[] linkSel = FLinkViews.Selection();
            frameCount = frameSel.Length;
            linkCount = linkSel.Length;

            // Selected frames come first, then selected links, matching the combined index order.
            // The result is an empty array, not null, when nothing is selected.
            result = new IWorkspaceObjectView[frameCount + linkCount];
            if (frameCount > 0) frameSel.CopyTo(result, 0);
            if (linkCount > 0) linkSel.CopyTo(result, frameCount);

            return result;
        }

        public void Remove(IWorkspaceObjectView Element)
		{
            if (Element is IFrameView)
                FFrameViews.Remove(Element as IFrameView);
            else
                FLinkViews.Remove(Element as ILinkView);
        }

		#region Properties

        /// <summary>
        /// The inner collections are returned directly, so edits made through them change this
        /// collection's Count and combined indices.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
		public FrameViewCollection FrameViews
		{
			get { return FFrameViews; }
		}

        [System.ComponentModel.Browsable(false)]
		public LinkViewCollection LinkViews
		{
			get { return FLinkViews; }
		}

		#endregion

		#endregion

	}
}
