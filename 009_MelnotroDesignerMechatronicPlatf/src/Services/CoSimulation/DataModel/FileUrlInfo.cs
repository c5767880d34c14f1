/*
 * Data-contract pair of a file type name and its download URL, built in the GraphQL client from
 * each revision file.
 */
using System.Runtime.Serialization;

namespace Melnotro.Designer.Mechatronic.Platform.Services.CoSimulation.DataModel
{
    [DataContract]
    public class FileUrlInfo
    {
        [DataMember]
        public string FileType { get; set; }
        [DataMember]
        public string FileUrl { get; set; }
    }
}
