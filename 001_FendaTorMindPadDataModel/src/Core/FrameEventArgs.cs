using System;
using System.ComponentModel.Design;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Describes information about an occouring frame event
	/// </summary>
	public partial class FrameEventArgs : EventArgs
	{
		/// <param name="fr"></param>
		public FrameEventArgs(Frame fr)
		{
			FFrame = fr;
		}
	}

	/// <summary>
	/// Represents the instantiation of a frame class.
	/// </summary>
	/// <seealso cref="FrameClass"/>
	[Serializable()]
	public partial class Frame : NamedCoreBase, ISerializable, ICloneable
	{
		internal Frame(SerializationInfo info, StreamingContext context) : base(info, context) {}

		/// <summary>
		/// Instantiates a frame object verifying a frame class as its type definition.
		/// </summary>
		/// <param name="AFrameClass">Specifies the class of which this class is an instance</param>
		public Frame(FrameClass AFrameClass) : base()
		{
			// The frame class is stored as given, with no null check.
			FFrameClass = AFrameClass;
		}
	}

	/// <summary>
	/// The argument passed when FrameAttributeValueChanged occour.
	/// </summary>
	public partial class AttributeValueChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Construct an AttributeValueChangedEventArgs
		/// </summary>
		/// <param name="attrName">The name of the modified attribute</param>
		/// <param name="oldValue">The old value of the attribute</param>
		public AttributeValueChangedEventArgs(string attrName, object oldValue)
		{
			FName = attrName; FOldValue = oldValue;
		}
	}

	/// <summary>
	/// A strongly typed collection of LinkEnds
	/// </summary>
	[Serializable()]
	public class LinkEndCollection : CoreCollection
	{
		/// <summary>
		/// Create a new empty collection with no ownership connection to its intented
		/// FrameState
		/// </summary>
		public LinkEndCollection(CoreBase AOwner) : base(AOwner){}

		/// <summary>
		/// Create a new empty collection with no ownership connection to its intented
		/// FrameState
		/// </summary>
		public LinkEndCollection(CoreBase AOwner, Type StrongType) : base(AOwner, StrongType){}

		/// <summary>
		/// Create a new empty collection with no ownership connection to its intented
		/// FrameState
		/// </summary>
		public LinkEndCollection(CoreBase AOwner, Type StrongType, bool AllowDuplicateNames) : base(AOwner, StrongType, AllowDuplicateNames){}
	}

	/// <summary>
	/// The LinkEnd class represents a pointer from the link the involved frame
	/// </summary>
	[Serializable()]
	public partial class LinkEnd : CoreBase, ILinkEnd
	{
		/// <summary>
		/// Create a new empty LinkEnd
		/// </summary>
		public LinkEnd() : base(){}

		/// <summary>
		/// Construct a new LinkEnd and connect it to AConnectedFrame
		/// </summary>
		public LinkEnd(Frame AConnectedFrame) : base()
		{ 
			FFrame = AConnectedFrame;
		}
	}

	/// <summary>
	/// The Link class represents an association instance between 2..n frame objects
	/// </summary>
	[Serializable()]
	public partial class Link : NamedCoreBase
	{
		/// <summary>
		/// Construct an link without endpoints. For the link instance to be valid, the
		/// procedure Establish(IFrame frmB) must be called
		/// </summary>
		protected Link() : base(){}

		/// <summary>
		/// Construct a new Link with the frame objects that this link connects.
		/// Let FromFrame == ToFrame to rescursive links, used to text-indexing e.g
		/// </summary>
		public Link(Frame FromFrame, Frame ToFrame) : base()
		{
			// FromFrame and ToFrame may be the same frame for a recursive link.
			FFromFrame	= FromFrame;
			FToFrame	= ToFrame;
		}

		/// <summary>
		/// Construct a new Link around the frames that this link connects but override
		/// the default LinkStyle wrt ObjectStyle.Style
		/// </summary>
		public Link(Frame FromFrame, Frame ToFrame, Link lnk) : base()
		{
			FFromFrame	= FromFrame;
			FToFrame	= ToFrame;

			// lnk must not be null. Priority is assigned after Override, so it ends at 1 whatever
			// Override did to it, while a style from the LinkStyle constructor starts at 0.
			FLinkStyle.Override(lnk.FLinkStyle);
			FLinkStyle.FPriority = 1;
		}
	}

	/// <summary>
	/// The attribute class represents the instance state of an attribute based on its type definition.
	/// </summary>
	[Serializable()]
	public partial class Attribute : NamedCoreBase
	{
		public Attribute() : base()
		{}

		public Attribute(AttributeDef AttributeDef) : this()
		{
			// AttributeDef must not be null; the type def and name are copied from it.
			FTypeDef = AttributeDef.FAttrTypeDef;
			FName = AttributeDef.Name;
		}
	}

	/// <summary>
	/// Represents a collection of Frame objects
	/// </summary>
	[Serializable()]
	public class FrameCollection : CoreCollection, IFrameCollection
	{
		public FrameCollection(CoreBase AOwner) : base(AOwner){}

		public FrameCollection(CoreBase AOwner, Type StrongType) : base(AOwner, StrongType){}

		public FrameCollection(CoreBase AOwner, Type StrongType, bool AllowDuplicateNames) : base(AOwner, StrongType, AllowDuplicateNames){}
	}

	/// <summary>
	/// Represents a collection of ObjectStyles.
	/// </summary>
	[Serializable()]
	public class ObjectStyleCollection : CollectionBase
	{
		internal ObjectStyleCollection(Project prj) : base(){}
	}

	/// <summary>
	/// Descrives the graph-viualization attributes for frame objects.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.TypeConverter("FendaTor.MindPad.DataModel.Types.ObjectStyleConverter")]
	public partial class ObjectStyle : ICloneable
	{
		public ObjectStyle([In]String styleName) : base(){FName = styleName;}
	}

	public class LinkStyleConverter : System.ComponentModel.TypeConverter
	{
	}

	/// <summary>
	/// ProjectManager is a singleton class responsible for global project management.
	/// </summary>
	/// <remarks>
	/// The purpose of this class is to maintain a <b>global</b> association with 
	/// AccessReferences knowing about IProjectDescriptors. This is due to the
	/// speciality that custom IAccessStrategies may invole external resources
	/// so it's dangerous to make project descriptors
	/// serializable.
	/// </remarks>
	/// <seealso cref="FendaTor.MindPad.DataModel.Core.Model"/>
	[System.Runtime.InteropServices.Guid("FE6F7A96-275A-49BF-9199-D14DC14D9F01")]
	public sealed partial class ProjectManager
	{
		private ProjectManager(){}
	}

	/// <summary>
	/// Represents a collection of Link objects
	/// </summary>
	[Serializable()]
	public class LinkCollection: CoreCollection, ILinkCollection
	{
		public LinkCollection(CoreBase AOwner) : base(AOwner){}

		public LinkCollection(CoreBase AOwner, Type StrongType) : base(AOwner, StrongType){}

		public LinkCollection(CoreBase AOwner, Type StrongType, bool AllowDuplicateNames) : base(AOwner, StrongType, AllowDuplicateNames){}
	}

	/// <summary>
	/// Represents a collection of LinkStyles
	/// </summary>
	[Serializable()]
	public class LinkStyleCollection :  CollectionBase
	{
		internal LinkStyleCollection(Project prj) : base(){}
	}

	/// <summary>
	/// Describes the event arguments for events relating to the modifications of a link
	/// </summary>
	public partial class LinkEventArgs : EventArgs
	{
		public LinkEventArgs(Link lnk)
		{
			FCurrentLink = lnk;
		}
	}

	[Serializable()]
	public sealed partial class ProjectMetaData : ICloneable
	{
		public ProjectMetaData(){}
	}

	public class TextMarginsConverter : System.ComponentModel.TypeConverter
	{}

	[Serializable()]
	[System.ComponentModel.TypeConverter(typeof(TextMarginsConverter))]
	public class TextMargins
	{
		public TextMargins(uint t, uint l, uint r, uint b) : base(){}
	}

	/// <summary>
	/// Describes the visualization attributes for link objects
	/// </summary>
	[Serializable()]
	[System.ComponentModel.TypeConverter(typeof(LinkStyleConverter))]
	public partial class LinkStyle : ICloneable
	{
		/// <summary>
		/// TextMargins arguments are in top, left, right, bottom order.
		/// </summary>
		public LinkStyle(string styleID) : base(){FTextMargins = new TextMargins(0, 1, 1, 0); FName = styleID; FPriority = 0;}
	}

	/// <summary>
	/// ProjectDataObject is the data container used for managing all data structures used within
	/// a Project
	/// </summary>
	[Serializable()]
	internal class ProjectDataObject
	{
		/// <param name="objArr"></param>
		protected internal ProjectDataObject(object[] objArr){}
	}
}
