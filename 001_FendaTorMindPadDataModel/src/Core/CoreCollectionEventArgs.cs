using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Аргументы события Core коллекции
	/// </summary>
	[ComVisible(false)] 
	public partial class CoreCollectionEventArgs : EventArgs
	{
		
		/// <summary>
		/// This is null when the raised item is not a CoreBase, because the collection passes
		/// elements through an "as" cast.
		/// </summary>
		private CoreBase FElement;
		
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="AElement">Элемент коллекции</param>
		public CoreCollectionEventArgs(CoreBase AElement)
		{
			FElement = AElement;
		}
		
		/// <summary>
		/// Элемент коллекции
		/// </summary>
		[Browsable(false)] 
		public CoreBase Element
		{
			get
			{
				return FElement;
			}
		}
	}
}
