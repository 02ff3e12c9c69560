/*
 * Gives typed access to a CollectionBase of IAttributeTypeDef. Add and Remove go through List, so
 * CollectionBase's insert and remove hooks run, while the indexer, Contains, IndexOf and CopyTo
 * read InnerList directly and skip those hooks.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace FendaTor.MindPad.DataModel.Types {

    public partial class AttributeTypeDefCollection : CollectionBase {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public IAttributeTypeDef this[int idx] {
            // An element of another type reads as null through the as cast.
            get { return InnerList[idx] as IAttributeTypeDef; }
        }

        public int Add(IAttributeTypeDef Element) {
            return List.Add(Element);
        }

        public bool Contains(IAttributeTypeDef Element) {
            return InnerList.Contains(Element);
        }

        public void CopyTo(Array arr) {
            InnerList.CopyTo(arr);
        }

        public int IndexOf(IAttributeTypeDef Element) {
            return InnerList.IndexOf(Element);
        }

        public void Remove(IAttributeTypeDef Element) {
            List.Remove(Element);
        }
    }
}
