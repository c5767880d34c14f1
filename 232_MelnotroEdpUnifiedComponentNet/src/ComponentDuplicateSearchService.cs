/*
 * Exposes the duplicate-component checks to COM callers: each method forwards the vault and
 * component definition unchanged to ComponentDuplicatesSearchUtil. One method looks for other
 * components with the same Comment value, and the other looks for components that share the same
 * part choices.
 */
using System.Runtime.InteropServices;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Enums;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.Messages;
using Melnotro.Sdk.DxpAppServer.Search;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Rt_ComponentLibrary;
using Rt_EDMS;

namespace Melnotro.Edp.UnifiedComponentNet;

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class ComponentDuplicateSearchService : IComponentDuplicateSearchService
{
    /// <summary>
    /// False also comes back when the Comment is empty or the search fails, so false does not prove
    /// the vault was searched.
    /// </summary>
    public bool ComponentDuplicatesByNameExist(IEDMS_Vault argVault,
        IComponentDefinition argComponentDefinition)
    {
        return ComponentDuplicatesSearchUtil.ComponentHasDuplicatesByName(argVault, argComponentDefinition);
    }

    public bool ComponentDuplicatesByPartChoicesExist(IEDMS_Vault argVault, IComponentDefinition argComponentDefinition)
    {
        return ComponentDuplicatesSearchUtil.ComponentHasDuplicatesByPcl(argVault, argComponentDefinition);
    }
}
