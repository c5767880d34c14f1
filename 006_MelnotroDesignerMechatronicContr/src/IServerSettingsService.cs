/*
 * Contract for server-side settings. The generic getters read a value by key and return false or
 * null when none is found. The typed getters expose specific component recognition and model
 * naming settings. Reset puts the instance back into an uninitialized state.
 */
namespace Melnotro.Designer.Mechatronic.Contracts;

/// <summary>
/// Compiles known server settings and allows generic value retrievals.
/// </summary>
public interface IServerSettingsService
{
    #region Value getters

    /// <summary>
    /// Returns a boolean value of the provided setting key, returning false if no value could be determined.
    /// </summary>
    /// <param name="keyName"></param>
    /// <returns></returns>
    bool GetBoolSettingValue(string keyName);

    /// <summary>
    /// Returns a string value of the provided setting key; If the key is not found a null is returned.
    /// </summary>
    /// <param name="keyName"></param>
    /// <returns></returns>
    string? GetStringSettingValue(string keyName);
    #endregion Value getters

    #region Typed getters

    /// <summary>
    /// Several typed getters share names with keys in MCADServerSettingKeys, such as
    /// EnableComponentsRecognition and ComponentModelNamingCustomPropertyName.
    /// </summary>
    bool EnableComponentsRecognition { get; }

    string? CompanyComponentId { get; }

    string? ECompanyComponentId { get; }

    string? MCompanyComponentId { get; }

    bool UseNativeMCADModels { get; }

    string? DMSComponentName { get; }

    ComponentRecognitionType ComponentRecognitionType { get; }

    ComponentModelNamingType ComponentModelNamingType { get; }

    string? ComponentModelNamingCustomPropertyName { get; }

    #endregion Typed getters

    /// <summary>
    /// Resets this instance to its default state, i.e. to an uninitialized state.
    /// </summary>
    void Reset();
}
