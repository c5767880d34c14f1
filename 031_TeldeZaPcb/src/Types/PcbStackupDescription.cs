/*
 * Plain holder for board-wide stackup settings: copper resistance, via plating, temperatures and
 * the roughness model with its parameters.
 */
using Rt_LayerStackManager.Interfaces;

namespace TeldeZa.Pcb.Types
{
    /// <summary><inheritdoc/></summary>
    internal class PcbStackupDescription
    //--------------------------------------------------------------------------------------------
    {
        public double CopperResistance { get; set; }
        public double ViaPlatingThickness_mil { get; set; }
        public double AmbientTemperature { get; set; }
        public double TemperatureRise { get; set; }
        public RT_PCB.TRoughnessModelType RoughnessModelType { get; set; }
        public double SurfaceRoughness { get; set; }
        public double RoughnessFactor { get; set; }
    }
}
