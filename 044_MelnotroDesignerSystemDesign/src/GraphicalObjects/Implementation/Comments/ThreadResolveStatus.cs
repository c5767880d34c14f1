namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Comments
{
    /// <summary>
    /// Indicates if the comment discussion is resolved or not
    /// </summary>
    public enum ThreadResolveStatus
    {
        /// <summary>
        /// Resolved comes first, so it is the default value of the enum.
        /// </summary>
        Resolved,
        Unresolved
    }
}
