/*
 * With MemberSerialization.OptIn, only the JsonProperty member is serialized, so RevisionGuid
 * never appears in the JSON.
 */
using Melnotro.SystemBOM;
using Newtonsoft.Json;

namespace Melnotro.BOM.Export.JsonCompare
{
    [JsonObject(MemberSerialization.OptIn)]
    public class SystemBomRevision
    {
        public string RevisionGuid { get; set; }

        [JsonProperty("systemBom")]
        public SystemBom SystemBom { get; set; }
    }
}
