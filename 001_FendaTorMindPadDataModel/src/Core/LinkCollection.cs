/*
 * Keeps a project's links in a typed collection that tells its owner about each added or removed
 * link. After each insert or remove finishes in the base collection, the hooks call back into the
 * owning Project, so the owner's link handlers run once the collection already reflects the
 * change. The public members only narrow the base collection's object-based API to Link,
 * forwarding every call unchanged.
 */
using System;
using FendaTor.MindPad.DataModel;
using System.Collections;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Summary description for LinkCollection.
	/// </summary>
	[Serializable]
	public partial class LinkCollection: CoreCollection, ILinkCollection
	{
		/// <summary>
		/// Runs after the base class has stored the element, so the project's handler already finds
		/// the new link in the collection.
		/// </summary>
		protected override void OnInsertComplete(int Index, object value)
		{
			base.OnInsertComplete(Index, value);
			// Uses an exact runtime type match, so an owner whose type derives from Project gets
			// no notification.
			if (this.Owner != null && this.Owner.GetType().Equals(typeof(Project))) ((Project)this.Owner).OnLinkAddedInternal(value as Link);	
		}

		/// <summary>
		/// After a removal, detaches the link from the frames at both its ends, then notifies a
		/// Project owner.
		/// </summary>
		protected override void OnRemoveComplete(int Index, object Value)
		{
			base.OnRemoveComplete (Index, Value);
			Link lnk = Value as Link;
			// Both ends are cleared before the project is told, so its delete handler sees a link
			// that is no longer attached to any frame.
			lnk.EndA.ConnectedFrame = null;
			lnk.EndB.ConnectedFrame = null;
			if (this.Owner != null && this.Owner.GetType().Equals(typeof(Project))) ((Project)this.Owner).OnLinkDeletedInternal(Value as Link);
		}

		#region Constructor

		public LinkCollection(CoreBase AOwner)
			: base(AOwner)
		{
		}

		public LinkCollection(CoreBase AOwner, Type StrongType)
			: base(AOwner, StrongType)
		{
		}

		public LinkCollection(CoreBase AOwner, Type StrongType, Boolean AllowDuplicateNames)
			: base(AOwner, StrongType, AllowDuplicateNames)
		{
		}

		#endregion

		#region Properties
		
		#region Property Define: Link Items

		/// <summary>
		/// Gives the indexer the metadata name "Items", which is the name reflection and other .NET
		/// languages see.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Items")]
		public new Link this[Int32 Idx]
		{
			get
			{
				// Yields null rather than throwing when the stored element is not a Link.
				return base[Idx] as Link;
			}
		}	

		#endregion

		#region Property Define: Name 
		public new string[] Names
		{
			get
			{
				return base.Names;
			}
		}
		#endregion
		
		#endregion
		
        
		#region Functions / methods wrapping the base class

		public int Add(Link Element)
		{
			return base.Add(Element);
		}

		public void AddRange(LinkCollection Elements)
		{
			base.AddRange(Elements);
		}

		public new int Count
		{
			get
			{
				return base.Count;
			}
		}

		public bool Contains(Link Element)
		{
			return base.Contains(Element);
		}

		public new bool ContainsName(string Name)
		{
			return base.ContainsName(Name);
		}
	
		public Link GetByName([In] String ElementName)
		{        
			return base.GetByName(ElementName) as Link;
		}

		public new IEnumerator GetEnumerator()
		{
			return base.GetEnumerator();
		}

		public void Remove(Link Element)
		{
			base.Remove(Element);
		}

		public new void RemoveAt(int index)
		{
			base.RemoveAt(index);
		}

		#endregion
		
	}
}
