/*
 * Wraps an addressee record by copying its fields into a subclass whose hiding properties turn the
 * two type objects into "Code - Name" strings.
 */
using System;
using Vraa.Div.Client;

namespace EInvoiceExample
{
    class AddressRecord : AddresseeRecord
    {
        /// <summary>
        /// Each field is copied from the given record. The two type objects go to base members
        /// because the new string properties here are read-only.
        /// </summary>
        public AddressRecord(AddresseeRecord addressee)
        {
            Id = addressee.Id;
            Version = addressee.Version;
            EAddress = addressee.EAddress;
            base.AddreseeType = addressee.AddreseeType;
            base.AddreseeRecordType = addressee.AddreseeRecordType;
            Code = addressee.Code;
            Title = addressee.Title;
            FirstName = addressee.FirstName;
            LastName = addressee.LastName;
            ParentId = addressee.ParentId;
            ActiveFrom = addressee.ActiveFrom;
            BlockedFrom = addressee.BlockedFrom;
            IsDeleted = addressee.IsDeleted;
        }

        /// <summary>
        /// The new modifier hides rather than overrides, so through an AddresseeRecord reference
        /// callers still get the original object. A null base value throws here.
        /// </summary>
        public new string AddreseeType
        {
            get
            {
                return $"{base.AddreseeType.Code} - {base.AddreseeType.Name}";
            }
        }

        public new string AddreseeRecordType
        {
            get
            {
                return $"{base.AddreseeRecordType.Code} - {base.AddreseeRecordType.Name}";
            }
        }

    }
}
