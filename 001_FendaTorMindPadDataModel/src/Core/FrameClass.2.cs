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

	[Serializable()]
	public partial class FrameClass : NamedCoreBase, ISerializable
	{
		/// <summary>
		/// Constructs a frame class
		/// </summary>
		public FrameClass() : base(){}

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		protected FrameClass(SerializationInfo info, StreamingContext context) : base(info, context) {}

		/// <summary>
		/// Constructs a frame class with a name
		/// </summary>
		/// <param name="aName">The name of this framw class</param>
		public FrameClass(string aName) : base(aName) {}

		/// <summary>
		/// Constructs a new frame class with an ansestor trait
		/// </summary>
		/// <param name="ancestorFrameClass">The ancestor frame class</param>
		public FrameClass(FrameClass ancestorFrameClass) : base()
		{FAncestorFrameClass = ancestorFrameClass;}

		/// <summary>
		/// Constructs a new frame class with a name and an ansestor trait
		/// </summary>
		/// <param name="aName">The name of this frame class</param>
		/// <param name="ancestorFrameClass">The ancestor frame class</param>
		public FrameClass(string aName, FrameClass ancestorFrameClass) : base(aName)
		{FAncestorFrameClass = ancestorFrameClass;}
	}

	/// <summary>
	/// A strongly typed collection of AttributeDef elements
	/// </summary>
	[Serializable()]
	public class AttributeDefCollection : CoreCollection
	{
		/// <summary>
		/// Construct a new, empty collection of AttributeDefs
		/// </summary>
		/// <param name="AOwner">The owning framwe class</param>
		public AttributeDefCollection(CoreBase AOwner) : base(AOwner){}

		/// <summary>
		/// Construct a new, empty collection of AttributeDefs
		/// </summary>
		/// <param name="AOwner">The owning framwe class</param>
		/// <param name="StrongType">typeof(AttributeDef)</param>
		public AttributeDefCollection(CoreBase AOwner, Type StrongType) : base(AOwner, StrongType){}

		/// <summary>
		/// Construct a new, empty collection of AttributeDefs
		/// </summary>
		/// <param name="AOwner">The owning framwe class</param>
		/// <param name="StrongType">typeof(AttributeDef)</param>
		/// <param name="AllowDuplicateNames">Determines wheter multiple attributes may have the same name</param>
		public AttributeDefCollection(CoreBase AOwner, Type StrongType, bool AllowDuplicateNames
			) : base(AOwner, StrongType, AllowDuplicateNames){}
	}

	/// <summary>
	/// ICoreCollection extends the CollectionInterface defined by the System in that it extends
	/// the ICollection with a strongly typed subscript operator.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false),CLSCompliant(false)]
	public interface ICoreCollection : ICollection
	{
		/// <summary>
		/// Assciative retrieval
		/// </summary>
		CoreBase this[string AKey] {get;}

		/// <summary>
		/// Per-instance collections may prohibit insertion of new elements, e.g to
		/// support class library behaviour. A ReadOnly collection may still
		/// permit manipulation of the elements.
		/// </summary>
		bool ReadOnly {get; set;}

		/// <summary>
		/// Expose The Add() operation at the interface level. Polymerphic
		/// behaviour won't work with interface types
		/// </summary>
		void Add(CoreBase Item);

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
	[Serializable()]
	public partial class CoreCollection : CollectionBase, ICoreCollection
	{
		/// <summary>
		/// Creates a new collection that permits automatic naming of new entities
		/// (strictly) requiring unique names for all entities.
		/// </summary>
		/// <param name="AOwner">The creator of the collection</param>
		public CoreCollection(CoreBase AOwner) : base()
		{
			// The owner is stored as given; null is not checked here.
			FOwner = AOwner;
		}

		/// <summary>
		/// Creates a new collection that permits automatic naming of new entities
		/// (strictly) requiring unique names for all entities.
		/// </summary>
		/// <param name="AOwner">The creator of the collection</param>
		/// <param name="StrongType">typeof(T) expected by the caller</param>
		public CoreCollection(CoreBase AOwner, System.Type StrongType) : this(AOwner)
		{
			// A missing type is rejected up front. To have no strong type, use the single-argument
			// constructor: it leaves FStrongType null, and OnValidate then skips the type check.
			if(StrongType == null)
				throw new ArgumentNullException();

			// CoreBase itself passes, since IsAssignableFrom is true for the same type. A type
			// outside the CoreBase hierarchy would make every later Add fail, so it is refused
			// here.
			if(!typeof(CoreBase).IsAssignableFrom(StrongType))
				throw new ArgumentException("The type argument must descend from CoreBase", "StrongType");

			FStrongType = StrongType;
		}

		/// <summary>
		/// Creates a new, empty collection of CoreBase subsequently known as strong-typed collection
		/// </summary>
		/// <param name="AOwner">The creator of the collection</param>
		/// <param name="StrongType">typeof(T) expected by the caller</param>
		/// <param name="AllowDuplicateNames">Determines wheter multiple entities may have the same name</param>
		public CoreCollection(CoreBase AOwner, System.Type StrongType, bool AllowDuplicateNames) : this(AOwner, StrongType)
		{
			// Runs after the chained constructors, so owner and strong type are already set and
			// checked when the duplicate-name flag is stored.
			FAllowDuplicateNames = AllowDuplicateNames;
		}

		/// <summary>
		/// Represents um associavtion between an index and a unifirm resource identifier
		/// (uri) that again reference the Guid component of the identity of a core base
		/// </summary>
		[Serializable()]
		public partial class ClassID
		{
			/// <summary>
			/// Create a new ClassID assocation
			/// </summary>
			public ClassID(int AIdx, Guid AId){ FIndex = AIdx; FId = "guid:" + AId.ToString();}
		}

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
		/// Index operator for arrays with container semantics. Opposed to CLR,
		/// DataModelIndexes are continious and hence equivalent to an ordinary integer.
		/// </summary>
		public CoreBase this[int AIdx]
		{
			// Out-of-range indexes give null here, never an exception.
			get {return (CoreBase)GetElement(AIdx);}
		}

		/// <summary>
		/// Retrive an element by its associvated key
		/// </summary>
		public virtual CoreBase this[string AKey]
		{
			get
			{
				// Lookup order is cached guid pointers first, then an exact Name match, then the
				// part before the first dot. A null key returns null at once.
				CoreBase LEntity = null;
				if(AKey == null)
					return LEntity;

				// Lookup cached guid pointer, as as shared constant (readonly)
				String LKey="guid:" + AKey;
				// A key matches a ClassID only in the exact form ClassID builds: "guid:" plus
				// Guid.ToString(), the lowercase hyphenated form. Other spellings of the same guid
				// fall through to the name search.
				foreach(ClassID LP in FClassId)
				{
					// FIndex is a position in InnerList, so cached entries must stay in step with
					// it when elements are removed or reordered.
					if(LP.FId == LKey)
						return (CoreBase)InnerList[LP.FIndex];
				}
				// The guid cannot be pointed to any element, hence we'll have to do a recswArch
				// reflecting property for the element
				foreach(CoreBase o in InnerList)
				{
					// The comparison is ordinal and case-sensitive. With duplicate names allowed,
					// the break makes the first inserted match win.
					if(o.Name == AKey)
					{
						LEntity = o;
						break;
					}
				}
				// nothing found, try again with an quailifed root base name
				if(LEntity == null)
				{
					// Example: "Person.Age" with no element of that name looks up "Person", and
					// "a.b.c" looks up "a". A leading dot gives an empty root name. The root part
					// has no dot, so this recursion goes at most one level deeper.
					int LPos = AKey.IndexOf(".");
					if(LPos >= 0)
					{
						String LRootName = AKey.Substring(0, LPos);
						// The string indexer is virtual, so the root name also gets the guid and
						// name lookups, including any override in a derived collection.
						LEntity = this[LRootName];
					}
				}
				// Null when neither the key nor its root part is found.
				return LEntity;
			}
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
	public class DataModelException : System.ApplicationException
	{
		/// <summary>
		/// Prefixed to every message passed to the message constructors. The parameterless
		/// constructor gets the default ApplicationException message instead.
		/// </summary>
		private const string BASE_MESSAGE = "Data model exception:\r\n";
		public const string LINK_NOT_COMPLETE = "Link is not complete. Hint: At least two differenct linked frames.";
		public static string DUPLICATE_NAME_FOUND = "Duplicate name declaration:\r\n";
		public static string READONLY_COLLECTION = "The collection is not writable at this time";
		public static string UNALLOWED_OPERATION = "Data model prohibit this operation on the object model. Hint: Project metadata was written to model metadata. Therefor this object isn't writable.";


		/// <summary>
		/// Constructs a runtime exception instance
		/// </summary>
		public DataModelException() : base(){}

		/// <summary>
		/// Constructs an exception with a user defined message
		/// </summary>
		/// <param name="message">An user defined message which both end-user and developers may benefit from</param>
		public DataModelException(string message) : base(BASE_MESSAGE + message){}

		/// <summary>
		/// Constructs an innner exception with a user defined message
		/// </summary>
		/// <param name="message">An user defined message which both end-user and developers may benefit from</param>
		/// <param name="innerException">An errorType instance</param>
		public DataModelException(string message, Exception innerException) : base(BASE_MESSAGE + message, innerException){}
	}

	/// <summary>
	/// Describes the arguments passed with the elementAdded and elementRemoved event-delegates
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public partial class CoreCollectionEventArgs : EventArgs
	{
		/// <summary>
		/// Constructs a new event argument
		/// </summary>
		/// <param name="AElement">The modified element</param>
		public CoreCollectionEventArgs(CoreBase AElement)
		{
			// The element is stored as given and may be null.
			FElement = AElement;
		}
	}

	/// <summary>
	/// The attribute definition defines name and && type of an attribute on the datamodel.
	/// Is is the most "elementR" implementation of the <seealso cref="IAttributeDef" /> interface.
	/// </summary>
	[Serializable()]
	public partial class AttributeDef : NamedCoreBase, IAttributeDef, ISerializable
	{
		/// <summary>
		/// Deserialization constructor
		/// </summary>
		protected AttributeDef(SerializationInfo info, StreamingContext context) : base(info, context) {}

		/// <summary>
		/// Constructs an attribute definition with no name and no type reference
		/// </summary>
		public AttributeDef() : base(null){}

		/// <summary>
		/// CConstructs an attribute definition.
		/// </summary>
		/// <param name="AttrName">The name of the new attribute</param>
		/// <param name="AttrTypeDef">The typed</param>
		public AttributeDef([In] String AttrName, IAttributeTypeDef AttrTypeDef) : this()
		{
			// Name goes through the property, while the type def is written straight to the field.
			this.Name = AttrName;
			this.FAttrTypeDef =AttrTypeDef;
		}
	}

	/// <summary>
	/// DataModel integrity exceptions may occour at various times throghought the lifetime
	/// of as Project which's data model is in an incomplete state
	/// </summary>
	public class DataModelIntegrityException : DataModelException
	{
		/// <summary>
		/// Construct an new, empty data model exception
		/// </summary>
		public DataModelIntegrityException() : base(){}

		/// <summary>
		/// Construct an new, empty data model exception
		/// </summary>
		/// <param name="message"></param>
		public DataModelIntegrityException(string message) : base(message){}

		/// <summary>
		/// Construct an new, empty data model exception
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public DataModelIntegrityException(string message, Exception innerException) : base(message, innerException){}
	}

	/// <summary>
	/// ModelManager in a class responsebile for the data model within the DataModel assembly
	/// </summary>
	public sealed partial class ModelManager : IModelManager
	{
		/// <summary>
		/// Private, so no instance can be created outside the class.
		/// </summary>
		private ModelManager(){}
	}

	/// <summary>
	/// Represents a data model used within mindpad domains
	/// </summary>
	[System.Serializable()]
	public sealed partial class Model : CoreBase, IModel, ISerializable
	{
		/// <summary>
		/// Internal constructor only visible within project scope
		/// </summary>
		/// <param name="baseModel">The model that serves the purpose of baseModel</param>
		internal Model(ModelIdentity baseModel) : base()
		{
			// The base identity is where ModelInfo reads author, version and vendor url from.
			FBaseModelIdentity = baseModel;
		}

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		protected internal Model(SerializationInfo info, StreamingContext context) : base(info, context)
		{}

		/// <summary>
		/// Leaves FBaseModelIdentity unset here, yet ModelInfo(Model) reads it.
		/// </summary>
		public Model() : base(){}
	}

	/// <summary>
	/// Represents the most fundamental identity of a Model
	/// </summary>
	[System.Serializable()]
	public partial class ModelIdentity : ICloneable
	{
		/// <summary>
		/// Construct a model identity object
		/// </summary>
		public ModelIdentity(string AName, string AAuthor, Version AVersion, string AVendorUrl)
		{
			// Values are stored as given, with no null or format checks.
			this.FName = AName;
			this.FAuthor = AAuthor;
			this.FVersion = AVersion;
			this.FVendorUrl = AVendorUrl;
		}
	}

	/// <summary>
	/// Represents a collection existence
	/// </summary>
	[System.Serializable()]
	public class ModelCollection : CollectionBase, IModelCollection
	{
		public ModelCollection() : base(){}
	}

	/// <summary>
	/// A strongly typed collection of FrameClass elements
	/// </summary>
	[Serializable()]
	public class FrameClassCollection : CoreCollection, IFrameClassCollection
	{
		/// <summary>
		/// Create a new empty collection with no ownership connection to its intented
		/// FrameClassState
		/// </summary>
		/// <param name="AOwner">The owning framwe class state of this collection</param>
		public FrameClassCollection(CoreBase AOwner) : base(AOwner){}

		/// <summary>
		/// Create a new empty collection with no ownership connection to its intented
		/// FrameClassState
		/// </summary>
		/// <param name="AOwner">The owning framwe class state of this collection</param>
		/// <param name="StrongType">typeof(FrameClass)</param>
		public FrameClassCollection(CoreBase AOwner, Type StrongType) : base(AOwner, StrongType){}

		/// <summary>
		/// Create a new empty collection with no ownership connection to its intented
		/// FrameClassState
		/// </summary>
		/// <param name="AOwner">The owning framwe class state of this collection</param>
		/// <param name="StrongType">typeof(FrameClass)</param>
		/// <param name="AllowDuplicateNames"></param>
		public FrameClassCollection(CoreBase AOwner, Type StrongType, bool AllowDuplicateNames) : base(AOwner, StrongType, AllowDuplicateNames){}
	}
}
