using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.BlockObjects;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Comments;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using CalloutDocumentItem = Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Callout.CalloutDocumentItem;
using NoteDocumentItem = Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note.NoteDocumentItem;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    /// <summary>
    /// Makes a drawing item of a kind: the class that holds the kind, built with the given
    /// constructor arguments (an id, for most kinds). A three-point arc is an arc item and a virtual
    /// module's entry a module entry item.
    /// </summary>
    public class DrawingItemFactory
    {
        private static readonly Dictionary<DrawingDocumentItemType, Type> ItemTypes = new Dictionary<DrawingDocumentItemType, Type>
        {
            { DrawingDocumentItemType.Line, typeof(LineDocumentItem) },
            { DrawingDocumentItemType.Callout, typeof(CalloutDocumentItem) },
            { DrawingDocumentItemType.Note, typeof(NoteDocumentItem) },
            { DrawingDocumentItemType.Rectangle, typeof(RectangleDocumentItem) },
            { DrawingDocumentItemType.Circle, typeof(CircleDocumentItem) },
            { DrawingDocumentItemType.Text, typeof(TextDocumentItem) },
            { DrawingDocumentItemType.Picture, typeof(PictureDocumentItem) },
            { DrawingDocumentItemType.Module, typeof(ModuleDocumentItem) },
            { DrawingDocumentItemType.ModuleEntry, typeof(ModuleEntryDocumentItem) },
            { DrawingDocumentItemType.Connection, typeof(ConnectionDocumentItem) },
            { DrawingDocumentItemType.ConnectionPoint, typeof(ConnectionPointDocumentItem) },
            { DrawingDocumentItemType.PowerPort, typeof(PowerPortDocumentItem) },
            { DrawingDocumentItemType.LinkedProperty, typeof(LinkedPropertyDocumentItem) },
            { DrawingDocumentItemType.FunctionalBlock, typeof(FunctionalBlockDocumentItem) },
            { DrawingDocumentItemType.ItemsGroup, typeof(GroupDrawingDocumentItem) },
            { DrawingDocumentItemType.ConnectionGroup, typeof(ConnectionGroupDrawingDocumentItem) },
            { DrawingDocumentItemType.Arc, typeof(ArcDocumentItem) },
            { DrawingDocumentItemType.Arc3, typeof(ArcDocumentItem) },
            { DrawingDocumentItemType.Region, typeof(RegionDocumentItem) },
            { DrawingDocumentItemType.CommentMark, typeof(CommentMarkDocumentItem) },
            { DrawingDocumentItemType.PlaceableComponent, typeof(PlaceableComponentDocumentItem) },
            { DrawingDocumentItemType.VirtualModule, typeof(VirtualModuleDocumentItem) },
            { DrawingDocumentItemType.LinkedComponent, typeof(LinkedComponentDocumentItem) },
            { DrawingDocumentItemType.VirtualModuleEntry, typeof(ModuleEntryDocumentItem) },
        };

        /// <summary>
        /// The class of an item kind; null for a kind none holds.
        /// </summary>
        public Type GetDrawingDocumentItemTypes(DrawingDocumentItemType itemType)
        {
            return ItemTypes.TryGetValue(itemType, out var type) ? type : null;
        }

        /// <summary>
        /// A new item of the kind, built by the constructor that takes the arguments; null for a
        /// kind none holds.
        /// </summary>
        public DrawingDocumentItem Build(DrawingDocumentItemType itemType, params object[] args)
        {
            var type = GetDrawingDocumentItemTypes(itemType);
            if (type == null)
                return null;

            try
            {
                return (DrawingDocumentItem)Activator.CreateInstance(type, args);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                // The constructor's own failure is the one worth reporting.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
