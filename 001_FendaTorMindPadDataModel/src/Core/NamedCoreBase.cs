/*
 * Adds a required, event-raising Name to CoreBase. Setting Name rejects null or empty text and
 * does nothing when the value is unchanged. Otherwise it raises NameChanging with the old and new
 * names, stores the value, then raises NameChanged with the same args object. The handler lists
 * are in non-serialized fields, so a deserialized object starts with no subscribers.
 */
namespace FendaTor.MindPad.DataModel.Core {
using System;

	[Serializable()]
	public partial class NamedCoreBase
		: CoreBase, INamedCoreBase
	{
		protected virtual void OnNameChanging(RenameCoreBaseEventArgs e)
		{
			if ((FNameChanging != null))
			{
				FNameChanging(this, e);
			}
		}

		protected virtual void OnNameChanged(RenameCoreBaseEventArgs e)
		{
			if ((FNameChanged != null))
			{
				FNameChanged(this, e);
			}
		}

		protected NamedCoreBase()
			: base() {}

		public virtual String Name
		{
			get
			{
				return FName;
			}
			set
			{
				RenameCoreBaseEventArgs args;

				// The check runs before the comparison, so even an object whose FName is still
				// null cannot be given an empty name.
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentException("Name must not be empty", "Value");
				}
				if (value != FName)
				{
					args = new MindPad.DataModel.Core.RenameCoreBaseEventArgs(this,
						FName, value);
					// NameChanging fires before the store, so handlers still read the old Name;
					// the args give them no way to cancel the rename.
					OnNameChanging(args);
					FName = value;
					OnNameChanged(args);
				}
			}
		}

		/// <summary>
		/// Returns Name, which is null until a name is first set.
		/// </summary>
		public override String ToString()
		{
			return Name;
		}

		public event RenameCoreBaseDelegate NameChanged
		{
			// Add and remove are synchronized on the instance, so two threads subscribing at once
			// cannot drop each other's handlers while the delegate is combined.
			[System.Runtime.CompilerServices.MethodImpl
				(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				FNameChanged = FNameChanged + value;
			}
			[System.Runtime.CompilerServices.MethodImpl
				(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				FNameChanged = FNameChanged - value;
			}
		}

		public event RenameCoreBaseDelegate NameChanging
		{
			[System.Runtime.CompilerServices.MethodImpl
				(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				FNameChanging = FNameChanging + value;
			}
			[System.Runtime.CompilerServices.MethodImpl
				(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				FNameChanging = FNameChanging - value;
			}
		}

		// Fields
		
		protected string FName;
		[NonSerialized()]
		protected RenameCoreBaseDelegate FNameChanged;
		[NonSerialized()]
		protected RenameCoreBaseDelegate FNameChanging;

		// Properties

		public new System.Guid Id
		{
			// Hides the base Id with new but returns the same Guid.
			get { return base.Id; }
		}
	} // Class NamedCoreBase
} // Namespace FendaTor.MindPad.DataModel.Core
