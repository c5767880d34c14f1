using Melnotro.Controls.Wpf;

namespace Melnotro.ProjectDialogs.UI.Core
{
    /// <summary>A dialog's view model whose window lengths are bound to it.</summary>
    public abstract class DialogViewModelBase : NotifyPropertyChangedBase
    {
        /// <summary>Sets a dialog length, the given default when the value is not a usable length.</summary>
        protected void SetLengthForHeightWidth(ref double field, double value, double defaultLength, string propertyName)
        {
            Set(ref field, double.IsNaN(value) || double.IsInfinity(value) || value <= 0 ? defaultLength : value, propertyName);
        }
    }
}
