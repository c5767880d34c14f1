/*
 * Loads and saves an object of type T as JSON at a path under the user's application data folder,
 * taken from a JsonPathAttribute on T. Loading always yields an object: a fresh T when the file is
 * missing, unreadable or empty, otherwise the file's values. Saving writes indented JSON over the
 * whole file and reports failure as false.
 */
using Newtonsoft.Json;
using System;
using System.IO;

namespace SelsaRix.ConfigurationStore.JsonSerializer
{
    public class JsonPathAttribute : Attribute
    {
        /// <summary>
        /// Relative to the application data folder, since both methods combine it with that folder.
        /// </summary>
        public readonly string Path;
        public JsonPathAttribute(string path)
        {
            Path = path;
        }
    }

    public class JsonModel<T> where T : new()
    {
        public static T LoadModel()
        {
            T model = new T();
            // T must carry JsonPathAttribute: indexing [0] runs before the try, so its absence
            // throws to the caller.
            JsonPathAttribute jsonSettins = model.GetType().GetCustomAttributes(typeof(JsonPathAttribute), true)[0] as JsonPathAttribute;
            string jsonFilePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), jsonSettins.Path);
            try
            {
                if (File.Exists(jsonFilePath))
                {
                    using (FileStream fileStream = new FileStream(jsonFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // Marking every error handled skips members that fail to convert and keeps
                        // the rest; Replace makes collections built by T's constructor be replaced
                        // rather than added to.
                        var serializerSettings = new JsonSerializerSettings
                        {
                            Error = (obj, arg) => arg.ErrorContext.Handled = true,
                            ObjectCreationHandling = ObjectCreationHandling.Replace,
                        };
                        using (var reader = new StreamReader(fileStream))
                        {
                            T loaded = JsonConvert.DeserializeObject<T>(reader.ReadToEnd(), serializerSettings);
                            // DeserializeObject gives null for empty or "null" content, in which
                            // case the default model stays.
                            if (loaded != null)
                                model = loaded;
                        }
                    }
                }
            }
            catch
            {

            }

            return model;
        }

        public static bool SaveModel(T model)
        {
            JsonPathAttribute jsonSettins = model.GetType().GetCustomAttributes(typeof(JsonPathAttribute), true)[0] as JsonPathAttribute;
            string jsonFilePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), jsonSettins.Path);
            try
            {
                string configurationFullFilePath = System.IO.Path.GetDirectoryName(jsonFilePath);
                if (!string.IsNullOrEmpty(configurationFullFilePath))
                    Directory.CreateDirectory(configurationFullFilePath);

                // FileMode.Truncate below needs an existing file, so an empty one is created
                // first.
                if (!File.Exists(jsonFilePath))
                    File.Create(jsonFilePath).Close();

                var json = JsonConvert.SerializeObject(model, Newtonsoft.Json.Formatting.Indented);
                using (FileStream fileStream = new FileStream(jsonFilePath, FileMode.Truncate, FileAccess.Write, FileShare.Write))
                {
                    using (StreamWriter stream = new StreamWriter(fileStream))
                        stream.Write(json);
                }
            }
            catch
            {
                // Any failure in creating the folder or file or in writing is reported as false
                // rather than thrown.
                return false;
            }
            return true;
        }
    }
}
