/*
 * Registers every built-in attribute type with AttributeTypeManager from a static constructor. The
 * constructor runs once, on first use of this class or when Core.Unit forces it to run. Each type
 * needs a public parameterless constructor, because the manager creates it through
 * Activator.CreateInstance.
 */
using FendaTor.MindPad.DataModel.Core;						

namespace FendaTor.MindPad.DataModel.Types {
	/// <summary>
	/// Register all the AttributeTypes Entries
	/// </summary>
	public class Unit {
	    static Unit(){
	       // Registration order sets the order of AttributeTypeManager.Values, and so the order of
	       // the property-grid drop-down and the fallback entry used for unknown names.
	       AttributeTypeManager.RegisterType(typeof(StringTypeDef));
	       AttributeTypeManager.RegisterType(typeof(BooleanTypeDef));
	       AttributeTypeManager.RegisterType(typeof(ColorTypeDef));
	       AttributeTypeManager.RegisterType(typeof(DateTimeTypeDef));
	       AttributeTypeManager.RegisterType(typeof(FileNameTypeDef));
	       AttributeTypeManager.RegisterType(typeof(FloatTypeDef));
	       AttributeTypeManager.RegisterType(typeof(FolderNameTypeDef));
	       AttributeTypeManager.RegisterType(typeof(FontTypeDef));
	       AttributeTypeManager.RegisterType(typeof(HyperlinkTypeDef));
	       AttributeTypeManager.RegisterType(typeof(ImageTypeDef));
	       AttributeTypeManager.RegisterType(typeof(IntegerTypeDef));
	       AttributeTypeManager.RegisterType(typeof(ObjectStyleRefTypeDef));
	       // The percent, point, size and time-span definitions are registered the same way;
	       // repeating any line here would be ignored as a duplicate.
	       AttributeTypeManager.RegisterType(typeof(PercentTypeDef));
	       AttributeTypeManager.RegisterType(typeof(PointTypeDef));
	       AttributeTypeManager.RegisterType(typeof(SizeTypeDef));
	       AttributeTypeManager.RegisterType(typeof(TimeSpanTypeDef));
	    }
	}


}
