using System.Runtime.CompilerServices;
using Melnotro.Controls.Wpf;

namespace Melnotro.ConstraintsManager.Infrastructure.Models
{
    /// <summary>
    /// Base of the models the views bind to (rules, constraint sets, scopes): they notify before and
    /// after a property changes; a model may raise the change of another (a part of a rule raises
    /// its rule's combined values).
    /// </summary>
    public abstract class EntityModel : NotifyPropertyChangedBase
    {
        public new void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(propertyName);
        }
    }
}
