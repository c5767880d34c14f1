/*
 * Keeps one settings object of type T per process, loaded from an XML file under the user's
 * application data folder and written back on save. The static constructor resolves the path and
 * loads the file once per closed type T, so every instance of ConfigurationStore<T> reads and
 * replaces the same static state. Loading goes through CustomXmlSerializer and then decodes the
 * stored password. Saving encodes the password on a clone, writes the file, swaps in the new
 * object and raises ConfigurationSaved.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.ConfigurationStore.Properties;
using SelsaRix.ConfigurationStore.Enums;

namespace SelsaRix.ConfigurationStore
{
    public class ConfigurationStore<T> where T : ConfigurationModel, new()
    {
        private static string _cfgFullFilePath;
        private static T _configuration;
        /// <summary>
        /// Raised after each successful save with the new configuration; being static, it reports
        /// saves from any instance with the same T.
        /// </summary>
        public static event Action<T> ConfigurationSaved;
        static ConfigurationStore()
        {
            _cfgFullFilePath = GetFullFilePath();
            _configuration = LoadConfiguration();
        }

        /// <summary>
        /// Base64 of the UTF-8 bytes, reversed by DecodeString; null or empty input gives an empty
        /// string in both directions.
        /// </summary>
        protected static string EncodeString(string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
                return string.Empty;

            return Convert.ToBase64String(Encoding.UTF8.GetBytes(inputString));
        }

        protected static string DecodeString(string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
                return string.Empty;

            return Encoding.UTF8.GetString(Convert.FromBase64String(inputString));
        }

        private static string GetFullFilePath()
        {
            // For a T named "DemoConfigurationModel" the folder name is "Demo", giving
            // ApplicationData\SelsaRix\Demo\SelsaRixSettings.xml.
            string cadName = typeof(T).Name.Replace("ConfigurationModel", string.Empty);
            string subFolderName = string.Format("SelsaRix\\{0}\\SelsaRixSettings.xml", cadName);
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), subFolderName);
        }

        private static T LoadConfiguration()
        {
            // This default instance is the result when no file exists; if opening or deserializing
            // throws, it is returned at once without the password decoding below.
            T cfg = Activator.CreateInstance<T>();
            try
            {
                XmlSerializer serializer = new CustomXmlSerializer<T>();
                if (File.Exists(_cfgFullFilePath))
                {
                    using (FileStream fs = new FileStream(_cfgFullFilePath, FileMode.Open))
                    {
                        cfg = (T)serializer.Deserialize(fs);
                    }
                }
            }
            catch (Exception)
            {
                //Suppressing Exception
                return cfg;
            }

            // The file holds the password Base64-encoded, so the loaded object carries it in plain
            // form.
            cfg.UserPassword = DecodeString(cfg.UserPassword);
            return cfg;
        }

        public T Configuration
        {
            get { return _configuration; }
            protected set { _configuration = value; }
        }

        public string ConfigurationFolder
        {
            get { return Path.GetDirectoryName(_cfgFullFilePath); ; }
        }

        public string UserLogin
        {
            get
            {
                if (_configuration == null)
                    return string.Empty;

                return _configuration.UserLogin;
            }

        }

        public string UserPassword
        {
            get
            {
                if (_configuration == null)
                    return string.Empty;

                return _configuration.UserPassword;
            }
        }

        public string ApiUrl
        {
            get
            {
                // Falls back to the DefaultSelsaRixUrl resource when nothing is loaded or UrlApi
                // is empty or whitespace.
                if ((_configuration == null) || (string.IsNullOrWhiteSpace(_configuration.UrlApi)))
                    return Resources.DefaultSelsaRixUrl;

                return _configuration.UrlApi;
            }
        }

        public string ConfigurationFullFilePath
        {
            get { return _cfgFullFilePath; }
        }

        public EBOMType BOMtype
        {
            get { return Configuration.BOMtype; }
        }

        public bool DebugMode
        {
            get
            {
                // The stored DebugMode is a number, and only the value 1 counts as on.
                if ((_configuration != null) && (_configuration.DebugMode == 1))
                    return true;

                return false;
            }
        }

        public int LogLevel
        {
            get { return _configuration.LogLevel; }
        }

        public virtual T GetConfiguration()
        {
            return _configuration;
        }

        public virtual bool SaveConfiguration(T configuration)
        {
            bool finalResult = false;
            // Encoding a clone leaves the caller's object, which becomes the shared configuration
            // below, holding the plain password.
            T configurationForStoring = (T)configuration.Clone();

            configurationForStoring.UserPassword = EncodeString(configurationForStoring.UserPassword);

            try
            {
                string configurationFullFilePath = Path.GetDirectoryName(_cfgFullFilePath);
                if (!string.IsNullOrEmpty(configurationFullFilePath))
                    Directory.CreateDirectory(configurationFullFilePath);

                // Written with the plain XmlSerializer, so properties are stored under their
                // standard element names.
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (TextWriter textWriter = new StreamWriter(_cfgFullFilePath))
                {
                    serializer.Serialize(textWriter, configurationForStoring);
                }

                // The shared state and the event change only after the file is written, so a
                // failed write leaves the previous configuration in place.
                Configuration = configuration;
                ConfigurationSaved?.Invoke(Configuration);

                finalResult = true;
            }
            catch (Exception)
            {
                // Failures are rethrown, so the method returns true whenever it returns at all.
                throw;
            }

            return finalResult;
        }

        public bool SaveConfiguration()
        {
            return SaveConfiguration(_configuration);
        }
    }
}
