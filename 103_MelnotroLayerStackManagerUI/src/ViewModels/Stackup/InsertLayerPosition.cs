namespace Melnotro.LayerStackManager.UI.ViewModels.Stackup;

/// <summary>Where new layers go relative to the selected one.</summary>
public enum InsertLayerPosition
{
    Below,
    Above
}
