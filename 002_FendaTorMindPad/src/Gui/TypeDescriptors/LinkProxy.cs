using System.Collections.Specialized;

using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.Gui.Commands;
using Flobbster.Windows.Forms;

namespace FendaTor.MindPad.Gui.TypeDescriptors
{
	/// <summary>
	/// Property grid view of a Link. Each grid edit goes through UndoMan as a committed step of
	/// its own.
	/// </summary>
	public class LinkProxy: PropertyTable
	{
		private Link _Link;

		private NameValueCollection names;

		protected override void OnSetValue(PropertySpecEventArgs e)
		{
			base.OnSetValue(e);

			object value=e.Value;
			// The grid picks a LinkStyle; the link keeps only its ID.
			if (value is LinkStyle)
				value=(value as LinkStyle).ID;
			ICommand cmd=new LinkEditAttributeCommand(_Link, names[e.Property.Name], value);
			FendaTor.MindPad.Gui.UndoMan.UndoMan.Do(ProjectManager.CurrentProject, cmd);
			FendaTor.MindPad.Gui.UndoMan.UndoMan.Commit();
		}

		protected override void OnGetValue(PropertySpecEventArgs e)
		{
			base.OnGetValue(e);

			switch (e.Property.Name)
			{
				case "Name":
					e.Value=_Link.Name;
					break;

				case "Link type":
					e.Value=_Link.LinkType;
					break;

				case "Style":
					e.Value=ProjectManager.CurrentProject.LinkStyles[_Link.StyleID];
					break;
			}
		}

		public LinkProxy(Link lnk)
		{
			_Link=lnk;

			names=new NameValueCollection();
			names["Name"]="Name";
			names["Link type"]="LinkType";
			names["Style"]="StyleID";

			Properties.Add(new PropertySpec("Name", typeof(string), "Misc", "Name of the link"));
			Properties.Add(new PropertySpec("Link type", typeof(LinkType), "Misc", "", LinkType.Simple));
			Properties.Add(new PropertySpec("Style", typeof(LinkStyle), "Appearance", "Style of the link"));
		}
	}
}
