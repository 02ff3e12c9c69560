/*
 * Formats an exception and each exception in its InnerException chain as one "TypeName: Message"
 * line, placed between begin and end marker lines. The text is written to Trace, optionally under
 * a sender category. A null exception yields only the two marker lines.
 */
using System;
using System.Text;

namespace FendaTor.MindPad.DataModel.Core
{
	public sealed partial class Utils
	{
		public static string GetExceptionsChainMessage(Exception ex)
		{
			StringBuilder sb;
			Exception e = ex;
			sb = new StringBuilder("---------- Begin exception chain -----------");
			sb.Append(Environment.NewLine);
			if (e != null)
				do {
					sb.Append(e.GetType().Name);
					sb.Append(": ");
					sb.Append(e.Message);
					sb.Append(Environment.NewLine);
					e = e.InnerException;
				} while (e != null);
			sb.Append("---------- End exception chain -----------");
			sb.Append(Environment.NewLine);
			return sb.ToString();
		}
		public static void TraceLogException(Exception ex)
		{
			System.Diagnostics.Trace.WriteLine(Utils.GetExceptionsChainMessage(ex));
		}
		public static void TraceLogException(Exception ex, string Sender)
		{
			System.Diagnostics.Trace.WriteLine(Utils.GetExceptionsChainMessage(ex), Sender);
		}
	}
}
