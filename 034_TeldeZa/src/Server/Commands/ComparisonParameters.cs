/*
 * Holds the typed settings of one comparison, read from a raw parameter string by
 * ParametersHelper. Paths default to empty and the kinds default to all. A given config path is
 * loaded as JSON. FromString checks that the request is consistent, and OutputPath stays writable
 * so that the command can set it before running.
 */
using TeldeZa.Contracts;
using Newtonsoft.Json;
using System;
using System.IO;

namespace TeldeZa.Server.Commands
{
    internal class ComparisonParameters : IComparisonParameters
    {
        private readonly ParametersHelper helper;
        public ComparisonParameters()
        {
        }

        /// <summary>
        /// Each parameter is optional here; the checks on combinations happen only in FromString.
        /// </summary>
        public ComparisonParameters(string rawStr)
        {
            this.helper = new ParametersHelper(rawStr);
            BaseProjectPath = this.helper.GetOptionalStringParameter("BaseProjectPath");
            ProjectPath = this.helper.GetOptionalStringParameter("ProjectPath");
            BaseDocumentPath = this.helper.GetOptionalStringParameter("BaseDocumentPath");
            DocumentPath = this.helper.GetOptionalStringParameter("DocumentPath");
            ComparisonKind = this.helper.GetOptionalEnumParameter("ComparisonKind", ComparisonKind.Logical | ComparisonKind.Physical);
            DocumentKind = this.helper.GetOptionalEnumParameter("DocumentKind", DocumentKind.All);
            Config = LoadConfig(this.helper.GetOptionalStringParameter("SchematicCompareConfig"));
        }

        public string BaseProjectPath { get; }
        public string ProjectPath { get; }
        public string BaseDocumentPath { get; }
        public string DocumentPath { get; }
        public ComparisonKind ComparisonKind { get; }
        public DocumentKind DocumentKind { get; }
        public ComparisonConfig Config { get; }
        public string OutputPath { get; set; }

        /// <summary>
        /// Needs a base side, project or document, and a current side, project or document. It
        /// rejects equal project paths or equal document paths, compared without regard to case, so
        /// that C:\A.PrjPcb and c:\a.prjpcb count as the same.
        /// </summary>
        public static ComparisonParameters FromString(string value)
        {
            if (string.IsNullOrEmpty(value))
                throw new ArgumentNullException(nameof(FromString));
            var parameters = new ComparisonParameters(value);
            if ((string.IsNullOrEmpty(parameters.BaseProjectPath) && string.IsNullOrEmpty(parameters.BaseDocumentPath))
                || (string.IsNullOrEmpty(parameters.ProjectPath) && string.IsNullOrEmpty(parameters.DocumentPath)))
                throw new ArgumentException("You must set either project or document path to start comparison");

            if (!string.IsNullOrEmpty(parameters.BaseProjectPath)
                && string.Equals(parameters.BaseProjectPath, parameters.ProjectPath, StringComparison.InvariantCultureIgnoreCase))
                throw new ArgumentException("You cannot compare the same projects");

            if (!string.IsNullOrEmpty(parameters.BaseDocumentPath)
                && string.Equals(parameters.BaseDocumentPath, parameters.DocumentPath, StringComparison.InvariantCultureIgnoreCase))
                throw new ArgumentException("You cannot compare the same documents");

            return parameters;
        }

        /// <summary>
        /// With no file name there is no config, and a name that does not exist throws instead of
        /// being skipped.
        /// </summary>
        static ComparisonConfig LoadConfig(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;
            if (!File.Exists(fileName))
                throw new FileNotFoundException(fileName);
            var configContent = File.ReadAllText(fileName);
            return JsonConvert.DeserializeObject<ComparisonConfig>(configContent);
        }

        /// <summary>
        /// Lets the outputers read raw parameters beyond the typed ones.
        /// </summary>
        public bool GetParameterValue(string paramName, out string value) => this.helper.GetParameterValue(paramName, out value);
    }
}
