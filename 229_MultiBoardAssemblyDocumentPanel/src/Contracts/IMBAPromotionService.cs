/*
 * Contract for a service that is handed a content selector to update.
 */
namespace MultiBoardAssembly.DocumentPanel.Contracts
{
    public interface IMBAPromotionService
    {
        void UpdateContentSelector(IContentSelector contentSelector);
    }
}
