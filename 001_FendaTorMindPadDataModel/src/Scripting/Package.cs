using FendaTor.MindPad.DataModel.Core;						

namespace FendaTor.MindPad.DataModel.Scripting {
	public interface IMindPadApplication
	{
		FrameClass get_FrameClasses(string Name);
		ProjectManager ProjectManager { get; }
	}

	public class Unit
	{
	}
}
