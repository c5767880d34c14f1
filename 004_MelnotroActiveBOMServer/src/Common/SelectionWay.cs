namespace Melnotro.ActiveBOM.Server.Common
{
    /// <summary>
    /// How a selection change was made (SelectionChangeEventArgs): by the user in the grid, or by
    /// the program (cross-selection from the host's documents).
    /// </summary>
    public enum SelectionWay
    {
        User,
        Program
    }
}
