/*
 * Base type for action panels; UpdateActions is a hook that does nothing unless overridden.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Details
{
    public abstract class ActionsBaseViewModel : NotifyPropertyChangedBase
    {
        public virtual void UpdateActions()
        {
        }
    }
}
