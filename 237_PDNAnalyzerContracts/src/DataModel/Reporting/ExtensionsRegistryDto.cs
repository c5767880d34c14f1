/*
 * Describes the XML form of an extension list: root Extensions holding Item elements, each with an
 * HRID attribute and a Version child element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PDNAnalyzer.Contracts.DataModel.Reporting
{
    [XmlRoot("Extensions")]
    public class ExtensionsRegistryDto
    {
        [XmlElement("Item")]
        public List<ExtensionsRegistryItemDto> Items { get; set; }
    }

    public class ExtensionsRegistryItemDto
    {

        [XmlAttribute]
        public string HRID
        {
            get; set;
        }

        [XmlElement]
        public string Version { get; set; }
    }
}
