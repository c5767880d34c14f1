/*
 * Holds one part's netlist entry: a designator, a unique id, the linked Part, and a sorted pin
 * list that accepts duplicate names and compares them without regard to case.
 */
using DXP;
using static DXP.Types;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class NetlistPartCylelor : AbstractObject
    {
        public TStringList Pins { get; private set; }
        public string Designator { get; set; }
        public string UniqueId { get; set; }
        public Part Part { get; set; }

        public NetlistPartCylelor() 
            : base(null)
        {
            Pins = new TStringList
            {
                Sorted = true,
                Duplicates = TDuplicates.dupAccept,
                CaseSensitive = false
            };
            Designator = string.Empty;
            UniqueId = string.Empty;
        }
    }
}
