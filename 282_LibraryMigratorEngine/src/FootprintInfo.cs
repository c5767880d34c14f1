using System.Runtime.Serialization;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// This class holds information about a footprint.
    /// </summary>
    [DataContract]
    public class FootprintInfo
    {
        /// <summary>
        /// Gets or sets the footprint index.
        /// </summary>
        [DataMember]
        public int FootprintIndex { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the footprint is the default.
        /// </summary>
        [DataMember]
        public bool IsDefaultFootprint { get; set; }
    }
}
