/*
 * Pairs AttributeDefProxyCollectionEditor with a MetaClass that records the editor's type handle
 * and creates an editor for a given collection type through a virtual Create.
 */
namespace FendaTor.MindPad.Gui.TypeDescriptors {
    using System;
    using System.ComponentModel.Design;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms.Design;
    using FendaTor.MindPad.DataModel;
    using FendaTor.MindPad.DataModel.Core;

    public partial class AttributeDefProxyCollectionEditor : CollectionEditor {
        //-------- Declarations --------
        #region MetaClass class
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
        public partial class MetaClass : Borland.Delphi.System.__na21253d601aa31a4612b438b
        {
            public MetaClass() {
                 // Records the editor class's handle, not MetaClass's own, in the inherited
                 // FInstanceTypeHandle.
                 FInstanceTypeHandle = typeof(FendaTor.MindPad.Gui.TypeDescriptors.AttributeDefProxyCollectionEditor).TypeHandle;
            }

            static MetaClass() {
                zu = new FendaTor.MindPad.Gui.TypeDescriptors.AttributeDefProxyCollectionEditor.MetaClass();
                // Runs after zu is assigned, so if the editor's static initializer runs here, it
                // sees zu already set.
                RuntimeHelpers.RunClassConstructor(typeof(FendaTor.MindPad.Gui.TypeDescriptors.AttributeDefProxyCollectionEditor).TypeHandle);
            }

            public virtual System.Object Create(System.Type t) {
                // t is passed unchanged to the editor's constructor.
                return new FendaTor.MindPad.Gui.TypeDescriptors.AttributeDefProxyCollectionEditor(t);
            }
        }
        #endregion MetaClass class
    }
}
