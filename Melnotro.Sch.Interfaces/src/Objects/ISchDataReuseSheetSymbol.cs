/*
 * Extends the sheet symbol contract with ownership of reuse block implementation info and the
 * extra state a reuse sheet symbol carries.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ReuseSheetSymbol object (implemented by Melnotro.Sch.DataModel's SchDataReuseSheetSymbol).
    /// </summary>
    public interface ISchDataReuseSheetSymbol : ISchDataSheetSymbol, ISchDataReuseBlockImplementationInfoOwner
    {
        string? BlockName { get; set; }
        /// <summary>
        /// Maps one power object name to another; only a getter is exposed, so callers edit this
        /// dictionary in place.
        /// </summary>
        Dictionary<string, string> PowerObjectsNameMappings { get; }
        HashSet<string> ServerParametersNames { get; }
        bool DesignatorLocked { get; set; }
    }
}
