/*
 * Static helpers that schematic importers use to build and adjust schematic and library documents.
 * They convert imported coordinates, text sizes and palette colours into the schematic's internal
 * units, and they round values onto a grid. They walk a component's children with an iterator that
 * is created, filtered and then destroyed. They add, look up and remove component parameters, and
 * they place rotated labels and mirrored ports. They also open, save and close library documents.
 * Shared state is limited to a cached screen DPI and the default font name and size fields, which
 * GetDefaultFontID reads on every call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DXP;
using RT_ClientServerInterface;
using RT_Importer;
using RT_PCB;
using RT_Workspace;
using SCH;
using Melnotro.Edp.Classes;
using EDP;
using Rt_Schematic;
using Basic;
using Rt_Library;
using Rt_Units;
using rt_basic;
using TObjectSet = Rt_Schematic.TObjectSet;
using TObjectId = Rt_Schematic.TObjectId;
using TObjectCreationMode = Rt_Schematic.TObjectCreationMode;
using TSize = rt_basic.TSize;

namespace Melnotro.Importers.Common.Utils;

public static class SchUtils
{
    /// <summary>
    /// Step used by CalcPortWidth: port widths are rounded down to a multiple of this value.
    /// </summary>
    public const int cPortCutMargin = 200000;
    public const int cSheetExtraSize = 4000000;
    public const int cDPIinUnits = 96000;
    public const double cHeightToWidth = 1.488002976005952e-05;
    public const sbyte cDefaultPortHeight = 7;
    public const sbyte cDefaultDratatiaPortHeight = 5;
    public const sbyte cDefaultEntryHeight = 6;
    public const string cDefaultPortFont = "Arial";
    public const sbyte cDefaultPortFontSize = 7;
    public const sbyte cDefaultTextSize = 10;
    public const string cParamName_ComponentRight = "Melnotro-Right";
    public const string cParamName_ComponentBottom = "Melnotro-Bottom";
    public static bool AutoJunction;
    /// <summary>
    /// Mutable defaults read by GetDefaultFontID, so changing them affects every later default font
    /// lookup.
    /// </summary>
    public static string Gv_DefaultFontName = cDefaultPortFont;
    public static int Gv_DefaultFontSize = cDefaultPortFontSize;
    /// <summary>
    /// Rotated labels are shifted by their extent plus that extent divided by this factor (see
    /// AdjustTextRotSCH and AdjustTextRotLIB).
    /// </summary>
    private const double cTextWidthAdj = 1.3;

    /// <summary>
    /// Scales inches by 10,000,000, so 0.5 inch gives 5,000,000; Math.Round uses banker's rounding
    /// on exact halves.
    /// </summary>
    public static long InchesToCoord(double m)
    {
        return (long)Math.Round((m * 1000) * 10000);
    }

    public static string CoordUnitToString(int value, Rt_Schematic.TUnit unit)
    {
        // The automatic units are resolved to each unit system's base unit before they are mapped
        // to the PCB unit set. Units that are not listed throw.
        if (unit == Rt_Schematic.TUnit.eAutomaticMetric)
            unit = Rt_Schematic.TUnit.eMetric;
        else if (unit == Rt_Schematic.TUnit.eAutomatic)
            unit = Rt_Schematic.TUnit.eImperial;

        RT_PCB.TUnit pcbUnit;
        switch (unit)
        {
            case Rt_Schematic.TUnit.eImperial:
            case Rt_Schematic.TUnit.eInch:
            case Rt_Schematic.TUnit.eDXPs:
                pcbUnit = RT_PCB.TUnit.eImperial;
                break;
            case Rt_Schematic.TUnit.eMetric:
            case Rt_Schematic.TUnit.eCentimetres:
            case Rt_Schematic.TUnit.eM:
                pcbUnit = RT_PCB.TUnit.eMetric;
                break;
            default:
                throw new ArgumentOutOfRangeException(@"unit", unit, null);
        }

        // Imperial and metric are the only two outcomes, so the string formatting is delegated to
        // the EDP unit formatter.
        return EDP.Utils.CoordUnitToString(value, pcbUnit);
    }

    /// <summary>
    /// Scales by 100,000, the same factor as ConvertToInternalCoord; 1.5 gives 150,000.
    /// </summary>
    public static int DxpsToCoord(double value)
    {
        return (int)Math.Round(value * 10 * 10000);
    }

    /// <summary>
    /// Rounds the magnitude up, away from zero, to a multiple of the grid. For example, 250 with
    /// grid 100 gives 300 and -250 gives -300. Zero stays zero because Math.Sign is 0, and a grid
    /// of zero or less returns the value unchanged.
    /// </summary>
    public static int AlignToGridIncrease(int aValue, int aGridSize)
    {
        var vResult = aValue;
        if (aGridSize <= 0)
            return vResult;

        vResult = (int)(Math.Sign(aValue)
                        * Math.Ceiling(1.0 * Math.Abs(aValue) / aGridSize)
                        * aGridSize);
        return vResult;
    }

    /// <summary>
    /// Collects only direct children (first level) of the implementation kind; the finally block
    /// destroys the iterator even if a cast or call throws.
    /// </summary>
    public static List<ISch_Implementation> GetState_AllImplementations(ISch_Component aSchComponent)
    {
        var vResult = new List<ISch_Implementation>();

        var vIterator = aSchComponent.SchIterator_Create();
        try
        {
            vIterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
            var vSet = new TObjectSet(TObjectId.eImplementation);
            vIterator.AddFilter_ObjectSet(ref vSet);
            var vImpl = (ISch_Implementation)vIterator.FirstSchObject();
            while (vImpl != null)
            {
                vResult.Add(vImpl);
                vImpl = (ISch_Implementation)vIterator.NextSchObject();
            }
        }
        finally
        {
            aSchComponent.SchIterator_Destroy(ref vIterator);
        }

        return vResult;
    }

    /// <summary>
    /// Same pattern as GetState_AllImplementations, but the extra display-mode filter narrows which
    /// pins the iterator yields.
    /// </summary>
    public static List<ISch_Pin> GetState_AllPins(ISch_Component aSchComponent)
    {
        var vResult = new List<ISch_Pin>();

        var vIterator = aSchComponent.SchIterator_Create();
        try
        {
            vIterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
            var vSet = new TObjectSet(TObjectId.ePin);
            vIterator.AddFilter_ObjectSet(ref vSet);
            vIterator.AddFilter_CurrentDisplayModePrimitivesWithHiddenPins();
            var vPin = (ISch_Pin)vIterator.FirstSchObject();
            while (vPin != null)
            {
                vResult.Add(vPin);
                vPin = (ISch_Pin)vIterator.NextSchObject();
            }
        }
        finally
        {
            aSchComponent.SchIterator_Destroy(ref vIterator);
        }

        return vResult;
    }

    /// <summary>
    /// Rounds the magnitude down, toward zero, to a multiple of the grid. For example, 250 with
    /// grid 100 gives 200 and -250 gives -200. A grid of zero or less returns the value unchanged.
    /// </summary>
    public static int AlignToGridDecrease(int aValue, int aGridSize)
    {
        var vResult = aValue;
        if (aGridSize <= 0)
            return vResult;

        vResult = (int)(Math.Sign(aValue)
                        * Math.Floor(1.0 * Math.Abs(aValue) / aGridSize)
                        * aGridSize);
        return vResult;
    }

    /// <summary>
    /// Returns the sheet file name exactly as given.
    /// </summary>
    public static string GetResolvedSheetFileName(string aOriginalSFN, IProject aProject)
    {
        return aOriginalSFN;
    }

    /// <summary>
    /// Returns null when there is no workspace, when the sheet symbol has no owner document or the
    /// document name is empty, or when the workspace cannot find that path.
    /// </summary>
    public static IProject Sch_GetOwnerProject(ISch_SheetSymbol aContainer)
    {
        IProject vResult = null;

        if (EDP.GlobalVars.EDPWorkspace == null)
            return vResult;

        var aOwnerSchDocument = aContainer.GetState_OwnerSchDocument();
        string vDocFilePath;
        if (aOwnerSchDocument != null)
            vDocFilePath = aOwnerSchDocument.GetState_DocumentName();
        else
            vDocFilePath = "";

        if (string.IsNullOrEmpty(vDocFilePath))
            return vResult;

        var aDoc = EDP.GlobalVars.EDPWorkspace.DM_GetDocumentFromPath(vDocFilePath);
        if (aDoc != null)
            vResult = aDoc.DM_Project();

        return vResult;
    }

    /// <summary>
    /// Collects the direct parameter children of any container, in iterator order.
    /// </summary>
    public static List<ISch_Parameter> GetState_AllParameters(ISch_BasicContainer aSchObject)
    {
        var vResult = new List<ISch_Parameter>();

        var vIterator = aSchObject.SchIterator_Create();
        vIterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
        var vSet = new TObjectSet(TObjectId.eParameter);
        vIterator.AddFilter_ObjectSet(ref vSet);
        var vParameter = (ISch_Parameter)vIterator.FirstSchObject();
        while (vParameter != null)
        {
            vResult.Add(vParameter);
            vParameter = (ISch_Parameter)vIterator.NextSchObject();
        }

        aSchObject.SchIterator_Destroy(ref vIterator);

        return vResult;
    }

    // Get the screen Pixels Per Inch (PPI) setting
    private static double PixelPerInch = -1;
    private static double GetPixelsPerInch()
    {
        if (PixelPerInch > 0)
            return PixelPerInch;

        // A Graphics object for the null window handle measures the whole screen, and the using
        // block disposes it after the DPI is read.
        using (var lScreen = Graphics.FromHwnd(IntPtr.Zero))
        {
            return PixelPerInch = lScreen.DpiY;
        }
    }

    /// <summary>
    /// Returns a font manager ID for a Win32 LOGFONT, or -1 when the height is too large or the
    /// font manager throws.
    /// </summary>
    public static int GetFontID(WinapiHelper.LOGFONT aFont, bool increased = false)
    {
        var vResult = -1;
        var hWind = DXP.GlobalVars.Client.GetMainWindowHandle();

        var hdc = WinapiHelper.GetDC(hWind);
        int FHeight;
        // In a LOGFONT a negative height is a character height in device pixels. It is converted
        // to points with 72 divided by the device's LOGPIXELSY (index 90), then scaled by the
        // screen DPI divided by 72. With both at 96, -16 gives 12 points and then 16.
        if (aFont.lfHeight < 0)
        {
            var LOGPIXELSY = WinapiHelper.GetDeviceCaps(hdc, 90);
            FHeight = (int)Math.Round(MathExt.MulDiv(-aFont.lfHeight, 72, LOGPIXELSY) * GetDPICorrection());
        }
        else
        {
            // A positive height is passed through unchanged.
            FHeight = aFont.lfHeight;
        }
        if (FHeight >= 32767)
            return vResult; // >= 512 inch. The min line width of the font in the schematic is 1 tenth inch. So FHeight = 512 cause SCH_REPORT_ERROR in schdocument.cpp

        // Adding new font into Font Manger list. Use its FontID.

        try
        {
            // Bold is set only when the weight exactly equals WPF's Bold weight (700); other heavy
            // weights count as not bold.
            vResult = SCH.GlobalVars.SchServer.GetState_FontManager().GetFontID(FHeight, 0, (aFont.lfUnderline != 0), (aFont.lfItalic != 0),
                (aFont.lfWeight == System.Windows.FontWeights.Bold.ToOpenTypeWeight()), (aFont.lfStrikeOut != 0), aFont.lfFaceName);
        }
        catch
        {
            vResult = -1;
        }

        WinapiHelper.ReleaseDC(hWind, hdc);
        return vResult;

        double GetDPICorrection()
        {
            return GetPixelsPerInch() / 72;
        }
    }

    /// <summary>
    /// Does nothing when the document is null or the client has no open document at its path;
    /// otherwise saves in the "Binary" format and hides the view.
    /// </summary>
    public static void SaveDocument(ISch_Document aDocument)
    {
        ISch_Document vDoc;
        if (aDocument != null)
            vDoc = aDocument;
        else
            return;

        var vServerDocument = DXP.GlobalVars.Client.GetDocumentByPath(vDoc.GetState_DocumentName());
        if (vServerDocument == null)
            return;

        ImporterUtil.SaveDocument(vServerDocument, true, "Binary");
        DXP.GlobalVars.Client.HideDocument(vServerDocument);
    }

    /// <summary>
    /// Closes the client's document for this schematic document if one is open.
    /// </summary>
    public static void CloseDocument(ref ISch_Document aDocument)
    {
        if (aDocument != null)
        {
            var vServerDocument = DXP.GlobalVars.Client.GetDocumentByPath(aDocument.GetState_DocumentName());
            if (vServerDocument != null)
                DXP.GlobalVars.Client.CloseDocument(vServerDocument);
        }
    }

    /// <summary>
    /// Adds exactly one part to the component's part count (part 0 not counted).
    /// </summary>
    public static void AddComponentPart(ISch_Component aComponent)
    {
        aComponent.SetState_PartCountNoPart0(aComponent.GetState_PartCountNoPart0() + 1);
    }

    /// <summary>
    /// Sets the display mode count only when aNumModes is more than 1 and less than the current
    /// part count. For example, with 4 parts, 3 modes is applied but 4 or 1 leaves the component
    /// unchanged.
    /// </summary>
    public static void AddComponentModes(ISch_Component aComponent, int aNumModes)
    {
        ISch_Component vComponent;
        if (aComponent != null)
            vComponent = aComponent;
        else
            return;

        if (aNumModes > 1
            && aNumModes < vComponent.GetState_PartCountNoPart0())
            vComponent.SetState_DisplayModeCount_Check(aNumModes);
    }

    /// <summary>
    /// Display mode 0 is the component's normal graphic.
    /// </summary>
    public static void ToggleComponentNormal(ISch_Component aComponent)
    {
        ISch_Component vComponent;
        if (aComponent != null)
            vComponent = aComponent;
        else
            return;

        vComponent.SetState_DisplayMode(0);
    }

    /// <summary>
    /// Makes sure a second display mode exists before switching to mode 1, so selecting mode 1
    /// never targets a missing mode.
    /// </summary>
    public static void ToggleComponentDemorgan(ISch_Component aComponent)
    {
        ISch_Component vComponent;
        if (aComponent != null)
            vComponent = aComponent;
        else
            return;

        if (vComponent.GetState_DisplayModeCount() < 2)
            vComponent.SetState_DisplayModeCount_Check(2);
        vComponent.SetState_DisplayMode(1);
    }

    /// <summary>
    /// Adds the name as an alias of the component; a null component is ignored.
    /// </summary>
    public static void AddComponentNameToGroup(ISch_Component aComponent, string name)
    {
        ISch_Component vComponent;
        if (aComponent != null)
            vComponent = aComponent;
        else
            return;

        vComponent.Alias_Add(name);
    }

    /// <summary>
    /// Returns the model name of a "PCBLIB" implementation, or "" if there is none or the component
    /// is null.
    /// </summary>
    public static string GetFootprintModelName(ISch_Component aComponent)
    {
        var vResult = "";
        if (aComponent == null)
            return vResult;

        ISch_Implementation vImpl = null;
        ISch_Iterator vIterator = aComponent.SchIterator_Create();
        vIterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
        var vObjSet = new TObjectSet(TObjectId.eImplementation);
        vIterator.AddFilter_ObjectSet(ref vObjSet);
        var vAnyImpl = (ISch_Implementation)vIterator.FirstSchObject();
        while (vAnyImpl != null)
        {
            // The type match is exact and case-sensitive. The last PCBLIB seen is kept unless one
            // marked current is met, which ends the search. For example, with A (not current), B
            // (current) and C, the result is B; with no current one, it is the last PCBLIB.
            if (string.Equals(vAnyImpl.GetState_ModelType(), "PCBLIB"))
            {
                vImpl = vAnyImpl;

                // Try to only use the current implementation
                if (vImpl.GetState_IsCurrent())
                    break;
            }

            vAnyImpl = (ISch_Implementation)vIterator.NextSchObject();
        }

        aComponent.SchIterator_Destroy(ref vIterator);
        if (vImpl != null)
            vResult = vImpl.GetState_ModelName();
        return vResult;
    }

    /// <summary>
    /// Sends the workspace compile command with ObjectKind=All, addressed to whichever view is
    /// current.
    /// </summary>
    public static void CompileProject()
    {
        var commandParams = "";
        DXP.Utils.SetParamterValue(ref commandParams, "ObjectKind", "All");

        var vServerDoc = DXP.GlobalVars.Client.GetCurrentView();
        DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:Compile", ref commandParams, vServerDoc);
    }

    /// <summary>
    /// Adds a hidden parameter to the component's current part. A null component or a failed
    /// factory call returns silently without logging.
    /// </summary>
    public static void AddParameterToComponent(ISch_Component aComponent, string aParameterName, string aParameterValue, ILogSection aLogSection)
    {
        ISch_Component vComponent;
        if (aComponent != null)
            vComponent = aComponent;
        else
            return;

        var vParam = SCH.GlobalVars.SchServer.SchObjectFactory(TObjectId.eParameter, TObjectCreationMode.eCreate_Default) as ISch_Parameter;
        if (vParam == null)
            return;

        // The parameter is added to the component before its name, text and visibility are set.
        vComponent.AddSchObject(vParam);

        vParam.SetState_OwnerPartId(vComponent.GetState_CurrentPartID());
        vParam.SetState_Name(aParameterName);
        vParam.SetState_Text(aParameterValue);
        vParam.SetState_IsHidden(true);
    }

    /// <summary>
    /// Returns "" when no parameter of that name exists.
    /// </summary>
    public static string GetComponentParameterValue(ISch_Component aComponent, string aParameterName)
    {
        var vResult = "";

        var vParam = GetComponentParameter(aComponent, aParameterName);
        if (vParam != null)
            vResult = vParam.GetState_Text();
        return vResult;
    }

    /// <summary>
    /// Returns the first direct child parameter whose name matches exactly (ordinal,
    /// case-sensitive), or null.
    /// </summary>
    public static ISch_Parameter GetComponentParameter(ISch_Component aComponent, string aParameterName)
    {
        ISch_Parameter vResult = null;

        var vIterator = aComponent.SchIterator_Create();
        try
        {
            vIterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
            var vSet = new TObjectSet(TObjectId.eParameter);
            vIterator.AddFilter_ObjectSet(ref vSet);
            var vParam = (ISch_Parameter)vIterator.FirstSchObject();
            while (vParam != null)
            {
                if (string.Equals(vParam.GetState_Name(), aParameterName))
                {
                    vResult = vParam;
                    break;
                }

                vParam = (ISch_Parameter)vIterator.NextSchObject();
            }
        }
        finally
        {
            aComponent.SchIterator_Destroy(ref vIterator);
        }

        return vResult;
    }

    /// <summary>
    /// Removes every parameter whose name starts with either dimension parameter name, such as
    /// "Melnotro-Right2"; a name that only contains it later, such as "X-Melnotro-Right", is kept.
    /// </summary>
    public static void RemoveDimensionParametersFromComponent(ISch_Component aSchComponent)
    {
        var vRemoveObjs = new List<ISch_BasicContainer>();

        ISch_Iterator vSchIterator = aSchComponent.SchIterator_Create();
        vSchIterator.SetState_FilterAll();
        var vObjSet = new TObjectSet(TObjectId.eParameter);
        vSchIterator.AddFilter_ObjectSet(ref vObjSet);
        var vParam = vSchIterator.FirstSchObject();
        while (vParam != null)
        {
            var schParam = vParam as ISch_Parameter;
            if (schParam != null)
            {
                // IndexOf + 1 == 1 holds only when the match is at index 0, i.e. the name begins
                // with the constant.
                if ((schParam.GetState_Name().IndexOf(cParamName_ComponentRight) + 1 == 1)
                    || (schParam.GetState_Name().IndexOf(cParamName_ComponentBottom) + 1 == 1))
                {
                    vRemoveObjs.Add(vParam);
                }
            }

            vParam = vSchIterator.NextSchObject();
        }
        aSchComponent.SchIterator_Destroy(ref vSchIterator);

        // Removal waits until the iterator is destroyed, so the component is not changed while it
        // is being walked. Each removed object is then destroyed by the server.
        for (int I = 0, cnt = vRemoveObjs.Count; I < cnt; I++)
        {
            vParam = vRemoveObjs[I];
            aSchComponent.RemoveSchObject(vParam);
            SCH.GlobalVars.SchServer.DestroySchObject(ref vParam);
        }
    }

    /// <summary>
    /// Opens the library at the path and strips dimension parameters from each of its components.
    /// If the opened document is not a schematic library, the method returns without saving.
    /// </summary>
    public static void RemoveDimensionParameters(string aLibPath)
    {
        DXP.GlobalVars.Client.OpenDocument("SCHLIB", aLibPath);
        var vDoc = SCH.GlobalVars.SchServer.GetSchDocumentByPath(aLibPath);

        var vSchLib = vDoc as ISch_Lib;
        if (vSchLib == null)
            return;

        ISch_Iterator vIterator = vSchLib.SchLibIterator_Create();
        vIterator.SetState_FilterAll();
        var vObjSet = new TObjectSet(TObjectId.eSchComponent);
        vIterator.AddFilter_ObjectSet(ref vObjSet);

        var vComponent = (ISch_Component)vIterator.FirstSchObject();
        while (vComponent != null)
        {
            RemoveDimensionParametersFromComponent(vComponent);
            vComponent = (ISch_Component)vIterator.NextSchObject();
        }

        vSchLib.SchIterator_Destroy(ref vIterator);

        // Save and clean up
        SaveDocument(vDoc);
        CloseDocument(ref vDoc);
    }

    /// <summary>
    /// Reinterprets a 16-bit value as signed by setting the upper 16 bits when the top bit is on:
    /// 65535 gives -1, 32768 gives -32768, and 100 stays 100.
    /// </summary>
    public static int SignX(ushort x)
    {
        var vResult = (int)x;
        if (x > 32767)
            vResult = x | -65536;
        return vResult;
    }

    /// <summary>
    /// Same sign conversion as SignX, followed by negation to flip the Y axis: 65535 gives 1, and
    /// 100 gives -100.
    /// </summary>
    public static int SignY(ushort y)
    {
        int vResult;
        if (y > 32767)
            vResult = -(y | -65536);
        else
        {
            vResult = y;
            vResult = -vResult;
        }

        return vResult;
    }

    /// <summary>
    /// Flips y against a per-sheet-style height and scales it by 100,000. For example, A3 with y =
    /// 100 gives (1110 - 100) * 100,000 = 101,000,000. Styles not listed keep the 760 default.
    /// </summary>
    public static int AdjustY(ISch_Document d, int y)
    {
        var vResult = (760 - y);

        ISch_Document vDoc;
        // A null document returns the unscaled 760 - y.
        if (d != null)
            vDoc = d;
        else
            return vResult;

        switch (vDoc.GetState_SheetStyle())
        {
            case Rt_Schematic.TSheetStyle.eSheet_A4:
                vResult = (760 - y);
                break;
            case Rt_Schematic.TSheetStyle.eSheet_A3:
                vResult = (1110 - y);
                break;
            case Rt_Schematic.TSheetStyle.eSheet_A2:
                vResult = (1570 - y);
                break;
            case Rt_Schematic.TSheetStyle.eSheet_A1:
                vResult = (2230 - y);
                break;
            case Rt_Schematic.TSheetStyle.eSheet_A0:
                vResult = (3150 - y);
                break;
            case Rt_Schematic.TSheetStyle.eSheetDratatia_A:
                vResult = (790 - y);
                break;
            case Rt_Schematic.TSheetStyle.eSheetDratatia_B:
                vResult = (990 - y);
                break;
            case Rt_Schematic.TSheetStyle.eSheetDratatia_C:
                vResult = (1560 - y);
                break;
            case Rt_Schematic.TSheetStyle.eSheetDratatia_D:
                vResult = (2060 - y);
                break;
            case Rt_Schematic.TSheetStyle.eSheetDratatia_E:
                vResult = (3280 - y);
                break;
        }

        // A custom sheet ignores the style table and subtracts the scaled y from the custom Y,
        // which is used as is.
        if (vDoc.GetState_UseCustomSheet())
            vResult = vDoc.GetState_CustomY() - (y * 100000);
        else
            vResult *= 100000;

        return vResult;
    }

    /// <summary>
    /// Maps a palette index to a colour by finding its position in altsCol and returning the orcCol
    /// entry at that same position.
    /// </summary>
    public static uint AdjustColor(byte aOrcCol)
    {
        uint[] altsCol =
        {
            0x30,
            0x25,
            0x24,
            0x1D,
            0x1C,
            0x22,
            0x23,
            0x1A,
            0x1B,
            0x13,
            0x0D,
            0x05,
            0x12,
            0x0B,
            0x03,
            0x0C,
            0x14,
            0x20,
            0x28,
            0x26,
            0x26,
            0x27,
            0x2C,
            0x18,
            0x16,
            0x1E,
            0x1F,
            0x21,
            0x10,
            0x29,
            0x2B,
            0x0E,
            0x15,
            0x2A,
            0x0A,
            0x02,
            0x04,
            0x2D,
            0x08,
            0x17,
            0x0F,
            0x19,
            0x11,
            0x00,
            0x07,
            0x09,
            0x01,
            0x2F
        };

        uint[] orcCol =
        {
            //              B            G            R
            0x00000000, 0x00420000, 0x00840000, 0x00A50000, 0x00FF0000, 0x00004100, 0x00424100,
            0x00008200, 0x00428200, 0x00848200, 0x00C68200, 0x00FF8200, 0x0000FF00, 0x0042FF00,
            0x0084FF00, 0x00FFFF00, 0x00844100, 0x00000042, 0x00000000, 0x00420042, 0x00420042,
            0x00840042, 0x00848242, 0x00000084, 0x00420084, 0x00840084, 0x00FF0084, 0x00004184,
            0x00424184, 0x00008284, 0x00848284, 0x00C68284, 0x00FF8284, 0x00428284, 0x0000FF84,
            0x0084FF84, 0x00FFFF84, 0x00C6C3C6, 0x000000FF, 0x008400FF, 0x00FF00FF, 0x000082FF,
            0x004282FF, 0x008080FF, 0x00FF82FF, 0x0000FFFF, 0x0084FFFF, 0x00FFFFFF
        };

        var vPalIndex = 0;
        // The scan stops at the first match, so for the value listed twice (0x26) the earlier
        // position wins.
        while (vPalIndex < 48)
        {
            if (altsCol[vPalIndex] == aOrcCol)
                break;

            vPalIndex++;
        }

        return orcCol[vPalIndex];
    }

    /// <summary>
    /// Moves a label so its text keeps its place after being turned to rot quarter-turns. Rotations
    /// 3 and above are not shifted.
    /// </summary>
    public static void AdjustTextRotSCH(ISch_Label ann, int rot)
    {
        var xsz = 0;
        var ysz = 0;
        TLocation lp;
        lp.X = 0;
        lp.Y = 0;
        ISch_Label vAnnotation;
        if (ann != null)
            vAnnotation = ann;
        else
            return;

        vAnnotation.SetState_Orientation(TRotationBy90.eRotate0);
        // The size is measured at rotation 0. Width and height are passed in swapped order, so xsz
        // receives the height and ysz the width.
        CalculateWidthAndHeight(vAnnotation, ref ysz, ref xsz);
        vAnnotation.SetState_Orientation((TRotationBy90)rot);

        var xAdj = 0;
        var yAdj = 0;
        switch (rot)
        {
            case 0:
                yAdj = -xsz;
                break;
            // For example, with a width (ysz) of 1,300,000, a quarter turn moves Y down by
            // 1,300,000 + 1,000,000 = 2,300,000 and X right by the height.
            case 1:
                xAdj = xsz;
                yAdj = -ysz - (int)Math.Round(ysz / cTextWidthAdj);
                break;
            case 2:
                xAdj = ysz + (int)Math.Round(ysz / cTextWidthAdj);
                break;
        }

        lp.X = vAnnotation.GetState_Location().X + xAdj;
        lp.Y = vAnnotation.GetState_Location().Y + yAdj;
        vAnnotation.SetState_Location(lp);
    }

    /// <summary>
    /// Places a library label relative to the corner (l, t) for rotation rot, then negates Y. Here
    /// xsz is the width and ysz the height, the reverse of AdjustTextRotSCH.
    /// </summary>
    public static void AdjustTextRotLIB(ISch_Label ann, int rot, int l, int t)
    {
        var xsz = 0;
        var ysz = 0;
        TLocation lp;
        lp.X = 0;
        lp.Y = 0;
        ISch_Label vAnnotation;
        if (ann != null)
            vAnnotation = ann;
        else
            return;

        // The size is measured under whatever orientation the label currently has, because the new
        // orientation is applied only at the end.
        CalculateWidthAndHeight(vAnnotation, ref xsz, ref ysz);

        switch (rot)
        {
            case 0:
                lp.X = l;
                lp.Y = t + ysz;
                vAnnotation.SetState_Location(lp);
                break;
            case 1:
                lp.X = l + ysz;
                lp.Y = t + xsz + (int)Math.Round(xsz / cTextWidthAdj);
                vAnnotation.SetState_Location(lp);
                break;
            case 2:
                lp.X = l + xsz + (int)Math.Round(xsz / cTextWidthAdj);
                lp.Y = t;
                vAnnotation.SetState_Location(lp);
                break;
            case 3:
                lp.X = l;
                lp.Y = t;
                vAnnotation.SetState_Location(lp);
                break;
        }

        // Y is negated for every rot, including values outside 0..3 whose location was not set by
        // the switch.
        lp.X = vAnnotation.GetState_Location().X;
        lp.Y = -vAnnotation.GetState_Location().Y;
        vAnnotation.SetState_Location(lp);

        vAnnotation.SetState_Orientation((TRotationBy90)rot);
    }

    /// <summary>
    /// Pairs each quarter-turn orientation with a fixed justification; any other value leaves the
    /// parameter unchanged.
    /// </summary>
    public static void AdjustTextFieldRot(ISch_Parameter schParameter, int rot)
    {
        switch ((TRotationBy90)rot)
        {
            case TRotationBy90.eRotate0:
                schParameter.SetState_Orientation(TRotationBy90.eRotate0);
                schParameter.SetState_Justification(TTextJustification.eJustify_TopLeft);
                break;
            case TRotationBy90.eRotate90:
                schParameter.SetState_Orientation(TRotationBy90.eRotate90);
                schParameter.SetState_Justification(TTextJustification.eJustify_TopRight);
                break;
            case TRotationBy90.eRotate180:
                schParameter.SetState_Orientation(TRotationBy90.eRotate180);
                schParameter.SetState_Justification(TTextJustification.eJustify_BottomRight);
                break;
            case TRotationBy90.eRotate270:
                schParameter.SetState_Orientation(TRotationBy90.eRotate270);
                schParameter.SetState_Justification(TTextJustification.eJustify_TopCenter);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Measures the text's bounding rectangle at the origin with the given font; width and height
    /// are 0 if no document painter can be created.
    /// </summary>
    public static void GetTextSize(string aText, int aFontID, out int aWidth, out int aHeight)
    {
        TLocation vLocation;
        vLocation.X = 0;
        vLocation.Y = 0;
        TCoordRect vCR;
        var vPainter = SCH.GlobalVars.SchServer.CreateDocumentPainter();
        if (vPainter != null)
        {
            vLocation.X = 0;
            vLocation.Y = 0;
            vPainter.GetStringMaxMin(vLocation, aText, aFontID, out vCR);
            aWidth = vCR.Right - vCR.Left;
            aHeight = vCR.Top - vCR.Bottom;
        }
        else
        {
            aWidth = 0;
            aHeight = 0;
        }
    }

    /// <summary>
    /// Mirrors a port by moving its location back by the port width along its long axis and
    /// swapping its arrow ends. For example, a horizontal port at X = 1000 with width 300 moves to
    /// X = 700.
    /// </summary>
    public static void Mirror(ISch_Port aPort)
    {
        TLocation vLocation;
        vLocation.X = 0;
        vLocation.Y = 0;
        ISch_Port vPort;
        if (aPort != null)
            vPort = aPort;
        else
            return;

        int vLocX, vLocY;
        vLocX = vPort.GetState_Location().X;
        vLocY = vPort.GetState_Location().Y;
        vLocation.X = vPort.GetState_Location().X;
        vLocation.Y = vPort.GetState_Location().Y;

        // Vertical styles move along Y and swap Top with Bottom; TopBottom and NoneVertical keep
        // their style.
        if (vPort.GetState_Style() == TPortArrowStyle.ePortNoneVertical
            || vPort.GetState_Style() == TPortArrowStyle.ePortTop
            || vPort.GetState_Style() == TPortArrowStyle.ePortBottom
            || vPort.GetState_Style() == TPortArrowStyle.ePortTopBottom)
        {
            vLocation.Y = vLocY - vPort.GetState_Width();
            vPort.SetState_Location(vLocation);
            if (vPort.GetState_Style() == TPortArrowStyle.ePortTop)
                vPort.SetState_Style(TPortArrowStyle.ePortBottom);
            else if (vPort.GetState_Style() == TPortArrowStyle.ePortBottom)
                vPort.SetState_Style(TPortArrowStyle.ePortTop);
        }
        else
        {
            // All other styles move along X and swap Left with Right; styles with both or no
            // arrows keep their style.
            vLocation.X = vLocX - vPort.GetState_Width();
            vPort.SetState_Location(vLocation);
            if (vPort.GetState_Style() == TPortArrowStyle.ePortLeft)
                vPort.SetState_Style(TPortArrowStyle.ePortRight);
            else if (vPort.GetState_Style() == TPortArrowStyle.ePortRight)
                vPort.SetState_Style(TPortArrowStyle.ePortLeft);
        }

        // Left and right alignment swap; any other alignment is kept.
        if (vPort.GetState_Alignment() == THorizontalAlign.eLeftAlign)
            vPort.SetState_Alignment(THorizontalAlign.eRightAlign);
        else if (vPort.GetState_Alignment() == THorizontalAlign.eRightAlign)
            vPort.SetState_Alignment(THorizontalAlign.eLeftAlign);
    }

    public static int ConvertToInternalCoord(int aExternalCoord)
    {
        return aExternalCoord * 100000;
    }

    public static int ConvertToExternalCoord(int aInternalCoord)
    {
        // Integer division truncates toward zero, so 150,001 gives 1 and -150,001 gives -1.
        return aInternalCoord / 100000;
    }

    /// <summary>
    /// Asks the font manager for a plain font (no bold, italic, underline or strikeout, rotation 0)
    /// from the current default name and size fields.
    /// </summary>
    public static int GetDefaultFontID()
    {
        return SCH.GlobalVars.SchServer.GetState_FontManager().GetFontID(Gv_DefaultFontSize, 0, false, false, false,
            false, Gv_DefaultFontName);
    }

    /// <summary>
    /// Rewrites the first bracketed range so that ':' and '-' become "..", for example "D[0:7]"
    /// becomes "D[0..7]" and "A[3-0]" becomes "A[3..0]". A name without both brackets, or with ']'
    /// before '[', is returned unchanged.
    /// </summary>
    public static string ConvertDratatiaNetName(string aNetName)
    {
        var aResult = aNetName;

        // Both positions are 1-based (IndexOf + 1), so a missing bracket gives 0.
        var vBracketBeginPos = aNetName.IndexOf("[") + 1;
        var vBracketEndPos = aNetName.IndexOf("]") + 1;

        if (vBracketBeginPos <= 0 || vBracketEndPos <= 0
                                  || vBracketBeginPos >= vBracketEndPos)
            return aResult;

        var vBracketLength = vBracketEndPos - vBracketBeginPos;
        // The span starts at '[' and stops just before ']'. In "D[0:7]", begin is 2 and end is 6,
        // so the four characters "[0:7" are replaced in place and ']' stays.
        var vBracketContents = aNetName.Substring(vBracketBeginPos - 1, vBracketLength);
        var vBracketsLength = vBracketEndPos - vBracketBeginPos;
        aResult = aResult.Remove(vBracketBeginPos - 1, vBracketsLength);
        vBracketContents = vBracketContents.Replace(":", "..");
        vBracketContents = vBracketContents.Replace("-", "..");
        aResult = aResult.Insert(vBracketBeginPos - 1, vBracketContents);

        return aResult;
    }

    /// <summary>
    /// Width is the character count, ignoring backslashes, plus 2, with a minimum of 6, multiplied
    /// by the rounded font size divided by cHeightToWidth. The result is then rounded down to a
    /// multiple of cPortCutMargin. For example, "ABC" at size 7 gives 6 * about 470,428 =
    /// 2,822,568, which rounds down to 2,800,000.
    /// </summary>
    public static int CalcPortWidth(string name, int defaultFontSize = cDefaultPortFontSize)
    {
        var vName = "";
        var vNameCharLength = name.Length;
        for (var I2 = 1; I2 <= vNameCharLength; I2++)
        {
            if (name[I2 - 1] == '\\')
                continue;
            vName += char.ToString(name[I2 - 1]);
        }

        // The arithmetic is done as long and the division is integer division, so the rounding
        // happens before the final multiply.
        return (int)(Math.Max(vName.Length + 2, 6) *
                     (long)Math.Round(defaultFontSize / cHeightToWidth) / cPortCutMargin * cPortCutMargin);
    }

    /// <summary>
    /// Returns false, leaving xSize and ySize untouched, when the text extent call fails. On
    /// success, xSize is the measured width divided by 3 and ySize is the font's stored height.
    /// </summary>
    private static bool GetTextXYSize(int fontID, string aText, ref int xSize, ref int ySize)
    {
        TSize charSize;
        var vHeight = 0;
        var vRotation = 0;
        bool vbBold = false, vbItalic = false, vbUnderline = false, vbStrikeout = false;
        var vName = string.Empty;
        SCH.GlobalVars.SchServer.GetState_FontManager().GetFontSpec(fontID, ref vHeight, ref vRotation,
            ref vbBold, ref vbItalic, ref vbUnderline, ref vbStrikeout, ref vName);
        var hdc = WinapiHelper.GetDC(DXP.GlobalVars.Client.GetMainWindowHandle());
        var result = false;
        try
        {
            result = WinapiHelper.GetTextExtentPoint32(hdc, aText, aText.Length, out charSize);
            if (result)
            {
                xSize = charSize.cx / 3;
                ySize = vHeight;
            }
        }
        finally
        {
            // The main window's device context is released in finally, so it is returned even if
            // measuring throws.
            WinapiHelper.ReleaseDC(DXP.GlobalVars.Client.GetMainWindowHandle(), hdc);
        }

        return result;
    }

    /// <summary>
    /// Fills the label's width and height in internal units; a null label leaves both values as
    /// they were.
    /// </summary>
    private static void CalculateWidthAndHeight(ISch_Label anAnnotation, ref int aWidth, ref int aHeight)
    {
        TRotationBy90 vOldRotation;
        TCoordRect vCoordRect;
        ISch_Label vAnnotation;
        if (anAnnotation != null)
            vAnnotation = anAnnotation;
        else
            return;

        // The font-based measure is tried first and scaled by 100,000. Only when it fails is the
        // bounding rectangle used, and that rectangle is already in internal units.
        if (GetTextXYSize(vAnnotation.GetState_FontId(), vAnnotation.GetState_Text(), ref aWidth, ref aHeight))
        {
            aWidth = ConvertToInternalCoord(aWidth);
            aHeight = ConvertToInternalCoord(aHeight);
            return;
        }

        vOldRotation = vAnnotation.GetState_Orientation();
        try
        {
            // The bounds are read at rotation 0 so width and height are not swapped. The finally
            // block restores the original orientation even if reading the bounds throws.
            vAnnotation.SetState_Orientation(TRotationBy90.eRotate0);
            vCoordRect = vAnnotation.BoundingRectangle();
            aWidth = Math.Abs(vCoordRect.Right - vCoordRect.Left);
            aHeight = Math.Abs(vCoordRect.Top - vCoordRect.Bottom);
        }
        finally
        {
            vAnnotation.SetState_Orientation(vOldRotation);
        }
    }

    public static void AddObjectToContainer(ISch_BasicContainer aContainer, ISch_BasicContainer aObject)
    {
        aContainer.AddSchObject(aObject);
    }

    /// <summary>
    /// Adds each junction to the container in enumeration order.
    /// </summary>
    public static void AddObjectsToContainer(ISch_BasicContainer aContainer,
        IEnumerable<ISch_Junction> aObjects)
    {
        foreach (var vObj in aObjects)
            aContainer.AddSchObject(vObj);
    }

    /// <summary>
    /// Unlike AddParameterToComponent, this sets the name and text before adding the parameter,
    /// leaves it visible and does not set an owner part. The object is added only when the factory
    /// returns a parameter-kind object.
    /// </summary>
    public static void AddParameter(ISch_BasicContainer aContainer, string aName, string aValue)
    {
        var vParam = (ISch_Parameter)SCH.GlobalVars.SchServer.SchObjectFactory(TObjectId.eParameter,
            TObjectCreationMode.eCreate_Default);
        if (vParam != null && vParam.GetState_ObjectId() == TObjectId.eParameter)
        {
            vParam.SetState_Name(aName);
            vParam.SetState_Text(aValue);
            AddObjectToContainer(aContainer, vParam);
        }
    }
}
