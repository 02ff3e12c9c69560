/*
 * Exposes a ModelIdentity to a property grid as four text entries, Author, Name, Vendor URL and
 * Version, mapped by display name in OnGetValue and OnSetValue. The version is shown with all four
 * components and parsed back from a string. The constructor can mark every entry read-only.
 */
using System;
using System.ComponentModel;
using FendaTor.MindPad.DataModel.Core;
using Flobbster.Windows.Forms;

namespace FendaTor.MindPad.Gui.TypeDescriptors
{
  /// <summary>
  /// Makes the grid select the "Name" entry first.
  /// </summary>
  [DefaultProperty("Name")]
  public class ModelIdentityProxy : PropertyTable
  {
    private ModelIdentity FMdlId;

    private void SetMdlVersion(string ASVersion)
    {
      // Throws when the string is null or not a valid version with at least two components.
      Version v = new Version(ASVersion);

      if (v.Build == -1)
        FMdlId.ModelVersion = new Version(v.Major, v.Minor, 0, 0);
      else
        if (v.Revision == -1)
          FMdlId.ModelVersion = new Version(v.Major, v.Minor, v.Build, 0);
        else
          FMdlId.ModelVersion = v;
    }

    protected override void OnGetValue(PropertySpecEventArgs e)
    {
      base.OnGetValue(e);

      if (e.Property.Name == "Author")
        e.Value = FMdlId.Author;
      else if (e.Property.Name == "Name")
        e.Value = FMdlId.Name;
      else if (e.Property.Name == "Vendor URL")
        e.Value = FMdlId.VendorUrl;
      else if (e.Property.Name == "Version")
        e.Value = FMdlId.ModelVersion.ToString(4);
    }

    protected override void OnSetValue(PropertySpecEventArgs e)
    {
      base.OnSetValue(e);

      if (e.Property.Name == "Author")
        FMdlId.Author = e.Value as string;
      else if (e.Property.Name == "Name")
        FMdlId.Name = e.Value as string;
      else if (e.Property.Name == "Vendor URL")
        FMdlId.VendorUrl = e.Value as string;
      else if (e.Property.Name == "Version")
        this.SetMdlVersion(e.Value as string);
    }

    public ModelIdentityProxy(ModelIdentity mdlId) : this(mdlId, false)
    {
    }

    public ModelIdentityProxy(ModelIdentity mdlId, bool readOnly)
    {
      FMdlId = mdlId;

      Properties.Add(new PropertySpec("Author", typeof(string), "General",
        "Name of the person who created the model"));
      Properties.Add(new PropertySpec("Name", typeof(string), "General",
        "Describable name of the model which distinguich it from other models"));
      Properties.Add(new PropertySpec("Vendor URL", typeof(string), "General",
        "Address where users may look for the model details"));
      Properties.Add(new PropertySpec("Version", typeof(string), "General",
        "Version of the model. Consist of four integer values separated by dots. "
          + "These values named as Major, Minor, Build, Revision numbers."));

      // Runs after all four entries are added, so each of them gets the shared ReadOnlyAttribute
      // array.
      if (readOnly)
      {
        System.Attribute[] ReadOnlyAttr = new System.Attribute[] { new ReadOnlyAttribute(true) };

        for (int i = 0; i <= this.Properties.Count - 1; i++)
          this.Properties[i].Attributes = ReadOnlyAttr;
      }
    }

    [Browsable(false)]
    public ModelIdentity BaseModelIdentity
    {
      get { return FMdlId; }
    }
  }
}
