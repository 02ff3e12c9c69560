using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Delphi.System;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Summary description for LinkStyle.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(LinkStyleConverter))]
	public partial class LinkStyle: ICloneable
	{
		private LinkBrushStyle FBrushStyle;
		private Color FColor;
		private LinkCapStyle FEndCap;
		private string FId;
		private LinkShapeStyle FShapeStyle;
		private LinkCapStyle FStartCap;
		private int FWidth;
		/// <summary>
		/// Set by LinkStyleCollection on insert and cleared on removal; non-null means the style is
		/// in a collection.
		/// </summary>
		internal LinkStyleCollection FOwner;

		/// <summary>
		/// 
		/// </summary>
		/// <value>value to write</value>
		/// <value>value to read</value>
		/// <exception cref="DataModelException">Link style name could not be empty</exception>
		[Browsable(false)]
		public string ID
		{
			set
			{
				// An ID is rejected when the check against "" gives 0. Once owned, a new ID must
				// not already be in the collection; the style's own ID may be given again.
				if (Borland.Delphi.System.Unit.__n5c13c701d68c16d38d30a747(value, "") == 0)
					throw new DataModelException("Link style name could not be empty");
				if (FOwner != null && value != FId) FOwner.CheckIdExistsThrowInternal(value);
				FId = value;
			}
			get
			{
				return FId;
			}
		}



		/// <param name="styleID">value to set</param>
		public LinkStyle([In] string styleID) : base()
		{
			// FOwner is still null here, so only the empty check runs.
			ID = styleID;
			FBrushStyle = LinkBrushStyle.Solid;
			FColor = Color.Black;
			FEndCap = LinkCapStyle.NoneCap;
			FShapeStyle = LinkShapeStyle.Direct;
			FStartCap = LinkCapStyle.NoneCap;
			FWidth = 1;
		}

		public object Clone()
		{	 
			// MemberwiseClone copies fields shallowly; only the owner is reset.
			object result = this.MemberwiseClone();
			(result as LinkStyle).FOwner = null;
			return result;
		}

		/// <summary>
		/// The ID doubles as display text.
		/// </summary>
		public override string ToString()
		{
			return FId;
		}

        /// <summary>
        /// 
        /// </summary>
        /// <value>value to read</value>
        /// <value>value to write</value>
        [Browsable(false)]
        public LinkShapeStyle ShapeStyle
        {
            get
            {
                return FShapeStyle;
            }
            set
            {
                FShapeStyle = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value>value to read</value>
        /// <value>value to write</value>
        [Browsable(false)]
        public LinkBrushStyle BrushStyle
        {
            get
            {
                return FBrushStyle;
            }
            set
            {
                FBrushStyle = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value>value to read</value>
        /// <value>value to write</value>
        [Browsable(false)]
        public System.Drawing.Color Color
        {
            get
            {
                return FColor;
            }
            set
            {
                FColor = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value>value to read</value>
        /// <value>value to write</value>
        [Browsable(false)]
        public LinkCapStyle EndCap
        {
            get
            {
                return FEndCap;
            }
            set
            {
                FEndCap = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value>value to read</value>
        /// <value>value to write</value>
        [Browsable(false)]
        public LinkCapStyle StartCap
        {
            get
            {
                return FStartCap;
            }
            set
            {
                FStartCap = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value>value to read</value>
        /// <value>value to write</value>
        [Browsable(false)]
        public Int32 Width
        {
            get
            {
                return FWidth;
            }
            set
            {
				// Width is 1 to 10 inclusive; the constructor writes 1 to the field directly and
				// skips this check.
				if (value < 1 || value > 10) throw new ArgumentException("Line width must be from 1 to 10");
                FWidth = value;
            }
        }
    }
}
