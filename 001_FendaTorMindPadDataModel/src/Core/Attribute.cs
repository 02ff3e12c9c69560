/*
 * Holds one value for an attribute definition. Every descriptive property (name, category,
 * read-only flag, type, description) is read from the shared AttributeDef, and only the value is
 * kept per instance. Assigning a value checks it against the definition's RealType and falls back
 * to a TypeDescriptor converter when the types differ. After that, it reports the old value to the
 * owning frame if one is set. The parameterless constructor sets no definition, and every
 * read-through property dereferences it.
 */
using System;
using System.ComponentModel;
using FendaTor.MindPad.DataModel.Types;

namespace FendaTor.MindPad.DataModel.Core
{
    /// <summary>
    /// Represnts concrete value of a defintion of <see cref="AttributeDef" />
    /// </summary>
    /// <remarks>
    /// Different <c>Frames</c> can use the same <c>AttributeDefintion</c>
    /// to create instances of the <c>Attribute</c> but each of these
    /// instances will have it own value.
    /// <para><c>Frame</c> uses instances of <c>Attribute</c> to store
    /// custom user defined information.</para>
    /// </remarks>
    [Serializable]
    public partial class Attribute : NamedCoreBase
    {
        protected AttributeDef FAttrDef;
        protected object FValue;
        /// <summary>
        /// Frame told of each value assignment through AttrValueChangedInternal; while null,
        /// assignments notify no one.
        /// </summary>
        internal Frame FOwner;

        protected AttributeDef AttibuteDef
        {
            get { return FAttrDef; }
        }
        [Browsable(false)]
        public bool Browsable
        {
            get { return FAttrDef.Browsable; }
        }
        [Browsable(false)]
        public string Category
        {
            get { return FAttrDef.Category; }
        }
        [Browsable(false)]
        public bool ReadOnly
        {
            get { return FAttrDef.ReadOnly; }
        }
        public override  string Name
        {
            get { return FAttrDef.Name; }
        }
        [Browsable(false)]
        public IAttributeTypeDef AttributeTypeDef
        {
            get { return FAttrDef.AttributeTypeDef; }
        }
        [Browsable(false)]
        public Type RealType
        {
            get { return FAttrDef.RealType; }
        }
        [Browsable(false)]
        public string Description
        {
            get { return FAttrDef.Description; }
        }
        [Browsable(false)]
        public object AttributeValue
        {
            set 
            {
                // The previous value is read before anything changes, so the owner gets the old
                // value alongside the attribute itself.
                object OldValue = AttributeValue;
                if (value != null)
                {
                    // Values whose runtime type is RealType or derives from it are stored as
                    // given, without conversion.
                    if (RealType.IsAssignableFrom(value.GetType()))
                        FValue = value;
                    else
                    {
                        // Otherwise the converter for RealType must accept the value's type. For
                        // example, an Int32-typed attribute given the string "42" stores the
                        // integer 42, since the Int32 converter converts from strings. If no such
                        // conversion exists, the exception is thrown before FValue changes or the
                        // owner is notified.
                        TypeConverter tc = TypeDescriptor.GetConverter(RealType);
                        if ((tc != null) && (tc.CanConvertFrom(value.GetType())))
                            FValue = tc.ConvertFrom(value);
                        else
                            throw new DataModelIntegrityException("Can not convert "+ value.GetType().Name+ " to " + this.RealType.Name);
                    }
                }
                else
                    FValue = null;
                // No equality check is made, so the owner is notified even when the new value
                // equals the old one, and also after null is assigned.
                if (FOwner != null)
                    FOwner.AttrValueChangedInternal(this, OldValue);
            }
            get { return FValue; }
        }
        public Attribute()
        {
        }
        public Attribute(AttributeDef AttributeDef)
        {
            if (AttributeDef == null)
                throw new ArgumentNullException("AttributeDef");
            FAttrDef = AttributeDef;
            // The default value is stored directly rather than through the AttributeValue setter,
            // so it gets no conversion check and no owner notification.
            FValue = AttributeDef.DefaultValue;
        }
        public override string ToString()
        {
            // A null value renders as an empty string.
            if (AttributeValue != null)
                return AttributeValue.ToString();
            return "";
        }
        [Browsable(false)]
        public AttributeDef AttributeDef
        {
            get { return FAttrDef; }
        }
    }
}
