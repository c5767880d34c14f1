/*
 * Data contract for one set of local project changes: its type, creation time and creator's
 * display name, GUID and name, all as strings, plus the list of affected files.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ProjectHistory.Serialization
{
    [DataContract]
    public class ProjectLocalChangesInfo
    {
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string CreatedAt { get; set; }
        [DataMember]
        public string CreatedByDisplayName { get; set; }
        [DataMember]
        public string CreatedByGuid { get; set; }
        [DataMember]
        public string CreatedByName { get; set; }
        [DataMember]
        public List<AffectedProjectFileInfo> AffectedFiles { get; set; }
    }
}
