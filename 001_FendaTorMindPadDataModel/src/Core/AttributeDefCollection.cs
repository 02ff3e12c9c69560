/*
 * Keeps the AttributeDef list of a frame class and ties each definition to that class: the base
 * collection checks names and types and indexes names on each insert and removal, then these hooks
 * set or clear the definition's owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Delphi;
using Borland.Vcl;
using FendaTor.MindPad.DataModel.Types;

namespace FendaTor.MindPad.DataModel.Core
{
	[Serializable]
	public partial class AttributeDefCollection : CoreCollection
	{
		
		protected override void OnInsertComplete(int Index, object value)
		{
			base.OnInsertComplete(Index, value);
			// The exact-type test skips owners of any subclass of FrameClass and collections with
			// no owner, as built by GetInheritedAttributeDefs, so gathering definitions there
			// leaves their owners unchanged; SetOwner throws if a definition already belongs to
			// another frame class.
			if (Owner != null && Equals(Owner.GetType(), typeof(FrameClass)))
			{
				(value as AttributeDef).SetOwner(Owner as FrameClass);
			}
		}
		
		protected override void OnRemoveComplete(int Index, object Value)
		{
			base.OnRemoveComplete(Index, Value);
			// Removal from a frame class's list leaves the definition without an owner, so another
			// frame class can take it.
			if (Owner != null && Equals(Owner.GetType(), typeof(FrameClass)))
			{
				(Value as AttributeDef).SetOwner(null);
			}
		}

		[IndexerName("Items")]
		[Browsable(false)]
		public AttributeDef this[int Idx]
		{
			get
			{
				return base[Idx] as AttributeDef;
			}
		}
		
		public int Add(AttributeDef Element)
		{
			return base.Add(Element);
		}
		
		public void AddRange(AttributeDefCollection Elements)
		{
			base.AddRange(Elements);
		}
		
		public bool Contains(AttributeDef Element)
		{
			return base.Contains(Element);
		}
		
		/// <summary>
		/// The base lookup ignores case.
		/// </summary>
		public AttributeDef GetByName([In()] string ElementName)
		{
			return base.GetByName(ElementName) as AttributeDef;
		}
		
		public void Remove(AttributeDef Element)
		{
			base.Remove(Element);
		}
		
		public AttributeDefCollection(CoreBase AOwner) : base(AOwner)
		{
		}
		
		/// <summary>
		/// The two shorter constructors allow duplicate names.
		/// </summary>
		public AttributeDefCollection(CoreBase AOwner, Type StrongType) : base(AOwner, StrongType)
		{
		}
		
		public AttributeDefCollection(CoreBase AOwner, Type StrongType, bool AllowDuplicateNames) : base(AOwner, StrongType, AllowDuplicateNames)
		{
		}
	}
}
