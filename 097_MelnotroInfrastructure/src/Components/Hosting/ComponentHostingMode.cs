namespace Melnotro.Infrastructure.Components.Hosting
{
    /// <summary>
    /// How the components run: inside a native program, as a host module, or with a UI of their own.
    /// </summary>
    public enum ComponentHostingMode
    {
        Native,
        Module,
        Ui
    }
}
