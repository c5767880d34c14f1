namespace Melnotro.Dxp.Classes.Wpf;

/// <summary>
/// A panel's WPF content whose handler hears when the panel form is shown or hidden.
/// </summary>
public interface IVisibilityDependentPanel
{
    IVisibilityHandler VisibilityHandler { get; }
}
