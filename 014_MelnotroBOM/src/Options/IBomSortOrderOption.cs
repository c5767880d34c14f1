using System.ComponentModel;

namespace Melnotro.BOM.Options
{
    /// <summary>
    /// Parameter order and direction used for sorting.
    /// </summary>
    public interface IBomSortOrderOption : IParameterListOption<ListSortDirection>
    {
    }
}
