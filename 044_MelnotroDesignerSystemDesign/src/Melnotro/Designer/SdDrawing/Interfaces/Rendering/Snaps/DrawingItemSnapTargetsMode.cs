namespace Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps
{
    /// <summary>
    /// How drawing item will offer snap points.
    /// </summary>
    public enum DrawingItemSnapTargetsMode
    {
        /// <summary>
        /// The drawing item provides simple snap points list, with linear search.
        /// </summary>
        Simple,
        
        /// <summary>
        /// Drawing item would use quad tree to implement snap areas and snap points partitioning. This may be useful when snapping to a lot of objects quickly is necessary, because quad tree search is O(log(N)).
        /// </summary>
        PartitioningTree
    }
}
