/*
 * Base type for data-model objects. The protected constructor gives each instance a fresh Guid as
 * its Id, and Free, FieldAddress and Dispatch pass the instance to TObjectHelper.
 */
namespace FendaTor.MindPad.DataModel.Core
{
	using Borland.Delphi.System;
	using System;

	
	[Serializable()]
	public partial class CoreBase
		: ICoreBase
	{
		protected CoreBase()
			: base()
		{
			ChangeId();
		}

		/// <summary>
		/// Replaces the Id with a new Guid, so derived classes can give an object a new identity
		/// after construction.
		/// </summary>
		protected void ChangeId()
		{
			FId = System.Guid.NewGuid();
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public object FieldAddress(string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		protected Guid FId;

		public System.Guid Id
		{
			get { return FId; }
		}
	}
} // namespace FendaTor.MindPad.DataModel.Core
