using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace FendaTor.MindPad.DataModel.Types
{
	public partial class FontTypeDef : IAttributeTypeDef
	{
	}
}
