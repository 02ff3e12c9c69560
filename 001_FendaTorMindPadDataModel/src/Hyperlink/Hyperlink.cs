using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.Design;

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
		private string FAddress;

		public Hyperlink(string address)
		{
			FAddress = (address ?? "").Trim();
		}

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

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
				return new Hyperlink((string) value);
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
				return value == null ? "" : value.ToString();
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Edits a Hyperlink in a small dialog, shown through the grid's editor service or, with no
	/// service provider, on its own.
	/// </summary>
	public class HyperlinkEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService svc = provider == null ? null :
				provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			using (Form form = new Form())
			{
				form.Text = "Hyperlink";
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
				form.StartPosition = FormStartPosition.CenterParent;
				form.ClientSize = new System.Drawing.Size(400, 100);
				Label label = new Label { Text = "Web or e-mail address, file or folder:", Left = 8, Top = 8, Width = 384 };
				TextBox box = new TextBox { Text = value == null ? "" : value.ToString(), Left = 8, Top = 32, Width = 384 };
				Button browse = new Button { Text = "File...", Left = 8, Top = 66 };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 236, Top = 66 };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 317, Top = 66 };
				browse.Click += delegate
				{
					using (OpenFileDialog dlg = new OpenFileDialog())
						if (dlg.ShowDialog(form) == DialogResult.OK)
							box.Text = dlg.FileName;
				};
				form.Controls.AddRange(new Control[] { label, box, browse, ok, cancel });
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				DialogResult result = svc != null ? svc.ShowDialog(form) : form.ShowDialog();
				if (result == DialogResult.OK)
				{
					string text = box.Text.Trim();
					if (Hyperlink.IsValidEmail(text))
						text = "mailto:" + text;
					return new Hyperlink(text);
				}
			}
			return value;
		}
	}
}
