/*
 * Keeps a project's object styles, enforcing unique IDs and single ownership through the
 * CollectionBase hooks. Before an insert it rejects a style that already has an owner or whose ID
 * is present. After the insert it claims the style and notifies the project, and after a removal
 * or clear it releases the style. The style at index 0 serves as the default, and Remove refuses
 * to take out the last remaining style.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace FendaTor.MindPad.DataModel.Core
{
    /// <summary>
    /// Represents collection of object styles.
    /// </summary>
    [Serializable]
    public partial class ObjectStyleCollection : CollectionBase
    {
        private Project FOwner;

        [Browsable(false)]
        public ObjectStyle this[string id]
        {
            // Linear search returning the first style whose ID equals id, or null when none
            // matches.
            get
            {
                ObjectStyle Result = null;
                foreach (ObjectStyle os in InnerList)
                    if (os.ID == id)
                    {
                        Result = os;
                        break;
                    }
                return Result;
            }
        }

        [Browsable(false)]
        public ObjectStyle DefaultStyle
        {
            get
            {
                // The default is simply the first style, so insertion order decides it; an empty
                // collection gives null.
                if (Count > 0)
                    return InnerList[0] as ObjectStyle;
                return null;
            }
        }

        public int Add(ObjectStyle os)
        {
            return List.Add(os);
        }

        public void AddRange(ICollection collection)
        {
            // Items that are not ObjectStyle are skipped silently. Each added style still passes
            // the insert checks, so a duplicate ID throws partway, and the styles added before it
            // stay in.
            IEnumerator en = collection.GetEnumerator();
            while (en.MoveNext())
                if (en.Current is ObjectStyle)
                    Add((ObjectStyle)en.Current);
        }

        public void CopyTo(Array arr, int Index)
        {
            InnerList.CopyTo(arr, Index);
        }

        public string[] GetNames()
        {
            // The IDs are returned in list order, so the first name is the default style's.
            ArrayList Result = new ArrayList(Count);
            foreach (ObjectStyle os in InnerList)
                Result.Add(os.ID);
            return Result.ToArray(typeof(string)) as string[];
        }
        /// <summary>
        /// Returns if the style with specified ID is alredy added
        /// </summary>
        public bool IdExists(
            [In]
            string styleID)
        {
            foreach(ObjectStyle os in InnerList)
            {
                if (os.ID == styleID)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Throws DataModelIntegrityException if style id is already added
        /// </summary>
        internal void CheckIdExistsThrowInternal(
            [In]
            string styleID)
        {
            if (IdExists(styleID))
                throw new DataModelIntegrityException(String.Format("Duplicate style ID: {0}", styleID));
        }

        [Browsable(false)]
        public Project Owner
        {
            get { return FOwner; }
        }

        public void Remove(ObjectStyle os)
        {
            // Count is checked before List.Remove. With exactly one style left, this throws even
            // when os is not in the collection.
            if (Count == 1)
                throw new DataModelIntegrityException("At least one style must be defined");
            List.Remove(os);
        }

        protected override void OnInsert(int idx, object element)
        {
            base.OnInsert(idx, element);
            // Runs before the element enters the list, so throwing leaves the collection
            // unchanged. A style owned by any collection, this one included, is refused before its
            // ID is checked.
            if ((element as ObjectStyle).FOwner != null)
                throw new DataModelIntegrityException("Object style is already added to project");
            // The new style's ID is compared against every current member.
            CheckIdExistsThrowInternal((element as ObjectStyle).ID);

        }
        protected override void OnInsertComplete(int idx, object element)
        {
            base.OnInsertComplete(idx, element);
            (element as ObjectStyle).FOwner = this;
            if (this.Owner != null)
                Owner.OnFrameStyleAddedInternal(element as ObjectStyle);
        }
        protected override void OnRemoveComplete(int idx, object element)
        {
            base.OnRemoveComplete(idx, element);
            (element as ObjectStyle).FOwner = null;
        }

        /// <summary>
        /// Clear releases every style as a removal does.
        /// </summary>
        protected override void OnClear()
        {
            // CollectionBase calls OnClear before emptying InnerList, so the styles are still
            // present here and can be released.
            base.OnClear();
            foreach (ObjectStyle os in InnerList)
                os.FOwner = null;
        }

        /// <summary>
        /// Internal, so collections are created inside this assembly, each bound to its project
        /// from the start.
        /// </summary>
        internal ObjectStyleCollection(Project prj)
        {
            FOwner = prj;
        }
    }
}
