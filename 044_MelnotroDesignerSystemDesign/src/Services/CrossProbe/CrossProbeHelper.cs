using System.Linq;
using Melnotro.Designer.SystemDesign.External.Dxp;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Implementation.Hosting;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using RT_Workspace;

namespace Melnotro.Designer.SystemDesign.Services.CrossProbe;

/// <summary>
/// Cross-probing from a system design: to the document of a module's source project that a
/// direction names (its board, schematic, multi-board assembly, system design or harness), opened
/// and shown by the host, and to a component of it, which the target's server is told to show
/// (CrossProbeNotify, as the connection adapter tells the schematic about a net).
/// </summary>
internal static class CrossProbeHelper
{
    /// <summary>The server and document kind a direction probes into.</summary>
    private static (string Server, string Kind) GetTarget(CrossProbeDirection direction) => direction switch
    {
        CrossProbeDirection.PCB => ("PCB", "PCB"),
        CrossProbeDirection.SCH => ("SCH", "SCH"),
        CrossProbeDirection.MBA => ("MBA", Consts.cDocKind_MBA),
        CrossProbeDirection.HAR => ("Harness", Consts.cDocKind_HarnessDesign),
        _ => ("SystemDesigner", Consts.cDocKind_SD),
    };

    /// <summary>The source project's document of the direction's kind, or null.</summary>
    private static IDocument GetSourceDocument(SystemDesignServerDocument document, ExternalDataSource source, CrossProbeDirection direction)
    {
        if (document == null || string.IsNullOrEmpty(source?.SourceProject))
        {
            return null;
        }

        var project = EdpHelper.GetProjectByFileName(PathHelper.GetAbsolutePath(document.GetFileName(), source.SourceProject));
        return project?.LogicalDocuments(GetTarget(direction).Kind).FirstOrDefault();
    }

    /// <summary>Opens the source project's document of the direction's kind and shows it.</summary>
    public static bool CrossprobeToSourceDocument(SystemDesignServerDocument document, ExternalDataSource source, CrossProbeDirection direction)
    {
        var sourceDocument = GetSourceDocument(document, source, direction);
        if (sourceDocument == null)
        {
            return false;
        }

        var client = DXP.GlobalVars.Client;
        var opened = client?.OpenDocument(GetTarget(direction).Kind, sourceDocument.DM_FullPath());
        if (opened == null)
        {
            return false;
        }

        client.ShowDocument(opened);
        return true;
    }

    /// <summary>Shows the source document, then has its server show the component (by designator).</summary>
    public static bool CrossprobeToSourceComponent(SystemDesignServerDocument document, ExternalDataSource source, Component component, CrossProbeDirection direction)
    {
        if (component == null || !CrossprobeToSourceDocument(document, source, direction))
        {
            return false;
        }

        var sourceDocument = GetSourceDocument(document, source, direction);
        return DxpHelper.SendCommandToModule(GetTarget(direction).Server, "CrossProbeNotify",
            "FullDocumentPath=" + sourceDocument.DM_FullPath() + "|Kind=Component|Designator=" + component.Designator);
    }

    /// <summary>
    /// From the system design to the documents made from it: the workspace cross-probes to the
    /// object's counterpart of the same unique id in the document's project.
    /// </summary>
    public static bool CrossprobeToInheritDocumentComponent(SystemDesignServerDocument document, BaseLogicalObject logicalObject)
    {
        if (document == null || logicalObject == null)
        {
            return false;
        }

        return DxpHelper.SendCommandToModule("WorkspaceManager", "CrossProbe",
            "FullDocumentPath=" + document.GetFileName() + "|UniqueId=" + logicalObject.Id);
    }
}
