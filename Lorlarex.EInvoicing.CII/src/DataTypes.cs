/*
 * Leaf types of the CII model: each keeps the element text in Value through XmlText and adds an
 * attribute where one is needed. Amounts, quantities and percents are read as decimal, so text
 * that is not a plain number makes Deserialize throw.
 */
using System.Xml.Serialization;

namespace Lorlarex.EInvoicing.CII
{
    public class TextType
    {
        [XmlAttribute]
        public string languageID { get; set; }
        [XmlText]
        public string Value { get; set; }
    }

    public class IDType
    {
        [XmlAttribute]
        public string schemeID { get; set; }
        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// Any code-valued element: type, country, currency, tax category, reason or postcode.
    /// </summary>
    public class CodeType
    {
        [XmlText]
        public string Value { get; set; }
    }

    public class AmountType
    {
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

    public class PercentType
    {
        [XmlText]
        public decimal Value { get; set; }
    }

    public class DateTimeType
    {
        /// <summary>
        /// Item is typed object, but this attribute admits only udt:DateTimeString, so after
        /// reading it is either null or a DateTimeTypeDateTimeString whose format code tells how to
        /// read Value.
        /// </summary>
        [XmlElement("DateTimeString", typeof(DateTimeTypeDateTimeString), Namespace = CrossIndustryInvoiceType.Udt)]
        public object Item { get; set; }
    }

    public class DateTimeTypeDateTimeString
    {
        [XmlAttribute]
        public string format { get; set; }
        [XmlText]
        public string Value { get; set; }
    }

    public class IndicatorType
    {
        /// <summary>
        /// Item holds the boxed bool of udt:Indicator, or null when that element is absent.
        /// </summary>
        [XmlElement("Indicator", typeof(bool), Namespace = CrossIndustryInvoiceType.Udt)]
        public object Item { get; set; }
    }
}
