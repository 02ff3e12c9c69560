// Stand-in for the Flobbster.Windows.Forms library (PropertyBag, PropertyTable), written from its
// callers in 002 Gui/TypeDescriptors: a type descriptor whose properties are PropertySpecs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

namespace Flobbster.Windows.Forms
{
  public class PropertySpec
  {
    public PropertySpec(string name, Type type, string category, string description)
      : this(name, type, category, description, null) { }

    public PropertySpec(string name, Type type, string category, string description, object defaultValue)
    {
      Name = name; PropertyType = type; Category = category; Description = description;
      DefaultValue = defaultValue;
    }

    public PropertySpec(string name, Type type, string category, string description, object defaultValue,
      Type editor, Type typeConverter) : this(name, type, category, description, defaultValue)
    {
      EditorType = editor; ConverterType = typeConverter;
    }

    public string Name { get; set; }
    public Type PropertyType { get; set; }
    public string Category { get; set; }
    public string Description { get; set; }
    public object DefaultValue { get; set; }
    public Type EditorType { get; set; }
    public Type ConverterType { get; set; }
    public Attribute[] Attributes { get; set; }
  }

  public class PropertySpecEventArgs : EventArgs
  {
    public PropertySpecEventArgs(PropertySpec property, object value) { Property = property; Value = value; }
    public PropertySpec Property { get; }
    public object Value { get; set; }
  }

  public class PropertySpecCollection : CollectionBase
  {
    public PropertySpec this[int index] { get { return (PropertySpec)List[index]; } }
    public int Add(PropertySpec value) { return List.Add(value); }
    public void Remove(PropertySpec value) { List.Remove(value); }
  }

  public class PropertyBag : ICustomTypeDescriptor
  {
    public PropertySpecCollection Properties { get; } = new PropertySpecCollection();

    /// <summary>
    /// Unlike the library's PropertyBag, whose OnGetValue and OnSetValue raise its public GetValue
    /// and SetValue events, both bodies here are empty and the stub declares no such events, so a
    /// value is read or stored only through an override such as PropertyTable's.
    /// </summary>
    protected virtual void OnGetValue(PropertySpecEventArgs e) { }
    protected virtual void OnSetValue(PropertySpecEventArgs e) { }

    private class SpecDescriptor : PropertyDescriptor
    {
      private readonly PropertyBag bag;
      private readonly PropertySpec spec;

      public SpecDescriptor(PropertyBag bag, PropertySpec spec, Attribute[] attrs)
        : base(spec.Name, attrs) { this.bag = bag; this.spec = spec; }

      public override Type ComponentType { get { return bag.GetType(); } }
      public override bool IsReadOnly { get { return Attributes.Contains(ReadOnlyAttribute.Yes); } }
      public override Type PropertyType { get { return spec.PropertyType; } }
      public override bool CanResetValue(object component) { return spec.DefaultValue != null && !Equals(GetValue(component), spec.DefaultValue); }
      public override void ResetValue(object component) { SetValue(component, spec.DefaultValue); }
      public override bool ShouldSerializeValue(object component) { return !Equals(GetValue(component), spec.DefaultValue); }

      public override object GetValue(object component)
      {
        PropertySpecEventArgs e = new PropertySpecEventArgs(spec, null);
        bag.OnGetValue(e);
        return e.Value;
      }

      public override void SetValue(object component, object value)
      {
        bag.OnSetValue(new PropertySpecEventArgs(spec, value));
        OnValueChanged(component, EventArgs.Empty);
      }
    }

    PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
    {
      List<PropertyDescriptor> props = new List<PropertyDescriptor>();
      foreach (PropertySpec spec in Properties)
      {
        List<Attribute> attrs = new List<Attribute>();
        if (spec.Category != null) attrs.Add(new CategoryAttribute(spec.Category));
        if (spec.Description != null) attrs.Add(new DescriptionAttribute(spec.Description));
        if (spec.EditorType != null) attrs.Add(new EditorAttribute(spec.EditorType, typeof(UITypeEditor)));
        if (spec.ConverterType != null) attrs.Add(new TypeConverterAttribute(spec.ConverterType));
        if (spec.DefaultValue != null) attrs.Add(new DefaultValueAttribute(spec.DefaultValue));
        if (spec.Attributes != null) attrs.AddRange(spec.Attributes);
        props.Add(new SpecDescriptor(this, spec, attrs.ToArray()));
      }
      PropertyDescriptorCollection all = new PropertyDescriptorCollection(props.ToArray());
      if (attributes == null || attributes.Length == 0) return all;
      List<PropertyDescriptor> matched = new List<PropertyDescriptor>();
      foreach (PropertyDescriptor pd in all)
        if (pd.Attributes.Contains(attributes)) matched.Add(pd);
      return new PropertyDescriptorCollection(matched.ToArray());
    }

    PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
    {
      return ((ICustomTypeDescriptor)this).GetProperties(new Attribute[0]);
    }

    AttributeCollection ICustomTypeDescriptor.GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
    string ICustomTypeDescriptor.GetClassName() { return TypeDescriptor.GetClassName(this, true); }
    string ICustomTypeDescriptor.GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
    TypeConverter ICustomTypeDescriptor.GetConverter() { return TypeDescriptor.GetConverter(this, true); }
    EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
    PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
    object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
    EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return TypeDescriptor.GetEvents(this, true); }
    EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
    object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return this; }
  }

  public class PropertyTable : PropertyBag
  {
    private readonly Hashtable values = new Hashtable();

    public object this[string key]
    {
      get { return values[key]; }
      set { values[key] = value; }
    }

    protected override void OnGetValue(PropertySpecEventArgs e)
    {
      e.Value = values[e.Property.Name];
      base.OnGetValue(e);
    }

    protected override void OnSetValue(PropertySpecEventArgs e)
    {
      values[e.Property.Name] = e.Value;
      base.OnSetValue(e);
    }
  }
}
