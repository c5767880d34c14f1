/*
 * Tree-item contract that adds mutable lists of parameters and snippet models.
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
