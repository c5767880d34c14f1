/*
 * One named entry with a single value and a value list; arrays of these go to the repository's
 * text savers.
 */
using System.Collections.Generic;

namespace Melnotro.VariantManager.Contracts.Arguments
{
    public struct SaveVariantArg
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public List<string> Values { get; set; }
    }
}
