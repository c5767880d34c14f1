namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>
/// The services the component search's plug-in hands its parts when it starts; null before.
/// </summary>
public static class ServiceFactory
{
    public static IServiceProvider Instance { get; private set; }

    public static void Init(IServiceProvider serviceProvider) => Instance = serviceProvider;
}
