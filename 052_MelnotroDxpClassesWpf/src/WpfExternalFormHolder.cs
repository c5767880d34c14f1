using System.Windows.Forms;
using System.Windows.Forms.Integration;
using RT_ClientServerInterface;
using RT_UIThemes;

namespace Melnotro.Dxp.Classes.Wpf;

/// <summary>
/// Holds a host's external form (a provider's options page ...) in a WPF view: the form sits in
/// a Windows Forms control that a WindowsFormsHost shows (<see cref="Element"/>).
/// </summary>
public class WpfExternalFormHolder
{
    private readonly DXP.ExternalFormComponent component;

    public WpfExternalFormHolder(Control control)
    {
        Element = new WindowsFormsHost { Child = control };
        component = new DXP.ExternalFormComponent(control);
    }

    /// <summary>The WPF element to place in the view.</summary>
    public WindowsFormsHost Element { get; }

    /// <summary>Shows the form in the control; null only lets the previous form go.</summary>
    public void SetExternalForm(IExternalForm? form) => component.SetExternalForm(form);

    /// <summary>Gives the held form the host's current theme, when the form takes themes.</summary>
    public void ApplyUITheme(IUIThemeManager themeManager)
    {
        if (component.GetExternalForm() is IUIThemeSupport themed && themeManager != null)
            themed.ApplyUITheme(themeManager.CurrentUITheme());
    }
}
