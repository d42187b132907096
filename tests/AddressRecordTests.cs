/*
 * Checks the columns a DataGridView would bind to: TypeDescriptor lists the properties of an
 * AddressRecord, the classifier columns are expected as text such as NP - Natural person, and
 * values such as ParentId pass through unchanged.
 */
using System.ComponentModel;
using EInvoiceExample;
using Vraa.Div.Client;
using Xunit;

public class AddressRecordTests
{
    [Fact]
    public void GridColumnsShowCodeAndNameOfTypes()
    {
        var record = new AddressRecord(AddresseeService.GetAddresseeRecords("addressees.xml")[1]);
        var columns = TypeDescriptor.GetProperties(record);

        Assert.Equal("NP - Natural person", columns["AddreseeType"].GetValue(record));
        Assert.Equal("R - Representative", columns["AddreseeRecordType"].GetValue(record));
        Assert.Equal("Berzina", columns["LastName"].GetValue(record));
        Assert.Equal(101, columns["ParentId"].GetValue(record));
    }
}
