using System;
using System.ComponentModel;
using System.Diagnostics;
using FendaTor.MindPad.DataModel.Types;
using Borland.Delphi.System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Borland.Delphi;
using ICSharpCode.SharpZipLib.Zip;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Класс - описатель атрибута, входящий в состав FrameClass
	/// </summary>
	[Serializable()] 
	public partial class AttributeDef : NamedCoreBase, IAttributeDef, ISerializable
	{
		/// <summary>
		/// Признак видимости в графическом представлении
		/// </summary>
		private bool FBrowsable;
		
		/// <summary>
		/// Категория атрибута
		/// </summary>
		private string FCategory;
		private object FDefaultValue;
		private string FDesc;
		[NonSerialized()] 
		private FrameClass FOwner;
		private bool FReadOnly;
		private IAttributeTypeDef FType;
		
		/// <summary>
		/// A definition belongs to at most one FrameClass. Clearing with null or setting the same
		/// owner again always succeeds; moving to another class needs the owner cleared first.
		/// </summary>
		internal void SetOwner(FrameClass AOwner)
		{
			if (AOwner != null && FOwner != null && !Equals(AOwner, FOwner))
			{
				throw new DataModelIntegrityException("AttributeDef \"" + Name + "\" already owned by \"" + FOwner.Name + "\"");
			}
			FOwner = AOwner;
		}
		
		
		protected AttributeDef(SerializationInfo info, StreamingContext context)
		{
			
			Trace.WriteLine("Start deserialize " + FName, "AttributeDef");
			FId = (Guid) info.GetValue("ID", typeof(Guid));
			FName = info.GetString("Name");
			FBrowsable = info.GetBoolean("browsable");
			FCategory = info.GetString("cat");
			FDesc = info.GetString("desc");
			// "typedef" is read before "defval" because its underlying type gives the type the
			// default value is read as.
			FType = info.GetValue("typedef", typeof(IAttributeTypeDef)) as IAttributeTypeDef;
			//defval value
			FDefaultValue = info.GetValue("defval", FType.GetUnderlyingType());
			FReadOnly = info.GetBoolean("readonly");
			string aOwnerName = null;
			// A definition saved without an owner has no "owner" entry and loads without one.
			foreach (SerializationEntry aEntry in info)
				if (aEntry.Name == "owner")
					aOwnerName = (string) aEntry.Value;
			// The owner is resolved by name through ModelManager, so its frame class must already
			// be registered when definitions load. Otherwise loading throws.
			if (aOwnerName == null)
				Trace.WriteLine(FName + " has no Owner", "AttributeDef");
			else if (ModelManager.FrameClassNameDefined(aOwnerName))
			{
				Trace.WriteLine("FrameClass " + aOwnerName + " found", "AttributeDef");
				FOwner = ModelManager.FindFrameClassByName(aOwnerName);
			}
			else
			{
				Trace.WriteLine("FrameClass " + aOwnerName + " not found. Throw exception", "AttributeDef");
				throw new DataModelIntegrityException("Frame " + FName + " could not be loaded because it's Frame Class " + aOwnerName + " is missing." + "Most probably required Model is not loaded or FrameClass was deleted.");
			}
			
			Trace.WriteLine("Finish deserialize " + FName, "AttributeDef");
		}
		
		
		/// <summary>
		/// Возвращает тип переменной как <see cref="System.Type"/>
		/// </summary>
		[Browsable(false)]
		public Type RealType
		{
			get
			{
				if (FType != null)
				{
					return FType.GetUnderlyingType();
				}
				return null;
			}
		}

		/// <summary>
		/// Признак видимости в графическом представлении
		/// </summary>
		public bool Browsable
		{
			get {
				return FBrowsable;
			}
			set {
				FBrowsable = value;
			}
		}
		
		/// <summary>
		/// Категория атрибута
		/// </summary>
		public string Category
		{
			get {
				return FCategory;
			}
			set {
				FCategory = value;
			}
		}
		
		/// <summary>
		/// Значение по умолчанию для атрибутов, основанных на данном описателе. Если значение равно "nil", то значение по умолчанию не определено.
		/// <seealso cref="AttributeTypeDef"/>
		/// </summary>
		public object DefaultValue
		{
			[param: In()] 
			set
			{
				// Null always passes and means there is no default. A non-null value needs
				// AttributeTypeDef set, since RealType is null without it. Subclasses of the
				// underlying type are accepted.
				if (value != null && !RealType.IsAssignableFrom(value.GetType()))
				{
					throw new DataModelIntegrityException("Value for " + Name + " must be of type " + RealType.Name);
				}
				FDefaultValue = value;
			}
			get {
				return FDefaultValue;
			}
		}
		
		/// <summary>
		/// Описание атрибута
		/// </summary>
		public string Description
		{
			get {
				return FDesc;
			}
			set {
				FDesc = value;
			}
		}
		
		/// <summary>
		/// Класс фреймов, которому принадлежит атрибут.
		/// </summary>
		public FrameClass Owner
		{
			get
			{
				return FOwner;
			}
		}
		
		/// <summary>
		/// Признак "только для чтения". Если установлен, то атрибут не может быть изменён (нестатические атрибуты).
		/// </summary>
		public bool ReadOnly
		{
			get {
				return FReadOnly;
			}
			set {
				FReadOnly = value;
			}
		}

		/// <summary>
		/// Ссылка на описатель типа атрибута. Не может быть не определённым.
        /// <seealso cref="AttributeTypeDef"/>
		/// </summary>
		public IAttributeTypeDef AttributeTypeDef
		{
			get {
				return FType;
			}
			set {
				FType = value;
			}
		}
		
		/// <summary>
		/// Конструктор.
		/// </summary>
		public AttributeDef() : base()
		{
		}
		
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="AttrName">Имя атрибута.</param>
		/// <param name="AttrTypeDef">Описатель типа атрибута.</param>
		public AttributeDef([In()] string AttrName, IAttributeTypeDef AttrTypeDef) : base()
		{
			
			// AttrTypeDef must not be null, because its default value seeds DefaultValue. New
			// definitions are browsable and not read-only.
			if (string.IsNullOrEmpty(AttrName))
			{
				throw new ArgumentException("Attribute name must not be empty", "AttrName");
			}
			// This writes the field directly rather than going through the Name property.
			FName = AttrName;
			FType = AttrTypeDef;
			FDefaultValue = AttrTypeDef.GetDefaultValue();
			FBrowsable = true;
		}
		
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The key names must match those read by the deserialization constructor. FType must
			// be set here, because it gives the type the default value is written with.
			info.AddValue("ID", FId);
			info.AddValue("Name", FName);
			info.AddValue("browsable", FBrowsable);
			info.AddValue("desc", FDesc);
			info.AddValue("cat", FCategory);
			info.AddValue("typedef", FType, typeof(IAttributeTypeDef));
			//defval value
			info.AddValue("defval", FDefaultValue, FType.GetUnderlyingType());
			info.AddValue("readonly", FReadOnly);
			if (FOwner != null)
			{
				info.AddValue("owner", FOwner.Name);
			}
			else
			{
				Trace.WriteLine(Name + " has no Owner", "AttributeDef");
			}
		}
		
		public override string ToString()
		{
			return Name;
		}
	}
}
