/*
 * Gives drawing-item adapters a typed view of their document item and access to the document's
 * line settings. The constructor passes the item to the base adapter, which sets up document
 * change notifications, and also keeps it in a typed Model property. Both line methods read the
 * settings from the owning document adapter each time they are called.
 */
using Melnotro.Designer.SystemDesign.Common.Composition;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Collections;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters
{
    public abstract class DrawingItemObjectAdapter<TModel> : DrawingObjectAdapter where TModel :  DrawingDocumentItem
    {
        #region Properties

        /// <summary>
        /// Typed copy of the item. It hides the base class's DrawingDocumentItem Model, and the
        /// constructor sets it to the same object.
        /// </summary>
        protected TModel Model { get; set; }

        #endregion Properties

        public DrawingItemObjectAdapter(TModel model, DrawingDocumentAdapter document) : base(model, document)
        {
            Model = model;
        }
        public virtual LineThicknessPreset[] GetLineThicknessPresets() => DrawingDocumentAdapter.GetLineSettings().ThicknessPresets;
        public virtual LineStyleSettings GetLineStyleSettings() => DrawingDocumentAdapter.GetLineSettings();
    }
}
