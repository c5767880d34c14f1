/*
 * Decides once, in the constructor, whether to write ".SAVE allV", ".SAVE allI" and ".SAVE allP",
 * reading two entries from the parameter string. It writes them when AnalysesDataSavedIndex is the
 * text "2" or InteractiveProbeMode converts to true through Utils.StringToBool. Generate then
 * emits all three lines or none.
 */
using Melnotro.Simulation.Common.DocumentViews.Models.Config;

namespace NetlistGenerator.Generators
{
    public class SavesGenerator : GeneratorBase
    {
        // Fields
        private readonly bool needToGenerate;

        // Constructors
        public SavesGenerator(string parameters)
        {
            needToGenerate = NeedToGenerate(parameters);
        }

        // Methods
        private bool NeedToGenerate(string parameters)
        {
            Utils.GetParamValue(parameters, "AnalysesDataSavedIndex", out var dataCollectStr, true);
            // This is an exact string comparison with "2", not a numeric parse.
            var dataCollectValue = dataCollectStr == "2";

            Utils.GetParamValue(parameters, "InteractiveProbeMode", out var probeModeStr, true);
            var probeModeValue = Utils.StringToBool(probeModeStr);

            // Either condition alone is enough to save every voltage, current and power.
            return dataCollectValue || probeModeValue;
        }

        protected override void Generate()
        {
            if (!needToGenerate)
                return;

            GenerateAllVoltagesCurrentsPowers();
        }

        private void GenerateAllVoltagesCurrentsPowers()
        {
            AddTextBlock(".SAVE allV");
            AddTextBlock(".SAVE allI");
            AddTextBlock(".SAVE allP");
        }
    }
}
