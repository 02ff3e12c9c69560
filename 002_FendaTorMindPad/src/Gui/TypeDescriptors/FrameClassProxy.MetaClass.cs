/*
 * Pairs FrameClassProxy with a MetaClass that records the proxy's type handle and wraps a given
 * FrameClass in a new FrameClassProxy through a virtual Create.
 */
namespace FendaTor.MindPad.Gui.TypeDescriptors {
    using System;
    using System.Drawing.Design;
    using System.ComponentModel.Design;
    using System.Runtime.CompilerServices;

    using Flobbster.Windows.Forms;
    using FendaTor.MindPad.DataModel;
    using FendaTor.MindPad.DataModel.Core;

    #region FrameClassProxy class
    public partial class FrameClassProxy {
        //--------------------------------- Declarations ------------------------------------------
        #region MetaClass class
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
        public partial class MetaClass : Borland.Delphi.System.__na21253d601aa31a4612b438b
        {
            public MetaClass() {
                 // Each instance, including the static one, stores FrameClassProxy's handle in the
                 // inherited FInstanceTypeHandle.
                 FInstanceTypeHandle = typeof(FendaTor.MindPad.Gui.TypeDescriptors.FrameClassProxy).TypeHandle;
            }

            static MetaClass() {
                zr = new FendaTor.MindPad.Gui.TypeDescriptors.FrameClassProxy.MetaClass();
                // Placed after zr is assigned, so if FrameClassProxy's static initializer has not
                // run yet, it starts with zr already set.
                RuntimeHelpers.RunClassConstructor(typeof(FendaTor.MindPad.Gui.TypeDescriptors.FrameClassProxy).TypeHandle);
            }

            public virtual System.Object Create(FendaTor.MindPad.DataModel.Core.FrameClass AFrameClass) {
                // Returns object, so callers must cast the result to FrameClassProxy.
                return new FendaTor.MindPad.Gui.TypeDescriptors.FrameClassProxy(AFrameClass);
            }
        }
        #endregion
    }
    #endregion
}
