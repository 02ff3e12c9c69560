using FendaTor.MindPad.DataModel.Core;						

namespace FendaTor.MindPad.DataModel.Scripting {
}
