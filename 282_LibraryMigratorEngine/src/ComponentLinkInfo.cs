using System.Runtime.Serialization;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// This class holds the information required to re-link footprints with the components when
    /// migrating from standard schematic library to integrated library.
    /// </summary>
    [DataContract]
    public class ComponentLinkInfo
    {
        /// <summary>
        /// Gets or sets the associated footprint
        /// </summary>
        [DataMember]
        public FootprintInfo Footprint { get; set; }
    }
}
