using System;
using System.Xml.Serialization;
using System.Collections;

using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Types;
using System.Runtime.Serialization.Formatters.Binary;

namespace FendaTor.MindPad.DataModel.OrganizationHelpers
{
	/// <summary>
	/// Manage information about the data models managed by the ModelManager.
	/// </summary>
	[XmlRootAttribute("Models")]
	public partial class ModelManagerInfo
	{
		public ModelManagerInfo(){}

		/// <summary>
		/// Create an instance of ModelManagerInfo linked with an existing model
		/// </summary>
		/// <param name="mdl"></param>
		public ModelManagerInfo(Model mdl)
		{
			// Wraps the given model as the only entry.
			ModelInfo mdlInfo = new ModelInfo(mdl);
			this.FModelInfo.Add(mdlInfo);
		}
	}

	/// <summary>
	/// Describes identity properties for a store data model.
	/// </summary>
	/// <seealso cref="FendaTor.MindPad.DataModel.OrganizationHelpers.ModelInfoCollection"/>
	public partial class ModelInfo
	{
		public ModelInfo(){}

		/// <param name="mdl"></param>
		public ModelInfo(Model mdl)
		{
			// Reads mdl.FBaseModelIdentity, so the model must carry a base identity or this throws
			// NullReferenceException.
			this.Name = mdl.Name;
			this.FAuthor = mdl.FBaseModelIdentity.FAuthor;
			this.FVersion = mdl.FBaseModelIdentity.Version;
			this.FVendorUrl = mdl.FBaseModelIdentity.FVendorUrl;

			// Add all the project metadata to the ModelInfo
			ProjectMetaData pmd;
			// Project metadata entries are added in the model's order.
			for(int i = 0; i < mdl.FProjectMetaData.Count; i++)
			{
				pmd = (ProjectMetaData)mdl.FProjectMetaData[i];
				this.FProjectMetaData.Add(pmd);
			}
		}
	}

	/// <remarks>
	/// <b>ModelInfoCollection</b> is a strong-typed collection holding instances of <see cref="ModelInfo"/>.
	/// </remarks>
	public class ModelInfoCollection :  CollectionBase
	{
		public ModelInfoCollection(){}
	}
}
