namespace Melmedex.PCBObjectModel.Importer
{
    /// <summary>
    /// Units recognised by MelmedexStrToMil from a value's suffix; no suffix means Meters.
    /// </summary>
    internal enum LengthUnit
    {
        Mils,
        Millimeters,
        Meters
    }
}
