/*
 * Helpers that create and evaluate parameters on behalf of a document adapter. Each branches on
 * whether the document is a DocumentPhysicalAdapter. A physical document supplies its own
 * hierarchy path and uses physical compilation. Any other document uses an empty path and logical
 * compilation.
 */
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.Core.Utils;

namespace Melnotro.Sch.Compilation.AdaptersUtils;

public static class DocumentAdapterUtils
{
    /// <summary>
    /// Wraps a hidden data parameter named dataParameterName in a ParameterInfo. Its initial value
    /// is replaced only when an override is found for the owning document.
    /// </summary>
    public static ParameterInfo CreateParameterInfo(string dataParameterName, DocumentAdapter ownerDocument)
    {
        var schDataParameter = new SchDataParameter(null, Rt_Schematic.TObjectId.eParameter);
        schDataParameter.SetIsHidden(true);
        schDataParameter.SetName(dataParameterName);

        var parameter = DataModelUtils.CreateParameter(schDataParameter, dataParameterName, string.Empty, string.Empty);
        var parameterInfo = new ParameterInfo(parameter, false);

        if (TryGetParameterOverrideValue(parameter, ownerDocument, out string parameterOverrideValue))
        {
            parameterInfo.SetValue(parameterOverrideValue);
        }

        return parameterInfo;
    }

    public static bool TryGetParameterOverrideValue(Parameter parameter, DocumentAdapter ownerDocument, out string parameterOverrideValue)
    {
        // Both branches read the schematic and the project annotations from the document. Only the
        // hierarchy path and the compilation type differ between them.
        return ownerDocument is DocumentPhysicalAdapter physicalDocumentAdapter
            ? ParameterUtils.TryGetParameterOverrideValue(parameter,
                physicalDocumentAdapter.Schematic,
                physicalDocumentAdapter.HierarchyPath,
                CompilationType.ePhysical,
                physicalDocumentAdapter.Project.Annotations,
                out parameterOverrideValue)
            : ParameterUtils.TryGetParameterOverrideValue(parameter,
                ownerDocument.Schematic,
                HierarchyPath.Empty,
                CompilationType.eLogical,
                ownerDocument.Project.Annotations,
                out parameterOverrideValue);
    }

    public static void EvaluateParameters(ParametersCollector parametersCollector, DocumentAdapter ownerDocument)
    {
        IProjectAdapter projectAdapter = ownerDocument.Project;

        // A hierarchy path exists only on physical documents, so logical ones fall back to
        // HierarchyPath.Empty, as in TryGetParameterOverrideValue.
        var hierarchyPath = ownerDocument is DocumentPhysicalAdapter documentPhysicalAdapter
            ? documentPhysicalAdapter.HierarchyPath
            : HierarchyPath.Empty;

        // The evaluator works through a provider built from the collector plus the project's data,
        // options, annotations and original project provider. The results land in
        // parametersCollector, since nothing is returned.
        FormulaEvaluatorUtils.Evaluate(new CompilationParametersProvider(parametersCollector,
            projectAdapter.ProjectData,
            ownerDocument.Schematic,
            hierarchyPath,
            projectAdapter.ProjectOptions,
            projectAdapter.Annotations,
            null,
            null,
            projectAdapter.OrigProjectProvider));
    }
}
