namespace Melnotro.Designer.Mechatronic.Interfaces
{
    /// <summary>
    /// The designer's settings on this machine (the registry), as 243's local settings service
    /// exports them; the user actions and the design download hand them to the property generator.
    /// </summary>
    public interface ILocalSettings
    {
        int LoggingLevel { get; }

        bool DisableAdvancedHistory { get; }

        bool SmartSketchUpdate { get; set; }

        bool BuildRTP { get; set; }

        string PropertyGeneratorExpression { get; }

        bool ForceDemoMode { get; }

        int ParallelDownloads { get; }

        string EnvironmentOverride { get; }

        bool UseLocalCollaborationService { get; }
    }
}
