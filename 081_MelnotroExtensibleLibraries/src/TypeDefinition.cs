/*
 * Mutable type metadata: identity, base type, abstract flag, names, ordering, ordered lists of
 * property names used to build display names, and property definitions keyed by PropertyName. The
 * interface members expose these same list and collection instances through read-only views, so
 * changes made through this class appear there.
 */
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Globalization;
using System;
using System.Collections.Generic;

namespace Melnotro.ExtensibleLibraries
{
    public class TypeDefinition : ITypeDefinition
    {
        public Guid Id { get; set; }
        public Guid BaseTypeId { get; set; }
        public bool IsAbstract { get; set; }
        public string TypeName { get; set; }
        public LString DisplayName { get; set; }
        /// <summary>
        /// Resolved through the extension method, so it falls back to TypeName when DisplayName is
        /// empty.
        /// </summary>
        public string ActualDisplayName => (string)this.GetActualDisplayName();
        public LString Description { get; set; }
        public int DefaultOrdering { get; set; }
        /// <summary>
        /// The order of names in these lists is the order in which the display-name extensions join
        /// the values.
        /// </summary>
        public List<string> ShortDisplayNameProperties { get; set; } = new List<string>();
        public List<string> DisplayNameProperties { get; set; } = new List<string>();
        /// <summary>
        /// Each definition's key is read from its PropertyName by the selector passed here.
        /// </summary>
        public HashedCollection<string, IPropertyDefinition> Properties { get; set; } = new HashedCollection<string, IPropertyDefinition>(p => p.PropertyName);
        IEnumerable<string> ITypeDefinition.ShortDisplayNameProperties => ShortDisplayNameProperties;
        IEnumerable<string> ITypeDefinition.DisplayNameProperties => DisplayNameProperties;
        IReadOnlyHashedCollection<string, IPropertyDefinition> ITypeDefinition.Properties => Properties;
    }
}
