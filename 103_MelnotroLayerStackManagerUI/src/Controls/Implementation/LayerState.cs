namespace Melnotro.LayerStackManager.UI.Controls.Implementation
{
    /// <summary>The state a layer's row of the layer grid shows.</summary>
    public enum LayerState
    {
        Normal
    }
}
