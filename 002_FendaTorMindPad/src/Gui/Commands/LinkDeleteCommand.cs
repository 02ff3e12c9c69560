using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.Commands
{
	/// <summary>
	/// Removing a link detaches both its ends, so they are captured here and set again by Undo.
	/// </summary>
	public class LinkDeleteCommand: BaseCommand
	{
		private Link _Link;
		private Frame _Frame1, _Frame2;

		public LinkDeleteCommand(Link l)
		{
			_Link=l;
			_Frame1=l.EndA.ConnectedFrame;
			_Frame2=l.EndB.ConnectedFrame;
		}

		public override bool Do(Project prj)
		{
			prj.Links.Remove(_Link);
			return true;
		}

		public override void Undo(Project prj)
		{
			_Link.EndA.ConnectedFrame=_Frame1;
			_Link.EndB.ConnectedFrame=_Frame2;
			prj.Links.Add(_Link);
		}
	}
}
