using System;
using System.IO;
using System.Xml.Serialization;
using Lorlarex.EInvoicing.CII;
using UblSharp;

namespace Example
{
    static class Program
    {
        /// <summary>
        /// Reads the CII invoice named by the first argument and writes it as UBL to standard output.
        /// </summary>
        static void Main(string[] args)
        {
            CrossIndustryInvoiceType cii;
            using (var reader = File.OpenRead(args[0]))
            {
                cii = (CrossIndustryInvoiceType)new XmlSerializer(typeof(CrossIndustryInvoiceType)).Deserialize(reader);
            }
            var ubl = cii.ToUBL();
            new XmlSerializer(typeof(InvoiceType)).Serialize(Console.Out, ubl);
            Console.WriteLine();
        }
    }
}
