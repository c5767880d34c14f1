/*
 * Stores typed settings as JSON strings in the client's options store under a section and key for
 * one server name. The reader and writer are fetched once in the constructor, so GlobalVars.Client
 * must already be available when this is built. Load deserializes the stored text, and Save
 * serializes the value and writes it.
 */
using Newtonsoft.Json;
using RT_ClientServerInterface;
using DXP;
using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.Search.Common.X2.Options
{
    public class BaseOptionsManager : IBaseOptionsManager
    {
        private const string OldSettingsPath = @"";

        private readonly IOptionsReader reader;
        private readonly IOptionsWriter writer;

        public BaseOptionsManager(string serverName)
        {
            var clientOptionsManager = GlobalVars.Client.GetOptionsManager();

            reader = clientOptionsManager.GetOptionsReader(serverName, OldSettingsPath);
            writer = clientOptionsManager.GetOptionsWriter(serverName);
        }

        public T Load<T>(string section, string key, T defaultValue = default)
        {
            // Passing null as the reader's default lets a missing key be told apart from a stored
            // value. For example, a stored "42" makes Load<int> return 42, while a missing key
            // returns defaultValue.
            var stringValue = reader.ReadString(section, key, null);

            return stringValue == null
                ? defaultValue
                : JsonConvert.DeserializeObject<T>(stringValue);
        }

        public void Save<T>(string section, string key, T value)
        {
            // A null value is written as the JSON text "null", which Load later turns back into
            // default(T).
            var stringValue = JsonConvert.SerializeObject(value);
            writer.WriteString(section, key, stringValue);
        }

        public bool IsSettingExist(string section, string key)
        {
            return reader.ValueExists(section, key);
        }
    }
}
