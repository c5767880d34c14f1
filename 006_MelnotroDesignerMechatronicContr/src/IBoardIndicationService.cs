/*
 * Turns design change items into indication items for display. It also opens and closes a preview
 * mode on an IndicationContext. Each returned IChangeIndicationItem is IDisposable, so the code
 * holding it must dispose it. Being IApplicationSpecific, a service can be checked with
 * SupportsApplication before use.
 */
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Service for creating indication items based on design change item data.
    /// </summary>
    public interface IBoardIndicationService : IApplicationSpecific
    {
        IChangeIndicationItem CreateIndicationItem(IndicationContext dataContext, DesignChangeItem changeItem);

        IChangeIndicationItem CreateIndicationItemForObject(IndicationContext dataContext, BoardObject boardObject, DesignChangeItem changeItem, ServerSettingsLazyCache serverSettingsCache);
        IChangeIndicationItem CreateMelmedexIndicationItemForObject(DesignChangeItem changeItem, ServerSettingsLazyCache serverSettingsCache);

        void BeginPreviewMode(IndicationContext dataContext);

        void EndPreviewMode(IndicationContext dataContext);
    }
}
