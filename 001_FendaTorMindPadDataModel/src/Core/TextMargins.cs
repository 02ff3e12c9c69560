using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Delphi.System;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Summary description for TextMargins.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(TextMarginsConverter))]
	public partial class TextMargins
	{
		/// <summary>
		/// Unsigned, so a margin is never negative. Constructor order is top, left, right, bottom.
		/// </summary>
		private uint FTop;
		private uint FLeft;
		private uint FRight;
		private uint FBottom;

		/// <param name="t">value to set</param>
		/// <param name="l">value to set</param>
		/// <param name="r">value to set</param>
		/// <param name="b">value to set</param>
		public TextMargins(uint t, uint l, uint r, uint b) : base()
		{
			FTop = t;
			FLeft = l;
			FRight = r;
			FBottom = b;
		}

		/// <summary>
		/// </summary>
		/// <value>value to read</value>
		/// <value>value to write</value>
		[Browsable(false), RefreshProperties(RefreshProperties.All)]
		public uint Top
		{
			// RefreshProperties.All makes the grid re-read every property after a change, so the
			// combined margins text updates.
			set
			{
				FTop = value;
			}
			get
			{
				return FTop;
			}
		}	

		/// <summary>
		/// </summary>
		/// <value>value to read</value>
		/// <value>value to write</value>
		[Browsable(false), RefreshProperties(RefreshProperties.All)]
		public uint Left
		{
			set
			{
				FLeft = value;
			}
			get
			{
				return FLeft;
			}
		}

		/// <summary>
		/// </summary>
		/// <value>value to read</value>
		/// <value>value to write</value>
		[Browsable(false), RefreshProperties(RefreshProperties.All)]
		public uint Right
		{
			set
			{
				FRight = value;
			}
			get
			{
				return FRight;
			}
		}

		/// <summary>
		/// </summary>
		/// <value>value to read</value>
		/// <value>value to write</value>
		[Browsable(false), RefreshProperties(RefreshProperties.All)]
		public uint Bottom
		{
			set
			{
				FBottom = value;
			}
			get
			{
				return FBottom;
			}
		}

	}
}
