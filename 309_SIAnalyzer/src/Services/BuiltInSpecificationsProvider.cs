/*
 * Loads the built-in signal-integrity specifications from JSON files in the
 * Solver/specifications/default folder next to the executing assembly, and turns them into
 * SimSpecificationDataModel objects. Which of them are hidden is kept as a JSON array of IDs in a
 * shared user-documents file. ReadBuiltInSpecifications reads that file once before loading.
 * SaveHiddenSpecificationsIds overwrites it.
 */
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.DataModel.Objects;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Services;
using SIAnalyzer.Serialization.Specifications;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DXP;
using Newtonsoft.Json;

namespace SIAnalyzer.Services
{
    internal class BuiltInSpecificationsProvider : IBuiltInSpecificationsProvider
    {
        /// <summary>
        /// Path to the hidden-IDs file under the all-users documents folder:
        /// Specifications/BuiltInHiddenIdsArray.json.
        /// </summary>
        private readonly string path = Path.Combine(DXP.IClientHelper.GetClientAPI(DxpHelper.Client).SpecialFolder_MelnotroAllUserDocuments(), "Specifications", "BuiltInHiddenIdsArray.json");

        /// <summary>
        /// Runs lazily. Each spec in each *.json file gets an ID "built-in-N", counted from 1
        /// across all files in enumeration order, so the IDs depend on which files exist and in
        /// what order. Specs of any other category are still yielded with an ID but get no
        /// constraint.
        /// </summary>
        public IEnumerable<ISimSpecificationDataModel> ReadBuiltInSpecifications()
        {
            var dirInfo = new DirectoryInfo(GetKeysightSpecsFolder());

            var hiddenIds = ReadHiddenSpecificationsIds().ToList();

            var builtInIndex = 1;
            foreach (var jsonFile in dirInfo.EnumerateFiles("*.json"))
            {
                Dictionary<string, Specification> dict;
                using (var file = File.OpenText(jsonFile.FullName))
                {
                    var serializer = new JsonSerializer();
                    dict = ((Dictionary<string, Specification>)serializer.Deserialize(file, typeof(Dictionary<string, Specification>)));
                }

                foreach (var spec in dict.Values)
                {
                    var builder = new SimSpecificationDataModel.SimSpecificationDataModelBuilder(SpecType.BuiltIn);
                    switch (spec.Category)
                    {
                        case "LineImpedance":
                        case "LineImpedance_Diff":
                            builder.SetImpedanceConstraint(new ImpedanceSpecificationDataModel(spec.Goal.Minmax.Min, spec.Goal.Minmax.Max));

                            break;

                        case "RL_Common":
                        case "RL_Diff":

                            // Range bounds are divided by 10^9 while loss values are kept as read,
                            // so a range max of 2_500_000_000 becomes 2.5. maxFrequency is the
                            // largest scaled range max.
                            var lossesBoundaries = spec.Goal.Max.Select(c => new LossesBoundary(
                                c.Range.Min.Data / 1_000_000_000d,
                                c.Range.Max.Data / 1_000_000_000d,
                                c.Value.Min.Data,
                                c.Value.Max.Data, false));

                            var maxFrequency = spec.Goal.Max.Max(c => c.Range.Max.Data / 1_000_000_000d);

                            builder.SetReturnLossesSpecification(
                                new LossesSpecificationDataModel(lossesBoundaries, maxFrequency, allowableLossByLowerBoundary: false));
                            break;

                        default:
                            break;
                    }

                    string specId = $"built-in-{builtInIndex}";
                    builder.SetId(specId);
                    builtInIndex++;
                    var model = builder.Build(spec.Name);
                    ((SimSpecificationDataModel)model).IsHidden = hiddenIds.Any(h => h.Equals(specId));
                    yield return model;
                }
            }
        }

        private static string GetKeysightSpecsFolder()
        {
            var binFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            return Path.Combine(binFolder, "Solver", "specifications", "default");
        }

        /// <summary>
        /// Creates the folder if needed. FileMode.Create replaces any earlier file, so the array
        /// passed in becomes the complete hidden list.
        /// </summary>
        public void SaveHiddenSpecificationsIds(string[] specificationsId)
        {
            _ = GetSpecificationsDirectory();

            using (var stream = new FileStream(path, FileMode.Create))
            using (var strWriter = new StreamWriter(stream))
            {
                new JsonSerializer
                {
                    Formatting = Formatting.Indented
                }.Serialize(strWriter, specificationsId);
            }
        }

        private string GetSpecificationsDirectory()
        {
            var folderPath = Path.GetDirectoryName(path);

            if (!Directory.Exists(folderPath))
            {
                _ = Directory.CreateDirectory(folderPath);
            }

            return folderPath;
        }

        /// <summary>
        /// Yields nothing when the file is missing or does not deserialize to a string array.
        /// </summary>
        private IEnumerable<string> ReadHiddenSpecificationsIds()
        {
            if (!File.Exists(path))
            {
                yield break;
            }

            using (var stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var streamReader = new StreamReader(stream))
            {
                var serializer = new JsonSerializer { NullValueHandling = NullValueHandling.Ignore };

                if (!(serializer.Deserialize(streamReader, typeof(string[])) is string[] hiddenIds))
                {
                    yield break;
                }

                foreach (var hiddenId in hiddenIds)
                {
                    yield return hiddenId;
                }
            }
        }
    }
}
