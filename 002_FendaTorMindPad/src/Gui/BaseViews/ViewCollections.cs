/*
 * Typed wrappers over CollectionBase that hold frame views and link views separately;
 * WorkspaceObjectCollection keeps one of each and maps them into a single index range. Add and
 * Remove go through List, so CollectionBase's validation applies and rejects null, while Contains
 * and CopyTo read InnerList directly. Selection scans in index order and returns the views whose
 * IsSelected is true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FendaTor.MindPad.Gui.BaseViews
{
    public partial class FrameViewCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// IndexerName exposes the indexer as "Items" to other .NET languages; the as cast yields
        /// null for a stored element that is not an IFrameView.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        public IFrameView this[int idx]
        {
            get { return List[idx] as IFrameView; }
        }

        public int Add(IFrameView Element)
        {
            return List.Add(Element);
        }

        public bool Contains(IFrameView Element)
        {
            return InnerList.Contains(Element);
        }

        public void CopyTo(Array arr, int Index)
        {
            InnerList.CopyTo(arr, Index);
        }

        public int IndexOf(IFrameView Element)
        {
            return List.IndexOf(Element);
        }

        public void Remove(IFrameView Element)
        {
            // Because this goes through List, CollectionBase throws ArgumentException when the
            // element is not in the collection.
            List.Remove(Element);
        }

        public IFrameView[] Selection()
        {
            System.Collections.ArrayList filteredList = new System.Collections.ArrayList();
            for (int i = 0; i <= (Count - 1); i++)
            {
                if (this[i].IsSelected)
                    filteredList.Add(List[i]);
            }
            // ToArray(typeof(IFrameView)) builds a typed array; with no selected views the result
            // is an empty array, never null.
            return filteredList.ToArray(typeof(IFrameView)) as IFrameView[];
        }
    }


    public partial class LinkViewCollection : System.Collections.CollectionBase
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        public ILinkView this[int idx]
        {
            get { return List[idx] as ILinkView; }
        }

        public int Add(ILinkView Element)
        {
            return List.Add(Element);
        }

        public bool Contains(ILinkView Element)
        {
            return InnerList.Contains(Element);
        }

        public void CopyTo(Array arr, int Index)
        {
            InnerList.CopyTo(arr, Index);
        }

        public int IndexOf(ILinkView Element)
        {
            return List.IndexOf(Element);
        }

        public void Remove(ILinkView Element)
        {
            List.Remove(Element);
        }

        /// <summary>
        /// Same filtering as FrameViewCollection.Selection, producing an ILinkView array in list
        /// order.
        /// </summary>
        public ILinkView[] Selection()
        {
            System.Collections.ArrayList filteredList = new System.Collections.ArrayList();
            for(int i = 0; i <= (Count - 1); i++)
            {
                if (this[i].IsSelected)
                    filteredList.Add(List[i]);
            }
            return filteredList.ToArray(typeof(ILinkView)) as ILinkView[];

        }

    }

}
