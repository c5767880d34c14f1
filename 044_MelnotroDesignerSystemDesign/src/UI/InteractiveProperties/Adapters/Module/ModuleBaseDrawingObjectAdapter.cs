/*
 * Exposes a module document item to the interactive properties: it reads size, fill style,
 * designator, title and entry adapters from the model, and writes width, height and fill style
 * back through property-change commands. The size setters convert the given length into drawing
 * points and skip changes within the document's tolerance. They then snap the new bottom-right
 * corner to the grid and pass the rectangle to a module drawing tool, which builds the resize
 * commands inside a document update bracket. The constructor resolves the designator and title
 * linked properties once and fills the extension-to-filter map that the file-filter helper joins.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Melnotro.Controls.Wpf;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools.StyleObjecthandler;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Services.DialogDirector;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Rt_SystemDesign;
using RT_Workspace;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Module;

/// <summary>
/// Adapter for the Module x and y size.
/// </summary>
public abstract class ModuleBaseDrawingObjectAdapter<TDocumentItem, TLogicalItem> : LineStyleHolderDrawingObjectAdapter<TDocumentItem>,
    IParametrizedDrawingPrimitive, IDrawingPrimitive, IDesignatorHolder, Rt_SystemDesign.ILineStyleHolder, ILogicalObjectHolder
    where TDocumentItem : ModuleBaseDocumentItem<TLogicalItem>
    where TLogicalItem : ModuleBase
{
    /// <summary>
    /// Maps a lower-case extension to a file-dialog filter. Add throws on a duplicate key, so
    /// FillSupportedFiles must run only once per instance.
    /// </summary>
    protected readonly Dictionary<string, string> FileExtensionToFileFilter = new(2);

    /// <summary>
    /// Passed to the tool's Resize as the index of the moved point. Both size setters keep TopLeft
    /// fixed and change only the bottom-right corner.
    /// </summary>
    private const int BottomRightIndex = 2;
    private readonly LinkedPropertyDocumentItem designatorProperty;
    private readonly LinkedPropertyDocumentItem titleProperty;

    [Import]
    protected IDialogDirector DialogDirector { get; set; }

    protected ModuleBaseDrawingObjectAdapter(TDocumentItem module, DrawingDocumentAdapter document) : base(module, module.LogicalObject, document)
    {
        // Looked up once here, so later GetDesignator and GetTitle calls reuse the same linked
        // property items.
        designatorProperty = GetLinkedProperty("Designator");
        titleProperty = GetLinkedProperty("Title");
        FillSupportedFiles();
    }

    /// <summary>Gets the internal ID of the related logical object.</summary>
    public int GetLogicalObjectId() => Model?.LogicalObject?.Id ?? -1;

    public IDrawingObjectEntry[] GetEntries()
    {
        // Only ModuleEntryDocumentItem children are kept, so other children neither get an adapter
        // nor use up an index.
        var entryModels = Model.Children.OfType<ModuleEntryDocumentItem>().ToArray();
        // Order is 1-based in child order; three entry children get Orders 1, 2 and 3.
        var index = 1;
        var entries = new List<IDrawingObjectEntry>(entryModels.Length);

        foreach (var entryModel in entryModels)
        {
            var linkedDesignatorPropertySource = GetLinkedProperty(entryModel, "Designator");
            var entry = new DrawingObjectModuleEntryAdapter(entryModel, linkedDesignatorPropertySource) { Order = index };
            // Each entry adapter needs its MEF imports satisfied before it is handed out.
            ComponentCompositionService.SatisfyImportsOnce(entry);
            entries.Add(entry);
            index++;
        }

        return entries.ToArray();
    }

    /// <summary>Gets a source selector of the designator.</summary>
    public ILinkedPropertySource GetDesignator()
    {
        return GetLinkedPropertySource(designatorProperty);
    }

    /// <summary>Gets the fill style.</summary>
    public FillStyle GetFillStyle() => FillStyleConverter.ConvertTo(Model.FillStyle);

    /// <summary>Gets the height dimension.</summary>
    public double GetHeight() => ConvertPointsToLength(Model.Rect.Height);

    /// <summary>Gets a source selector of the title.</summary>
    public ILinkedPropertySource GetTitle()
    {
        return GetLinkedPropertySource(titleProperty);
    }

    /// <summary>Gets the width dimension.</summary>
    public double GetWidth() => ConvertPointsToLength(Model.Rect.Width);

    /// <summary>Sets the fill style.</summary>
    public void SetFillStyle(FillStyle fillStyle)
    {
        // Returns without change when the model has no fill style, so this setter can only replace
        // an existing style, never add one.
        if (Model.FillStyle == null)
        {
            return;
        }

        ExecutePropertyChangeCommand(Model, documentItem => documentItem.FillStyle, FillStyleConverter.ConvertFrom(fillStyle));
    }

    /// <summary>Sets the height dimension.</summary>
    public void SetHeight(double height)
    {
        //get size of object in drawing space
        var drawingHeight = ConvertLengthToPoints(height);

        //Drawing object may have some error while transforming from drawing to physics space and vise versa.
        //We should set new value to object only when they are significant to avoid wrong drawing modification.
        if (Math.Abs(Model.Rect.Height - drawingHeight) <= Math.Pow(0.1, Model.Document.DocumentOptions.DualTolerancePrecision))
        {
            // With DualTolerancePrecision 3 the threshold is 0.1^3 = 0.001 points, so a converted
            // height of 50.0004 against 50 is ignored.
            return;
        }

        // Only the bottom-right corner of this rect is snapped, so the final height follows the
        // snapped corner rather than the exact requested value.
        var newDrawingRect = new Rect(Model.Rect.TopLeft, new Size(Model.Rect.Width, drawingHeight));

        var bottomRightCornerAfterSizing = CorrectByGrid(newDrawingRect.BottomRight, Model.Document.DocumentOptions.GridSize, Model.Page.SheetProperties);

        // Rect built from two points normalises them, so a snapped corner above or left of TopLeft
        // gives a rect spanning between them instead of a negative size.
        var rect = new Rect(Model.Rect.TopLeft, bottomRightCornerAfterSizing);
        ResizeModule(rect);
    }

    /// <summary>Sets the width dimension.</summary>
    public void SetWidth(double width)
    {
        //get size of object in drawing space
        var drawingWidth = ConvertLengthToPoints(width);

        //Drawing object may have some error while transforming from drawing to physics space and vise versa.
        //We should set new value to object only when they are significant to avoid wrong drawing modification.
        if (Math.Abs(Model.Rect.Width - drawingWidth) <= Math.Pow(0.1, Model.Document.DocumentOptions.DualTolerancePrecision))
        {
            return;
        }

        // Same flow as SetHeight, with the height kept and the width replaced.
        var newDrawingRect = new Rect(Model.Rect.TopLeft, new Size(drawingWidth, Model.Rect.Height));

        var bottomRightCornerAfterSizing = CorrectByGrid(newDrawingRect.BottomRight, Model.Document.DocumentOptions.GridSize, Model.Page.SheetProperties);

        var rect = new Rect(Model.Rect.TopLeft, bottomRightCornerAfterSizing);
        ResizeModule(rect);
    }

    private void FillSupportedFiles()
    {
        FileExtensionToFileFilter.Add(".prjpcb", "PCB Project Files (*.PrjPcb)|*.PrjPcb");
        FileExtensionToFileFilter.Add(".prjmbd", "Multi-board Schematic Project Files (*.PrjMbd)|*.PrjMbd");
    }

    private IProject GetSourceProject(string source)
    {
        // A blank source yields null without touching the document.
        if (string.IsNullOrWhiteSpace(source))
        {
            return null;
        }
        var documentName = GetDocumentName();
        // An unsaved document has no directory to resolve a relative source against; false keeps
        // this check silent.
        if (!IsDocumentSaved(documentName, false))
        {
            return null;
        }

        return EdpHelper.GetProjectByFileName(PathHelper.GetAbsolutePath(documentName, source));
    }

    private string GetDocumentName()
    {
        return GetGraphicalDocument().GetServerDocument().GetFileName();
    }

    private string GetSupportedFilesFilter()
    {
        // Joining the description|pattern pairs with "|" gives one file-dialog filter string
        // offering both project types.
        return string.Join("|", FileExtensionToFileFilter.Values);
    }

    private bool IsDocumentSaved(string documentFileName, bool showErrorIfNotSaved)
    {
        // Saved is judged only by whether the file name has a directory part; a bare name counts
        // as unsaved.
        if (!string.IsNullOrEmpty(PathHelper.GetDirectoryName(documentFileName)))
        {
            return true;
        }

        if (showErrorIfNotSaved)
        {
            Melnotro.Controls.Wpf.MessageBox.Show("Document \"" + documentFileName + "\" should be saved before.", "Error",
                MessageBoxButton.OK, MessageBoxImage.Error);
        }

        return false;
    }

    private void ResizeModule(Rect newRect)
    {
        // A new tool is created per resize, and its imports are satisfied before StartEdit.
        var tool = new ModuleDrawingTool<TDocumentItem, TLogicalItem>(Model.Page);
        ComponentCompositionService.SatisfyImportsOnce(tool);
        tool.StartEdit(Model);
        // If Resize rejects the rect, the tool is cancelled and no command runs.
        if (tool.Resize(newRect, BottomRightIndex))
        {
            DrawingDocumentAdapter.BeginUpdate();
            // The finally block makes EndUpdate run even if building or executing the commands
            // throws; the exception is rethrown unchanged.
            try
            {
                ExecutePropertyChangeCommand(tool.CreateCommands);
            }
            catch (Exception)
            {
                throw;
            }
            finally //do always
            {
                DrawingDocumentAdapter.EndUpdate();
            }
        }
        else
        {
            tool.CancelTool();
        }

        // Runs on both the accepted and the cancelled path, but an exception from the commands
        // skips validation and release.
        tool.Validate();
        tool.ReleaseTool();
    }
}
