/*
 * Carries optional target stack and layer ids plus a force-material-update flag.
 */
namespace Melnotro.LayerStackManager.Services
{
    public class LayerEditorSettings
    {
        public Guid? StackId { get; set; }
        public Guid? LayerId { get; set; }
        public bool ForceUpdateMaterial { get; set; }
    }
}
