using System;
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Types;

namespace FendaTor.MindPad.DataModel.Core {
	/// <summary>
	/// Basisklasse für alle Core-Projektbestandteile
	/// </summary>
	public partial class CoreBase : ICoreBase {
	}	
}
