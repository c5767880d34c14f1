/*
 * Places a component into a graphical module or a compound connection by finding or creating an
 * entry for it, then asking a LogicalCommandBuilder to add the component there. For modules, an
 * existing empty entry with a fitting designator is reused. Otherwise a new ModuleEntry and its
 * ModuleEntryDocumentItem are created, positioned on the module's right side and added through
 * commands on the document's CommandContext. Connections always get a fresh ConnectionEntry. The
 * two service fields come from composition imports, so they must be filled before any entry is
 * created.
 */
using System;
using System.Linq;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connector;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Graphs;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Route;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Values;
using Melnotro.Designer.SystemDesign.UI.Primitives;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using System.ComponentModel.Composition;
using System.Windows;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;

namespace Melnotro.Designer.SystemDesign.Eco.Implementation
{
    internal class EcoObjectCreator
    {
        /// <summary>
        /// Set by composition, not by the constructor; CreateEntry uses it, so the instance must be
        /// composed first.
        /// </summary>
        [Import]
        private IPrimitiveDefaultsService primitiveDefaultsService;

        [Import]
        private ILinkedPropertyCreator propertyCreator;
        
        internal EcoObjectCreator(DrawingDocument graphicalDocument)
        {
            GraphicalDocument = graphicalDocument;
        }

        private DrawingDocument GraphicalDocument { get; }
        /// <summary>
        /// Both are read through GraphicalDocument on every access.
        /// </summary>
        private LogicalDocument LogicalDocument => GraphicalDocument.LogicalDocument;
        private ICommandContext CommandContext => GraphicalDocument.CommandContext;

        #region Find suitable ModuleEntry for Component by Designator

        /// <summary>
        /// Any entry that already has parts is refused first. Example: a component with designator
        /// X1 fits an entry with an empty designator, or one whose calculated or defined designator
        /// matches X1 by SameText.
        /// </summary>
        private static bool IsSuitableCandidateToAddComponent(BaseEntry entry, Component component)
        {
            // Do not add component to entries which already had component
            if (entry.GetParts().Any())
            {
                return false;
            }

            // Add to entries which calculated/defined designator equal to component Designator
            return string.IsNullOrEmpty(entry.Designator)
                || component.Designator.SameText(entry.CalculatedDesignator)
                || component.Designator.SameText(entry.DefinedDesignator);
        }

        /// <summary>
        /// A blank designator returns null, so the caller always creates a new entry. Otherwise the
        /// first fitting child in Children order wins.
        /// </summary>
        private static ModuleEntryDocumentItem FindSuitableEntry(ModuleDocumentItem graphicalModule, Component component)
        {
            if (string.IsNullOrWhiteSpace(component.Designator))
            {
                return null;
            }

            return graphicalModule.Children
                .OfType<ModuleEntryDocumentItem>()
                .FirstOrDefault(entry => IsSuitableCandidateToAddComponent(entry.LogicalObject, component));
        }

        #endregion

        #region Creators

        /// <summary>
        /// The new entry is added to the module's Entries by an executed command, so it is already
        /// in the module when returned.
        /// </summary>
        private ModuleEntry CreateLogicalEntryByComponent(Component component, Module logicalModule)
        {
            ModuleEntry logicalEntry = new(LogicalDocument.GenObjectId());
            CommandContext.Execute(new AddOrRemoveLogicalObjectCommand<ModuleEntry>(logicalModule, logicalEntry,
                AddOrRemoveOperation.Add, nameof(Module.Entries)));
            return logicalEntry;
        }

        private ConnectionEntry CreateLogicalEntryByComponent(Component component, CompoundConnection connection)
        {
            ConnectionEntry logicalEntry = new ConnectionEntry(LogicalDocument.GenObjectId());
            CommandContext.Execute(new AddOrRemoveLogicalObjectCommand<ConnectionEntry>(connection, logicalEntry,
                AddOrRemoveOperation.Add, nameof(CompoundConnection.Entries)));
            return logicalEntry;
        }

        /// <summary>
        /// The position is set while the new item is not yet a child, so the occupied places
        /// scanned there do not include it. PlaceGraphicalEntryToModuleByCommands adds it
        /// afterwards.
        /// </summary>
        private ModuleEntryDocumentItem CreateEntry(ModuleDocumentItem graphicalModule, Component component)
        {
            var entry = new ModuleEntryDocumentItem(GraphicalDocument.GenItemId())
            {
                Document = GraphicalDocument
            };

            primitiveDefaultsService.SetUserDefaultsToPrimitive(entry);

            entry.LogicalObject = CreateLogicalEntryByComponent(component, graphicalModule.LogicalObject);
            SetGraphicalEntryPositionByDefault(entry, graphicalModule);

            PlaceGraphicalEntryToModuleByCommands(entry, graphicalModule);

            return entry;
        }

