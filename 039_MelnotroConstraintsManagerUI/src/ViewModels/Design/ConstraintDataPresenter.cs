/*
 * Wraps an IConstraintData model for display, and delegates its text, equality and hash code to
 * that model, so that two presenters over equal models count as the same item.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.Controls.Wpf;

namespace Melnotro.ConstraintsManager.UI.ViewModels.Design;

public class ConstraintDataPresenter : NotifyPropertyChangedBase
{
    public ConstraintDataPresenter(IConstraintData model)
    {
        Model = model;
    }

    public override string ToString()
    {
        return Model.ToString();
    }

    public IConstraintData Model { get; }

    /// <summary>
    /// Any non-presenter, including null, is unequal; GetHashCode also uses the model, which keeps
    /// hashed lookups consistent with this.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (obj is not ConstraintDataPresenter cdp)
        {
            return false;
        }

        return cdp.Model.Equals(Model);
    }

    public override int GetHashCode()
    {
        return Model.GetHashCode();
    }
}
