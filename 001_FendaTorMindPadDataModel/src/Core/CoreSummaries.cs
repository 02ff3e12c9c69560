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
	}

	/// <summary>
	/// Represents the instantiation of a frame class.
	/// </summary>
	/// <seealso cref="FrameClass"/>
	public partial class Frame : NamedCoreBase, ISerializable, ICloneable
	{
	}

	/// <summary>
	/// The argument passed when FrameAttributeValueChanged occour.
	/// </summary>
	public partial class AttributeValueChangedEventArgs : EventArgs
	{
	}

	/// <summary>
	/// A strongly typed collection of LinkEnds
	/// </summary>
	public partial class LinkEndCollection : CoreCollection
	{
	}

	/// <summary>
	/// The LinkEnd class represents a pointer from the link the involved frame
	/// </summary>
	public partial class LinkEnd : CoreBase, ILinkEnd
	{
	}

	/// <summary>
	/// The Link class represents an association instance between 2..n frame objects
	/// </summary>
	public partial class Link : NamedCoreBase
	{
	}

	/// <summary>
	/// The attribute class represents the instance state of an attribute based on its type definition.
	/// </summary>
	public partial class Attribute : NamedCoreBase
	{
	}

	/// <summary>
	/// Represents a collection of Frame objects
	/// </summary>
	public partial class FrameCollection : CoreCollection, IFrameCollection
	{
	}

	/// <summary>
	/// Represents a collection of ObjectStyles.
	/// </summary>
	public partial class ObjectStyleCollection : CollectionBase
	{
	}

	/// <summary>
	/// Descrives the graph-viualization attributes for frame objects.
	/// </summary>
	public partial class ObjectStyle : ICloneable
	{
	}

	public partial class LinkStyleConverter : System.ComponentModel.TypeConverter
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
	public sealed partial class ProjectManager
	{
	}

	/// <summary>
	/// Represents a collection of Link objects
	/// </summary>
	public partial class LinkCollection: CoreCollection, ILinkCollection
	{
	}

	/// <summary>
	/// Represents a collection of LinkStyles
	/// </summary>
	public partial class LinkStyleCollection :  CollectionBase
	{
	}

	/// <summary>
	/// Describes the event arguments for events relating to the modifications of a link
	/// </summary>
	public partial class LinkEventArgs : EventArgs
	{
	}

	public sealed partial class ProjectMetaData : ICloneable
	{
	}

	public partial class TextMarginsConverter : System.ComponentModel.TypeConverter
	{}

	public partial class TextMargins
	{
	}

	/// <summary>
	/// Describes the visualization attributes for link objects
	/// </summary>
	public partial class LinkStyle : ICloneable
	{
	}

	/// <summary>
	/// ProjectDataObject is the data container used for managing all data structures used within
	/// a Project
	/// </summary>
	internal partial class ProjectDataObject
	{
	}
}
