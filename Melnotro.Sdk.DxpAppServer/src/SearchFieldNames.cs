using System.Xml;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Field names of the search service may hold only letters, digits, '_', '-' and '.'; any other
    /// character of a parameter name is written as _xHHHH_ (its UTF-16 code in hex), e.g. "Part Number"
    /// as "Part_x0020_Number", and read back.
    /// </summary>
    public static class SearchFieldNames
    {
        public static string ToHexEncodedSpecialChars(this string name) => XmlConvert.EncodeLocalName(name);

        public static string FromHexEncodedSpecialChars(this string name) => XmlConvert.DecodeName(name);
    }
}
