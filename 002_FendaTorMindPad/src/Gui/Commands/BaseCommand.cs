/*
 * Abstract base for undoable commands: each command gets its own name/value context collection,
 * and subclasses implement Do and Undo against a Project.
 */
using System.Collections.Specialized;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.Commands
{
	public abstract class BaseCommand: ICommand
	{
		public BaseCommand()
		{
			FContext=new NameValueCollection();
		}

		public NameValueCollection FContext;

		public NameValueCollection Context
		{
			get { return FContext;}
		}

		public abstract bool Do(Project prj);
		public abstract void Undo(Project prj);
	}
}
