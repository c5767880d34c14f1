/*
 * Generates a schematic library component from the ports of a schematic document.
 * GenerateComponent drives the pass: LoadSymbolFromSchematic turns eligible ports into SymbolPin
 * entries in fPins, one of the three Sort methods splits them into left, right, top and bottom
 * lists and rewrites their coordinates, CalculateOffsets measures the widest pin name on each
 * side, and DrawComponentInSchematicLibrary builds rectangles, pins and parameters from that
 * state. The side lists, offsets and fUnitSystem are shared fields, so these steps must run in
 * that order. GenerateComponentFromUser puts a library prompt and the options dialog in front of
 * the same pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Basic;
using DialogManager.Interfaces;
using static DXP.Types;
using rt_basic;
using Rt_Schematic;
using Rt_UnifiedDataModel;
using RT_ClientServerInterface;
using RT_Workspace;
using WS_Interfaces;
using static Melnotro.WorkspaceManager.DataModel.SymbolGeneratorUtils;

namespace Melnotro.WorkspaceManager.DataModel;

/// <summary>
/// Holds the state of one generation pass. Data moves from fPins into the four side lists, then
/// into the measured offsets, and finally into the drawn component.
/// </summary>
internal class SymbolGenerator : AbstractObject
{
    /// <summary>
    /// Settings read throughout generation; GenerateComponentFromUser writes LibraryPath into it
    /// before the options dialog runs.
    /// </summary>
    public SymbolOptions Options { get; private set; }
    /// <summary>
    /// Names of port parameters that GetNetItemProperty tests for the value True: a match hides the
    /// port, marks its pin as a clock, or marks it active low.
    /// </summary>
    const string CSymbolGeneratorHidden = "SymbolGenerator_Hidden";
    const string CSymbolGeneratorClock = "SymbolGenerator_Clock";
    const string CSymbolGeneratorActiveLow = "SymbolGenerator_ActiveLow";
    /// <summary>
    /// Message code passed to the robot manager's SendMessage for each component added or removed.
    /// </summary>
    const ushort CSchRobotNotification = 1;

    /// <summary>
    /// Every two-entry coordinate table here is indexed with (int)fUnitSystem, so the unit system
    /// must cast to 0 or 1; entry 0 serves value 0 and entry 1 serves value 1. This table is the
    /// spacing between consecutive pins on one side.
    /// </summary>
    private static readonly int[] CComponentPinGap = { 1000000, 984252 };

    /// <summary>
    /// Used by CalculateOffsets to round a label width up onto the grid: the width plus the
    /// tolerance, integer-divided by the grid, then multiplied by the grid.
    /// </summary>
    private static readonly int[] COffsetTolerance = { 2000000, 1968504 };
    private static readonly int[] COffsetGrid = { 1000000, 984252 };

    /// <summary>
    /// Offsets of the two core rectangles and the core label, measured from the pin length, width,
    /// height and fTopOffset; they are used only when Options.CoreGraphics is set.
    /// </summary>
    private static readonly int[] CCompCoreRect1X1Offset = { 1000000, 984252 };
    private static readonly int[] CCompCoreRect2X1Offset = { 500000, 590551 };
    private static readonly int[] CCompCoreRect2Y1Offset = { 500000, 590551 };
    private static readonly int[] CCompCoreRect2X2Offset = { 500000, 590551 };
    private static readonly int[] CCompCoreRect2Y2Offset = { 1500000, 1574803 };
    private static readonly int[] CComponentLabelYOffset = { 300000, 295275 };
    /// <summary>
    /// Vertical offsets of the single rectangle that is drawn when Options.CoreGraphics is off.
    /// </summary>
    private static readonly int[] CComponentRectY1Offset = { 1000000, 984252 };
    private static readonly int[] CComponentRectY2Offset = { 1000000, 984252 };

    /// <summary>
    /// Margins used when auto-sizing. GetWidth adds the width margin once for each top or bottom
    /// side that has a label offset, and GetHeight always adds the height margin.
    /// </summary>
    private static readonly int[] CCompAutoWidthOffset = { 1000000, 984252 };
    private static readonly int[] CCompAutoHeightOffset = { 2000000, 2952756 };

    /// <summary>
    /// Read from the target library in GenerateComponent. Every table lookup depends on it, so it
    /// must be set before sorting, measuring or drawing.
    /// </summary>
    protected TUnitSystem fUnitSystem;
    /// <summary>
    /// Pins split by side. All four lists stay null until one of the Sort methods runs, and
    /// CalculateOffsets, GetFirstPin, GetLastPin and DrawPins index them without null checks.
    /// </summary>
    protected ConnectiveList fLeftPins;
    protected ConnectiveList fRightPins;
    protected ConnectiveList fTopPins;
    protected ConnectiveList fBottomPins;
    /// <summary>
    /// Every pin added through AddPin, in load order; the Sort methods distribute these pins into
    /// the side lists.
    /// </summary>
    protected List<SymbolPin> fPins;
    /// <summary>
    /// The widest pin name on each side, rounded to the grid. CalculateOffsets sets these, and the
    /// sizing and drawing methods read them.
    /// </summary>
    protected int fLeftOffset;
    protected int fRightOffset;
    protected int fTopOffset;
    protected int fBottomOffset;

    /// <summary>
    /// Passes a null owner to the base object and starts with an empty pin list; Options is kept as
    /// given and is changed later.
    /// </summary>
    public SymbolGenerator(SymbolOptions aOptions) : base(null)
    {
        fPins = new List<SymbolPin>();
        fLeftPins = null;
        fRightPins = null;
        fBottomPins = null;
        fTopPins = null;

        Options = aOptions;
    }

    /// <summary>
    /// Wraps this generator in its adapter type.
    /// </summary>
    protected override IAdapter DoCreateAdapter()
    {
        return new SymbolGeneratorAdapter(this);
    }

    /// <summary>
    /// Runs one full pass: find the source document, open or create the library, make it current,
    /// read its unit system, load the pins, sort, measure and draw. Returns an empty string when
    /// the source document or the library cannot be obtained. Otherwise it returns the library's
    /// file name, even when the current document is not a schematic library and nothing is drawn.
    /// </summary>
    public string GenerateComponent()
    {
        //  Get the current schematic document.
        IDocument symbol = EDP.GlobalVars.EDPWorkspace.DM_GetDocumentFromPath(Options.TopLevelDocument);
        //  If we do not have a schematic document like a schematic file or a schematic library, exit.
        if (symbol == null)
        {
            // Nothing has been opened yet, so there is no library path to report.
            return string.Empty;
        }

        //  Open the current library if an existing library was selected.
        IServerDocument library;
        // A path that is not on disk, including an empty LibraryPath, falls through to creating a
        // new SCHLIB document.
        if (File.Exists(Options.LibraryPath))
        {
            library = DXP.GlobalVars.Client.OpenDocument(
                DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(Options.LibraryPath),
                Options.LibraryPath
            );
        }
        else
        {
            // This branch is taken after the user answers yes in GenerateComponentFromUser,
            // because LibraryPath is then empty.
            library = DXP.RtUtils.CreateNewDocumentFromDocumentKind("SCHLIB");
        }

        //  If no library could be opened, exit
        if (library == null)
        {
            return string.Empty;
        }

        //  Get the name of the current library
        string libraryPath = library.GetFileName();

        //  Bring the schematic library into focus.    
        DXP.GlobalVars.Client.ShowDocument(library);

        //  Get the symbol schematic library server interface.
        ISch_Lib symbolSchLib = SCH.GlobalVars.SchServer.GetCurrentSchDocument() as ISch_Lib;

        //  If no schematic library server, exit
        if (symbolSchLib == null)
        {
            // The library is read back as the schematic server's current document, which is why
            // ShowDocument runs first. When that document is not a library, the path is returned
            // and nothing is drawn.
            return libraryPath;
        }

        //  Get the unit system of the symbol schematic library.
        fUnitSystem = symbolSchLib.GetState_UnitSystem();

        //  Load the pins from the schematic document.
        LoadSymbolFromSchematic(symbol, this);

        //  Sort the pins in the symbol.  Sort by input-output if the current doc is not a schematic sheet.
        if (DXP.StringUtils.SameText(symbol.DM_DocumentKind(), "SCH"))
        {
            //  Check the user-selected sort method
            if (DXP.StringUtils.SameText(Options.SortKind, "RelativePosition"))
            {
                // Only documents of kind SCH (compared case-insensitively) use the SortKind the
                // user chose.
                SortByRelativePosition();
            }
            else if (DXP.StringUtils.SameText(Options.SortKind, "AbsoluteRelativePosition"))
            {
                SortByAbsoluteRelativePosition();
            }
            else
            {
                // Any SortKind other than the two names above, an empty one included, falls back
                // to sorting by electrical type.
                SortByInputOutput();
            }
        }
        else
        {
            // Documents of any other kind always sort by electrical type.
            SortByInputOutput();
        }

        // Must follow a sort, because it reads the side lists the sort built; its offsets feed
        // GetWidth, GetHeight and DrawPins.
        CalculateOffsets(symbolSchLib);

        //  Draw the component
        DrawComponentInSchematicLibrary(symbolSchLib);

        return libraryPath;
    }

    /// <summary>
    /// Interactive entry point. Declining the prompt lets the user pick an existing schematic
    /// library from the project, while accepting clears LibraryPath so that GenerateComponent
    /// creates a new one. Generation runs only when the options dialog returns true, and the path
    /// it returns is discarded.
    /// </summary>
    public void GenerateComponentFromUser()
    {
        //  If no component name exists, exit
        if (string.IsNullOrEmpty(Options.ComponentName))
        {
            return;
        }

        //  Check for new schematic library
        if (!DXP.Utils.ConfirmNoYes("Create a new schematic library?"))
        {
            string libraryPath = (EDP.GlobalVars.EDPWorkspace.DM_GetDialogManager() as IWSM_DialogManager2).ChooseDocument(
                "SCHLIB", Options.TopLevelDocument, false, TChooseDocumentMode.eChooseDocument_ProjectDocuments, "Choose an open target schematic library"
            );

            // A cancelled choice, or a path that is not on disk, ends the command without changes.
            if (!File.Exists(libraryPath))
            {
                return;
            }

            Options.LibraryPath = libraryPath;
        }
        else
        {
            Options.LibraryPath = string.Empty;
        }

        if (BasicUtils.TheWorkspace.DialogManager.GetSymbolGeneratorOptionsFromUser(Options))
        {
            GenerateComponent();
        }
    }

    /// <summary>
    /// Turns each eligible port of the document into a pin on the given generator. Inferred ports,
    /// ports whose VHDL entity name differs from Options.Entity and ports marked hidden are
    /// skipped. Ports with no VHDL entity are kept whatever Entity holds.
    /// </summary>
    static void LoadSymbolFromSchematic(IDocument document, SymbolGenerator symbol)
    {
        //  If no project exists, exit.
        if (document.DM_Project() == null)
        {
            // Without a project there is no data model to read, so no pins are added.
            return;
        }

        //  Read-only access to the data model
        IUnifiedDataModel dataModel = document.DM_Project().DM_DataModel();

        // The matching EndRead sits in the finally block, so the read access is ended even if
        // reading a port throws.
        dataModel.BeginRead();

        try
        {
            for (int i = 0, iCount = document.DM_PortCount(); i < iCount; i++)
            {
                INetItem port = document.DM_Ports(i);

                if (port.DM_IsInferredObject())
                {
                    continue;
                }

                IVHDLEntity vhdl = port.DM_VHDLEntity();

                if (vhdl != null)
                {
                    // The comparison ignores case, and the entity name passes through Unnull
                    // before it is compared.
                    if (!DXP.StringUtils.SameText(DXP.StringUtils.Unnull(vhdl.DM_Name()), symbol.Options.Entity))
                    {
                        continue;
                    }
                }

                if (GetNetItemProperty(port, CSymbolGeneratorHidden))
                {
                    continue;
                }

                // Electrical kinds other than input and output arrive here as IO.
                SymbolPin pin = symbol.AddPin(GetNameFromPort(port), PinElectricalToSchElectrical(port.DM_Electrical()));

                // Sheet coordinates are kept for the position-based sorts; SortByInputOutput
                // overwrites LocationY.
                pin.LocationX = port.DM_LocationX();
                pin.LocationY = port.DM_LocationY();
                // The side is resolved while read access is held, because GetSideFromPort queries
                // the same data model.
                pin.Side = GetSideFromPort(dataModel, port);
                pin.Clock = GetNetItemProperty(port, CSymbolGeneratorClock);
                pin.ActiveLow = GetNetItemProperty(port, CSymbolGeneratorActiveLow);
            }
        }
        finally
        {
            //  End read-only access to the data model.
            dataModel.EndRead();
        }
    }

    /// <summary>
    /// Puts output and IO pins on the right and every other pin on the left, leaving top and bottom
    /// empty. It then restacks each side downward from Y 0 by the pin gap. For example, with unit
    /// system 0 and three left pins, their Y values become 0, -1000000 and -2000000 in list order,
    /// whatever their sheet positions were.
    /// </summary>
    protected void SortByInputOutput()
    {
        int leftY;
        int rightY;

        // The lists are given CompareByName as their comparer; the restacking below follows
        // whatever order the lists hold.
        fLeftPins = new ConnectiveList(null, CompareByName, DXP.Types.TDuplicates.dupIgnore, 10, 50);
        fRightPins = new ConnectiveList(null, CompareByName, DXP.Types.TDuplicates.dupIgnore, 10, 50);
        fBottomPins = new ConnectiveList(null, CompareByName, DXP.Types.TDuplicates.dupIgnore, 10, 50);
        fTopPins = new ConnectiveList(null, CompareByName, DXP.Types.TDuplicates.dupIgnore, 10, 50);

        for (int i = 0, iCount = fPins.Count; i < iCount; i++)
        {
            SymbolPin pin = fPins[i];

            if (pin.Electric == TPinElectrical.eElectricOutput || pin.Electric == TPinElectrical.eElectricIO)
            {
                fRightPins.Add(pin);
            }
            else
            {
                fLeftPins.Add(pin);
            }
        }

        // Both columns start at Y 0, so the first pin on each side lines up.
        rightY = 0;

        for (int i = 0, iCount = fLeftPins.Count; i < iCount; i++)
        {
            ((SymbolPin)fLeftPins[i]).LocationY = rightY;
            rightY -= CComponentPinGap[(int)fUnitSystem];
        }

        leftY = 0;
        for (int i = 0, iCount = fRightPins.Count; i < iCount; i++)
        {
            ((SymbolPin)fRightPins[i]).LocationY = leftY;
            leftY -= CComponentPinGap[(int)fUnitSystem];
        }

    }

    /// <summary>
    /// Assigns each pin to the side found from the sheet, then replaces its coordinates with evenly
    /// spaced ones. Left and right lists use CompareByLocationY, and top and bottom lists use
    /// CompareByLocationX; both rank the larger coordinate first. Pins whose Side is none of the
    /// four values go into no list and are not drawn.
    /// </summary>
    protected void SortByRelativePosition()
    {
        fLeftPins = new ConnectiveList(null, CompareByLocationY, DXP.Types.TDuplicates.dupIgnore, 10, 50);
        fRightPins = new ConnectiveList(null, CompareByLocationY, DXP.Types.TDuplicates.dupIgnore, 10, 50);
        fBottomPins = new ConnectiveList(null, CompareByLocationX, DXP.Types.TDuplicates.dupIgnore, 10, 50);
        fTopPins = new ConnectiveList(null, CompareByLocationX, DXP.Types.TDuplicates.dupIgnore, 10, 50);

        for (int i = 0, iCount = fPins.Count; i < iCount; i++)
        {
            SymbolPin pin = fPins[i];

            switch (pin.Side)
            {
                case SymbolSide.eSymbolSide_Left:
                    fLeftPins.Add(pin);
                    break;
                case SymbolSide.eSymbolSide_Right:
                    fRightPins.Add(pin);
                    break;
                case SymbolSide.eSymbolSide_Top:
                    fTopPins.Add(pin);
                    break;
                case SymbolSide.eSymbolSide_Bottom:
                    fBottomPins.Add(pin);
                    break;
            }
        }

        // Left and right are restacked from Y 0 downward, in the same way as in SortByInputOutput.
        int rightY = 0;

        for (int i = 0, iCount = fLeftPins.Count; i < iCount; i++)
        {
            ((SymbolPin)fLeftPins[i]).LocationY = rightY;
            rightY -= CComponentPinGap[(int)fUnitSystem];
        }

        int leftY = 0;

        for (int i = 0, iCount = fRightPins.Count; i < iCount; i++)
        {
            ((SymbolPin)fRightPins[i]).LocationY = leftY;
            leftY -= CComponentPinGap[(int)fUnitSystem];
        }

        // Top and bottom are filled from the end of the list, so the last entry gets X 0 and each
        // earlier entry gets one gap more. For example, with unit system 0, three top pins at
        // indices 0, 1 and 2 get X 2000000, 1000000 and 0.
        int topX = 0;
        for (int i = 0, iCount = fTopPins.Count; i < iCount; i++)
        {
            ((SymbolPin)fTopPins[iCount - 1 - i]).LocationX = topX;
            topX += CComponentPinGap[(int)fUnitSystem];
        }

        int bottomX = 0;
        for (int i = 0, iCount = fBottomPins.Count; i < iCount; i++)
        {
            ((SymbolPin)fBottomPins[iCount - 1 - i]).LocationX = bottomX;
            bottomX += CComponentPinGap[(int)fUnitSystem];
        }
    }

    /// <summary>
    /// Keeps the pins' sheet spacing but shifts each axis. The Y shift is the larger of the first
    /// left pin's Y and the first right pin's Y. The X shift is the smaller of the last top pin's X
    /// and the last bottom pin's X. Each shift starts at 0, so 0 also takes part in the Max and the
    /// Min.
    /// </summary>
    protected void SortByAbsoluteRelativePosition()
    {
        fLeftPins = new ConnectiveList(null, CompareByLocationY, DXP.Types.TDuplicates.dupIgnore, 10, 50);
        fRightPins = new ConnectiveList(null, CompareByLocationY, DXP.Types.TDuplicates.dupIgnore, 10, 50);
        fBottomPins = new ConnectiveList(null, CompareByLocationX, DXP.Types.TDuplicates.dupIgnore, 10, 50);
        fTopPins = new ConnectiveList(null, CompareByLocationX, DXP.Types.TDuplicates.dupIgnore, 10, 50);

        for (int i = 0, iCount = fPins.Count; i < iCount; i++)
        {
            SymbolPin pin = fPins[i];

            switch (pin.Side)
            {
                case SymbolSide.eSymbolSide_Left:
                    fLeftPins.Add(pin);
                    break;
                case SymbolSide.eSymbolSide_Right:
                    fRightPins.Add(pin);
                    break;
                case SymbolSide.eSymbolSide_Top:
                    fTopPins.Add(pin);
                    break;
                case SymbolSide.eSymbolSide_Bottom:
                    fBottomPins.Add(pin);
                    break;
            }
        }

        int rightY = 0;

        SymbolPin firstPin = GetFirstPin(SymbolSide.eSymbolSide_Left);
        if (firstPin != null)
        {
            // For example, a first left pin at Y 5000000 and a first right pin at 7000000 give a
            // shift of 7000000, so that left pin ends at -2000000 and the right pin ends at 0.
            rightY = firstPin.LocationY;
        }

        firstPin = GetFirstPin(SymbolSide.eSymbolSide_Right);
        if (firstPin != null)
        {
            rightY = Math.Max(firstPin.LocationY, rightY);
        }

        int leftY = 0;
        // leftY collects the X shift from the last top and last bottom pins.
        firstPin = GetLastPin(SymbolSide.eSymbolSide_Top);

        if (firstPin != null)
        {
            leftY = firstPin.LocationX;
        }

        firstPin = GetLastPin(SymbolSide.eSymbolSide_Bottom);
        if (firstPin != null)
        {
            leftY = Math.Min(firstPin.LocationX, leftY);
        }

        // All four lists are shifted in place, so the relative distances between pins stay as they
        // were on the sheet.
        for (int i = 0, iCount = fLeftPins.Count; i < iCount; i++)
        {
            firstPin = (SymbolPin)fLeftPins[i];
            firstPin.LocationY -= rightY;
        }

        for (int i = 0, iCount = fRightPins.Count; i < iCount; i++)
        {
            firstPin = (SymbolPin)fRightPins[i];
            firstPin.LocationY -= rightY;
        }

        for (int i = 0, iCount = fTopPins.Count; i < iCount; i++)
        {
            firstPin = (SymbolPin)fTopPins[i];
            firstPin.LocationX -= leftY;
        }

        for (int i = 0, iCount = fBottomPins.Count; i < iCount; i++)
        {
            firstPin = (SymbolPin)fBottomPins[i];
            firstPin.LocationX -= leftY;
        }
    }

    /// <summary>
    /// Measures the widest pin name on each side with one temporary label and rounds it onto the
    /// grid. The label is registered in the given sheet while measuring, then unregistered and
    /// destroyed. If the label cannot be created, all four offsets keep their previous values.
    /// </summary>
    protected void CalculateOffsets(ISch_Document sheet)
    {
        ISch_BasicContainer schobj = SCH.GlobalVars.SchServer.SchObjectFactory(TObjectId.eLabel, TObjectCreationMode.eCreate_Default);

        ISch_Label label = schobj as ISch_Label;

        if (label == null)
        {
            return;
        }

        sheet.RegisterSchObjectInContainer(label);

        int maxCoordinatesDistance = 0;

        fTopOffset = 0;
        for (int i = 0, iCount = fTopPins.Count; i < iCount; i++)
        {
            SymbolPin pin = (SymbolPin)fTopPins[i];
            label.SetState_Text(pin.GetName());
            TCoordRect rectangle = label.BoundingRectangle();
            // The width is the absolute difference between the left and right edges, so it does
            // not depend on which edge holds the larger value.
            maxCoordinatesDistance = Math.Max(maxCoordinatesDistance, Math.Abs(rectangle.Left - rectangle.Right));
        }

        fTopOffset = maxCoordinatesDistance;
        // A side with no pins keeps offset 0, and GetWidth adds no decoration margin for such a
        // side. Otherwise, in unit system 0, a width of 350000 becomes (350000 + 2000000) /
        // 1000000 * 1000000 = 2000000, and a width of 1200000 becomes 3000000.
        if (fTopOffset > 0)
        {
            fTopOffset = (fTopOffset + COffsetTolerance[(int)fUnitSystem]) / COffsetGrid[(int)fUnitSystem] * COffsetGrid[(int)fUnitSystem];
        }

        maxCoordinatesDistance = 0;

        fBottomOffset = 0;
        for (int i = 0, iCount = fBottomPins.Count; i < iCount; i++)
        {
            SymbolPin pin = (SymbolPin)fBottomPins[i];
            label.SetState_Text(pin.GetName());
            TCoordRect rectangle = label.BoundingRectangle();
            maxCoordinatesDistance = Math.Max(maxCoordinatesDistance, Math.Abs(rectangle.Left - rectangle.Right));
        }

        fBottomOffset = maxCoordinatesDistance;
        if (fBottomOffset > 0)
        {
            fBottomOffset = (fBottomOffset + COffsetTolerance[(int)fUnitSystem]) / COffsetGrid[(int)fUnitSystem] * COffsetGrid[(int)fUnitSystem];
        }

        maxCoordinatesDistance = 0;

        fLeftOffset = 0;
        for (int i = 0, iCount = fLeftPins.Count; i < iCount; i++)
        {
            SymbolPin pin = (SymbolPin)fLeftPins[i];
            label.SetState_Text(pin.GetName());
            TCoordRect rectangle = label.BoundingRectangle();
            maxCoordinatesDistance = Math.Max(maxCoordinatesDistance, Math.Abs(rectangle.Left - rectangle.Right));
        }

        fLeftOffset = maxCoordinatesDistance;
        if (fLeftOffset > 0)
        {
            fLeftOffset = (fLeftOffset + COffsetTolerance[(int)fUnitSystem]) / COffsetGrid[(int)fUnitSystem] * COffsetGrid[(int)fUnitSystem];
        }

        maxCoordinatesDistance = 0;

        fRightOffset = 0;
        for (int i = 0, iCount = fRightPins.Count; i < iCount; i++)
        {
            SymbolPin pin = (SymbolPin)fRightPins[i];
            label.SetState_Text(pin.GetName());
            TCoordRect rectangle = label.BoundingRectangle();
            maxCoordinatesDistance = Math.Max(maxCoordinatesDistance, Math.Abs(rectangle.Left - rectangle.Right));
        }

        fRightOffset = maxCoordinatesDistance;
        if (fRightOffset > 0)
        {
            fRightOffset = (fRightOffset + COffsetTolerance[(int)fUnitSystem]) / COffsetGrid[(int)fUnitSystem] * COffsetGrid[(int)fUnitSystem];
        }

        // The label was needed only for measuring, so it is detached from the sheet before it is
        // destroyed.
        sheet.UnRegisterSchObjectFromContainer(label);
        label = null;

        ISch_BasicContainer basic = schobj;
        SCH.GlobalVars.SchServer.DestroySchObject(ref basic);
    }

    /// <summary>
    /// Builds a new component from the sorted pins and offsets, adds it to the library, and then
    /// removes any earlier component with the same name. The earlier component is looked up before
    /// the new one is added, so the name search cannot return the new component.
    /// </summary>
    protected void DrawComponentInSchematicLibrary(ISch_Lib sheet)
    {
        //  Remove previously existing components with the same name.
        ISch_Component oldComponent = FindComponentInLibrary(sheet, Options.ComponentName);

        //  Create a new component and give the new component a name.
        ISch_Component newComponent = SCH.GlobalVars.SchServer.SchObjectFactory(TObjectId.eSchComponent, TObjectCreationMode.eCreate_Default) as ISch_Component;

        //  If the new component could not be created, exit.
        if (newComponent == null)
        {
            // Nothing has been changed yet, so any earlier component stays in place.
            return;
        }

        //  Set the state of the newly created component.
        newComponent.SetState_LibReference(Options.ComponentName);
        newComponent.SetState_ComponentDescription(Options.Description);
        //  Set the component's initial designators to have "U?" designators.
        newComponent.GetState_SchDesignator().SetState_Text("U?");

        // Width and height come either from the auto-size rules or from the options, depending on
        // AutoWidth and AutoHeight.
        int pinLength = Options.PinLength; //pin length
        int width = GetWidth();
        int height = GetHeight();

        // With CoreGraphics, an outer rectangle and an inset inner rectangle are drawn. For unit
        // system 0, pin length 3000000, width 8000000, height 5000000 and fTopOffset 2000000, the
        // outer rectangle spans (3000000, 3000000) to (11000000, -3000000) and the inner one spans
        // (3500000, 2500000) to (10500000, -1500000).
        if (Options.CoreGraphics)
        {
            //  Two rectangles and a label.
            CreateRectangle(newComponent,
                pinLength,
                0 + CCompCoreRect1X1Offset[(int)fUnitSystem] + fTopOffset,
                0 + pinLength + width,
                0 + fTopOffset - height,
                Options.UseColor,
                Options.OuterRectColor);

            CreateRectangle(newComponent,
                pinLength + CCompCoreRect2X1Offset[(int)fUnitSystem],
                0 + CCompCoreRect2Y1Offset[(int)fUnitSystem] + fTopOffset,
                0 + pinLength + width - CCompCoreRect2X2Offset[(int)fUnitSystem],
                0 + CCompCoreRect2Y2Offset[(int)fUnitSystem] + fTopOffset - height,
                Options.UseColor, Options.InnerRectColor);

            // The core label is drawn only when CoreLabel is not empty. It goes at X pin length
            // plus LabelOffset and Y 300000 minus the height in unit system 0, for example
            // -4700000 for a height of 5000000.
            if (!string.IsNullOrEmpty(Options.CoreLabel))
            {
                CreateLabel(newComponent,
                    pinLength + Options.LabelOffset,
                    0 + CComponentLabelYOffset[(int)fUnitSystem] - height,
                    Options.CoreLabel, Options.UseColor,
                    Options.LabelColor);
            }
        }
        else
        {
            //  Single rectangle to represent the component
            CreateRectangle(newComponent,
                pinLength,
                0 + CComponentRectY1Offset[(int)fUnitSystem] + fTopOffset,
                0 + pinLength + width,
                0 + CComponentRectY2Offset[(int)fUnitSystem] + fTopOffset - height,
                Options.UseColor, Options.OuterRectColor);
        }

        // DrawPins is given the same width, so right-side pins are placed at pin length plus
        // width, on the rectangle's right edge.
        DrawPins(newComponent, width);
        DrawParameters(newComponent);

        //  Add the schematic component to the current schematic document.
        sheet.AddSchComponent(newComponent);

        //  Editing purpose
        sheet.SetState_Current_SchComponent(newComponent);

        //  Notify the schematic robot of the change.
        SCH.GlobalVars.SchServer.GetState_RobotManager().SendMessage(sheet,
            null,
            CSchRobotNotification,
            newComponent);

        //  Remove previously existing components with the same name
        if (oldComponent != null)
        {
            //  Remove the component from the schematic tree for the schematic library.
            sheet.RemoveSchComponent(oldComponent);

            //  Notify the schematic robot of the change.
            SCH.GlobalVars.SchServer.GetState_RobotManager().SendMessage(sheet,
                null,
                CSchRobotNotification,
                oldComponent);

            // The earlier component is removed from the library and the robot is told before the
            // object is destroyed; DestroySchObject takes it through the base container type.
            ISch_BasicContainer basic = oldComponent;
            oldComponent = null;
            SCH.GlobalVars.SchServer.DestroySchObject(ref basic);
        }

        // A component with library reference COMPONENT_1 (compared case-insensitively) is also
        // removed and destroyed, after the new component is in place.
        oldComponent = FindComponentInLibrary(sheet, "COMPONENT_1");

        if (oldComponent != null)
        {
            //  Remove the component from the schematic tree for the schematic library.
            sheet.RemoveSchComponent(oldComponent);

            //  Notify the schematic robot of the change.
            SCH.GlobalVars.SchServer.GetState_RobotManager().SendMessage(sheet,
                null,
                CSchRobotNotification,
                oldComponent);

            ISch_BasicContainer aBasic = oldComponent;
            oldComponent = null;
            SCH.GlobalVars.SchServer.DestroySchObject(ref aBasic);
        }
    }

    /// <summary>
    /// Returns true only when some parameter's name matches aProperty and its value is True, both
    /// compared case-insensitively after Unnull. A value of true counts, while Yes or 1 do not, and
    /// a port without the parameter returns false.
    /// </summary>
    static bool GetNetItemProperty(INetItem aNetItem, string aProperty)
    {
        for (int i = 0, iCount = aNetItem.DM_ParameterCount(); i < iCount; i++)
        {
            IParameter parameter = aNetItem.DM_Parameters(i);

            if (
                DXP.StringUtils.SameText(DXP.StringUtils.Unnull(parameter.DM_Name()), aProperty) &&
                DXP.StringUtils.SameText(DXP.StringUtils.Unnull(parameter.DM_Value()), "True")
            )
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Creates a pin, appends it to fPins and returns it so the caller can set its location, side
    /// and flags; the same name may be added more than once.
    /// </summary>
    public SymbolPin AddPin(string aName, TPinElectrical aElectrical)
    {
        SymbolPin result = new(aName, aElectrical);
        fPins.Add(result);
        return result;
    }

    /// <summary>
    /// Uses the port name when it is not empty, and otherwise falls back to the net item's id.
    /// </summary>
    static string GetNameFromPort(INetItem aPort)
    {
        string result = aPort.DM_Id();
        if (!string.IsNullOrEmpty(aPort.DM_PortName()))
        {
            result = aPort.DM_PortName();
        }

        return result;
    }

    /// <summary>
    /// Keeps input and output as they are and maps every other electrical kind to IO, which
    /// SortByInputOutput then places on the right.
    /// </summary>
    static TPinElectrical PinElectricalToSchElectrical(TPinElectrical aElectrical)
    {
        switch (aElectrical)
        {
            case TPinElectrical.eElectricInput:
                return TPinElectrical.eElectricInput;

            case TPinElectrical.eElectricOutput:
                return TPinElectrical.eElectricOutput;

            default:
                return TPinElectrical.eElectricIO;
        }
    }

    /// <summary>
    /// Chooses a side by testing which end of the sheet port touches a wire or arc. A wire at the
    /// port's location gives Right for the first group of arrow styles and Top for the others. A
    /// wire only at the far end gives Left or Bottom instead. A sheet port with no wire at either
    /// end stays Left.
    /// </summary>
    static SymbolSide GetSideFromPort(IUnifiedDataModel dataModel, INetItem aPort)
    {
        SymbolSide result = SymbolSide.eSymbolSide_Left;

        //  If the current port is connected and the unified data object is a valid schematic object,
        //  determine the symbol side to which this port should be assigned.
        if (!string.IsNullOrEmpty(aPort.DM_SchHandle()) &&
            dataModel.SupportsInterface(aPort.DM_SchHandle(), out object handle) &&
            handle is ISch_Port port &&
            port.GetState_OwnerSchDocument() != null)
        {
            ISch_Document sheet = port.GetState_OwnerSchDocument();

            // For the four arrow styles listed first, the far end is at X plus the port width and
            // horizontal_end is false; for every other style, the far end is at Y plus the width
            // and horizontal_end is true.
            int x = port.GetState_Location().X, y = port.GetState_Location().Y, x2, y2;
            bool horizontal_end;
            TPortArrowStyle style = port.GetState_Style();
            switch (style)
            {
                case TPortArrowStyle.ePortNone:
                case TPortArrowStyle.ePortLeft:
                case TPortArrowStyle.ePortRight:
                case TPortArrowStyle.ePortLeftRight:
                    x2 = x + port.GetState_Width();
                    y2 = y;
                    horizontal_end = false;
                    break;
                default:
                    x2 = x;
                    y2 = y + port.GetState_Width();
                    horizontal_end = true;
                    break;
            }

            //  Make sure the current object spatial iterator is alive.
            ISch_Iterator iterator = sheet.SchIterator_Create();
            // Only arcs and wires count as connections; the area filter below is a square reaching
            // one unit on each side of the point.
            TObjectSet objectSet = new(new[] { TObjectId.eArc, TObjectId.eWire });
            iterator.AddFilter_ObjectSet(ref objectSet);
            //  Search for any arc and line objects via a region in which the current
            //  port is located.
            iterator.AddFilter_Area(x - 1, y + 1, x + 1, y - 1);
            //  Look at the first primitive found.
            bool foundWire = (iterator.FirstSchObject() != null);
            //  Destroy the current object spatial iterator.
            sheet.SchIterator_Destroy(ref iterator);

            //  If the current port is connected to a line or arc, determine the port side to
            //  which the symbol pin should be drawn based upon the port orientation on the
            //  sheet.
            if (foundWire)
            {
                if (horizontal_end)
                {
                    result = SymbolSide.eSymbolSide_Top;
                }
                else
                {
                    result = SymbolSide.eSymbolSide_Right;
                }

                // A wire at the location end decides the side immediately; the far end is not
                // checked.
                return result;
            }

            //  Make sure the current object spatial iterator is alive.
            iterator = sheet.SchIterator_Create();
            objectSet = new(new[] { TObjectId.eArc, TObjectId.eWire });
            iterator.AddFilter_ObjectSet(ref objectSet);
            //  Search for any arc and line objects via a region in which the current
            //  port is located.
            iterator.AddFilter_Area(x2 - 1, y2 + 1, x2 + 1, y2 - 1);
            //  Look at the first primitive found.
            foundWire = (iterator.FirstSchObject() != null);
            //  Destroy the current object spatial iterator.
            sheet.SchIterator_Destroy(ref iterator);

            //  If the current port is connected to a line or arc, determine the port side to
            //  which the symbol pin should be drawn based upon the port orientation on the
            //  sheet.
            if (foundWire)
            {
                if (horizontal_end)
                {
                    result = SymbolSide.eSymbolSide_Bottom;
                }
                else
                {
                    result = SymbolSide.eSymbolSide_Left;
                }
            }

            return result;
        }

        //  Default the pin side based upon the drive type of the port.
        if (aPort.DM_Electrical() == TPinElectrical.eElectricInput)
        {
            // Reached when the port has no schematic handle, the handle is not a sheet port, or
            // that port has no owning document. Inputs go left and everything else goes right.
            result = SymbolSide.eSymbolSide_Left;
        }
        else
        {
            result = SymbolSide.eSymbolSide_Right;
        }

        return result;
    }

    /// <summary>
    /// Case-insensitive name order, used as the comparer for the lists built by SortByInputOutput.
    /// </summary>
    static int CompareByName(object pin1, object pin2)
    {
        return DXP.StringUtils.CompareText(((SymbolPin)pin1).GetName(), ((SymbolPin)pin2).GetName());
    }

    /// <summary>
    /// Ranks the larger X first: returns -1 when pin1's X is greater, 1 when it is smaller and 0
    /// when the two are equal.
    /// </summary>
    static int CompareByLocationX(object pin1, object pin2)
    {
        if (((SymbolPin)pin1).LocationX > ((SymbolPin)pin2).LocationX)
        {
            return -1;
        }

        if (((SymbolPin)pin1).LocationX < ((SymbolPin)pin2).LocationX)
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Applies the same descending rule to Y, so the pin with the larger Y comes first.
    /// </summary>
    static int CompareByLocationY(object pin1, object pin2)
    {
        if (((SymbolPin)pin1).LocationY > ((SymbolPin)pin2).LocationY)
        {
            return -1;
        }

        if (((SymbolPin)pin1).LocationY < ((SymbolPin)pin2).LocationY)
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Returns the element at index 0 of the side's list, or null when that list is empty. Any side
    /// other than Left, Right or Top reads the bottom list, and the side lists must already exist.
    /// </summary>
    protected SymbolPin GetFirstPin(SymbolSide side)
    {
        SymbolPin result = null;

        switch (side)
        {
            case SymbolSide.eSymbolSide_Left:
                if (fLeftPins.Count > 0)
                {
                    result = (SymbolPin)fLeftPins[0];
                }
                break;

            case SymbolSide.eSymbolSide_Right:
                if (fRightPins.Count > 0)
                {
                    result = (SymbolPin)fRightPins[0];
                }
                break;

            case SymbolSide.eSymbolSide_Top:
                if (fTopPins.Count > 0)
                {
                    result = (SymbolPin)fTopPins[0];
                }
                break;

            default:
                if (fBottomPins.Count > 0)
                {
                    result = (SymbolPin)fBottomPins[0];
                }
                break;
        }

        return result;
    }

    /// <summary>
    /// Counterpart of GetFirstPin that returns the last element, with the same null and default
    /// rules.
    /// </summary>
    protected SymbolPin GetLastPin(SymbolSide side)
    {
        SymbolPin result = null;

        switch (side)
        {
            case SymbolSide.eSymbolSide_Left:
                if (fLeftPins.Count > 0)
                {
                    result = (SymbolPin)fLeftPins[fLeftPins.Count - 1];
                }
                break;

            case SymbolSide.eSymbolSide_Right:
                if (fRightPins.Count > 0)
                {
                    result = (SymbolPin)fRightPins[fRightPins.Count - 1];
                }
                break;

            case SymbolSide.eSymbolSide_Top:
                if (fTopPins.Count > 0)
                {
                    result = (SymbolPin)fTopPins[fTopPins.Count - 1];
                }
                break;

            default:
                if (fBottomPins.Count > 0)
                {
                    result = (SymbolPin)fBottomPins[fBottomPins.Count - 1];
                }
                break;
        }

        return result;
    }

    /// <summary>
    /// Walks the components in the library and returns the first whose library reference matches
    /// aName case-insensitively, or null once the iterator runs out. The iterator is destroyed in a
    /// finally block, so it is released even if the walk throws.
    /// </summary>
    static ISch_Component FindComponentInLibrary(ISch_Lib sheet, string aName)
    {
        ISch_Component component = null;

        //  Obtain a spatial iterator to iterate all the components contained in the schematic library
        ISch_Iterator iterator = sheet.SchLibIterator_Create();

        //  Filter bits via a bit-wise-or of all the component primitives we are interested in seeing in
        //  the schematic sheet.
        TObjectSet objectSet = new(new[] { TObjectId.eSchComponent });
        iterator.AddFilter_ObjectSet(ref objectSet);

        try
        {
            //  Iterate the first component.
            component = iterator.FirstSchObject() as ISch_Component;

            while (component != null)
            {
                if (DXP.StringUtils.SameText(component.GetState_LibReference(), aName))
                {
                    break;
                }

                component = iterator.NextSchObject() as ISch_Component;
            }
        }
        finally
        {
            //  Clean up!
            sheet.SchIterator_Destroy(ref iterator);
            iterator = null;
        }

        return component;
    }

    /// <summary>
    /// Auto width spans the X range of the top and bottom pins, adds the left and right label
    /// offsets, subtracts minX, and adds one CCompAutoWidthOffset for each top or bottom side that
    /// has a label offset. minX starts at 0 and becomes the first bottom pin's absolute X, then the
    /// smaller of that and the first top pin's; with no bottom pins it stays 0.
    /// </summary>
    protected int GetWidth()
    {
        int result;
        //  The dimensions of the symbol are calculated
        if (Options.AutoWidth)
        {
            //  Retrieve the X-Coords of the bottom pins.
            int minX = 0;
            SymbolPin symbol = GetFirstPin(SymbolSide.eSymbolSide_Bottom);
            if (symbol != null)
            {
                minX = Math.Abs(symbol.LocationX);
            }

            //  Retrieve the X-Coords of the top pins.
            symbol = GetFirstPin(SymbolSide.eSymbolSide_Top);
            if (symbol != null)
            {
                minX = Math.Min(minX, Math.Abs(symbol.LocationX));
            }

            //  Retrieve the X-Coords of the top pins.
            int maxX = 0;
            symbol = GetLastPin(SymbolSide.eSymbolSide_Top);
            if (symbol != null)
            {
                maxX = Math.Abs(symbol.LocationX);
            }

            //  Retrieve the X-Coords of the bottom pins.
            symbol = GetLastPin(SymbolSide.eSymbolSide_Bottom);
            if (symbol != null)
            {
                maxX = Math.Max(maxX, Math.Abs(symbol.LocationX));
            }

            //  Compute the total dimension and reduce the dimension
            //  by the location of the set of top pins.
            result = Math.Abs(maxX - minX);
            // For example, in unit system 0 with no bottom pins, a last top pin at X 3000000,
            // fLeftOffset and fRightOffset of 2000000 each, and fTopOffset 2000000: 3000000 +
            // 4000000 - 0 + 1000000 = 8000000.
            result += fLeftOffset + fRightOffset - minX;

            //  Offset for pin decorations
            if (fTopOffset > 0)
            {
                result += CCompAutoWidthOffset[(int)fUnitSystem];
            }

            //  Offset for pin decorations
            if (fBottomOffset > 0)
            {
                result += CCompAutoWidthOffset[(int)fUnitSystem];
            }
        }
        else
        {
            // A manual width is taken from the options as it is, with no offsets added.
            result = Options.SymbolWidth;
        }

        return result;
    }

    /// <summary>
    /// Auto height spans the absolute Y range of the left and right pins, then adds the top and
    /// bottom label offsets and a fixed margin. minY stays 0 when there are no left pins.
    /// </summary>
    protected int GetHeight()
    {
        int result;

        //  The dimensions of the symbol are calculated
        if (Options.AutoHeight)
        {
            //  Retrieve the Y-Coords of the left pins.
            int minY = 0;
            SymbolPin symbol = GetFirstPin(SymbolSide.eSymbolSide_Left);
            if (symbol != null)
            {
                minY = Math.Abs(symbol.LocationY);
            }

            //  Retrieve the Y-Coords of the right pins.
            symbol = GetFirstPin(SymbolSide.eSymbolSide_Right);
            if (symbol != null)
            {
                minY = Math.Min(minY, Math.Abs(symbol.LocationY));
            }

            //  Retrieve the Y-Coords of the left pins.
            int maxY = 0;
            symbol = GetLastPin(SymbolSide.eSymbolSide_Left);
            if (symbol != null)
            {
                maxY = Math.Abs(symbol.LocationY);
            }

            //  Retrieve the Y-Coords of the right pins.
            symbol = GetLastPin(SymbolSide.eSymbolSide_Right);
            if (symbol != null)
            {
                maxY = Math.Max(maxY, Math.Abs(symbol.LocationY));
            }

            //  Compute the total dimension and add the offsets
            //  for the top and bottom pin labels.
            result = Math.Abs(maxY - minY);
            // For example, after SortByInputOutput in unit system 0 with left pins at 0, -1000000
            // and -2000000 and right pins at 0 and -1000000: minY is 0 and maxY is 2000000, so
            // with zero top and bottom offsets the height is 2000000 + 2000000 = 4000000.
            result += fTopOffset + fBottomOffset;

            //  margin for pin decorations
            result += CCompAutoHeightOffset[(int)fUnitSystem];
        }
        else
        {
            result = Options.SymbolHeight;
        }

        return result;
    }

    /// <summary>
    /// Creates a rectangle from (x1, y1) to the corner (x2, y2), fills it with aColor cast to uint
    /// only when useColor is set, and attaches it to the component's current part and display mode.
    /// If the factory returns no rectangle, nothing is added.
    /// </summary>
    static void CreateRectangle(ISch_Component aComponent, int x1, int y1, int x2, int y2, bool useColor, int aColor)
    {
        ISch_Rectangle rect = SCH.GlobalVars.SchServer.SchObjectFactory(TObjectId.eRectangle,
                                                            TObjectCreationMode.eCreate_Default) as ISch_Rectangle;
        if (rect == null)
        {
            return;
        }

        TLocation location = new TLocation { X = x1, Y = y1 };
        TLocation corner = new TLocation { X = x2, Y = y2 };

        //  Set the state of the newly created rectangle.
        rect.SetState_Location(location);
        rect.SetState_Corner(corner);
        if (useColor)
        {
            rect.SetState_AreaColor((uint)aColor);
        }

        //  Add the schematic rectangle to the schematic component.
        rect.SetState_OwnerPartId(aComponent.GetState_CurrentPartID());
        rect.SetState_OwnerPartDisplayMode(aComponent.GetState_DisplayMode());

        aComponent.AddSchObject(rect);
    }

    /// <summary>
    /// Creates a label at (x, y) with the given text, sets its colour only when useColor is set,
    /// and attaches it to the component's current part and display mode.
    /// </summary>
    static void CreateLabel(ISch_Component aComponent, int x, int y, string aText, bool useColor, int aColor)
    {
        ISch_Label label = SCH.GlobalVars.SchServer.SchObjectFactory(TObjectId.eLabel,
                                                         TObjectCreationMode.eCreate_Default) as ISch_Label;
        if (label == null)
        {
            return;
        }

        TLocation location = new TLocation { X = x, Y = y };

        //  Set the state of the newly created label.
        label.SetState_Text(aText);
        label.SetState_Location(location);
        if (useColor)
        {
            label.SetState_Color((uint)aColor);
        }

        //  Add the schematic label to the schematic component.
        label.SetState_OwnerPartId(aComponent.GetState_CurrentPartID());
        label.SetState_OwnerPartDisplayMode(aComponent.GetState_DisplayMode());

        aComponent.AddSchObject(label);
    }

    /// <summary>
    /// Adds a hidden parameter whose name is also hidden. The type text is matched
    /// case-insensitively against String, Boolean and Integer, and any other text sets the type to
    /// Float.
    /// </summary>
    static void CreateParameter(ISch_Component aComponent, string aName, string aValue, string aType)
    {
        ISch_Parameter parameter = SCH.GlobalVars.SchServer.SchObjectFactory(TObjectId.eParameter,
                                                                    TObjectCreationMode.eCreate_Default) as ISch_Parameter;
        if (parameter == null)
        {
            return;
        }

        parameter.SetState_Name(aName);
        parameter.SetState_Text(aValue);
        parameter.SetState_ShowName(false);
        parameter.SetState_IsHidden(true);

        if (DXP.StringUtils.SameText(aType, "String"))
        {
            parameter.SetState_ParamType(TParameterType.eParameterType_String);
        }
        else if (DXP.StringUtils.SameText(aType, "Boolean"))
        {
            parameter.SetState_ParamType(TParameterType.eParameterType_Boolean);
        }
        else if (DXP.StringUtils.SameText(aType, "Integer"))
        {
            parameter.SetState_ParamType(TParameterType.eParameterType_Integer);
        }
        else
        {
            parameter.SetState_ParamType(TParameterType.eParameterType_Float);
        }

        //  Add the schematic parameter to the schematic component.
        parameter.SetState_OwnerPartId(aComponent.GetState_CurrentPartID());
        parameter.SetState_OwnerPartDisplayMode(aComponent.GetState_DisplayMode());

        aComponent.AddSchObject(parameter);
    }

    /// <summary>
    /// Parameters added this way are always recorded with the String kind.
    /// </summary>
    public void AddParameter(string aName, string aValue)
    {
        Options.AddParameter(aName, aValue, "String");
    }

    public void ClearParameters()
    {
        Options.ClearParameters();
    }

    /// <summary>
    /// The designator is always the plain name, while the visible name takes the active-low form
    /// when activeLow is set; designators are hidden and names are shown. A clock pin gets the
    /// clock inner-edge symbol, and other pins keep the default.
    /// </summary>
    static void CreatePin(ISch_Component aComponent, int x, int y, string aName, TRotationBy90 orientation,
     TPinElectrical aElectrical, bool clock, bool activeLow, int pinLength)
    {
        ISch_Pin pin = SCH.GlobalVars.SchServer.SchObjectFactory(TObjectId.ePin,
                                                       TObjectCreationMode.eCreate_Default) as ISch_Pin;
        if (pin == null)
        {
            return;
        }

        TLocation location = new TLocation { X = x, Y = y };

        //  Set the state of the newly created pin.
        if (activeLow)
        {
            pin.SetState_Name(ConvertNameToActiveLow(aName));
        }
        else
        {
            pin.SetState_Name(aName);
        }

        pin.SetState_Designator(aName);
        pin.SetState_Location(location);
        pin.SetState_Orientation(orientation);
        pin.SetState_Electrical(aElectrical);
        pin.SetState_ShowName(true);
        pin.SetState_ShowDesignator(false);
        pin.SetState_PinLength(pinLength); //To avoid displaying the default pin length
        if (clock)
        {
            pin.SetState_Symbol_InnerEdge(TIeeeSymbol.eClock);
        }

        //  Add the schematic pin to the schematic component.
        pin.SetState_OwnerPartId(aComponent.GetState_CurrentPartID());
        pin.SetState_OwnerPartDisplayMode(aComponent.GetState_DisplayMode());

        aComponent.AddSchObject(pin);
    }

    /// <summary>
    /// Appends a backslash after every character, so RST becomes R\S\T\ and an empty name stays
    /// empty.
    /// </summary>
    static string ConvertNameToActiveLow(string aName)
    {
        string result = string.Empty;

        for (int i = 0, iCount = aName.Length; i < iCount; i++)
        {
            result = result + aName[i] + @"\";
        }

        return result;
    }

    /// <summary>
    /// Adds one hidden parameter for each entry in Options, in index order.
    /// </summary>
    protected void DrawParameters(ISch_Component aComponent)
    {
        for (int i = 0, iCount = Options.GetParameterCount(); i < iCount; i++)
        {
            SymbolParameter param = Options.GetParameter(i);
            CreateParameter(aComponent, param.Name, param.Value, param.Kind);
        }
    }

    /// <summary>
    /// Places the pins of every side relative to leftY and divider. Left pins sit at X PinLength at
    /// 180 degrees and right pins at PinLength plus rectLength at 0 degrees. Top and bottom pins
    /// share X = PinLength + fLeftOffset + X - divider; top pins sit at Y 10 + fTopOffset and
    /// bottom pins at that value minus the height.
    /// </summary>
    protected void DrawPins(ISch_Component aComponent, int rectLength)
    {

        // leftY becomes the larger of the first left pin's Y and the first right pin's Y. divider
        // becomes the smaller of the first top pin's X and the first bottom pin's X, and stays
        // int.MaxValue only when both of those lists are empty, in which case no loop reads it.
        int leftY = -1;
        int divider = int.MaxValue;

        //  Locate the topmost pin value
        if (fLeftPins.Count > 0)
        {
            leftY = ((SymbolPin)fLeftPins[0]).LocationY;
        }

        if (fRightPins.Count > 0)
        {
            SymbolPin pin = (SymbolPin)fRightPins[0];

            if (pin.LocationY > leftY)
            {
                leftY = pin.LocationY;
            }
        }

        //  Locate the leftmost pin value
        if (fTopPins.Count > 0)
        {
            divider = ((SymbolPin)fTopPins[0]).LocationX;
        }

        if (fBottomPins.Count > 0)
        {
            SymbolPin pin = (SymbolPin)fBottomPins[0];

            if (pin.LocationX < divider)
            {
                divider = pin.LocationX;
            }
        }

        // Computed by the same rules from the same state as in DrawComponentInSchematicLibrary, so
        // the bottom pins line up with the rectangle height used there.
        int height = GetHeight();

        TRotationBy90 orientation;

        //  Create all the pins on the left side
        for (int i = 0, iCount = fLeftPins.Count; i < iCount; i++)
        {
            SymbolPin pin = (SymbolPin)fLeftPins[i];
            orientation = TRotationBy90.eRotate180;
            CreatePin(aComponent, Options.PinLength, pin.LocationY - leftY, pin.GetName(), orientation, pin.Electric, pin.Clock, pin.ActiveLow, Options.PinLength);
        }

        //  Create all the pins on the right side
        for (int i = 0, iCount = fRightPins.Count; i < iCount; i++)
        {
            SymbolPin pin = (SymbolPin)fRightPins[i];
            orientation = TRotationBy90.eRotate0;
            CreatePin(aComponent, Options.PinLength + rectLength, pin.LocationY - leftY,
             pin.GetName(), orientation, pin.Electric, pin.Clock, pin.ActiveLow, Options.PinLength);
        }

        //  Create all the pins on the top side
        for (int i = 0, iCount = fTopPins.Count; i < iCount; i++)
        {
            SymbolPin pin = (SymbolPin)fTopPins[i];
            orientation = TRotationBy90.eRotate90;
            // For example, with divider 0, PinLength 3000000 and fLeftOffset 2000000, a top pin at
            // X 2000000 is placed at X 7000000.
            CreatePin(aComponent, Options.PinLength + fLeftOffset + pin.LocationX - divider, 10 + fTopOffset,
             pin.GetName(), orientation, pin.Electric, pin.Clock, pin.ActiveLow, Options.PinLength);
        }

        //  Create all the pins on the bottom side
        for (int i = 0, iCount = fBottomPins.Count; i < iCount; i++)
        {
            SymbolPin pin = (SymbolPin)fBottomPins[i];
            orientation = TRotationBy90.eRotate270;
            CreatePin(aComponent, Options.PinLength + fLeftOffset + pin.LocationX - divider,
             10 + fTopOffset - height, pin.GetName(), orientation, pin.Electric, pin.Clock, pin.ActiveLow, Options.PinLength);
        }
    }
}
