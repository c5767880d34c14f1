/*
 * Serialized union entry with name and index; ToString gives e.g. "Shield" Index:2.
 */
namespace TeldeZa.Contracts.Serialization
{
    public class PcbUnionMetadata
    {
        public int UnionIndex { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return $"\"{Name}\" Index:{UnionIndex}";
        }
    }
}
