/*
 * List of property value DTOs, given a collection data contract so that each item serializes as an
 * element named Property in the library namespace.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melnotro.ExtensibleLibraries.Service
{
    [CollectionDataContract(Namespace = "http://schemas.example/ns/Data/ExtensibleLibraries", ItemName = "Property")]
    public class PropertyValueCollection : List<PropertyValueDto>
    {
        public PropertyValueCollection() { }
        public PropertyValueCollection(IEnumerable<PropertyValueDto> items) : base(items) { }
    }
}
