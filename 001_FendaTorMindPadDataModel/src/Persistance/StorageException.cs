using System;

namespace FendaTor.MindPad.DataModel.Persistance
{
	/// <summary>
	/// Carries the three standard Exception constructors and adds nothing else.
	/// </summary>
	public partial class StorageException : Exception
	{
		public	StorageException()
		{
		}
	
		public	StorageException(string message) : base(message)
		{
		}
	
	}
}
