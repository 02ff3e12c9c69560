using System;
using Borland.Delphi;
using Borland.Delphi.System;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Summary description for LinkEventArgs.
	/// </summary>                         
	public partial class LinkEventArgs : EventArgs
	{
		/// <summary>
		/// Carries one link to event handlers; the constructor value can be replaced through the
		/// Link setter.
		/// </summary>
		private Link FLink;

		/// <param name="lnk">value to set</param>
		public LinkEventArgs(Link lnk) : base()
		{
			FLink = lnk;
		}

		/// <summary>
		/// </summary>
		/// <value>value to read</value>
		/// <value>value to write</value>
		[System.ComponentModel.Browsable(false)]
		public Link Link
		{
			set
			{
				FLink = value;
			}
			get
			{
				return FLink;
			}
		}

	}
}
