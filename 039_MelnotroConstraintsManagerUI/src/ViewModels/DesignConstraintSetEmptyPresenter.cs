/*
 * Provides one shared, property-less presenter instance through the static Empty property for
 * binding.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.ConstraintsManager.UI.ViewModels
{
    public class DesignConstraintSetEmptyPresenter : NotifyPropertyChangedBase
    {
        public static DesignConstraintSetEmptyPresenter Empty { get; } = new DesignConstraintSetEmptyPresenter();
    }
}
