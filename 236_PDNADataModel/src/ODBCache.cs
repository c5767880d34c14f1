/*
 * Stores the board and ODB checksums, the ODB file path and the rename records, and saves or loads
 * all of them as JSON through Newtonsoft.Json. BoardInformation reads ODBFile and RenamedPrimList
 * from a loaded instance.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PDNA.DataModel
{
    public class ODBCache
    {
        public ODBCache()
        {
            // With empty defaults, a new cache serializes without nulls, and callers can read the
            // list without a null check until JSON overwrites it.
            BoardFileCheckSum = "";
            ODBFile = "";
            ODBFileCheckSum = "";
            RenamedPrimList = new List<RenamedPrim>();
        }

        public string BoardFileCheckSum { get; set; }
        public string ODBFileCheckSum { get; set; }
        public string ODBFile { get; set; }
        public IList<RenamedPrim> RenamedPrimList { get; set; }

        public static void SaveToFile(ODBCache odbCache, string filePath)
        {
            var serializerSettings = new JsonSerializerSettings
            {
                Formatting = Formatting.Indented,
                Converters = { new KeyValuePairConverter() }
            };
            //serialize the object to JSON
            string jsonString = JsonConvert.SerializeObject(odbCache, serializerSettings);
            //write the JSON string to a file

            File.WriteAllText(filePath, jsonString);
        }

        public static ODBCache LoadFromFile(string filePath)
        {
            var serializerSettings = new JsonSerializerSettings
            {
                Converters = { new KeyValuePairConverter() }
            };

            //load the ODB cache from the file
            if (!File.Exists(filePath))
            {
                // A missing file and an unparsable file both return null, so callers treat null as
                // having no cache.
                return null;
            }

            using (StreamReader reader = File.OpenText(filePath))
            {
                try
                {
                    return JsonConvert.DeserializeObject<ODBCache>(reader.ReadToEnd(), serializerSettings);
                }
                catch (Exception e)
                {
                    // The error is only written to the console and is not rethrown.
                    Console.WriteLine(e.Message);
                    return null;
                }
            }
        }

    }
}
