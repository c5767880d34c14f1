/*
 * Board-level serialized metadata: length unit, origin and list of unions.
 */
using System.Collections.Generic;

namespace TeldeZa.Contracts.Serialization
{
    public class PcbBoardMetadata
    {
        public string LengthUnit { get; set; }
        public string BoardOrigin { get; set; }

        public List<PcbUnionMetadata> Unions { get; } = new List<PcbUnionMetadata>();

        /// <summary>
        /// Newtonsoft.Json convention method; the always-present Unions list is left out of the
        /// output while it is empty.
        /// </summary>
        public bool ShouldSerializeUnions()
        {
            return Unions.Count > 0;
        }
    }
}
