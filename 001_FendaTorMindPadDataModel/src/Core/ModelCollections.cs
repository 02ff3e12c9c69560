/*
 * Two typed collections. ModelCollection wraps CollectionBase and holds a model's child models.
 * FrameClassCollection wraps CoreCollection; its Add, AddRange and Remove are internal and also
 * exposed through explicit IFrameClassCollection members, so outside the library they can only be
 * reached through the interface. The read members are public and cast the base results to
 * FrameClass.
 */
#region Using directives

using System;
using System.Collections;
using System.Runtime.InteropServices;
using FendaTor.MindPad.DataModel.Types;
using FendaTor.MindPad.DataModel.Persistance;

#endregion

using Borland.Delphi;
namespace FendaTor.MindPad.DataModel.Core
{
	[Serializable()]
	public partial class ModelCollection : CollectionBase, IModelCollection
	{
		static ModelCollection()
		{
		}

		[System.Runtime.CompilerServices.IndexerName("Items")]
		public Model this[int idx]
		{
			get
			{
				// An out-of-range index throws; an element that isn't a Model comes back as null.
				return InnerList[idx] as Model;
			}
		}

		public int Add(Model Element) 
		{
			// Additions and removals go through List, while IndexOf and Contains read InnerList
			// directly.
			return List.Add(Element);
		}

		public void Remove(Model Element) 
		{
			List.Remove(Element);
		}

		public int IndexOf(Model Element) 
		{
			return InnerList.IndexOf(Element);
		}

		public bool Contains(Model Element) 
		{
			return InnerList.Contains(Element);
		}
	}

	/// <summary>
	/// FrameClass collection class.
	/// </summary>
	[Serializable()]
	public partial class FrameClassCollection : CoreCollection, IFrameClassCollection
	{
		protected override void SetOwner(CoreBase AOwner)
		{
			base.SetOwner(AOwner);
		}

		static FrameClassCollection()
		{
		}

		public FrameClassCollection(CoreBase AOwner) : base(AOwner)
		{
		}

		public FrameClassCollection(CoreBase AOwner, Type StrongType) : base(AOwner, StrongType)
		{
		}

		public FrameClassCollection(CoreBase AOwner, Type StrongType, bool AllowDuplicateNames) : base(AOwner, StrongType, AllowDuplicateNames)
		{
		}

		internal int Add(FrameClass Element)
		{
			return base.Add(Element);
		}

		int IFrameClassCollection.Add(FrameClass Element)
		{
			return Add(Element);
		}

		internal int Add(string FrameClassName)
		{
			// The new class gets the collection's owner as its ancestor when that owner is a
			// FrameClass, and a null ancestor otherwise.
			FrameClass fc = new FrameClass(Owner as FrameClass);
			fc.Name = FrameClassName;
			return Add(fc);
		}

		int IFrameClassCollection.Add(string FrameClassName)
		{
			return Add(FrameClassName);
		}

		internal void AddRange(FrameClassCollection Elements)
		{
			base.AddRange(Elements);
		}

		void IFrameClassCollection.AddRange(FrameClassCollection Elements)
		{
			AddRange(Elements);
		}

		internal void Remove(FrameClass Element)
		{
			base.Remove(Element);
		}

		void IFrameClassCollection.Remove(FrameClass Element)
		{
			Remove(Element);
		}

		[System.Runtime.CompilerServices.IndexerName("Items")]
		public new FrameClass this[int Idx]
		{
			get
			{
				return base[Idx] as FrameClass;
			}
		}

		public new int Count
		{
			get
			{
				return base.Count;
			}
		}

		public new string[] Names
		{
			get
			{
				return base.Names;
			}
		}

		public bool Contains(FrameClass Element) 
		{
			return base.Contains(Element);
		}

		public new bool ContainsName(string Name) 
		{
			return base.ContainsName(Name);
		}

		public FrameClass GetByName([In]string ElementName) 
		{
			// The as cast yields null when the element found isn't a FrameClass.
			return base.GetByName(ElementName) as FrameClass;
		}

		public new System.Collections.IEnumerator GetEnumerator()
		{
			return base.GetEnumerator();
		}

		public new void RemoveAt(int index)
		{
			base.RemoveAt(index);
		}
	}
}
