/*
 * Holds a search text and its option flags, and is copied by value as a struct.
 */
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Core
{
	public struct FindTextInfo
	{
		public string Text;
		public FindTextOptions Options;

		public FindTextInfo(string txt, FindTextOptions opt)
		{
			Text = txt;
			Options = opt;
		}
	}
}
