/*
 * Wraps a FrameClass for a property grid, passing name and description edits through to it and
 * deriving display strings for its ancestor and owning model. Its attribute definitions appear as
 * an AttributeDefProxyCollection, which the grid edits with AttributeDefProxyCollectionEditor.
 * That collection is filled from the frame class when built, and inserts and clears made through
 * it are forwarded to FrameClass.AttributeDefs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.TypeDescriptors
{
  public partial class FrameClassProxy
  {
    private FrameClass FFrameClass;
    private AttributeDefProxyCollection FAttributeDefProxies;

    public FrameClassProxy(FrameClass AFrameClass)
    {
      if (AFrameClass == null)
        throw new ArgumentNullException("AFrameClass");

      FFrameClass = AFrameClass;
      // Built last, because the collection reads RealFrameClass from this owner and needs
      // FFrameClass already set.
      FAttributeDefProxies = new AttributeDefProxyCollection(this);
    }

    [Browsable(true)]
    public string Ancestor
    {
      get
      {
        string result;
        if (FFrameClass.Ancestor != null)
        {
          result = FFrameClass.Ancestor.Name;
          // Example: an ancestor "Person" from a model whose identity name is "Base" shows as
          // "Person in Base"; from the same model it shows as "Person".
          if (!object.Equals(FFrameClass.Ancestor.Model, FFrameClass.Model))
            result = result + " in " + FFrameClass.Ancestor.Model.Identity.Name;
        }
        else
          result = "(none)";
        return result;
      }
    }

    [Browsable(true)]
    [Editor(typeof(AttributeDefProxyCollectionEditor), typeof(UITypeEditor))]
    public AttributeDefProxyCollection AttributeDefProxies
    {
      get { return FAttributeDefProxies; }
    }

    [Browsable(true)]
    public string Description
    {
      get { return FFrameClass.Description; }
      set { FFrameClass.Description = value; }
    }

    [Browsable(true)]
    public bool IsRoot
    {
      get { return FFrameClass.IsRoot; }
    }

    [Browsable(true)]
    public string Name
    {
      get { return FFrameClass.Name; }
      set { FFrameClass.Name = value; }
    }

    [Browsable(false)]
    public FrameClass RealFrameClass
    {
      get { return FFrameClass; }
    }

    [Browsable(true)]
    [ReadOnly(true)]
    public string DefinedIn
    {
      get { return FFrameClass.Model.Identity.Name; }
    }
  }

  public partial class AttributeDefProxyCollection : CollectionBase
  {
    private FrameClassProxy FOwner;
    private FrameClass FFrameClass;

    protected override void OnInsert(int index, object value)
    {
      AttributeDefProxy AttrDef = (AttributeDefProxy)value;

      // CollectionBase calls this before the proxy enters the list, so the underlying definition
      // joins the frame class; if this throws, the proxy is not added.
      FFrameClass.AttributeDefs.Add(AttrDef.RealAttributeDef);
    }

    protected override void OnClear()
    {
      // Empties the frame class's definitions together with the proxy list.
      FFrameClass.AttributeDefs.Clear();
    }

    [IndexerName("Items")]
    [Browsable(false)]
    public AttributeDefProxy this[int Idx]
    {
      // The as cast yields null for an item that is not an AttributeDefProxy; a bad index throws
      // from List.
      get { return this.List[Idx] as AttributeDefProxy; }
    }

    public AttributeDefProxyCollection(FrameClassProxy AOwner)
    {
      if (AOwner == null)
        throw new ArgumentNullException("AOwner");

      FOwner = AOwner;
      FFrameClass = AOwner.RealFrameClass;

      if (FFrameClass == null)
        throw new ArgumentNullException("AOwner.RealFrameClass");

      // Uses InnerList so that OnInsert is skipped and the existing definitions are not added to
      // the frame class a second time.
      for (int i = 0; i <= FFrameClass.AttributeDefs.Count - 1; i++)
      {
        AttributeDefProxy proxy = new AttributeDefProxy(FFrameClass.AttributeDefs[i]);
        this.InnerList.Add(proxy);
      }
    }

    public int Add(AttributeDefProxy Value)
    {
      // Goes through List so that OnInsert forwards the new definition to the frame class.
      return this.List.Add(Value);
    }

    [Browsable(false)]
    public FrameClassProxy Owner
    {
      get { return FOwner; }
    }
  }
}
