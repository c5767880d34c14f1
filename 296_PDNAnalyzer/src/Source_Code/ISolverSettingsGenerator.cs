namespace PDNAnalyzer.Source_Code
{
    /// <summary>
    /// Interface for generating solver configuration files and component identification
    /// </summary>
    internal interface ISolverSettingsGenerator
    {
        /// <summary>
        /// Generates a solver settings file with the specified filename
        /// </summary>
        /// <param name="fileName">Path and name for the generated settings file</param>
        void GenerateSettingsFile(string fileName);

        /// <summary>
        /// Builds a collection of virtual component identifiers from internal models
        /// </summary>
        /// <returns>Enumerable collection of VirtualCompId objects</returns>
        IEnumerable<VirtualCompId> BuildVirtualCompIds();
    }
}
