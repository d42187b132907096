// Stands in for the Vraa.Div.Client package (not served here): an addressee record of the
// e-address service, with the members that EInvoiceExample copies.
using System;

namespace Vraa.Div.Client
{
    public class AddresseeRecord
    {
        public int Id { get; set; }
        public int Version { get; set; }
        public string EAddress { get; set; }
        public Classifier AddreseeType { get; set; }
        public Classifier AddreseeRecordType { get; set; }
        public string Code { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int? ParentId { get; set; }
        public DateTime? ActiveFrom { get; set; }
        public DateTime? BlockedFrom { get; set; }
        public bool IsDeleted { get; set; }
    }

    /// <summary>
    /// A value of one of the service's classifiers, such as an addressee type or a record type.
    /// </summary>
    public class Classifier
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
