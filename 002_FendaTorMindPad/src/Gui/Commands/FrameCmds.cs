/*
 * Commands that add a frame or a link to a project and remove it again on undo; each one holds the
 * object it adds, so Do and Undo act on the same instance.
 */
using FendaTor.MindPad.DataModel.Core;

using ICommand = FendaTor.MindPad.Gui.Commands.ICommand;

namespace FendaTor.MindPad.Gui.Commands
{
	public class FrameAddCommand: BaseCommand
	{
		private Frame _Frame;

		public FrameAddCommand(Frame fr)
		{
			this._Frame=fr;
		}

		public FrameAddCommand(FrameClass fc)
		{
			this._Frame=new Frame(fc);
		}

		public override bool Do(Project prj)
		{
			prj.Frames.Add(_Frame);
			return true;
		}

		public override void Undo(Project prj)
		{
			prj.Frames.Remove(_Frame);
		}
	}

	public class LinkAddCommand: BaseCommand
	{
		private Link _Link;
		private Frame _Frame1, _Frame2;

		private void Init()
		{
			_Frame1=_Link.EndA.ConnectedFrame;
			_Frame2=_Link.EndB.ConnectedFrame;
		}

		public LinkAddCommand(Link l)
		{
			_Link=l;
			Init();
		}

		public LinkAddCommand(Frame fr1, Frame fr2)
		{
			_Link=new Link(fr1, fr2);
			Init();
		}

		/// <summary>
		/// Both ends are reconnected to the frames captured at construction before adding, so a
		/// redo attaches the link to its original frames even if the ends were reassigned in
		/// between.
		/// </summary>
		public override bool Do(Project prj)
		{
			_Link.EndA.ConnectedFrame=_Frame1;
			_Link.EndB.ConnectedFrame=_Frame2;
			prj.Links.Add(_Link);
			return true;
		}

		public override void Undo(Project prj)
		{
			prj.Links.Remove(_Link);
		}
	}
}
