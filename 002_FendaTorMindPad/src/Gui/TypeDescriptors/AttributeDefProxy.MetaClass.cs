/*
 * Pairs AttributeDefProxy with a MetaClass object that holds the proxy's type handle and builds a
 * proxy around an AttributeDef through a virtual Create, so callers can construct proxies without
 * naming the class.
 */
namespace FendaTor.MindPad.Gui.TypeDescriptors {
    using System;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using Flobbster.Windows.Forms;
    using FendaTor.MindPad.DataModel;
    using FendaTor.MindPad.DataModel.Core;

    public partial class AttributeDefProxy : PropertyTable {
        //-------- Declarations --------
        #region MetaClass class
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
        public partial class MetaClass : Borland.Delphi.System.__na21253d601aa31a4612b438b
        {
            public MetaClass() {
                 // Every instance, including the one made by the static constructor, stores
                 // AttributeDefProxy's handle in the inherited FInstanceTypeHandle.
                 FInstanceTypeHandle = typeof(FendaTor.MindPad.Gui.TypeDescriptors.AttributeDefProxy).TypeHandle;
            }

            static MetaClass() {
                zt = new FendaTor.MindPad.Gui.TypeDescriptors.AttributeDefProxy.MetaClass();
                // This comes after the zt assignment, so if it triggers AttributeDefProxy's static
                // initializer, zt is already set.
                RuntimeHelpers.RunClassConstructor(typeof(FendaTor.MindPad.Gui.TypeDescriptors.AttributeDefProxy).TypeHandle);
            }

            public virtual System.Object Create(FendaTor.MindPad.DataModel.Core.AttributeDef AttrDef) {
                return new FendaTor.MindPad.Gui.TypeDescriptors.AttributeDefProxy(AttrDef);
            }
        }
        #endregion MetaClass class
    }
}
