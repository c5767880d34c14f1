namespace SimModel.Models
{
    /// <summary>
    /// Model source types.
    /// </summary>
    public enum ModelSource
    {
        /// <summary>
        /// Local file source type.
        /// </summary>
        Local,

        /// <summary>
        /// Library (installed libraries) source type.
        /// </summary>
        Library,

        /// <summary>
        /// Library (server libraries) source type.
        /// </summary>
        Server,

        /// <summary>
        /// Octopart source type.
        /// </summary>
        Octopart
    }
}
