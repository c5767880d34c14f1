/*
 * Stores a type's definition. Id is fixed in the constructor and every other member is set
 * afterwards. Properties are held in a collection keyed by each PropertyMetadata's Id.
 */
using System;
using System.Collections.Generic;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Globalization;

namespace Melnotro.ExtensibleLibraries.Service
{
    /// <summary>A type as the service stores it; its properties by id.</summary>
    public class TypeMetadata
    {
        public TypeMetadata(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; }
        public Guid BaseTypeId { get; set; }
        public bool IsAbstract { get; set; }
        public string TypeName { get; set; }
        public LString DisplayName { get; set; }
        public LString Description { get; set; }
        public int DefaultOrdering { get; set; }
        /// <summary>
        /// Both name lists are created once and filled in place. They refer to properties by name
        /// string, not by PropertyId.
        /// </summary>
        public List<string> ShortDisplayNameProperties { get; } = new List<string>();
        public List<string> DisplayNameProperties { get; } = new List<string>();
        public HashedCollection<PropertyId, PropertyMetadata> Properties { get; } = new HashedCollection<PropertyId, PropertyMetadata>(p => p.Id);
    }
}
