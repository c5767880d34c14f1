namespace Melnotro.Designer.SystemDesign.Implementation.Hosting
{
    /// <summary>
    /// Represents constant values which are used to hosting functionality.
    /// </summary>
    public static class HostingConstants
    {
        /// <summary>
        /// Represents the Drawing Product name which is used to find the drawing in the workspace.
        /// </summary>
        public const string ProductName = "System Designer";
    }
}
