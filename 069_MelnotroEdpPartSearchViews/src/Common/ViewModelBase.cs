using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.PartSearch.Views
{
    /// <summary>
    /// The base of the part search's small view models (dialogs, links).
    /// </summary>
    public abstract class ViewModelBase : NotifyPropertyChangedBase
    {
    }
}
