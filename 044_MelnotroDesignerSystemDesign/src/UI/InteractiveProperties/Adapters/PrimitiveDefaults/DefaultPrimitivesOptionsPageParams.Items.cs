/*
 * Fills the primitive defaults page with its items each time Init is called, replacing the
 * previous array as a whole. Every item gets a new adapter built over the given DocumentDefault
 * and this page, so the adapters work on the same defaults the page keeps in documentDefault. The
 * items fall into two groups: Objects for the design's components and connections, and Drawing for
 * plain graphic shapes. The array keeps the order written here.
 */
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using IP = RT_ClientServerInterface;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    /// <summary>
    /// The page's items: one per item kind, each the kind's defaults adapter (the primitive the
    /// host's properties grid edits) with its caption, group and picture (the captions and pictures
    /// of the defaults dialog's pages where it has one), in the drawing's own units (0).
    /// </summary>
    public partial class DefaultPrimitivesOptionsPageParams
    {
        /// <summary>
        /// One constant for each group, so every item of a group carries the identical group
        /// string.
        /// </summary>
        private const string ObjectsGroup = "Objects";
        private const string DrawingGroup = "Drawing";

        /// <summary>Rebuilds the items over the given defaults (the page reloads them on reset).</summary>
        public void Init(DocumentDefault documentDefault)
        {
            // Stored before the items are built, so the page and its new adapters hold the same
            // defaults object.
            this.documentDefault = documentDefault;
            // Each adapter gets this page as well as the defaults. A later Init builds new
            // adapters, and the ones built earlier stay with the defaults they were given.
            primitiveDefaultsItems = new IP.IPrimitiveDefaultsItem[]
            {
                new DXP.PrimitiveDefaultsItem("Module", "./System/Buttons/Detailed-View_x2.png", ObjectsGroup, new PrimitiveDefaultsModuleAdapter(documentDefault, this), 0),
                new DXP.PrimitiveDefaultsItem("Module Entry", "./System/Buttons/Fill_x2.png", ObjectsGroup, new PrimitiveDefaultsModuleEntryAdapter(documentDefault, this), 0),
                new DXP.PrimitiveDefaultsItem("Custom Part", string.Empty, ObjectsGroup, new PrimitiveDefaultsVirtualModuleAdapter(documentDefault, this), 0),
                new DXP.PrimitiveDefaultsItem("Custom Part Entry", "./System/Buttons/HarnessConnector_x2.png", ObjectsGroup, new PrimitiveDefaultsVirtualModuleEntryAdapter(documentDefault, this), 0),
                new DXP.PrimitiveDefaultsItem("Placeable Component", string.Empty, ObjectsGroup, new PrimitiveDefaultsPlaceableComponentAdapter(documentDefault, this), 0),
                new DXP.PrimitiveDefaultsItem("Direct Connection", "./System/Buttons/Linear-Dimension_x2.png", ObjectsGroup, new PrimitiveDefaultsDirectConnectionAdapter(documentDefault, this), 0),
                new DXP.PrimitiveDefaultsItem("Wire Connection", "./System/Buttons/Fill_x2.png", ObjectsGroup, new PrimitiveDefaultsWireConnectionAdapter(documentDefault, this), 0),
                new DXP.PrimitiveDefaultsItem("Cable Connection", string.Empty, ObjectsGroup, new PrimitiveDefaultsCableConnectionAdapter(documentDefault, this), 0),
                new DXP.PrimitiveDefaultsItem("Harness Connection", "./System/Buttons/HarnessConnector_x2.png", ObjectsGroup, new PrimitveDefaultsHarnessConnectionAdapter(documentDefault, this), 0),
                new DXP.PrimitiveDefaultsItem("Line", string.Empty, DrawingGroup, new PrimitiveDefaultsLineAdapter(documentDefault, this), 0),
                new DXP.PrimitiveDefaultsItem("Rectangle", string.Empty, DrawingGroup, new PrimitiveDefaultsRectangleAdapter(documentDefault, this), 0),
                new DXP.PrimitiveDefaultsItem("Circle", string.Empty, DrawingGroup, new PrimitiveDefaultsCircleAdapter(documentDefault, this), 0),
                new DXP.PrimitiveDefaultsItem("Arc", string.Empty, DrawingGroup, new PrimitiveDefaultsArcAdapter(documentDefault, this), 0),
                new DXP.PrimitiveDefaultsItem("Region", string.Empty, DrawingGroup, new PrimitiveDefaultsRegionAdapter(documentDefault, this), 0),
                new DXP.PrimitiveDefaultsItem("Text", string.Empty, DrawingGroup, new PrimitiveDefaultsTextAdapter(documentDefault, this), 0),
                new DXP.PrimitiveDefaultsItem("Picture", string.Empty, DrawingGroup, new PrimitiveDefaultsPictureAdapter(documentDefault, this), 0),
                new DXP.PrimitiveDefaultsItem("Note", string.Empty, DrawingGroup, new PrimitiveDefaultsNoteAdapter(documentDefault, this), 0),
            };
        }
    }
}
