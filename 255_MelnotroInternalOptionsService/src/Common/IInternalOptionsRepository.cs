using System.Collections.Generic;

namespace Melnotro.InternalOptions.Service.Common
{
    /// <summary>
    /// The internal options as the options page reads and writes them: the registered names, each
    /// option's type name ("bool", "string", "int", "double"), description, stage, value and
    /// default, and whether beta and dev features are enabled and allowed.
    /// </summary>
    public interface IInternalOptionsRepository
    {
        IEnumerable<string> GetOptions();

        string GetOptionType(string optionName);

        string GetOptionDescription(string optionName);

        bool GetOptionBetaState(string optionName);

        bool GetOptionDevState(string optionName);

        bool GetOptionReleasedState(string optionName);

        T ReadValue<T>(string optionName);

        T ReadDefaultValue<T>(string optionName);

        void WriteValue<T>(string optionName, T value);

        bool GetIsBetaFeaturesEnabled();

        bool GetIsDevFeaturesEnabled();

        bool GetAllowBetaFeatures();

        void SetAllowBetaFeatures(bool value);
    }
}
