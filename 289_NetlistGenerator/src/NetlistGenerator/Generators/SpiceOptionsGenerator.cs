/*
 * Builds one .OPTIONS line from every option that SpiceOptionsConfig.OptionIsDefault reports as
 * changed, then appends the integration method. When all options are default and the method is
 * Trapezoidal, nothing is written. A boolean option appears as a bare name when true and as Name=0
 * when false; any other value is written as Name=Value. The finished line goes to AddSpiceLine
 * with ".OPTIONS" as its command name.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Models.Config;

namespace NetlistGenerator.Generators
{
    public class SpiceOptionsGenerator : GeneratorBase
    {
        // Fields
        private readonly List<SpiceOption> spiceOptions;
        private readonly IntegrationMethodType methodType;

        // Constructors
        public SpiceOptionsGenerator(List<SpiceOption> spiceOptions, IntegrationMethodType methodType)
        {
            this.spiceOptions = spiceOptions;
            this.methodType = methodType;
        }

        // Methods
        protected override void Generate()
        {
            // All returns true on an empty option list, so an empty list with Trapezoidal writes
            // nothing.
            if (AllOptionsAreDefault())
                return;

            GenerateSpiceOptions();
        }

        private void GenerateSpiceOptions()
        {
            var description = ".OPTIONS";
            foreach (var option in spiceOptions)
            {
                if (!SpiceOptionsConfig.OptionIsDefault(option))
                {
                    switch (option.Value)
                    {
                        // For example, an option X set to true writes " X", and set to false
                        // writes " X=0".
                        case bool value:
                            var valueStr = value ? string.Empty : "=0";
                            description += " " + option.Info.Name + valueStr;
                            break;

                        default:
                            description += $" {option.Info.Name}={option.Value}";
                            break;
                    }
                }
            }

            // The method text is added even when no option differs. With only Gear3 chosen, the
            // line is ".OPTIONS METHOD=GEAR MAXORD=3".
            description += GetMethodString();

            const string commandName = ".OPTIONS";
            AddSpiceLine(description, commandName);
        }

        private string GetMethodString()
        {
            // Trapezoidal adds nothing, which matches how AllOptionsAreDefault treats it.
            if (methodType == IntegrationMethodType.Trapezoidal)
                return string.Empty;

            var description = " METHOD=GEAR";
            switch (methodType)
            {
                case IntegrationMethodType.Gear2:
                    description += " MAXORD=2";
                    break;
                case IntegrationMethodType.Gear3:
                    description += " MAXORD=3";
                    break;
                case IntegrationMethodType.Gear4:
                    description += " MAXORD=4";
                    break;
                case IntegrationMethodType.Gear5:
                    description += " MAXORD=5";
                    break;
                case IntegrationMethodType.Gear6:
                    description += " MAXORD=6";
                    break;
            }

            return description;
        }

        private bool AllOptionsAreDefault()
        {
            return spiceOptions.All(SpiceOptionsConfig.OptionIsDefault)
                && methodType == IntegrationMethodType.Trapezoidal;
        }
    }
}
