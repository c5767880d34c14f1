namespace SDKImporter.Preferences
{
    /// <summary>
    /// An importer's preferences, kept in the host's options store under the importer's server
    /// name (e.g. "Importer_LTSpice"), by section and name.
    /// </summary>
    class PreferencesManager
    {
        private readonly IClientAPI_Interface clientApi;
        private readonly string serverName;

        public PreferencesManager(IClientAPI_Interface clientApi, string serverName)
        {
            this.clientApi = clientApi;
            this.serverName = serverName;
        }

        public bool ReadBool(string section, string name, bool defaultValue)
        {
            return clientApi.GetOptionsManager().GetOptionsReader(serverName).ReadBoolean(section, name, defaultValue);
        }

        public string ReadString(string section, string name, string defaultValue)
        {
            return clientApi.GetOptionsManager().GetOptionsReader(serverName).ReadString(section, name, defaultValue);
        }

        /// <summary>
        /// The names of the values stored in a section (the reader hands them out as name=value).
        /// </summary>
        public List<string> GetParamNames(string section)
        {
            var values = clientApi.GetOptionsManager().GetOptionsReader(serverName).ReadAllValues(section);
            var names = new List<string>();
            for (int i = 0; values != null && i < values.GetCount(); i++)
            {
                var item = values.GetItem(i);
                int separator = item.IndexOf('=');
                names.Add(separator < 0 ? item : item.Substring(0, separator));
            }
            return names;
        }

        public void WriteBool(string section, string name, bool value)
        {
            clientApi.GetOptionsManager().GetOptionsWriter(serverName).WriteBoolean(section, name, value);
        }

        public void WriteString(string section, string name, string value)
        {
            clientApi.GetOptionsManager().GetOptionsWriter(serverName).WriteString(section, name, value);
        }
    }
}
