/*
 * Carries out the drawing editor's user commands: clipboard, delete, export, print, insert,
 * crossprobe, part placement, compare, rotate and flip, and undo and redo. Every action works
 * through the SdServerEditorForm passed to the constructor, which supplies the document, the
 * current selection, the renderers and the hit testing. Services such as the clipboard, grid
 * snapping, math, property commands and item moving are injected into fields by MEF. Most commands
 * come as a pair: a Can… member that checks the selection and document state, and a method that
 * runs the action. Paste, redraw, removal and crossprobe contain the real logic; the other members
 * hand straight off to the form or a service.
 */
using Melnotro.Designer.SdDrawing.Implementation.UI;
using Melnotro.Designer.SdDrawing.Interfaces.UI;
using Melnotro.Designer.SystemDesign.Eco.Implementation;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Implementation.Globals;
using Melnotro.Designer.SystemDesign.Implementation.Hosting;
using Melnotro.Designer.SystemDesign.Implementation.UI.ServerEditorForm;
using Melnotro.Designer.SystemDesign.Builders;
using Melnotro.Designer.SystemDesign.Clipboard;
using Melnotro.Designer.SystemDesign.ExternalData;
using Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.IntegratedLibrary;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Messages;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.ConnectionManagement;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Math;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.Interfaces.Units;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.OutputJob;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.Properties;
using Melnotro.Designer.SystemDesign.Services.ConflictResolutions;
using Melnotro.Designer.SystemDesign.Services.CrossProbe;
using Melnotro.Designer.SystemDesign.Services.Move;
using Melnotro.Designer.SystemDesign.Types.OpenDocuments;
using Melnotro.Edp.Classes;
using Melnotro.Printing.Infrastructure;
using DevExpress.Pdf;
using DevExpress.XtraPdfViewer;
using Microsoft.Win32;
using RT_ClientServerInterface;
using RT_Document;
using Rt_Schematic;
using RT_SystemDesign.Helpers.Keys;
using RT_SystemDesign.Helpers.Scripting;
using RT_SystemDesign.PinAssignments;
using RT_SystemDesign.Types;
using RT_Workspace;
using SD_EDP.SignalIntegrity.Interface;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Melnotro.Controls.Wpf;
using Melnotro.Designer.SdDrawing.Implementation.Rendering;
using Melnotro.Designer.SystemDesign.Common.UI;
using Melnotro.Designer.SystemDesign.Services.Localization;
using Melnotro.Infrastructure.Commands;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Composition;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;
using Module = Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Module;

namespace Melnotro.Designer.SystemDesign.Implementation.UI.DocumentActions
{
    internal class DrawingDocumentActions : IDrawingDocumentActions
    {
        #region Imports

        /// <summary>
        /// The [Import] fields are filled by MEF composition, not by the constructor, so they stay
        /// null until composition has run on this instance.
        /// </summary>
        [Import]
        private IClipboardService clipboardService;

        [Import]
        private IComponentCompositionService componentCompositionService;

        [Import]
        private IGridSnappingSevice gridSnappingSevice;

        [Import]
        private IMathService mathService;

        [Import]
        private IUiService uiService;

        [Import]
        private IConflictResolutionService resolutionService;

        [Import]
        private IPropertyCommandService propertyCommandService;

        [Import]
        private IDrawingItemMoveService itemMoveService;

        #endregion

        #region Private fields

        /// <summary>
        /// This is the only source of editor state; every action reads the document, the selection
        /// and the renderers from it at call time.
        /// </summary>
        private readonly SdServerEditorForm ui;

        /// <summary>
        /// These are the item types a single-selection crossprobe accepts, checked by CanCrossprobe
        /// and CanCrossprobeToMbaImpl before they look at the item's class.
        /// </summary>
        private readonly DrawingDocumentItemType[] crossprobeItemTypes = new DrawingDocumentItemType[] 
        { 
            DrawingDocumentItemType.Module, 
            DrawingDocumentItemType.ModuleEntry 
        };

        #endregion

        #region Construction

        public DrawingDocumentActions(SdServerEditorForm ui)
        {
            this.ui = ui;
        }

        #endregion

        #region Private properties

        /// <summary>
        /// This is read from the form on each access, so actions always act on the form's current
        /// document.
        /// </summary>
        private DrawingDocument Document
        {
            get { return ui.DrawingDocument; }
        }

        private DrawingDocumentControl DrawingControl
        {
            get { return ui.DrawingControl; }
        }

        #endregion

        #region IDrawingDocumentActions members

        public bool CanCopyToClipboard
        {
            // Only checks that a selection array exists, not how many items it holds.
            get { return ui.Editing.SelectedItems != null; }
        }

        public void CopyToClipboard()
        {
            clipboardService.CopyToClipboard(ui.Editing.SelectedItems);
        }

        public bool CanCutToClipboard
        {
            get { return ui.Editing.SelectedItems != null; }
        }

        public void CutToClipboard()
        {
            clipboardService.CutToClipboard(ui, ui.Editing.SelectedItems);
        }

        public bool CanPasteFromClipboard
        {
            // Paste availability is judged against the current page, although the paste itself may
            // land on whichever page is under the cursor.
            get { return clipboardService.CanPasteFromClipboard(Document.CurrentPage); }
        }

