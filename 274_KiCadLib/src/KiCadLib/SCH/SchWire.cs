/*
 * Plain data holder for a schematic wire segment, with its name, two type strings and two
 * endpoints.
 */
namespace KiCadLib.SCH
{
    internal class SchWire : SchItemBase
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Type2 { get; set; }
        public Pt Start { get; set; }
        public Pt End { get; set; }
    }
}
