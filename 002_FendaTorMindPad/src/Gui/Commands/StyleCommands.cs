/*
 * Add and delete commands for object styles and link styles, each the inverse of the other: adding
 * puts the style into the matching project list and undo takes it out, deleting does the reverse.
 */
using System;
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.Gui.TypeDescriptors;

namespace FendaTor.MindPad.Gui.Commands
{
	public class StyleAddCommand: BaseCommand
	{
		private object _Style;

		public StyleAddCommand(object style)
		{
			if (style==null) throw new ArgumentNullException("style");
			// Exact type comparison, so subclasses of either style type are rejected; Do and Undo
			// repeat the same test and treat anything that is not ObjectStyle as LinkStyle.
			if (!style.GetType().Equals(typeof(ObjectStyle)) && !style.GetType().Equals(typeof(LinkStyle)))
				throw new ArgumentException("Must be ObjectStyle or LinkStyle", "style");

			_Style=style;
		}

		public override bool Do(Project prj)
		{
			if (_Style.GetType().Equals(typeof(ObjectStyle)))
				prj.ObjectStyles.Add(_Style as ObjectStyle);
			else
				prj.LinkStyles.Add(_Style as LinkStyle);
			return true;
		}

		public override void Undo(Project prj)
		{
			if (_Style.GetType().Equals(typeof(ObjectStyle)))
				prj.ObjectStyles.Remove(_Style as ObjectStyle);
			else
				prj.LinkStyles.Remove(_Style as LinkStyle);
		}
	}

	public class StyleDeleteCommand: BaseCommand
	{
		private object _Style;

		public StyleDeleteCommand(object style)
		{
			if (style==null) throw new ArgumentNullException("style");

			// Proxies are unwrapped to the style they wrap, so passing a proxy deletes that style
			// instead of failing the type check below.
			if (style.GetType().Equals(typeof(FrameStyleProxy)))
				style=(style as FrameStyleProxy).FrameStyle;

			if (style.GetType().Equals(typeof(LinkStyleProxy)))
				style=(style as LinkStyleProxy).LinkStyle;

			if (!style.GetType().Equals(typeof(ObjectStyle)) && !style.GetType().Equals(typeof(LinkStyle)))
				throw new ArgumentException("Must be ObjectStyle or LinkStyle", "style");

			_Style=style;
		}

		public override bool Do(Project prj)
		{
			if (_Style.GetType().Equals(typeof(ObjectStyle)))
				prj.ObjectStyles.Remove(_Style as ObjectStyle);
			else
				prj.LinkStyles.Remove(_Style as LinkStyle);
			return true;
		}

		public override void Undo(Project prj)
		{
			if (_Style.GetType().Equals(typeof(ObjectStyle)))
				prj.ObjectStyles.Add(_Style as ObjectStyle);
			else
				prj.LinkStyles.Add(_Style as LinkStyle);
		}
	}
}
