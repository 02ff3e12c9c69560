/*
 * Typed wrapper over the shared core collection for link ends. Each member narrows its argument or
 * result to LinkEnd and forwards to the base class. The indexer and GetByName use 'as', so they
 * return null instead of throwing when the base hands back an object that is not a LinkEnd.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FendaTor.MindPad.DataModel.Core
{
    [Serializable]
    public partial class LinkEndCollection : CoreCollection
    {
        public int Add(LinkEnd Element)
        {
            return base.Add(Element);
        }
        public void AddRange(LinkEndCollection Elements)
        {
            base.AddRange(Elements);
        }
        public bool Contains(LinkEnd Element)
        {
            return base.Contains(Element);
        }
        public LinkEnd GetByName(
            [In]
            string ElementName)
        {
            return base.GetByName(ElementName) as LinkEnd;
        }
        /// <summary>
        /// IndexerName makes the indexer's underlying property name Items instead of the default
        /// Item.
        /// </summary>
        [IndexerName("Items")]
        [Browsable(false)]
        public LinkEnd this[int Idx]
        {
            get { return base[Idx] as LinkEnd; }
        }
        public void Remove(LinkEnd Element)
        {
            base.Remove(Element);
        }
        /// <summary>
        /// The constructors pass the owner, an optional item type and the duplicate-name flag
        /// straight to the base collection.
        /// </summary>
        public LinkEndCollection(CoreBase AOwner)
            : base(AOwner)
        {

        }
        public LinkEndCollection(CoreBase AOwner, Type StrongType)
            : base(AOwner, StrongType)
        {

        }
        public LinkEndCollection(CoreBase AOwner, Type StrongType, bool AllowDuplicateNames)
            : base(AOwner, StrongType, AllowDuplicateNames)
        {

        }
    }
}
