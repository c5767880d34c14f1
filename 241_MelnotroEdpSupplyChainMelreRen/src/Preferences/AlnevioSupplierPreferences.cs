/*
 * Keeps the Alnevio supplier preferences as one JSON settings string held in an in-memory
 * repository that AlnevioPreferenceManagerNew reads and writes. Load, LoadFromString and the
 * constructor put a JSON string into the repository and let the manager parse it. Save makes the
 * manager write through the repository, which both updates the string and stores it as the base
 * class's "Settings" property. One static lock serialises loading and saving across every
 * instance.
 */
using Melnotro.Edp.PartSource.Melnotro.Preferences;
using Melnotro.Edp.PartSource.Melnotro.PartSource;
using Melnotro.Edp.SupplyChain.Common;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders.Preferences;
using RT_ClientServerInterface;

namespace Melnotro.Edp.SupplyChain.MelreRen.Preferences
{
    public class AlnevioSupplierPreferences : SupplierPreferences
    {
        internal const string SettingPropertyName = "Settings";

        /// <summary>
        /// Static, so it is shared by every instance rather than held per object.
        /// </summary>
        private static readonly object LockObj = new object();

        private readonly InternalPreferenceRepository repository;

        public AlnevioPreferenceManagerNew PreferenceManager { get; }

        /// <summary>
        /// Returns the JSON last loaded or saved through the repository.
        /// </summary>
        public string Settings => repository.LoadSettings();

        public AlnevioSupplierPreferences(IClient client) : base(client)
        {
            repository = new InternalPreferenceRepository(this);
            PreferenceManager = new AlnevioPreferenceManagerNew(repository);
            // Preference is still null at this point, so this call triggers Load from the stored
            // property.
            GetPreferences();
        }

        public override string GetSupplierName()
        {
            return AlnevioPartSource.AlnevioPartSourceName;
        }

        public AlnevioPreference Preference { get; private set; }

        public override void Load(string path = null)
        {
            lock (LockObj)
            {
                // A stored property that is absent yields string.Empty. The path parameter lets a
                // caller read from another settings location, as the previous-version import does.
                var settings = GetProperty(path, GetSupplierName(), SettingPropertyName, string.Empty);
                Preference = LoadPreferenceFromJson(settings);
            }
        }

        public override void LoadFromString(string data)
        {
            lock (LockObj)
            {
                Preference = LoadPreferenceFromJson(data);
            }
        }

        public override void Save()
        {
            lock (LockObj)
            {
                PreferenceManager.SavePreference();
            }
        }

        private AlnevioPreference LoadPreferenceFromJson(string json)
        {
            // The repository is filled first because PreferenceManager parses whatever JSON the
            // repository currently holds.
            repository.Settings = json;
            return PreferenceManager.GetPreferences();
        }

        public AlnevioPreference GetPreferences()
        {
            // Preference serves only as a loaded flag here; the value returned comes from
            // PreferenceManager.
            if (Preference == null)
            {
                Load();
            }
            return PreferenceManager.GetPreferences();
        }

        /// <summary>
        /// Connects the preference manager to the base class storage. Reads come from the in-memory
        /// string, and saves update it and persist it under SettingPropertyName.
        /// </summary>
        internal class InternalPreferenceRepository : IPreferenceRepository
        {
            public string Settings { get; set; }


            private readonly SupplierPreferences supplierPreferences;

            public InternalPreferenceRepository(SupplierPreferences supplierPreferences)
            {
                this.supplierPreferences = supplierPreferences;
            }

            public string LoadSettings()
            {
                return Settings;
            }

            public void SaveSettings(string settings)
            {
                Settings = settings;
                supplierPreferences.SetProperty(SettingPropertyName, settings);
            }
        }
    }
}
