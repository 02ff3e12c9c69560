using System;
using ICSharpCode.SharpZipLib.Zip;
using Borland.Delphi;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Класс, описывающий исключение модели
	/// </summary>
	public partial class DataModelException : ApplicationException
	{
		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		public DataModelException()
		{
		}
		
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="message">Текст сообщения</param>
		public DataModelException(string message) : base(message)
		{
		}
		
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="message">Текст сообщения</param>
		/// <param name="innerException">Вложенное исключение</param>
		public DataModelException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
