/*
 * Lets callers raise a change notification by property name, defaulting to null.
 */
using System.Runtime.CompilerServices;

namespace Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.Models
{
    public interface IExplicitPropertyChanged
    {
        void RaisePropertyChanged(string propertyName = null);
    }
}
