/*
 * Holds per-width scaling settings for four kinds of line-end cap and builds GDI+ CustomLineCap
 * objects from them. CapSettings keeps one CapParam array per cap kind, all sized to the same
 * count, and CreateLineCap picks the entry for a given line width to scale a fixed shape. CapParam
 * stores a scale and an inset, and CapParamConverter lets a property grid show it as "scale;
 * inset" text and expand its two fields. CapSettings saves and restores its arrays through custom
 * serialization.
 */
using System;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Utils.LineCapSettings
{
	[Serializable]
	public sealed partial class CapSettings : System.Runtime.Serialization.ISerializable 
	{
		/// <summary>
		/// Replaces A with a new array of paramCount entries, each a fresh default CapParam (scale
		/// 1, inset 0); Math.Max turns a negative count into an empty array instead of an
		/// exception.
		/// </summary>
		private void  AdjustParamCount(ref CapParam[] A) 
		{
			CapParam[] tmp;
			tmp = new FendaTor.MindPad.Utils.LineCapSettings.CapParam[Math.Max(paramCount, 0)]; //New CapParams
			if ((paramCount > 0) && (A != null)) 
			{
				int i;
				i = A.Length;
				if (i > paramCount)
					i = paramCount;
				if (i > 0)
					System.Array.Copy(A, tmp, i); // Copy CapParams from old to new array
			}
			A = tmp;
			int index;
			for (index = 0; index <= A.Length - 1; index++) // fill all places with default CapParams
				A[index] = new FendaTor.MindPad.Utils.LineCapSettings.CapParam(); //Create new default CapParam
		}
		
		/// <summary>
		/// Sets the shared count and resizes all four arrays to match, so every cap kind has one
		/// entry per line width from 1 to Value.
		/// </summary>
		private void  SetParamCount(int Value) 
		{
			paramCount = Value;
			this.AdjustParamCount(ref arrowCapParams);
			this.AdjustParamCount(ref filledArrowCapParams);
			this.AdjustParamCount(ref pointCapParams);
			this.AdjustParamCount(ref diamondCapParams);
		}

		/// <summary>
		/// Writes the count, a list of cap names and the four arrays under fixed keys; the
		/// deserialization constructor reads the same keys, so renaming any of them breaks
		/// previously saved data.
		/// </summary>
		protected void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("cnt", paramCount); 
			string[] s;
			s = (string[]) new string[]{"arrow", "filledarrow", "diamond", "point"}.Clone();
			info.AddValue("avail", s);
			info.AddValue("arrow", arrowCapParams); 
			info.AddValue("filledarrow", filledArrowCapParams); 
			info.AddValue("diamond", diamondCapParams); 
			info.AddValue("point", pointCapParams); 
		}
		
		private CapParam[] arrowCapParams;
		private CapParam[] diamondCapParams;
		private CapParam[] filledArrowCapParams;
		private int paramCount;
		private CapParam[] pointCapParams;

		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData(info,context);
		}
		
		/// <summary>
		/// Restores the fields straight from the stored arrays without calling SetParamCount, so
		/// the arrays keep their saved lengths.
		/// </summary>
		protected CapSettings(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			paramCount = info.GetInt32("cnt");
			{
				string[] temp = info.GetValue("avail", typeof(string[])) as string[];
			}
			arrowCapParams = info.GetValue("arrow", typeof(FendaTor.MindPad.Utils.LineCapSettings.CapParam[])) as FendaTor.MindPad.Utils.LineCapSettings.CapParam[];
			filledArrowCapParams = info.GetValue("filledarrow", typeof(FendaTor.MindPad.Utils.LineCapSettings.CapParam[])) as FendaTor.MindPad.Utils.LineCapSettings.CapParam[];
			diamondCapParams = info.GetValue("diamond", typeof(FendaTor.MindPad.Utils.LineCapSettings.CapParam[])) as FendaTor.MindPad.Utils.LineCapSettings.CapParam[];
			pointCapParams = info.GetValue("point", typeof(FendaTor.MindPad.Utils.LineCapSettings.CapParam[])) as FendaTor.MindPad.Utils.LineCapSettings.CapParam[];
		}

		
		/// <summary>
		/// The default instance has ten entries per cap kind, covering widths 1 to 10.
		/// </summary>
		public CapSettings():this(10)
		{
			
		}
		
		
		public CapSettings(int _paramCount)
		{
			SetParamCount(_paramCount);
		}

		
		/// <summary>
		/// width is a 1-based line width used as an index into the matching array, so width 3 reads
		/// entry 2, and a width below 1 or above the array length throws IndexOutOfRangeException.
		/// </summary>
		public System.Drawing.Drawing2D.CustomLineCap CreateLineCap(LinkCapStyle capStyle, int width)
		{
			float scale;
			System.Drawing.Drawing2D.GraphicsPath PathOut;
			System.Drawing.Drawing2D.CustomLineCap Result;
			
			PathOut = new System.Drawing.Drawing2D.GraphicsPath();
			Result = null;
			switch (capStyle) 
			{
				
				case LinkCapStyle.NoneCap : 
					throw new ArgumentException("NoneCap does not require custom line cap");
					
				// Builds an open V as a stroke path: with scale 2 the lines run from (-8, -32) to
				// the tip at (0, 0) and on to (8, -32); the entry's Inset then becomes the cap's
				// BaseInset.
				case LinkCapStyle.ArrowCap : 
					scale = ArrowCapParams[width - 1].Scale;
					PathOut.AddLine((float) ((-4d * scale)), (float) ((-16d * scale)), 0.0f, 0.0f);
					PathOut.AddLine((float) 0d, (float) 0d, (float) ((4d * scale)), (float) ((-16d * scale)));
					Result = new System.Drawing.Drawing2D.CustomLineCap(null, PathOut);
					Result.BaseInset = ArrowCapParams[width - 1].Inset;
					break;
					
				// Diamond and point shapes are fill paths, so the empty path made above is
				// disposed and replaced by the helper's path; with scale 1 the diamond helper
				// receives (-3, -10, 6, 10).
				case LinkCapStyle.DiamondCap : 
					scale = DiamondCapParams[width - 1].Scale;
					PathOut.Dispose();
					PathOut = FendaTor.MindPad.Gui.Globals.Unit.CreateDiamondPath((float) ((-3d * scale)), (float) ((-10d * scale)), (float) ((6d * scale)), (float) ((10d * scale)));
					Result = new System.Drawing.Drawing2D.CustomLineCap(PathOut, null);
					Result.BaseInset = DiamondCapParams[width - 1].Inset;
					break;
					
				case LinkCapStyle.FilledArrowCap : 
					scale = FilledArrowCapParams[width - 1].Scale;
					// Uses the built-in filled arrow cap, 6*scale wide and 8*scale high; only
					// Scale is read from the entry here.
					Result = new System.Drawing.Drawing2D.AdjustableArrowCap((float) (6d * scale), (float) (8d * scale), true);
					break;
					
				case LinkCapStyle.PointCap : 
					scale = PointCapParams[width - 1].Scale;
					PathOut.Dispose();
					// With scale 1 the ellipse helper receives (-3, -6, 6, 6); only Scale is read
					// from the entry.
					PathOut = FendaTor.MindPad.Gui.Globals.Unit.CreateEllipsePath((float) ((-3d * scale)), (float) ((-6d * scale)), (float) (6d * scale), (float) (6d * scale));
					Result = new System.Drawing.Drawing2D.CustomLineCap(PathOut, null);
					break;
			}

			// The cap keeps its own copy of the path.
			PathOut.Dispose();
			// Null is returned for any style value the switch does not handle.
			return Result;
		}

		/// <summary>
		/// The array setters store the given array as is, without checking its length against
		/// ParamCount.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public CapParam[] ArrowCapParams
		{
			set
			{
				this.arrowCapParams = value;
			}
			get
			{
				return arrowCapParams;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public CapParam[] DiamondCapParams
		{
			set
			{
				this.diamondCapParams = value;
			}
			get
			{
				return diamondCapParams;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public CapParam[] FilledArrowCapParams
		{
			set
			{
				this.filledArrowCapParams = value;
			}
			get
			{
				return filledArrowCapParams;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public CapParam[] PointCapParams
		{
			set
			{
				this.pointCapParams = value;
			}
			get
			{
				return pointCapParams;
			}
		}

		/// <summary>
		/// Read-only; in this class the count is set only through the constructor.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int ParamCount
		{
			get
			{
				return paramCount;
			}
		}
		
		/// <summary>
		/// These members forward to TObjectHelper.
		/// </summary>
		public void  Free() {Borland.Delphi.System.TObjectHelper.Free(this);}
		public Borland.Delphi.System.TClass ClassType() {return Borland.Delphi.System.TObjectHelper.ClassType(this);}
		public static new string ClassName(CapSettingsClass Self) {return Borland.Delphi.System.TObjectHelper.ClassName(Self);}
		public static bool ClassNameIs(CapSettingsClass Self, string Name) {return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);}
		public static Borland.Delphi.System.TClass ClassParent(CapSettingsClass Self) {return Borland.Delphi.System.TObjectHelper.ClassParent(Self);}
		public static new System.Type ClassInfo(CapSettingsClass Self) {return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);}
		public static bool InheritsFrom(CapSettingsClass Self, Borland.Delphi.System.TClass AClass) {return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);}
		public static new System.Reflection.MemberInfo MethodAddress(CapSettingsClass Self, string AName) {return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);}
		public static new string MethodName(CapSettingsClass Self, System.Reflection.MemberInfo ACode) {return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);}
		public new object FieldAddress(string AName) {return Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);}
		public void  Dispatch(ref object Message) {Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);}
		/// <summary>
		/// Forces Unit's type initializer to run before CapSettings is first used.
		/// </summary>
		static CapSettings() {System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);}
	}
	
	public partial class CapParamConverter : System.ComponentModel.TypeConverter 
	{
		/// <summary>
		/// Advertises string conversion so a property grid can show a CapParam as one line of text.
		/// </summary>
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
		{
			if (object.Equals(destinationType, typeof(string)))
				return true;
			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Formats as "scale; inset" using the current culture, so scale 1.5 and inset 0 give "1.5;
		/// 0"; other target types go to the base converter.
		/// </summary>
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			if (object.Equals(destinationType, typeof(string)))
			{
				CapParam param = value as CapParam;
				return string.Format("{0}; {1}", param.Scale, param.Inset);
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}

		/// <summary>
		/// Returns CapParam's own properties whatever the value, which together with
		/// GetPropertiesSupported lets the grid expand an entry into editable Scale and Inset rows.
		/// </summary>
		public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, System.Attribute[] attributes)
		{
			return System.ComponentModel.TypeDescriptor.GetProperties(typeof(CapParam));
		}
		
		public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			return true;
		}
		
		static CapParamConverter() {System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);}
	}
	
	[System.ComponentModel.TypeConverter(typeof(CapParamConverter))]
	[Serializable]
	public partial class CapParam 
	{
		/// <summary>
		/// Scale multiplies the cap's base shape; inset becomes the cap's BaseInset where
		/// CreateLineCap applies it.
		/// </summary>
		private float _scale;
		private float _inset;
		
		/// <summary>
		/// Defaults are scale 1 and inset 0, the unscaled shape with no offset.
		/// </summary>
		public CapParam():this(1.0f, 0.0f)
		{
		}
		
		
		public CapParam(float sc, float ins)
		{
			_scale = sc;
			_inset = ins;
		}

		/// <summary>
		/// RefreshProperties.All makes the grid re-read all values after an edit, so the parent
		/// row's "scale; inset" text updates.
		/// </summary>
		[System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DefaultValue((byte) 1)]
		[System.ComponentModel.Browsable(true)]
		public float Scale
		{
			set
			{
				_scale = value;
			}
			get
			{
				return _scale;
			}
		}
		
		[System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((byte) 0)]
		public float Inset
		{
			set
			{
				_inset = value;
			}
			get
			{
				return _inset;
			}
		}
		
		
		public void  Free() {Borland.Delphi.System.TObjectHelper.Free(this);}
		public Borland.Delphi.System.TClass ClassType() {return Borland.Delphi.System.TObjectHelper.ClassType(this);}
		public static new string ClassName(CapParamClass Self) {return Borland.Delphi.System.TObjectHelper.ClassName(Self);}
		public static bool ClassNameIs(CapParamClass Self, string Name) {return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);}
		public static Borland.Delphi.System.TClass ClassParent(CapParamClass Self) {return Borland.Delphi.System.TObjectHelper.ClassParent(Self);}
		public static new System.Type ClassInfo(CapParamClass Self) {return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);}
		public static bool InheritsFrom(CapParamClass Self, Borland.Delphi.System.TClass AClass) {return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);}
		public static new System.Reflection.MemberInfo MethodAddress(CapParamClass Self, string AName) {return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);}
		public static new string MethodName(CapParamClass Self, System.Reflection.MemberInfo ACode) {return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);}
		public new object FieldAddress(string AName) {return Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);}
		public void  Dispatch(ref object Message) {Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);}
		static CapParam() {System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);}
	}
}
