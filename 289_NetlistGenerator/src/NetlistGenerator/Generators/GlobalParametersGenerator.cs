/*
 * Writes the global parameter section: nothing for an empty list, otherwise a "*Global
 * Parameters:" header followed by one .PARAM line per entry in list order. Each value is wrapped
 * in braces, so Name R and Value 1k give .PARAM R={1k}.
 */
using System.Collections.Generic;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;

namespace NetlistGenerator.Generators
{
    public class GlobalParametersGenerator: GeneratorBase
    {
        private readonly List<GlobalParameter> globalParameters;

        #region Constructor

        public GlobalParametersGenerator(List<GlobalParameter> globalParameters)
        {
            this.globalParameters = globalParameters;
        }

        #endregion

        #region Generation Flow

        protected override void Generate()
        {
            if (globalParameters.Count == 0)
                return;
            GenerateHeader();
            GenerateGlobalParameters();
        }

        private void GenerateGlobalParameters()
        {
            foreach (var parameter in globalParameters)
            {
                string strParam = (".PARAM " + parameter.Name + "={" + parameter.Value + "}");
                AddTextBlock(strParam);
            }
        }

        private void GenerateHeader()
        {
            AddTextBlock("*Global Parameters:");
        }

        #endregion
    }
}
