/*
 * Holds one trimmed address string and classifies it on each read of LinkType: empty is None, a
 * mailto: prefix is EMail, the web pattern is WebAddress, and anything else is Folder or File
 * depending on whether that folder exists on disk. Open relies on that classification to check
 * files and add a scheme before handing the target to the shell. HyperlinkConverter builds links
 * from strings. HyperlinkEditor prompts for text and adds mailto: to a bare e-mail address so that
 * LinkType reads it as EMail.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace FendaTor.MindPad.DataModel.Hyperlink
{
	public enum HyperlinkType
	{
		None,
		File,
		Folder,
		WebAddress,
		EMail
	}

	/// <summary>
	/// A frame's link: a web or e-mail address, a file or a folder; "" is no link.
	/// </summary>
	[Serializable]
	[Editor(typeof(HyperlinkEditor), typeof(UITypeEditor))]
	[TypeConverter(typeof(HyperlinkConverter))]
	public class Hyperlink : ICloneable
	{
		private const string MailTo = "mailto:";
		/// <summary>
		/// Trimmed and never null: the constructor is its only writer and maps null to empty.
		/// </summary>
		private string FAddress;

		public Hyperlink(string address)
		{
			FAddress = (address ?? "").Trim();
		}

		/// <summary>
		/// Needs at least one dot-separated part after the @, so text with a bare host after the @
		/// does not match.
		/// </summary>
		public static bool IsValidEmail(string text)
		{
			return text != null && Regex.IsMatch(text.Trim(), @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$");
		}

		public static bool IsValidWebAddress(string text)
		{
			return text != null && Regex.IsMatch(text.Trim(), @"^((https?|ftp)://|www\.)[^\s]+$", RegexOptions.IgnoreCase);
		}

		public HyperlinkType LinkType
		{
			get
			{
				if (FAddress.Length == 0)
					return HyperlinkType.None;
				// Checked before the web pattern and the disk, so a bare e-mail address without
				// the prefix falls through to File.
				if (FAddress.StartsWith(MailTo, StringComparison.OrdinalIgnoreCase))
					return HyperlinkType.EMail;
				if (IsValidWebAddress(FAddress))
					return HyperlinkType.WebAddress;
				return Directory.Exists(FAddress) ? HyperlinkType.Folder : HyperlinkType.File;
			}
		}

		/// <summary>
		/// Opens the link with the desktop's handler; false with message set when that fails.
		/// </summary>
		public bool Open(ref string message)
		{
			string target = FAddress;
			switch (LinkType)
			{
				case HyperlinkType.None:
					message = "No hyperlink to open";
					return false;
				case HyperlinkType.File:
					if (!File.Exists(target))
					{
						message = "File \"" + target + "\" not found";
						return false;
					}
					break;
				case HyperlinkType.WebAddress:
					if (target.StartsWith("www.", StringComparison.OrdinalIgnoreCase))
						target = "http://" + target;
					break;
			}
			// Results above 32 count as success, as with the Win32 ShellExecute; the failure
			// message shows the address without any added scheme.
			if (Borland.Vcl.ShellAPI.Unit.ShellExecute(0, "open", target, "", "", 1) > 32)
				return true;
			message = "Unable to open \"" + FAddress + "\"";
			return false;
		}

		public object Clone()
		{
			return new Hyperlink(FAddress);
		}

		public override string ToString()
		{
			return FAddress;
		}
	}

	public class HyperlinkConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
				return new Hyperlink((string) value);
			return base.ConvertFrom(context, culture, value);
		}
	}

	/// <summary>
	/// Edits a Hyperlink in a prompt of its own, with or without the grid's service provider.
	/// </summary>
	public class HyperlinkEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			string text = value == null ? "" : value.ToString();
			// Cancel returns the original object, so the grid sees no change.
			if (!Borland.Vcl.Dialogs.Unit.InputQuery("Hyperlink", "Web or e-mail address, file or folder:", ref text))
				return value;
			text = text.Trim();
			// Text that already starts with mailto: fails the pattern, because a colon is not
			// allowed before the @, so the prefix is never doubled.
			if (Hyperlink.IsValidEmail(text))
				text = "mailto:" + text;
			return new Hyperlink(text);
		}
	}
}
