/*
 * Wraps one design object as a row, reading its designator, footprint and comment once from its
 * IComponent view. An object that is not an IComponent leaves those values null.
 */
using RT_Workspace;
using Melnotro.WSM.Dialogs.Common.Helpers;

namespace Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels;

public class ManualLinkObjectViewModel(
    IDMObject dmObject,
    ManualLinkDialogViewModel owner) : IManualLink
{
    private readonly ManualLinkDialogViewModel owner = owner;
    private readonly IDMObject dmObject = dmObject;

    public IDMObject DmObject => dmObject;

    public string SortKey { get; } = SortKeyHelper.BuildSortKey((dmObject as IComponent)?.DM_PhysicalDesignator());
    public string? PhysicalDesignator { get; } = (dmObject as IComponent)?.DM_PhysicalDesignator();
    public string Footprint { get; } = (dmObject as IComponent)?.DM_Footprint();
    public string Comment { get; } = (dmObject as IComponent)?.DM_Comment();
    /// <summary>
    /// String concatenation treats null parts as empty text, so a non-component object gets " - "
    /// here instead of null.
    /// </summary>
    public string Description { get; } = (dmObject as IComponent)?.DM_Footprint() +" - "+ (dmObject as IComponent)?.DM_Comment();
}
