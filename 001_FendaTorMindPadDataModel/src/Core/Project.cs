/*
 * Holds a mind-map project: frames, the links between them, link and object styles, metadata, and
 * the views that display it. The constructor creates the collections and adds one "Default" link
 * style and one "Default" object style. AddFrame and AddLink fill in style, text and name before
 * adding to the collections, and the internal hooks replace missing or unknown style IDs and raise
 * FrameAdded or LinkAdded. Clipboard support runs both ways: CopyToDataObject stores objects and
 * their joined text, and PasteFromDataObject builds new frames and links from project data,
 * dropped files, URLs or plain text without adding them. Events, views, file name and version
 * counters are not serialized, and OnDeserialization recreates the view list.
 */
namespace FendaTor.MindPad.DataModel.Core {
using System.Text;
using System.Windows.Forms;
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;

	[Serializable()]
	public partial class Project
		: NamedCoreBase, System.Runtime.Serialization.IDeserializationCallback
	{
		/// <summary>
		/// Joins the "Text" attribute of each Frame in objArr, skipping other objects, with a
		/// newline after each, then cuts off the last newline: frames "A" and "B" give "A" +
		/// NewLine + "B". A null array throws; an array with no frames gives "".
		/// </summary>
		private string GetTextFromFrames(Object[] objArr)
		{
			if (objArr==null)
			{
				throw new ArgumentNullException("objArr");
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			MindPad.DataModel.Core.Frame fr;
			for (int i = 0; i < objArr.Length; i++)
			{
				if (objArr[i] is MindPad.DataModel.Core.Frame)
				{
					fr = ( objArr[i] as MindPad.DataModel.Core.Frame );
					sb.Append(fr["Text"]);
					sb.Append(System.Environment.NewLine);
				}
			}
			// Trims only when more than one newline's length was appended, so a single frame with
			// empty text returns just the newline.
			if (sb.Length > System.Environment.NewLine.Length)
			{
				return sb.ToString(0, 
					sb.Length - System.Environment.NewLine.Length);
			}
			else
			{
				return sb.ToString();
			}
		}

		/// <summary>
		/// The explicit interface member forwards to the internal method so code in the same
		/// assembly can run the same step.
		/// </summary>
		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(Object sender)
		{
			this.OnDeserialization(sender);
		}
		internal void OnDeserialization(Object sender)
		{
			// FViews is NonSerialized, so it is null after deserialization until rebuilt here; the
			// list starts empty and views must register again through AddView.
			FViews = new System.Collections.ArrayList();
		}


		/// <summary>
		/// Brings a frame that joined the project into line with it: an empty or unknown Style ID
		/// becomes the default object style, and the text and name are filled in before FrameAdded
		/// is raised.
		/// </summary>
		internal void OnFrameAddedInternal(MindPad.DataModel.Core.Frame fr)
		{
			string attrValue;
			
			attrValue =  (fr["Style"] as string );
			if ((string.IsNullOrEmpty(attrValue) || (!this.FObjectStyles.IdExists(attrValue))))
			{
				fr["Style"] = FObjectStyles.DefaultStyle.ID;
			}
			// The frame class's default text is used as a format string with the frame count as
			// item {0}. "Box {0}" with 3 frames gives "Box 3". Any other text, as pasted or typed,
			// is kept as it is.
			attrValue =  (fr["Text"] as string );
			if (!string.IsNullOrEmpty(attrValue) && Equals(attrValue, fr.FrameClass.GetAttrDefByName("Text").DefaultValue))
			{
				fr["Text"] = string.Format(attrValue, FFrames.Count);
			}
			// N is the frame count at this moment: with 4 frames counted, an unnamed frame becomes
			// "Frame_4".
			if (string.IsNullOrEmpty(fr.Name))
			{
				fr.Name = string.Format("Frame_{0}", FFrames.Count);
			}
			this.OnFrameAdded(new FrameEventArgs(fr));
		}

		internal void OnFrameDeletedInternal(MindPad.DataModel.Core.Frame fr)
		{
			this.OnFrameDeleted(new FrameEventArgs(fr));
		}

		/// <summary>
		/// A style added without a child link style gets the default link style, so LinkChildStyle
		/// is never null after this hook.
		/// </summary>
		internal void OnFrameStyleAddedInternal(ObjectStyle frStyle)
		{
			if ((frStyle.LinkChildStyle == null))
			{
				frStyle.LinkChildStyle = FLinkStyles.DefaultStyle;
			}
		}

		/// <summary>
		/// An empty StyleID, or one not found in LinkStyles, falls back to the default link style
		/// before LinkAdded is raised.
		/// </summary>
		internal void OnLinkAddedInternal(MindPad.DataModel.Core.Link lnk)
		{
			string styleID;
			
			styleID = lnk.StyleID;
			if ((string.IsNullOrEmpty(lnk.StyleID) || (!this.FLinkStyles.IdExists(styleID))))
			{
				lnk.StyleID = FLinkStyles.DefaultStyle.ID;
			}
			this.OnLinkAdded(new LinkEventArgs(lnk));
		}

		internal void OnLinkDeletedInternal(MindPad.DataModel.Core.Link lnk)
		{
			this.OnLinkDeleted(new LinkEventArgs(lnk));
		}

		protected virtual void OnFrameAdded(FrameEventArgs e)
		{
			if ((FFrameAdded != null))
			{
				FFrameAdded(this, e);
			}
		}

		protected virtual void OnFrameDeleted(FrameEventArgs e)
		{
			if ((FFrameDeleted != null))
			{
				FFrameDeleted(this, e);
			}
		}

		protected virtual void OnLinkAdded(LinkEventArgs e)
		{
			if (FLinkAdded != null)
			{
				FLinkAdded(this, e);
			}
		}

		protected virtual void OnLinkDeleted(LinkEventArgs e)
		{
			if (FLinkDeleted != null)
			{
				FLinkDeleted(this, e);
			}
		}


		public Project()
		{
			ObjectStyle defaultStyle;

			FViews = new System.Collections.ArrayList();
			FFrames = new FrameCollection(this,
				typeof(MindPad.DataModel.Core.Frame));
			FLinks = new LinkCollection(this,
				typeof(MindPad.DataModel.Core.Link));
			FLinkStyles = new LinkStyleCollection(this);
			FMetaData = new ProjectMetaData();
			FObjectStyles = new ObjectStyleCollection(this);

			// The link style is added first because the default object style takes
			// FLinkStyles.DefaultStyle as its child link style.
			FLinkStyles.Add(new LinkStyle("Default"));

			defaultStyle = new ObjectStyle("Default");
			
			defaultStyle.BackColor = Color.Blue;
			defaultStyle.ForeColor = Color.Aqua;
			defaultStyle.BorderColor = Color.DarkGray;
			defaultStyle.Font = new Font("Tahoma", (float) 8.25);
			defaultStyle.LinkChildStyle = FLinkStyles.DefaultStyle;
			
			FObjectStyles.Add(defaultStyle);
		}

		/// <summary>
		/// True whenever FVersion differs from FVersionSaved. Both are non-serialized ints, so a
		/// freshly loaded project has 0 and 0 and reads as unmodified.
		/// </summary>
		[Browsable(false)]
		public bool IsModified
		{
			get
			{
				return !(FVersion == FVersionSaved);
			}
		}


		/// <summary>
		/// Uses DefaultFrameClass, which this class never assigns; if no caller has set it, the
		/// three-argument overload throws ArgumentNullException.
		/// </summary>
		public MindPad.DataModel.Core.Frame AddFrame()
		{
			return AddFrame(DefaultFrameClass, "");
		}

		public MindPad.DataModel.Core.Frame AddFrame(FrameClass fc)
		{
			return AddFrame(fc, "");
		}

		/// <summary>
		/// The new frame is added to Frames only at the end, so the count used in the text and name
		/// excludes it: with 2 frames, a default text of "Item {0}" becomes "Item 2" and an empty
		/// frameName gives "Frame_2".
		/// </summary>
		public MindPad.DataModel.Core.Frame AddFrame(FrameClass fc, string frameName)
		{
			Debug.WriteLine("Begin AddFrame", "Project");
			if (fc == null) {
				throw new ArgumentNullException("fc");
			}
			MindPad.DataModel.Core.Frame fr = new 
				MindPad.DataModel.Core.Frame(fc);

			fr["Style"] = FObjectStyles.DefaultStyle.ID;
			fr["Text"] = string.Format(fr["Text"] as string, 
				FFrames.Count);
			if (string.IsNullOrEmpty(frameName))
			{
				fr.Name = string.Format("Frame_{0}", FFrames.Count);
			}
			else
			{
				fr.Name = frameName;
			}
			FFrames.Add(fr);
			Debug.WriteLine("End AddFrame", "Project");
			return fr;
		}

		public MindPad.DataModel.Core.Frame AddFrame(string frameName)
		{
			return AddFrame(DefaultFrameClass, frameName);
		}

		/// <summary>
		/// Both ends are required; the link gets the default link style ID before it is added to
		/// Links.
		/// </summary>
		public MindPad.DataModel.Core.Link AddLink(MindPad.DataModel.Core.Frame fr1, 
			MindPad.DataModel.Core.Frame fr2)
		{
			Debug.WriteLine("Begin AddLink", "Project");
			if (fr1 == null) {
				throw new ArgumentNullException("fr1");
			}
			if (fr2 == null) {
				throw new ArgumentNullException("fr2");
			}
			MindPad.DataModel.Core.Link lnk = new 
				MindPad.DataModel.Core.Link(fr1, fr2);

			lnk.StyleID = FLinkStyles.DefaultStyle.ID;
			FLinks.Add(lnk);
			Debug.WriteLine("End AddLink", "Project");
			return lnk;
		}

		/// <summary>
		/// A view already registered is ignored; a new view is refreshed at once through
		/// UpdateView.
		/// </summary>
		public void AddView(IProjectView prjView)
		{
			if (!( FViews.Contains(prjView) ))
			{
				FViews.Add(prjView);
				prjView.UpdateView();
			}
		}

		/// <summary>
		/// Puts two formats on one data object: the objects wrapped in a ProjectDataObject, for
		/// pasting back into a project, and the frames' joined text as a String, for other
		/// programs.
		/// </summary>
		public void CopyToDataObject(Object[] objArr, ref IDataObject dataObj)
		{
			if (dataObj == null)
			{
				throw new ArgumentNullException("dataObj");
			}
			dataObj.SetData(typeof(ProjectDataObject), 
				new ProjectDataObject(objArr));
			dataObj.SetData(typeof(System.String), 
				GetTextFromFrames(objArr));
		}

		public FindFrameTextEnumerator FindFrameText(FindTextInfo findInfo)
		{
			return new FindFrameTextEnumerator(this, findInfo);
		}

		/// <summary>
		/// True if the data object offers project data, text, a file drop or a URL, which are the
		/// formats PasteFromDataObject reads.
		/// </summary>
		public bool GetDataPresent(IDataObject dataObj)
		{
			int present;
			if ((((((dataObj.GetDataPresent(typeof(ProjectDataObject)) || dataObj
				.GetDataPresent(DataFormats.Text)) || dataObj.GetDataPresent("FileDrop")) || dataObj
				.GetDataPresent("UniformResourceLocator"))) == true))
			{
				present = 1;
			}
			else
			{
				present = 0;
			}
			return (present != 0);
		}

		/// <summary>
		/// Tries the formats in a fixed order (project data, file drop, URL, then text) and uses
		/// only the first one found. The frames and links are only returned, not added to this
		/// project. Every branch assigns both out arrays, and they are empty when nothing usable is
		/// found.
		/// </summary>
		public void PasteFromDataObject(IDataObject dataObj, out MindPad.DataModel.Core.Frame[] frames, 
			out MindPad.DataModel.Core.Link[] links)
		{
			MindPad.DataModel.Core.Frame fr;
			ProjectDataObject pasted;

			string[] texts;
			string text;
			System.Collections.ArrayList frameList;
			System.Drawing.Point location;
			System.Drawing.Size fileFrameSize;
			System.Drawing.Size textFrameSize;
			
			if (dataObj.GetDataPresent(typeof(ProjectDataObject)))
			{
				frames = new Core.Frame[0];
				links = new Core.Link[0];

				pasted = dataObj.GetData(typeof(ProjectDataObject))
					 as ProjectDataObject;
				// If GetData yields no ProjectDataObject, the empty arrays set above are returned
				// and a trace line is written.
				if (!(pasted == null))
				{
					frames = new Core.Frame[pasted.Frames.Count];
					links = new Core.Link[pasted.Links.Count];
					pasted.Frames.CopyTo(frames, 0);
					pasted.Links.CopyTo(links, 0);
				}
				else
				{
					Trace.WriteLine("Project.PasteFromDataObject: Unable to get ProjectDataObject from Clipboard");
				}
			}
			else if (dataObj.GetDataPresent("FileDrop"))
			{
				// Each dropped path becomes a frame whose text and hyperlink are the path. The
				// frames are stacked down from (0,0) with 10 units between them: frames 30 high
				// sit at y = 0, 40 and 80.
				texts = dataObj.GetData("FileDrop") as string[];
				frames = new Core.Frame[texts.Length];
				location = new Point(0, 0);
				for (int i = 0; i < texts.Length; i++)
				{
					fr = new MindPad.DataModel.Core.Frame(DefaultFrameClass);
					text = texts[i];
					fr["Text"] = text;
					fr["Hyperlink"] = new FendaTor.MindPad.DataModel.Hyperlink.Hyperlink(text);
					// Point is a struct, so each frame keeps its own boxed copy and the later
					// Offset does not move it.
					fr["Location"] = location;
					fileFrameSize = (System.Drawing.Size) fr["Size"];
					location.Offset(0, fileFrameSize.Height + 10);
					frames[i] = fr;
				}
				links = new Core.Link[0];
			}
			else if (dataObj.GetDataPresent("UniformResourceLocator"))
			{
					// The address is read from the text format, and the single frame gets it as
					// both text and hyperlink, with no Location set.
					text = dataObj.GetData(DataFormats.Text, true)
						as string;
					frames = new Core.Frame[1];
					fr = new MindPad.DataModel.Core.Frame(DefaultFrameClass);
					fr["Text"] = text;
					fr["Hyperlink"] = new FendaTor.MindPad.DataModel.Hyperlink.Hyperlink(text);
					frames[0] = fr;
					links = new Core.Link[0];
			}
			else if (dataObj.GetDataPresent(DataFormats.Text, true))
			{
				text = dataObj.GetData(DataFormats.Text, true)
					as string;
				// Splitting on both '\r' and '\n' leaves an empty entry between each CR and LF;
				// those entries are skipped, so each non-empty line becomes one frame.
				texts = text
					.Split(new Char[] { '\r', '\n' });
				frameList = new System.Collections.ArrayList();
				location = new Point(0, 0);
				for (int i = 0; i < texts.Length; i++)
				{
					if (!string.IsNullOrEmpty(texts[i]))
					{
						fr = new MindPad.DataModel.Core.Frame(DefaultFrameClass);
						fr["Text"] = texts[i];
						fr["Location"] = location;
						// The e-mail test runs before the web-address test, so text that is a
						// valid e-mail gets a mailto: hyperlink; other lines get no hyperlink.
						if (FendaTor.MindPad.DataModel.Hyperlink.Hyperlink.IsValidEmail(texts[i]))
						{
							fr["Hyperlink"] = new FendaTor.MindPad.DataModel.Hyperlink.Hyperlink(String.Concat("mailto:", texts[i]));
						}
						else if (FendaTor.MindPad.DataModel.Hyperlink.Hyperlink.IsValidWebAddress(texts[i]))
						{
							fr["Hyperlink"] = new FendaTor.MindPad.DataModel.Hyperlink.Hyperlink(texts[i]);
						}
						frameList.Add(fr);

						textFrameSize = (System.Drawing.Size) fr["Size"];
						location.Offset(0, textFrameSize.Height + 10);
					}
				}
				frames = frameList.ToArray(typeof(Core.Frame))
					 as Core.Frame[];
				links = new Core.Link[0];
			}
			else
			{
				frames = new Core.Frame[0];
				links = new Core.Link[0];
			}
		}

		/// <summary>
		/// Removing a view that was never added does nothing.
		/// </summary>
		public void RemoveView(IProjectView prjView)
		{
			if (FViews.Contains(prjView))
			{
				FViews.Remove(prjView);
			}
		}

		/// <summary>
		/// Calls UpdateView on each registered view, in the order they were added.
		/// </summary>
		public void UpdateViews()
		{
			for (int i = 0; i < FViews.Count; i++)
			{
				( FViews[i] as IProjectView ).UpdateView();
			}
		}

		[Browsable(false)]
		public FrameClass DefaultFrameClass
		{
			get
			{
				return FDefFrameClass;
			}

			// Null is rejected here, but the backing field is also null until a caller first sets
			// it.
			set
			{
				if (value==null)
				{
					throw new ArgumentNullException("DefaultFrameClass");
				}
				FDefFrameClass = value;
			}
		}

		[Browsable(false)]
		public string FileName
		{
			get
			{
				return FFileName;
			}
		}

		[Browsable(false)]
		public FrameCollection Frames
		{
			get
			{
				return FFrames;
			}
		}

		[Browsable(false)]
		public LinkCollection Links
		{
			get
			{
				return FLinks;
			}
		}

		[Browsable(false)]
		public LinkStyleCollection LinkStyles
		{
			get
			{
				return FLinkStyles;
			}
		}

		[Browsable(false)]
		public ProjectMetaData MetaData
		{
			get
			{
				return FMetaData;
			}
		}

		[Browsable(false)]
		public ObjectStyleCollection ObjectStyles
		{
			get
			{
				return FObjectStyles;
			}
		}


		[Browsable(false)]
		public event FrameEventHandler FrameAdded
		{
			[System.Runtime.CompilerServices.MethodImpl
				(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				FFrameAdded = FFrameAdded + value;
			}
			[System.Runtime.CompilerServices.MethodImpl
				(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				FFrameAdded = FFrameAdded - value;
			}
		}

		[Browsable(false)]
		public event FrameEventHandler FrameDeleted
		{
			[System.Runtime.CompilerServices.MethodImpl
				(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				FFrameDeleted = FFrameDeleted + value;
			}
			[System.Runtime.CompilerServices.MethodImpl
				(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				FFrameDeleted = FFrameDeleted - value;
			}
		}

		[Browsable(false)]
		public event LinkEventHandler LinkAdded
		{
			[System.Runtime.CompilerServices.MethodImpl
				(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				FLinkAdded = FLinkAdded + value;
			}
			[System.Runtime.CompilerServices.MethodImpl
				(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				FLinkAdded = FLinkAdded - value;
			}
		}

		[Browsable(false)]
		public event LinkEventHandler LinkDeleted
		{
			[System.Runtime.CompilerServices.MethodImpl
				(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				FLinkDeleted = FLinkDeleted + value;
			}
			[System.Runtime.CompilerServices.MethodImpl
				(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				FLinkDeleted = FLinkDeleted - value;
			}
		}
		
		/// <summary>
		/// The default frame class, event handlers, views, file name and version counters are
		/// NonSerialized; frames, links, both style collections and metadata are saved with the
		/// project.
		/// </summary>
		[NonSerialized()]
		private FrameClass FDefFrameClass;
		[NonSerialized()]
		private FrameEventHandler FFrameAdded;
		[NonSerialized()]
		private FrameEventHandler FFrameDeleted;
		private FrameCollection FFrames;
		[NonSerialized()]
		private LinkEventHandler FLinkAdded;
		[NonSerialized()]
		private LinkEventHandler FLinkDeleted;
		private LinkCollection FLinks;
		private LinkStyleCollection FLinkStyles;
		private ObjectStyleCollection FObjectStyles;
		[NonSerialized()]
		private System.Collections.ArrayList FViews;

		[NonSerialized()]
		internal string FFileName;
		internal ProjectMetaData FMetaData;
		[NonSerialized()]
		internal int FVersion;
		[NonSerialized()]
		internal int FVersionSaved;
	}
}
