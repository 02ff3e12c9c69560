using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Persistance;

using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Exceptions;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl.Registry;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Variants;
using Borland.Vcl.Windows;
using Borland.Vcl.Withs;
using FendaTor.MindPad.DataModel.Types;

namespace FendaTor.MindPad.DataModel.Core {
	public partial class Project :NamedCoreBase,IDeserializationCallback{
	}
}
