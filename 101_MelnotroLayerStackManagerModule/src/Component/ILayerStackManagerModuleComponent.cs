namespace Melnotro.LayerStackManager.Module.Component
{
    /// <summary>
    ///     Encapsulates main LayerStackManager DXP module component's functionality.
    /// </summary>
    public interface ILayerStackManagerModuleComponent
    {
        /// <summary>
        /// The host module this component runs under.
        /// </summary>
        ILayerStackManagerDxpModule DxpModule { get; }
    }
}
