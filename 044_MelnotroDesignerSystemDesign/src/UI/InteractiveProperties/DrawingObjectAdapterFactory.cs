/*
 * Creates the properties adapter for a drawing object. An exact-type lookup table is tried first,
 * and the adapter it names is built by reflection from the object and the document adapter. When
 * that finds nothing, connection items fall back to hand-built adapters. A connection point with a
 * logical object gets an entry adapter, and any other connection item gets the adapter of its
 * connection group. Every other object yields null.
 */
using System;
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PlaceableComponent;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Connection;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Entries.ConnectionEntries;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Entries.ModuleEntry;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Geometry;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Module;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties
{
    public class DrawingObjectAdapterFactory
    {
        /// <summary>
        /// Keys are compared with the exact runtime type, so subclasses not listed here miss the
        /// table. Each adapter type needs a public constructor taking the drawing object and a
        /// DrawingDocumentAdapter, or CreateInstance throws at runtime.
        /// </summary>
        private static readonly Dictionary<Type, Type> PrimitiveTypeAdapterType = new Dictionary<Type, Type>
        {
            {typeof(ModuleDocumentItem), typeof(ModuleDrawingObjectAdapter)},
            {typeof(ModuleEntryDocumentItem), typeof(ModuleEntryDrawingObjectAdapter)},
            {typeof(ConnectionGroupDrawingDocumentItem), typeof(ConnectionDrawingObjectAdapter)},
            {typeof(LineDocumentItem), typeof(LineDrawingObjectAdapter)},
            {typeof(CircleDocumentItem), typeof(CircleDrawingObjectAdapter)},
            {typeof(RectangleDocumentItem), typeof(RectangleDrawingObjectAdapter)},
            {typeof(PictureDocumentItem), typeof(PictureDrawingObjectAdapter)},
            {typeof(TextDocumentItem), typeof(TextDrawingObjectAdapter)},
            {typeof(NoteDocumentItem), typeof(NoteDrawingObjectAdapter)},
            {typeof(ArcDocumentItem), typeof(ArcDrawingObjectAdapter)},
            {typeof(RegionDocumentItem), typeof(RegionDrawingObjectAdapter)},
            {typeof(PlaceableComponentDocumentItem), typeof(PlaceableComponentDrawingObjectAdapter)},
            {typeof(VirtualModuleDocumentItem), typeof(VirtualModuleDrawingObjectAdapter)}
        };

        private static DrawingObjectAdapter CreateAdapterByDrawingObjectType(DrawingObject drawingObject, DrawingDocumentAdapter document)
        {
            // An unlisted type returns null, leaving the connection fallback to
            // GetGraphicalObjectAdapter.
            if (!PrimitiveTypeAdapterType.TryGetValue(drawingObject.GetType(), out var drawingObjectAdapterType))
            {
                return null;
            }

            return (DrawingObjectAdapter) Activator.CreateInstance(drawingObjectAdapterType, drawingObject, document);
        }

        public static DrawingObjectAdapter GetGraphicalObjectAdapter(DrawingObject drawingObject, DrawingDocumentAdapter document)
        {
            DrawingObjectAdapter drawingObjectAdapter = CreateAdapterByDrawingObjectType(drawingObject, document);
            if (drawingObjectAdapter == null)
            {
                // Only connection items get a fallback; any other unmatched object stays null.
                if (drawingObject is ConnectionDocumentItemBase connectionDocumentItem)
                {
                    // A connection point without a logical object is handled like any other
                    // connection item, by its group.
                    if (connectionDocumentItem is ConnectionPointDocumentItem connectionPoint &&
                        connectionPoint.LogicalObject != null)
                    {
                        drawingObjectAdapter = new Adapters.Entries.ConnectionEntries.ConnectionEntryDrawingObjectAdapter(connectionPoint, document);
                    }
                    else
                    {
                        // The adapter wraps the whole connection group rather than the clicked
                        // item.
                        drawingObjectAdapter = new ConnectionDrawingObjectAdapter(connectionDocumentItem.ConnectionGroup, document);
                    }
                }
            }

            // Null means no adapter exists for this object; InteractivePropertiesAdaptersBuilder
            // then adds nothing for it.
            return drawingObjectAdapter;
        }
    }
}
