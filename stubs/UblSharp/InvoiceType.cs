// Stands in for the UblSharp package (not served here): the UBL 2.1 invoice, with the members
// that CIIToUBL sets, written by XmlSerializer in the schema's order.
using System.Collections.Generic;
using System.Xml.Serialization;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonBasicComponents;
using UblSharp.UnqualifiedDataTypes;

namespace UblSharp
{
    [XmlRoot("Invoice", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2")]
    [XmlType(Namespace = Cbc.Namespace)]
    public class InvoiceType
    {
        public IdentifierType CustomizationID { get; set; }
        public IdentifierType ProfileID { get; set; }
        public IdentifierType ID { get; set; }
        public DateType IssueDate { get; set; }
        public DateType DueDate { get; set; }
        public CodeType InvoiceTypeCode { get; set; }
        [XmlElement]
        public List<TextType> Note { get; set; }
        public CodeType DocumentCurrencyCode { get; set; }
        public TextType BuyerReference { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public SupplierPartyType AccountingSupplierParty { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public CustomerPartyType AccountingCustomerParty { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public List<DeliveryType> Delivery { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public MonetaryTotalType LegalMonetaryTotal { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public List<InvoiceLineType> InvoiceLine { get; set; }

        /// <summary>
        /// The prefixes declared on the root element.
        /// </summary>
        [XmlNamespaceDeclarations]
        public XmlSerializerNamespaces Xmlns { get; set; }
    }
}
