/*
 * Hosts the system design editor inside the server framework. At construction it builds a MEF
 * composition container and initializes the imported services. It registers named commands whose
 * execute and state handlers forward to the actions of a SystemDesignServerDocumentEditorView, and
 * it creates, disposes and looks up documents. The constructor must compose and satisfy imports
 * before any handler runs, because every service field is filled by that step. Document data is
 * looked up first among open documents, then loaded from disk and cached by id, and save
 * notifications spread from a document to its project or from a project to its documents.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Markup;
using Melnotro.Designer.SdDrawing.Implementation.Preferences.UI;
using Melnotro.Designer.SystemDesign.Common.Infrastructure.Models;
using Melnotro.Designer.SystemDesign.External.Dxp;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.Implementation.Data.Services;
using Melnotro.Designer.SystemDesign.Implementation.Hosting.DocumentEditor;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Hosting;
using Melnotro.Designer.SystemDesign.LogicalObjects.Adapters;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.UI;
using Melnotro.Designer.SystemDesign.Services;
using Melnotro.Designer.SystemDesign.Services.Logging;
using Melnotro.Designer.SystemDesign.Services.Settings;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults;
using Melnotro.Designer.SystemDesign.Validators;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Documents;
using Melnotro.Infrastructure.Logging;
using DevExpress.Diagram.Core;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DXP;
using Rt_SystemDesign;
using RT_SystemDesign.ECO;
using Rt_SystemDesign.Interfaces;
using Melnotro.Dxp.CrossFramework;
using Melnotro.Dxp.Interfaces;
using Melnotro.Dxp.Shared;
using Melnotro.Edp.Shared;
using Melnotro.Serialization.Json.Extensions;
using Newtonsoft.Json;
using RT_ClientServerInterface;
using System.Text;
using Melnotro.Controls.Wpf;
using System.Windows;
using Melnotro.Designer.SdDrawing.Interfaces.Data;
using Melnotro.Designer.SdDrawing.Interfaces.UI;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.GeometryMaker.MathAlgorithms;
using Melnotro.Infrastructure.Validators;
using Melnotro.UdmV6.Components;
using Rt_SystemDesign.Interfaces.ECO.Main;
using Rt_SystemDesign.Interfaces.ECS;
using Rt_SystemDesign.LogicalObjects;
using RT_ProductFeatureInterfaces;
using Melnotro.Designer.SystemDesign.UI.Helpers;
using Melnotro.Sch.Primitive;

namespace Melnotro.Designer.SystemDesign.Implementation.Hosting;

/// <summary>
/// ComVisible with ClassInterfaceType.None exposes the class to COM without generating a class
/// interface, so COM callers reach it only through the interfaces it implements.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class SystemDesignServerModule : ServerModule, ISystemDesignServerModule
{
	/// <summary>
	/// Filled by SatisfyImportsOnce in the constructor and null until then, so IsViewOnly and every
	/// state handler that reads it depend on the constructor having finished.
	/// </summary>
	[Import]
	private ISystemFeatures systemFeatures;

	/// <summary>
	/// Supplies the license check used by most state handlers and is initialized with this module
	/// near the end of the constructor.
	/// </summary>
	[Import]
	private IHostingInteractionService hostingInteractionService;
	/// <summary>
	/// The remaining imports are each initialized once in the constructor, in the order shown
	/// there, before any command can run.
	/// </summary>
	[Import]
	private IPrimitiveDefaultsService primitiveDefaultsService;
	[Import]
	private IUiService uiService;
	[Import]
	private IDataSerializationService dataSerializationService;
	[Import]
	private IValidationService validationService;
	[Import]
	private IAdvancedSettingsService advancedSettingsService;

	/// <summary>
	/// Page name passed to CreateOptionsPage when the primitive defaults options page is built in
	/// RegisterOptionsPages.
	/// </summary>
	private const string PrimitiveDefaultsPageName = @"PrimitiveDefaults";

	/// <summary>
	/// Evaluated on every read rather than cached, so a change in the system features shows up the
	/// next time the host queries a command state.
	/// </summary>
	private bool IsViewOnly => systemFeatures.SystemLevelDesignViewOnly();

	/// <summary>
	/// Maps each command name to an execute handler and a state handler. Several insert commands
	/// share InsertDrawingObjectCommandState, and both rotation commands share
	/// RotateSelectionCommandState, so changing a shared handler changes all of its commands at
	/// once.
	/// </summary>
	protected override void InitializeCommands()
	{
		CommandLauncher.RegisterCommand(@"CreateNewDocument", CreateNewDocumentCommand, CreateNewDocumentCommandState);
		CommandLauncher.RegisterCommand(@"DocumentOptions", DocumentOptionsCommand, DocumentOptionsCommandState);
		CommandLauncher.RegisterCommand(@"EditSelectedItemProperties", EditSelectedItemPropertiesCommand, EditSelectedItemPropertiesCommandState);
		CommandLauncher.RegisterCommand(@"ToggleMeasurementUnits", ToggleMeasurementUnitsCommand, ToggleMeasurementUnitsCommandState);
		CommandLauncher.RegisterCommand(@"ExportToPdf", ExportToPdfCommand, ExportToPdfCommandState);
		CommandLauncher.RegisterCommand(@"ExportToSvg", ExportToSvgCommand, ExportToSvgCommandState);
		CommandLauncher.RegisterCommand(@"ExportToBitmap", ExportToBitmapCommand, ExportToBitmapCommandState);
		CommandLauncher.RegisterCommand(@"ImportFromDxf", ImportFromDxfCommand, ImportFromDxfCommandState);
		CommandLauncher.RegisterCommand(@"Print", PrintCommand, PrintCommandState);
		CommandLauncher.RegisterCommand(@"Undo", UndoCommand, UndoCommandState);
		CommandLauncher.RegisterCommand(@"Redo", RedoCommand, RedoCommandState);
		CommandLauncher.RegisterCommand(@"Cut", CutCommand, CutCommandState);
		CommandLauncher.RegisterCommand(@"Copy", CopyCommand, CopyCommandState);
		CommandLauncher.RegisterCommand(@"Paste", PasteCommand, PasteCommandState);
		CommandLauncher.RegisterCommand(@"DeleteSelectedDrawingItems", DeleteItemsCommand, DeleteItemsCommandState);
		CommandLauncher.RegisterCommand(@"SelectAll", SelectAllCommand, SelectAllCommandState);
		// The drawing and module insert commands below use InsertDrawingObjectCommandState, which
		// enables them only when the document is not view-only and the license check passes.
		CommandLauncher.RegisterCommand(@"InsertLine", InsertLineCommand, InsertDrawingObjectCommandState);
		CommandLauncher.RegisterCommand(@"InsertRectangle", InsertRectangleCommand, InsertDrawingObjectCommandState);
		CommandLauncher.RegisterCommand(@"InsertCircle", InsertCircleCommand, InsertDrawingObjectCommandState);
		CommandLauncher.RegisterCommand(@"InsertText", InsertTextCommand, InsertDrawingObjectCommandState);
		CommandLauncher.RegisterCommand(@"InsertPicture", InsertPictureCommand, InsertDrawingObjectCommandState);
		CommandLauncher.RegisterCommand(@"InsertCallout", InsertCalloutCommand, InsertDrawingObjectCommandState);
		CommandLauncher.RegisterCommand(@"InsertNote", InsertNoteCommand, InsertDrawingObjectCommandState);
		CommandLauncher.RegisterCommand(@"InsertRegion", OnInsertRegionCommand, InsertDrawingObjectCommandState);
		CommandLauncher.RegisterCommand(@"InsertArc", OnInsertArcCommand, InsertDrawingObjectCommandState);
		CommandLauncher.RegisterCommand(@"InsertArc3Point", OnInsertArc3PointCommand, InsertDrawingObjectCommandState);
		CommandLauncher.RegisterCommand(@"FitSelected", FitSelectedCommand, FitSelectedCommandState);
		CommandLauncher.RegisterCommand(@"FitSheet", FitSheetCommand, FitSheetCommandState);
		CommandLauncher.RegisterCommand(@"ViewFit", ViewFitCommand, ViewFitCommandState);
		CommandLauncher.RegisterCommand(@"ViewPan", ViewPanCommand, ViewPanCommandState);
		CommandLauncher.RegisterCommand(@"ToggleSnapping", ToggleSnappingCommand, ToggleSnappingCommandState);
		CommandLauncher.RegisterCommand(@"FlipByX", FlipByXCommand, FlipByXCommandState);
		CommandLauncher.RegisterCommand(@"FlipByY", FlipByYCommand, FlipByYCommandState);
		CommandLauncher.RegisterCommand(@"RotateSelection", RotateSelectionCommand, RotateSelectionCommandState);
		CommandLauncher.RegisterCommand(@"RotateSelectionClockwise", RotateSelectionClockwiseCommand, RotateSelectionCommandState);
		CommandLauncher.RegisterCommand(@"InsertModule", InsertModuleCommand, InsertDrawingObjectCommandState);
		CommandLauncher.RegisterCommand(@"InsertModuleEntry", InsertModuleEntryCommand, InsertDrawingObjectCommandState);
        // Placing a component has its own state handler, whose visibility comes from a global
        // option rather than from the document.
        CommandLauncher.RegisterCommand(@"InsertSchComponent", InsertSchComponentCommand,
            InsertSchComponentCommandState);
        CommandLauncher.RegisterCommand(@"InsertDirectConnection", InsertDirectConnectionCommand, InsertDrawingObjectCommandState);
		CommandLauncher.RegisterCommand(@"InsertWireConnection", InsertWireConnectionCommand, InsertWireConnectionCommandState);
		CommandLauncher.RegisterCommand(@"InsertHarnessConnection", InsertHarnessConnectionCommand, InsertDrawingObjectCommandState);
		CommandLauncher.RegisterCommand(@"InsertCableConnection", InsertCableConnectionCommand, InsertDrawingObjectCommandState);
		CommandLauncher.RegisterCommand(@"InsertPowerPort", InsertPowerPortCommand, InsertDrawingObjectCommandState);
		CommandLauncher.RegisterCommand(@"InsertFunctionalBlock", InsertFunctionalBlockCommand, InsertDrawingObjectCommandState);
		CommandLauncher.RegisterCommand(@"CrossprobeToPCB", CrossprobeToPCBCommand, CrossprobeToPCBCommandState);
		CommandLauncher.RegisterCommand(@"CrossprobeToSCH", CrossprobeToSCHCommand, CrossprobeToSCHCommandState);
		CommandLauncher.RegisterCommand(@"CrossprobeToMBA", CrossprobeToMBACommand, CrossprobeToMBACommandState);
		CommandLauncher.RegisterCommand(@"CrossprobeToHAR", CrossprobeToHARCommand, CrossprobeToHARCommandState);
		CommandLauncher.RegisterCommand(@"ShowConnectionManager", ShowConnectionManagerCommand, ShowConnectionManagerCommandState);
		CommandLauncher.RegisterCommand(@"ToggleConnectionBranchDesignator", ToggleConnectionBranchDesignatorCommand, ToggleConnectionBranchDesignatorCommandState);
		CommandLauncher.RegisterCommand(@"Compare", CompareCommand, CompareCommandState);
        CommandLauncher.RegisterCommand(@"CreateCommentThread", CreateCommentCommand, CreateCommentCommandState);
        CommandLauncher.RegisterCommand(@"PlaceComment", InsertCommentCommand, InsertCommentCommandState);
        CommandLauncher.RegisterCommand(@"PlaceCustomComponent", PlaceCustomComponentCommand, PlaceCustomComponentCommandState);
        CommandLauncher.RegisterCommand(@"AddVirtualModule", AddVirtualModuleCommand, AddVirtualModuleCommandState);
    }


    /// <summary>
    /// State handlers receive their flags by reference and set only the ones they assign; this one
    /// sets both. The command is hidden when the place-part option is off. When shown, it is
    /// enabled only outside view-only mode with a valid license, and a false visible always yields
    /// a false enabled because of the short-circuit.
    /// </summary>
    private void AddVirtualModuleCommandState(IServerDocumentView document, StringBuilder argParameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption,
        StringBuilder imagefile)
    {
        visible = GlobalOptions.GetPlacePart();
        enabled = visible && !IsViewOnly && hostingInteractionService.IsAdLicenseValid();
    }
    /// <summary>
    /// Every execute handler casts the document to SystemDesignServerDocumentEditorView; a view of
    /// any other type makes the cast throw InvalidCastException.
    /// </summary>
    private void AddVirtualModuleCommand(IServerDocumentView document, StringBuilder argParameters)
    {
        var documentView = (SystemDesignServerDocumentEditorView)document;
        documentView.Actions.AddVirtualModule();
    }

    /// <summary>
    /// Same rule as AddVirtualModuleCommandState: visible from the place-part option, enabled only
    /// when visible, editable and licensed.
    /// </summary>
    private void PlaceCustomComponentCommandState(IServerDocumentView document, StringBuilder argParameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption,
        StringBuilder imagefile)
    {
        visible = GlobalOptions.GetPlacePart();
        enabled = visible && !IsViewOnly && hostingInteractionService.IsAdLicenseValid();
    }

    /// <summary>
    /// Passes the raw argument text through unparsed, so PlaceCustomComponent receives whatever
    /// parameter string the caller sent.
    /// </summary>
    private void PlaceCustomComponentCommand(IServerDocumentView document, StringBuilder argParameters) 
        => ((SystemDesignServerDocumentEditorView)document).Actions.PlaceCustomComponent(argParameters.ToString());

	/// <summary>
	/// Shares its state handler with RotateSelectionCommand; the two differ only in the flag passed
	/// to RotateSelection, true here and false in the other.
	/// </summary>
	private void RotateSelectionClockwiseCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.RotateSelection(true);
	}

	private void RotateSelectionCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.RotateSelection(false);
	}

	/// <summary>
	/// Rotation is disabled in view-only mode even when the actions report CanRotate.
	/// </summary>
	private void RotateSelectionCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = !IsViewOnly && documentView.Actions.CanRotate;
    }

	/// <summary>
	/// The flip state handlers consult only CanFlipByX and CanFlipByY and do not read IsViewOnly.
	/// </summary>
	private void FlipByXCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = documentView.Actions.CanFlipByX;
	}

	private void FlipByYCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = documentView.Actions.CanFlipByY;
	}

	private void FlipByYCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.FlipByY();
	}

	private void FlipByXCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.FlipByX();
	}

	/// <summary>
	/// The Copy state handler does not read IsViewOnly, so Copy stays available in view-only mode
	/// whenever CanCopyToClipboard is true.
	/// </summary>
	private void CopyCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.CopyToClipboard();
	}

	private void CopyCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption,
		StringBuilder imageFile)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = documentView.Actions.CanCopyToClipboard;
	}

	/// <summary>
	/// Does not use the given view: it sends an OpenObject request with a parameter string naming
	/// the SdDoc kind to the WorkspaceManager module, which handles opening the new document.
	/// </summary>
	private void CreateNewDocumentCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		DxpHelper.SendCommandToModule(@"WorkspaceManager", @"OpenObject", @"ObjectKind=NewAnything|Kind=SdDoc|Source=Rcs");
	}

	/// <summary>
	/// Enablement depends only on the license check, not on view-only mode or on the current
	/// document.
	/// </summary>
	private void CreateNewDocumentCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption,
		StringBuilder imageFile)
	{
		enabled = hostingInteractionService.IsAdLicenseValid();
	}

	private void CutCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.CutToClipboard();
	}

	/// <summary>
	/// Unlike Copy, Cut also requires that the document is not view-only.
	/// </summary>
	private void CutCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption,
		StringBuilder imageFile)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = !IsViewOnly && documentView.Actions.CanCutToClipboard;
	}

	private void DeleteItemsCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.DeleteSelectedDrawingItems();
	}

	/// <summary>
	/// Enablement comes from CanDeleteSelectedDrawingItems alone; IsViewOnly is not read here.
	/// </summary>
	private void DeleteItemsCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption,
		StringBuilder imageFile)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = documentView.Actions.CanDeleteSelectedDrawingItems;

	}
	
	private void DocumentOptionsCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.ShowDocumentOptionsUI();
	}

	/// <summary>
	/// Always enabled, for every document view.
	/// </summary>
	private void DocumentOptionsCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = true;
	}

	private void EditSelectedItemPropertiesCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.EditSelectedItemProperties();
	}

	/// <summary>
	/// Enabled whenever the selection collection exists, so the check does not depend on how many
	/// items it holds; an empty but non-null selection still enables the command.
	/// </summary>
	private void EditSelectedItemPropertiesCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = documentView.UI.Editing.SelectedItems != null;
	}

	/// <summary>
	/// Chooses between the interactive and the silent export. No arguments, or arguments without a
	/// Path value, open the interactive export, while a Path value exports straight to that file.
	/// For example, a Path of out.pdf calls ExportDocumentToPdfSilent("out.pdf"), and an empty
	/// argument string shows the interactive export.
	/// </summary>
	private void ExportToPdfCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;

		// A null StringBuilder gives a null path, which takes the interactive branch just like an
		// empty one.
		var path = argParameters?.ToString();
		if (string.IsNullOrEmpty(path))
		{
			documentView.Actions.ExportDocumentToPdf();
		}
		else
		{
			// Reached only for non-empty argument text. The text is parsed as a parameter list and
			// the Path entry is looked up; a missing entry gives null through the
			// null-conditional.
			var parameters = new ParameterList(path);
			var exportPath = parameters.GetParameter("Path")?.Value;
			
			if (string.IsNullOrEmpty(exportPath))
				documentView.Actions.ExportDocumentToPdf();
			else
			{
				documentView.Actions.ExportDocumentToPdfSilent(exportPath);
			}
		}
	}

	private void ExportToPdfCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
	{
		enabled = !IsViewOnly;
	}

	/// <summary>
	/// Unlike the PDF export there is no interactive fallback. The arguments must carry a non-empty
	/// Path, otherwise ArgumentException is thrown before ExportDocumentToSvgSilent is called.
	/// </summary>
	private void ExportToSvgCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		var parameters = new ParameterList(argParameters?.ToString());
		var path = parameters.GetParameter("Path")?.Value;
		
		if (string.IsNullOrEmpty(path))
			throw new ArgumentException(@"No 'Path' specified");
		
		documentView.Actions.ExportDocumentToSvgSilent(path);
	}

	private void ExportToSvgCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
	{
		enabled = !IsViewOnly;
	}
	
	/// <summary>
	/// Reads Path, optional MaxWidth and MaxHeight limits and a TransparentBackground flag, then
	/// exports silently. For example, with a Path, MaxWidth of 800 and no MaxHeight, the size
	/// passed is 800 by positive infinity with transparency off.
	/// </summary>
	private void ExportToBitmapCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		var parameters = new ParameterList(argParameters?.ToString());

		var path = parameters.GetParameter("Path")?.Value;
		
		// -1 is the value kept when MaxWidth or MaxHeight is not supplied. A negative value becomes
		// an unbounded dimension in the Size.
		int maxWidth = -1;
		parameters.GetParameterValueAsInt("MaxWidth", ref maxWidth);
		int maxHeight = -1;
		parameters.GetParameterValueAsInt("MaxHeight", ref maxHeight);
		
		bool transparentBackground = false;
		// Stays false when the parameter is absent, so transparency is off unless it is requested.
		parameters.GetParameterValueAsBool("TransparentBackground", ref transparentBackground);
		
		// The path check comes after all parameters are read but before the export call, so a
		// missing Path throws before anything is exported.
		if (string.IsNullOrEmpty(path))
			throw new ArgumentException(@"No 'Path' specified");

		// Zero is not negative, so a MaxWidth of 0 passes through as a zero width instead of
		// becoming unbounded.
		documentView.Actions.ExportDocumentToBitmapSilent(path, 
			new System.Windows.Size(maxWidth < 0 ? double.PositiveInfinity : maxWidth,
				maxHeight < 0 ? double.PositiveInfinity : maxHeight), transparentBackground);
	}

	private void ExportToBitmapCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
	{
		enabled = !IsViewOnly;
	}

	private void FitSelectedCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.FitSelected();
	}

	/// <summary>
	/// Fit selected, fit sheet, view fit, pan, print, select all, document options and the
	/// connection manager all have state handlers that set enabled to true unconditionally,
	/// view-only mode included.
	/// </summary>
	private void FitSelectedCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
	{
		enabled = true;
	}

	private void FitSheetCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.FitSheet();
	}

	private void FitSheetCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
	{
		enabled = true;
	}

	/// <summary>
	/// Only an IOException from the import is caught, and its message is shown in an error message
	/// box; any other exception propagates to the command caller.
	/// </summary>
	private void ImportFromDxfCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		try
		{
			documentView.Actions.ImportFromDxf();
		}
		catch (IOException exception)
		{
			Melnotro.Controls.Wpf.MessageBox.Show(exception.Message, "Exception", MessageBoxButton.OK, MessageBoxImage.Error);
		}
	}

	/// <summary>
	/// Import is disabled in view-only mode; the license is not checked here.
	/// </summary>
	private void ImportFromDxfCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption,
		StringBuilder imageFile)
	{
		enabled = !IsViewOnly;
	}

	private void InsertCalloutCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.InsertCallout();
	}

	private void InsertCircleCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.InsertCircle();
	}

	/// <summary>
	/// The four connection commands differ only in the TSdConnectionType they pass to
	/// InsertConnectionCommandImpl.
	/// </summary>
	private void InsertDirectConnectionCommand(IServerDocumentView document, StringBuilder argParameters) =>
		InsertConnectionCommandImpl(document, TSdConnectionType.sdctDirect);

    /// <summary>
    /// Visibility follows the place-wire option, and enablement needs visibility plus a valid
    /// license. This handler does not read IsViewOnly, unlike InsertDrawingObjectCommandState,
    /// which the other connection commands use.
    /// </summary>
    private void InsertWireConnectionCommandState(IServerDocumentView document, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        visible = GlobalOptions.GetPlaceWire();
        enabled = visible && hostingInteractionService.IsAdLicenseValid();
    }

    private void InsertWireConnectionCommand(IServerDocumentView document, StringBuilder argParameters) =>
		InsertConnectionCommandImpl(document, TSdConnectionType.sdctWire);

    private void InsertCableConnectionCommand(IServerDocumentView document, StringBuilder argParameters) =>
		InsertConnectionCommandImpl(document, TSdConnectionType.sdctCable);

    private void InsertHarnessConnectionCommand(IServerDocumentView document, StringBuilder argParameters) =>
		InsertConnectionCommandImpl(document, TSdConnectionType.sdctHarness);

	/// <summary>
	/// Shared body of the direct, wire, cable and harness commands: it casts the view and asks its
	/// actions to insert a connection of the given type.
	/// </summary>
	private void InsertConnectionCommandImpl(IServerDocumentView document, TSdConnectionType connectionType)
	{
		((SystemDesignServerDocumentEditorView) document)
			.Actions.InsertConnection(connectionType);
	}

	private void InsertFunctionalBlockCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.InsertFunctionalBlock();
	}

	private void InsertLineCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.InsertLine();
	}

	private void InsertModuleCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.InsertModule();
	}

	private void InsertModuleEntryCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.InsertModuleEntry();
	}

	private void InsertSchComponentCommand(IServerDocumentView document, StringBuilder argParameters)
    {
        var documentView = (SystemDesignServerDocumentEditorView)document;
        documentView.Actions.InsertSchComponent();
	}

	private void InsertNoteCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.InsertNote();
	}

	private void OnInsertArc3PointCommand(IServerDocumentView document, StringBuilder argparameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.InsertArc3PointArc();
	}

	/// <summary>
	/// The common state for the insert commands listed in InitializeCommands. Visibility is not
	/// assigned, so it keeps whatever value the caller passed in.
	/// </summary>
	private void InsertDrawingObjectCommandState(IServerDocumentView document, StringBuilder argparameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
	{
		enabled = !IsViewOnly && hostingInteractionService.IsAdLicenseValid();
	}

    /// <summary>
    /// Visibility follows the place-part option, and enabled requires visibility and a valid
    /// license; IsViewOnly is not read.
    /// </summary>
    private void InsertSchComponentCommandState(IServerDocumentView document, StringBuilder argparameters,
        ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        visible = GlobalOptions.GetPlacePart();
        enabled = visible && hostingInteractionService.IsAdLicenseValid();
    }

    private void OnInsertArcCommand(IServerDocumentView document, StringBuilder argparameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.InsertArc();
	}

	private void OnInsertRegionCommand(IServerDocumentView document, StringBuilder argparameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.InsertRegion();
	}

	private void InsertPictureCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.InsertPicture();
	}

	private void InsertPowerPortCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView)document;
		documentView.Actions.InsertPowerPort();
	}

	private void InsertRectangleCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.InsertRectangle();
	}

	private void InsertTextCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.InsertText();
	}

	/// <summary>
	/// PlaceComment always starts a normal comment insertion, the same call that
	/// CreateCommentCommand makes for any kind other than Freehand.
	/// </summary>
	private void InsertCommentCommand(IServerDocumentView document, StringBuilder argParameters)
    {
        var documentView = (SystemDesignServerDocumentEditorView)document;
		documentView.Actions.InsertComment();
	}

    /// <summary>
    /// Visible is tied to enabled, so the command is hidden rather than greyed out whenever
    /// CanInsertComment returns false.
    /// </summary>
    private void InsertCommentCommandState(IServerDocumentView document, StringBuilder argparameters,
        ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var documentView = (SystemDesignServerDocumentEditorView)document;
        enabled = documentView.Actions.CanInsertComment();
        visible = enabled;
    }

    /// <summary>
    /// Reads Kind from the arguments. A Kind of Freehand in any letter case draws a freehand
    /// comment for the given ThreadId, and any other Kind, or none, inserts a normal comment. For
    /// example, Kind freehand with ThreadId 7 calls DrawCommentFreehand("7"), while Kind freehand
    /// with no ThreadId returns without doing anything.
    /// </summary>
    private void CreateCommentCommand(IServerDocumentView document, StringBuilder argParameters)
    {
        var documentView = (SystemDesignServerDocumentEditorView)document;
		var parameters = new ParameterList(argParameters.ToString());

		// The empty default for a missing Kind never equals Freehand, so it falls through to
		// InsertComment.
		if (parameters.GetParameterValueDef("Kind", "").Equals("Freehand", StringComparison.OrdinalIgnoreCase))
		{
			string threadId = parameters.GetParameterValueDef("ThreadId", "");
			
			if (!string.IsNullOrEmpty(threadId))
				documentView.Actions.DrawCommentFreehand(threadId);
			// Returns in both Freehand cases, so a missing thread id does not fall back to a
			// normal comment.
			return;
		}
		documentView.Actions.InsertComment();
    }

    /// <summary>
    /// Same rule as InsertCommentCommandState, so both comment commands appear and disappear
    /// together.
    /// </summary>
    private void CreateCommentCommandState(IServerDocumentView document, StringBuilder argparameters,
        ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
    {
        var documentView = (SystemDesignServerDocumentEditorView)document;
        enabled = documentView.Actions.CanInsertComment();
        visible = enabled;
    }

    private void PasteCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.PasteFromClipboard();
	}

	/// <summary>
	/// Paste needs a document that is not view-only and clipboard content that the actions report
	/// as pasteable.
	/// </summary>
	private void PasteCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption,
		StringBuilder imageFile)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = !IsViewOnly && documentView.Actions.CanPasteFromClipboard;

	}

	private void PrintCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.PrintDocument();
	}

	private void PrintCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption,
		StringBuilder imageFile)
	{
		enabled = true;
	}

	private void RedoCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.Redo();
	}

	/// <summary>
	/// Undo and redo are both disabled in view-only mode, even when history exists.
	/// </summary>
	private void RedoCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption,
		StringBuilder imageFile)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = !IsViewOnly && documentView.Actions.CanRedo;
	}

	private void SelectAllCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.SelectAll();
	}

	private void SelectAllCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption,
		StringBuilder imageFile)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = true;
	}

	/// <summary>
	/// The four crossprobe commands differ only in the CrossProbeDirection passed to Crossprobe;
	/// each has its own state handler that reads the matching Can property.
	/// </summary>
	private void CrossprobeToPCBCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		((SystemDesignServerDocumentEditorView) document).Actions.Crossprobe(CrossProbeDirection.PCB);
	}

	private void CrossprobeToPCBCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
	{
		SystemDesignServerDocumentEditorView documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = documentView.Actions.CanCrossprobeToPCB;
	}

	private void CrossprobeToSCHCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		((SystemDesignServerDocumentEditorView) document).Actions.Crossprobe(CrossProbeDirection.SCH);
	}

	private void CrossprobeToSCHCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
	{
		SystemDesignServerDocumentEditorView documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = documentView.Actions.CanCrossprobeToSCH;
	}

	private void CrossprobeToMBACommand(IServerDocumentView document, StringBuilder argParameters)
	{
		((SystemDesignServerDocumentEditorView) document).Actions.Crossprobe(CrossProbeDirection.MBA);
	}

	private void CrossprobeToMBACommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
	{
		SystemDesignServerDocumentEditorView documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = documentView.Actions.CanCrossprobeToMBA;
	}

	private void CrossprobeToHARCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		((SystemDesignServerDocumentEditorView) document).Actions.Crossprobe(CrossProbeDirection.HAR);
	}

	private void CrossprobeToHARCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
	{
		SystemDesignServerDocumentEditorView documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = documentView.Actions.CanCrossprobeToHAR;
	}
	
	private void ShowConnectionManagerCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		((SystemDesignServerDocumentEditorView) document).Actions.ShowConnectionManager();
	}

	private void ShowConnectionManagerCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
	{
		enabled = true;
	}

	private void ToggleConnectionBranchDesignatorCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		((SystemDesignServerDocumentEditorView) document).Actions.ToggleConnectionBranchDesignator();
	}

	/// <summary>
	/// Sets only visible and leaves enabled as the caller passed it, so
	/// CanToggleConnectionBranchDesignator shows or hides the command rather than greying it out.
	/// </summary>
	private void ToggleConnectionBranchDesignatorCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
	{
		SystemDesignServerDocumentEditorView documentView = (SystemDesignServerDocumentEditorView) document;
		visible = documentView.Actions.CanToggleConnectionBranchDesignator();
	}

	/// <summary>
	/// Checks IsViewOnly again on execution, so running the command directly while view-only does
	/// nothing even when its state was not consulted first.
	/// </summary>
	private void ToggleMeasurementUnitsCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		if (IsViewOnly) return;
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.ToggleMeasurementUnits();
	}

	private void ToggleMeasurementUnitsCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = !IsViewOnly;
	}
    /// <summary>
    /// Same guard as ToggleMeasurementUnitsCommand: the execute handler returns early in view-only
    /// mode.
    /// </summary>
    private void ToggleSnappingCommand(IServerDocumentView document, StringBuilder argParameters) 
    {
		if (IsViewOnly) return;
		var documentView = (SystemDesignServerDocumentEditorView)document;
        documentView.Actions.ToggleSnapping();
    }

    private void ToggleSnappingCommandState(IServerDocumentView document, StringBuilder argParameters,
        ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile) 
    {
        enabled = !IsViewOnly;
    }
    private void UndoCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.Undo();
	}

	private void UndoCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption,
		StringBuilder imageFile)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = !IsViewOnly && documentView.Actions.CanUndo;
	}
	private void ViewFitCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.Fit();
	}

	private void ViewFitCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
	{
		enabled = true;
	}
	
	private void ViewPanCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		documentView.Actions.Pan();
	}

	private void ViewPanCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
	{
		enabled = true;
	}
	
	/// <summary>
	/// Passes both the argument text, which may be null, and the document itself to Compare.
	/// </summary>
	private void CompareCommand(IServerDocumentView document, StringBuilder argParameters)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;

		documentView.Actions.Compare(argParameters?.ToString(), document);
	}

	/// <summary>
	/// CanCompare is called first and its result is then masked by the view-only check. It is
	/// therefore evaluated even in view-only mode, but the command can end up enabled only when
	/// editing is allowed.
	/// </summary>
	private void CompareCommandState(IServerDocumentView document, StringBuilder argParameters,
		ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
	{
		var documentView = (SystemDesignServerDocumentEditorView) document;
		enabled = documentView.Actions.CanCompare(argParameters?.ToString());
		enabled &= !IsViewOnly;
	}

	/// <summary>
	/// Set once in the constructor and shared with every document created by NewDocumentInstance
	/// and with the drawing templates options page.
	/// </summary>
	public IComponentCompositionService ComponentCompositionService { get; }
	/// <summary>
	/// Holds logical documents loaded from disk by GetDocumentDataByPath, so that
	/// GetDocumentDataByDocumentId can still return them by id after the load.
	/// </summary>
	private readonly LogicalDocumentCache logicalDocumentCache = new();

	/// <summary>
	/// Order matters here. Compose builds the container, SatisfyImportsOnce fills the [Import]
	/// fields, and only then can the services be initialized. The advanced settings service
	/// receives the client's internal options and the UI service learns whether the module runs
	/// without UI. The hosting service and the logger are initialized last.
	/// </summary>
	public SystemDesignServerModule(RT_ClientServerInterface.IClient client, bool noUiMode) : base(@"SystemDesigner")
	{
		ComponentCompositionService = Compose();
		// Composes this object a single time; if a required import has no matching export in the
		// catalogs, composition throws here and the module is not constructed.
		ComponentCompositionService.SatisfyImportsOnce(this);
        InitWinFormsThemes();
		advancedSettingsService.Initialize(client.GetInternalOptions());
		primitiveDefaultsService.Initialize();
		validationService.Initialize(new ValidationServiceInitializer());
		uiService.Initialize(this, noUiMode);

		hostingInteractionService.Initialize(this);

        Services.Logger.Initialize();
    }

    /// <summary>
    /// Enables DevExpress form skinning and raises the default look-and-feel change before any
    /// service that may open WinForms UI is initialized.
    /// </summary>
    private void InitWinFormsThemes()
    {
        SkinManager.EnableFormSkins();
        LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
    }

        /// <summary>
        /// Builds the catalogs from which every import and the composition service come. In no-GUI
        /// mode the UI assembly is left out and the analytics scope is not exported. The container
        /// registers itself so that parts can import it, and the IComponentCompositionService
        /// export is then taken from it.
        /// </summary>
        private IComponentCompositionService Compose()
	{
		// The product info decides no-GUI mode once per composition; a true result leaves out the
		// directory catalog and the analytics scope export.
		bool isNoGui = GlobalVars.Client.ProductInfo().SupportsUIFeature(@"NoGUI");
		var aggregateCatalog = new AggregateCatalog();
		// Only the directory of this assembly is searched for the UI assembly, so that file must
		// sit beside this module to contribute its parts.
		string location = Path.GetDirectoryName(GetType().Assembly.Location);
		if (!isNoGui)
		{
			aggregateCatalog.Catalogs.Add(new DirectoryCatalog(location, @"Melnotro.Edp.UI.dll"));
		}

		// This assembly and the assemblies defining DialogDirector, ObservableObject and
		// IComponentCompositionService are always in the catalog, whatever the GUI mode.
		aggregateCatalog.Catalogs.Add(new AssemblyCatalog(GetType().Assembly.Location));
		aggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(DialogDirector).Assembly.Location));
		aggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(ObservableObject).Assembly.Location));
		aggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(IComponentCompositionService).Assembly.Location));

		// The second argument makes the container thread-safe.
		var exportProvider = new CompositionContainer(aggregateCatalog, true);
		// The container is exported under two contracts: explicitly as ExportProvider and, through
		// type inference on the next call, as CompositionContainer.
		AttributedModelServices.ComposeExportedValue<ExportProvider>(exportProvider, exportProvider);
		AttributedModelServices.ComposeExportedValue(exportProvider, exportProvider);
		// GetExportedValue requires exactly one export of IComponentCompositionService among the
		// catalogs and throws otherwise.
		var compositionService = exportProvider.GetExportedValue<IComponentCompositionService>();

		if (!isNoGui)
		{
			// Exports the string MBS under the contract name AnalyticsScope for parts that import
			// that name.
			AttributedModelServices.ComposeExportedValue(exportProvider, @"AnalyticsScope", @"MBS");
		}

		// The null-conditional passes null to RegisterComponent when ProductFeatures is unset,
		// instead of throwing here.
		compositionService.RegisterComponent(EDP.GlobalVars.ProductFeatures?.GetSystemFeatures());
		return compositionService;
	}

	/// <summary>
	/// The two system designer options pages are registered only when the product features report
	/// system-level design; otherwise no page is added. Each page is built when its lambda is
	/// invoked, not at registration.
	/// </summary>
	protected override void RegisterOptionsPages()
	{
		if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign())
		{
            RegisterOptionsPageCreator(@"SystemDesignerPrimitiveDefaultsWPF", () => CreateOptionsPage(PrimitiveDefaultsPageName, new PrimitiveDefaultsActions(primitiveDefaultsService)));
            RegisterOptionsPageCreator(@"SystemDesignerDrawingTemplates", () => new OptionsPage(new PreferencesTemplatesForm(ComponentCompositionService)));
        }
	}

	/// <summary>
	/// Each new document receives this module and the shared composition service.
	/// </summary>
	protected override IServerDocument NewDocumentInstance(string kind, string fileName)
	{
		return new SystemDesignServerDocument(this, kind, fileName, ComponentCompositionService);
	}

	/// <summary>
	/// Disposes the document first when it implements IDisposable, then lets the base class finish
	/// destroying it.
	/// </summary>
	public override void DestroyDocumentImpl(IServerDocument document)
	{
		(document as IDisposable)?.Dispose();
		base.DestroyDocumentImpl(document);
	}

	/// <summary>
	/// Scans the open documents in index order and returns the first whose file name matches by
	/// StringHelper.SameText, or null. The match is cast directly, so a matching document that does
	/// not implement ISystemDesignServerDocument throws InvalidCastException instead of being
	/// skipped.
	/// </summary>
	public ISystemDesignServerDocument GetDocumentByPath(string path)
	{
		for (int i = 0; i < DocumentCount; i++)
		{
			var document = GetDocuments(i);
			var sddocFileName = document.GetFileName();
			if (StringHelper.SameText(path, sddocFileName))
			{
				return (ISystemDesignServerDocument) document;
			}
		}

		return null;
	}

	/// <summary>
	/// Prefers the live data of an open document. Otherwise it loads the file, if present, through
	/// the serialization service, caches the logical document and returns an ISdDocument adapter
	/// for it. The cache is not consulted by path, so each call for an unopened file loads it from
	/// disk again.
	/// </summary>
	public ISdDocument GetDocumentDataByPath(string path)
	{
		var document = GetDocumentByPath(path);

		if (document != null)
		{
			return document.GetData();
		}

		if (!File.Exists(path))
		{
			return null;
		}

		// The null-conditional turns a load with no result into null, which is returned to the
		// caller.
		var loaded = dataSerializationService.LoadDocument(path, false)?.LogicalDocument;
		if (loaded == null)
		{
			return null;
		}
		
		// Stores the loaded document so that later lookups by id through
		// GetDocumentDataByDocumentId can reach it.
		logicalDocumentCache.AddOrSet(loaded);
		return AdapterFactory.GetAdapter<ISdDocument>(loaded);
	}

	/// <summary>
	/// Searches open documents first, so an open document wins over a cached copy with the same id;
	/// only then is the cache of disk-loaded documents tried. Each open document is cast to
	/// ISystemDesignServerDocument, and a document of another type makes the cast throw.
	/// </summary>
	public ISdDocument GetDocumentDataByDocumentId(int argId)
	{
		for (int i = 0; i < DocumentCount; i++)
		{
			var document = GetDocuments(i);
			var viewModel = ((ISystemDesignServerDocument) document).GetData();
			if (viewModel.GetDocumentId() == argId)
			{
				return viewModel;
			}
		}
		
		// Only documents loaded earlier through GetDocumentDataByPath can be found here; a null
		// entry returns null.
		var loadedDoc = logicalDocumentCache[argId];
		if (loadedDoc == null)
			return null;
		
		return AdapterFactory.GetAdapter<ISdDocument>(loadedDoc);
	}

	/// <summary>
	/// The base class handles the notification first, then the UI service receives it, and only
	/// document-saved notifications go on to OnDocumentSaved.
	/// </summary>
	public override void ReceiveNotification(INotification notification)
	{
		base.ReceiveNotification(notification);
		// Every notification reaches the UI service, not only document events.
		uiService.PropagateDxpNotification(notification);

		if (notification is IDocumentNotification documentNotification &&
		    documentNotification.GetCode() == (int)ENotificationCode.eNotification_DocumentSaved)
		{
			OnDocumentSaved(documentNotification);
		}
	}
	
	/// <summary>
	/// Keeps a system design project and its SdDoc documents saved together. Saving an SdDoc saves
	/// its owning project when that project is of the system design kind. Saving a system design
	/// project saves each of its SdDoc documents.
	/// </summary>
	private void OnDocumentSaved(IDocumentNotification notification)
	{
		IServerDocument document = notification.GetServerDocument();
		if (document == null)
			return;

		string kind = document.GetKind();
		if (StringHelper.SameText(RT_Workspace.Consts.cDocKind_SD, kind))
		{
			// A document with no owning project is left alone.
			RT_Workspace.IProject project = EdpHelper.GetProject(document);
			if (project == null) return;

			string projectKind = EdpObjectHelper.GetDocumentKind(project);
			// Projects of other kinds are not saved when one of their SdDoc documents is saved.
			if (StringHelper.SameText(RT_Workspace.Consts.cDocKind_SystemDesign, projectKind))
			{
				EdpHelper.Save(project);
			}
		}
		else if (StringHelper.SameText(RT_Workspace.Consts.cDocKind_SystemDesign, kind))
		{
			string path = document.GetFileName();
			// The project is looked up in the workspace from the saved file's path; if none is
			// found, nothing more is saved.
			RT_Workspace.IProject project = EdpHelper.Workspace.DM_GetProjectFromPath(path);
			if (project == null) return;

			// ToArray takes a snapshot of the project's SdDoc documents, so the loop runs over a
			// fixed array while each document is saved.
			foreach (RT_Workspace.IDocument projectDocument in
			         EdpObjectHelper.LogicalDocuments(project, RT_Workspace.Consts.cDocKind_SD).ToArray())
			{
				string projectDocumentPath = PathHelper.GetDirectoryName(projectDocument.DM_FullPath());
				// Documents whose full path yields no directory name are skipped and not saved.
				if (!string.IsNullOrEmpty(projectDocumentPath))
				{
					EdpHelper.Save(projectDocument);
				}
			}
		}
	}
}
