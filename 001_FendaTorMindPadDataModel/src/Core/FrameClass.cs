using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using FendaTor.MindPad.DataModel.Types;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Cryptography;
using Borland.Vcl;
using Borland.Delphi.System;
using Borland.Delphi;
using ICSharpCode.SharpZipLib.Zip;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Класс фрейма - является элементом шаблона фреймовых диаграм. Описывает атрибуты, которыми
	/// будут обладать фреймы данного класса.
	/// </summary>
	[Serializable]
	public partial class FrameClass : NamedCoreBase, ISerializable
	{
		
		/// <summary>
		/// Ссылка на предка. Может быть нулевой (NULL - nil)
		/// </summary>
		[NonSerialized()] 
		private FrameClass FAncestor;
		
		/// <summary>
		/// Список определений атрибутов
		/// </summary>
		private AttributeDefCollection FAttrDefs;
		
		/// <summary>
		/// Список классов-потомков данного класса
		/// </summary>
		private FrameClassCollection FChildren;
		
		/// <summary>
		/// Описание
		/// </summary>
		private string FDesc;
		
		/// <summary>
		/// Ссылка на модель-владелец
		/// </summary>
		internal Model FModel;
		
		
		/// <summary>
		/// Rejects NewFrameClass as an ancestor when it is this class, or when this class is met
		/// while walking up from NewFrameClass, since either would make the hierarchy a cycle.
		/// NewFrameClass must not be null.
		/// </summary>
		private void CheckHierarchyCycle(FrameClass NewFrameClass)
		{
			
			if (Equals(NewFrameClass, this))
			{
				throw new DataModelIntegrityException("Can't set parent to itself");
			}
			
			FrameClass aFClass;
			aFClass = NewFrameClass;
			while (aFClass != null)
			{
				if (Equals(aFClass, this))
				{
					throw new DataModelIntegrityException("Circular reference in hierarchy is not allowed");
				}
				aFClass = aFClass.Ancestor;
			}
		}

		/// <summary>
		/// Возвращает <see langword="true"/>, если текущий класс добавлен в список модели
		/// </summary>
		internal bool IsAttached()
		{
			
			// A class counts as attached only when it has an owning model that ModelManager
			// reports as attached. A class built standalone is never attached, so its renames skip
			// the global name registry.
			if (FModel == null || !ModelManager.ModelAttached(FModel))
			{
				return false;
			}
			return true;
		}
		
		
		
		/// <summary>
		/// Срабатывает перед тем как выполнится переименование класса
		/// </summary>
		protected override void OnNameChanging(RenameCoreBaseEventArgs e)
		{
			if (IsAttached())
			{
				// The duplicate check runs before unregistering, so a rejected name leaves the
				// class registered under its old name. Names are kept unique among attached
				// classes only.
				if (ModelManager.FrameClassNameDefined(e.NewName))
				{
					throw new DataModelIntegrityException(string.Concat(new string[] {"FrameClass ", e.NewName, " is already exists"}));
				}
				// The class is unregistered under the old name here and registered again under the
				// new one in OnNameChanged.
				ModelManager.UnregisterFrameClass(this);
			}
			
			base.OnNameChanging(e);
		}
		
		/// <summary>
		/// Срабатывает после переименования класса
		/// </summary>
		protected override void OnNameChanged(RenameCoreBaseEventArgs e)
		{
			// The base call runs first so that Name already holds the new value when the class is
			// registered.
			base.OnNameChanged(e);
			
			if (IsAttached())
			{
				ModelManager.RegisterFrameClass(this);
			}
		}


		/// <summary>
		/// Возвращает "истину", если класс является корневым (не имеет родителя)
		/// </summary>
		[Browsable(false)]
		public bool IsRoot
		{
			get
			{
				return !(FAncestor != null);
			}
		}

		/// <summary>
		/// Ссылка на предка
		/// </summary>
		[Browsable(false)]
		public FrameClass Ancestor
		{
			[param: In()] 
			set
			{
				
				// The ancestor can be assigned only once. To move a class, set Ancestor to null
				// first, which also detaches it from the old ancestor's Children.
				if (FAncestor != null && value != null)
				{
					throw new DataModelIntegrityException("FrameClass is already assigned to Ancestor");
				}
				if (value != null)
				{
					CheckHierarchyCycle(value);
				}
				
				if (FAncestor != null)
				{
					// The ancestor's Children list is kept in step with this reference on both
					// sides of the change.
					FAncestor.Children.Remove(this);
				}
				FAncestor = value;
				if (FAncestor != null)
				{
					FAncestor.Children.Add(this);
				}
			}
			get {
				return FAncestor;
			}
		}
		

		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		public FrameClass() : this((FrameClass) null)
		{
		}
		
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="aName"></param>
		public FrameClass(string aName) : this((FrameClass) null)
		{
			Name = aName;
		}
		
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="ancestorFrameClass"></param>
		public FrameClass(FrameClass ancestorFrameClass) : this("", ancestorFrameClass)
		{
		}
		
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="aName"></param>
		/// <param name="ancestorFrameClass"></param>
		public FrameClass(string aName, FrameClass ancestorFrameClass) : base()
		{
			FName = aName;
			// Both collections refuse duplicate names. Name is set before Ancestor so that the
			// ancestor's Children receives the class under its final name.
			FAttrDefs = new AttributeDefCollection(this, typeof(AttributeDef), false);
			FChildren = new FrameClassCollection(this, typeof(FrameClass), false);
			Ancestor = ancestorFrameClass;
		}
		
		/// <summary>
		/// Вставляет в список описаний атрибутов новое описание.
		/// </summary>
		/// <param name="AttrName">Имя атрибута</param>
		/// <param name="AttrTypeDef">Описатель типа атрибута</param>
		/// <returns>Ссылка на описание атрибута для вновь созданного описания атрибута</returns>
		public AttributeDef AddAttributeDef([In()] string AttrName, IAttributeTypeDef AttrTypeDef)
		{
			AttributeDef aResult;
			aResult = new AttributeDef(AttrName, AttrTypeDef);
			// This fails on an empty name, on a null type definition, and on a name already
			// defined in this class, compared ignoring case. Ancestors' names are not checked, so
			// a child may redefine an inherited attribute.
			FAttrDefs.Add(aResult);
			return aResult;
		}
		
		/// <summary>
		/// Возвращает описание атрибута с заданным именем "AttrDefName"
		/// </summary>
		/// <param name="AttrDefName">Имя описания атрибута</param>
		/// <returns>Ссылка на описание атрибута, null - если такого описания атрибута не существует</returns>
		public AttributeDef GetAttrDefByName(string AttrDefName)
		{
			FrameClass aFClass;
			AttributeDef aResult;
			// The search covers this class, then each ancestor upward. The nearest definition
			// wins, so a child's attribute hides an ancestor's attribute of the same name. Returns
			// null when nothing matches.
			aFClass = this;
			aResult = null;
			if (aFClass != null)
			{
				do
				{
					if (aFClass.AttributeDefs.ContainsName(AttrDefName))
					{
						aResult = aFClass.AttributeDefs.GetByName(AttrDefName);
						break;
					}
					aFClass = aFClass.Ancestor;
				}
				while (!(aFClass == null));
			}
			return aResult;
		}
		
		/// <summary>
		/// Возвращает всю цепочку описаний атрибутов с учетом всех заимствованных описаний атрибутов
		/// из родительских классов. При IncludeNative = true включаются и собственные описания атрибутов.
		/// </summary>
		public AttributeDefCollection GetInheritedAttributeDefs(bool IncludeNative)
		{
			FrameClass aFClass;
			// The result has no owner, so collecting definitions does not reassign their Owner.
			// The order is own definitions (if requested), then parent, then grandparent and so
			// on. A redefined name appears once per level, nearest first.
			AttributeDefCollection aResult = new AttributeDefCollection(null);
			if (IncludeNative)
			{
				aResult.AddRange(AttributeDefs);
			}
			if (Ancestor != null)
			{
				aFClass = Ancestor;
				do
				{
					aResult.AddRange(aFClass.AttributeDefs);
					aFClass = aFClass.Ancestor;
				}
				while (!(aFClass == null));
			}
			return aResult;
		}
		
		/// <summary>
		/// Сериализация described object
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("ID", FId);
			info.AddValue("Name", FName);
			Trace.WriteLine(string.Concat(new string[] {"Start GetObjectData() FrameClass \"", Name, "\""}), "FrameClass");
			info.AddValue("AttributeDefs", FAttrDefs);
			info.AddValue("Desc", FDesc);
			// An ancestor in the same model is written as an object reference. One from another
			// model is written only by name, so that model must be loaded to resolve it. Two
			// classes with no model compare equal and take the first branch.
			if (FAncestor != null)
			{
				if (Equals(FAncestor.Model, Model))
				{
					info.AddValue("AncestorLocation", AncestorLocation.ThisModel);
					info.AddValue("Ancestor", FAncestor);
				}
				else
				{
					info.AddValue("AncestorLocation", AncestorLocation.OtherModel);
					info.AddValue("AncestorName", FAncestor.Name);
				}
			}
			else
			{
				info.AddValue("AncestorLocation", AncestorLocation.NoAncestor);
			}
			info.AddValue("Model", FModel);
			Trace.WriteLine(string.Concat(new string[] {"Finish GetObjectData() FrameClass \"", Name, "\""}), "FrameClass");
		}

		/// <summary>
		/// Осуществляет проверку на наличие атрибута данного класса и всей цепочки предков.
		/// </summary>
		/// <param name="AttrDefName">Имя описания атрибута</param>
		/// <returns>true, если описание атрибута с таким именем найдено</returns>
		public bool HasAttributeDefName([In()] string AttrDefName, bool WalkHierarchy)
		{
			FrameClass aCurFC;
			// With WalkHierarchy false only this class is checked. The recursive call passes false
			// because the loop itself visits each ancestor.
			bool aResult = FAttrDefs.ContainsName(AttrDefName);
			if (!aResult && WalkHierarchy && Ancestor != null)
			{
				aCurFC = Ancestor;
				do
				{
					if (aCurFC.HasAttributeDefName(AttrDefName, false))
					{
						aResult = true;
						break;
					}
					aCurFC = aCurFC.Ancestor;
				}
				while (!(aCurFC == null));
			}
			return aResult;
		}
		
		public void Remove()
		{
		}
		
		/// <summary>
		/// Возвращает список описаний атрибутов
		/// </summary>
		[Browsable(false)]
		public AttributeDefCollection AttributeDefs
		{
			get
			{
				return FAttrDefs;
			}
		}
		
		/// <summary>
		/// Возвращает список потомков данного класса
		/// </summary>
		[Browsable(false)]
		public FrameClassCollection Children
		{
			get
			{
				return FChildren;
			}
		}
		
		/// <summary>
		/// Возвращает или устанавливает описание класса фрейма (содержит произвольное текстовое описание).
		/// </summary>
		[Browsable(false)]
		public string Description
		{
			get
			{
				return FDesc;
			}
			set
			{
				FDesc = value;
			}
		}

		/// <summary>
		/// Возвращает владельца объекта. Nil - если объект не принадлежит ни одному владельцу.
		/// </summary>
		[Browsable(false)]
		public Model Model
		{
			get
			{
				return FModel;
			}
		}
		
		/// <summary>
		/// Возвращает ссылку на описание атрибута с заданным именем
		/// </summary>
		[IndexerName("Items")]
		[Browsable(false)]
		public AttributeDef this[string AttrDefName]
		{
			get
			{
				return GetAttrDefByName(AttrDefName);
			}
		}

		/// <summary>
		/// Структура, описывающая положение предка по отношению к текущему элементу вывода
		/// </summary>
		private enum AncestorLocation
		{
			
			/// <summary>
			/// Предок принадлежит той же Model
			/// </summary>
			ThisModel,
			
			/// <summary>
			/// Предок принадлежит другой Model
			/// </summary>
			OtherModel,
			
			/// <summary>
			/// У объекта нет предка
			/// </summary>
			NoAncestor
		}
	}
}
