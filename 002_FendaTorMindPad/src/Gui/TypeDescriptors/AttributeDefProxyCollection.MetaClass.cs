/*
 * Pairs AttributeDefProxyCollection with a MetaClass that records the collection's type handle and
 * creates a collection owned by a given FrameClassProxy through a virtual Create.
 */
namespace FendaTor.MindPad.Gui.TypeDescriptors {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;

    public partial class AttributeDefProxyCollection : CollectionBase {
        //--------------------------------- Declarations ------------------------------------------
        #region MetaClass class
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
        public partial class MetaClass : Borland.Delphi.System.__na21253d601aa31a4612b438b
        {
            public MetaClass() {
                 FInstanceTypeHandle = typeof(FendaTor.MindPad.Gui.TypeDescriptors.AttributeDefProxyCollection).TypeHandle;
            }

            static MetaClass() {
                zs = new FendaTor.MindPad.Gui.TypeDescriptors.AttributeDefProxyCollection.MetaClass();
                // Forces AttributeDefProxyCollection's type initializer to run, if it has not run
                // yet, only after zs holds the new MetaClass.
                RuntimeHelpers.RunClassConstructor(typeof(FendaTor.MindPad.Gui.TypeDescriptors.AttributeDefProxyCollection).TypeHandle);
            }

            public virtual System.Object Create(FendaTor.MindPad.Gui.TypeDescriptors.FrameClassProxy AOwner) {
                // AOwner goes unchanged to the collection constructor, and the result is typed
                // object, so callers must cast it.
                return new FendaTor.MindPad.Gui.TypeDescriptors.AttributeDefProxyCollection(AOwner);
            }
        }
        #endregion MetaClass class
    }
}
