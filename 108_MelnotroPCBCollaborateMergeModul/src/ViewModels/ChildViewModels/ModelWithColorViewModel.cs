/*
 * Base for list items that show a name and an optional colour brush; subclasses override both
 * getters.
 */
using Melnotro.Controls.Wpf;
using System.Windows.Media;

namespace Melnotro.PCB.CollaborateMerge.Module.ViewModels.ChildViewModels;

public class ModelWithColorViewModel : NotifyPropertyChangedBase
{
    public virtual string Name { get; }
    public virtual Brush? RectangleBrush { get; }
}
