using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using System.Collections;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Summary description for LinkStyleCollection.
	/// </summary>
	[Serializable]
	public partial class LinkStyleCollection : CollectionBase 
	{
		/// <summary>
		/// The project this collection belongs to, fixed at construction.
		/// </summary>
		private Project FOwner;

		/// <summary>
		/// Runs before the item is stored. A style may belong to one collection only, and its ID
		/// must not already be present. Either failure throws and the item is not added.
		/// </summary>
		protected override void OnInsert(int idx, object element)
		{
			base.OnInsert(idx, element);
			if ((element as LinkStyle).FOwner != null) 
                throw new DataModelIntegrityException("Link style is already added to project");
			CheckIdExistsThrowInternal((element as LinkStyle).ID);
		}

		/// <summary>
		/// The owner is set only after the insert succeeds; a later ID change on the style is then
		/// checked against this collection.
		/// </summary>
		protected override void OnInsertComplete(int idx, object element)
		{
			base.OnInsertComplete(idx, element);
			(element as LinkStyle).FOwner = this;
		}

		/// <summary>
		/// Clearing the owner lets a removed style be added to a collection again.
		/// </summary>
		protected override void OnRemoveComplete(int idx, object element)
		{
			base.OnRemoveComplete(idx, element);
			(element as LinkStyle).FOwner = null;
		}

		/// <summary>
		/// Clear releases every style as a removal does.
		/// </summary>
		protected override void OnClear()
		{
			base.OnClear();
			foreach (LinkStyle ls in InnerList)
				ls.FOwner = null;
		}

		internal void CheckIdExistsThrowInternal([In] string styleID)
		{
			if (IdExists(styleID))
                throw new DataModelIntegrityException(String.Format(@"Duplicate Link style ID: {0}", styleID));
		}

		internal LinkStyleCollection(Project prj) : base()
		{
			FOwner = prj;
		}

		/// <summary>
		/// Returns the link style with the specified ID or nothing if it is not found
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public LinkStyle this[string id]
		{
            // Returns the first style whose ID gives 0 from __n5c13c701d68c16d38d30a747, or null
            // when none matches or the collection is empty.
            get
            {
                LinkStyle ls;
                int stop;
                LinkStyle result = null;
                int i = 0;
                for (stop = List.Count - 1; stop >= i; i++)
                {
                    ls = (List[i] as LinkStyle);
                    if (Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(ls.ID, id) == 0)
                    {
                        result = ls;
                        break;
                    }
                }
                return result;
            }
		}

		/// <summary>
		/// Returns default style of the document. By convention it's always first element of the LinkStyles array
		/// </summary>
		/// <value>Default style or nothing if collection is empty</value>
		[System.ComponentModel.Browsable(false)]
		public LinkStyle DefaultStyle
		{
			get
			{
				// The first item is the default; an empty collection has none.
				if (Count > 0) return List[0] as LinkStyle;
				else return null;
			}
		}

		/// <summary>
		/// Adds the LinkStyle element to the collection
		/// </summary>
		/// <param name="ls">item to add</param>
		/// <returns>index the element added  to</returns>
		public int Add(LinkStyle ls)
		{
			return base.List.Add(ls);
		}

		/// <summary>
		/// </summary>
		/// <param name="collection">array or collection of elements to add</param>
		public void AddRange(ICollection collection)
		{
			// Items that are not LinkStyle are skipped. Each goes through Add, so a duplicate ID
			// throws after the earlier items have already been added.
			IEnumerator enumtr = collection.GetEnumerator();
			while (enumtr.MoveNext()) 
				if (enumtr.Current is LinkStyle)
					Add((LinkStyle)enumtr.Current);
		}

		/// <summary>
		/// </summary>
		/// <returns></returns>
		public string[] GetNames()
		{
            int MaxVal;
            int Idx;
            ArrayList result = new ArrayList(Count);


            // IDs come back in list order, so index 0 is the default style.
            for (MaxVal = List.Count - 1, Idx = 0; Idx <= MaxVal; Idx++)
                result.Add((List[Idx] as LinkStyle).ID);

            return result.ToArray(typeof(string)) as string[];

        }

		/// <summary>
		/// Checks if link style with specified ID exists in collection
		/// </summary>
		/// <param name="styleID">id of the link style to look for</param>
		/// <returns>
		/// <c>True</c> - link style with specified id exists in collection 
		/// <c>False</c> - link id not found
		/// </returns>
		public bool IdExists([In] string styleID)
		{
			for (int i = 0, stop = Count - 1; i <= stop; i++)
				if (Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(styleID, (List[i] as LinkStyle).ID) == 0)
					return true;
			return false;
		}

		/// <summary>
		/// </summary>
		/// <param name="ls">item to remove</param>
		public void Remove(LinkStyle ls)
		{
			// The last remaining style cannot be removed. This is checked before the item is
			// looked up.
			if (Count == 1) 
				throw new DataModelIntegrityException("At least one link style must be defined");
			base.List.Remove(ls);
		}

		/// <summary>
		/// </summary>
		/// <value>Project object</value>
		[System.ComponentModel.Browsable(false)]
		public Project Owner
		{
			get
			{
				return FOwner;
			}
		}
	}
}
