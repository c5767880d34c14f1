/*
 * Data-contract holder for two file names, EDB and PDF, read from the SimulationFiles part of
 * revision metadata.
 */
using System.Runtime.Serialization;

namespace Melnotro.Designer.Mechatronic.Platform.Services.CoSimulation.DataModel
{
    [DataContract]
    public class SimulationFileInfo
    {
        [DataMember]
        public string EDB { get; set; }
        [DataMember]
        public string PDF { get; set; }
    }
}
