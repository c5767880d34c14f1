namespace Melnotro.Sch.Interfaces.Design
{
    /// <summary>
    /// Where a harness document stands in its project: as read (valid, damaged, orphaned from its
    /// project), added or closed, a base (shallow) or extended (deep) copy, the copy a spatial
    /// analysis or a device model works on, the flattened copy built from its file.
    /// </summary>
    public enum HarnessDocumentState
    {
        None,
        Valid,
        Damaged,
        Orphaned,
        Added,
        Closed,
        Base,
        Extended,
        SpatialAnalysis,
        DeviceModel,
        HarnessDocStateFlattened,
    }
}
