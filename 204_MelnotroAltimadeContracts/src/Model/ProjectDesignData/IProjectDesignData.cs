/*
 * Gathers the design data collected for a project: board specs, layers, holes, outer and inner
 * clearances, silkscreen, pick-and-place, BOM and assembly.
 */
using System.Collections.Generic;


namespace Melnotro.Altimade.Contracts.Model.ProjectDesignData
{
    public interface IProjectDesignData
    {
        IPCBSpecsData PCBSpecs { get; }
        IEnumerable<ILayerInfoData> Layers { get; }
        IHolesData HolesData { get; }
        IClearanceData OuterLayersClearance { get; }
        IClearanceData InnerLayersClearance { get; }
        ISilkSpecsData SilkSpecs { get; }
        /// <summary>
        /// PNPSpecs is the only settable part, so placement data can be filled in separately from
        /// the rest.
        /// </summary>
        IPNPSpecsData PNPSpecs { get; set; }
        IBOMSpecsData BOMSpecs { get; }
        IAssemblyData Assembly { get; }
    }
}