        /// <summary>
        /// Pastes, selects the pasted items, then moves them so their combined control-point centre
        /// lands on the target point. For example, a cursor at page point (100,50) and a pasted
        /// bounding-box centre of (20,20) give an offset of (80,30), which is added to every root
        /// item's control points.
        /// </summary>
        public void PasteFromClipboard()
        {
            // The target page is fixed here, from the cursor, before pasting, and the clipboard
            // service pastes into that same page.
            Point targetPivotPointOnPage = GetPastedItemsTargetPivotPointOnPage(out DrawingDocumentPage targetPage);
            var pastedItems = clipboardService.PasteFromClipboard(ui, targetPage).ToArray();
            ui.Editing.SelectedItems = pastedItems;

            IDrawingPageRenderer pageRenderer = ui.GetPageRenderer(targetPage);
            // When this is null the method returns early, and the items keep the position the
            // clipboard service gave them.
            Point? pastedItemsPivotPoint = GetPastedItemsPivotPointOnPage(pastedItems, pageRenderer);

            if (pastedItemsPivotPoint == null)
                return;

            // Both points are snapped, not only the items' pivot, so the offset between them moves
            // the items from one grid point to another.
            if (gridSnappingSevice.SnappingToGridEnabled(targetPage.Document.DocumentOptions))
            {
                double gridSize = targetPage.Document.DocumentOptions.GridSize;
                pastedItemsPivotPoint = gridSnappingSevice.GetPointOnGrid(pastedItemsPivotPoint.Value, gridSize, targetPage.SheetProperties);

                // Snap also the target pivot point to reflect grid snapping in the visual representation of the paste action
                targetPivotPointOnPage = gridSnappingSevice.GetPointOnGrid(targetPivotPointOnPage, gridSize, targetPage.SheetProperties);
            }

            // This is the shift that moves the pasted group's centre onto the target pivot.
            Vector controlPointsOffset = targetPivotPointOnPage - (Point)pastedItemsPivotPoint;

            ApplyControlPointsOffsetToPastedItems(pastedItems, pageRenderer, controlPointsOffset);
        }

        /// <summary>
        /// Applies the offset only to root items, that is, pasted items that are not snapped to
        /// another pasted item. An item snapped to another pasted item is not shifted directly
        /// here.
        /// </summary>
        private void ApplyControlPointsOffsetToPastedItems(
            DrawingDocumentItem[] pastedItems,
            IDrawingPageRenderer pageRenderer,
            Vector controlPointsOffset)
        {
            // This starts with every pasted item; any item found snapped to another pasted item is
            // removed below.
            HashSet<DrawingDocumentItem> rootPastedItems = new HashSet<DrawingDocumentItem>(pastedItems);
            HashSet<DrawingDocumentItem> itemsSnappedToPastedItems = new HashSet<DrawingDocumentItem>();

            foreach (DrawingDocumentItem pastedItem in pastedItems)
            {
                IDrawingItemRenderer pastedItemRenderer = pageRenderer.GetItemRenderer(pastedItem);
                // An item can be snapped to more than one pasted item; the HashSet makes repeated
                // removals and additions harmless.
                foreach (DrawingDocumentItem snappedItem in ui.GetAllItemsSnappedToTarget(pastedItemRenderer))
                {
                    if (rootPastedItems.Contains(snappedItem))
                        rootPastedItems.Remove(snappedItem);
                    itemsSnappedToPastedItems.Add(snappedItem);
                }
            }

            Action<IEnumerable<DrawingDocumentItem>> applyControlPointOffsetForItems = items =>
            {
                foreach (DrawingDocumentItem item in items)
                {
                    IDrawingItemRenderer renderer = pageRenderer.GetItemRenderer(item);

                    List<ControlPointData> newControlPoints = new List<ControlPointData>();
                    // Every control point gets the same offset, so the item keeps its shape and is
                    // only moved.
                    foreach (ControlPointData oldControlPoint in renderer.ControlPoints)
                    {
                        ControlPointData newControlPoint = oldControlPoint;
                        newControlPoint.Location += controlPointsOffset;
                        newControlPoints.Add(newControlPoint);
                    }

                    // The new locations are applied together in a single call for each item.
                    renderer.ApplyControlPointLocations(newControlPoints.ToArray());
                }
            };

            applyControlPointOffsetForItems(rootPastedItems);
        }

        /// <summary>
        /// Collects the control points of all pasted items, takes their axis-aligned bounding box
        /// and returns its centre through mathService.
        /// </summary>
        private Point? GetPastedItemsPivotPointOnPage(DrawingDocumentItem[] pastedItems, IDrawingPageRenderer pageRenderer)
        {
            List<Point> controlPoints = new List<Point>();
            foreach (DrawingDocumentItem item in pastedItems)
            {
                Melnotro.Designer.SystemDesign.Interfaces.Rendering.IDrawingItemRenderer renderer = pageRenderer.GetItemRenderer(item);
                foreach (ControlPointData controlPointData in renderer.ControlPoints)
                    controlPoints.Add(controlPointData.Location);
            }

            Rect boundingBoxOfControlPoints = mathService.GetBoundingBox(controlPoints);
            return mathService.GetRectangleCenter(boundingBoxOfControlPoints);
        }

        /// <summary>
        /// Uses the page under the mouse cursor and the cursor's position on it. If the cursor is
        /// not over a page, it uses the centre of the current page's sheet; for example, a 420×297
        /// sheet gives (210,148.5).
        /// </summary>
        private Point GetPastedItemsTargetPivotPointOnPage(out DrawingDocumentPage targetPage)
        {
            Point mouseCursorPositionWindowPoint = ui.CurrentMouseCursorPositionWindowPoint;
            // PagesOnly limits the hit test to pages, so items under the cursor do not change the
            // result.
            DrawingHitTestResult hitResult = ui.HitTest(mouseCursorPositionWindowPoint, DrawingHitTestOptions.PagesOnly);
            if (hitResult != null && hitResult.Page != null)
            {
                targetPage = hitResult.Page;
                return hitResult.PointOnPage;
            }
            else
            {
                targetPage = Document.CurrentPage;
                Size sheetSize = targetPage.SheetProperties.Size;
                return new Point(sheetSize.Width / 2, sheetSize.Height / 2);
            }
        }

        public void InsertOrRemoveGroup(GroupHostObjectMessage message)
        {
            // The message's IsAdd flag chooses between creating and removing the group, and the
            // same page, name, item type and key go to either call.
            if (message.IsAdd)
            {
                ui.CreateGroupOnPage(message.TargetPage, message.GroupName, message.ItemType, message.GroupKey);
                return;
            }

            ui.RemoveGroupFromPage(message.TargetPage, message.GroupName, message.ItemType, message.GroupKey);
        }

