/*
 * Forces attribute type registration through a static constructor and declares byte-sized enums
 * for ancestor location, text search options, and link and node shape styles.
 */
using System;
using FendaTor.MindPad.DataModel.Core;						

namespace FendaTor.MindPad.DataModel.Core {
	/// <summary>
	/// Unit initialisation: runs Types.Unit's, which registers the attribute types.
	/// </summary>
	public class Unit
	{
		static Unit()
		{
			// RunClassConstructor runs Types.Unit's static constructor at most once, so the first
			// use of Core.Unit registers the attribute types.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types.Unit).TypeHandle);
		}
	}

	internal enum AncestorLocation : byte {
		NoAncestor = 0,
		ThisModel = 1,
		OtherModel = 2
	}

	/// <summary>
	/// Flags values combine bitwise; for example, CaseSensitive | Reverse is 5.
	/// </summary>
	[Flags]
	public enum FindTextOptions : byte {
		None = 0,
		CaseSensitive = 1,
		WholeWord = 2,
		Reverse = 4
	}

	public enum LinkBrushStyle : byte {
		Solid = 0,
		Dashed = 1,
		Dotted = 2
	}

	public enum LinkCapStyle : byte {
		NoneCap = 0,
		PointCap = 1,
		DiamondCap = 2,
		ArrowCap = 3,
		FilledArrowCap = 4
	}

	public enum LinkShapeStyle : byte {
		Direct = 0,
		Curved = 1
	}

	public enum LinkType : byte {
		Simple = 0,
		Includes = 1,
		Follows = 2
	}

	public enum Shape : byte {
		Rectangle = 0,
		RoundedRectangle = 1,
		Diamond = 2,
		Ellipse = 3
	}
}
