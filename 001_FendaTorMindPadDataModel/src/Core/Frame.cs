/*
 * Frames hold one value per attribute definition of their frame class and of each ancestor class,
 * plus a collection of link ends. Both constructors go through Initialize, which builds the
 * attribute list from the class chain. Values are read and written by name through the indexer,
 * whose setter raises AttributeValueChanged with the prior value. Serialization stores the frame
 * class by name and finds it again through ModelManager when loading, so that class must be
 * defined before frames are read.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace FendaTor.MindPad.DataModel.Core
{
	public partial class FrameEventArgs : EventArgs
	{
		private Frame FFrame;

		public FrameEventArgs(Frame fr) => this.FFrame = fr;


		[Browsable(false)]
		public Frame Frame
		{

			get { return FFrame; }
			set { FFrame = value; }
		}

	}
	[Serializable]
	public partial class Frame : NamedCoreBase, ISerializable, ICloneable
	{
		private CoreCollection FAttrs;
		/// <summary>
		/// Marked NonSerialized, so subscribers and the class reference are not written; the class
		/// is saved by name instead.
		/// </summary>
		[NonSerialized]
		private AttributeValueChangedEventHanlder FAttrValChanged;
		[NonSerialized]
		private FrameClass FFrameClass;
		private LinkEndCollection FLinkEnds;
		private void Initialize(FrameClass fc)
		{
			FAttrs = new CoreCollection(this);
			FFrameClass = fc;
			FillAttributes();
		}
		
		private void FillAttributes()
		{
			// A null frame class leaves the attribute list empty.
			if (FFrameClass != null) {
				int i, j;
				FrameClass fc = FFrameClass;
				// Walks from the frame's own class up through its ancestors. For example, class B
				// with two definitions and ancestor A with one gives attributes B0, B1, A0.
				do {
					for (i = 0, j = fc.AttributeDefs.Count - 1; i <= j; i++) {
						FAttrs.Add(new Attribute(fc.AttributeDefs[i]));
					}
					fc = fc.Ancestor;
				} while (fc != null);
				// Runs after the chain walk so every collected attribute points back to this
				// frame.
				for (i = 0, j = FAttrs.Count - 1; i <= j; i++) {
					(FAttrs[i] as Attribute).FOwner = this;
				}
			}
		}

		/// <summary>
		/// Lets attribute code raise this frame's AttributeValueChanged event for a value change
		/// made outside the indexer.
		/// </summary>
		internal void AttrValueChangedInternal(Attribute a, Object oldValue)
		{
			OnAttributeValueChanged(new AttributeValueChangedEventArgs(a.Name, oldValue));
		}

		
		protected virtual void OnAttributeValueChanged(AttributeValueChangedEventArgs e)
		{
			if (FAttrValChanged != null)
				FAttrValChanged(this, e);
		}
		
		internal Frame(SerializationInfo info, StreamingContext context)
		{
			string fcName;
			FrameClass fc;
			FId = (Guid)info.GetValue("ID", typeof(Guid));
			FName = info.GetString("Name");
			Trace.WriteLine("Start deserialize Frame " + FName, "Frame");
			fcName = info.GetString("FC");
			// The class must already be known to ModelManager. Otherwise loading stops with
			// DataModelIntegrityException.
			if (ModelManager.FrameClassNameDefined(fcName)) {
				Trace.WriteLine("FrameClass " + fcName + " found", "Frame");
				fc = ModelManager.FindFrameClassByName(fcName);
				Initialize(fc);
			}
			else {
				Trace.WriteLine("FrameClass " + fcName + " not found. Throw exception", "Frame");
				throw new DataModelIntegrityException(
					"Frame " + FName + " could not be loaded because it's Frame Class " + fcName + " is missing." +
					"Most probably required Model is not loaded or FrameClass was deleted.");
			}
			// Replaces the list that Initialize built with the stored attributes, so stored values
			// win over fresh defaults.
			FAttrs = info.GetValue("Attrs", typeof(CoreCollection)) as CoreCollection;
			FLinkEnds = info.GetValue("LinkEnds", typeof(LinkEndCollection)) as LinkEndCollection;
			Trace.WriteLine("Finish deserialize Frame " + FName, "Frame");
		}
		[Browsable(false)]
		public int Degree
		{
			get { return FLinkEnds.Count; }
		}

		[Browsable(false)]
		public object this[string AttrName]
		{
			get
			{
				// An unknown name reads as null rather than throwing.
				if (FAttrs.ContainsName(AttrName))
					return (FAttrs.GetByName(AttrName) as Attribute).AttributeValue;
				else
					return null;
			}
			set
			{
				if (FAttrs.ContainsName(AttrName)) {
					Attribute a = FAttrs.GetByName(AttrName) as Attribute;
					// The event arguments are built before the assignment so they carry the old
					// value.
					var e = new AttributeValueChangedEventArgs(AttrName, a.AttributeValue);
					a.AttributeValue = value;
					OnAttributeValueChanged(e);
				}
				else
					throw new DataModelIntegrityException(
						String.Format("Attribute {0} is not defined in {1}.", AttrName, FFrameClass));
			}
		}
		public Frame(FrameClass AFrameClass)
		{
			FLinkEnds = new LinkEndCollection(this);
			Initialize(AFrameClass);
		}

		/// <summary>
		/// The copy gets a new id and the same frame class. Values that implement ICloneable are
		/// cloned; any other value is shared by reference. Link ends are not copied, so the copy
		/// starts with the empty collection from its constructor.
		/// </summary>
		public object Clone()
		{
			Attribute attr;
			Frame fr = new Frame(FrameClass);
			fr.ChangeId();
			IEnumerator iter = Attributes.GetEnumerator();
			while (iter.MoveNext()) {
				attr = iter.Current as Attribute;
				if ((attr.AttributeValue != null) && (typeof(ICloneable).IsAssignableFrom(attr.AttributeValue.GetType())))
					fr[attr.Name] = (attr.AttributeValue as ICloneable).Clone();
				else
					fr[attr.Name] = this[attr.Name];
			}
			return fr;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("ID", FId);
			info.AddValue("Name", FName);
			// Needs a non-null frame class, since only its name is stored.
			info.AddValue("FC", FFrameClass.Name);
			info.AddValue("Attrs", FAttrs);
			info.AddValue("LinkEnds", FLinkEnds);
		}

		[Browsable(false)]
		public CoreCollection Attributes
		{
			get => FAttrs;
		}

		[Browsable(false)]
		public FrameClass FrameClass
		{
			get => FFrameClass;
		}

		[Browsable(false)]
		public LinkEndCollection LinkEnds
		{

			get { return FLinkEnds; }
		}

		[Browsable(false)]
		public event AttributeValueChangedEventHanlder AttributeValueChanged
		{

			// Delegate.Combine and Delegate.Remove keep a single multicast field, and that field
			// is not serialized.
			add { FAttrValChanged = Delegate.Combine(FAttrValChanged, value) as AttributeValueChangedEventHanlder; }
			remove { FAttrValChanged = Delegate.Remove(FAttrValChanged, value) as AttributeValueChangedEventHanlder; }
		}

	}

	public partial class AttributeValueChangedEventArgs : EventArgs
	{
		private string FAttrName;
		private object FOldValue;

		public AttributeValueChangedEventArgs(string attrName, object oldValue)
		{
			FAttrName = attrName;
			FOldValue = oldValue;
		}
		[Browsable(false)]
		public string AttributeName
		{

			get { return FAttrName; }
		}

		[Browsable(false)]
		public object OldValue
		{

			get { return FOldValue; }
		}

	}
}
