/*
 * Typed collection of frames built on the shared core collection, adding frame-specific checks and
 * project notifications. Insertions and removals are reported to the owner only when the owner's
 * runtime type is exactly Project. A frame whose Degree is above zero may not be removed, and the
 * exception comes from the pre-removal hook. The explicit IFrameCollection members forward to the
 * base collection, so interface users see the same contents.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FendaTor.MindPad.DataModel.Core
{
    /// <summary>
    /// Represents collection of <see cref="Frame"/>
    /// </summary>
    [Serializable]
    public partial class FrameCollection : CoreCollection, IFrameCollection
    {
        protected override void OnInsertComplete(int Index, object value)
        {
            base.OnInsertComplete(Index, value);
            // GetType().Equals(typeof(Project)) matches Project itself only, so an owner of a
            // class derived from Project is not notified.
            if ((Owner != null) && (Owner.GetType().Equals(typeof(Project))))
            {
                (Owner as Project).OnFrameAddedInternal(value as Frame);
            }
        }
        protected override void OnRemove(int Index, object Value)
        {
            base.OnRemove(Index, Value);
            // Any frame with Degree above zero, for example 2, throws here. The check runs in the
            // hook before removal completes, so the project is never told of a refused deletion.
            if ((Value as Frame).Degree > 0)
                throw new DataModelIntegrityException("Frame can't be deleted as it has Links connected to it");
        }
        protected override void OnRemoveComplete(int Index, object Value)
        {
            base.OnRemoveComplete(Index, Value);
            // Reached only for removals that passed the Degree check in OnRemove, so the project
            // hears of actual deletions only.
            if ((Owner != null) && (Owner.GetType().Equals(typeof(Project))))
                (Owner as Project).OnFrameDeletedInternal(Value as Frame);
        }

        [IndexerName("Items")]
        public Frame this[int Idx]
        {
            // Uses 'as', so an item at Idx that is not a Frame comes back as null instead of
            // throwing.
            get { return base[Idx] as Frame; }
        }
        public int Add(Frame Element)
        {
            return base.Add(Element);
        }
        public void AddRange(FrameCollection Elements)
        {
            base.AddRange(Elements);
        }
        public bool Contains(Frame Element)
        {
            return base.Contains(Element);
        }
        public Frame GetByName(
            [In]
            string ElementName)
        {
            return base.GetByName(ElementName) as Frame;
        }
        public void Remove(Frame Element)
        {
            base.Remove(Element);
        }
        public FrameCollection(CoreBase AOwner)
            : base(AOwner)
        {

        }
        public FrameCollection(CoreBase AOwner, Type StrongType)
            : base(AOwner, StrongType)
        {

        }
        public FrameCollection(CoreBase AOwner, Type StrongType, bool AllowDuplicateNames)
            : base(AOwner, StrongType, AllowDuplicateNames)
        {

        }


        #region IFrameCollection Members
        /// <summary>
        /// Explicit interface implementations let code that holds only an IFrameCollection reach
        /// count, names and removal without casting to the concrete class.
        /// </summary>
        int IFrameCollection.Count
        {
            get { return base.Count; }
        }

        string[] IFrameCollection.Names
        {
            get { return base.Names; }
        }

        bool IFrameCollection.ContainsName(string Name)
        {
            return base.ContainsName(Name);
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IFrameCollection.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        #endregion

        #region IFrameCollection Members

        void IFrameCollection.RemoveAt(int index)
        {
            base.RemoveAt(index);
        }

        #endregion
    }
}
