/*
 * Converts a parsed CII invoice object graph into a UBL invoice object graph and only reads the
 * input while doing so. ToUBL is the public entry point: it fills the header fields, hands the
 * seller and buyer to CiiPartyToUblParty, and hands each line item to CiiLineToUblLine. Each line
 * call also gets the whole CII document, so line amounts can carry the header invoice currency.
 * Small helpers convert dates and indicators and turn blank strings into null. Most missing inputs
 * are mapped to null elements or to zero amounts through null-conditional chains, so the output
 * shape stays mostly fixed whatever is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.Xsl;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonBasicComponents;
using UblSharp.CoreComponentTypes;
using UblSharp.UnqualifiedDataTypes;

namespace Lorlarex.EInvoicing.CII
{
    /// <summary>
    /// Stateless converter; every member is static and works only on its arguments.
    /// </summary>
    public static class CIIToUBL
    {
        /// <summary>
        /// Converts the CII indicator choice into a nullable bool for the UBL allowance/charge
        /// flag.
        /// </summary>
        private static bool? CiiIndicatorToBool(IndicatorType indicator)
        {
            // Item is an object-typed choice, so this cast yields null when Item is null and the
            // stored value when it holds a boxed bool; any other type would throw
            // InvalidCastException.
            return (bool?)indicator.Item;
        }

        /// <summary>
        /// Returns null for a missing date or an unsupported format code, so callers can drop the
        /// UBL element or test the result with a pattern match.
        /// </summary>
        private static UblSharp.UnqualifiedDataTypes.DateType CiiDateToUblDate(DateTimeType date)
        {
            if (date == null)
            {
                return null;
            }
            // Assumes Item holds the date-string variant; the cast throws if it holds something
            // else.
            var dateStr = (DateTimeTypeDateTimeString)date.Item;
            // "102" is the only format code handled, and its value is parsed as yyyyMMdd below;
            // every other code gives null rather than a guessed date.
            if (dateStr.format != "102") {
                return null;
            }
            // Hyphens are removed first, so both the compact eight-digit form and a hyphenated
            // form parse; ParseExact throws FormatException on anything else, and the null
            // provider means the current culture.
            return new UblSharp.UnqualifiedDataTypes.DateType
            {
                Value = DateTime.ParseExact(dateStr.Value.Replace("-", ""), "yyyyMMdd", null)
            };
        }

        /// <summary>
        /// Treats null, empty and whitespace-only text alike by returning null; other text is
        /// returned unchanged and not trimmed.
        /// </summary>
        private static string NoWhitespace(string str)
        {
            return string.IsNullOrWhiteSpace(str) ? null : str;
        }

        /// <summary>
        /// Builds a UBL party even when the party is null, because every read is null-conditional,
        /// so EndpointID, PostalAddress, Country and PartyName always exist, though their values
        /// may be null; only the first CII ID becomes the endpoint.
        /// </summary>
        private static PartyType CiiPartyToUblParty(TradePartyType party)
        {
            return new PartyType
            {
                EndpointID = new IdentifierType
                {
                    schemeID = party?.ID?.FirstOrDefault()?.schemeID,
                    Value = party?.ID?.FirstOrDefault()?.Value
                },
                PostalAddress = new AddressType
                {
                    Country = new CountryType
                    {
                        IdentificationCode = party?.PostalTradeAddress?.CountryID?.Value
                    },
                    CityName = string.IsNullOrWhiteSpace(party?.PostalTradeAddress?.CityName?.Value) ? null : party?.PostalTradeAddress?.CityName?.Value,
                    CountrySubentity = !string.IsNullOrWhiteSpace(party?.PostalTradeAddress?.CountrySubDivisionName?.FirstOrDefault()?.Value) ? party?.PostalTradeAddress?.CountrySubDivisionName?.FirstOrDefault()?.Value : null,
                    PostalZone = string.IsNullOrWhiteSpace(party?.PostalTradeAddress?.PostcodeCode?.Value) ? null : party?.PostalTradeAddress?.PostcodeCode?.Value,
                    AddressLine = string.IsNullOrWhiteSpace(party?.PostalTradeAddress?.LineOne?.Value) ? null : new List<AddressLineType>
                    {
                        new AddressLineType
                        {
                            // Only non-blank lines are kept and joined with ", ", so LineOne "A",
                            // a blank LineTwo and LineThree "B" give "A, B"; the whole AddressLine
                            // list is omitted when LineOne is blank, even if later lines have
                            // text.
                            Line = string.Join(", ", new[]
                            {
                                NoWhitespace(party?.PostalTradeAddress?.LineOne?.Value),
                                NoWhitespace(party?.PostalTradeAddress?.LineTwo?.Value),
                                NoWhitespace(party?.PostalTradeAddress?.LineThree?.Value),
                                NoWhitespace(party?.PostalTradeAddress?.LineFour?.Value),
                                NoWhitespace(party?.PostalTradeAddress?.LineFive?.Value)
                            }.Where(line => line != null))
                        }
                    }
                },
                PartyName = new List<PartyNameType>
                {
                    new PartyNameType
                    {
                        // PartyName always gets one entry, whose Name is null when the CII party
                        // has no name.
                        Name = party?.Name?.Value
                    }
                },

                PartyLegalEntity = string.IsNullOrWhiteSpace(party?.SpecifiedLegalOrganization?.ID?.Value) ? null : new List<PartyLegalEntityType>
                {
                    new PartyLegalEntityType
                    {
                        // Only reached when the legal organization ID is non-blank, so the list is
                        // either null or holds exactly one entry.
                        CompanyID = party?.SpecifiedLegalOrganization?.ID?.Value
                    }
                },

                PartyTaxScheme = party?.SpecifiedTaxRegistration?.Any(x => x.ID.schemeID == "VAT") != true ? null : new List<PartyTaxSchemeType> {
                    new PartyTaxSchemeType
                    {
                        // Uses the first registration whose schemeID is "VAT"; registrations under
                        // any other scheme are ignored, and the whole PartyTaxScheme list is null
                        // when none is VAT.
                        CompanyID = party?.SpecifiedTaxRegistration?.FirstOrDefault(x => x.ID.schemeID == "VAT")?.ID?.Value,
                        TaxScheme = new TaxSchemeType
                        {
                            ID = "VAT"
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Maps one CII line item; context is only read here for the header invoice currency, which
        /// every amount on the line uses.
        /// </summary>
        private static InvoiceLineType CiiLineToUblLine(SupplyChainTradeLineItemType item, CrossIndustryInvoiceType context)
        {
            // Line notes are flattened across all CII notes, keeping each content's languageID,
            // and each applicable trade tax becomes one classified tax category whose scheme
            // defaults to "VAT" when TypeCode is missing. Percent is set only when a rate exists.
            // Quantity and net price default to 0 when absent, and the price uses the first charge
            // amount.
            var line = new InvoiceLineType
            {
                ID = item?.AssociatedDocumentLineDocument?.LineID?.Value,
                Note = item?.AssociatedDocumentLineDocument?.IncludedNote?.SelectMany(x => x?.Content?.Select(y => new UblSharp.UnqualifiedDataTypes.TextType
                {
                    languageID = y.languageID,
                    Value = y.Value
                })).ToList(),
                Item = new ItemType
                {
                    Name = item?.SpecifiedTradeProduct?.Name?.FirstOrDefault()?.Value,
                    ClassifiedTaxCategory = item?.SpecifiedLineTradeSettlement?.ApplicableTradeTax?.Select(x => new TaxCategoryType
                    {
                        ID = x?.CategoryCode?.Value,
                        Percent = x?.RateApplicablePercent == null ? null : new UblSharp.UnqualifiedDataTypes.PercentType
                        {
                            Value = x?.RateApplicablePercent?.Value ?? 0
                        },
                        TaxScheme = new TaxSchemeType
                        {
                            ID = x?.TypeCode?.Value ?? "VAT"
                        }
                    }).ToList(),
                    BuyersItemIdentification = new ItemIdentificationType
                    {
                        ID = item?.SpecifiedTradeProduct?.BuyerAssignedID?.Value
                    },
                    SellersItemIdentification = new ItemIdentificationType
                    {
                        ID = item?.SpecifiedTradeProduct?.SellerAssignedID?.Value
                    }
                },
                InvoicedQuantity = new UblSharp.UnqualifiedDataTypes.QuantityType
                {
                    unitCode = item?.SpecifiedLineTradeDelivery?.BilledQuantity?.unitCode,
                    Value = item?.SpecifiedLineTradeDelivery?.BilledQuantity?.Value ?? 0
                },
                Price = new PriceType
                {
                    PriceAmount = new UblSharp.UnqualifiedDataTypes.AmountType
                    {
                        currencyID = context?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.InvoiceCurrencyCode?.Value,
                        Value = item?.SpecifiedLineTradeAgreement?.NetPriceProductTradePrice?.ChargeAmount?.FirstOrDefault()?.Value ?? 0
                    }
                }
            };

            // A period is emitted when either bound exists; each bound converts on its own, so one
            // side can still come out null, for example when its format code is not "102".
            if (item?.SpecifiedLineTradeSettlement?.BillingSpecifiedPeriod?.StartDateTime != null || item?.SpecifiedLineTradeSettlement?.BillingSpecifiedPeriod?.EndDateTime != null)
            {
                // Always a single period, because CII carries at most one billing period per line
                // here.
                line.InvoicePeriod = new List<PeriodType>
                {
                    new PeriodType
                    {
                        // Both bounds go through CiiDateToUblDate, which returns null rather than
                        // throwing for an unsupported format.
                        StartDate = CiiDateToUblDate(item?.SpecifiedLineTradeSettlement?.BillingSpecifiedPeriod?.StartDateTime),
                        EndDate = CiiDateToUblDate(item?.SpecifiedLineTradeSettlement?.BillingSpecifiedPeriod?.EndDateTime)
                    }
                };
            }

            // The Any() check leaves AllowanceCharge null instead of an empty list when the line
            // has no allowances or charges.
            if (item?.SpecifiedLineTradeSettlement?.SpecifiedTradeAllowanceCharge?.Any() == true)
            {
                // Created only inside this branch so that the loop below has a list to fill.
                line.AllowanceCharge = new List<AllowanceChargeType>();
                // One UBL allowance/charge is produced for each CII entry, in the same order.
                foreach (var x in item?.SpecifiedLineTradeSettlement?.SpecifiedTradeAllowanceCharge)
                {
                    // ChargeIndicator is set only when the CII indicator yields a bool; BaseAmount
                    // and Amount are always present and default to 0, and the multiplier appears
                    // only when a calculation percent exists. Amount uses the first ActualAmount.
                    line.AllowanceCharge.Add(new AllowanceChargeType
                    {
                        ChargeIndicator = CiiIndicatorToBool(x?.ChargeIndicator) is bool chargeIndicator ? (UblSharp.UnqualifiedDataTypes.IndicatorType)chargeIndicator : null,
                        AllowanceChargeReasonCode = x?.ReasonCode?.Value,
                        BaseAmount = new UblSharp.UnqualifiedDataTypes.AmountType
                        {
                            currencyID = context?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.InvoiceCurrencyCode?.Value,
                            Value = x?.BasisAmount?.Value ?? 0
                        },
                        MultiplierFactorNumeric = x?.CalculationPercent?.Value == null ? null : new UblSharp.UnqualifiedDataTypes.NumericType
                        {
                            Value = x?.CalculationPercent?.Value ?? 0
                        },
                        Amount = new UblSharp.UnqualifiedDataTypes.AmountType
                        {
                            currencyID = context?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.InvoiceCurrencyCode?.Value,
                            Value = x?.ActualAmount.FirstOrDefault()?.Value ?? 0
                        }
                    });
                }
            }

            // Copied from the CII line total rather than computed from quantity times price, so it
            // matches the source even where allowances or rounding differ; a missing total becomes
            // 0.
            line.LineExtensionAmount = new UblSharp.UnqualifiedDataTypes.AmountType
            {
                currencyID = context?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.InvoiceCurrencyCode?.Value,
                Value = item?.SpecifiedLineTradeSettlement?.SpecifiedTradeSettlementLineMonetarySummation?.LineTotalAmount?.FirstOrDefault()?.Value ?? 0
            };

            // The returned line is a fresh object, so each CII item maps to its own UBL line.
            return line;
        }

        /// <summary>
        /// Extension entry point; the result is a new InvoiceType that the caller can serialize
        /// with the cbc/cac prefixes set at the end.
        /// </summary>
        public static InvoiceType ToUBL(this CrossIndustryInvoiceType cii)
        {
            // CustomizationID and ProfileID are fixed strings, so every output claims the same
            // specification and profile whatever the input says. The due date comes from the first
            // payment terms entry only, and BuyerReference falls back to a fixed literal so it is
            // never null. Each header note joins its content values with "; " and drops
            // languageID, unlike line notes.
            return new InvoiceType()
            {
                ID = new IdentifierType { Value = cii?.ExchangedDocument?.ID?.Value },
                CustomizationID = "urn:cen.eu:en16931:2017#compliant#urn:fdc:peppol.eu:2017:poacc:billing:3.0",
                ProfileID = "urn:fdc:peppol.eu:2017:poacc:billing:01:1.0",
                IssueDate = CiiDateToUblDate(cii?.ExchangedDocument?.IssueDateTime),
                DueDate = CiiDateToUblDate(cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.SpecifiedTradePaymentTerms?.FirstOrDefault()?.DueDateDateTime),
                InvoiceTypeCode = cii?.ExchangedDocument?.TypeCode?.Value,
                BuyerReference = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeAgreement?.BuyerReference?.Value ?? "FILL ME",
                DocumentCurrencyCode = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.InvoiceCurrencyCode?.Value,

                Note = cii?.ExchangedDocument?.IncludedNote?.Select(x => new UblSharp.UnqualifiedDataTypes.TextType {
                    Value = string.Join("; ", x.Content.Select(y => y.Value))
                }).ToList(),

                Delivery = CiiDateToUblDate(cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeDelivery?.ActualDeliverySupplyChainEvent?.OccurrenceDateTime) is UblSharp.UnqualifiedDataTypes.DateType deliveryDate ? new List<DeliveryType> {
                    new DeliveryType
                    {
                        // Delivery exists only when the delivery date converts; the pattern match
                        // turns a null from CiiDateToUblDate into a null Delivery list.
                        ActualDeliveryDate = deliveryDate
                    }
                } : null,

                AccountingSupplierParty = new SupplierPartyType
                {
                    Party = CiiPartyToUblParty(cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeAgreement?.SellerTradeParty)
                },
                AccountingCustomerParty = new CustomerPartyType
                {
                    Party = CiiPartyToUblParty(cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeAgreement?.BuyerTradeParty)

                },
                InvoiceLine = cii?.SupplyChainTradeTransaction?.IncludedSupplyChainTradeLineItem.Select(x => CiiLineToUblLine(x, cii)).ToList(),
                LegalMonetaryTotal = new MonetaryTotalType
                {
                    LineExtensionAmount = new UblSharp.UnqualifiedDataTypes.AmountType
                    {
                        currencyID = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.InvoiceCurrencyCode?.Value,
                        Value = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.SpecifiedTradeSettlementHeaderMonetarySummation?.LineTotalAmount?.FirstOrDefault()?.Value ?? 0
                    },
                    AllowanceTotalAmount = new UblSharp.UnqualifiedDataTypes.AmountType
                    {
                        currencyID = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.InvoiceCurrencyCode?.Value,
                        Value = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.SpecifiedTradeSettlementHeaderMonetarySummation?.AllowanceTotalAmount?.FirstOrDefault()?.Value ?? 0
                    },
                    ChargeTotalAmount = new UblSharp.UnqualifiedDataTypes.AmountType
                    {
                        currencyID = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.InvoiceCurrencyCode?.Value,
                        Value = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.SpecifiedTradeSettlementHeaderMonetarySummation?.ChargeTotalAmount?.FirstOrDefault()?.Value ?? 0
                    },
                    TaxExclusiveAmount = new UblSharp.UnqualifiedDataTypes.AmountType
                    {
                        currencyID = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.InvoiceCurrencyCode?.Value,
                        Value = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.SpecifiedTradeSettlementHeaderMonetarySummation?.TaxBasisTotalAmount?.FirstOrDefault()?.Value ?? 0
                    },
                    TaxInclusiveAmount = new UblSharp.UnqualifiedDataTypes.AmountType
                    {
                        currencyID = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.InvoiceCurrencyCode?.Value,
                        Value = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.SpecifiedTradeSettlementHeaderMonetarySummation?.GrandTotalAmount?.FirstOrDefault()?.Value ?? 0
                    },
                    PayableRoundingAmount = new UblSharp.UnqualifiedDataTypes.AmountType
                    {
                        currencyID = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.InvoiceCurrencyCode?.Value,
                        Value = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.SpecifiedTradeSettlementHeaderMonetarySummation?.RoundingAmount?.FirstOrDefault()?.Value ?? 0
                    },
                    PrepaidAmount = new UblSharp.UnqualifiedDataTypes.AmountType
                    {
                        currencyID = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.InvoiceCurrencyCode?.Value,
                        Value = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.SpecifiedTradeSettlementHeaderMonetarySummation?.TotalPrepaidAmount?.FirstOrDefault()?.Value ?? 0
                    },
                    PayableAmount = new UblSharp.UnqualifiedDataTypes.AmountType
                    {
                        currencyID = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.InvoiceCurrencyCode?.Value,
                        Value = cii?.SupplyChainTradeTransaction?.ApplicableHeaderTradeSettlement?.SpecifiedTradeSettlementHeaderMonetarySummation?.DuePayableAmount?.FirstOrDefault()?.Value ?? 0
                    },
                },
                Xmlns = new XmlSerializerNamespaces(new[] {
                    new XmlQualifiedName("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2"),
                    new XmlQualifiedName("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2"),
                })
            };
        }
    }
}
