using Melnotro.Controls.Wpf;
using Melnotro.WhereUsed.Interfaces;

namespace Melnotro.DesignReuse.UI.ViewModels
{
    /// <summary>
    /// One place where a reuse item is used, as the item's details list it.
    /// </summary>
    public class WhereUsedViewModel : NotifyPropertyChangedBase
    {
        public WhereUsedViewModel(IWhereUsedData data)
        {
            Data = data;
        }

        public IWhereUsedData Data { get; }
    }
}
