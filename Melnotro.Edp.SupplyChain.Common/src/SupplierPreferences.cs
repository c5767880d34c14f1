using RT_ClientServerInterface;

namespace Melnotro.Edp.SupplyChain.Common
{
    /// <summary>
    /// A supplier's preferences, kept in the client's options of the integrated library server: one
    /// section per supplier (named by <see cref="GetSupplierName"/>), one value per property.
    /// </summary>
    public abstract class SupplierPreferences
    {
        public const string ServerName = "IntegratedLibrary";

        protected IClient Client { get; }

        protected SupplierPreferences(IClient client)
        {
            Client = client;
        }

        public abstract string GetSupplierName();

        /// <summary>A null path reads the current options; a path reads the options stored there.</summary>
        public abstract void Load(string path = null);

        public abstract void LoadFromString(string data);

        public abstract void Save();

        /// <summary>
        /// The value of a property; the default when there are no options or no such value.
        /// </summary>
        public string GetProperty(string path, string section, string name, string defaultValue)
        {
            var optionsManager = Client?.GetOptionsManager();
            var reader = path == null
                ? optionsManager?.GetOptionsReader(ServerName)
                : optionsManager?.GetOptionsReader_FromRegistry(path);
            return reader?.ReadString(section, name, defaultValue) ?? defaultValue;
        }

        public void SetProperty(string name, string value)
        {
            Client?.GetOptionsManager()?.GetOptionsWriter(ServerName)?.WriteString(GetSupplierName(), name, value);
        }

        /// <summary>
        /// The supplier's settings as the enterprise (global) options hold them; false when they hold
        /// none, and the user's own options apply.
        /// </summary>
        public bool TryGetEnterpriseOptions(out string options)
        {
            var reader = Client?.GetOptionsManager()?.GetGlobalOptionsReader(ServerName);
            options = reader?.ReadString(GetSupplierName(), EnterpriseOptionsName, string.Empty);
            return !string.IsNullOrEmpty(options);
        }

        public const string EnterpriseOptionsName = "EnterpriseOptions";
    }
}
