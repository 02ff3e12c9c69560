/*
 * Presents a LinkStyle's seven properties under display names. OnGetValue reads each one straight
 * from the style, while OnSetValue turns a grid edit into a GenericObjectEditCommand on the member
 * that names maps it to. All commands of one edit go through UndoMan.Do and are closed by a single
 * Commit, so one Undo reverts them together.
 */
using System.ComponentModel;
using System.Collections.Specialized;

using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.Gui.Commands;
using Flobbster.Windows.Forms;

namespace FendaTor.MindPad.Gui.TypeDescriptors
{
	/// <summary>
	/// Property grid view of a LinkStyle. Each grid edit goes through UndoMan as a committed step
	/// of its own.
	/// </summary>
	public class LinkStyleProxy: PropertyTable
	{
		private LinkStyle _LinkStyle;

		/// <summary>
		/// Maps each display name to the style's member name; keys must match the PropertySpec
		/// names exactly.
		/// </summary>
		private NameValueCollection names;

		protected override void OnSetValue(PropertySpecEventArgs e)
		{
			base.OnSetValue(e);

			Project prj=ProjectManager.CurrentProject;
			// Read before the edit runs, because afterwards ID already holds the new value and no
			// link would match.
			string oldId=_LinkStyle.ID;
			FendaTor.MindPad.Gui.UndoMan.UndoMan.Do(prj, new GenericObjectEditCommand(_LinkStyle, names[e.Property.Name], e.Value));
			// Links refer to their style by ID, so a renamed style takes its links along in the
			// same undo step.
			if (e.Property.Name=="Style ID")
			{
				for (int i=0; i<prj.Links.Count; i++)
				{
					// An exact, case-sensitive string match; each matching link gets its own
					// command, so three links on the old ID give three commands after the style's
					// own.
					if (prj.Links[i].StyleID==oldId)
						FendaTor.MindPad.Gui.UndoMan.UndoMan.Do(prj, new LinkEditAttributeCommand(prj.Links[i], "StyleID", e.Value));
				}
			}
			FendaTor.MindPad.Gui.UndoMan.UndoMan.Commit();
		}

		protected override void OnGetValue(PropertySpecEventArgs e)
		{
			base.OnGetValue(e);

			// Names that are not listed leave e.Value as the base call set it.
			switch (e.Property.Name)
			{
				case "Brush style":
					e.Value=_LinkStyle.BrushStyle;
					break;

				case "Color":
					e.Value=_LinkStyle.Color;
					break;

				case "End cap":
					e.Value=_LinkStyle.EndCap;
					break;

				case "Shape style":
					e.Value=_LinkStyle.ShapeStyle;
					break;

				case "Start cap":
					e.Value=_LinkStyle.StartCap;
					break;

				case "Style ID":
					e.Value=_LinkStyle.ID;
					break;

				case "Width":
					e.Value=_LinkStyle.Width;
					break;
			}
		}

		public LinkStyleProxy(LinkStyle ls)
		{
			_LinkStyle=ls;

			names=new NameValueCollection();
			names["Brush style"]="BrushStyle";
			names["Color"]="Color";
			names["End cap"]="EndCap";
			names["Shape style"]="ShapeStyle";
			names["Start cap"]="StartCap";
			names["Style ID"]="ID";
			names["Width"]="Width";

			Properties.Add(new PropertySpec("Brush style", typeof(LinkBrushStyle), "Appearance", "", LinkBrushStyle.Solid));
			Properties.Add(new PropertySpec("Color", typeof(System.Drawing.Color), "Appearance", "", System.Drawing.Color.Black));
			Properties.Add(new PropertySpec("End cap", typeof(LinkCapStyle), "Appearance", "", LinkCapStyle.NoneCap));
			Properties.Add(new PropertySpec("Shape style", typeof(LinkShapeStyle), "Appearance", "", LinkShapeStyle.Direct));
			Properties.Add(new PropertySpec("Start cap", typeof(LinkCapStyle), "Appearance", "", LinkCapStyle.NoneCap));
			Properties.Add(new PropertySpec("Style ID", typeof(string), "Misc", "", "Default"));
			Properties.Add(new PropertySpec("Width", typeof(int), "Appearance", "", 1));
		}

		/// <summary>
		/// Gives the proxy the wrapped style's text wherever the proxy is shown as a string.
		/// </summary>
		public override string ToString()
		{
			return _LinkStyle.ToString();
		}

		[Browsable(false)]
		public LinkStyle LinkStyle { get { return _LinkStyle; } }
	}
}
