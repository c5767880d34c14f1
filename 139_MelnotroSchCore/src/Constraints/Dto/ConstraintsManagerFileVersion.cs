/*
 * File version block with a MinorVersion attribute and a FileVersionInfo element string.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

[System.Xml.Serialization.XmlRoot("FileVersion")]
public class ConstraintsManagerFileVersion
{
    [System.Xml.Serialization.XmlAttribute("MinorVersion")]
    public int MinorVersion { get; set; }

    public string FileVersionInfo { get; set; }
}
