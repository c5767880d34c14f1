/*
 * Lets the user place a new module entry by moving the pointer and clicking. Each mouse move
 * hit-tests for a module or a direct connection and attaches the preview model to it. On a module
 * the entry is docked to a side. On a connection it becomes an inline Male entry. Anywhere else it
 * floats under the cursor with no parent. A left click ends the edit only when the preview has a
 * valid parent and no errors or collisions. OnEndEdit then removes the preview from the page and,
 * unless cancelled, runs one transaction that either adds the entry to the module or splits the
 * connection at the remembered splitLocation.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;

using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.Common.Specifications;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Data.Entries;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.SpecificationFactories;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.LogicalObjects.DocumentTree;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Library;
using Melnotro.Designer.SystemDesign.LogicalObjects.OptionSets;
using Melnotro.Designer.SystemDesign.LogicalObjects.RevisionControl;
using Melnotro.Infrastructure.Commands.Implementation;

using Rt_SystemDesign;
using RT_SystemDesign.ECO;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.ModuleEntry
{
    /// <summary>
    /// Exported through MEF as a drawing item editor, and CanEdit limits it to the creation editing
    /// mode.
    /// </summary>
    [Export(typeof (IDrawingItemEditor))]
    internal class ModuleEntryCreator : ModuleEntryEditorBase
    {
        #region Variables

        /// <summary>
        /// Page point on a connection where the last valid mouse move put the entry;
        /// PlaceEntryOnConnection splits the connection there, and it is written only when the
        /// position passed IsPointValidOnConnection.
        /// </summary>
        private Point splitLocation;
        /// <summary>
        /// Entry type the model had when editing began; OnMouseMove restores it on every move
        /// because hovering a connection forces the type to Male.
        /// </summary>
        private EntryType defaultEntryType;

        #endregion

        /// <summary>
        ///   Gets a value indicating whether need grid cursor.
        /// </summary>
        public override bool NeedGridCursor => false;

        /// <summary>
        ///   Gets the can edit.
        /// </summary>
        /// <param name="data"> The data. </param>
        /// <returns> The <see cref="bool"/>. </returns>
        public override bool CanEdit(DrawingDocumentEditingData data)
        {
            // Both the base checks and the creation mode must hold.
            return base.CanEdit(data)
                   && data.EditingMode == DrawingItemEditingMode.Creation;
        }

        /// <summary>
        ///   Called when begin edit.
        /// </summary>
        /// <param name="data"> The data. </param>
        public override void OnBeginEdit(DrawingDocumentEditingData data)
        {
            base.OnBeginEdit(data);

            this.BeginEditing();

            // The cross cursor stays until OnEndEdit resets the cursor to null in its finally
            // block.
            data.UI.MouseCursor = Cursors.Cross;

            // Captured once per edit, so the Male type set over a connection can be undone when
            // the pointer leaves it.
            this.defaultEntryType = this.Model.EntryType;
        }

        /// <summary>
        ///   The on end edit.
        /// </summary>
        /// <param name="cancel"> The cancel. </param>
        public override void OnEndEdit(bool cancel)
        {
            try
            {
                // Drops any highlight left from the preview before the real entry is created.
                this.EditingData.UI.Editing.HighlightedItems = null;

                // The preview was added to a page directly by OnMouseMove, so it is taken off
                // whatever the outcome; without a page there was never a placement, and nothing is
                // committed.
                var pageModel = this.Model.Page;
                pageModel?.Remove(this.Model);

                if (cancel || pageModel == null)
                {
                    return;
                }

                // The parent set by the last mouse move picks the action: a module gets a new
                // entry, a connection is split, and any other parent, including null, creates
                // nothing.
                var parentItem = this.Model.Parent;
                var parentModuleItem = parentItem as ModuleDocumentItem;
                if (parentModuleItem != null)
                {
                    this.PlaceEntryOnModule(parentModuleItem, pageModel);
                    return;
                }

                var parentConnection = parentItem as ConnectionDocumentItem;
                if (parentConnection == null)
                {
                    return;
                }

                this.PlaceEntryOnConnection(parentConnection, pageModel);
            }
            finally
            {
                // EndEditing runs only on cancel, while the cursor reset and base.OnEndEdit run on
                // both paths; all of it is skipped once EditingData is null.
                if (this.EditingData != null)
                {
                    if (cancel)
                    {
                        this.EndEditing();
                    }

                    this.EditingData.UI.MouseCursor = null;
                    base.OnEndEdit(cancel);
                }
            }
        }

        /// <summary>
        /// Creates the port inside connection.
        /// </summary>
        private void PlaceEntryOnConnection(ConnectionDocumentItem connection, DrawingDocumentPage page)
        {
            // Splits the connection at splitLocation by building an inline-connection command and
            // running it inside one transaction.
            var commandContext = page.Document.CommandContext;
            commandContext.BeginTransaction();
            try
            {
                var builder = new CommandBuilder(page);
                // The builder's imports are filled from the composition service before any command
                // is built.
                this.ComponentCompositionService.SatisfyImportsOnce(builder);
                builder.CreateInlineConnection(connection, this.splitLocation);

                commandContext.Execute(builder.ToMultiCommand());
                commandContext.CommitTransaction();
            }
            catch (Exception exception)
            {
                // Every failure rolls back; an abort wrapped as the inner exception is then
                // swallowed, so the user sees no error and the page is unchanged, while every
                // other exception is rethrown.
                commandContext.RollbackTransaction();
                if (!(exception.InnerException is CommandAbortedException))
                {
                    throw;
                }
            }
        }

        /// <summary>
        ///   The place entry on module.
        /// </summary>
        /// <param name="module"> The module. </param>
        /// <param name="page"> The page. </param>
        private void PlaceEntryOnModule(ModuleDocumentItem module, DrawingDocumentPage page)
        {
            LogicalObjects.Implementation.Entries.ModuleEntry logicalObject;
            // The logical entry and the command that creates it in the module's logical object
            // come back together, before the transaction opens; the logical entry is later bound
            // to the graphical model.
            var addCommand = EntryContainerEditor.GetCreateEntryInBlockObjectCommand(module.LogicalObject, out logicalObject);

            var commandContext = page.Document.CommandContext;
            commandContext.BeginTransaction();
            try
            {
                var builder = new CommandBuilder(page);
                this.ComponentCompositionService.SatisfyImportsOnce(builder);
                // The builder collects, in order: adding the graphical entry as the module's
                // child, creating the logical entry, the linked property and entry style for the
                // model, and a redraw of its linked-property visual; all of them run as one
                // multi-command.
                builder.AddChild(this.Model, module);

                builder.AddCommand(addCommand);

                // Bound to the model before CreateLinkedProperty so the linked property is built
                // from this logical entry.
                this.Model.LogicalObject = logicalObject;
                builder.CreateLinkedProperty(this.Model);
                builder.ApplyEntryStyle(this.Model, false);

                builder.AddInvalidateVisualCommand(this.Model, DrawingDocumentItemType.LinkedProperty);

                commandContext.Execute(builder.ToMultiCommand());
                commandContext.CommitTransaction();
            }
            catch
            {
                // Unlike the connection case, every exception is rethrown after the rollback.
                commandContext.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        ///   The on mouse left button down.
        /// </summary>
        /// <param name="cursorLocationInWindow"> The cursor location in window. </param>
        public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
        {
            // Hit-tests through other items and considers only modules and connections, the same
            // filter OnMouseMove uses.
            var hitTestResult = this.EditingData.UI.HitTest(
                cursorLocationInWindow,
                DrawingHitTestOptions.HitThrough,
                item => item.ItemType == DrawingDocumentItemType.Module || item.ItemType == DrawingDocumentItemType.Connection);
            // A click that fails any check leaves the editor active and the preview in place, so
            // the user can keep moving; the parent check rejects the floating state set by
            // OnMouseMove's fallback.
            if (this.IsCurrentPageSpec.IsSatisfiedBy(hitTestResult)
                && hitTestResult.DrawingItem != null
                && this.Model.HasErrors == false
                && !this.HasCollisions(this.Model, false)
                && this.IsValid())
            {
                this.OnEndEdit(false);
            }

            return true;
        }

        /// <summary>
        /// True only when the last mouse move found a valid module or connection spot, because the
        /// fallback clears Parent.
        /// </summary>
        private bool IsValid()
        {
            return this.Model?.Parent != null;
        }

        /// <summary>
        ///   The on mouse move.
        /// </summary>
        /// <param name="cursorLocationInWindow"> The cursor location in window. </param>
        public override bool OnMouseMove(Point cursorLocationInWindow)
        {
            // Every path that reads location assigns it first, either in a branch or in the
            // fallback.
            Point location = default;

            var hitTestResult = this.EditingData.UI.HitTest(
                cursorLocationInWindow,
                DrawingHitTestOptions.HitThrough,
                item => item.ItemType == DrawingDocumentItemType.Module || item.ItemType == DrawingDocumentItemType.Connection);
            // Outside any page the preview is left where it was.
            if (hitTestResult.Page == null)
            {
                return false;
            }

            this.DocumentPage = hitTestResult.Page;

            // Moves the preview onto the page under the cursor: off its old page, onto the new
            // one, with a renderer fetched from that page.
            if (this.Model.Page == null || this.Model.Page != this.DocumentPage)
            {
                this.Model.Page?.Remove(this.Model);
                this.Model.Page = this.DocumentPage;
                this.DocumentPage.Add(this.Model);
                this.ItemEditingData.Renderer = this.EditingData.UI.GetPageRenderer(hitTestResult.Page).GetItemRenderer(this.Model);
            }

            var pointValid = false;
            this.Model.EntryType = this.defaultEntryType;
            if (hitTestResult.DrawingItem != null)
            {
                var module = hitTestResult.DrawingItem as ModuleDocumentItem;
                if (module != null)
                {
                    // Snaps to the nearest side center of the module; the offset is measured from
                    // the bottom-right corner for Bottom and Right docks and from the top-left
                    // corner otherwise, e.g. bounds (100,100)-(200,160) and location (200,130)
                    // docked Right give offset (0,-30).
                    var snap = this.GetSnapSideCenterPoint(hitTestResult, module);
                    var side = this.GetDockSideBySnapId(snap.Id);
                    location = this.GetLocationBySnapPoint(hitTestResult, snap, side);
                    pointValid = true;
                    this.Model.IsInlineConnection = false;
                    this.Model.Parent = module;
                    this.Model.DockedToModuleSide = side;
                    this.Model.Offset = side == Dock.Bottom || side == Dock.Right ? location - module.GetBounds().BottomRight : location - module.GetBounds().TopLeft;
                }
                else
                {
                    var connection = hitTestResult.DrawingItem as ConnectionDocumentItem;
                    // Only direct connections can take an inline entry; any other connection falls
                    // through to the floating fallback.
                    if (connection != null && connection.ConnectionType == TSdConnectionType.sdctDirect)
                    {
                        var snap = this.GetConnectionSnapCenterPoint(hitTestResult, connection);
                        var side = Dock.Center;

                        // Without a snap, side stays Center and pointValid stays false.
                        if (snap != null)
                        {
                            side = this.GetDockSideBySnapId(snap.Id);
                            location = this.GetLocationOnConnection(hitTestResult, side);
                            pointValid = this.IsPointValidOnConnection(location, connection);
                        }

                        if (pointValid)
                        {
                            this.Model.Parent = connection;
                            this.Model.DockedToModuleSide = side;
                            this.Model.IsInlineConnection = true;
                            this.Model.EntryType = EntryType.Male;
                            this.splitLocation = location;
                            // Left and Right docks measure from the connection's top-left corner;
                            // any other side keeps only a vertical offset from its bottom edge,
                            // e.g. location Y 250 with bottom-left Y 300 gives (0,-50).
                            this.Model.Offset = side == Dock.Left || side == Dock.Right ? location - connection.GetBounds().TopLeft : new Vector(0, location.Y - connection.GetBounds().BottomLeft.Y);
                            // Checked after the model has been moved, so a spot that creates
                            // errors falls back to floating.
                            pointValid = !this.Model.HasErrors;
                        }
                    }
                }
            }

            // Floating fallback: no parent, docked right, and the offset holds the absolute page
            // location.
            if (!pointValid)
            {
                location = this.GetLocationByMousePosition(hitTestResult);
                this.Model.Parent = null;
                this.Model.DockedToModuleSide = Dock.Right;
                this.Model.Offset = (Vector)location;
            }

            return true;
        }

        /// <summary>
        /// Converts the distance from each end of the connection to grid steps, rounded. It needs
        /// at least 1 step from the first end and 3 from the second, e.g. with grid 10, distances
        /// 12 and 24 give 1 and 2, so the point is rejected.
        /// </summary>
        private bool IsPointValidOnConnection(Point location, ConnectionDocumentItem connection)
        {
            // Without editing data there is no grid size to measure with.
            if (this.EditingData == null)
            {
                return false;
            }

            var firstPoint = connection.FirstPoint.ConnectToPosition;
            var secondPoint = connection.SecondPoint.ConnectToPosition;
            var fgrid = (int)Math.Round(location.DistanceTo(firstPoint) / this.EditingData.DocumentOptions.GridSize);
            var sgrid = (int)Math.Round(location.DistanceTo(secondPoint) / this.EditingData.DocumentOptions.GridSize);

            if (fgrid < 1)
            {
                return false;
            }

            if (sgrid < 3)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets a value indicating whether repeat editing after complete.
        /// </summary>
        public override bool RepeatCreationAfterThisFinishes => true;

        #region Core

        /// <summary>
        ///   Gets the location by mouse position.
        /// </summary>
        /// <param name="hitTestResult"> The hit test result. </param>
        /// <returns> The <see cref="Point"/>. </returns>
        private Point GetLocationByMousePosition(DrawingHitTestResult hitTestResult)
        {
            // Raises the cursor point by half the entry's height, and clears highlights because no
            // target is under the pointer.
            var pointOnPage = hitTestResult.PointOnPage;
            pointOnPage.Offset(0, -this.Model.Size.Height / 2);

            this.EditingData.UI.Editing.HighlightedItems = null;

            return pointOnPage;
        }

        #endregion
    }
}
