using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Design
{
    /// <summary>
    /// The parameters a formula of an object is evaluated over, level by level (project,
    /// hierarchy, document, variant, object, special strings, additional), each handed to the
    /// consumer as name, value and level; the evaluated values come back through ApplyResults.
    /// </summary>
    public interface IParametersProvider
    {
        bool IsHierarchical { get; }
        void FillProjectParameters(Action<string, string, int> parametersConsumer);
        void FillHierarchyParameters(Action<string, string, int> parametersConsumer);
        void FillDocumentParameters(Action<string, string, int> parametersConsumer);
        void FillVariantParameters(Action<string, string, int> parametersConsumer);
        void FillObjectParameters(Action<string, string, int> parametersConsumer);
        void FillScriptFormula(string value, Action<string, string, int> parametersConsumer);
        void FillSpecialStringsParameters(Action<string, string, int> parametersConsumer);
        void FillAdditionalParameters(Action<string, string, int> parametersConsumer);
        void HandleParameterProcessed(string parameterName);
        void ApplyResults(IReadOnlyDictionary<string, string> calculatedParameters);
    }
}
