// Stands in for the Vraa.Div.Client package (not served here): the e-address service's call
// that lists the addressee records, answered from a data file instead of the service.
using System.IO;
using System.Xml.Serialization;

namespace Vraa.Div.Client
{
    public static class AddresseeService
    {
        /// <summary>
        /// Reads the addressee records from the XML data file at the given path.
        /// </summary>
        public static AddresseeRecord[] GetAddresseeRecords(string path)
        {
            using (var reader = File.OpenRead(path))
            {
                return (AddresseeRecord[])new XmlSerializer(typeof(AddresseeRecord[])).Deserialize(reader);
            }
        }
    }
}
