/*
 * Contract for local settings: string and boolean values by key, each getter with a
 * caller-supplied default, plus two numeric thresholds of which one is settable.
 */
namespace Melnotro.Designer.Mechatronic.Contracts;

/// <summary>
/// Provides access to a global settings service.
/// You can use this for querying or setting global preferences.
/// </summary>
public interface ISettingsService : IApplicationSpecific
{
    decimal MaxFreePadRecognizeSizeInCoord { get; }

    decimal IgnoreComponentsSmallerThanHeight { get; set; }

    string? GetStringValue(string key, string? defaultValue = null);
    void SetStringValue(string key, string? value);
    bool GetBooleanValue(string key, bool defaultValue = false);
    void SetBooleanValue(string key, bool value);

    /// <summary>
    /// Returns object?, so callers cast to the type that their application configures.
    /// currentDesign may be omitted.
    /// </summary>
    object? ApplicationSpecificDesignDataConfiguration(ProjectData project, bool localFilesTestMode = false, IDesignData? currentDesign = null);
}
