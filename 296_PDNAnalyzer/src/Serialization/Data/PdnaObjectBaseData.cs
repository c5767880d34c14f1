/*
 * Base record holding the UniqueID that the serialized net and pin objects share.
 */
using System.Runtime.Serialization;

namespace PDNAnalyzer.Serialization.Data
{
    [DataContract]
    abstract class PdnaObjectBaseData
    {
        [DataMember] public string UniqueID { get; set; }
    }
}
