/*
 * Holds the visual settings for frames under a string ID: colours, font, background image, shape,
 * text alignment and margins, plus child styles for frames and links. Each property setter stores
 * its value and then raises StyleChanged, so listeners hear of every single change. While the
 * style belongs to an ObjectStyleCollection, FOwner points to it and the ID setter uses it to
 * reject IDs already taken; the collection sets and clears that field. Clone builds a new, unowned
 * style through the constructor and copies most of the drawing settings onto it.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace FendaTor.MindPad.DataModel.Core
{
    /// <summary>
    /// Represents set of visual parameters for <see cref="Frame"/>
    /// </summary>
    [Serializable]
    [TypeConverter("FendaTor.MindPad.DataModel.Types.ObjectStyleConverter")]
    public partial class ObjectStyle : ICloneable
    {
        private Color FBackColor;
        private Color FBorderColor;
        private Font FFont;
        private Color FForeColor;
        private ObjectStyle FFrChildStyle;
        private string FId;
        private Image FImage;
        private Shape FShape;
        [NonSerialized]
        private EventHandler FStyleChanged;
        private ContentAlignment FTextAlign;
        private TextMargins FTextMargins;
        private LinkStyle FLnkChildStyle;
        /// <summary>
        /// Set by ObjectStyleCollection after an insert and cleared after a remove or clear; null
        /// while the style belongs to no collection.
        /// </summary>
        internal ObjectStyleCollection FOwner;
        protected virtual void OnStyleChanged()
        {
            // Handlers are invoked only when at least one is attached; the sender is this style
            // with empty event args.
            if (this.FStyleChanged != null)
                FStyleChanged(this, EventArgs.Empty);
        }
        [Browsable(false)]
        [MergableProperty(false)]
        /// <summary>
        /// Unique identifier of the object style
        /// </summary>
        public string ID
        {
            // Null or empty IDs are rejected. While the style is owned, any other ID already in
            // the collection is rejected; the style's own current ID may be given again.
            set
            {
                if (String.IsNullOrEmpty(value))
                    throw new DataModelException("Style name could not be empty");
                if (FOwner != null && value != FId)
                    FOwner.CheckIdExistsThrowInternal(value);
                FId = value;
                // Raised even when the new ID equals the old one.
                OnStyleChanged();
            }
            get { return FId; }
        }
        [Browsable(false)]
        public Color BackColor
        {
            get { return FBackColor; }
            set
            {
                // Like every setter here, the value is stored first, so StyleChanged handlers
                // already read the new value.
                FBackColor = value;
                OnStyleChanged();
            }
        }
        [Browsable(false)]
        public Image BackGroundImage
        {
            get { return FImage; }
            set { set_Image(value); }
        }
        [Browsable(false)]
        public Color BorderColor
        {
            get { return FBorderColor; }
            set
            {
                FBorderColor = value;
                OnStyleChanged();
            }
        }
        /// <summary>
        /// The BackGroundImage setter calls this method, so both ways of setting the image raise
        /// StyleChanged.
        /// </summary>
        public void set_Image(
            [In]
            Image Value)
        {
            FImage = Value;
            OnStyleChanged();
        }
        [Browsable(false)]
        public ObjectStyle FrameChildStyle
        {
            get { return FFrChildStyle; }
            set
            {
                // Stored as given, including null or a reference to this style itself.
                FFrChildStyle = value;
                OnStyleChanged();
            }
        }
        [Browsable(false)]
        /// <summary>
        /// Default font used for <see cref="Frame"/> of this style
        /// </summary>
        public Font Font
        {
            get { return FFont; }
            set
            {
                FFont = value;
                OnStyleChanged();
            }
        }
        [Browsable(false)]
        /// <summary>
        /// Default for <see cref="Frame"/> of this style
        /// </summary>
        public Color ForeColor
        {
            get { return FForeColor; }
            set
            {
                FForeColor = value;
                OnStyleChanged();
            }
        }
        [Browsable(false)]
        public Shape FrameShape
        {
            get { return FShape; }
            set { set_Shape(value); }
        }
        [Browsable(false)]
        public LinkStyle LinkChildStyle
        {
            get { return FLnkChildStyle; }
            set
            {
                // Stored as given; a null link child style is allowed here.
                FLnkChildStyle = value;
                OnStyleChanged();
            }
        }
        /// <summary>
        /// The FrameShape setter delegates here, so both paths raise StyleChanged.
        /// </summary>
        public void set_Shape(
            [In]
            Shape Value)
        {
            FShape = Value;
            OnStyleChanged();
        }
        [Browsable(false)]
        public ContentAlignment TextAlign
        {
            get { return FTextAlign; }
            set
            {
                FTextAlign = value;
                OnStyleChanged();
            }
        }
        [Browsable(false)]
        public TextMargins TextMargins
        {
            get { return FTextMargins; }
            set
            {
                FTextMargins = value;
                OnStyleChanged();
            }
        }

        /// <summary>
        /// Creates new instance with name <paramref name="styleName"/>
        /// </summary>
        public ObjectStyle(
            [In]
            string styleName)
        {
            // ID goes through its setter, so a null or empty name throws before any default is
            // set. FOwner is still null, so no duplicate check runs, and StyleChanged has no
            // handlers yet.
            ID = styleName;
            FBackColor = Color.Blue;
            FBorderColor = Color.DarkGray;
            // A new style uses itself as its frame child style until FrameChildStyle is assigned.
            FFrChildStyle = this;
            FFont = new Font("Tahoma", 8.25f);
            FForeColor = Color.Aqua;
            FTextMargins = new TextMargins(3, 3, 3, 3);
            FTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }
        #region ICloneable Members
        /// <summary>
        /// Clons current style. New object has a same properties as current.
        /// </summary>
        public object Clone()
        {
            // Because the copy comes from the constructor, its FrameChildStyle points to the copy
            // itself and its LinkChildStyle is null; neither is taken from this style. The copy
            // has the same ID but no owner, so it passes the duplicate check only if it is added
            // to a collection that lacks this ID.
            ObjectStyle Result = new ObjectStyle(ID);
            Result.BackColor = BackColor;
            Result.BorderColor = BorderColor;
            // Font and background image are cloned, so the copy gets its own GDI objects; the
            // other values are assigned directly.
            if (Font != null)
                Result.Font = Font.Clone() as Font;
            Result.ForeColor = ForeColor;
            if (BackGroundImage != null)
                Result.BackGroundImage = BackGroundImage.Clone() as Image;
            Result.FrameShape = FrameShape;
            Result.TextAlign = TextAlign;
            Result.TextMargins = TextMargins;
            return Result;
        }

        #endregion
        /// <summary>
        /// Occures when current style is changed
        /// </summary>
        [Browsable(false)]
        public event EventHandler StyleChanged
        {
            // Synchronized makes add and remove lock on this instance, so concurrent subscriptions
            // do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { FStyleChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { FStyleChanged -= value; }
        }
        /// <summary>
        /// The same as ID of the style
        /// </summary>
        public override String ToString()
        {
            return FId;
        }
    }
}
