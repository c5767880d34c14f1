/*
 * Describes a simulation setup as JSON: the board file, source, load and ground net names, a
 * source pin model, a list of load pin models, via wall thickness, conductivity settings, nets to
 * ignore and groups of passive models. SaveToFile writes a template as indented JSON, and
 * LoadFromFile reads it back.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using PDNAnalyzer.Data.Settings;
using System;
using System.Collections.Generic;
using System.IO;

namespace PDNAnalyzer.Data
{
    /// <summary>
    /// Power and ground sides of a pin model, each named by net, component and pin list.
    /// </summary>
    class PinModelTemplate
    {
        public string Name { get; set; }
        public string PowerNet { get; set; }
        public string PowerComponent { get; set; }
        public IList<string> PowerPins { get; set; }
        public string GroundNet { get; set; }
        public string GroundComponent { get; set; }
        public IList<string> GroundPins { get; set; }
        public SourceProperties SourceProperties { get; set; }
        public LoadProperties LoadProperties { get; set; }
    }
    class SimulateTemplate
    {
        public string BoardFile { get; set; }
        public string SourcePowerNet { get; set; }
        public string LoadPowerNet { get; set; }
        public string GroundNet { get; set; }
        public PinModelTemplate SourceModel { get; set; }
        public IList<PinModelTemplate> LoadModels { get; set; }
        public double ViaWallThickness { get; set; }
        public ConductivitySettings ConductivitySettings { get; set; }
        public IList<string> IgnoreNets { get; set; }
        public IList<IList<PassiveModelTemplate>> PassiveGroups { get; set; }
        public static void SaveToFile(SimulateTemplate template, string filePath)
        {
            var json = JsonConvert.SerializeObject(template, Formatting.Indented, new KeyValuePairConverter());
            File.WriteAllText(filePath, json);
        }
        public static SimulateTemplate LoadFromFile(string filePath)
        {
            using (StreamReader file = File.OpenText(filePath))
            {
                // Only deserialization errors are caught here: bad JSON writes its message to the
                // console and the method returns null, while a failure to open the file is not
                // caught.
                try
                {
                    return JsonConvert.DeserializeObject<SimulateTemplate>(file.ReadToEnd());
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            return null;
        }
    }
}
