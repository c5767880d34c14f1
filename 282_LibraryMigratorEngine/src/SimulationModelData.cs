/*
 * Plain, mutable holder for a simulation model's text fields and its named parameters; it has no
 * behavior.
 */
using System.Collections.Generic;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// A component's simulation model as its simulation parameters describe it.
    /// </summary>
    public class SimulationModelData
    {
        public string Kind { get; set; }
        public string SubKind { get; set; }
        public string SpicePrefix { get; set; }
        public string ExcludedParts { get; set; }
        public string Netlist { get; set; }
        public string PortMap { get; set; }
        public string Description { get; set; }
        public string FilePath { get; set; }
        /// <summary>
        /// Created once and get-only. A list of pairs keeps insertion order and allows repeated
        /// names, which a dictionary would not.
        /// </summary>
        public List<KeyValuePair<string, string>> Parameters { get; } = new List<KeyValuePair<string, string>>();
    }
}
