using System;
using System.Linq;
using System.Windows.Forms;
using Vraa.Div.Client;

namespace EInvoiceExample
{
    static class Program
    {
        /// <summary>
        /// Lists the addressee records of the data file named by the first argument in a grid.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            var records = AddresseeService.GetAddresseeRecords(args[0]).Select(record => new AddressRecord(record)).ToList();
            var form = new Form { Text = "EInvoiceExample", Width = 1200, Height = 300 };
            form.Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = records });
            Application.Run(form);
        }
    }
}
