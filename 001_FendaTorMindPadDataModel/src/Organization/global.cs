using FendaTor.MindPad.DataModel.Types;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Organization
{
}
