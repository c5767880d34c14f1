namespace Melnotro.Dxp.Classes.Wpf;

/// <summary>
/// A panel's content that hears when the panel is shown or hidden, so it can put off work while
/// hidden and do it once shown.
/// </summary>
public interface IVisibilityHandler
{
    void VisibleChanged(bool value);

    void DoAction();
}
