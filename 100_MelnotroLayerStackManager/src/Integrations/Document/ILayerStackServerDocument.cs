/*
 * Exposes a document's currently selected entities as an array.
 */
namespace Melnotro.LayerStackManager.Integrations.Document
{
    public interface ILayerStackServerDocument
    {
        ILayerStackManagerEntity[] GetSelectedEntities();
    }
}
