/*
 * Wraps CollectionBase to store ModelIdentity items in its inner list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Core
{
	public partial class ModelIdentityCollection : CollectionBase
	{
		[System.Runtime.CompilerServices.IndexerName("Items")] 
		[System.ComponentModel.BrowsableAttribute(false)] public ModelIdentity this[int idx] {get{ return InnerList[idx] as ModelIdentity; } }
		public	int  Add(ModelIdentity Element)
		{
			// Returns the index where the element was placed. Duplicates are not checked.
			return InnerList.Add(Element);
		}

		public	void  Remove(ModelIdentity Element)
		{
			InnerList.Remove(Element);
		}

		public	int  IndexOf(ModelIdentity Element)
		{
			return InnerList.IndexOf(Element);
		}

		public	bool  Contains(ModelIdentity Element)
		{
			return InnerList.Contains(Element);
		}

	}
}
