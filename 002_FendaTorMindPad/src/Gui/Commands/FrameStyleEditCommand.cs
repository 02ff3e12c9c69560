/*
 * Edits an object style property through the generic reflection command, and when the edited
 * property is ID it also rewrites the Style value of every frame that used the old ID.
 */
using ICommand = FendaTor.MindPad.Gui.Commands.ICommand;

using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.Commands
{
	public class FrameStyleEditCommand: GenericObjectEditCommand
	{
		public FrameStyleEditCommand(ObjectStyle fs, string propName, object propValue): base(fs, propName, propValue)
		{
		}

		//intercept the ID modification and *FIX* all object that have use this style too..
		private void FixFrames(Project prj, string oldId, string newID)
		{
			int i;
			for (i=0; i<=prj.Frames.Count - 1; i++)
			{
				if (prj.Frames[i]["Style"].ToString()==oldId)
					prj.Frames[i]["Style"]=newID;
			}
		}

		/// <summary>
		/// Example: changing ID from "Default" to "Big" sets Style to "Big" on frames holding
		/// "Default"; Undo first restores the style ID, then maps "Big" back to "Default".
		/// </summary>
		public override bool Do(Project prj)
		{
			bool result=base.Do(prj);
			if (result && PropertyName=="ID")
			{
				FixFrames(prj, OldValue.ToString(), NewValue.ToString());
			}
			return result;
		}

		public override void Undo(Project prj)
		{
			base.Undo(prj);
			if (PropertyName=="ID")
			{
				FixFrames(prj, NewValue.ToString(), OldValue.ToString());
			}
		}
	}
}
