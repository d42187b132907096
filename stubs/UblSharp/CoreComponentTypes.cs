// Stands in for the UblSharp package (not served here): the core component types that several
// unqualified data types restrict.
using System.Xml.Serialization;

namespace UblSharp.CoreComponentTypes
{
    [XmlType(Namespace = "urn:un:unece:uncefact:data:specification:CoreComponentTypeSchemaModule:2")]
    public class TextType
    {
        [XmlAttribute]
        public string languageID { get; set; }
        [XmlText]
        public string Value { get; set; }
    }

    [XmlType(Namespace = "urn:un:unece:uncefact:data:specification:CoreComponentTypeSchemaModule:2")]
    public class NumericType
    {
        [XmlText]
        public decimal Value { get; set; }
    }
}
