using Melnotro.Infrastructure.Components.Hosting;
using System.Windows;

namespace Melnotro.Infrastructure.Wpf.Components.Hosting
{
    /// <summary>
    /// What a program hosting UI components gives them: what any hosting provider tells (the
    /// component id, where user data lives, whether a GUI exists ...), the current theme's name, and
    /// the resource dictionary their resources are merged into.
    /// </summary>
    public interface IUIComponentHostingProvider : IComponentHostingProvider
    {
        string ThemeName { get; }

        ResourceDictionary Resources { get; }
    }
}
