namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    /// <summary>
    /// Numbering starts at 1, so a zero value is not a defined pin type.
    /// </summary>
    public enum PinType
    {
        Unspec = 1,
        Power = 2,// POWER implies that if this pin is not connected to a power net, connect it to the net named “POWER”
        Ground = 3,// GROUND implies that if this pin is not connected to a ground net, connect it to the net named “GROUND
        NC = 4,// NC may be removed from the net
        In = 5,
        Out = 6,
        BI = 7,
        Tri = 8,
        Oca = 9,// Open collector
        Ocl = 10// Open Emitter
    }
}