        public bool CanDeleteSelectedDrawingItems
        {
            get { return ui.Editing.SelectedItems != null; }
        }

        /// <summary>
        /// Depth-first walk over the items snapped to or depending on targetItem. Dependents are
        /// invalidated before the target itself, and the shared set stops items already recorded
        /// from being revisited across the whole call tree.
        /// </summary>
        private void RedrawAllDependentItems(
            DrawingDocumentItem targetItem,
            HashSet<DrawingDocumentItem> redrawnDependentItems)
        {
            // This check is what stops repeated work when several targets share dependents.
            if (redrawnDependentItems.Contains(targetItem))
                return;

            IDrawingItemRenderer renderer = ui.GetPageRenderer(targetItem.Page).GetItemRenderer(targetItem);
            IEnumerable<DrawingDocumentItem> allSnappedItems = ui.GetAllItemsSnappedToOrDependentFromTarget(renderer);

            foreach (DrawingDocumentItem item in allSnappedItems)
                RedrawAllDependentItems(item, redrawnDependentItems);

            renderer.Invalidate();

            // Only the dependents are added to the set here; the target is added only when it
            // shows up as some other item's dependent.
            redrawnDependentItems.UnionWith(allSnappedItems);
        }

        /// <summary>
        /// Same traversal as RedrawAllDependentItems, but instead of invalidating it records each
        /// visited item whose renderer reports broken snaps. The items are only collected; the
        /// caller removes them after the walk ends.
        /// </summary>
        private void RemoveAllItemsWithBrokenSnaps(
            DrawingDocumentItem targetItem,
            HashSet<DrawingDocumentItem> processedDependentItems,
            List<DrawingDocumentItem> itemsToRemove)
        {
            if (processedDependentItems.Contains(targetItem))
                return;

            IDrawingItemRenderer renderer = ui.GetPageRenderer(targetItem.Page).GetItemRenderer(targetItem);
            IEnumerable<DrawingDocumentItem> allSnappedItems = ui.GetAllItemsSnappedToOrDependentFromTarget(renderer);

            foreach (DrawingDocumentItem item in allSnappedItems)
                RemoveAllItemsWithBrokenSnaps(item, processedDependentItems, itemsToRemove);

            if (renderer.HasBrokenSnaps())
                itemsToRemove.Add(renderer.DrawingItem);

            processedDependentItems.UnionWith(allSnappedItems);
        }

        /// <summary>
        /// Adds targetItem and everything transitively snapped to or depending on it to the set.
        /// The target is added before the recursion, so a dependency that leads back to an item
        /// already in the set stops at the early return.
        /// </summary>
        private void CollectAllDependentItems(
            DrawingDocumentItem targetItem,
            HashSet<DrawingDocumentItem> removedDependentItems)
        {
            if (removedDependentItems.Contains(targetItem))
                return;

            IDrawingItemRenderer renderer = ui.GetPageRenderer(targetItem.Page).GetItemRenderer(targetItem);
            IEnumerable<DrawingDocumentItem> allSnappedItems = ui.GetAllItemsSnappedToOrDependentFromTarget(renderer);

            removedDependentItems.Add(targetItem);

            foreach (DrawingDocumentItem item in allSnappedItems)
                CollectAllDependentItems(item, removedDependentItems);

            removedDependentItems.UnionWith(allSnappedItems);
        }

        public void DeleteSelectedDrawingItems()
        {
            // Nothing is deleted while an item editor is active, so the Delete key stays with the
            // editor during in-place editing.
            if (ui.Editing.IsItemEditorActive)
                return;

            if (ui.Editing.SelectedItems != null)
                this.DeleteDrawingItems(ui.Editing.SelectedItems);
        }

        public bool AskConfirmationToDeleteConnection()
        {
            // Returns true only when the user picks Yes; Yes is also the dialog's default result.
            return MessageBox.Show("Do you want to delete connection(s) ?",
                "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes;
        }

        public bool CanToggleConnectionBranchDesignator()
        {
            // True only for exactly one selected item that is a ConnectionPointDocumentItem and
            // that GraphicConnectionHelper reports as the start of a connection branch.
            return (ui.Editing.SelectedItems?.Length == 1) && (ui.Editing.SelectedItems[0] is ConnectionPointDocumentItem && GraphicConnectionHelper.IsStartOfConnectionBranch((ConnectionDocumentItemBase)ui.Editing.SelectedItems[0]));
        }

        /// <summary>
        /// Builds one shared set of the targets and all their transitive dependents, using
        /// CollectAllDependentItems.
        /// </summary>
        public void DeleteAllItemsDependentFrom(IEnumerable<DrawingDocumentItem> targetItems)
        {
            HashSet<DrawingDocumentItem> collectedDependentItems = new HashSet<DrawingDocumentItem>();

            foreach (DrawingDocumentItem targetItem in targetItems)
                CollectAllDependentItems(targetItem, collectedDependentItems);
        }

        /// <summary>
        /// Deletion is carried out by the form's editing layer.
        /// </summary>
        public void DeleteDrawingItems(IEnumerable<DrawingDocumentItem> items)
        {
            ui.Editing.DeleteDrawingItems(items);
        }

        public void EditSelectedItemProperties()
        {
            uiService.DisplayPropertiesPanel();
        }

        /// <summary>
        /// Asks for a file name and returns without doing anything if the user cancels. Otherwise
        /// it runs the export inside a modal wait form.
        /// </summary>
        public void ExportDocumentToPdf()
        {
            var sfd = new SaveFileDialog();
            sfd.Filter = @"PDF Documents|*.pdf";
            if (sfd.ShowDialog() != true)
                return;

            var infoForm = new IndefiniteWaitForm("Exporting to PDF...", () =>
            {
                DrawingControl.ExportToPdf(sfd.FileName);
            }, componentCompositionService);

            infoForm.ShowDialog();
        }

        /// <summary>
        /// The Silent export variants show no dialog or wait form and write straight to the given
        /// path.
        /// </summary>
        public void ExportDocumentToPdfSilent(string outputFilePath)
        {
            DrawingControl.ExportToPdf(outputFilePath);
        }

        public void ExportDocumentToSvgSilent(string outputFilePath)
        {
            DrawingControl.ExportToSvg(outputFilePath);
        }

        public void ExportDocumentToBitmapSilent(string outputFilePath, Size size, bool transparentBackground)
        {
            DrawingControl.ExportToBitmap(outputFilePath, size, transparentBackground);
        }

        public void Fit()
        {
            ui.Fit();
        }

        public void FitSelected()
        {
            ui.FitSelected();
        }

        public void FitSheet()
        {
            ui.FitSheet();
        }

        /// <summary>
        /// Loads the importer assembly by name at run time and calls ImportersEntry.ImportFromDxf
        /// through reflection, so this project is not compiled against that assembly.
        /// ImportersEntry's constructor is given the composition service, and the method is given
        /// the chosen file name and the current document.
        /// </summary>
        public void ImportFromDxf()
        {
            var ofd = new OpenFileDialog();
            ofd.Filter = @"DXF Documents|*.dxf";
            if (ofd.ShowDialog() != true)
                return;
            
            // A missing assembly, type or method only shows up when these calls run.
            Assembly assembly = Assembly.Load("Melnotro.Designer.SdDrawing.Importers");
            Type concreteTypeLoader = assembly.GetType("Melnotro.Designer.SdDrawing.Importers.ImportersEntry");

            MethodInfo concreteType = concreteTypeLoader.GetMethod("ImportFromDxf");
            object loadInstance = Activator.CreateInstance(concreteTypeLoader, componentCompositionService);

            concreteType.Invoke(loadInstance, new object[] { ofd.FileName, Document });
        }

        public void InsertCallout()
        {
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.Callout);
        }

