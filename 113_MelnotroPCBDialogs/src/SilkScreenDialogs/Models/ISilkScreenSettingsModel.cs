/*
 * Silk screen processing options: which objects to act on, overlay layer scope, the action for
 * fills and regions, three lengths as LengthValue, and five boolean switches. SilkScreenObjectType
 * below limits the choice to All or Selected.
 */
using Melnotro.Data.Dimensional;
using RT_PCB;

namespace Melnotro.PCB.Dialogs.SilkScreenDialogs.Models
{
    public interface ISilkScreenSettingsModel
    {
        SilkScreenObjectType SilkScreenObjectType { get; set; }        
        TOverlayLayerScope OverlayLayer { get; set; }
        TProcessAction FillAndRegionAction { get; set; }
        LengthValue MinimumRemainingLength { get; set; }
        LengthValue ClearanceDistance { get; set; }
        LengthValue AutoMoveMaxDistance { get; set; }
        bool AutoMoveText { get; set; }
        bool DeleteOutsideBoardShape { get; set; }        
        bool ClipLockedComponents { get; set; }        
        bool UseDesignRules { get; set; }
        bool UseClearanceToExposedCopper { get; set; }
    }

    public enum SilkScreenObjectType
    {
        All,
        Selected
    }
}
