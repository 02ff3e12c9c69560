using System.ComponentModel;
using System.Windows.Forms;
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Types;

namespace FendaTor.MindPad.DataModel.Types
{
	/// <summary>
	/// It overrides nothing, so every conversion behaves as in TypeConverter.
	/// </summary>
	internal partial class ObjectStyleRefTypeConverter: TypeConverter
	{
	}
}
