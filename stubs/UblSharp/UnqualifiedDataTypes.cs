// Stands in for the UblSharp package (not served here): the unqualified data types. Those made
// from a string give null for a null string, so that no empty element is written.
using System;
using System.Xml.Serialization;

namespace UblSharp.UnqualifiedDataTypes
{
    public class IdentifierType
    {
        [XmlAttribute]
        public string schemeID { get; set; }
        [XmlText]
        public string Value { get; set; }

        public static implicit operator IdentifierType(string value)
        {
            return value == null ? null : new IdentifierType { Value = value };
        }
    }

    public class CodeType
    {
        [XmlText]
        public string Value { get; set; }

        public static implicit operator CodeType(string value)
        {
            return value == null ? null : new CodeType { Value = value };
        }
    }

    public class TextType : CoreComponentTypes.TextType
    {
        public static implicit operator TextType(string value)
        {
            return value == null ? null : new TextType { Value = value };
        }
    }

    public class NameType : CoreComponentTypes.TextType
    {
        public static implicit operator NameType(string value)
        {
            return value == null ? null : new NameType { Value = value };
        }
    }

    public class IndicatorType
    {
        [XmlText]
        public bool Value { get; set; }

        public static implicit operator IndicatorType(bool value)
        {
            return new IndicatorType { Value = value };
        }
    }

    public class DateType
    {
        [XmlText(DataType = "date")]
        public DateTime Value { get; set; }
    }

    public class AmountType
    {
        [XmlAttribute]
        public string currencyID { get; set; }
        [XmlText]
        public decimal Value { get; set; }
    }

    public class QuantityType
    {
        [XmlAttribute]
        public string unitCode { get; set; }
        [XmlText]
        public decimal Value { get; set; }
    }

    public class PercentType : CoreComponentTypes.NumericType
    {
    }

    public class NumericType : CoreComponentTypes.NumericType
    {
    }
}
