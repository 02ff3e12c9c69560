/*
 * Supplies a plain BaseFrameView for every frame class and reports "Object" as the only supported
 * frame-class name.
 */
namespace FendaTor.MindPad.Gui.ViewBuilder
{
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.Gui.BaseViews;


public class BaseViewBuilder : IViewBuilder
{
	
	public IFrameView CreateFrameViewInstance(FrameClass fc) 
	{
		return new BaseFrameView();
	}
	
	public string[] GetSupportedFrameClasseNames() 
	{
		string[] Result = new string[1];
		Result[0] = "Object";
		return Result;
	}

}
 // BaseViewBuilder

}
