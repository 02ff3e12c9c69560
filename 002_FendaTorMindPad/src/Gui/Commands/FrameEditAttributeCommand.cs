using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.Commands
{
	/// <summary>
	/// Sets one attribute of a frame. Undo restores the value read in the constructor.
	/// </summary>
	public class FrameEditAttributeCommand: BaseCommand
	{
		private Frame _Frame;
		private string _AttrName;
		private object _OldValue;
		private object _NewValue;

		public FrameEditAttributeCommand(Frame fr, string attributeName, object value)
		{
			_Frame=fr;
			_AttrName=attributeName;
			_OldValue=fr[attributeName];
			_NewValue=value;
		}

		public override bool Do(Project prj)
		{
			_Frame[_AttrName]=_NewValue;
			return true;
		}

		public override void Undo(Project prj)
		{
			_Frame[_AttrName]=_OldValue;
		}
	}
}
