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
    public interface ISchDataSchematicBlock : ISchDataParametrizedGroup
    {
        Dictionary<string, string> PowerObjectsNameMappings { get; }
        HashSet<string> ServerParametersNames { get; }
        ISchDataReuseBlockImplementationInfo ReuseBlockInfo { get; }
        string BlockName { get; }
        string DesignItemId { get; }
        TLocation Corner { get; }
        TLineStyle LineStyle { get; }
        Rt_Schematic.TSize LineWidth { get; }
        TRotationBy90 Orientation { get; }
        bool IsSolid { get; }
        bool Transparent { get; }
        bool DesignatorLocked { get; }
        string SourceLibraryName { get; }
        ISchDataDesignator GetDesignator();
        void SetDesignator(ISchDataDesignator value);
    }
}
