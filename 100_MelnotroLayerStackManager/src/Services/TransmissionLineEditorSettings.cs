/*
 * Holds two editor flags: force correction and reset coplanar reference layers.
 */
namespace Melnotro.LayerStackManager.Services
{
    public class TransmissionLineEditorSettings
    {
        public bool ForceCorrection { get; set; }
        public bool ResetCoplanarReferenceLayers { get; set; }
    }
}
