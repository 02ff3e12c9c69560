using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.Commands
{
	/// <summary>
	/// Sets one public property of a link, e.g. "StyleID".
	/// </summary>
	public class LinkEditAttributeCommand: GenericObjectEditCommand
	{
		public LinkEditAttributeCommand(Link lnk, string propName, object propValue): base(lnk, propName, propValue)
		{
		}
	}
}
