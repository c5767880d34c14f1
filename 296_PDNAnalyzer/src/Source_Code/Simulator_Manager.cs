/*
 * Enumerates the kinds of virtual component used in the PDN simulation. Also lists the parts of
 * the model whose change can be reported, such as the nets, source, load, conductivity and via
 * wall thickness.
 */
using PCB;
using PDNA.DataModel;
using PDNAnalyzer.CommonControl;
using PDNAnalyzer.Interfaces.View;
using PDNAnalyzer.Serialization;
using System.IO.Compression;

namespace PDNAnalyzer.Source_Code
{
    /// <summary>
    /// Represents the type of component in the PDN simulation
    /// </summary>
    public enum VirtualCompIdType
    {
        Source,
        Current,
        Resistor,
        Vrm,
        Unknown,
    }

    public enum ModelChangedType
    {
        SourcePowerNet,
        LoadPowerNet,
        GroundNet,
        Source,
        Load,
        Conductivity,
        ViaWallThickness,
    }
}
