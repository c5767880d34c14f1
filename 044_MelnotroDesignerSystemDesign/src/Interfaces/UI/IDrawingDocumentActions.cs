/*
 * Command surface of a drawing document. It covers export, DXF import, printing, undo and redo,
 * inserting each primitive kind, deletion, clipboard, flips, rotation, view fitting, crossprobing,
 * comparison and component placement. Several commands come with a Can property or method so a UI
 * can test them before running.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Implementation.Hosting;
using RT_ClientServerInterface;
using RT_SystemDesign.ECO;
using System.Collections.Generic;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Interfaces.UI
{
    public interface IDrawingDocumentActions
    {
        void ExportDocumentToPdf();
        /// <summary>
        /// The Silent exports take the output file path as an argument, while ExportDocumentToPdf
        /// takes none.
        /// </summary>
        void ExportDocumentToPdfSilent(string outputFilePath);
        void ExportDocumentToSvgSilent(string outputFilePath);

        /// <summary>
        /// The bitmap export also takes a WPF Size and a flag for a transparent background.
        /// </summary>
        void ExportDocumentToBitmapSilent(string outputFilePath, Size size, bool transparentBackground);

        void ImportFromDxf();

        void PrintDocument();

        void Undo();
        bool CanUndo { get; }

        void Redo();
        bool CanRedo { get; }

        void InsertLine();

        void InsertRectangle();

        void InsertText();

        void InsertPicture();

        void InsertModuleEntry();

        void InsertSchComponent();

        /// <summary>
        /// Both take a sequence of target items, one deleting and one redrawing the items that
        /// depend on them.
        /// </summary>
        void DeleteAllItemsDependentFrom(IEnumerable<DrawingDocumentItem> targetItems);

        void RedrawAllItemsDependentFrom(IEnumerable<DrawingDocumentItem> targetItems);

        void DeleteSelectedDrawingItems();

        void DeleteDrawingItems(IEnumerable<DrawingDocumentItem> items);

        bool CanDeleteSelectedDrawingItems { get; }

        void RemoveAllItemsWithBrokenSnaps();

        void ToggleMeasurementUnits();
        void FitSelected();
        void FitSheet();
        void Fit();
        void Pan();
        void ShowDocumentOptionsUI();

        void InsertCallout();

        void InsertNote();

        void InsertComment();
        bool CanInsertComment();
        void DrawCommentFreehand(string commentThreadId);

        void ToggleSnapping();

        void InsertCircle();

        void SelectAll();

        void FlipByX();
        void FlipByY();
        bool CanFlipByX { get; }
        bool CanFlipByY { get; }

        void CopyToClipboard();
        bool CanCopyToClipboard { get; }

        void CutToClipboard();
        bool CanCutToClipboard { get; }

        void PasteFromClipboard();
        bool CanPasteFromClipboard { get; }

        void EditSelectedItemProperties();

        void InsertModule();

        /// <summary>
        /// The connection kind comes from the TSdConnectionType enum in RT_SystemDesign.ECO.
        /// </summary>
        void InsertConnection(TSdConnectionType style);
        void InsertPowerPort();
        void InsertFunctionalBlock();
        void AddVirtualModule();

        /// <summary>
        /// Four crossprobe flags, one per target, share the single Crossprobe method, which takes a
        /// CrossProbeDirection.
        /// </summary>
        bool CanCrossprobeToPCB { get; }
        bool CanCrossprobeToSCH { get; }
        bool CanCrossprobeToMBA { get; }
        bool CanCrossprobeToHAR { get; }

        void ShowConnectionManager();
        bool AskConfirmationToDeleteConnection();

        void ToggleConnectionBranchDesignator();
        bool CanToggleConnectionBranchDesignator();

        void Crossprobe(CrossProbeDirection direction);

        /// <summary>
        /// Placement and comparison take their parameters as one string; Compare also needs an
        /// IServerDocumentView.
        /// </summary>
        bool CanPlaceIntegratedComponent(string parameters);
        void PlaceIntegratedComponent(string parameters);

        bool CanCompare(string parameters);
        void Compare(string parameters, IServerDocumentView view);
        bool CanRotate { get; }
        /// <summary>
        /// clockwise picks the rotation direction.
        /// </summary>
        void RotateSelection(bool clockwise);


        void PlaceCustomComponent(string parametersString);
        void InsertArc();
        void InsertArc3PointArc();
        void InsertRegion();
    }
}
