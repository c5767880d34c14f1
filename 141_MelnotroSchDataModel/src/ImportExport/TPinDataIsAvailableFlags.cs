namespace Melnotro.Sch.DataModel.ImportExport
{
    /// <summary>
    /// The option bits of a pin's custom name and designator data in the library format, as the
    /// importer reads them: a custom position, its rotation anchor, its relative rotation (two
    /// bits) and a custom font.
    /// </summary>
    [System.Flags]
    public enum TPinDataIsAvailableFlags : byte
    {
        PositionMode_Available = 0x01,
        RotationAnchor_Available = 0x02,
        CustomRelativeRotation_Mask = 0x0C,
        FontMode_Available = 0x10
    }
}
