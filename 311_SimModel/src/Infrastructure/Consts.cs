namespace SimModel.Infrastructure
{
    /// <summary>
    /// Provides constants.
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// The integrated library extension.
        /// </summary>
        public const string IntLibExtension = ".IntLib";

        /// <summary>
        /// The model type simulation
        /// </summary>
        public const string ModelTypeSim = "SIM";
    }
}
