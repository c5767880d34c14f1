namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// Layer type enum is used as rule scope kind filter type.
    /// </summary>
    public enum LayerTypeEnum
    {
        /// <summary>
        /// None signal layers (internal or plane).
        /// </summary>
        None = 0, 
        
        /// <summary>
        /// Top signal layer.
        /// </summary>
        TopLayer,
        
        /// <summary>
        /// Middle signal layer.
        /// </summary>
        MidLayer,
        
        /// <summary>
        /// Bottom signal layer.
        /// </summary>
        BottomLayer
    }
}
