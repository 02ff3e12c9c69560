/*
 * Declares a CollectionBase-derived collection of attribute type definitions, shown in property
 * grids through CollectionConverter.
 */
using System.Collections;
using System.ComponentModel;

namespace FendaTor.MindPad.DataModel.Types
{
	[TypeConverter(typeof(CollectionConverter))]
	public partial class AttributeTypeDefCollection : System.Collections.CollectionBase
	{ 

		public AttributeTypeDefCollection() : base()
		{
		}

	}
}
