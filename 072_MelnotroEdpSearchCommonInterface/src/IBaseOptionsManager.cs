namespace Melnotro.Edp.Search.Common.Interfaces;

/// <summary>
/// A search's settings in the host's options: values by section and key, stored as JSON.
/// </summary>
public interface IBaseOptionsManager
{
    T Load<T>(string section, string key, T defaultValue = default);

    void Save<T>(string section, string key, T value);

    bool IsSettingExist(string section, string key);
}
