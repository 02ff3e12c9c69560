using System;

namespace FendaTor.MindPad.DataModel.Types
{
	/// <summary>
	/// Manages all the known AttributeTypeDefs
	/// </summary>
	[Serializable()]
	public sealed class AttributeTypeManager
	{
	#region Static methods
		/// <summary>
		/// Shared, mutable, process-wide list. Its order follows registration order.
		/// </summary>
		public static AttributeTypeDefCollection Values=new AttributeTypeDefCollection();

		public static void RegisterType(Type attributeType){
			// Needs a public parameterless constructor. The cast throws if the type does not
			// implement IAttributeTypeDef.
			IAttributeTypeDef a = (IAttributeTypeDef)(attributeType.Assembly.CreateInstance(attributeType.FullName));
			if(a!=null && !Values.Contains(a)) {
			Values.Add(a); 
			}
		}

	#endregion
	}
}
