/*
 * Describes a schematic block as a parametrized group that is also a reuse block implementation,
 * with its own outline, line styling, orientation, design item identity and designator.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using Rt_SystemDesign;
using System.Collections.Generic;
using rt_basic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's SchematicBlock object (implemented by Melnotro.Sch.DataModel's SchDataSchematicBlock).
    /// </summary>
    public interface ISchDataSchematicBlock : ISchDataParametrizedGroup, ISchDataReuseBlockImplementation
    {
        /// <summary>
        /// Power object names map to power object names, as on a reuse sheet symbol; there is no
        /// setter, so the dictionary is edited in place.
        /// </summary>
        Dictionary<string, string> PowerObjectsNameMappings { get; }
        string DesignItemId { get; set; }
        TLocation Corner { get; set; }
        TLineStyle LineStyle { get; set; }
        Rt_Schematic.TSize LineWidth { get; set; }
        TRotationBy90 Orientation { get; set; }
        bool IsSolid { get; set; }
        bool Transparent { get; set; }
        string SourceLibraryName { get; set; }
        ISchDataDesignator GetDesignator();
        void SetDesignator(ISchDataDesignator value);
    }
}
