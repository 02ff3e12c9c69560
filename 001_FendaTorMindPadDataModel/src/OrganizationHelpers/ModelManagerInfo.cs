/*
 * Builds an XML-serializable summary of a model tree under a "Models" root element. ModelInfo
 * copies a model's author, file name, name, vendor URL and version, then recurses into each child
 * model. The version is written as a string attribute through VersionAsStr, while the Version
 * property itself is ignored by XmlSerializer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FendaTor.MindPad.DataModel.OrganizationHelpers
{
	[XmlRoot("Models")]
	public partial class ModelManagerInfo
	{
		private ModelInfo FModelInfo;

		public ModelManagerInfo()
		{
		}
		public ModelManagerInfo(Core.Model mdl) : this()
		{
			// A null model leaves Model unset.
			if (mdl != null)
				FModelInfo = new ModelInfo(mdl);
		}

		[Browsable(false)]
		public ModelInfo Model
		{
			get { return FModelInfo; }
			set { FModelInfo = value; }
		}
	}

	public partial class ModelInfo
	{
		#region Private fields
		private string FAuthor;
		private string FFileName;
		private ModelInfoCollection FModelInfos;
		private string FName;
		private string FUrl;
		private Version FVersion;
		#endregion
		#region Serialization api 
		[XmlAttribute("Version")]
		[Browsable(false)]
		public string VersionAsStr
		{
			get { return FVersion.ToString(); }
			// Parsing with new Version throws on text that is not a valid version string.
			set { FVersion = new Version(value); }
		}
		#endregion
		#region Public methods
		public ModelInfo()
		{
			FModelInfos = new ModelInfoCollection();
			FVersion = new Version(1, 0, 0, 0);
			FUrl = "http://www.domain.com";
		}
		public ModelInfo(Core.Model mdl) : this()
		{
			FAuthor = mdl.Identity.Author;
			FFileName = mdl.FileName;
			FName = mdl.Identity.Name;
			FUrl = mdl.Identity.VendorUrl;
			FVersion = mdl.Identity.ModelVersion;
			// Each child gets its own recursive ModelInfo, so the whole tree is copied.
			for (int i = 0; i < mdl.ChildModels.Count; i++) {
				FModelInfos.Add(new ModelInfo(mdl.ChildModels[i]));
			}
		}
		#endregion
		#region Public properties
		[XmlAttribute]
		[Browsable(false)]
		public string Author
		{
			get { return FAuthor; }
			set { FAuthor = value; }
		}
		[XmlAttribute]
		[Browsable(false)]
		public string FileName
		{
			get { return FFileName; }
			set { FFileName = value; }
		}
		[XmlArray("ChildModels")]
		[XmlArrayItem("Model")]
		[Browsable(false)]
		public ModelInfoCollection ModelInfos
		{
			get { return FModelInfos; }
		}
		[XmlAttribute]
		[Browsable(false)]
		public string Name
		{
			get { return FName; }
			set { FName = value; }
		}
		
		[XmlIgnore]
		[Browsable(false)]
		public Version Version
		{
			get { return FVersion; }
			set { FVersion = value; }
		}
		[XmlAttribute("VendorUrl")]
		[Browsable(false)]
		public string VendorUrl
		{
			get { return FUrl; }
			set { FUrl = value; }
		}
		#endregion
	}

	public partial class ModelInfoCollection : System.Collections.CollectionBase
	{
		[Browsable(false)]
		public ModelInfo this[int idx]
		{
			get { return (InnerList[idx] as ModelInfo); }
			set { List[idx] = value; }
		}
		public int Add(ModelInfo mi)
		{
			// Add and the indexer getter use InnerList, which bypasses CollectionBase hooks. The
			// setter and Remove use List, which runs them.
			return InnerList.Add(mi);
		}
		public bool Contains(ModelInfo mi)
		{
			return InnerList.Contains(mi);
		}
		public void Remove(ModelInfo mi)
		{
			List.Remove(mi);
		}
	}
}
