/*
 * Exposes one AttributeDef to a property grid as a PropertyTable of named PropertySpec entries.
 * OnGetValue and OnSetValue route each entry by its display name to the matching field of the
 * wrapped AttributeDef, so the name strings in the constructor and in both handlers must stay
 * identical. Changing "Type" swaps the AttributeTypeDef, then rebuilds the "Default value" entry
 * so that its value type, editor and converter follow the new type. The wrapped definition must
 * carry a non-null AttributeTypeDef, since both the constructor and the rebuild call into it.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Types;
using Flobbster.Windows.Forms;

namespace FendaTor.MindPad.Gui.TypeDescriptors
{
  public partial class AttributeDefProxy : PropertyTable
  {
    /// <summary>
    /// Wrapped definition that every property read and write goes through.
    /// </summary>
    internal AttributeDef FAttrDef;
    /// <summary>
    /// Current "Default value" entry, kept so it can be removed before a replacement is added.
    /// </summary>
    private PropertySpec FPropertyTypeValue;

    private void PrepareTypedValueProperty()
    {
      // Without this removal a type change would leave two "Default value" entries in the table.
      if (FPropertyTypeValue != null)
        this.Properties.Remove(FPropertyTypeValue);

      IAttributeTypeDef t = FAttrDef.AttributeTypeDef;
      // Resets the stored default, because a value of the old type would not fit the new
      // underlying type.
      FAttrDef.DefaultValue = t.GetDefaultValue();
      FPropertyTypeValue = new PropertySpec(
        "Default value",
        t.GetUnderlyingType(),
        "Definition",
        "Intial attribute value",
        t.GetDefaultValue(),
        t.GetTypeEditor(),
        t.GetTypeConverter());
      Properties.Add(FPropertyTypeValue);
    }

    protected override void OnSetValue(PropertySpecEventArgs e)
    {
      base.OnSetValue(e);

      // A non-bool value for "Browsable" or "Read only" makes the cast throw; a non-string value
      // for a text entry is stored as null by the as cast.
      if (e.Property.Name == "Browsable")
        FAttrDef.Browsable = (bool)e.Value;
      else if (e.Property.Name == "Category")
        FAttrDef.Category = e.Value as string;
      else if (e.Property.Name == "Default value")
        FAttrDef.DefaultValue = e.Value;
      else if (e.Property.Name == "Description")
        FAttrDef.Description = e.Value as string;
      else if (e.Property.Name == "Name")
        FAttrDef.Name = e.Value as string;
      else if (e.Property.Name == "Read only")
        FAttrDef.ReadOnly = (bool)e.Value;
      else if (e.Property.Name == "Type")
      {
        FAttrDef.AttributeTypeDef = e.Value as IAttributeTypeDef;
        // Must run after the new type is stored, because the rebuild reads
        // FAttrDef.AttributeTypeDef.
        PrepareTypedValueProperty();
      }
    }

    protected override void OnGetValue(PropertySpecEventArgs e)
    {
      // The name checks mirror OnSetValue, and any entry not matched leaves e.Value as the base
      // call set it.
      base.OnGetValue(e);

      if (e.Property.Name == "Browsable")
        e.Value = FAttrDef.Browsable;
      else if (e.Property.Name == "Category")
        e.Value = FAttrDef.Category;
      else if (e.Property.Name == "Default value")
        e.Value = FAttrDef.DefaultValue;
      else if (e.Property.Name == "Description")
        e.Value = FAttrDef.Description;
      else if (e.Property.Name == "Name")
        e.Value = FAttrDef.Name;
      else if (e.Property.Name == "Read only")
        e.Value = FAttrDef.ReadOnly;
      else if (e.Property.Name == "Type")
        e.Value = FAttrDef.AttributeTypeDef;
    }

    public AttributeDefProxy(AttributeDef AttrDef)
    {
      FAttrDef = AttrDef;

      PropertySpec TypeProp = new PropertySpec(
        "Type",
        typeof(IAttributeTypeDef),
        "Definition",
        "Type of the values stored in Attribute",
        FAttrDef.AttributeTypeDef,
        typeof(UITypeEditor),
        typeof(AttributeTypeDefConverter));
      // RefreshProperties.All asks the grid to re-read every entry after a type change, so it
      // picks up the rebuilt "Default value" entry.
      TypeProp.Attributes = new System.Attribute[] { new RefreshPropertiesAttribute(RefreshProperties.All) };
      Properties.Add(TypeProp);
      // Also writes the initial type into the table's own value storage under the "Type" key.
      this["Type"] = FAttrDef.AttributeTypeDef;
      Properties.Add(new PropertySpec("Browsable", typeof(bool), "Definition",
        "Determine attribute visibility to model user"));
      Properties.Add(new PropertySpec("Category", typeof(string), "Definition",
        "Defines category name this attribute belongs to"));

      // Built the same way as in PrepareTypedValueProperty, but without resetting the stored
      // default, so the definition keeps its existing default value.
      IAttributeTypeDef t = FAttrDef.AttributeTypeDef;
      FPropertyTypeValue = new PropertySpec(
        "Default value",
        t.GetUnderlyingType(),
        "Definition",
        "Intial attribute value",
        t.GetDefaultValue(),
        t.GetTypeEditor(),
        t.GetTypeConverter());
      Properties.Add(FPropertyTypeValue);

      Properties.Add(new PropertySpec("Description", typeof(string), "Definition",
        "Attribute description"));
      Properties.Add(new PropertySpec("Name", typeof(string), "Definition",
        "Name of the attribute definition"));
      Properties.Add(new PropertySpec("Read only", typeof(bool), "Definition",
        "Determine whether attribute can be modified by model user"));
    }

    [Browsable(false)]
    public AttributeDef RealAttributeDef
    {
      get { return FAttrDef; }
    }
  }
}
