using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using Borland.Delphi;
using Borland.Delphi.System;
using System.ComponentModel;
using ICSharpCode.SharpZipLib.Zip;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Обощеннная коллекция с дополнительными функциями
	/// </summary>
	[Serializable()] 
	public partial class CoreCollection : CollectionBase, ICoreCollection
	{
		private bool FAllowDupNames;
		private CoreBase FOwner;
		/// <summary>
		/// FNames maps each name, ignoring case, to a list of ClassID entries (index and Id). It is
		/// a list because several elements may share a name when duplicates are allowed.
		/// </summary>
		private Hashtable FNames;
		private Type FStrongType;
		/// <summary>
		/// This is a snapshot of the elements taken in OnClear, so that Removed can be raised in
		/// OnClearComplete after the list is empty.
		/// </summary>
		[NonSerialized()] 
		private ArrayList FTempArr;
		/// <summary>
		/// Объект, предоставляющий функцию Compare для сравнения объектов типа CoreBase и его потомков.
		/// </summary>
		protected IComparer FComparer;
		[NonSerialized()] 
		protected CoreCollectionDelegate FAdding;
		[NonSerialized()] 
		protected CoreCollectionDelegate FAdded;
		[NonSerialized()] 
		protected CoreCollectionDelegate FRemoving;
		[NonSerialized()] 
		protected CoreCollectionDelegate FRemoved;
		
		private void Element_NameChanging(object Sender, RenameCoreBaseEventArgs e)
		{
			// Vetoes a member's rename when duplicates are disallowed and the new name is empty or
			// already held by the collection.
			CheckNameThrow(e.NewName);
		}
		
		private void Element_NameChanged(object Sender, RenameCoreBaseEventArgs e)
		{
			ArrayList aIdxSet;
			int i;
			ClassID aCID;
			// Moves the renamed element's entry from the old name to the new one. The entry is
			// found by Id, not by index, and keeps its recorded index.
			aIdxSet = (ArrayList) FNames[e.OldName];
			if (aIdxSet != null)
			{
				for (i = 0; i <= aIdxSet.Count - 1; i++)
				{
					aCID = (ClassID) aIdxSet[i];
					if (Equals(aCID.Id, e.NamedObject.Id))
					{
						aIdxSet.RemoveAt(i);
						// An empty list is dropped so that ContainsName and Names stop reporting
						// the old name.
						if (aIdxSet.Count == 0)
						{
							FNames.Remove(e.OldName);
							aIdxSet = null;
						}
						AddName(e.NamedObject as INamedCoreBase, aCID.Idx);
						break;
					}
				}
			}
		}
		
		protected void AddName([In()] INamedCoreBase NamedIntf, [In()] int idx)
		{
			ArrayList aIdxSet = (ArrayList) FNames[NamedIntf.Name];
			if (aIdxSet == null)
			{
				aIdxSet = new ArrayList();
				FNames[NamedIntf.Name] = aIdxSet;
			}
			aIdxSet.Add(new ClassID(idx, NamedIntf.Id));
		}
		
		protected void RemoveName([In()] INamedCoreBase NamedIntf, [In()] int idx)
		{
			ArrayList aIdxSet;
			int i;
			// Elements with an empty name were never indexed, so there is nothing to remove.
			// Entries are matched here by recorded index, not by Id.
			if (!string.IsNullOrEmpty(NamedIntf.Name))
			{
				aIdxSet = (ArrayList) FNames[NamedIntf.Name];
				if (aIdxSet != null)
				{
					for (i = 0; i <= aIdxSet.Count - 1; i++)
					{
						if (((ClassID) aIdxSet[i]).Idx == idx)
						{
							aIdxSet.RemoveAt(i);
							if (aIdxSet.Count == 0)
							{
								FNames.Remove(NamedIntf.Name);
								aIdxSet = null;
							}
							break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Проверяет имя на совпадения.
		/// </summary>
		/// <param name="Name">Имя, которое нужно проверить на совпадения</param>
		protected void CheckNameThrow([In()] string Name)
		{
			// Names are checked only when duplicates are disallowed, and then null or empty names
			// are rejected too. The comparison ignores case, so "Node" and "node" collide.
			if (!FAllowDupNames)
			{
				if (string.IsNullOrEmpty(Name))
				{
					throw new DataModelException("Name must not be empty");
				}
				if (FNames.Contains(Name))
				{
					throw new DataModelException("Duplicate name: " + Name);
				}
			}
		}
		
		protected void CheckTypeThrow(object Element)
		{
			// Without a StrongType any element is accepted. With one, subclasses of it also pass.
			if (FStrongType != null && !FStrongType.IsAssignableFrom(Element.GetType()))
			{
				throw new DataModelException("Element must be " + FStrongType.Name + " descendant");
			}
		}
		
		/// <summary>
		/// Срабатывает перед удалением всех элементов из коллекции.
		/// </summary>
		protected override void OnClear()
		{
			int i;
			base.OnClear();
			// Removing is raised for each element before the list is emptied. The snapshot is
			// taken only when something listens to Removed.
			if (FRemoving != null)
			{
				for (i = 0; i <= InnerList.Count - 1; i++)
				{
					FRemoving(this, new CoreCollectionEventArgs(InnerList[i] as CoreBase));
				}
			}
			if (FRemoved != null)
			{
				FTempArr = new ArrayList(List);
			}
		}
		
		/// <summary>
		/// Срабатывает после удаления всех элементов из коллекции.
		/// </summary>
		protected override void OnClearComplete()
		{
			int i;
			base.OnClearComplete();
			if (FRemoved != null && FTempArr != null)
			{
				for (i = 0; i <= FTempArr.Count - 1; i++)
				{
					FRemoved(this, new CoreCollectionEventArgs(FTempArr[i] as CoreBase));
				}
				FTempArr = null;
			}
			// The name index is cleared after the Removed handlers have run, so during those
			// handlers ContainsName still reports the old names.
			FNames.Clear();
		}
		
		/// <summary>
		/// Срабатывает перед добавлением нового элемента в коллекцию.
		/// </summary>
		/// <param name="Index">Индекс</param>
		/// <param name="Value">Новый элемент</param>
		protected override void OnInsert(int Index, object Value)
		{
			INamedCoreBase aIntf;
			base.OnInsert(Index, Value);
			if (Value == null)
			{
				throw new DataModelException("Element must not be null");
			}
			// The order is name check, type check, then Adding. CollectionBase inserts only after
			// OnInsert returns, so any exception here, including one thrown by an Adding handler,
			// cancels the insert.
			aIntf = Value as INamedCoreBase;
			if (aIntf != null)
			{
				CheckNameThrow(aIntf.Name);
			}
			CheckTypeThrow(Value);
			if (FAdding != null)
			{
				FAdding(this, new CoreCollectionEventArgs(Value as CoreBase));
			}
		}
		
		/// <summary>
		/// Срабатывает после добавления нового элемента в коллекцию.
		/// </summary>
		/// <param name="Index">Индекс</param>
		/// <param name="Value">Новый элемент</param>
		protected override void OnInsertComplete(int Index, object Value)
		{
			INamedCoreBase aIntf;
			base.OnInsertComplete(Index, Value);
			// Elements from Index on moved up by one, and so must their recorded indexes.
			ShiftIndexes(Index, 1);
			aIntf = Value as INamedCoreBase;
			// Unnamed elements are not indexed and cannot be found by GetByName.
			if (aIntf != null && !string.IsNullOrEmpty(aIntf.Name))
			{
				AddName(aIntf, Index);
				aIntf.NameChanging += Element_NameChanging;
				aIntf.NameChanged += Element_NameChanged;
			}
			if (FAdded != null)
			{
				FAdded(this, new CoreCollectionEventArgs(Value as CoreBase));
			}
		}
		
		/// <summary>
		/// Срабатывает перед удалением элемента из коллекции.
		/// </summary>
		/// <param name="Index">Индекс</param>
		/// <param name="value">Удаляемый элемент</param>
		protected override void OnRemove(int Index, object Value)
		{
			base.OnRemove(Index, Value);
			if (FRemoving != null)
			{
				FRemoving(this, new CoreCollectionEventArgs(Value as CoreBase));
			}
		}
		
		/// <summary>
		/// Срабатывает после удаления элемента из коллекции.
		/// </summary>
		/// <param name="Index">Индекс</param>
		/// <param name="value">Удаляемый элемент</param>
		protected override void OnRemoveComplete(int Index, object Value)
		{
			INamedCoreBase aIntf;
			base.OnRemoveComplete(Index, Value);
			if (FRemoved != null)
			{
				// Removed handlers run while the element's name is still in the index.
				FRemoved(this, new CoreCollectionEventArgs(Value as CoreBase));
			}
			aIntf = Value as INamedCoreBase;
			if (aIntf != null)
			{
				RemoveName(aIntf, Index);
				aIntf.NameChanging -= Element_NameChanging;
				aIntf.NameChanged -= Element_NameChanged;
			}
			// Later elements moved down by one, and so must their recorded indexes.
			ShiftIndexes(Index, -1);
		}

		/// <summary>
		/// Moves the recorded indexes from Index on by Delta, as an insert or a removal at Index
		/// moved the elements there.
		/// </summary>
		private void ShiftIndexes(int Index, int Delta)
		{
			foreach (ArrayList aIdxSet in FNames.Values)
				foreach (ClassID aCID in aIdxSet)
					if (aCID.Idx >= Index)
						aCID.FIdx += Delta;
		}
		
		/// <summary>
		/// Handlers are not serialized, so a loaded collection subscribes to its named elements again.
		/// </summary>
		[System.Runtime.Serialization.OnDeserialized]
		private void SubscribeNames(System.Runtime.Serialization.StreamingContext context)
		{
			foreach (object o in InnerList)
			{
				INamedCoreBase aIntf = o as INamedCoreBase;
				if (aIntf != null && !string.IsNullOrEmpty(aIntf.Name))
				{
					aIntf.NameChanging += Element_NameChanging;
					aIntf.NameChanged += Element_NameChanged;
				}
			}
		}

		/// <summary>
		/// Устанавливает владельца коллекции
		/// </summary>
		/// <param name="AOwner">Владелец коллекции</param>
		protected virtual void SetOwner(CoreBase AOwner)
		{
			// This is called from the constructor, so an override runs before the derived
			// constructor's body.
			FOwner = AOwner;
		}
		
		/// <summary>
		/// Возвращает владельца коллекции
		/// </summary>
		protected CoreBase Owner
		{
			get
			{
				return FOwner;
			}
		}
		
		/// <summary>
		/// Индексатор
		/// </summary>
		/// <param name="Idx">Индекс</param>
		[IndexerName("Items")]
		[Browsable(false)]
		public CoreBase this[int Idx]
		{
			get
			{
				return List[Idx] as CoreBase;
			}
		}
		
		/// <summary>
		/// Возвращает массив, содержащий все имена элементов коллекции
		/// </summary>
		[Browsable(false)]
		public string[] Names
		{
			get
			{
				// There is one entry per distinct name, in the Hashtable's unspecified order.
				string[] result = new string[FNames.Count];
				FNames.Keys.CopyTo(result, 0);
				return result;
			}
		}
		
		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		/// <param name="AOwner">Владелец коллекции</param>
		public CoreCollection(CoreBase AOwner) : this(AOwner, null, true)
		{
		}
		
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="AOwner">Владелец коллекции</param>
		/// <param name="StrongType">Тип элементов</param>
		public CoreCollection(CoreBase AOwner, Type StrongType) : this(AOwner, StrongType, true)
		{
		}
		
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="AOwner">Владелец коллекции</param>
		/// <param name="StrongType">Тип элементов</param>
		/// <param name="AllowDuplicateNames">Разрешить/запретить дубли имён</param>
		public CoreCollection(CoreBase AOwner, Type StrongType, bool AllowDuplicateNames)
		{
			// StrongType must derive from CoreBase because elements are read back as CoreBase. The
			// shorter constructors allow duplicate names.
			if (StrongType != null && !typeof(CoreBase).IsAssignableFrom(StrongType))
			{
				throw new DataModelException("StrongType must be CoreBase descendant");
			}
			FAllowDupNames = AllowDuplicateNames;
			FStrongType = StrongType;
			SetOwner(AOwner);
			FComparer = new CaseInsensitiveComparer(System.Globalization.CultureInfo.InvariantCulture);
			FNames = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.DefaultInvariant);
		}
		
		/// <summary>
		/// Добавляет новый элемент в коллекцию
		/// </summary>
		/// <param name="Element">Ссылка на элемент, который добавляется в коллекцию</param>
		/// <returns>Индекс элемента (<seealso cref="Item"/>)</returns>
		public int Add(CoreBase Element)
		{
			return List.Add(Element);
		}
		
		/// <summary>
		/// Добавляет все элементы из коллекции Elements в текущую коллекцию.
		/// </summary>
		/// <param name="Elements">Список элементов для добавления</param>
		public void AddRange(CoreCollection Elements)
		{
			int i;
			// Each element goes through the insert hooks, so names and types are checked, names
			// are indexed, and Adding and Added are raised for it.
			for (i = 0; i <= Elements.Count - 1; i++)
			{
				List.Add(Elements[i]);
			}
		}
		
		/// <summary>
		/// Проверяет, содержится ли определённый объект в коллекции.
		/// </summary>
		/// <param name="Element">Объект, который нужно проверить на содержание в коллекции</param>
		/// <returns>true, если указанный объект найден в коллекции. В противном случае, false.</returns>
		public bool Contains(CoreBase Element)
		{
			return List.Contains(Element);
		}
		
		/// <summary>
		/// Проверяет, содержится ли объект с указанным идентификатором
		/// </summary>
		/// <param name="elementID">Объект, который нужно проверить на содержание в коллекции</param>
		/// <returns>true, если указанный объект найден в коллекции. В противном случае, false.</returns>
		public bool ContainsID(Guid elementID)
		{
			int i;
			// This is a linear scan by Id.
			for (i = 0; i <= InnerList.Count - 1; i++)
			{
				if (Equals((InnerList[i] as CoreBase).Id, elementID))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Проверяет, содержится ли в коллекции элемент с заданным именем
		/// </summary>
		/// <param name="Name"></param>
		/// <returns></returns>
		public bool ContainsName(string Name)
		{
			// The lookup ignores case. A null Name throws ArgumentNullException from the
			// Hashtable.
			return FNames.Contains(Name);
		}
		
		/// <summary>
		/// Копирует весь массив в другой, начиная с указанного индекса в массиве.
		/// </summary>
		/// <param name="arr">Куда копируют</param>
		/// <param name="index">Начальный индекс</param>
		public void CopyTo(Array arr, int index)
		{
			InnerList.CopyTo(arr, index);
		}
		
		/// <summary>
		/// Возвращает ссылку объект с указанным идентификатором
		/// </summary>
		/// <param name="elementID">Объект, который нужно вернуть</param>
		/// <returns></returns>
		public CoreBase GetByID(Guid elementID)
		{
			int i;
			for (i = 0; i <= InnerList.Count - 1; i++)
			{
				if (Equals((InnerList[i] as CoreBase).Id, elementID))
				{
					return InnerList[i] as CoreBase;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Возвращает ссылку на элемент коллекции с заданным именем
		/// </summary>
		/// <param name="ElementName">Имя элемента</param>
		public CoreBase GetByName([In()] string ElementName)
		{
			ArrayList aIdxSet;
			CoreBase aResult = null;
			
			// A null ElementName throws ArgumentNullException. When several elements share the
			// name, the first recorded entry is used, read at the index recorded for it.
			aIdxSet = (ArrayList) FNames[ElementName];
			if (aIdxSet != null)
			{
				ClassID aCID = (ClassID) aIdxSet[0];
				aResult = this[aCID.Idx];
			}
			return aResult;
		}
		
		/// <summary>
		/// Удаляет определённый объект из коллекции.
		/// </summary>
		/// <param name="Element">Объект для удаления</param>
		public void Remove(CoreBase Element)
		{
			List.Remove(Element);
		}
		
		/// <summary>
		/// Возвращает тип элементов для данной коллекции
		/// </summary>
		[Browsable(false)]
		public Type StrongType
		{
			get
			{
				return FStrongType;
			}
		}
		
		/// <summary>
		/// Событие, возникающее перед добавлением элемента
		/// </summary>
		[Browsable(false)]
		public event CoreCollectionDelegate Adding
		{
			// Subscribing locks on this collection, but raising the events reads the fields
			// without a lock.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				FAdding = Delegate.Combine(FAdding, value) as CoreCollectionDelegate;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				FAdding = Delegate.Remove(FAdding, value) as CoreCollectionDelegate;
			}
		}
		
		/// <summary>
		/// Событие, возникающее после добавления элемента
		/// </summary>
		[Browsable(false)]
		public event CoreCollectionDelegate Added
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				FAdded = Delegate.Combine(FAdded, value) as CoreCollectionDelegate;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				FAdded = Delegate.Remove(FAdded, value) as CoreCollectionDelegate;
			}
		}
		
		/// <summary>
		/// Событие, возникающее перед удалением элемента
		/// </summary>
		[Browsable(false)]
		public event CoreCollectionDelegate Removing
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				FRemoving = Delegate.Combine(FRemoving, value) as CoreCollectionDelegate;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				FRemoving = Delegate.Remove(FRemoving, value) as CoreCollectionDelegate;
			}
		}
		
		/// <summary>
		/// Событие, возникающее после удаления элемента
		/// </summary>
		[Browsable(false)]
		public event CoreCollectionDelegate Removed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				FRemoved = Delegate.Combine(FRemoved, value) as CoreCollectionDelegate;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				FRemoved = Delegate.Remove(FRemoved, value) as CoreCollectionDelegate;
			}
		}
		
		/// <summary> 
		/// Класс, описывающий ссылку на коллекцию
		/// </summary>
		[Serializable()] 
		public partial class ClassID
		{
			
			/// <summary>
			/// Pairs an element's position in the list with its Id. The Id finds the entry on
			/// rename; the index is used for lookup and removal.
			/// </summary>
			internal int FIdx;
			private Guid FId;
			
			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="AIdx">Индекс</param>
			/// <param name="AId">Идентификатор</param>
			public ClassID(int AIdx, Guid AId)
			{
				FId = AId;
				FIdx = AIdx;
			}
			
			/// <summary>
			/// Идентификатор
			/// </summary>
			[Browsable(false)]
			public Guid Id
			{
				get
				{
					return FId;
				}
			}
			
			/// <summary>
			/// Индекс
			/// </summary>
			[Browsable(false)]
			public int Idx
			{
				get
				{
					return FIdx;
				}
			}
		}
	}
}
