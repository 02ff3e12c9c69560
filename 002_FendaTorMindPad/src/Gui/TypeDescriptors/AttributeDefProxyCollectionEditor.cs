/*
 * Collection editor for attribute definition proxies that allows one selection at a time, titles
 * its form, and creates each new item as a fresh AttributeDef wrapped in an AttributeDefProxy.
 */
using System;
using System.ComponentModel.Design;
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Types;

namespace FendaTor.MindPad.Gui.TypeDescriptors
{
  public partial class AttributeDefProxyCollectionEditor : CollectionEditor
  {
    protected override bool CanSelectMultipleInstances()
    {
      return false;
    }

    protected override object CreateInstance(Type ItemType)
    {
      // Each new definition uses the first registered attribute type, so
      // AttributeTypeManager.Values must not be empty.
      AttributeDef AttrDef = new AttributeDef(
        "New AttrDef",
        AttributeTypeManager.Values[0]);

      return new AttributeDefProxy(AttrDef);
    }

    protected override CollectionEditor.CollectionForm CreateCollectionForm()
    {
      CollectionEditor.CollectionForm result = base.CreateCollectionForm();

      result.Text = "Attribute types editor";
      return result;
    }

    public AttributeDefProxyCollectionEditor(Type t) : base(t)
    {
    }
  }
}
