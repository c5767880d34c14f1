/*
 * List of property names, given a collection data contract so that each name serializes as an
 * element named Property in the library namespace.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melnotro.ExtensibleLibraries.Service
{
    [CollectionDataContract(Namespace = "http://schemas.example/ns/Data/ExtensibleLibraries", ItemName = "Property")]
    public class PropertyNameCollection : List<string>
    {
        public PropertyNameCollection() { }
        public PropertyNameCollection(IEnumerable<string> items) : base(items) { }
    }
}
