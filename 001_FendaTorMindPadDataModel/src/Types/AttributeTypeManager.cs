/*
 * Keeps a static registry of attribute type definitions. RegisterType creates one instance per
 * type and adds it to Values, while a parallel list of registered Type objects blocks duplicates.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace FendaTor.MindPad.DataModel.Types {

    [Serializable]
    public sealed partial class AttributeTypeManager {
        private static AttributeTypeDefCollection FTypeDefInsts;
        private static ArrayList FRegTypes;

        static AttributeTypeManager() {
            FTypeDefInsts = new AttributeTypeDefCollection();
            FRegTypes = new ArrayList();
        }

        public AttributeTypeManager() {
        }

        public static void RegisterType(Type attrType) {
            if (attrType == null)
                throw new ArgumentNullException("attrType");
            // The duplicate check uses the Type list, so registering StringTypeDef twice still
            // creates only one instance.
            if (!FRegTypes.Contains(attrType)) {
                // Requires a public parameterless constructor; the "as" cast gives null for a type
                // that does not implement IAttributeTypeDef.
                IAttributeTypeDef typeDef = Activator.CreateInstance(attrType) as IAttributeTypeDef;
                FRegTypes.Add(attrType);
                FTypeDefInsts.Add(typeDef);
            }
        }

        [Browsable(false)]
        public static AttributeTypeDefCollection Values {
            get { return FTypeDefInsts; }
        }
    }
}
