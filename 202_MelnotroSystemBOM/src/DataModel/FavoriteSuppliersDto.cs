/*
 * Forms the single FAVORITESUPPLIERS element of SystemBomDto. It holds an order flag attribute
 * plus PARTSOURCES and SUPPLIERS arrays, and its SUPPLIERS array holds SUPPLIER items, not the
 * SUPPLIERDATA items that manufacturer data uses.
 */
using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel
{
    [Serializable]
    public sealed class FavoriteSuppliersDto
    {
        [XmlAttribute(AttributeName = "UseSupplierOrder")]
        public bool UseSupplierOrder { get; set; }

        [XmlArray(ElementName = ElementName.PartSources)]
        [XmlArrayItem(ElementName = ElementName.PartSource)]
        public PartSourceDataDto[] PartSources { get; set; }

        [XmlArray(ElementName = ElementName.Suppliers)]
        [XmlArrayItem(ElementName = ElementName.FavoriteSupplier)]
        public FavoriteSupplierDataDto[] Suppliers { get; set; }
    }
}
