/*
 * An Exception subclass that adds no members and forwards the message and inner-exception
 * constructors to the base.
 */
using System;

namespace FendaTor.MindPad.DataModel.Persistance
{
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
