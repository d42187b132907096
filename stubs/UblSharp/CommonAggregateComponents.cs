// Stands in for the UblSharp package (not served here): the UBL 2.1 aggregates that CIIToUBL
// builds. Their members are basic components unless marked as aggregates, and are listed in the
// schema's order.
using System.Collections.Generic;
using System.Xml.Serialization;
using UblSharp.CommonBasicComponents;
using UblSharp.UnqualifiedDataTypes;

namespace UblSharp.CommonAggregateComponents
{
    /// <summary>
    /// The XML namespace in which every aggregate element is written.
    /// </summary>
    public static class Cac
    {
        public const string Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class SupplierPartyType
    {
        [XmlElement(Namespace = Cac.Namespace)]
        public PartyType Party { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class CustomerPartyType
    {
        [XmlElement(Namespace = Cac.Namespace)]
        public PartyType Party { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class PartyType
    {
        public IdentifierType EndpointID { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public List<PartyNameType> PartyName { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public AddressType PostalAddress { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public List<PartyTaxSchemeType> PartyTaxScheme { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public List<PartyLegalEntityType> PartyLegalEntity { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class PartyNameType
    {
        public NameType Name { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class AddressType
    {
        public NameType CityName { get; set; }
        public TextType PostalZone { get; set; }
        public TextType CountrySubentity { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public List<AddressLineType> AddressLine { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public CountryType Country { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class AddressLineType
    {
        public TextType Line { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class CountryType
    {
        public CodeType IdentificationCode { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class PartyTaxSchemeType
    {
        public IdentifierType CompanyID { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public TaxSchemeType TaxScheme { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class PartyLegalEntityType
    {
        public IdentifierType CompanyID { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class TaxSchemeType
    {
        public IdentifierType ID { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class DeliveryType
    {
        public DateType ActualDeliveryDate { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class MonetaryTotalType
    {
        public AmountType LineExtensionAmount { get; set; }
        public AmountType TaxExclusiveAmount { get; set; }
        public AmountType TaxInclusiveAmount { get; set; }
        public AmountType AllowanceTotalAmount { get; set; }
        public AmountType ChargeTotalAmount { get; set; }
        public AmountType PrepaidAmount { get; set; }
        public AmountType PayableRoundingAmount { get; set; }
        public AmountType PayableAmount { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class InvoiceLineType
    {
        public IdentifierType ID { get; set; }
        [XmlElement]
        public List<TextType> Note { get; set; }
        public QuantityType InvoicedQuantity { get; set; }
        public AmountType LineExtensionAmount { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public List<PeriodType> InvoicePeriod { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public List<AllowanceChargeType> AllowanceCharge { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public ItemType Item { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public PriceType Price { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class PeriodType
    {
        public DateType StartDate { get; set; }
        public DateType EndDate { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class AllowanceChargeType
    {
        public IndicatorType ChargeIndicator { get; set; }
        public CodeType AllowanceChargeReasonCode { get; set; }
        public NumericType MultiplierFactorNumeric { get; set; }
        public AmountType Amount { get; set; }
        public AmountType BaseAmount { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class ItemType
    {
        public NameType Name { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public ItemIdentificationType BuyersItemIdentification { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public ItemIdentificationType SellersItemIdentification { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public List<TaxCategoryType> ClassifiedTaxCategory { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class ItemIdentificationType
    {
        public IdentifierType ID { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class TaxCategoryType
    {
        public IdentifierType ID { get; set; }
        public PercentType Percent { get; set; }
        [XmlElement(Namespace = Cac.Namespace)]
        public TaxSchemeType TaxScheme { get; set; }
    }

    [XmlType(Namespace = Cbc.Namespace)]
    public class PriceType
    {
        public AmountType PriceAmount { get; set; }
    }
}
