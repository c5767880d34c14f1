using System;
using System.Xml.Serialization;

namespace Workflow.Eda.Xml
{
    /// <summary>
    /// The design's circuit card assembly element (CCA) of the EDA design file; the plug-in reads
    /// nothing inside it.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.plmxml.org/Schemas/tceda")]
    public class CCAType
    {
    }
}
