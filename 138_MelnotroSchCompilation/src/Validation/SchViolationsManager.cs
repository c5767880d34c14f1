using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model;
using RT_ClientServerInterface;
using RT_Workspace;

// ReSharper disable once CheckNamespace
namespace Melnotro.Sch.Compilation.Validation;

/// <summary>
/// The violations of a compiled project: each one found becomes a violation adapter on the document
/// it names (the flattened one when the path names none), its objects resolved to their logical
/// objects; report levels come from the project's options (error kinds and the connection matrix).
/// </summary>
public class SchViolationsManager : ViolationsManagerBase
{
    private readonly ProjectAdapter projectAdapter;

    public SchViolationsManager(ProjectAdapter projectAdapter)
    {
        this.projectAdapter = projectAdapter;
    }

    public override TErrorLevel GetErrorLevelByErrorKind(TErrorKind errorKind) =>
        projectAdapter.ProjectOptions.ErrorReporting.GetErrorLevelByErrorKind(errorKind);

    public override TErrorLevel GetErrorLevelByConnectionCode(TConnectionCode code1, TConnectionCode code2) =>
        projectAdapter.ProjectOptions.ERCConnectionMatrix.ErrorLevel(code1, code2);

    protected override void AddViolation(IViolationBase violation, string docPath, string description)
    {
        var document = projectAdapter.GetDocumentByPath(docPath) ?? projectAdapter.GetDocumentFlattened();
        var violationAdapter = new ViolationAdapter(Layer3Id.Create(), document, this, violation.ErrorKind, violation.ErrorLevel,
            description, violation.Code1, violation.Code2, violation.IsSuppressed);
        var resolver = new ObjectsResolver(projectAdapter, violation.ErrorKind);
        foreach (var affectedObject in violation.AffectedObjects)
        {
            violationAdapter.AddViolationItem(ViolationItemsFactory.Create(affectedObject, resolver));
        }
        AddViolation(violationAdapter);
    }

    protected override bool GetReportSuppressedErrorsInMessages() => projectAdapter.GetReportSuppressedErrorsInMessages();

    protected override string GetProjectFilePath() => projectAdapter.ProjectData.ProjectFilePath;

    /// <summary>
    /// The handle the objects of the document's sheet start with; empty for a document the project
    /// does not hold.
    /// </summary>
    protected override string GetDocumentHandle(string documentPath) =>
        projectAdapter.GetDocumentLogicalAdapter(documentPath)?.DM_SchHandle() ?? string.Empty;

    protected override IProject GetOriginalProject() => projectAdapter.OrigProjectProvider?.OriginalProject;
}
