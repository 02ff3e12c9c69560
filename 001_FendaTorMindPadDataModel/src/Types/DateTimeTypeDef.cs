/*
 * Describes the date/time attribute type, backed by DateTime, with DateTimeConverter for text and
 * the DateTimeEditor calendar for picking.
 */
using System;
using System.ComponentModel;

namespace FendaTor.MindPad.DataModel.Types {

    [Serializable]
    public partial class DateTimeTypeDef : IAttributeTypeDef {
        /// <summary>
        /// Set once by the static constructor and shared by all instances; each call to
        /// GetDefaultValue boxes a copy, so callers cannot change the shared value.
        /// </summary>
        private static DateTime FDefaultDate;

        static DateTimeTypeDef() {
            FDefaultDate = new DateTime(2004, 1, 1, 0, 0, 0, 0);
        }

        public DateTimeTypeDef() {
        }

        public object GetDefaultValue() {
            return FDefaultDate;
        }

        public Type GetTypeConverter() {
            return typeof(DateTimeConverter);
        }

        public Type GetTypeEditor() {
            return typeof(System.ComponentModel.Design.DateTimeEditor);
        }

        public string GetTypeName() {
            // AttributeTypeDefConverter matches this exact text, slash included.
            return "Date/time";
        }

        public Type GetUnderlyingType() {
            return typeof(DateTime);
        }
    }
}
