/*
 * Serialized flags shared by primitives.
 */
namespace TeldeZa.Contracts.Serialization
{
    public class PcbPrimitiveMetadata
    {
        public bool IsKeepOut { get; set; }

        public int UnionIndex { get; set; }

        /// <summary>
        /// False is the default, so only a keep-out primitive writes this field.
        /// </summary>
        public bool ShouldSerializeIsKeepOut()
        {
            return IsKeepOut;
        }

        /// <summary>
        /// Only positive indexes are written; 0 and negative values are left out.
        /// </summary>
        public bool ShouldSerializeUnionIndex()
        {
            return UnionIndex > 0;
        }
    }
}
