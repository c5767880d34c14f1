/*
 * A supplier record with a name, a long id, a preferred flag and aliases, cloned through
 * ICloneable.
 */
using System;
using System.Collections.Generic;
namespace Melnotro.Alnevio.Dto
{
    public class Supplier : ICloneable
    {
        public string SupName { get; set; }
        public long SupId { get; set; }
        public bool IsPreferred { get; set; }
        public List<string> Aliases { get; set; }

        /// <summary>A copy whose alias list is its own.</summary>
        public object Clone()
        {
            // Strings are immutable, so sharing them does not link the two objects. A null alias
            // list stays null rather than becoming empty.
            return new Supplier
            {
                SupName = SupName,
                SupId = SupId,
                IsPreferred = IsPreferred,
                Aliases = Aliases == null ? null : new List<string>(Aliases)
            };
        }
    }
}