        public void InsertCircle()
        {
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.Circle);
        }

        /// <summary>
        /// Unlike most Insert methods, connections pass the extra flag and the connection type on
        /// to interactive creation.
        /// </summary>
        public void InsertConnection(RT_SystemDesign.ECO.TSdConnectionType connectionType)
        {
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.Connection, true, connectionType);
        }

        public void InsertFunctionalBlock()
        {
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.FunctionalBlock);
        }

        public void InsertLine()
        {
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.Line);
        }

        public void InsertModule()
        {
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.Module);
        }

        public void InsertModuleEntry()
        {
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.ModuleEntry);
        }

        /// <summary>
        /// Opens the Components panel in the current form instead of starting interactive creation.
        /// </summary>
        public void InsertSchComponent()
        {
            DXP.GlobalVars.Client.GetGUIManager().SetPanelVisibleInCurrentForm("Components", true);
            DXP.GlobalVars.Client.GetGUIManager().SetPanelActiveInCurrentForm("Components");
        }

        public void InsertNote()
        {
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.Note);
        }

        public void InsertPicture()
        {
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.Picture);
        }

        public void InsertPowerPort()
        {
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.PowerPort);
        }

        public void InsertRectangle()
        {
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.Rectangle);
        }

        public void InsertText()
        {
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.Text);
        }

        /// <summary>
        /// Comment marks require the document to exist on disk; a file that has never been saved
        /// fails the File.Exists check, and the user gets a warning.
        /// </summary>
        public void InsertComment()
        {
            var filePath = ui.ServerDocument.GetFileName();
            if (!File.Exists(filePath))
            {
                DXP.Utils.ShowWarning(Melnotro.Designer.SystemDesign.Properties.Resources.DocumentShouldBeSavedFirst, "");
                return;
            }

            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.CommentMark);
        }

        public bool CanInsertComment()
        {
            // Commenting is enabled or disabled by the server document's comments controller, not
            // by this class.
            return ui.ServerDocument.CommentsController.GetIsCommentingEnabled();
        }

        public void DrawCommentFreehand(string commentThreadId)
        {
            // The state object carries the comment thread id into the comment creator, so the
            // freehand mark is attached to that thread.
            var state = new Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Comment.CommentCreator.State { FreeHandDrawCommentThreadId = commentThreadId };
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.CommentMark, true, state);
        }

        public void Pan()
        {
            ui.Pan();
        }

        /// <summary>
        /// Exports the document to a temporary PDF inside a wait form, loads it into a PdfViewer
        /// and prints from there.
        /// </summary>
        public void PrintDocument()
        {
            // Path.GetTempFileName creates an empty file; the export then writes the PDF into it.
            string tempFileName = Path.GetTempFileName();
            try
            {
                IndefiniteWaitForm exportingPdf = new IndefiniteWaitForm("Generating print data...", () =>
                {
                    DrawingControl.ExportToPdf(tempFileName);
                }, componentCompositionService);

                exportingPdf.ShowDialog();
                
                // The using declaration's scope is the try block, so the viewer is disposed before
                // the finally block tries to delete the file it loaded.
                using var pdfViewer = new PdfViewer();
                pdfViewer.LoadDocument(tempFileName);
                Melnotro.Controls.Style.ApplySkin(pdfViewer);
                // When long paths are supported, the user sees a page setup dialog and printing
                // happens only if settings are returned; otherwise the viewer's plain Print is
                // used.
                if (DXP.Utils.IsLongPathsSupported())
                {
                    PdfPrinterSettings settings = pdfViewer.ShowPrintPageSetupDialog();
                    if (settings != null)
                    {
                        pdfViewer.PrintWithLongPathSupport(settings);
                    }
                }
                else
                {
                    pdfViewer.Print();
                }
            }
            finally
            {
                // Any error while deleting the temporary file is swallowed, so a failed cleanup
                // does not hide the print result.
                try
                {
                    File.Delete(tempFileName);
                }
                catch { }
            }
        }

        /// <summary>
        /// One set is shared across all targets, so a dependent common to several targets is
        /// processed once.
        /// </summary>
        public void RedrawAllItemsDependentFrom(IEnumerable<DrawingDocumentItem> targetItems)
        {
            HashSet<DrawingDocumentItem> redrawnDependentItems = new HashSet<DrawingDocumentItem>();

            foreach (DrawingDocumentItem targetItem in targetItems)
                RedrawAllDependentItems(targetItem, redrawnDependentItems);
        }

        /// <summary>
        /// Works page by page with a fresh visited set each time. Removal waits until the walk of
        /// page.Items has finished, so the collection is not changed while it is being enumerated.
        /// </summary>
        public void RemoveAllItemsWithBrokenSnaps()
        {
            foreach (DrawingDocumentPage page in Document.Pages)
            {
                List<DrawingDocumentItem> itemsToRemove = new List<DrawingDocumentItem>();
                HashSet<DrawingDocumentItem> processedDependentItems = new HashSet<DrawingDocumentItem>();

                foreach (DrawingDocumentItem item in page.Items)
                    RemoveAllItemsWithBrokenSnaps(item, processedDependentItems, itemsToRemove);

                foreach (DrawingDocumentItem item in itemsToRemove)
                    page.Remove(item);
            }
        }

        public void SelectAll()
        {
            // Gathers items from every page, not just the current one, and leaves out items marked
            // as not selectable.
            DrawingDocumentItem[] allSelectableItems =
                Document.Pages.SelectMany(x => x.Items)
                .Where(i => i.Selectable)
                .ToArray();
            ui.Editing.SelectedItems = allSelectableItems;
        }

        public void ShowDocumentOptionsUI()
        {
            uiService.DisplayPropertiesPanel();
        }

        public void ToggleConnectionBranchDesignator()
        {
            // The same single-branch-start check as the menu state guards the call, so an invalid
            // selection does nothing.
            if (CanToggleConnectionBranchDesignator() == false)
                return;

            var branchStart = GraphicConnectionHelper.GetBranchStartConnectionPoint((ConnectionDocumentItemBase)ui.Editing.SelectedItems[0]);
            branchStart.ToggleDesignator();
        }

        /// <summary>
        /// Switches between Metric and Imperial; any other MeasurementSystem value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void ToggleMeasurementUnits()
        {
            MeasurementSystem newMeasurementSystem;
            switch (Document.MeasurementSystem)
            {
                case MeasurementSystem.Metric:
                    newMeasurementSystem = MeasurementSystem.Imperial;
                    break;
                case MeasurementSystem.Imperial:
                    newMeasurementSystem = MeasurementSystem.Metric;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("MeasurementSystem");
            }

            // The change goes through the property command service and the document's command
            // context, while ToggleSnapping below assigns its option directly.
            propertyCommandService.SetProperty(Document, newMeasurementSystem, d => d.MeasurementSystem, Document.CommandContext);
        }

        public void ToggleSnapping()
        {
            ui.DrawingDocument.DocumentOptions.SnapEnabled = !ui.DrawingDocument.DocumentOptions.SnapEnabled;
        }

        /// <summary>
        /// Chooses the crossprobe path from the direction and the first selected item. HAR is
        /// handled before the selection is checked, because it reads the selection itself. MBA goes
        /// to the inheriting document. Otherwise a module crossprobes to its source document and
        /// any other item to a source component.
        /// </summary>
        public void Crossprobe(CrossProbeDirection direction)
        {
            if (direction == CrossProbeDirection.HAR)
            {
                CrossprobeToHarness();
                return;
            }

            // Only the first selected item is used, even when several are selected.
            DrawingDocumentItem selectedItem = ui.Editing.SelectedItems?.FirstOrDefault();
            if (selectedItem == null)
                return;

            if (direction == CrossProbeDirection.MBA)
            {
                CrossprobeToInheritorDocumentComponent(selectedItem);
                return;
            }

            if (selectedItem is ModuleDocumentItem)
                CrossprobeToSourceDocument(direction, selectedItem);
            else
                CrossprobeToSourceDocumentComponent(direction, selectedItem);
        }

        private void CrossprobeToInheritorDocumentComponent(DrawingDocumentItem selectedItem)
        {
            ILogicalDataHolder logicalDataHolder = selectedItem as ILogicalDataHolder;
            if (logicalDataHolder != null && logicalDataHolder.LogicalObject != null)
                CrossProbeHelper.CrossprobeToInheritDocumentComponent(ui.ServerDocument, logicalDataHolder.LogicalObject);
        }

        /// <summary>
        /// The casts assume a module entry whose parent is a module; any other item that reaches
        /// here throws InvalidCastException. The entry's first part is crossprobed, and an entry
        /// without parts does nothing.
        /// </summary>
        private void CrossprobeToSourceDocumentComponent(CrossProbeDirection direction, DrawingDocumentItem selectedItem)
        {
            var entry = (ModuleEntryDocumentItem) selectedItem;
            var parentModule = (ModuleDocumentItem) entry.Parent;
            ExternalDataSource source = parentModule.LogicalObject.Source;
            if (string.IsNullOrEmpty(source?.SourceProject))
                return;

            Component component = entry.LogicalObject.GetParts()?.FirstOrDefault();
            if (component != null)
                CrossProbeHelper.CrossprobeToSourceComponent(ui.ServerDocument, source, component, direction);
        }

        /// <summary>
        /// For sources other than .PrjPcb, the direction is remapped: PCB becomes MBA and every
        /// other direction becomes MBS. For example, a .PrjMbd source with direction PCB is
        /// crossprobed as MBA.
        /// </summary>
        private void CrossprobeToSourceDocument(CrossProbeDirection direction, DrawingDocumentItem selectedItem)
        {
            var module = (ModuleDocumentItem) selectedItem;
            ExternalDataSource source = module.LogicalObject.Source;

            if (string.IsNullOrEmpty(source?.SourceProject))
                return;

            var dir = direction;
            // Both sides are lowercased, so the extension comparison ignores case.
            if (Path.GetExtension(source.SourceProject).ToLower() != @".PrjPcb".ToLower())
                dir = direction == CrossProbeDirection.PCB ? CrossProbeDirection.MBA : CrossProbeDirection.MBS;

            CrossProbeHelper.CrossprobeToSourceDocument(ui.ServerDocument, source, dir);
        }

        public bool CanCrossprobeToPCB
        {
            get { return CanCrossprobe(CrossProbeDirection.PCB); }
        }

        public bool CanCrossprobeToSCH
        {
            get { return CanCrossprobe(CrossProbeDirection.SCH); }
        }

        public bool CanCrossprobeToMBA
        {
            get { return CanCrossprobeToMbaImpl(); }
        }

        public bool CanCrossprobeToHAR
        {
            get { return CanCrossprobeToHarImpl(); }
        }

        /// <summary>
        /// MBA crossprobe needs the document's project to contain at least one MultiBoardAssembly
        /// logical document and exactly one selected module or module entry. The item's source is
        /// not checked.
        /// </summary>
        private bool CanCrossprobeToMbaImpl()
        {
            IDocument[] documents = EdpHelper.GetProjectByDocumentFileName(ui.ServerDocument.GetFileName())
                .LogicalDocuments(@"MultiBoardAssembly")
                .ToArray();
            if (documents.Any() == false)
                return false;

            if (ui.Editing.SelectedItems == null)
                return false;

            DrawingDocumentItem[] selectedItems = ui.Editing.SelectedItems;
            if (selectedItems.IsNullOrEmpty() 
                || selectedItems.Length > 1 
                || crossprobeItemTypes.Contains(selectedItems[0].ItemType) == false)
                return false;

            DrawingDocumentItem selectedItem = selectedItems.First();

            return selectedItem is ModuleEntryDocumentItem || selectedItem is ModuleDocumentItem;
        }

        private bool CanCrossprobeToHarImpl()
        {
            return GetHarnessDocumentForCrossprobe() != null;
        }

        /// <summary>
        /// Returns the source only when the item holds a logical object that implements
        /// IExternalDataConsumer; otherwise it returns null.
        /// </summary>
        private ExternalDataSource GetSourceFromDocumentItem(DrawingDocumentItem documentItem)
        {
            return (documentItem as ILogicalDataHolder)?.LogicalObject is IExternalDataConsumer dataConsumer
                ? dataConsumer.Source
                : null;
        }

        /// <summary>
        /// Allows crossprobing only for exactly one selected module or module entry whose source
        /// project is known. A module entry falls back to its parent module's source.
        /// </summary>
        private bool CanCrossprobe(CrossProbeDirection direction)
        {
            if (ui.Editing.SelectedItems == null) 
                return false;
            
            DrawingDocumentItem[] selectedItems = ui.Editing.SelectedItems;
            if (selectedItems.IsNullOrEmpty() 
                || selectedItems.Length > 1 
                || crossprobeItemTypes.Contains(selectedItems[0].ItemType) == false)
                return false;

            DrawingDocumentItem selectedItem = selectedItems.First();
            ExternalDataSource source = GetSourceFromDocumentItem(selectedItem);

            if (source == null)
            {
                var moduleEntryDocumentItem = selectedItem as ModuleEntryDocumentItem;
                if (moduleEntryDocumentItem != null)
                    source = GetSourceFromDocumentItem(moduleEntryDocumentItem.Parent);
            }

            if (string.IsNullOrEmpty(source?.SourceProject))
                return false;
            
            // Module entries can be crossprobed only when the source is a .PrjPcb project.
            if (Path.GetExtension(source.SourceProject).ToLower() != @".PrjPcb".ToLower() && selectedItem is ModuleEntryDocumentItem)
                return false;

            // A PCB crossprobe from a .PrjPcb or .PrjMbd source also needs a board file name that
            // resolves, relative to this document's file, to a file that exists.
            if (direction == CrossProbeDirection.PCB 
                && (Path.GetExtension(source.SourceProject).ToLower() == @".PrjPcb".ToLower() || Path.GetExtension(source.SourceProject).ToLower() == @".PrjMbd".ToLower())
                && (string.IsNullOrEmpty(source.BoardFileName) 
                || File.Exists(PathHelper.GetAbsolutePath(ui.ServerDocument.GetFileName(), source.BoardFileName)) == false))
                return false;

            return true;
        }

        /// <summary>
        /// Opens the harness document found by GetHarnessDocumentForCrossprobe through the
        /// workspace's DM_OpenProject; it does nothing when none is found.
        /// </summary>
        private void CrossprobeToHarness()
        {
            IDocument harnessDocument = GetHarnessDocumentForCrossprobe();
            if (harnessDocument == null)
                return;

            string fullFileName = harnessDocument.DM_FullPath();
            EdpHelper.Workspace.DM_OpenProject(fullFileName, true);
        }

        /// <summary>
        /// Needs exactly one selected connection whose root group is a harness connection group
        /// with a designator. The global harness-source option then chooses between the
        /// connection's own source project and a designator search among the project's harness
        /// subprojects.
        /// </summary>
        private IDocument GetHarnessDocumentForCrossprobe()
        {
            DrawingDocumentItem[] selectedItems = ui.Editing.SelectedItems;
            if (selectedItems == null || selectedItems.Length != 1)
                return null;

            DrawingDocumentItem selectedItem = selectedItems[0];
            ConnectionDocumentItemBase connectionDocumentItem = selectedItem as ConnectionDocumentItemBase;
            if (connectionDocumentItem == null)
                return null;

            string harDesignator = GetHarnessDesignator(selectedItem);
            if (harDesignator.IsNullOrEmpty())
                return null;

            IProject project = EdpHelper.GetProjectByDocumentFileName(connectionDocumentItem.Document.FileName);
            bool harnessSourceEnabled = GlobalOptions.GetHarnessSourceEnabled();
            // We want to open first harness if there is only one connection.
            return harnessSourceEnabled
                ? GetHarnessSourceDocumentForCrossprobeImpl(connectionDocumentItem, project)
                : GetHarnessDocumentForCrossprobeImpl(project, harDesignator, HarnessConnectionsCount() == 1);
        }

        /// <summary>
        /// Resolves the harness connection's source project relative to the current project's path
        /// and returns that project's first logical document, or null at any missing step.
        /// </summary>
        private static IDocument GetHarnessSourceDocumentForCrossprobeImpl(ConnectionDocumentItemBase connectionDocumentItem, IProject project)
        {
            if (connectionDocumentItem.LogicalConnection is not HarnessConnection harnessConnection || harnessConnection.Source?.SourceProject == null)
                return null;

            IProject harnessProject = EdpHelper.GetProjectByFileName(PathHelper.GetAbsolutePath(project.DM_ProjectFullPath(), harnessConnection.Source.SourceProject));
            if (harnessProject == null)
                return null;

            var logicalDocuments = harnessProject.GetLogicalDocuments();
            return logicalDocuments?.FirstOrDefault();
        }

        /// <summary>
        /// Returns the first wiring diagram of the first subproject whose HarnessDesignator
        /// parameter matches, ignoring case. While searching it remembers the first wiring diagram
        /// of the first subproject that has one, as a fallback. For example, with subprojects H1
        /// and H2 and designator H3, openFirstIfNoMatch set to true returns H1's diagram.
        /// </summary>
        private IDocument GetHarnessDocumentForCrossprobeImpl(IProject mbsProject, string harnessDesignator, bool openFirstIfNoMatch)
        {
            IDocument firstHarnessWiringDiagram = null;

            foreach (var project in GetHarnessSubProjects(mbsProject))
            {
                IParameter designatorParameter = project.DM_GetParameterByName(@"HarnessDesignator");
                bool harnessDesignatorMatch = string.Equals(harnessDesignator, designatorParameter?.DM_Value(), StringComparison.OrdinalIgnoreCase);
                foreach (var doc in GetWiringDiagramDocuments(project))
                {
                    if (harnessDesignatorMatch)
                        return doc;
                    else if (firstHarnessWiringDiagram == null)
                    {
                        firstHarnessWiringDiagram = doc;
                        // The break stops scanning this non-matching project once the fallback has
                        // been recorded.
                        break;
                    }
                }
            }

            return openFirstIfNoMatch ? firstHarnessWiringDiagram : null;
        }

        /// <summary>
        /// Counts the harness connections in the whole logical document, not just the selected
        /// ones.
        /// </summary>
        private int HarnessConnectionsCount()
        {
            return ui.DrawingDocument.LogicalDocument.GetItems().Count(i => i is HarnessConnection);
        }

        /// <summary>
        /// Walks up to the root parent and returns its Designator only when that root is a
        /// harness-type connection group; otherwise it returns null.
        /// </summary>
        private string GetHarnessDesignator(DrawingDocumentItem item)
        {
            while (item.Parent != null)
            {
                item = item.Parent;
            }

            if (!(item is ConnectionGroupDrawingDocumentItem connectionGroup))
            {
                return null;
            }

            if (connectionGroup.ConnectionType != RT_SystemDesign.ECO.TSdConnectionType.sdctHarness)
            {
                return null;
            }

            return connectionGroup.Designator;
        }

        /// <summary>
        /// Yields one project for each logical document of kind HarnessDesign, in document order,
        /// which sets the fallback order used by GetHarnessDocumentForCrossprobeImpl.
        /// </summary>
        private IEnumerable<IProject> GetHarnessSubProjects(IProject mbsProject)
        {
            int documentCount = mbsProject.DM_LogicalDocumentCount();
            for (int idx = 0; idx < documentCount; idx++)
            {
                IDocument document = mbsProject.DM_LogicalDocuments(idx);
                if (string.Equals(document.DM_DocumentKind(), @"HarnessDesign", StringComparison.OrdinalIgnoreCase))
                {
                    IProject harProject = EdpHelper.GetProjectByFileName(document.DM_FullPath());
                    yield return harProject;
                }
            }
        }

        private IEnumerable<IDocument> GetWiringDiagramDocuments(IProject harnessProject)
        {
            int documentCount = harnessProject.DM_LogicalDocumentCount();
            for (int idx = 0; idx < documentCount; idx++)
            {
                IDocument document = harnessProject.DM_LogicalDocuments(idx);
                if (string.Equals(document.DM_DocumentKind(), @"HarnessWiringDiagram", StringComparison.OrdinalIgnoreCase))
                    yield return document;
            }
        }

        #endregion

        #region Part assignment

        /// <summary>
        /// A connection qualifies through its logical connection; any other item qualifies when its
        /// logical object can hold components.
        /// </summary>
        private bool CanAddPartToItem(DrawingDocumentItem documentItem)
        {
            var connectionDocumentItem = documentItem as ConnectionDocumentItemBase;
            if (connectionDocumentItem != null)
                return GraphicConnectionHelper.GetLogicalConnection(connectionDocumentItem) is IContainer<Component>;

            var logicalDataHolder = documentItem as ILogicalDataHolder;
            if (logicalDataHolder != null && logicalDataHolder.LogicalObject is IContainer<Component>)
                return true;

            return false;
        }

        /// <summary>
        /// Returns an empty sequence, not null, when nothing is selected.
        /// </summary>
        private IEnumerable<DrawingDocumentItem> GetCandidatesToAddPart()
        {
            return ui.Editing.SelectedItems?.Where(CanAddPartToItem) ?? Enumerable.Empty<DrawingDocumentItem>();
        }

        public bool CanPlaceIntegratedComponent(string parameters)
        {
            // The parameters are not used here; placement is enabled only when exactly one
            // selected item can take a part.
            return GetCandidatesToAddPart().Count() == 1;
        }

        /// <summary>
        /// Every item must belong to the same document, or Single throws. Each item gets its own
        /// recursive clone with ids from the document's generator. All resulting commands run in
        /// one transaction that is rolled back and rethrown on any failure.
        /// </summary>
        private void PutComponentToDocumentItems(Component component, DrawingDocumentItem[] documentItems)
        {
            DrawingDocument document = documentItems.Select(item => item.Document).Distinct().Single();
            EcoObjectCreator ecoObjectCreator = new EcoObjectCreator(document);
            // The creator's MEF imports must be satisfied before it is used below.
            componentCompositionService.SatisfyImportsOnce(ecoObjectCreator);

            LogicalCommandBuilder builder = new LogicalCommandBuilder(propertyCommandService);
            document.CommandContext.BeginTransaction();
            try
            {
                foreach (var documentItem in documentItems)
                {
                    Component catalogComponentCloned = (Component)LogicalObjects.Helpers.CloneHelper.CloneRecursive(component, document.LogicalDocument.GenObjectId);
                    ecoObjectCreator.PutComponentToDocumentItem(catalogComponentCloned, documentItem, builder);
                }

                document.CommandContext.Execute(builder.Commands);
                document.CommandContext.CommitTransaction();
            }
            catch
            {
                document.CommandContext.RollbackTransaction();
                throw;
            }
        }

        public void PlaceIntegratedComponent(string parameters)
        {
            DrawingDocumentItem[] itemsAcceptingPart = GetCandidatesToAddPart().ToArray();
            if (!itemsAcceptingPart.Any())
                return;

            // When the component cannot be created from the parameters, nothing is placed.
            Component component = ComponentCreator.CreateComponent(id => new Component(id), parameters);

            if (component != null)
                PutComponentToDocumentItems(component, itemsAcceptingPart);
        }

        #endregion

        public bool CanCompare(string parameters)
        {
            // When Mode=Selected, comparing needs at least one selected module or harness
            // connection; every other parameter string is allowed.
            if (!string.IsNullOrEmpty(parameters)
                && new DXP.ParameterList(parameters).FindParameter("Mode") is { } modeParameter
                && modeParameter.Value.SameText("Selected"))
            {
                return GetSelectedModules().Any() || GetSelectedHarnessConnections().Any();
            }

            return true;
        }

        public void Compare(string parameters, IServerDocumentView view)
        {
            // Replaces Mode=Selected with a Sources parameter listing the ids of the selected
            // modules and of the selected harness connections' definitions. For example, modules 5
            // and 7 and a harness definition 12 give "5;7;12"; harness connections without a
            // definition are skipped.
            if (!string.IsNullOrEmpty(parameters) && new DXP.ParameterList(parameters) is { } parameterList && parameterList.FindParameter("Mode") is { } modeParameter && modeParameter.Value.SameText("Selected"))
            {
                parameterList.RemoveParameter(modeParameter.Name);

                IEnumerable<int> modules = GetSelectedModules().Select(module => module.Id);
                IEnumerable<int> harnesses = GetSelectedHarnessConnections().Select(harness => harness.HarnessDefinition)
                    .Where(definition => definition != null).Select(definition => definition.Id);
                string sources = string.Join(";", modules.Concat(harnesses));

                parameterList.AddParameter("Sources", sources);
                parameters = parameterList.ToString();
            }

            // The parameter string, rewritten or not, is routed to the workspace manager's Compare
            // command.
            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:Compare", parameters, view);
        }

        private IEnumerable<Module> GetSelectedModules()
        {
            return ui.Editing.SelectedItems?.OfType<ModuleDocumentItem>().Select(mi => mi.LogicalObject) ?? Enumerable.Empty<Module>();
        }

        private IEnumerable<HarnessConnection> GetSelectedHarnessConnections()
        {
            // The null-coalescing fallback applies when there is no selection array.
            return ui.Editing.SelectedItems?.OfType<ConnectionDocumentItem>()
                .Select(connectionDocumentItem => connectionDocumentItem.LogicalConnection).OfType<HarnessConnection>()
                ?? Array.Empty<HarnessConnection>();
        }

        public bool CanRotate => itemMoveService.CanRotate(ui.Editing.SelectedItems);

        public bool CanFlipByX => itemMoveService.CanFlipByX(ui.Editing.SelectedItems);

        public bool CanFlipByY => itemMoveService.CanFlipByY(ui.Editing.SelectedItems);

        public void RotateSelection(bool clockwise)
        {
            // Rotation is skipped while an item editor is active or when nothing is selected.
            if (!ui.Editing.IsItemEditorActive && ui.Editing.SelectedItems != null)
            {
                itemMoveService.Rotate(ui.Editing.SelectedItems, clockwise, ui.DrawingDocument.CommandContext);
            }
        }

        public void FlipByX()
        {
            itemMoveService.FlipByX(ui.Editing.SelectedItems, ui.DrawingDocument.CommandContext);
        }

        public void FlipByY()
        {
            itemMoveService.FlipByY(ui.Editing.SelectedItems, ui.DrawingDocument.CommandContext);
        }

        public void InsertArc()
        {
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.Arc);
        }

        public void InsertArc3PointArc()
        {
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.Arc3);
        }

        public void InsertRegion()
        {
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.Region);
        }

        /// <summary>
        /// The virtual module is created interactively with the extra flag set to true.
        /// </summary>
        public void AddVirtualModule()
        {
            ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.VirtualModule, true);
        }

        public void PlaceCustomComponent(string parametersString)
        {
            // Nothing starts when the component cannot be loaded from the parameter string.
            ISch_Component custCompo = ComponentLibraryUtils.LoadComponent(parametersString);
            if (custCompo != null)
            {
                ui.Editing.StartDrawingItemInteractiveCreation(DrawingDocumentItemType.PlaceableComponent, true, custCompo);
            }
        }

        public void ShowConnectionManager()
        {
            resolutionService.Resolve(Document.LogicalDocument);
        }

        /// <summary>
        /// Undo and redo are blocked while an item editor is active, and also when there is no
        /// document or command context.
        /// </summary>
        public bool CanUndo => Document?.CommandContext != null && Document.CommandContext.CanUndo && ui.Editing.IsItemEditorActive == false;

        public void Undo()
        {
            if (CanUndo)
                Document.Undo();
        }

        public bool CanRedo => Document?.CommandContext != null && Document.CommandContext.CanRedo && ui.Editing.IsItemEditorActive == false;

        public void Redo()
        {
            if (CanRedo)
                Document.Redo();
        }
    }
}
