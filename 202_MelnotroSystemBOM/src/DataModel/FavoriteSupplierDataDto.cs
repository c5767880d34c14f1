/*
 * Stores a favorite supplier's name and integer priority index as attributes of a SUPPLIER item in
 * FavoriteSuppliersDto.
 */
using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel
{
    [Serializable]
    public sealed class FavoriteSupplierDataDto
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "PriorityIndex")]
        public int PriorityIndex { get; set; }
    }
}
