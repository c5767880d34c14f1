using Melnotro.Edp.SupplyChain.Contracts.PartProviders.Preferences;
using Newtonsoft.Json;

namespace Melnotro.Edp.PartSource.Melnotro.Preferences
{
    /// <summary>
    /// Reads the preference from the repository's JSON settings and writes it back there. The
    /// preference read is kept and handed out until the stored settings change, so changes made to
    /// it are what <see cref="SavePreference"/> stores. Empty or unreadable settings give the default
    /// preference.
    /// </summary>
    public class AlnevioPreferenceManagerNew
    {
        private readonly IPreferenceRepository repository;
        private string settingsRead;
        private AlnevioPreference preference;

        public AlnevioPreferenceManagerNew(IPreferenceRepository repository)
        {
            this.repository = repository;
        }

        public AlnevioPreference GetPreferences()
        {
            var settings = repository.LoadSettings();
            if (preference == null || settings != settingsRead)
            {
                preference = Parse(settings) ?? AlnevioPreference.GetDefaultPreference();
                settingsRead = settings;
            }
            return preference;
        }

        public void SavePreference()
        {
            var settings = JsonConvert.SerializeObject(GetPreferences());
            repository.SaveSettings(settings);
            settingsRead = settings;
        }

        private static AlnevioPreference Parse(string settings)
        {
            if (string.IsNullOrWhiteSpace(settings))
            {
                return null;
            }
            try
            {
                return JsonConvert.DeserializeObject<AlnevioPreference>(settings);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
