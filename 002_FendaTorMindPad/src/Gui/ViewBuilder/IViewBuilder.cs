namespace FendaTor.MindPad.Gui.ViewBuilder
{
    using System.Runtime.InteropServices;
    using FendaTor.MindPad.DataModel.Core;
    using FendaTor.MindPad.Gui.BaseViews;

    /// <summary>
    /// <para>Represents a ViewBuilder.</para>
    /// <para>Note: ViewBuilder should not reference anything else but its own assembly.</para>
    /// </summary>
    [GuidAttribute("ED405DFA-ABEB-4BED-97E6-F71922050F08")]
    public interface IViewBuilder
    {
        /// <summary>
        /// Creates a visual object -- instance of IFrameView, that is capable of 
        /// visualizing frames with FrameClass set to the fc.
        /// </summary>
        IFrameView CreateFrameViewInstance(FrameClass fc);
        /// <summary>
        /// Gets names of all supported frame classes that this view builder can 
        /// visualize.
        /// </summary>
        string[] GetSupportedFrameClasseNames();
    }

}
