using System;
using System.IO;
using System.Runtime.InteropServices;
using Autofac;
using DXP;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.ConstraintsManager.Module.DxpIntegrations;
using Melnotro.ConstraintsManager.Module.PcbIntegrations;
using Melnotro.ConstraintsManager.Violation;
using RT_ClientServerInterface;
using Rt_ConstraintsManager.Interfaces;

namespace Melnotro.ConstraintsManager.Module.DxpIntegration;

/// <summary>
/// The constraints document of one board file (kinds CmDoc and CmPcbDoc): its data provider reads
/// and writes the board's rules, and the document stands in the workspace as a dependent document
/// (.cmpcbdoc) of the board's project.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDispatch)]
public class ConstraintsServerPcbDocument : ConstraintsServerDocumentBase, IConstraintsManagerServerDocumentHelper
{
    public const string Extension = ".cmpcbdoc";

    public ConstraintsServerPcbDocument(IServerModule argServerModule, string argKind, string argFileName)
        : base(argServerModule, argKind, Path.ChangeExtension(argFileName, Extension))
    {
        PcbFileName = argFileName;
    }

    /// <summary>The board file this document belongs to.</summary>
    public string PcbFileName { get; }

    private PcbDataProvider DataProvider => Container?.Resolve<IDataProvider>() as PcbDataProvider;

    public override IContainerServiceProvider[] GetServices() =>
        new IContainerServiceProvider[] { new Implementation.ContainerServiceProvider(), new ModuleContainerServiceProvider(this) };

    protected override ConstraintsDocumentEditorViewBase CreateEditorView(ConstraintsDocumentEditorForm form) =>
        new ConstraintsPcbDocumentEditorView(form, GetKind() + "View", this);

    /// <summary>
    /// A board whose rules were never saved as constraints is read in the advanced mode (its rules
    /// as they stand); one with saved constraints data in the basic mode.
    /// </summary>
    public void SetImportMode()
    {
        var provider = DataProvider;
        if (provider == null)
        {
            return;
        }

        if (provider.HasSavedData)
        {
            provider.SetImportToBasicMode();
        }
        else
        {
            provider.SetImportToAdvancedMode();
        }
    }

    public RT_PCB.IPCB_Board GetBoard() => DataProvider?.Board as RT_PCB.IPCB_Board;

    public IServerDocument GetParentPcbDocument() => GlobalVars.Client?.GetDocumentByPath(PcbFileName);

    public bool IsSynchronizationWithPcbNeeded() => DataProvider?.IsDataSynchronized == false;

    public void SynchronizeDataFromPcb()
    {
        if (ConstraintDocument != null)
        {
            DataProvider?.RunSynchronization(ConstraintDocument);
        }
    }

    public void SynchronizeViolationDataFromPcb()
    {
        Container?.ResolveOptional<IViolationService>()?.InitializeViolations();
    }

    /// <summary>
    /// Adds the document to the board's project as a generated document (the module registers
    /// .cmpcbdoc as dependent on board documents, so the workspace shows it beside its board).
    /// </summary>
    public void AddToDxpWorkspace()
    {
        DxpHelper.GetWorkspace()?.DM_GetDocumentFromPath(PcbFileName)?.DM_Project()?.DM_AddGeneratedDocument(GetFileName());
    }

    /// <summary>The project keeps no removal of its own, so the document is hidden from the client.</summary>
    public void RemoveDocumentFromWorkspace()
    {
        GlobalVars.Client?.HideDocument(this);
    }

    public override bool DoFileSave(string argKind)
    {
        if (ConstraintDocument == null)
        {
            return false;
        }

        ConstraintDocument.SaveData();
        SetModified(false);
        return true;
    }
}
