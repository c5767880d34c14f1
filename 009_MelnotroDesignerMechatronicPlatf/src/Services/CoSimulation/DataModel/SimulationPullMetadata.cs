/*
 * Data-contract shape of revision metadata parsed from the JSON string stored with each revision.
 * Json.NET matches its fields to the Metadata object the push requests build without regard to
 * case.
 */
using System.Runtime.Serialization;

namespace Melnotro.Designer.Mechatronic.Platform.Services.CoSimulation.DataModel
{
    [DataContract]
    public class SimulationPullMetadata
    {
        [DataMember]
        public string ProjectType { get; set; }
        [DataMember]
        public string Revision { get; set; }
        [DataMember]
        public string Comment { get; set; }
        [DataMember]
        public SimulationFileInfo SimulationFiles { get; set; }
    }
}
