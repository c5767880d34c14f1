using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.Schema
{
    public static class ComponentFlattening
    {
        /// <summary>
        /// The single components a row stands for: a group's members (their groups opened in turn),
        /// or the component itself.
        /// </summary>
        public static IEnumerable<IBomComponent> AsFlatten(this IBomComponent component) =>
            component is IBomGroup group ? group.Components.SelectMany(AsFlatten) : new[] { component };
    }
}
