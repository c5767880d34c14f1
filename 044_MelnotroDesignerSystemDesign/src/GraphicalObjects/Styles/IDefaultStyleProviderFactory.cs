/*
 * Returns the default style provider for a drawing item type, naming the provider interface by its
 * full namespace.
 */
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Styles
{
    public interface IDefaultStyleProviderFactory
    {
        GraphicalObjects.Rendering.DefaultsStyles.IDefaultStyleProvider GetProvider(DrawingDocumentItemType itemType);
    }
}
