/*
 * List of enum value DTOs, given a collection data contract so that each item serializes as an
 * element named Enum in the library namespace.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melnotro.ExtensibleLibraries.Service
{
    [CollectionDataContract(Namespace = "http://schemas.example/ns/Data/ExtensibleLibraries", ItemName = "Enum")]
    public class EnumValueCollection : List<EnumValueDto>
    {
        public EnumValueCollection() { }
        public EnumValueCollection(IEnumerable<EnumValueDto> items) : base(items) { }
    }
}
