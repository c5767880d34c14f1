using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// A placed reuse block (a schematic block): its name, designator lock, the block's server
    /// parameters and the reuse information it was placed from.
    /// </summary>
    public interface ISchDataReuseBlockImplementation : ISchDataReuseBlockImplementationInfoOwner
    {
        string BlockName { get; set; }
        bool DesignatorLocked { get; set; }
        HashSet<string> ServerParametersNames { get; }
    }
}
