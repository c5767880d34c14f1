/*
 * Exported through MEF as the indication service for HostingApplicationType.MultiBoard only. All
 * three creation methods return null for every change or object, and the preview begin and end
 * methods do nothing, so no indication items or preview state are produced for that application.
 */
using System.ComponentModel.Composition;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;

namespace Melnotro.Designer.Mechatronic.Platform
{
	[Export(typeof(IMultiboardIndicationService))]
	class MbaIndicationService : IMultiboardIndicationService
	{
		public bool SupportsApplication(HostingApplicationType applicationId)
		{
			// indication service for the MBA application
			return applicationId == HostingApplicationType.MultiBoard;
		}

		/// <summary>
		/// Callers that use this service receive null here and must handle having no item.
		/// </summary>
		public IChangeIndicationItem CreateIndicationItem(IndicationContext dataContext, DesignChangeItem change)
		{
			return null;
		}

		public IChangeIndicationItem CreateIndicationItemForObject(IndicationContext dataContext, BoardObject boardObject, DesignChangeItem changeItem, ServerSettingsLazyCache serverSettingsCache)
		{
			return null;
		}

		public IChangeIndicationItem CreateMelmedexIndicationItemForObject(DesignChangeItem changeItem, ServerSettingsLazyCache serverSettingsCache)
		{
			return null;
		}

		public void BeginPreviewMode(IndicationContext dataContext)
		{

		}

		public void EndPreviewMode(IndicationContext dataContext)
		{
		}
	}
}
