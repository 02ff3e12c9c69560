/*
 * Carries one rename of a NamedCoreBase object: the object and its old and new names, set once in
 * the constructor and exposed read-only. NamedCoreBase passes the same instance to both
 * NameChanging and NameChanged.
 */
namespace FendaTor.MindPad.DataModel.Core {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

	public partial class RenameCoreBaseEventArgs
		: EventArgs
	{
		/// <summary>
		/// AOldName is null when the object had never been named before.
		/// </summary>
		public RenameCoreBaseEventArgs(NamedCoreBase AObject, string AOldName, string ANewName)
			: base()
		{
			FObject = AObject;
			FOldName = AOldName;
			FNewName = ANewName;
		}

		[Browsable(false)]
		public NamedCoreBase NamedObject
		{
			get
			{
				return FObject;
			}
		}

		[Browsable(false)]
		public string NewName
		{
			get
			{
				return FNewName;
			}
		}

		[Browsable(false)]
		public string OldName
		{
			get
			{
				return FOldName;
			}
		}

		private string FOldName;
		private string FNewName;
		private NamedCoreBase FObject;
	}
} // Namespace FendaTor.MindPad.DataModel.Core
