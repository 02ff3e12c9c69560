using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Search text and options, handed over by value.
	/// </summary>
	public struct FindTextInfo
	{
		public string Text;
		public FindTextOptions Options;

		public FindTextInfo(string txt, FindTextOptions opt)
		{
#line 19 "DataModel\\Core\\FindFrameTextEnumerator.pas"
			Text = txt;
#line 20 "DataModel\\Core\\FindFrameTextEnumerator.pas"
			Options = opt;
		}
	}
}
