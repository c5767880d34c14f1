/*
 * One entry of the flattened net name to constraint net id map in ConstraintsData, with both
 * values stored as string attributes.
 */
namespace Melnotro.Sch.Core.Constraints.Dto
{
    public class FlattenedNetName2ConstraintNetIdEntry
    {
        [System.Xml.Serialization.XmlAttribute("FlattenedNetName")]
        public string FlattenedNetName { get; set; }

        [System.Xml.Serialization.XmlAttribute("ConstraintNetId")]
        public string ConstraintNetId { get; set; }
    }
}
