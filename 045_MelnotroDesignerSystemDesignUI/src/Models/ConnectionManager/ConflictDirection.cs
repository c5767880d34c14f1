namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager
{
    /// <summary>
    /// The end of a connection a conflict sits on.
    /// </summary>
    public enum ConflictDirection
    {
        From,
        To,
    }
}
