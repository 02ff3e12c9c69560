/*
 * Presents an ObjectStyle in a property grid under readable names and turns each edit into an
 * undoable command. The constructor fills a map from display names to ObjectStyle property names
 * and registers one property spec per display name. OnGetValue reads the live style value for a
 * display name. OnSetValue looks up the real property name and runs a FrameStyleEditCommand
 * through the undo manager on the current project.
 */
using System.ComponentModel;
using System.Collections.Specialized;

using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.TypeDescriptors
{
	public class FrameStyleProxy: Flobbster.Windows.Forms.PropertyTable
	{
		private ObjectStyle _FrameStyle;

		/// <summary>
		/// Maps display names to ObjectStyle property names; its keys must match the PropertySpec
		/// names and the switch cases exactly, since a missing key returns null.
		/// </summary>
		private NameValueCollection names;

		protected override void OnSetValue(Flobbster.Windows.Forms.PropertySpecEventArgs e)
		{
			base.OnSetValue (e);

            // Example: editing "Style ID" maps to "ID", so the command also updates the Style
            // value on frames that use this style.
            FendaTor.MindPad.Gui.Commands.ICommand cmd = new FendaTor.MindPad.Gui.Commands.FrameStyleEditCommand(_FrameStyle, names[e.Property.Name], e.Value);
			FendaTor.MindPad.Gui.UndoMan.UndoMan.Do(ProjectManager.CurrentProject, cmd);
            FendaTor.MindPad.Gui.UndoMan.UndoMan.Commit();
		}

		protected override void OnGetValue(Flobbster.Windows.Forms.PropertySpecEventArgs e)
		{
			base.OnGetValue (e);

			// Names not in the switch leave e.Value as the base handler set it.
			switch (e.Property.Name)
			{
				case "Back color":
					e.Value=_FrameStyle.BackColor;
					break;

				case "Background image":
					e.Value=_FrameStyle.BackGroundImage;
					break;

				case "Border color":
					e.Value=_FrameStyle.BorderColor;
					break;

				case "Frame child style":
					e.Value=_FrameStyle.FrameChildStyle;
					break;

				case "Font":
					e.Value=_FrameStyle.Font;
					break;

				case "Fore color":
					e.Value=_FrameStyle.ForeColor;
					break;

				case "Frame shape":
					e.Value=_FrameStyle.FrameShape;
					break;

				case "Link child style":
					e.Value=_FrameStyle.LinkChildStyle;
					break;

				case "Style ID":
					e.Value=_FrameStyle.ID;
					break;

				case "Text align":
					e.Value=_FrameStyle.TextAlign;
					break;

				case "Text margins":
					e.Value=_FrameStyle.TextMargins;
					break;
			}
		}

		public FrameStyleProxy(ObjectStyle fs)
		{
			_FrameStyle=fs;

			names=new NameValueCollection();
			names["Back color"]="BackColor";
			names["Background image"]="BackGroundImage";
			names["Border color"]="BorderColor";
			names["Frame child style"]="FrameChildStyle";
			names["Font"] ="Font";
			names["Fore color"]="ForeColor";
			names["Frame shape"]="FrameShape";
			names["Link child style"]="LinkChildStyle";
			names["Style ID"]="ID";
			names["Text align"]="TextAlign";
			names["Text margins"]="TextMargins";

			// The fifth argument of each spec is its default value; the values actually shown come
			// from OnGetValue, which reads the style.
			Properties.Add(new Flobbster.Windows.Forms.PropertySpec("Back color", typeof(System.Drawing.Color), "Appearance", "", System.Drawing.Color.Blue));
			Properties.Add(new Flobbster.Windows.Forms.PropertySpec("Background image", typeof(System.Drawing.Image), "Appearance", ""));
			Properties.Add(new Flobbster.Windows.Forms.PropertySpec("Border color", typeof(System.Drawing.Color), "Appearance", "", System.Drawing.Color.DarkGray));
			Properties.Add(new Flobbster.Windows.Forms.PropertySpec("Frame child style", typeof(ObjectStyle), "Appearance", ""));
			Properties.Add(new Flobbster.Windows.Forms.PropertySpec("Link child style", typeof(LinkStyle), "Appearance", ""));
			Properties.Add(new Flobbster.Windows.Forms.PropertySpec("Font", typeof(System.Drawing.Font), "Appearance", "", new System.Drawing.Font("Tahoma", 8.25f)));
			Properties.Add(new Flobbster.Windows.Forms.PropertySpec("Fore color", typeof(System.Drawing.Color), "Appearance", "", System.Drawing.Color.Aqua));
			Properties.Add(new Flobbster.Windows.Forms.PropertySpec("Frame shape", typeof(Shape), "Appearance", "", Shape.Rectangle));
			Properties.Add(new Flobbster.Windows.Forms.PropertySpec("Style ID", typeof(string), "Misc", "", "Default"));
			Properties.Add(new Flobbster.Windows.Forms.PropertySpec("Text align", typeof(System.Drawing.ContentAlignment), "Appearance", "", System.Drawing.ContentAlignment.MiddleCenter));
			Properties.Add(new Flobbster.Windows.Forms.PropertySpec("Text margins", typeof(TextMargins), "Appearance", "", new TextMargins(3,3,3,3)));
		}

		/// <summary>
		/// Delegates to the style so the proxy appears as the wrapped style wherever it is turned
		/// into text.
		/// </summary>
		public override string ToString()
		{
			return _FrameStyle.ToString();
		}

		/// <summary>
		/// Hidden from the grid; StyleDeleteCommand uses it to unwrap the proxy to its style.
		/// </summary>
		[Browsable(false)]
		public ObjectStyle FrameStyle { get { return _FrameStyle; } }
    }
}
