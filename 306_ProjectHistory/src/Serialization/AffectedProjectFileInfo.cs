/*
 * Data contract for one affected file in a local change: its path and its status, both as strings.
 */
using System.Runtime.Serialization;

namespace ProjectHistory.Serialization
{
    [DataContract]
    public class AffectedProjectFileInfo
    {
        [DataMember]
        public string Path { get; set; }
        [DataMember]
        public string Status { get; set; }
    }
}
