using System;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Types;

using Borland.Vcl.Registry;
using Borland.Vcl.Exceptions;

namespace FendaTor.MindPad.DataModel.Core {
	public partial class NamedCoreBase :CoreBase,INamedCoreBase {
	}
}
