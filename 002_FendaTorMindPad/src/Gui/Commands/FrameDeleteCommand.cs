using FendaTor.MindPad.DataModel.Core;

using ICommand = FendaTor.MindPad.Gui.Commands.ICommand;

namespace FendaTor.MindPad.Gui.Commands
{
	/// <summary>
	/// The workspace requests the deletion of a frame's links before the frame itself, so the
	/// frame is removed alone; Undo adds the same instance back.
	/// </summary>
	public class FrameDeleteCommand: BaseCommand
	{
		private Frame _Frame;

		public FrameDeleteCommand(Frame fr)
		{
			this._Frame=fr;
		}

		public override bool Do(Project prj)
		{
			prj.Frames.Remove(_Frame);
			return true;
		}

		public override void Undo(Project prj)
		{
			prj.Frames.Add(_Frame);
		}
	}
}
