using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;

namespace Melnotro.Designer.SystemDesign.Services.Serialization.Binders
{
    /// <summary>
    /// Relinks the references a loaded item's data holds once every item of the document is read
    /// (items by their ids).
    /// </summary>
    public interface IBinder
    {
        bool CanBind(DrawingDocumentItemData dataObject);

        void Bind(DrawingDocumentItemData dataObject, Dictionary<int, DrawingDocumentItem> itemsCache);
    }
}
