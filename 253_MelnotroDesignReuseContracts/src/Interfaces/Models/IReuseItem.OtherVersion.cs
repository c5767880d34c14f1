/*
 * A tree entry that adds a list of name-value parameters and a list of snippet models.
 */
using System.Collections.Generic;

namespace Melnotro.DesignReuse.Contracts.Interfaces.Models
{
    public interface IReuseItem : IDesignReuseTreeItem
    {
        List<IReuseItemParameter> ParameterList { get; }

        List<ISnippet> ModelList { get; }
    }
}
