/*
 * Output settings: target folder, file name prefix and a parameter lookup delegate supplied at
 * construction.
 */
using System;

namespace TeldeZa.Contracts.Report
{
    public class OutputConfig
    {
        private readonly ParametersProvider parametersProvider;

        public string OutputPath { get; set; }
        public string FilePrefix { get; set; }

        public OutputConfig(ParametersProvider parametersProvider)
        {
            this.parametersProvider = parametersProvider;
        }

        /// <summary>
        /// Returns the delegate's result and out value unchanged.
        /// </summary>
        public bool GetParameterValue(string paramName, out string value)
        {
            return parametersProvider(paramName, out value);
        }
    }
}
