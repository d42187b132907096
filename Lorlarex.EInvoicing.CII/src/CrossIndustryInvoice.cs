/*
 * Maps a UN/CEFACT Cross Industry Invoice onto classes that XmlSerializer can read; the example
 * program and the tests read invoice-cii.xml into this tree and then call ToUBL on it. The tree
 * runs from the root through the exchanged document (number, type code, issue date, notes) and the
 * trade transaction, which holds the line items and the header agreement, delivery and settlement.
 * Only the elements modelled here are read, and XmlSerializer skips any others without failing. A
 * property of class type stays null when its element is absent, so code that walks this tree must
 * expect null at every level.
 */
using System.Xml.Serialization;

namespace Lorlarex.EInvoicing.CII
{
    /// <summary>
    /// A UN/CEFACT Cross Industry Invoice (D16B), with the members that CIIToUBL reads.
    /// </summary>
    [XmlRoot("CrossIndustryInvoice", Namespace = Rsm)]
    public class CrossIndustryInvoiceType
    {
        /// <summary>
        /// Rsm names the root element, Ram is set by XmlType on the types of the root's two
        /// children, and Udt names the date-string and indicator elements in DataTypes.cs.
        /// </summary>
        internal const string Rsm = "urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100";
        internal const string Ram = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100";
        internal const string Udt = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100";

        public ExchangedDocumentType ExchangedDocument { get; set; }
        public SupplyChainTradeTransactionType SupplyChainTradeTransaction { get; set; }
    }

    /// <summary>
    /// XmlType gives the members of this type the ram namespace, which ram:ID, ram:TypeCode and the
    /// other children must match.
    /// </summary>
    [XmlType(Namespace = CrossIndustryInvoiceType.Ram)]
    public class ExchangedDocumentType
    {
        public IDType ID { get; set; }
        public CodeType TypeCode { get; set; }
        public DateTimeType IssueDateTime { get; set; }
        /// <summary>
        /// XmlElement on an array reads repeated ram:IncludedNote elements that sit directly under
        /// the document, with no wrapper element around them; each occurrence becomes one entry, in
        /// file order. The other arrays in this file marked XmlElement are read the same way.
        /// </summary>
        [XmlElement]
        public NoteType[] IncludedNote { get; set; }
    }

    [XmlType(Namespace = CrossIndustryInvoiceType.Ram)]
    public class SupplyChainTradeTransactionType
    {
        /// <summary>
        /// One entry per trade line item, in file order; the tests expect the sample's items to
        /// become two UBL invoice lines.
        /// </summary>
        [XmlElement]
        public SupplyChainTradeLineItemType[] IncludedSupplyChainTradeLineItem { get; set; }
        public HeaderTradeAgreementType ApplicableHeaderTradeAgreement { get; set; }
        public HeaderTradeDeliveryType ApplicableHeaderTradeDelivery { get; set; }
        public HeaderTradeSettlementType ApplicableHeaderTradeSettlement { get; set; }
    }

    /// <summary>
    /// A note may carry its text in several Content elements, and all of them are kept.
    /// </summary>
    public class NoteType
    {
        [XmlElement]
        public TextType[] Content { get; set; }
    }

    public class HeaderTradeAgreementType
    {
        /// <summary>
        /// The tests expect a missing BuyerReference to come out in UBL as the text FILL ME rather
        /// than as no element.
        /// </summary>
        public TextType BuyerReference { get; set; }
        public TradePartyType SellerTradeParty { get; set; }
        public TradePartyType BuyerTradeParty { get; set; }
    }

    /// <summary>
    /// A party may repeat its ID and its tax registration, so both are arrays in file order; in the
    /// test sample, a seller left with only its first tax registration gets no UBL PartyTaxScheme.
    /// </summary>
    public class TradePartyType
    {
        [XmlElement]
        public IDType[] ID { get; set; }
        public TextType Name { get; set; }
        /// <summary>
        /// The tests expect an empty legal organization ID to give no UBL PartyLegalEntity.
        /// </summary>
        public LegalOrganizationType SpecifiedLegalOrganization { get; set; }
        public TradeAddressType PostalTradeAddress { get; set; }
        [XmlElement]
        public TaxRegistrationType[] SpecifiedTaxRegistration { get; set; }
    }

    public class LegalOrganizationType
    {
        public IDType ID { get; set; }
    }

    public class TradeAddressType
    {
        public CodeType PostcodeCode { get; set; }
        public TextType LineOne { get; set; }
        public TextType LineTwo { get; set; }
        public TextType LineThree { get; set; }
        public TextType LineFour { get; set; }
        public TextType LineFive { get; set; }
        public TextType CityName { get; set; }
        public CodeType CountryID { get; set; }
        [XmlElement]
        public TextType[] CountrySubDivisionName { get; set; }
    }

