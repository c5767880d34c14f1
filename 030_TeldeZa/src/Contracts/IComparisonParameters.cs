namespace TeldeZa.Contracts
{
    public interface IComparisonParameters
    {
        string ProjectPath { get; }

        string BaseProjectPath { get; }

        string DocumentPath { get; }

        string BaseDocumentPath { get; }

        /// <summary>
        /// The resulting diff xml should be exported to the path denoted by this property. 
        /// Can be a directory or a full path to the xml file. Should be set by the implementer.
        /// </summary>
        string OutputPath { get; set; }

        ComparisonKind ComparisonKind { get; }

        DocumentKind DocumentKind { get; }

        ComparisonConfig Config { get; }

        /// <summary>
        /// Returns false when no parameter by that name is set; value is only meaningful when true.
        /// </summary>
        bool GetParameterValue(string paramName, out string value);
    }
}
