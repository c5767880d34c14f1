namespace Melnotro.Designer.SystemDesign.Helpers
{
    /// <summary>
    /// Names of the system parameters the system designer keeps on its objects' stored records (not
    /// shown as user parameters).
    /// </summary>
    public static class SystemParametersHelper
    {
        /// <summary>
        /// The parameter an entry's or component's termination type is stored under. The name is
        /// not known from a stored file in this tree; it is the member's own name.
        /// </summary>
        public const string TerminationTypeParameterName = "TerminationType";
    }
}
