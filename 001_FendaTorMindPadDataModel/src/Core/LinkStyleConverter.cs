/*
 * Converts between link style IDs and LinkStyle objects for TypeDescriptor consumers such as
 * property grids. String input is looked up among the link styles of
 * ProjectManager.CurrentProject, so the result depends on which project is current when the
 * conversion runs. The same project's link styles are offered as standard values.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace FendaTor.MindPad.DataModel.Core
{
    /// <summary>
    /// Provides method to convert LinkStyle to and from string
    /// </summary>
    public partial class LinkStyleConverter : TypeConverter
    {
        #region TypeConverter Members

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only string sources are accepted here; any other source type is left to the base
            // converter.
            if (sourceType.Equals(typeof(string)))
                return true;
            else
                return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType.Equals(typeof(ObjectStyle)))
                return true;
            else
                return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object Result = null;
            if (value != null)
            {
                // The check is on the exact type string; non-string values go to the base
                // converter.
                if (value.GetType().Equals(typeof(string)))
                {
                    Project CurrenPr = ProjectManager.CurrentProject;
                    // With no current project, or an ID that no style has, Result stays null and
                    // no exception is thrown.
                    if (CurrenPr != null)
                        foreach (LinkStyle ls in CurrenPr.LinkStyles)
                        {
                            // The first style whose ID is exactly equal, compared case-sensitively
                            // with string.Equals, is returned.
                            if (ls.ID.Equals(value.ToString()))
                            {
                                Result = ls;
                                break;
                            }
                        }
                }
                else
                    Result = base.ConvertFrom(context, culture, value);
            }
            return Result;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
                throw new ArgumentNullException("destinationType");
            if (value != null)
            {
                // A LinkStyle going to string becomes its ID. A null value yields "" whatever
                // destinationType was asked for.
                if (destinationType.Equals(typeof(string))
                    && value.GetType().Equals(typeof(LinkStyle)))
                    return (value as LinkStyle).ID;
                else
                    return base.ConvertTo(context, culture, value, destinationType);
            }
            else
                return "";
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            Project CurrenPr = ProjectManager.CurrentProject;
            // Without a current project, the standard values collection is built from null.
            if (CurrenPr != null)
                return new StandardValuesCollection(CurrenPr.LinkStyles);
            else
                return new StandardValuesCollection(null);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Always true, so property grids show a drop-down of the current project's link
            // styles.
            return true;
        }
        #endregion
   }
}
