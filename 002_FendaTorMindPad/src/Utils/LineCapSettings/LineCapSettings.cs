namespace FendaTor.MindPad.Utils.LineCapSettings
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Runtime.Serialization;
    using System.Xml.Schema;
    using Borland.Delphi;
    using Borland.Delphi.System;
    using Borland.Vcl;
    using Borland.Vcl.SysUtils;

    public sealed partial class CapSettings : ISerializable
    {
    }
    /// <summary>
    /// Implements a (simple) TypeConverter so that the arrow params are expanded on the PropertyGrid.
    /// </summary>
    public partial class CapParamConverter : TypeConverter
    {
    }
    /// <summary>
    /// Represents a class that keeps cap options.
    /// </summary>
    public partial class CapParam
    {
    }
    /// <summary>Delphi metaclass (class of CapSettings).</summary>
    public class CapSettingsClass : TClass
    {
        public CapSettingsClass() : base(typeof(CapSettings)) { }
    }
    /// <summary>Delphi metaclass (class of CapParam).</summary>
    public class CapParamClass : TClass
    {
        public CapParamClass() : base(typeof(CapParam)) { }
    }
}
