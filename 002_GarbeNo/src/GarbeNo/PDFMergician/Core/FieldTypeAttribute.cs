using System;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// Names the data type ("bool", "int", "string") under which a property is shown as a data column.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class FieldTypeAttribute : Attribute
    {
        private readonly string typeName;

        public FieldTypeAttribute(string typeName)
        {
            this.typeName = typeName;
        }

        public string TypeName
        {
            get { return typeName; }
        }
    }
}
