/*
 * Holds no logic: every member is a settable property for a serializer to fill or read, and Items
 * nests further objects of the same type, so a report entry forms a tree.
 */
namespace TeldeZa.Serialization
{
    /// <summary>
    /// An added, removed or unchanged object as written to the report, with its property values
    /// and the objects it holds.
    /// </summary>
    public class ComparisonObject
    {
        public string DocumentId { get; set; }
        public string ObjectHandle { get; set; }
        public uint ObjectId { get; set; }
        public uint ChangeId { get; set; }
        /// <summary>
        /// Members ending in _Base and _Target come in pairs, one value for each compared side.
        /// </summary>
        public uint[] Primitives_Base { get; set; }
        public uint[] Primitives_Target { get; set; }
        public uint LayerId_Base { get; set; }
        public uint LayerId_Target { get; set; }
        public string NetName_Base { get; set; }
        public string NetName_Target { get; set; }
        public string NetHandle_Base { get; set; }
        public string NetHandle_Target { get; set; }
        public string DisplayText { get; set; }
        public string Name { get; set; }
        public string ObjectValue { get; set; }
        public string ObjectGroup { get; set; }
        public string ObjectKind { get; set; }
        public string ModificationKind { get; set; }
        public string Metadata { get; set; }
        public int ApplyPriority { get; set; }
        /// <summary>
        /// Properties and Items are arrays that stay null until set, because nothing here creates
        /// them.
        /// </summary>
        public PropertyValue[] Properties { get; set; }
        public ComparisonObject[] Items { get; set; }
    }
}
