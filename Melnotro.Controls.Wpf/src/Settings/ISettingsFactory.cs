namespace Melnotro.Controls.Wpf.Settings
{
    /// <summary>Makes the settings manager of a component of a server.</summary>
    public interface ISettingsFactory
    {
        ISettingsManager GetSettingsManager(string componentName, string serverName);
    }
}
