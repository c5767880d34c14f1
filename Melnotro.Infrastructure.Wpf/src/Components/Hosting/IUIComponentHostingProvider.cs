using System.Windows;

namespace Melnotro.Infrastructure.Wpf.Components.Hosting
{
    /// <summary>
    /// What a program hosting UI components gives them: whether a GUI exists, the current theme's
    /// name, and the resource dictionary their resources are merged into.
    /// </summary>
    public interface IUIComponentHostingProvider
    {
        bool IsNoGuiMode { get; }

        string ThemeName { get; }

        ResourceDictionary Resources { get; }
    }
}
