/*
 * List of child property metadata DTOs, given a collection data contract so that each item
 * serializes as an element named Property in the library namespace.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melnotro.ExtensibleLibraries.Service
{
    [CollectionDataContract(Namespace = "http://schemas.example/ns/Data/ExtensibleLibraries", ItemName = "Property")]
    public class ChildPropertyMetadataCollection : List<ChildPropertyMetadataDto>
    {
        public ChildPropertyMetadataCollection() { }
        public ChildPropertyMetadataCollection(IEnumerable<ChildPropertyMetadataDto> items) : base(items) { }
    }
}