    public class TaxRegistrationType
    {
        public IDType ID { get; set; }
    }

    public class HeaderTradeDeliveryType
    {
        /// <summary>
        /// The tests expect this event's date to become the UBL delivery date only when its format
        /// code is 102; with another code the UBL invoice gets no Delivery at all.
        /// </summary>
        public SupplyChainEventType ActualDeliverySupplyChainEvent { get; set; }
    }

    public class SupplyChainEventType
    {
        public DateTimeType OccurrenceDateTime { get; set; }
    }

    public class HeaderTradeSettlementType
    {
        public CodeType InvoiceCurrencyCode { get; set; }
        [XmlElement]
        public TradePaymentTermsType[] SpecifiedTradePaymentTerms { get; set; }
        public TradeSettlementHeaderMonetarySummationType SpecifiedTradeSettlementHeaderMonetarySummation { get; set; }
    }

    public class TradePaymentTermsType
    {
        public DateTimeType DueDateDateTime { get; set; }
    }

    /// <summary>
    /// Every total is an array of AmountType so that each repetition of the element is kept;
    /// AmountType stores no currencyID, so repeated entries can be told apart only by their
    /// position.
    /// </summary>
    public class TradeSettlementHeaderMonetarySummationType
    {
        [XmlElement]
        public AmountType[] LineTotalAmount { get; set; }
        [XmlElement]
        public AmountType[] ChargeTotalAmount { get; set; }
        [XmlElement]
        public AmountType[] AllowanceTotalAmount { get; set; }
        [XmlElement]
        public AmountType[] TaxBasisTotalAmount { get; set; }
        [XmlElement]
        public AmountType[] RoundingAmount { get; set; }
        [XmlElement]
        public AmountType[] GrandTotalAmount { get; set; }
        [XmlElement]
        public AmountType[] TotalPrepaidAmount { get; set; }
        [XmlElement]
        public AmountType[] DuePayableAmount { get; set; }
    }

    public class SupplyChainTradeLineItemType
    {
        public DocumentLineDocumentType AssociatedDocumentLineDocument { get; set; }
        public TradeProductType SpecifiedTradeProduct { get; set; }
        public LineTradeAgreementType SpecifiedLineTradeAgreement { get; set; }
        public LineTradeDeliveryType SpecifiedLineTradeDelivery { get; set; }
        public LineTradeSettlementType SpecifiedLineTradeSettlement { get; set; }
    }

    public class DocumentLineDocumentType
    {
        public IDType LineID { get; set; }
        [XmlElement]
        public NoteType[] IncludedNote { get; set; }
    }

    public class TradeProductType
    {
        public IDType SellerAssignedID { get; set; }
        public IDType BuyerAssignedID { get; set; }
        [XmlElement]
        public TextType[] Name { get; set; }
    }

    public class LineTradeAgreementType
    {
        public TradePriceType NetPriceProductTradePrice { get; set; }
    }

    public class TradePriceType
    {
        [XmlElement]
        public AmountType[] ChargeAmount { get; set; }
    }

    public class LineTradeDeliveryType
    {
        public QuantityType BilledQuantity { get; set; }
    }

    public class LineTradeSettlementType
    {
        [XmlElement]
        public TradeTaxType[] ApplicableTradeTax { get; set; }
        /// <summary>
        /// The tests expect this period's end date as the UBL InvoicePeriod end date, and a line
        /// without a period to get no InvoicePeriod.
        /// </summary>
        public SpecifiedPeriodType BillingSpecifiedPeriod { get; set; }
        [XmlElement]
        public TradeAllowanceChargeType[] SpecifiedTradeAllowanceCharge { get; set; }
        public TradeSettlementLineMonetarySummationType SpecifiedTradeSettlementLineMonetarySummation { get; set; }
    }

    public class TradeTaxType
    {
        public CodeType TypeCode { get; set; }
        public CodeType CategoryCode { get; set; }
        public PercentType RateApplicablePercent { get; set; }
    }

    public class SpecifiedPeriodType
    {
        public DateTimeType StartDateTime { get; set; }
        public DateTimeType EndDateTime { get; set; }
    }

    /// <summary>
    /// ChargeIndicator false marks an allowance and true a charge; in the test sample the first
    /// line's allowance comes out in UBL with multiplier 10, amount 20.00 and base 200.00, where 10
    /// percent of 200.00 is 20.00.
    /// </summary>
    public class TradeAllowanceChargeType
    {
        public IndicatorType ChargeIndicator { get; set; }
        public PercentType CalculationPercent { get; set; }
        public AmountType BasisAmount { get; set; }
        [XmlElement]
        public AmountType[] ActualAmount { get; set; }
        public CodeType ReasonCode { get; set; }
    }

    public class TradeSettlementLineMonetarySummationType
    {
        [XmlElement]
        public AmountType[] LineTotalAmount { get; set; }
    }
}
