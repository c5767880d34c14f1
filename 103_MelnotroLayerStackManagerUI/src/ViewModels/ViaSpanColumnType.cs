namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>The kinds of columns of the via span view: layer numbers, one a via span, the right padding.</summary>
    public enum ViaSpanColumnType
    {
        ConductiveLayerNumber,
        ViaSpan,
        PaddingRight
    }
}
