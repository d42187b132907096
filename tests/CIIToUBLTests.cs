/*
 * Checks ToUBL against the sample invoice-cii.xml. One test converts the untouched sample, writes
 * it with XmlSerializer and walks the resulting XML with LINQ to XML. The other tests change one
 * part of the sample and inspect the returned InvoiceType directly. Sample rereads the file on
 * every call, so the changes one test makes never reach another.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Lorlarex.EInvoicing.CII;
using UblSharp;
using Xunit;

public class CIIToUBLTests
{
    /// <summary>
    /// An XNamespace plus a local name gives a qualified XName, so Cbc + "ID" matches cbc:ID
    /// whatever prefix the writer chose.
    /// </summary>
    static readonly XNamespace Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
    static readonly XNamespace Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

    static CrossIndustryInvoiceType Sample()
    {
        using (var reader = File.OpenRead("invoice-cii.xml"))
        {
            return (CrossIndustryInvoiceType)new XmlSerializer(typeof(CrossIndustryInvoiceType)).Deserialize(reader);
        }
    }

    /// <summary>
    /// Builds a date the same way the deserializer does: the text sits in a DateTimeStringchild
    /// object that carries the format code.
    /// </summary>
    static DateTimeType Date(string format, string value)
    {
        return new DateTimeType { Item = new DateTimeTypeDateTimeString { format = format, Value = value } };
    }

    [Fact]
    public void SampleConvertsToUblInvoiceXml()
    {
        var ubl = Sample().ToUBL();
        var writer = new StringWriter();
        new XmlSerializer(typeof(InvoiceType)).Serialize(writer, ubl);
        var invoice = XDocument.Parse(writer.ToString()).Root;

        Assert.Equal(XName.Get("Invoice", "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2"), invoice.Name);
        Assert.Equal("INV-2024-017", invoice.Element(Cbc + "ID").Value);
        // UBL dates are written as yyyy-MM-dd with no time part.
        Assert.Equal("2024-01-31", invoice.Element(Cbc + "IssueDate").Value);
        Assert.Equal("2024-03-01", invoice.Element(Cbc + "DueDate").Value);
        Assert.Equal(new[] { "Thank you for your order; Payment within 30 days", "Goods remain ours until paid" }, invoice.Elements(Cbc + "Note").Select(x => x.Value));
        Assert.Equal("PO-4711", invoice.Element(Cbc + "BuyerReference").Value);
        Assert.Equal("2024-01-15", invoice.Element(Cac + "Delivery").Element(Cbc + "ActualDeliveryDate").Value);

        var seller = invoice.Element(Cac + "AccountingSupplierParty").Element(Cac + "Party");
        Assert.Equal("0088", seller.Element(Cbc + "EndpointID").Attribute("schemeID").Value);
        Assert.Equal("Brivibas iela 1, Office 4", seller.Element(Cac + "PostalAddress").Element(Cac + "AddressLine").Element(Cbc + "Line").Value);
        Assert.Equal("LV40003012345", seller.Element(Cac + "PartyTaxScheme").Element(Cbc + "CompanyID").Value);
        Assert.Equal("40003012345", seller.Element(Cac + "PartyLegalEntity").Element(Cbc + "CompanyID").Value);
        var buyer = invoice.Element(Cac + "AccountingCustomerParty").Element(Cac + "Party");
        Assert.Equal("EE", buyer.Element(Cac + "PostalAddress").Element(Cac + "Country").Element(Cbc + "IdentificationCode").Value);
        // An element can be absent from the XML because its list is null or because it is empty;
        // the party test below asserts null on the objects themselves.
        Assert.Null(buyer.Element(Cac + "PartyTaxScheme"));
        Assert.Null(buyer.Element(Cac + "PartyLegalEntity"));

        var total = invoice.Element(Cac + "LegalMonetaryTotal");
        // A decimal keeps its scale, so 248.30 keeps its trailing zero. AllowanceTotalAmount is
        // written even when it is zero, and it still carries the currency.
        Assert.Equal("248.30", total.Element(Cbc + "PayableAmount").Value);
        Assert.Equal("0", total.Element(Cbc + "AllowanceTotalAmount").Value);
        Assert.Equal("EUR", total.Element(Cbc + "AllowanceTotalAmount").Attribute("currencyID").Value);

        var lines = invoice.Elements(Cac + "InvoiceLine").ToList();
        Assert.Equal(2, lines.Count);
        Assert.Equal("180.00", lines[0].Element(Cbc + "LineExtensionAmount").Value);
        Assert.Equal("2024-02-29", lines[0].Element(Cac + "InvoicePeriod").Element(Cbc + "EndDate").Value);
        var allowance = lines[0].Element(Cac + "AllowanceCharge");
        // The allowance's children are compared in element order: indicator, reason code,
        // multiplier, amount and base. The line's 180.00 equals that 200.00 base less the 20.00
        // allowance.
        Assert.Equal(new[] { "false", "95", "10", "20.00", "200.00" }, allowance.Elements().Select(x => x.Value));
        Assert.Equal("S", lines[0].Element(Cac + "Item").Element(Cac + "ClassifiedTaxCategory").Element(Cbc + "ID").Value);
        Assert.Null(lines[1].Element(Cac + "InvoicePeriod"));
        Assert.Null(lines[1].Element(Cac + "AllowanceCharge"));
    }

    [Fact]
    public void DatesAreReadOnlyInFormat102()
    {
        var cii = Sample();
        cii.ExchangedDocument.IssueDateTime = Date("102", "2024-12-05");
        // The tests expect a date in format 203 not to be read, so the invoice gets no Delivery
        // list instead of a Delivery holding an empty date.
        cii.SupplyChainTradeTransaction.ApplicableHeaderTradeDelivery.ActualDeliverySupplyChainEvent.OccurrenceDateTime = Date("203", "202412051200");

        var ubl = cii.ToUBL();

        Assert.Equal(new System.DateTime(2024, 12, 5), ubl.IssueDate.Value);
        Assert.Null(ubl.Delivery);
    }

    [Fact]
    public void PartyRulesDropBlankAndForeignValues()
    {
        var cii = Sample();
        var seller = cii.SupplyChainTradeTransaction.ApplicableHeaderTradeAgreement.SellerTradeParty;
        // A single space counts as no text and is enough to drop the whole address line list.
        seller.PostalTradeAddress.LineOne.Value = " ";
        seller.SpecifiedLegalOrganization.ID.Value = "";
        // Keeping only the first tax registration removes the one that became PartyTaxScheme in
        // the full sample, so the first registration on its own must give none.
        seller.SpecifiedTaxRegistration = seller.SpecifiedTaxRegistration.Take(1).ToArray();

        var party = cii.ToUBL().AccountingSupplierParty.Party;

        Assert.Null(party.PostalAddress.AddressLine);
        Assert.Null(party.PartyLegalEntity);
        Assert.Null(party.PartyTaxScheme);
    }

    [Fact]
    public void MissingBuyerReferenceIsFilledIn()
    {
        var cii = Sample();
        cii.SupplyChainTradeTransaction.ApplicableHeaderTradeAgreement.BuyerReference = null;

        Assert.Equal("FILL ME", cii.ToUBL().BuyerReference.Value);
    }
}
