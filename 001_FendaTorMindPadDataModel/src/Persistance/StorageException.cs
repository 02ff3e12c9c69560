using System;

namespace FendaTor.MindPad.DataModel.Persistance
{
	/// <summary>
	/// Carries the three standard Exception constructors and adds nothing else.
	/// </summary>
	public class StorageException : Exception
	{
		public	StorageException()
		{
		}
	
		public	StorageException(string message) : base(message)
		{
		}
	
		public	StorageException(string message, Exception innerException) : base(message, innerException)
		{
		}
	
	}
}
