namespace Melnotro.Pcb.DataModel
{
    /// <summary>
    /// The kinds of board document the host runs a wrapper in: a board or a footprint library.
    /// </summary>
    public enum BoardType
    {
        PCB,
        PCBLibrary
    }
}
