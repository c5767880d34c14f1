/*
 * Serialized clearance setting: the property it applies to, its value and its default, all kept as
 * strings.
 */
namespace TeldeZa.Contracts.Serialization
{
    public class ClearancePropertyMetadata
    {
        public string Property { get; set; }

        /// <summary>
        /// The clearance itself
        /// </summary>
        public string Clearance { get; set; }

        public string DefaultClearance { get; set; }
    }
}
