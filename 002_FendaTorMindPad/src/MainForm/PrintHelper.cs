using System;
using System.Drawing;

namespace FendaTor.MindPad.MainForm
{
	/// <summary>
	/// Splits the project rectangle into pages of the given size, numbered from 0 row by row.
	/// Example: a 250x150 rectangle with 100x100 pages gives 3 columns, 2 rows and 6 pages.
	/// </summary>
	public class PrintHelper
	{
		private RectangleF _ProjectRect;
		private SizeF _PageSize;
		private int _Columns;
		private int _Rows;
		private int _CurrentPage;

		public PrintHelper(Rectangle projectRect, SizeF pageSize)
		{
			_ProjectRect=projectRect;
			_PageSize=pageSize;
			_Columns=(int)Math.Ceiling(projectRect.Width / pageSize.Width);
			_Rows=(int)Math.Ceiling(projectRect.Height / pageSize.Height);
		}

		public RectangleF this[int page]
		{
			get
			{
				return new RectangleF(
					_ProjectRect.Left + (page % _Columns) * _PageSize.Width,
					_ProjectRect.Top + (page / _Columns) * _PageSize.Height,
					_PageSize.Width, _PageSize.Height);
			}
		}

		public int CurrentPage
		{
			get { return _CurrentPage; }
			set { _CurrentPage=value; }
		}

		public int PageCount
		{
			get { return _Columns * _Rows; }
		}
	}
}
