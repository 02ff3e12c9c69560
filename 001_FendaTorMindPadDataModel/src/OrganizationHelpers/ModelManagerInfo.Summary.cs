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
	public partial class ModelManagerInfo
	{
	}

	/// <summary>
	/// Describes identity properties for a store data model.
	/// </summary>
	/// <seealso cref="FendaTor.MindPad.DataModel.OrganizationHelpers.ModelInfoCollection"/>
	public partial class ModelInfo
	{
	}

	/// <remarks>
	/// <b>ModelInfoCollection</b> is a strong-typed collection holding instances of <see cref="ModelInfo"/>.
	/// </remarks>
	public partial class ModelInfoCollection :  CollectionBase
	{
		public ModelInfoCollection(){}
	}
}
