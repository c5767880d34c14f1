/*
 * Supplies BOM templates: local files whose names end in the BOM extensions, found by the base
 * class's folder scan, and server templates built from the vault's BOM template configuration
 * items. Invalidating the server cache drops the cached list of those configuration items.
 */
using Melnotro.TemplateManager.Common;
using Consts = Melnotro.TemplateManager.Common.Consts;
using RT_CommonInterfaces;
using RT_Workspace;
using Rt_EDMS;

namespace Melnotro.TemplateManager.DataProviders;

public class DataProviderBOM : DataProviderBase
{
	protected override string[] FileTemplateExtensions => Consts.FileTemplateExtensionsBOM;

	public override TTemplateKind Kind => TTemplateKind.tkBOM;

	public override string ContentTypeGuid => "0502BBD3-F70C-4433-9350-5399DA61301F";

	protected override void FillServerTemplateList(bool forceRefresh, IInterfaces list)
	{
		FillServerTemplateListFromConfiguration(TConfigItemType.tCIType_BOMTemplate, TTemplateKind.tkBOM, forceRefresh, list);
	}

	protected override void InvalidateServerCache()
	{
		InvalidateServerConfigurationItemList(TConfigItemType.tCIType_BOMTemplate);
	}
}
