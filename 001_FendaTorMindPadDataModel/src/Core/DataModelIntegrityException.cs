using System;

using Borland.Vcl;
namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// This exception thrown when data model integrity is about to be broken
	/// </summary>
	public partial class DataModelIntegrityException : DataModelException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DataModelIntegrityException">DataModelIntegrityException</see> class.
		/// </summary>
		public DataModelIntegrityException() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataModelIntegrityException">DataModelIntegrityException</see> class with a specified error message.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public DataModelIntegrityException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataModelIntegrityException">DataModelIntegrityException</see> class with a specified error message and a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		/// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
		public DataModelIntegrityException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
