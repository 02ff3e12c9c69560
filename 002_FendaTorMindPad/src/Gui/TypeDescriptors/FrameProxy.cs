using System.ComponentModel;

using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Types;
using FendaTor.MindPad.Gui.Commands;
using Flobbster.Windows.Forms;

namespace FendaTor.MindPad.Gui.TypeDescriptors
{
	/// <summary>
	/// Property grid view of a Frame: one property per attribute, named after it. Each grid edit
	/// goes through UndoMan as a committed step of its own.
	/// </summary>
	public class FrameProxy: PropertyTable
	{
		private Frame _Frame;

		protected override void OnSetValue(PropertySpecEventArgs e)
		{
			base.OnSetValue(e);

			ICommand cmd=new FrameEditAttributeCommand(_Frame, e.Property.Name, e.Value);
			FendaTor.MindPad.Gui.UndoMan.UndoMan.Do(ProjectManager.CurrentProject, cmd);
			FendaTor.MindPad.Gui.UndoMan.UndoMan.Commit();
		}

		protected override void OnGetValue(PropertySpecEventArgs e)
		{
			base.OnGetValue(e);
			e.Value=_Frame[e.Property.Name];
		}

		public FrameProxy(Frame fr)
		{
			_Frame=fr;

			// Name, category, description, read-only and visibility come from each attribute's
			// definition; type, editor and converter from its type definition.
			for (int i=0; i<fr.Attributes.Count; i++)
			{
				FendaTor.MindPad.DataModel.Core.Attribute a=fr.Attributes[i] as FendaTor.MindPad.DataModel.Core.Attribute;
				IAttributeTypeDef t=a.AttributeTypeDef;
				PropertySpec spec=new PropertySpec(a.Name, t.GetUnderlyingType(), a.Category, a.Description,
					a.AttributeDef.DefaultValue, t.GetTypeEditor(), t.GetTypeConverter());
				spec.Attributes=new System.Attribute[] { new ReadOnlyAttribute(a.ReadOnly), new BrowsableAttribute(a.Browsable) };
				Properties.Add(spec);
			}
		}
	}
}
