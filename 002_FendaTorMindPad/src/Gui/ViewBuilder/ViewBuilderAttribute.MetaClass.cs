/*
 * Pairs ViewBuilderAttribute with a MetaClass that records the attribute's type handle and builds
 * an attribute from a builder Type through a virtual Create.
 */
namespace FendaTor.MindPad.Gui.ViewBuilder {
    using System;
    using System.Runtime.CompilerServices;

    #region ViewBuilderAttribute class
    public partial class ViewBuilderAttribute : Attribute {
        //--------------------------------- Declarations ------------------------------------------
        #region MetaClass class
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
        public partial class MetaClass : Borland.Delphi.System.__na21253d601aa31a4612b438b
        {
            public MetaClass() {
                 // Stores the attribute's handle, not MetaClass's own, in the inherited
                 // FInstanceTypeHandle.
                 FInstanceTypeHandle = typeof(FendaTor.MindPad.Gui.ViewBuilder.ViewBuilderAttribute).TypeHandle;
            }

            static MetaClass() {
                zv = new FendaTor.MindPad.Gui.ViewBuilder.ViewBuilderAttribute.MetaClass();
                // Runs after zv is assigned, so if this triggers ViewBuilderAttribute's static
                // initializer, it sees zv already set.
                RuntimeHelpers.RunClassConstructor(typeof(FendaTor.MindPad.Gui.ViewBuilder.ViewBuilderAttribute).TypeHandle);
            }

            public virtual System.Object Create(System.Type ABuilderType) {
                // ABuilderType is passed through unchanged, and the new attribute comes back typed
                // as object.
                return new FendaTor.MindPad.Gui.ViewBuilder.ViewBuilderAttribute(ABuilderType);
            }
        }
        #endregion
    }
    #endregion
}
