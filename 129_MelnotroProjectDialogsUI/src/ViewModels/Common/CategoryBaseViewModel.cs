/*
 * Abstract base for a project category entry: derived classes supply its name, category type and
 * location, while Select, which can be overridden, and UnSelect set and clear the shared selection
 * flag.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Enums;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common;

public abstract class CategoryBaseViewModel : NotifyPropertyChangedBase
{
    public bool Selected { get; private set; }
    public abstract string Name { get; }
    public abstract ProjectCategoryType CategoryType { get; }
    public abstract LocationType Location { get; }

    public virtual void Select() => Selected = true;

    public void UnSelect() => Selected = false;

    /// <summary>
    /// Every category is shown unless a derived class overrides this.
    /// </summary>
    public virtual bool IsShown => true;
}
