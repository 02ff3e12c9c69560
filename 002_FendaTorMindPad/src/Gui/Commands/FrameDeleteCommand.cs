using System.Collections;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.Commands
{
	/// <summary>
	/// Removes a frame together with the links still connected to it. Undo adds the frame back
	/// first, then its links with their ends.
	/// </summary>
	public class FrameDeleteCommand: BaseCommand
	{
		private Frame _Frame;
		private ArrayList _LinkCmds;

		public FrameDeleteCommand(Frame fr)
		{
			_Frame=fr;
			_LinkCmds=new ArrayList();
		}

		public override bool Do(Project prj)
		{
			// A link from the frame to itself has two ends here but is removed once.
			ArrayList links=new ArrayList();
			for (int i=0; i<_Frame.LinkEnds.Count; i++)
				if (!links.Contains(_Frame.LinkEnds[i].Link))
					links.Add(_Frame.LinkEnds[i].Link);

			_LinkCmds.Clear();
			for (int i=0; i<links.Count; i++)
			{
				LinkDeleteCommand cmd=new LinkDeleteCommand(links[i] as Link);
				cmd.Do(prj);
				_LinkCmds.Add(cmd);
			}
			prj.Frames.Remove(_Frame);
			return true;
		}

		public override void Undo(Project prj)
		{
			prj.Frames.Add(_Frame);
			for (int i=_LinkCmds.Count-1; i>=0; i--)
				(_LinkCmds[i] as LinkDeleteCommand).Undo(prj);
		}
	}
}