        #endregion


        /// <summary>
        /// Only module entries are searched for reuse. The editor then receives the module's
        /// logical object and the chosen logical entry.
        /// </summary>
        internal void PutComponentToModule(Component component, ModuleDocumentItem graphicalModule, LogicalCommandBuilder editor)
        {
            var entry = FindSuitableEntry(graphicalModule, component)
                ?? CreateEntry(graphicalModule, component);

            editor.AddComponent(component, graphicalModule.LogicalObject, entry.LogicalObject);
        }

        /// <summary>
        /// Connections never reuse entries; each call adds a new ConnectionEntry.
        /// </summary>
        internal void PutComponentToConnection(Component component, CompoundConnection connection, LogicalCommandBuilder editor)
        {
            var entry = CreateLogicalEntryByComponent(component, connection);

            editor.AddComponent(component, connection, entry);
        }

        /// <summary>
        /// Any item that is neither a module nor a connection whose logical connection is a
        /// CompoundConnection throws NotImplementedException.
        /// </summary>
        internal void PutComponentToDocumentItem(Component component, DrawingDocumentItem documentItem, LogicalCommandBuilder editor)
        {
            if (documentItem is ModuleDocumentItem module)
            {
                PutComponentToModule(component, module, editor);
                return;
            }

            if (documentItem is ConnectionDocumentItemBase connDocumentItem)
            {
                LogicalConnection logicalConnection = GraphicConnectionHelper.GetLogicalConnection(connDocumentItem);
                if (logicalConnection is CompoundConnection logicalCompoundConnection)
                {
                    PutComponentToConnection(component, logicalCompoundConnection, editor);
                    return;
                }
            }

            throw new NotImplementedException($"Invalid Document Item Type to add Component: {documentItem.GetType()}");
        }

        #region Place ..

        /// <summary>
        /// The item is added to the module's page, then attached as a child with AutoPosition, then
        /// given linked properties, then redrawn by an InvalidateVisualCommand.
        /// </summary>
        private void PlaceGraphicalEntryToModuleByCommands(ModuleEntryDocumentItem graphicalEntry, ModuleDocumentItem graphicalModule)
        {
            CommandContext.Execute(new AddOrRemoveDocumentItemCommand(graphicalModule.Page, graphicalEntry,
                AddOrRemoveOperation.Add));
            CommandContext.Execute(new AddOrRemoveChildrenCommand(ModifyAction.Add, graphicalModule, graphicalEntry, Placement.AutoPosition));

            propertyCreator.Create(graphicalModule.Page, graphicalEntry);

            CommandContext.Execute(new InvalidateVisualCommand(GraphicalDocument, graphicalEntry));
        }

        #endregion

        /// <summary>
        /// Slots run up the module's right edge from the bottom, one entry height plus one unit of
        /// gap apart. A slot is free when no existing entry's Location equals its corner exactly.
        /// Example: Top 0, Bottom 100 and height 20 try y 80, 59, 38 and 17, then stop at -4; the
        /// first free y gives Offset (0, y - 100).
        /// </summary>
        internal static void SetGraphicalEntryPositionByDefault(ModuleEntryDocumentItem graphicalEntry, ModuleDocumentItem graphicalModule)
        {
            Point[] occupiedPlaces = graphicalModule.Children.OfType<ModuleEntryDocumentItem>().Select(c => c.Location).ToArray();

            var moduleBounds = graphicalModule.GetBounds();
            double entryHeight = graphicalEntry.GetBounds().Height;
            // Check place near module bottom right corner
            double y = moduleBounds.Bottom - entryHeight;
            // The test is strictly above Top, so a slot starting exactly at the top edge is not
            // tried.
            while (y > moduleBounds.Top)
            {
                Point testedCorner = new Point(moduleBounds.Right, y);
                if (!occupiedPlaces.Contains(testedCorner))
                {
                    graphicalEntry.DockedToModuleSide = Dock.Right;
                    graphicalEntry.Offset = testedCorner - moduleBounds.BottomRight;
                    return;
                }
                y -= entryHeight + 1;       // 1 for separator
            }

            // If no place for default position set it to bottom right corner
            graphicalEntry.DockedToModuleSide = Dock.Right;
            // When every slot is taken, the entry overlaps the bottommost slot.
            Point cornerPos = new Point(moduleBounds.Right, moduleBounds.Bottom - entryHeight);
            graphicalEntry.Offset = cornerPos - moduleBounds.BottomRight;
        }
    }
}
