using System;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using IP = RT_ClientServerInterface;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    /// <summary>
    /// The page's items: one per item kind, each the kind's defaults adapter (the primitive the
    /// host's properties grid edits) with its caption, group and picture (the captions and pictures
    /// of the defaults dialog's pages where it has one).
    /// </summary>
    public partial class DefaultPrimitivesOptionsPageParams
    {
        private const string ObjectsGroup = "Objects";
        private const string DrawingGroup = "Drawing";

        /// <summary>Rebuilds the items over the given defaults (the page reloads them on reset).</summary>
        public void Init(DocumentDefault documentDefault)
        {
            this.documentDefault = documentDefault;
            primitiveDefaultsItems = new IP.IPrimitiveDefaultsItem[]
            {
                new Item("Module", ObjectsGroup, "./System/Buttons/Detailed-View_x2.png", new PrimitiveDefaultsModuleAdapter(documentDefault, this)),
                new Item("Module Entry", ObjectsGroup, "./System/Buttons/Fill_x2.png", new PrimitiveDefaultsModuleEntryAdapter(documentDefault, this)),
                new Item("Custom Part", ObjectsGroup, string.Empty, new PrimitiveDefaultsVirtualModuleAdapter(documentDefault, this)),
                new Item("Custom Part Entry", ObjectsGroup, "./System/Buttons/HarnessConnector_x2.png", new PrimitiveDefaultsVirtualModuleEntryAdapter(documentDefault, this)),
                new Item("Placeable Component", ObjectsGroup, string.Empty, new PrimitiveDefaultsPlaceableComponentAdapter(documentDefault, this)),
                new Item("Direct Connection", ObjectsGroup, "./System/Buttons/Linear-Dimension_x2.png", new PrimitiveDefaultsDirectConnectionAdapter(documentDefault, this)),
                new Item("Wire Connection", ObjectsGroup, "./System/Buttons/Fill_x2.png", new PrimitiveDefaultsWireConnectionAdapter(documentDefault, this)),
                new Item("Cable Connection", ObjectsGroup, string.Empty, new PrimitiveDefaultsCableConnectionAdapter(documentDefault, this)),
                new Item("Harness Connection", ObjectsGroup, "./System/Buttons/HarnessConnector_x2.png", new PrimitveDefaultsHarnessConnectionAdapter(documentDefault, this)),
                new Item("Line", DrawingGroup, string.Empty, new PrimitiveDefaultsLineAdapter(documentDefault, this)),
                new Item("Rectangle", DrawingGroup, string.Empty, new PrimitiveDefaultsRectangleAdapter(documentDefault, this)),
                new Item("Circle", DrawingGroup, string.Empty, new PrimitiveDefaultsCircleAdapter(documentDefault, this)),
                new Item("Arc", DrawingGroup, string.Empty, new PrimitiveDefaultsArcAdapter(documentDefault, this)),
                new Item("Region", DrawingGroup, string.Empty, new PrimitiveDefaultsRegionAdapter(documentDefault, this)),
                new Item("Text", DrawingGroup, string.Empty, new PrimitiveDefaultsTextAdapter(documentDefault, this)),
                new Item("Picture", DrawingGroup, string.Empty, new PrimitiveDefaultsPictureAdapter(documentDefault, this)),
                new Item("Note", DrawingGroup, string.Empty, new PrimitiveDefaultsNoteAdapter(documentDefault, this)),
            };
        }

        private sealed class Item : IP.IPrimitiveDefaultsItem
        {
            private readonly string caption;
            private readonly string groupName;
            private readonly string imageSource;
            private readonly object primitive;

            public Item(string caption, string groupName, string imageSource, object primitive)
            {
                this.caption = caption;
                this.groupName = groupName;
                this.imageSource = imageSource;
                this.primitive = primitive;
            }

            public string GetCaption() => caption;

            public string GetGroupName() => groupName;

            public string GetImageSource() => imageSource;

            public object GetPrimitive() => primitive;

            /// <summary>The defaults are kept in the drawing's own units (0, the metric system).</summary>
            public int GetUnitSystem() => 0;
        }
    }
}
