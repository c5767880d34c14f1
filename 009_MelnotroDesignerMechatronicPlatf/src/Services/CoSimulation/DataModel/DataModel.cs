/*
 * Data-contract shapes for pushing and pulling co-simulation data. A push request nests its
 * metadata as an object. A pull response carries metadata as a string under the wire name
 * "Metadata", and its typed Metadata property is skipped by the serializer, so something else must
 * fill it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melnotro.Designer.Mechatronic.Platform.Services.CoSimulation.DataModel
{
    [DataContract]
    public class SimulationPushMetadata
    {
        [DataMember]
        public string ProjectType { get; set; }
        [DataMember]
        public string Revision { get; set; }
        [DataMember]
        public string Comment { get; set; }
        [DataMember]
        public Dictionary<string, string> SimulationFiles { get; set; }
    }

    [DataContract]
    public class SimulationPushRequest
    {
        [DataMember]
        public string ProjectID { get; set; }
        [DataMember]
        public string Domain { get; set; }
        [DataMember]
        public SimulationPushMetadata Metadata { get; set; }
        /// <summary>
        /// These two lack DataMember, so DataContractSerializer leaves them out of the request.
        /// </summary>
        public string CreatedBy { get; set; }
        public System.DateTime CreatedAt { get; set; }
    }

    [DataContract]
    public class SimulationPullResponse
    {
        [DataMember]
        public string ProjectID { get; set; }
        [DataMember]
        public string Domain { get; set; }
        /// <summary>
        /// The wire name stays "Metadata" while the property is MetadataStr, so the raw string is
        /// what gets deserialized.
        /// </summary>
        [DataMember(Name = "Metadata")]
        public string MetadataStr { get; set; }
        [IgnoreDataMember]
        public SimulationPullMetadata Metadata { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }
        [DataMember]
        public System.DateTime CreatedAt { get; set; }
        [DataMember]
        public string DataURL { get; set; }
        [DataMember]
        public List<FileUrlInfo> FilesUrlInfo { get; set; }
    }
}
