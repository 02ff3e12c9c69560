/*
 * Declares the event delegates and contracts of the core data model: every core object exposes a
 * Guid identity, named objects add rename events, and typed collection interfaces cover core
 * objects, frame classes, frames, links and models. The collection interfaces mostly share one
 * shape: an indexer exposed as "Items", a count and a name list hidden from property browsers, and
 * add, remove and name-based lookup. IModel creates frame classes and attribute definitions, and
 * IProjectView ties a view to its project.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using FendaTor.MindPad.DataModel.Types;


namespace FendaTor.MindPad.DataModel.Core
{
	#region Delegates

	/// <summary>
	/// nach dem Umbennen eines INamedCoreBase-Objektes
	/// </summary>
	[ComVisible(false)]
	public delegate void RenameCoreBaseDelegate(object Sender,RenameCoreBaseEventArgs e);

	/// <summary>
	/// Kept out of COM like RenameCoreBaseDelegate; handlers receive CoreCollectionEventArgs.
	/// </summary>
	[ComVisible(false)]
	public delegate void CoreCollectionDelegate(object Sender,CoreCollectionEventArgs e);

	/// <summary>
	/// This and the next two delegates carry no ComVisible attribute, so they follow the assembly's
	/// default COM visibility.
	/// </summary>
	public delegate void AttributeValueChangedEventHanlder(object s,AttributeValueChangedEventArgs e);

	public delegate void FrameEventHandler(object s,FrameEventArgs e);

	public delegate void LinkEventHandler(object s,LinkEventArgs e);

	#endregion

	#region Interfaces

	/// <summary>
	/// Root contract: a core object is identified by a read-only Guid.
	/// </summary>
	public interface ICoreBase
	{
		Guid Id { get; }
	}

	public interface INamedCoreBase : ICoreBase
	{
		string Name { get; }
		/// <summary>
		/// Both rename events use the same delegate, so their handlers receive the same
		/// RenameCoreBaseEventArgs type.
		/// </summary>
		event RenameCoreBaseDelegate NameChanged;
		event RenameCoreBaseDelegate NameChanging;
	}

	/// <summary>
	/// Declares no members, so implementing it only marks a type; IModelManager below is the same.
	/// </summary>
	public interface ILinkEnd
	{
	}

	public interface IModelManager
	{
	}

	public interface IAttributeDef
	{
		/// <summary>
		/// Every object already inherits ToString from System.Object, so implementers satisfy this
		/// without extra code.
		/// </summary>
		string ToString();
	}

	public partial interface ICoreCollection
	{
		/// <summary>
		/// IndexerName compiles the indexer as "Items" instead of the default "Item", which is the
		/// name other languages and late-bound callers see; Browsable(false) keeps it out of
		/// property grids.
		/// </summary>
		[IndexerName("Items")]
		[Browsable(false)]
		CoreBase this[int Idx] { get; }
		[Browsable(false)]
		int Count { get; }
		[Browsable(false)]
		string[] Names { get; }
		int Add(CoreBase Element);
		void AddRange(CoreCollection Elements);
		bool Contains(CoreBase Element);
		bool ContainsName(string Name);
		/// <summary>
		/// Only ICoreCollection offers CopyTo, in the non-generic ICollection shape of target array
		/// plus start index.
		/// </summary>
		void CopyTo(Array arr,int index);
		CoreBase GetByName(string ElementName);
		IEnumerator GetEnumerator();
		void Remove(CoreBase Element);
		void RemoveAt(int Index);
	}

	public interface IFrameClassCollection
	{
		[IndexerName("Items")]
		[Browsable(false)]
		FrameClass this[int Idx] { get; }
		[Browsable(false)]
		int Count { get; }
		[Browsable(false)]
		string[] Names { get; }
		int Add(FrameClass Element);
		/// <summary>
		/// Second overload takes only a name; of these interfaces, only frame classes can be added
		/// by name.
		/// </summary>
		int Add(string FrameClassName);
		void AddRange(FrameClassCollection Elements);
		bool Contains(FrameClass Element);
		bool ContainsName(string Name);
		FrameClass GetByName(string ElementName);
		IEnumerator GetEnumerator();
		void Remove(FrameClass Element);
		void RemoveAt(int Index);
	}

	public interface IFrameCollection
	{
		[IndexerName("Items")]
		[Browsable(false)]
		Frame this[int Idx] { get; }
		[Browsable(false)]
		int Count { get; }
		[Browsable(false)]
		string[] Names { get; }
		int Add(Frame Element);
		void AddRange(FrameCollection Elements);
		bool Contains(Frame Element);
		bool ContainsName(string Name);
		Frame GetByName(string ElementName);
		IEnumerator GetEnumerator();
		void Remove(Frame Element);
		void RemoveAt(int Index);
	}

	public interface ILinkCollection
	{
		[IndexerName("Items")]
		[Browsable(false)]
		Link this[int Idx] { get; }
		[Browsable(false)]
		int Count { get; }
		[Browsable(false)]
		string[] Names { get; }
		int Add(Link Element);
		void AddRange(LinkCollection Elements);
		bool Contains(Link Element);
		bool ContainsName(string Name);
		Link GetByName(string ElementName);
		IEnumerator GetEnumerator();
		void Remove(Link Element);
		void RemoveAt(int Index);
	}

	public interface IModel
	{
		AttributeDef AddAttributeDef(FrameClass Owner,string Name,IAttributeTypeDef AttrTypeDef);
		FrameClass AddFrameClass(string Name,FrameClass ParentFrameClass);
	}

	/// <summary>
	/// Smaller than the other collections: no Count, Names, name lookup or RemoveAt, but it adds
	/// IndexOf.
	/// </summary>
	public interface IModelCollection
	{
		[IndexerName("Items")]
		[Browsable(false)]
		Model this[int idx] { get; }
		int Add(Model Element);
		void Remove(Model Element);
		int IndexOf(Model Element);
		bool Contains(Model Element);
	}

	public interface IProjectView
	{
		Project GetProject();
		void UpdateView();
	}

	#endregion
}
