using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Runtime.Serialization;

using FendaTor.MindPad.DataModel.Persistance;
using FendaTor.MindPad.DataModel.Types;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// A frame class represents a named collection of attribute definitions.
	/// The frame classes provides functionality sufficient to instantiate true frame objects
	/// </summary>

	public partial class FrameClass : NamedCoreBase, ISerializable
	{
		/// <summary>
		/// Deserialization constructor
		/// </summary>
		protected FrameClass(SerializationInfo info, StreamingContext context)
		{
			FId = (Guid) info.GetValue("ID", typeof(Guid));
			FName = info.GetString("Name");
			// Registered before its AttributeDefs load, as they find their owner by name.
			ModelManager.RegisterFrameClassInCache(this);
			FAttrDefs = (AttributeDefCollection) info.GetValue("AttributeDefs", typeof(AttributeDefCollection));
			FDesc = info.GetString("Desc");
			FChildren = new FrameClassCollection(this, typeof(FrameClass), false);
			FModel = (Model) info.GetValue("Model", typeof(Model));
			switch ((AncestorLocation) info.GetValue("AncestorLocation", typeof(AncestorLocation)))
			{
				case AncestorLocation.ThisModel:
					Ancestor = (FrameClass) info.GetValue("Ancestor", typeof(FrameClass));
					break;
				case AncestorLocation.OtherModel:
					Ancestor = ModelManager.FindFrameClassByName(info.GetString("AncestorName"));
					break;
			}
		}
	}

	/// <summary>
	/// A strongly typed collection of AttributeDef elements
	/// </summary>
	public partial class AttributeDefCollection : CoreCollection
	{
	}

	/// <summary>
	/// ICoreCollection extends the CollectionInterface defined by the System in that it extends
	/// the ICollection with a strongly typed subscript operator.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false),CLSCompliant(false)]
	public partial interface ICoreCollection : ICollection
	{
		/// <summary>
		/// Per-instance collections may prohibit insertion of new elements, e.g to
		/// support class library behaviour. A ReadOnly collection may still
		/// permit manipulation of the elements.
		/// </summary>
		bool ReadOnly {get; set;}

		/// <summary>
		/// Available only on collections that maintain order of insertion
		/// otherwise result is -1.
		///
		/// Availability base on interface type, a virutal method won't
		/// effectivly introduce the inedx operator
		/// </summary>
		int GetIndex(CoreBase AElement);
	}

	/// <summary>
	/// Base-class for strongly typed collections whose elements are polymorphic
	/// derivates from CoreBase
	/// </summary>
	public partial class CoreCollection : CollectionBase, ICoreCollection
	{
		private bool FReadOnly;

		/// <summary>
		/// Get the element at index AIdx, or <c>null</c> reference if index out of bounds.
		/// </summary>
		protected CoreBase GetElement(int AIdx)
		{
			// Returns null instead of throwing for any index outside 0..Count-1, negatives
			// included, because the catch below swallows the exception.
			CoreBase LResult = null;
			try
			{LResult = (CoreBase)base.InnerList[AIdx];}
			catch{}
			return LResult;
		}
		/// <summary>
		/// Expose a read-only version of the collection if AValue = true,
		/// otherwise no exposure and hence implicit permittion to write
		/// </summary>
		/// <param name="AValue"></param>
		protected override void OnValidate(object AValue)
		{
			// CollectionBase calls OnValidate for Add, Insert, Remove and the index setter, so a
			// read-only collection refuses all of these, not only insertion. Clear and RemoveAt do
			// not pass through here.
			if(FReadOnly && (AValue != null))
				throw new DataModelException(DataModelException.UNALLOWED_OPERATION);
			else if(FStrongType != null)
				if(!FStrongType.IsInstanceOfType(AValue))
					throw new ArgumentException("Expected typeof(" + FStrongType.FullName + ")");
			// Null never gets in. With a strong type, IsInstanceOfType(null) is false and throws
			// above; without one, the base call throws ArgumentNullException.
			base.OnValidate(AValue);
		}

		/// <summary>
		/// Implement ICollection.IsSynchronized in collection context
		/// </summary>
		bool ICollection.IsSynchronized
		{
			get {return false;}
		}

		/// <summary>
		/// Implement ICollection.SyncRoot in collection context
		/// </summary>
		object ICollection.SyncRoot
		{
			// Not synchronized, and SyncRoot is the collection itself. Callers sharing a
			// collection across threads must lock on it.
			get {return this;}
		}

		/// <summary>
		/// Get or set per-instance modifiability. The class library per default will
		/// set collections to ReadOnly=true during initialization.
		/// </summary>
		public bool ReadOnly
		{
			get {return FReadOnly;}
			// Affects only later changes. Elements already in the collection stay and can still be
			// modified.
			set {FReadOnly = value;}
		}

		/// <summary>
		/// To support both (and only) documentation and UI-rendering. Collections that maintain
		/// an order of insertion can return a valid index(>=0).
		/// </summary>
		/// <param name="AElement">An element of this collection or it will result in -1</param>
		public int GetIndex(CoreBase AElement)
		{
			// ArrayList.IndexOf compares with Equals and gives -1 for null or for an element not
			// in this collection.
			return InnerList.IndexOf(AElement);
		}
	}

	/// <summary>
	/// Top-error class for runtime exceptions in this namespace
	/// </summary>
	public partial class DataModelException : System.ApplicationException
	{
		public const string LINK_NOT_COMPLETE = "Link is not complete. Hint: At least two differenct linked frames.";
		public static string DUPLICATE_NAME_FOUND = "Duplicate name declaration:\r\n";
		public static string READONLY_COLLECTION = "The collection is not writable at this time";
		public static string UNALLOWED_OPERATION = "Data model prohibit this operation on the object model. Hint: Project metadata was written to model metadata. Therefor this object isn't writable.";

	}

	/// <summary>
	/// Describes the arguments passed with the elementAdded and elementRemoved event-delegates
	/// </summary>
	public partial class CoreCollectionEventArgs : EventArgs
	{
	}

	/// <summary>
	/// The attribute definition defines name and && type of an attribute on the datamodel.
	/// Is is the most "elementR" implementation of the <seealso cref="IAttributeDef" /> interface.
	/// </summary>
	public partial class AttributeDef : NamedCoreBase, IAttributeDef, ISerializable
	{
	}

	/// <summary>
	/// DataModel integrity exceptions may occour at various times throghought the lifetime
	/// of as Project which's data model is in an incomplete state
	/// </summary>
	public partial class DataModelIntegrityException : DataModelException
	{
	}

	/// <summary>
	/// ModelManager in a class responsebile for the data model within the DataModel assembly
	/// </summary>
	public sealed partial class ModelManager : IModelManager
	{
	}

	/// <summary>
	/// Represents a data model used within mindpad domains
	/// </summary>
	public sealed partial class Model : CoreBase, IModel, ISerializable
	{
	}

	/// <summary>
	/// Represents the most fundamental identity of a Model
	/// </summary>
	public partial class ModelIdentity : ICloneable
	{
	}

	/// <summary>
	/// Represents a collection existence
	/// </summary>
	public partial class ModelCollection : CollectionBase, IModelCollection
	{
		public ModelCollection() : base(){}
	}

	/// <summary>
	/// A strongly typed collection of FrameClass elements
	/// </summary>
	public partial class FrameClassCollection : CoreCollection, IFrameClassCollection
	{
	}
}
