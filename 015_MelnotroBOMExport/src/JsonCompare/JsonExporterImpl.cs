/*
 * Writes a BOM comparison as JSON to the configured output file and can read such a file back.
 * Export builds a BomComparison from the manager, which must be an IBomCompareManagers. It
 * serializes the comparison with camel-cased property names and returns the one output path.
 * ExportAsync runs the same work on a task. GetComparisonResultV2 goes the other way: it
 * deserializes a file written in this form and returns only its comparison result.
 */
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Melnotro.BOM.Export.JsonCompare.Models;
using Melnotro.SystemBOM;
using Newtonsoft.Json;
using System.IO;
using System.Threading.Tasks;

namespace Melnotro.BOM.Export.JsonCompare
{
    class JsonExporterImpl : BomExporterImpl
    {
        /// <summary>
        /// Written into the root object's "version" field by GetBomComparison.
        /// </summary>
        private const string Version = "2.0.0.1";

        public override bool SupportsTemplate => false;

        public static IBomComparisonV2 GetComparisonResultV2(string comparisonResultJsonPath)
        {
            var jsonString = File.ReadAllText(comparisonResultJsonPath);
            var result = JsonConvert.DeserializeObject<BomComparison>(jsonString);
            return result.ComparisonResultV2;
        }

        public override string[] Export()
        {
            // The comparison is built before the file is created, so a wrong manager type throws
            // before any output file exists.
            var bomComparison = GetBomComparison();
            // Both using declarations dispose at method end, writer first, which flushes the JSON
            // into the file before the path is returned.
            using var fileStream = FileUtils.CreateWithDirectories(Configuration.OutputFile);
            using var streamWrite = new StreamWriter(fileStream, Configuration.Encoding);
            var settings = new JsonSerializerSettings
            {
                ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver
                {
                    NamingStrategy =
                    {
                        OverrideSpecifiedNames = false,
                        ProcessDictionaryKeys = false // keys is Alias of Column. We cannot use CamelCase for it.
                    }
                }
            };

            var json = JsonConvert.SerializeObject(bomComparison, settings);
            streamWrite.Write(json);

            return new[] { Configuration.OutputFile };
        }

        public override Task<string[]> ExportAsync()
        {
            // Runs the synchronous Export on a thread-pool task.
            return Task<string[]>.Factory.StartNew(Export);
        }

        private BomComparison GetBomComparison()
        {
            if (!(Manager is IBomCompareManagers compareManagers))
            {
                throw new BomExportException("Fault to get manager as IBomCompareManagers", null);
            }

            return new BomComparison
            {
                Version = Version,
                ComparisonResultV2 = BomCompareResultBuilder.Build(compareManagers)
            };
        }
    }
}
