/*
 * Exposes a predefined output object to the workspace data model through IPredefinedOutput and
 * IWSM_PredefinedOutput. Nearly every member forwards one property read or method call to the
 * PredefinedOutput fetched through AdaptedObject on each access, and the adapter holds no state of
 * its own. Arguments such as a vault, a document kind, a project kind or a capability are passed
 * through unchanged, so their meaning is decided by the wrapped object.
 */
using DXP;
using RT_Workspace;
using Rt_EDMS;
using System;
using WS_BasicDeclarations;
using WS_MO;

namespace Melnotro.WorkspaceManager.DataModel;

internal class PredefinedOutputAdapter : BaseAdapter, IPredefinedOutput, WS_Interfaces.IWSM_PredefinedOutput
{
    /// <summary>
    /// Resolved anew from the base adapter on every access; no copy of the output is kept here.
    /// </summary>
    private PredefinedOutput AdaptedObject => GetAdaptedObject<PredefinedOutput>();

    public PredefinedOutputAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
    {
    }

    public string DM_GroupOrder()
    {
        return AdaptedObject.GroupOrder;
    }

    public bool DM_NeedConfirmForUnshelvedOrModifiedPolygons()
    {
        return AdaptedObject.NeedConfirmForUnshelvedOrModifiedPolygons();
    }

    /// <summary>
    /// The DM_Set members and SetDescription only read properties; nothing in this class writes to
    /// the output.
    /// </summary>
    public string DM_SetCaption()
    {
        return AdaptedObject.SetCaption;
    }

    public TOutputCategory DM_SetCategory()
    {
        return AdaptedObject.SetCategory;
    }

    public string DM_SetName()
    {
        return AdaptedObject.SetName;
    }

    public string DM_SortOrder()
    {
        return AdaptedObject.SortOrder;
    }

    public string DM_VisibleOrder()
    {
        return AdaptedObject.VisibleOrder;
    }

    public string AllDocumentKinds()
    {
        return AdaptedObject.AllDocumentKinds();
    }

    public string FirstDocumentKind()
    {
        return AdaptedObject.FirstDocumentKind();
    }

    public bool HideIfDisabled()
    {
        return AdaptedObject.HideIfDisabled();
    }

    public string Image()
    {
        return AdaptedObject.Image;
    }

    public bool IsBOMOutput()
    {
        return AdaptedObject.IsBOMOutput();
    }

    public bool IsDraftsmanOutput()
    {
        return AdaptedObject.IsDraftsmanOutput();
    }

    public bool IsPCB3DVideoOutput()
    {
        return AdaptedObject.IsPCB3DVideoOutput();
    }

    public bool IsPCBOutput()
    {
        return AdaptedObject.IsPCBOutput();
    }

    public bool IsPCBPrintOutput()
    {
        return AdaptedObject.IsPCBPrintOutput();
    }

    /// <summary>
    /// The vault is passed through unchanged to both restriction checks.
    /// </summary>
    public bool IsRestrictedByLicenseFeature(IEDMS_Vault argVault)
    {
        return AdaptedObject.IsRestrictedByLicenseFeature(argVault);
    }

    public bool IsRestrictedByServerSupport(IEDMS_Vault argVault)
    {
        return AdaptedObject.IsRestrictedByServerSupport(argVault);
    }

    public bool IsSchematicOutput()
    {
        return AdaptedObject.IsSchematicOutput();
    }

    public bool IsSCHPrintOutput()
    {
        return AdaptedObject.IsSCHPrintOutput();
    }

    public bool IsSimpleBOMOutput()
    {
        return AdaptedObject.IsSimpleBOMOutput();
    }

    public bool IsSupportedDocumentKind(string argDocumentKind)
    {
        return AdaptedObject.IsSupportedDocumentKind(argDocumentKind);
    }

    public nint ObjectAddress()
    {
        // Returns GetHashCode as the address value, implicitly widened from int to nint, so it
        // carries at most 32 bits of content.
        return GetHashCode();
    }

    public string OutputModuleName()
    {
        // Both output-module members dereference OutputModule, whereas SupportsCapability further
        // down asks the output itself instead of its module.
        return AdaptedObject.OutputModule.Name;
    }

    public bool OutputModuleSupportsCapability(TOutputCapability argCapability)
    {
        return AdaptedObject.OutputModule.Supports(argCapability);
    }

    public string ProcessForRun()
    {
        return AdaptedObject.ProcessForRun;
    }

    public bool RequiresCompile()
    {
        return AdaptedObject.RequiresCompile;
    }

    public string SetDescription()
    {
        return AdaptedObject.SetDescription;
    }

    public string SharedConfiguration()
    {
        return AdaptedObject.SharedConfiguration;
    }

    public bool SupportsCapability(TOutputCapability argCapability)
    {
        // Asks the output, not its module, whether it supports the capability; compare
        // OutputModuleSupportsCapability.
        return AdaptedObject.Supports(argCapability);
    }

    public bool IsSupportedProjectKind(string argProjectKind)
    {
        return AdaptedObject.IsSupportedProjectKind(argProjectKind);
    }
}
