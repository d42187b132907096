// Stands in for the UblSharp package (not served here): the namespace of UBL's basic components.
namespace UblSharp.CommonBasicComponents
{
    /// <summary>
    /// The XML namespace in which every element that holds a value is written.
    /// </summary>
    public static class Cbc
    {
        public const string Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
    }
}
