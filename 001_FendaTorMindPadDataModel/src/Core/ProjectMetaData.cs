/*
 * Holds a project's descriptive metadata (author, title, colours, background image and similar
 * fields) and raises MetaDataChanged whenever one of them is written. Each writable property's
 * setter stores the value and then calls OnChanged, so subscribers hear of every assignment, even
 * one that repeats the same value. The constructor fills in defaults through those same setters;
 * at that point no handler can be attached yet, so nothing fires. Clone builds a fresh instance,
 * copies the fields across and stamps it with a new creation time.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Delphi.System;


namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// 
	/// </summary>
	[Serializable]
	public sealed partial class ProjectMetaData : ICloneable
	{
		private String FAuthor;
		private Color FBackColor;
		private String FCategory;
		/// <summary>
		/// Handlers are left out of serialization, so a deserialized instance raises no events
		/// until listeners subscribe again.
		/// </summary>
		[NonSerialized]
		private EventHandler FChanged;
		private String FCompany;
		internal DateTime FCreatedDate;
		private Image FImage;
		private String FKeywords;
		private String FMemo;
		private Color FSelColor;
		private String FSubject;
		private String FTitle;
		
		/// <summary>Raises the <see cref="MetaDataChanged"/> event.</summary>
		internal void OnChanged()
		{
			// The null check keeps setters that run before anyone subscribes, such as those in the
			// constructor, from failing.
			if (FChanged != null)
				FChanged(this, EventArgs.Empty);
		}

		#region Public properties
		
		#region ImageValue Property Define: Image
		
		public void set_Image([In] Image Value)
		{
			FImage = Value;
			OnChanged();
		}
		#endregion
		
		#endregion
		
		public event EventHandler MetaDataChanged
		{
			// Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
			// calls cannot lose a handler from the delegate chain.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				FChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				FChanged -= value;
			}
		}

		public ProjectMetaData()
		{
			// VCL won't override property initialization of classes, but will of records
			Author = SystemInformation.UserName;
			BackColor = Color.Linen;
			// The creation time is written to the field directly because CreatedDate has no
			// setter, and doing so raises no change event.
			FCreatedDate = DateTime.Now;
			SelectionColor = Color.Navy;
		}

		public object Clone()
		{
			ProjectMetaData result = new ProjectMetaData();
			// A string is copied only when this call returns nonzero. Otherwise the clone keeps
			// what its own constructor set: Author stays as the current user name, and the other
			// strings stay null.
			if (Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(Author, "") != 0) result.Author = String.Copy(Author);
			result.BackColor = BackColor;
			if (Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(Category, "") != 0) result.Category = String.Copy(Category);
			if (Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(Company, "") != 0) result.Company = String.Copy(Company);
			// The image is duplicated through Image.Clone instead of being shared, so disposing
			// one instance's image leaves the other's intact.
			if (BackgroundImage != null) result.BackgroundImage = BackgroundImage.Clone() as Image;
			if (Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(Keywords, "") != 0) result.Keywords = String.Copy(Keywords);
			if (Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(Memo, "") != 0) result.Memo = String.Copy(Memo);
			result.SelectionColor = SelectionColor;
			if (Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(Subject, "") != 0) result.Subject = String.Copy(Subject);
			if (Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(Title, "") != 0) result.Title = String.Copy(Title);
			// The clone gets its own creation time instead of the source's, so CreatedDate differs
			// between the two.
			result.FCreatedDate = DateTime.Now;
			return result;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackColor()
		{
			BackColor = Color.Linen;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackgroundImage()
		{
			BackgroundImage = null;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMemo()
		{
			// Unlike ResetBackgroundImage, which sets null, this leaves Memo as a non-null empty
			// string.
			Memo = "";
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectionColor()
		{
			SelectionColor = Color.Navy;
		}


		/// <summary>
		/// </summary>
		/// <value>value to read</value>
		/// <value>value to write</value>
		[Browsable(true)]
		public string Author
		{
			set
			{
				FAuthor = value;
				OnChanged();
			}
			get
			{
				return FAuthor;
			}
		}

		/// <summary>
		/// </summary>
		/// <value>value to read</value>
		/// <value>value to write</value>
		[Browsable(true)]
		public Color BackColor
		{
			set
			{
				FBackColor = value;
				OnChanged();
			}
			get
			{
				return FBackColor;
			}
		}

		/// <summary>
		/// </summary>
		/// <value>value to read</value>
		/// <value>value to write</value>
		[Browsable(true)]
		public Image BackgroundImage
		{
			set
			{
				// Delegates to set_Image, so assigning BackgroundImage and calling set_Image both
				// store the image and raise the change event.
				set_Image(value);
			}
			get
			{
				return FImage;
			}
		}

		/// <summary>
		/// </summary>
		/// <value>value to read</value>
		/// <value>value to write</value>
		[Browsable(true)]
		public string Category
		{
			set
			{
				FCategory = value;
				OnChanged();
			}
			get
			{
				return FCategory;
			}
		}

		/// <summary>
		/// </summary>
		/// <value>value to read</value>
		/// <value>value to write</value>
		[Browsable(true)]
		public string Company
		{
			set
			{
				FCompany = value;
				OnChanged();
			}
			get
			{
				return FCompany;
			}
		}

		/// <summary>
		/// </summary>
		/// <value>value to read</value>
		[Browsable(true)]
		public DateTime CreatedDate
		{
			// Read-only here; only code in this assembly can change the internal field behind it.
			get
			{
				return FCreatedDate;
			}
		}

		/// <summary>
		/// </summary>
		/// <value>value to read</value>
		/// <value>value to write</value>
		[Browsable(true)]
		public string Keywords
		{
			set
			{
				FKeywords = value;
				OnChanged();
			}
			get
			{
				return FKeywords;
			}
		}

		/// <summary>
		/// </summary>
		/// <value>value to read</value>
		/// <value>value to write</value>
		[Browsable(true)]
		public string Memo
		{
			set
			{
				FMemo = value;
				OnChanged();
			}
			get
			{
				return FMemo;
			}
		}

		/// <summary>
		/// </summary>
		/// <value>value to read</value>
		/// <value>value to write</value>
		[Browsable(true)]
		public Color SelectionColor
		{
			set
			{
				FSelColor = value;
				OnChanged();
			}
			get
			{
				return FSelColor;
			}
		}

		/// <summary>
		/// </summary>
		/// <value>value to read</value>
		/// <value>value to write</value>
		[Browsable(true)]
		public string Subject
		{
			set
			{
				FSubject = value;
				OnChanged();
			}
			get
			{
				return FSubject;
			}
		}

		/// <summary>
		/// </summary>
		/// <value>value to read</value>
		/// <value>value to write</value>
		[Browsable(true)]
		public string Title
		{
			set
			{
				FTitle = value;
				OnChanged();
			}
			get
			{
				return FTitle;
			}
		}
	}
}
