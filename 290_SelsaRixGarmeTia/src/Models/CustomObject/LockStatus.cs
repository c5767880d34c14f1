/*
 * Data shapes for lock state: a design id paired with a nested LockStatus, and a flat StatusEvent
 * that repeats the lock fields next to the update fields. Lock and update dates are kept as
 * strings, so any date parsing is left to whoever reads them.
 */
using Newtonsoft.Json;

namespace SelsaRix.GarmeTia.Models.CustomObject
{
    public class LockStatusDesign
    {
        [JsonProperty("_id")]
        public string Id { get; set; }

        [JsonProperty("lockStatus")]
        public LockStatus LockStatus { get; set; }
    }

    public class LockStatus
    {
        [JsonProperty("locked")]
        public bool Locked { get; set; }

        [JsonProperty("lockedby")]
        public string Lockedby { get; set; }

        [JsonProperty("lockDate")]
        public string LockDate { get; set; }
    }

    public class StatusEvent
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("updated")]
        public string Updated { get; set; }

        [JsonProperty("updated_by")]
        public string Updated_By { get; set; }

        /// <summary>
        /// A plain bool, so an event without this key reads as false, which means not locked.
        /// </summary>
        [JsonProperty("locked")]
        public bool Locked { get; set; }

        [JsonProperty("lockDate")]
        public string LockDate { get; set; }

        [JsonProperty("lockedby")]
        public string Lockedby { get; set; }
    }
}
