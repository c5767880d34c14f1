/*
 * Style provider that reports which drawing item types it handles and applies document defaults to
 * an item.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.DefaultsStyles
{
    public interface IDefaultStyleProvider
    {
        bool CanApply(DrawingDocumentItemType type);

        void Apply(DrawingDocumentItem item, DocumentDefault defaults);
    }
}
