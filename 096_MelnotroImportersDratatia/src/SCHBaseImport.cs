/*
 * Converts objects from a Dbo design model into schematic objects created through the Sch server
 * API. SCHBaseImport holds default color constants, parameter-name alias lists and small helpers
 * for line width, parameter lookup and angle conversion. TSCHImporter keeps the design, options
 * and log section, and TSCHCommonImporter adds the target document and container, then turns
 * graphic primitives, comment text, bitmaps and Dbo properties into Sch objects. Coordinates pass
 * through fOffsetX/fOffsetY and then a length scale, and ImportLibIEEESymbol changes those offsets
 * and fCurrentObject for the duration of a nested import. fUniqueNames is static, so every
 * importer instance shares the names it hands out.
 */
namespace Melnotro.Importers.Dratatia
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using Melnotro.Importers.Common;
    using Melnotro.Importers.Common.Utils;
    using Melnotro.Importers.Dratatia.Utils;
    using Basic;
    using static DboBaseObjects;
    using static DboGraphicObjects;
    using static DboObjects;
    using rt_basic;
    using RT_Importer;
    using RT_Importer_Dratatia;
    using Rt_Schematic;
    using SCH;
    using StringUtils = DXP.StringUtils;

    public static class SCHBaseImport
    {
        /// <summary>
        /// Default color values for imported objects. cNoColor is the marker for "no own color":
        /// NeedAdjustColor and several Import methods compare a Dbo color against it before passing
        /// the color to SchUtils.AdjustColor, and otherwise keep the factory default or apply
        /// cDefaultDratatiaColor.
        /// </summary>
        public const int cDefaultDratatiaColor = 16714496;
        public const byte cDefaultPortColor = 255;
        public const int cDefaultBusColor = 16711680;
        public const int cDefaultNGColor = 12615680;
        public const int CDefaultJunctionColor = 16711935;
        public const int cDefaultWireColor = 4194432;
        public const UInt16 cDefaultBlockColor = 32768;
        public const Int16 cDefaultBlkNameColor = 16448;
        public const SByte cDefaultNGEntryColor = 0;
        public const byte cDefaultPinColor = 255;
        public const int cDefaultPinNameColor = 8404992;
        public const SByte cDefaultPinNumberColor = 0;
        public const int cDefaultEntryColor = 8404992;
        public const int cDefaultPartDesColor = 8388608;
        public const SByte cNoColor = 48;

        /// <summary>
        /// Parameter name that ImportProperties keeps visible on ports in viewer mode; the
        /// comparison there is String.Equals, which is case-sensitive, unlike the
        /// StringUtils.SameText matches used elsewhere.
        /// </summary>
        public const String cNameName = "Name";

        /// <summary>
        /// Alias lists matched case-insensitively in AddParameterToObject: a component parameter
        /// whose name equals any cRefDesName entry is copied into the component's designator, and
        /// one matching cValueName is copied into its comment; the array overload of
        /// UpdateParamFromComponent can also take such a list.
        /// </summary>
        public static readonly string[] cRefDesName = ["Reference", "Part Reference", "Designator", "Ref Designator"];
        public static readonly string[] cValueName = ["Value"];
        public static readonly string[] cCommentName = ["Comment"];

        /// <summary>
        /// Returns TSize.eSmall whether or not the viewer check is true.
        /// </summary>
        public static TSize GetLineWidth()
        {
            TSize result;
            if (Common.Utils.ImporterUtil.IsDratatiaViewer())
                result = TSize.eSmall;
            else
                result = TSize.eSmall;
            
            return result;
        }
        /// <summary>
        /// Steps a width one size up: eThin becomes eSmall, eSmall becomes eMedium, eMedium becomes
        /// eLarge. Any value not listed, eLarge included, falls back to eSmall, so eLarge in gives
        /// eSmall out. The Import methods call this after applying the Dbo width.
        /// </summary>
        static TSize IncreasedLineWidth(TSize aLineWidth)
        {
            TSize result = TSize.eSmall;
            switch (aLineWidth)
            {
                case TSize.eThin:
                    result = TSize.eSmall;
                    break;
                case TSize.eSmall:
                    result = TSize.eMedium;
                    break;
                case TSize.eMedium:
                    result = TSize.eLarge;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Finds a direct (first-level) parameter child of the container whose name matches
        /// case-insensitively, returning the first match or null. The iterator is destroyed in
        /// finally, so it is released even if a call inside the loop throws.
        /// </summary>
        static ISch_Parameter ParameterByName(ISch_BasicContainer container, string name)
        {
            ISch_Parameter result;
            ISch_Parameter param = null;
            bool ready = false;
            var iterator = container.SchIterator_Create();
            try
            {
                TObjectSet filter = new TObjectSet(TObjectId.eParameter);
                iterator.AddFilter_ObjectSet(ref filter);
                iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
                // The !ready test runs after the increment, so after a match NextSchObject is
                // still called once and result has moved on; that is why the match is kept in
                // param and param is what gets returned.
                for (result = iterator.FirstSchObject() as ISch_Parameter; result != null && !ready; result = iterator.NextSchObject() as ISch_Parameter)
                    if (StringUtils.SameText(result.GetState_Name(), name))
                    {
                        param = result;
                        ready = true;
                    }
            }
            finally
            {
                container.SchIterator_Destroy(ref iterator);
            }
            return param;
        }
        /// <summary>
        /// Multiplies by 180/π in float precision; for example π/2 gives 90 and -π/2 gives -90.
        /// ImportArc uses it on Math.Atan2 results, so angles lie between -180 and 180.
        /// </summary>
        static float RadToDeg(float radians)
        {
            return radians * (180 / 3.1415926535897932384626433832795f);
        }

        /// <summary>
        /// Base for importers: the design, options and log section are set once in the constructor
        /// and only read afterwards through the properties. Subclasses put the actual import work
        /// in RunImport.
        /// </summary>
        public abstract class TSCHImporter
        {
            private TDboBaseDesign fDesign;
            protected ILogSection fLogSection;
            protected IDratatiaImporterOption fPref;

            public TSCHImporter(TDboBaseDesign aDesign, IDratatiaImporterOption aPref, ILogSection aLogSection)
            {
                fDesign = aDesign;
                fPref = aPref;
                fLogSection = aLogSection;
            }

            public TDboBaseDesign Design
            {
                get { return fDesign; }
            }

            public IDratatiaImporterOption Pref
            {
                get { return fPref; } 
            }

            public ILogSection LogSection
            {
                get { return fLogSection; }
            }

            public abstract void RunImport();
        }

        /// <summary>
        /// Shared conversion machinery for schematic and library importers: Document is the target
        /// used for bitmap file paths and Container is where parameters fall back to and where
        /// library-only paths (IEEE symbols, label rotation) look. Neither is replaced after
        /// construction.
        /// </summary>
        public abstract class TSCHCommonImporter : TSCHImporter
        {
            /// <summary>
            /// Object IDs at or above this value are treated as embedded OLE objects: none of the
            /// three passes in ImportGraphicalPrimitives converts them, and only the second pass
            /// logs them.
            /// </summary>
            private const byte cFirstOleObjectId = 89;

            private ISch_Document fDocument;
            private ISch_BasicContainer fContainer;
            /// <summary>
            /// Set only while ImportLibIEEESymbol imports a symbol's primitives and reset to null
            /// afterwards; NeedAdjustColor reads it, so primitives of an off-page marker or
            /// hardpoint get their color applied even when it is cNoColor.
            /// </summary>
            protected TDboObject fCurrentObject;
            /// <summary>
            /// Added to raw X and Y by DboToSchAdjustX/DboToSchAdjustY before scaling; zero unless
            /// a subclass or ImportLibIEEESymbol changes them.
            /// </summary>
            protected int fOffsetX;
            protected int fOffsetY;
            /// <summary>
            /// Static and case-insensitive, so names handed out by GetNextUniqueName are unique
            /// across all importer instances in the process, not just one import.
            /// </summary>
            internal static HashSet<string> fUniqueNames = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

            /// <summary>
            /// Maps a Windows LOGFONT escapement to a quarter-turn count. lfEscapement is in tenths
            /// of a degree, so 900 becomes 90 and then 1, 2700 becomes 3. Angles that are not exact
            /// multiples of 90, such as 450, and a null font all give 0.
            /// </summary>
            private int GetFontRotation(TDboFont aFont)
            {
                int result = 0;
                if (aFont == null)
                {
                    return result;
                }

                switch (aFont.LogFont.lfEscapement / 10)
                {
                    case 0:
                        result = 0;
                        break;
                    case 90:
                        result = 1;
                        break;
                    case 180:
                        result = 2;
                        break;
                    case 270:
                        result = 3;
                        break;
                    default:
                        result = 0;
                        break;
                }
                return result;
            }

            /// <summary>
            /// Null objects are skipped, so Import methods that return null (factory failure,
            /// degenerate arc, IEEE symbol) add nothing. Objects going into a component take its
            /// current part id and display mode so they belong to the part being built. With the
            /// ConvertDratatiaShapes option, rectangles inside components become solid, transparent
            /// and get fixed line and area colors. A null container silently drops the object.
            /// </summary>
            private void AddObjectToContainer(ISch_GraphicalObject schObject1, ISch_BasicContainer aContainer)
            {
                if (schObject1 != null)
                {
                    if (aContainer is ISch_Component)
                    {
                        schObject1.SetState_OwnerPartId(((ISch_Component)aContainer).GetState_CurrentPartID());
                        schObject1.SetState_OwnerPartDisplayMode(((ISch_Component)aContainer).GetState_DisplayMode());
                        if (Pref != null)
                        {
                            if (Pref.Get_ConvertDratatiaShapes())
                            {
                                var rect = schObject1 as ISch_Rectangle;
                                if (rect != null)
                                {
                                    rect.SetState_IsSolid(true);
                                    rect.SetState_Transparent(true);
                                    rect.SetState_Color(0x000080);
                                    rect.SetState_AreaColor(0xB0FFFF);
                                }
                            }
                        }
                    }
                    aContainer?.AddSchObject(schObject1);
                }
            }

            /// <summary>
            /// Returns the requested name if no earlier call has used it; otherwise it tries
            /// name_1, name_2 and so on until one is free. For example, a second request for
            /// "C:\Image" gives "C:\Image_1" and a third gives "C:\Image_2". Every result is
            /// recorded so it is not returned again.
            /// </summary>
            private string GetNextUniqueName(string aUniqueName)
            {
                string result = aUniqueName;
                int i = 1;
                while (fUniqueNames.Contains(result))
                {
                    result = aUniqueName + "_" + i;
                    i++;
                }
                fUniqueNames.Add(result);
                return result;
            }

            private bool CurrentObjectIs(byte aID)
            {
                return fCurrentObject != null && fCurrentObject.ID == aID;
            }

            /// <summary>
            /// True for any real color, and also true for cNoColor while the primitives of an
            /// off-page marker or hardpoint are being imported, in which case cNoColor itself is
            /// passed to SchUtils.AdjustColor.
            /// </summary>
            private bool NeedAdjustColor(byte aColor)
            {
                return aColor != SCHBaseImport.cNoColor || CurrentObjectIs(DboType.TDbo_OFFPAGE_MARKER) ||
                       CurrentObjectIs(DboType.TDbo_HARDPOINT);
            }

            /// <summary>
            /// Makes detached copies of the object's first-level parameters via the factory; the
            /// copies belong to no container. With updateVisibility they start hidden, and the
            /// visible-property import then decides what to show. A null object gives an empty
            /// list. The caller owns every copy: ImportProperties either hands each one to
            /// AddParameterToObject or destroys it.
            /// </summary>
            protected List<ISch_BasicContainer> GetParametersList(ISch_BasicContainer aSchObject, bool updateVisibility=true)
            {
                List<ISch_BasicContainer> result = new List<ISch_BasicContainer>();
                if (aSchObject == null)
                {
                    return result;
                }
                ISch_Iterator iter = aSchObject.SchIterator_Create();
                try
                {
                    TObjectSet filter = new TObjectSet(TObjectId.eParameter);
                    iter.AddFilter_ObjectSet(ref filter);
                    iter.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
                    ISch_Parameter param = iter.FirstSchObject() as ISch_Parameter;
                    while (param != null)
                    {
                        ISch_Parameter tmpParameter =
                            (ISch_Parameter)GlobalVars.SchServer.SchObjectFactory(TObjectId.eParameter,
                                TObjectCreationMode.eCreateObject);
                        if (tmpParameter != null)
                        {
                            CopyParameter(param, tmpParameter);
                            if (updateVisibility)
                            {
                                tmpParameter.SetState_IsHidden(true);
                            }
                            result.Add(tmpParameter);
                        }
                        param = iter.NextSchObject() as ISch_Parameter;
                    }
                }
                finally
                {
                    aSchObject.SchIterator_Destroy(ref iter);
                }
                return result;
            }

            /// <summary>
            /// Attaches a detached parameter to the right place and returns true only when that
            /// parameter object itself was consumed; ImportProperties destroys it on false. If the
            /// destination already has a parameter of the same name, the values are copied into
            /// that one and the result stays false unless an alias matched. Null inputs return
            /// false.
            /// </summary>
            protected bool AddParameterToObject(ISch_BasicContainer aSchParameter, ISch_BasicContainer aSchObject)
            {
                string name;
                ISch_Parameter sch_param;
                string s;
                bool result = false;
                var schParameter1 = aSchParameter as ISch_Parameter;
                if (schParameter1 == null)
                {
                    return result;
                }
                if (aSchObject == null)
                {
                    return result;
                }
                ISch_BasicContainer dest = null;
                // Owner part 1 is forced before routing, so every parameter handled here is tied
                // to the first part.
                schParameter1.SetState_OwnerPartId(1);
                switch (aSchObject.GetState_ObjectId())
                {
                    case TObjectId.eSheet:
                        dest = aSchObject;
                        break;
                    case TObjectId.ePort:
                        dest = aSchObject;
                        break;
                    // Designator and value aliases are copied into the designator or comment
                    // without renaming them, and result becomes true, but the parameter still
                    // continues to the general add step below. A "Description" parameter only sets
                    // the component description and returns early, so, with no alias match, it is
                    // returned as unconsumed and destroyed.
                    case TObjectId.eComponent:
                        {
                            var sch_comp = aSchObject as ISch_Component;
                            if (sch_comp != null)
                            {
                                foreach (string cRef in cRefDesName)
                                {
                                    s = cRef;
                                    if (StringUtils.SameText(schParameter1.GetState_Name(), s))
                                    {
                                        var des = sch_comp.GetState_SchDesignator();
                                        if (des != null)
                                        {
                                            CopyParameter(schParameter1, des, false);
                                        }
                                        result = true;
                                        break;
                                    }
                                }
                                foreach (string cValue in cValueName)
                                {
                                    s = cValue;
                                    if (StringUtils.SameText(schParameter1.GetState_Name(), s))
                                    {
                                        var des = sch_comp.GetState_SchComment();
                                        if (des != null)
                                        {
                                            CopyParameter(schParameter1, des, false);
                                        }
                                        result = true;
                                        break;
                                    }
                                }
                                if (StringUtils.SameText(schParameter1.GetState_Name(), "Description"))
                                {
                                    sch_comp.SetState_ComponentDescription(schParameter1.GetState_Text());
                                    return result;
                                }
                                dest = aSchObject;
                            }
                        }
                        break;
                    // Sheet symbols: only the exact name "Reference" (not the whole alias list)
                    // feeds the sheet name, and a value alias feeds the sheet file name. Both
                    // return false, so the parameter is copied as text and then destroyed rather
                    // than added.
                    case TObjectId.eSheetSymbol:
                        {
                            var sheetSymb = aSchObject as ISch_SheetSymbol;
                            if (sheetSymb != null)
                            {
                                if (StringUtils.SameText(schParameter1.GetState_Name(), "Reference"))
                                {
                                    var txt = sheetSymb.GetState_SchSheetName();
                                    if (txt != null)
                                    {
                                        CopyTextField(schParameter1, txt);
                                        if (Common.Utils.ImporterUtil.IsDratatiaViewer())
                                        {
                                            txt.SetState_Color(0x004040);
                                        }
                                    }
                                    return result;
                                }
                                foreach (string cValue in cValueName)
                                {
                                    s = cValue;
                                    if (StringUtils.SameText(schParameter1.GetState_Name(), s))
                                    {
                                        var txt = sheetSymb.GetState_SchSheetFileName();
                                        if (txt != null)
                                        {
                                            CopyTextField(schParameter1, txt);
                                            if (Common.Utils.ImporterUtil.IsDratatiaViewer())
                                            {
                                                txt.SetState_Color(0x004040);
                                            }
                                        }
                                        return result;
                                    }
                                }
                                dest = aSchObject;
                            }
                        }
                        break;

                    // Any other object kind sends the parameter to the importer's Container, not
                    // to the object itself.
                    default:
                        dest = Container;
                        break;
                }
                // A same-named existing parameter is updated in place; this is also how copies
                // taken by GetParametersList write their merged values back to the originals
                // before being destroyed.
                if (dest != null)
                {
                    name = schParameter1.GetState_Name();
                    sch_param = ParameterByName(dest, name);
                    if (sch_param == null)
                    {
                        dest.AddSchObject(schParameter1);
                        result = true;
                    }
                    else
                    {
                        CopyParameter(schParameter1, sch_param);
                    }
                }
                return result;
            }

            /// <summary>
            /// Copies text, visibility, location, autoposition, color, font, orientation and
            /// justification. The name is copied only with fullCopy, which lets designator and
            /// comment fields receive a parameter's values while keeping their own names.
            /// </summary>
            protected void CopyParameter(ISch_Parameter aSrcParameter, ISch_Parameter aDstParameter, bool fullCopy = true)
            {
                TLocation Location;

                if (aSrcParameter == null)
                {
                    return;
                }
                if (aDstParameter == null)
                {
                    return;
                }
                if (fullCopy)
                {
                    aDstParameter.SetState_Name(aSrcParameter.GetState_Name());
                }
                aDstParameter.SetState_Text(aSrcParameter.GetState_Text());
                aDstParameter.SetState_ShowName(aSrcParameter.GetState_ShowName());
                aDstParameter.SetState_IsHidden(aSrcParameter.GetState_IsHidden());
                Location.X = aSrcParameter.GetState_Location().X;
                Location.Y = aSrcParameter.GetState_Location().Y;
                aDstParameter.SetState_Location(Location);
                aDstParameter.SetState_Autoposition(aSrcParameter.GetState_Autoposition());
                aDstParameter.SetState_Color(aSrcParameter.GetState_Color());
                aDstParameter.SetState_FontId(aSrcParameter.GetState_FontId());
                aDstParameter.SetState_Orientation(aSrcParameter.GetState_Orientation());
                aDstParameter.SetState_Justification(aSrcParameter.GetState_Justification());
            }

            /// <summary>
            /// Copies only the fields a complex text supports here: text, hidden state, location,
            /// color, font and orientation. Name, ShowName, autoposition and justification are left
            /// as they were.
            /// </summary>
            protected void CopyTextField(ISch_Parameter srcParameter, ISch_ComplexText dstTextField)
            {
                TLocation Location;

                if (srcParameter == null)
                {
                    return;
                }
                if (dstTextField == null)
                {
                    return;
                }
                dstTextField.SetState_Text(srcParameter.GetState_Text());
                dstTextField.SetState_IsHidden(srcParameter.GetState_IsHidden());
                Location.X = srcParameter.GetState_Location().X;
                Location.Y = srcParameter.GetState_Location().Y;
                dstTextField.SetState_Location(Location);
                dstTextField.SetState_Color(srcParameter.GetState_Color());
                dstTextField.SetState_FontId(srcParameter.GetState_FontId());
                dstTextField.SetState_Orientation(srcParameter.GetState_Orientation());
            }

            /// <summary>
            /// Imports a graphic list in three passes so objects are added in a fixed order: first
            /// filled polygons, filled boxes and bitmaps, then outline shapes, Beziers and IEEE
            /// symbols, then comment text. Each pass reads Count again and walks the whole list;
            /// types that belong to another pass are skipped.
            /// </summary>
            protected void ImportGraphicalPrimitives(TDboGraphicInstanceList aGraphicList, ISch_BasicContainer aContainer)
            {
                int cnt = aGraphicList.Count;
                for (int i = 0; i < cnt; i++)
                {
                    ISch_GraphicalObject gr_obj = null;
                    TDboObject obj = aGraphicList[i];
                    // IDs from cFirstOleObjectId upward are OLE objects; this pass ignores them
                    // silently and the second pass logs them.
                    if (obj.ID < cFirstOleObjectId)
                    {
                        switch (obj.ID)
                        {
                            case DboType.TDbo_POLYGON:
                                gr_obj = ImportFilledGraphic(obj);
                                break;
                            case DboType.TDbo_FILLED_BOX:
                                gr_obj = ImportBox(obj);
                                break;
                            case DboType.TDbo_POLYGON_PRIM:
                                gr_obj = ImportFilledGraphic(obj);
                                break;
                            case DboType.TDbo_FILLED_BOX_PRIM:
                                gr_obj = ImportBox(obj);
                                break;
                            case DboType.TDbo_BITMAP:
                            case DboType.TDbo_BITMAP_PRIM:
                                gr_obj = ImportBitmap(obj);
                                break;
                        }
                    }
                    AddObjectToContainer(gr_obj, aContainer);
                }
                cnt = aGraphicList.Count;
                for (int i = 0; i < cnt; i++)
                {
                    ISch_GraphicalObject gr_obj = null;
                    TDboObject obj = aGraphicList[i];
                    if (obj.ID < cFirstOleObjectId)
                    {
                        switch (obj.ID)
                        {
                            // These types are handled in the first or third pass, so they are
                            // skipped here without a log message.
                            case DboType.TDbo_FILLED_BOX_PRIM:
                            case DboType.TDbo_POLYGON_PRIM:
                            case DboType.TDbo_COMMENT_TEXT_PRIM:
                            case DboType.TDbo_BITMAP:
                            case DboType.TDbo_FILLED_BOX:
                            case DboType.TDbo_POLYGON:
                            case DboType.TDbo_COMMENT_TEXT:
                            case DboType.TDbo_BITMAP_PRIM:
                                break;
                            case DboType.TDbo_POLYLINE:
                                gr_obj = ImportPolyLine(obj);
                                break;
                            case DboType.TDbo_LINE:
                                gr_obj = ImportLine(obj);
                                break;
                            case DboType.TDbo_ELLIPSE:
                                gr_obj = ImportEllipse(obj);
                                break;
                            case DboType.TDbo_ARC:
                                gr_obj = ImportArc(obj);
                                break;
                            case DboType.TDbo_BEZIER:
                                gr_obj = ImportBezier(obj);
                                break;
                            case DboType.TDbo_POLYLINE_PRIM:
                                gr_obj = ImportPolyLine(obj);
                                break;
                            case DboType.TDbo_LINE_PRIM:
                                gr_obj = ImportLine(obj);
                                break;
                            case DboType.TDbo_ELLIPSE_PRIM:
                                gr_obj = ImportEllipse(obj);
                                break;
                            case DboType.TDbo_ARC_PRIM:
                                gr_obj = ImportArc(obj);
                                break;
                            case DboType.TDbo_BEZIER_PRIM:
                                gr_obj = ImportBezier(obj);
                                break;
                            case DboType.TDbo_IEEE_SYMBOL_PRIM:
                                gr_obj = ImportLibIEEESymbol((TDboLibIEEE)obj);
                                break;
                            // Any other ID below the OLE range is logged and skipped; the log
                            // section may be null.
                            default:
                                if (fLogSection != null)
                                    fLogSection.AddLogMessage(
                                        $"Unknown object type: {(obj.ID)}.");
                                break;
                        }
                    }
                    else
                    {
                        // Logged once per OLE object, because only this pass reports them.
                        fLogSection?.AddLogMessage("Embedded OLE object could not be imported!");
                    }
                    AddObjectToContainer(gr_obj, aContainer);
                }
                cnt = aGraphicList.Count;
                for (int i = 0; i < cnt; i++)
                {
                    ISch_GraphicalObject gr_obj = null;
                    TDboObject obj = aGraphicList[i];
                    if (obj.ID < cFirstOleObjectId)
                    {
                        switch (obj.ID)
                        {
                            case DboType.TDbo_COMMENT_TEXT_PRIM:
                                gr_obj = ImportCommentText(obj);
                                break;
                            case DboType.TDbo_COMMENT_TEXT:
                                gr_obj = ImportCommentText(obj);
                                break;
                        }
                    }
                    AddObjectToContainer(gr_obj, aContainer);
                }
            }

            /// <summary>
            /// Merges Dbo properties into an object's parameters. Existing parameters are copied,
            /// user properties and then visible properties are applied to the copies or to new
            /// parameters, and each result goes through AddParameterToObject, which either adds it,
            /// writes it into an existing one, or reports it unconsumed so it is destroyed here.
            /// The order matters: visible properties are applied after user values, so their
            /// visibility and placement win.
            /// </summary>
            protected void ImportProperties(TDboBaseObject aBaseObject, ISch_BasicContainer aSchObject, bool updateVisibility=true)
            {
                List<ISch_BasicContainer> resList = GetParametersList(aSchObject, updateVisibility);

                ImportUserProperties(aBaseObject, resList, updateVisibility);
                ImportVisibleProperties(aBaseObject, aSchObject, resList, updateVisibility);
                for (int i = 0, cnt = resList.Count; i < cnt; i++)
                {
                    ISch_Parameter param = resList[i] as ISch_Parameter;
                    if (param != null)
                    {
                        if (!AddParameterToObject(param, aSchObject))
                        {
                            ISch_BasicContainer tmpParameter = resList[i];
                            SCH.GlobalVars.SchServer.DestroySchObject(ref tmpParameter);
                        }
                        else
                        {
                            // Parameters that were attached to a sheet never show their names.
                            if (aSchObject != null && aSchObject.GetState_ObjectId() == TObjectId.eSheet)
                            {
                                param.SetState_ShowName(false);
                            }
                            // In viewer mode pin parameters get a fixed color, and on ports only
                            // the parameter named exactly cNameName stays visible; all others are
                            // hidden.
                            if (Common.Utils.ImporterUtil.IsDratatiaViewer())
                            {
                                if (aBaseObject is TDboPin)
                                {
                                    param.SetState_Color(0x804000);
                                }
                                if (aBaseObject is TDboPort)
                                {
                                    if (String.Equals(param.GetState_Name(), SCHBaseImport.cNameName))
                                    {
                                        param.SetState_IsHidden(false);
                                    }
                                    else
                                    {
                                        param.SetState_IsHidden(true);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Variant for objects whose properties become free labels in the document instead of
            /// parameters. Each copied parameter yields a label with its text, font, color,
            /// orientation and justification; X comes from the parameter, and Y is the object's Y
            /// minus half the font size converted by SchUtils.DxpsToCoord. For example, object Y
            /// 1000 and a converted size of 80 place the label at Y 960. The parameter copy is
            /// destroyed after its label is added.
            /// </summary>
            protected void ImportProperties(TDboBaseObject aBaseObject, ISch_GraphicalObject aSchObject,
                ISch_Document aSchDoc, bool updateVisibility=true)
            {
                List<ISch_BasicContainer> resList = GetParametersList(aSchObject, updateVisibility);

                ImportUserProperties(aBaseObject, resList, updateVisibility);
                ImportVisibleProperties(aBaseObject, aSchObject, resList, updateVisibility);
                for (int i = 0, cnt = resList.Count; i < cnt; i++)
                {
                    ISch_Parameter param = resList[i] as ISch_Parameter;
                    if (param != null)
                    {
                        ISch_Label schLabel =
                            (ISch_Label)
                                SCH.GlobalVars.SchServer.SchObjectFactory(TObjectId.eLabel,
                                    TObjectCreationMode.eCreateObject);
                        if (schLabel != null)
                        {
                            schLabel.SetState_Text(param.GetState_Text());
                            schLabel.SetState_FontId(param.GetState_FontId());
                            schLabel.SetState_Color(param.GetState_Color());
                            schLabel.SetState_Orientation(param.GetState_Orientation());
                            schLabel.SetState_Justification(param.GetState_Justification());
                            schLabel.SetState_Location(GeometryUtils.CreatePoint(param.GetState_Location().X,
                                aSchObject.GetState_Location().Y -
                                SchUtils.DxpsToCoord(
                                    GlobalVars.SchServer.GetState_FontManager()
                                        .GetFontSize(param.GetState_FontId())) / 2));
                            aSchDoc.AddSchObject(schLabel);
                            ISch_BasicContainer tmpParameter = resList[i];
                            SCH.GlobalVars.SchServer.DestroySchObject(ref tmpParameter);
                        }
                    }
                }
            }

            /// <summary>
            /// Walks every first-level parameter (it does not stop at the first match). For each
            /// name match it replaces the text when aParamValue is non-empty, reapplies rotation
            /// from its own orientation, and, if duplicateTo is given, copies display state (not
            /// the name) into it and hides the original whenever the duplicate is visible. Returns
            /// true if any parameter matched; with several matches duplicateTo ends with the last
            /// one's values.
            /// </summary>
            protected bool UpdateParamFromComponent(string aParamName, string aParamValue, ISch_BasicContainer aSchObject,
                ISch_Parameter duplicateTo)
            {
                ISch_Parameter param;
                bool result = false;
                ISch_Iterator iter = aSchObject.SchIterator_Create();
                try
                {
                    TObjectSet filter = new TObjectSet(TObjectId.eParameter);
                    iter.AddFilter_ObjectSet(ref filter);
                    iter.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
                    param = iter.FirstSchObject() as ISch_Parameter;
                    while (param != null)
                    {
                        if (StringUtils.SameText(param.GetState_Name(), aParamName))
                        {
                            result = true;
                            if (!String.IsNullOrEmpty(aParamValue))
                            {
                                param.SetState_Text(aParamValue);
                            }
                            SchUtils.AdjustTextFieldRot(param, (int)param.GetState_Orientation());
                            if (duplicateTo != null)
                            {
                                CopyParameter(param, duplicateTo, false);
                                if (!duplicateTo.GetState_IsHidden())
                                {
                                    param.SetState_IsHidden(true);
                                }
                            }
                        }
                        param = iter.NextSchObject() as ISch_Parameter;
                    }
                }
                finally
                {
                    aSchObject.SchIterator_Destroy(ref iter);
                }
                return result;
            }

            /// <summary>
            /// Same as the single-name overload but accepts a list of names; each parameter is
            /// processed at most once, at the first name that matches, thanks to the breaks.
            /// </summary>
            protected bool UpdateParamFromComponent(String[] aParamName, string aParamValue,
                ISch_BasicContainer aSchObject, ISch_Parameter duplicateTo)
            {
                ISch_Parameter param;
                bool result = false;
                ISch_Iterator iter = aSchObject.SchIterator_Create();
                try
                {
                    TObjectSet filter = new TObjectSet(TObjectId.eParameter);
                    iter.AddFilter_ObjectSet(ref filter);
                    iter.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
                    param = iter.FirstSchObject() as ISch_Parameter;
                    while (param != null)
                    {
                        foreach (String name in aParamName)
                        {
                            if (StringUtils.SameText(param.GetState_Name(), name))
                            {
                                result = true;
                                if (!String.IsNullOrEmpty(aParamValue))
                                {
                                    param.SetState_Text(aParamValue);
                                }
                                SchUtils.AdjustTextFieldRot(param, (int)param.GetState_Orientation());
                                if (duplicateTo == null)
                                    break;
                                CopyParameter(param, duplicateTo, false);
                                if (duplicateTo.GetState_IsHidden())
                                    break;
                                param.SetState_IsHidden(true);
                                break;
                            }
                        }
                        param = iter.NextSchObject() as ISch_Parameter;
                    }
                }
                finally
                {
                    aSchObject.SchIterator_Destroy(ref iter);
                }
                return result;
            }

            /// <summary>
            /// Places and formats each Dbo visible property as a parameter near the object. It
            /// first derives an origin from the object location, its box size and its rotation and
            /// mirroring, then finds or creates a parameter per property, sets text, visibility,
            /// location, font, color and rotation. Non-graphical objects are left untouched.
            /// </summary>
            protected virtual void ImportVisibleProperties(TDboBaseObject aBaseObject, ISch_BasicContainer aSchObject,
                List<ISch_BasicContainer> aResultList, bool updateVisibility)
            {
                int offsetX;
                int offsetY;
                TCoordRect rect;
                TLocation Location;
                int txtLeft;
                int txtRight;

                // Looks first in the working list, then among the object's live parameters, and
                // only then creates a new hidden parameter appended to the list. A live parameter
                // found by the iterator is returned directly and not added to the list, so later
                // changes apply to the object itself.
                ISch_Parameter GetParameter(TDboVisibleProp visualProperty1, List<ISch_BasicContainer> paramList)
                {
                    for (int j = 0, jj = paramList.Count; j < jj; j++)
                    {
                        var listParam = paramList[j] as ISch_Parameter;
                        if (listParam != null && StringUtils.SameText(listParam.GetState_Name(), visualProperty1.Name))
                        {
                            return listParam;
                        }
                    }
                    ISch_Iterator iter = aSchObject.SchIterator_Create();
                    try
                    {
                        TObjectSet filter = new TObjectSet(TObjectId.eParameter);
                        iter.AddFilter_ObjectSet(ref filter);
                        iter.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
                        ISch_Parameter objParam = iter.FirstSchObject() as ISch_Parameter;
                        while (objParam != null)
                        {
                            if (StringUtils.SameText(objParam.GetState_Name(), visualProperty1.Name))
                            {
                                return objParam;
                            }
                            objParam = iter.NextSchObject() as ISch_Parameter;
                        }
                    }
                    finally
                    {
                        aSchObject.SchIterator_Destroy(ref iter);
                    }
                    ISch_Parameter newParam =
                        GlobalVars.SchServer.SchObjectFactory(TObjectId.eParameter, TObjectCreationMode.eCreateObject) as ISch_Parameter;
                    if (newParam != null)
                    {
                        newParam.SetState_Name(visualProperty1.Name);
                        // When the value index equals the name index the property has no value of
                        // its own, so the new parameter gets empty text; ImportUserProperties uses
                        // the same convention.
                        if (visualProperty1.UserPropValueIdx != visualProperty1.UserPropNameIdx)
                        {
                            newParam.SetState_Text(visualProperty1.Value);
                        }
                        else
                        {
                            newParam.SetState_Text("");
                        }
                        newParam.SetState_ShowName(false);
                        newParam.SetState_IsHidden(true);
                        newParam.SetState_OwnerPartId(1);
                        newParam.SetState_Autoposition(true);
                        newParam.SetState_FontId(GlobalVars.SchServer.GetState_FontManager()
                            .GetFontID(10, 0, false, false, false, false, SchUtils.Gv_DefaultFontName));
                        paramList.Add(newParam);
                    }
                    return newParam;
                }

                ISch_GraphicalObject schObj = aSchObject as ISch_GraphicalObject;
                if (schObj == null)
                {
                    return;
                }
                offsetX = schObj.GetState_Location().X;
                offsetY = schObj.GetState_Location().Y;
                // For components the rectangle is filled field by field from the full bounding
                // rectangle; the bounds end up the same as in the other branch.
                if (schObj.GetState_ObjectId() != TObjectId.eComponent)
                {
                    rect = schObj.BoundingRectangle_Full();
                }
                else
                {
                    rect.Left = schObj.BoundingRectangle_Full().Left;
                    rect.Right = schObj.BoundingRectangle_Full().Right;
                    rect.Top = schObj.BoundingRectangle_Full().Top;
                    rect.Bottom = schObj.BoundingRectangle_Full().Bottom;
                }
                // Optional "Melnotro-Right" and "Melnotro-Bottom" parameters override the box
                // width and height. The override is scaled only when it differs from the raw box
                // size, and non-numeric text falls back to the box size.
                ISch_Parameter param = ParameterByName(schObj, "Melnotro-Right");
                // txtLeft holds the box width and txtRight its height. For a box 400 wide, a
                // "Melnotro-Right" value of "300" is scaled by DboToSchAdjustLen, "400" is kept as
                // is, and unparsable text falls back to 400.
                txtLeft = Math.Abs(rect.Right - rect.Left);
                if (param != null)
                {
                    txtLeft = DratatiaUtils.StrToIntDef(param.GetState_Text(), Math.Abs(rect.Right - rect.Left));
                    if (txtLeft != Math.Abs(rect.Right - rect.Left))
                    {
                        txtLeft = DboToSchAdjustLen(txtLeft);
                    }
                }
                param = ParameterByName(schObj, "Melnotro-Bottom");
                txtRight = Math.Abs(rect.Bottom - rect.Top);
                if (param != null)
                {
                    txtRight = DratatiaUtils.StrToIntDef(param.GetState_Text(), Math.Abs(rect.Bottom - rect.Top));
                    if (txtRight != Math.Abs(rect.Bottom - rect.Top))
                    {
                        txtRight = DboToSchAdjustLen(txtRight);
                    }
                    param.SetState_OwnerPartId(1);
                }
                // Moves the origin so property offsets apply to the correct corner of a rotated or
                // mirrored component. For example, a component at (1000, 2000), 400 wide and 200
                // high, rotated 90 degrees and not mirrored, gets origin (1000, 2400); mirrored it
                // would be (800, 2400).
                if (schObj.GetState_ObjectId() == TObjectId.eComponent)
                {
                    ISch_Component schComp = schObj as ISch_Component;
                    if (schComp != null)
                    {
                        TRotationBy90 varTRotationBy90 = schComp.GetState_Orientation();
                        switch (varTRotationBy90)
                        {
                            case TRotationBy90.eRotate0:
                                if (schComp.GetState_IsMirrored())
                                {
                                    offsetX -= txtLeft;
                                }
                                break;

                            case TRotationBy90.eRotate90:
                                offsetY += txtLeft;
                                if (schComp.GetState_IsMirrored())
                                {
                                    offsetX -= txtRight;
                                }
                                break;

                            case TRotationBy90.eRotate180:
                                offsetY += txtRight;
                                if (!schComp.GetState_IsMirrored())
                                {
                                    offsetX -= txtLeft;
                                }
                                break;

                            case TRotationBy90.eRotate270:
                                if (!schComp.GetState_IsMirrored())
                                {
                                    offsetX -= txtRight;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                // Each visible property must yield a parameter; null from GetParameter (a failed
                // factory call) throws InvalidOperationException.
                for (int i = 0, cnt = aBaseObject.VisibleProps.Count; i < cnt; i++)
                {
                    TDboVisibleProp visualProperty = aBaseObject.VisibleProps[i];
                    param = GetParameter(visualProperty, aResultList);
                    if (param == null)
                    {
                        throw new InvalidOperationException("Cannot find parameter for visual property");
                    }
                    // A property with its own value gets that value trimmed. Otherwise four known
                    // names get "=" expressions (ModifiedDate, SchematicName, PageName, PageSize)
                    // and any other name keeps its current text.
                    if (visualProperty.UserPropValueIdx != visualProperty.UserPropNameIdx)
                    {
                        param.SetState_Text(visualProperty.Value.Trim());
                    }
                    else if (StringUtils.SameText(param.GetState_Name(), "Page Modify Date"))
                    {
                        param.SetState_Text("=ModifiedDate");
                    }
                    else if (StringUtils.SameText(param.GetState_Name(), "Schematic Name"))
                    {
                        param.SetState_Text("=SchematicName");
                    }
                    else if (StringUtils.SameText(param.GetState_Name(), "Page Name"))
                    {
                        param.SetState_Text("=PageName");
                    }
                    else if (StringUtils.SameText(param.GetState_Name(), "Page Size"))
                    {
                        param.SetState_Text("=PageSize");
                    }
                    param.SetState_OwnerPartId(1);
                    // DisplayFormat codes: 0 hides; 1 shows value only; 2 shows name and value,
                    // hidden if empty; 3 turns the name on but hides the parameter; 4 shows value
                    // only when non-empty; 5 shows name and value when non-empty. Unknown codes
                    // are logged and visibility is left as is. Skipped entirely when
                    // updateVisibility is false.
                    if (updateVisibility)
                    {
                        switch (visualProperty.DisplayFormat)
                        {
                            case 0:
                                param.SetState_IsHidden(true);
                                break;
                            case 1:
                                param.SetState_ShowName(false);
                                param.SetState_IsHidden(false);
                                break;
                            case 2:
                                param.SetState_ShowName(true);
                                if (!String.IsNullOrEmpty(param.GetState_Text()))
                                {
                                    param.SetState_IsHidden(false);
                                }
                                else
                                {
                                    param.SetState_IsHidden(true);
                                }
                                break;
                            case 3:
                                param.SetState_ShowName(true);
                                param.SetState_IsHidden(true);
                                break;
                            case 4:
                                if (!String.IsNullOrEmpty(param.GetState_Text()))
                                {
                                    param.SetState_ShowName(false);
                                    param.SetState_IsHidden(false);
                                }
                                else
                                {
                                    param.SetState_IsHidden(true);
                                }
                                break;
                            case 5:
                                if (!String.IsNullOrEmpty(param.GetState_Text()))
                                {
                                    param.SetState_ShowName(true);
                                    param.SetState_IsHidden(false);
                                }
                                else
                                {
                                    param.SetState_IsHidden(true);
                                }
                                break;
                            default:
                                if (fLogSection != null)
                                    fLogSection.AddLogMessage(
                                        $"Unknown DisplayFormat code: {(visualProperty.DisplayFormat)}.");
                                break;
                        }
                    }
                    // Sheet properties are placed in absolute coordinates; all others are relative
                    // to the origin computed above. Either way the raw values go through
                    // SignX/SignY and DboToSchAdjustLen directly, so fOffsetX/fOffsetY are not
                    // added here.
                    if (schObj.GetState_ObjectId() == TObjectId.eSheet)
                    {
                        Location.X = DboToSchAdjustLen(Common.Utils.SchUtils.SignX(visualProperty.LocationX));
                        Location.Y = DboToSchAdjustLen(Common.Utils.SchUtils.SignY(visualProperty.LocationY));
                    }
                    else
                    {
                        Location.X = offsetX + DboToSchAdjustLen(Common.Utils.SchUtils.SignX(visualProperty.LocationX));
                        Location.Y = offsetY + DboToSchAdjustLen(Common.Utils.SchUtils.SignY(visualProperty.LocationY));
                    }
                    param.SetState_Location(Location);
                    // The low 16 bits of FontID are a 1-based index into the library fonts, so
                    // 0x00010003 selects Fonts[2]. If that font does not map, the default property
                    // font is tried, then the default font name from SchUtils. A FontID of 0
                    // leaves the font unchanged.
                    if (visualProperty.FontID > 0)
                    {
                        int fontID = -1;
                        TDboFont font = Design.DboLibrary.Fonts[(visualProperty.FontID & 0xFFFF) - 1];
                        if (font != null)
                        {
                            fontID = SchUtils.GetFontID(font.LogFont, false);
                        }
                        if (fontID < 0)
                        {
                            font = Design.DboLibrary.DefaultFonts[TDboDefFont.TDboDefFontProperty];
                            if (font != null)
                            {
                                fontID = SchUtils.GetFontID(font.LogFont, false);
                            }
                        }
                        if (fontID >= 0)
                        {
                            param.SetState_FontId(fontID);
                        }
                        else
                        {
                            param.SetState_FontId(GlobalVars.SchServer.GetState_FontManager()
                                .GetFontID(10, 0, false, false, false, false, SchUtils.Gv_DefaultFontName));
                        }
                    }
                    // The property's own color is converted; without one, off-page objects get one
                    // fixed color and every other object another.
                    if (visualProperty.Color != cNoColor)
                    {
                        param.SetState_Color(SchUtils.AdjustColor(visualProperty.Color));
                    }
                    else if (aBaseObject is TDboOffPage)
                    {
                        param.SetState_Color(0x0000FF);
                    }
                    else
                    {
                        param.SetState_Color(0x800000);
                    }
                    // Rotation is applied last, after location and font, from the property's own
                    // rotation value.
                    SchUtils.AdjustTextFieldRot(param, (int)visualProperty.Rotation);
                }
            }

            /// <summary>
            /// Applies Dbo user properties to the working list. A same-named entry (first match
            /// only) gets the value when the property has one and is otherwise left as is. An
            /// unmatched property creates a new parameter on owner part 1, hidden only when
            /// updateVisibility is set, autopositioned per the preference, and appended to the
            /// list. A property without a value gets empty text and is hidden even when
            /// updateVisibility is false.
            /// </summary>
            protected virtual void ImportUserProperties(TDboBaseObject aBaseObject,
                List<ISch_BasicContainer> aResultList, bool updateVisibility)
            {
                for (int i = 0, cnt = aBaseObject.UserProps.Count; i < cnt; i++)
                {
                    TDboPropNameVal UserProp = aBaseObject.UserProps[i];
                    ISch_Parameter param = null;
                    for (int j = 0, jj = aResultList.Count; j < jj; j++)
                    {
                        var sch_param = aResultList[j] as ISch_Parameter;
                        if (sch_param != null && StringUtils.SameText(sch_param.GetState_Name(), UserProp.Name))
                        {
                            param = sch_param;
                            if (UserProp.ValueIdx == UserProp.NameIdx)
                            {
                                break;
                            }
                            param.SetState_Text(UserProp.Value);
                            break;
                        }
                    }
                    if (param == null)
                    {
                        ISch_Parameter tmp_param =
                            (ISch_Parameter)
                                GlobalVars.SchServer.SchObjectFactory(TObjectId.eParameter, TObjectCreationMode.eCreateObject);
                        if (tmp_param != null)
                        {
                            param = tmp_param;
                            param.SetState_Name(UserProp.Name);
                            if (updateVisibility)
                            {
                                param.SetState_ShowName(false);
                                param.SetState_IsHidden(true);
                            }
                            param.SetState_OwnerPartId(1);
                            if (Pref != null && Pref.Get_AutopositionParameters())
                                param.SetState_Autoposition(true);
                            else
                                param.SetState_Autoposition(false);
                            aResultList.Add(tmp_param);
                            if (UserProp.ValueIdx != UserProp.NameIdx)
                            {
                                param.SetState_Text(UserProp.Value);
                            }
                            else
                            {
                                param.SetState_Text("");
                                param.SetState_IsHidden(true);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Accepts either a library polyline or a placed polyline (using its library shape);
            /// any other type throws. Width is taken from the Dbo value and stepped up one size.
            /// Style codes above 2 are shifted down by 2, so 3 becomes 1 and 4 becomes 2, while 0
            /// to 2 map directly. Vertex indexes are 1-based, hence i + 1.
            /// </summary>
            protected virtual ISch_Polyline ImportPolyLine(TDboObject aPolyLine)
            {
                TDboLibPolyLine libPolyLine;
                TDboVertex dboVertex;
                TLocation Location;
                ISch_Polyline result =
                    (ISch_Polyline)GlobalVars.SchServer.SchObjectFactory(TObjectId.ePolyline, TObjectCreationMode.eCreateObject);
                if (result == null)
                {
                    return null;
                }
                if (aPolyLine is TDboLibPolyLine)
                {
                    libPolyLine = (TDboLibPolyLine)aPolyLine;
                }
                else if (aPolyLine is TDboPolyLine)
                {
                    libPolyLine = ((TDboPolyLine)aPolyLine).LibPolyLine;
                }
                else
                {
                    throw new Exception("Object isn't a PolyLine.");
                }
                result.SetState_LineWidth((TSize)libPolyLine.LineWidth);
                result.SetState_LineWidth(IncreasedLineWidth(result.GetState_LineWidth()));
                if (libPolyLine.LineStyle > 2)
                {
                    result.SetState_LineStyle((TLineStyle)(libPolyLine.LineStyle - 2));
                }
                else
                {
                    result.SetState_LineStyle((TLineStyle)libPolyLine.LineStyle);
                }
                result.SetState_VerticesCount(libPolyLine.Vertices.Count);
                for (int i = 0, cnt = libPolyLine.Vertices.Count; i < cnt; i++)
                {
                    dboVertex = libPolyLine.Vertices[i];
                    Location.X = DboToSchAdjustX(dboVertex.X);
                    Location.Y = DboToSchAdjustY(dboVertex.Y);
                    result.SetState_Vertex(i + 1, Location);
                }
                if (NeedAdjustColor(aPolyLine.Color))
                {
                    result.SetState_Color(SchUtils.AdjustColor(aPolyLine.Color));
                }
                return result;
            }

            /// <summary>
            /// Start and end points go through the same offset and scaling as other shapes. The
            /// style is set from the raw code first and then replaced by the code minus 2 when it
            /// is above 2, giving the same mapping as polylines.
            /// </summary>
            protected virtual ISch_Line ImportLine(TDboObject aLine)
            {
                TDboLibLine libLine;
                TLocation Location;
                TLocation Corner;
                ISch_Line result =
                    (ISch_Line)GlobalVars.SchServer.SchObjectFactory(TObjectId.eLine, TObjectCreationMode.eCreateObject);
                if (result == null)
                {
                    return null;
                }
                if (aLine is TDboLibLine)
                {
                    libLine = (TDboLibLine)aLine;
                }
                else if (aLine is TDboLine)
                {
                    libLine = ((TDboLine)aLine).LibLine;
                }
                else
                {
                    throw new Exception("Object isn't a Line.");
                }
                Location.X = DboToSchAdjustX(libLine.StartX);
                Location.Y = DboToSchAdjustY(libLine.StartY);
                result.SetState_Location(Location);
                Corner.X = DboToSchAdjustX(libLine.EndX);
                Corner.Y = DboToSchAdjustY(libLine.EndY);
                result.SetState_Corner(Corner);
                result.SetState_LineWidth((TSize)libLine.LineWidth);
                result.SetState_LineWidth(IncreasedLineWidth(result.GetState_LineWidth()));
                result.SetState_LineStyle((TLineStyle)libLine.LineStyle);
                if (libLine.LineStyle > 2)
                {
                    result.SetState_LineStyle((TLineStyle)(libLine.LineStyle - 2));
                }
                if (NeedAdjustColor(aLine.Color))
                {
                    result.SetState_Color(SchUtils.AdjustColor(aLine.Color));
                }
                return result;
            }

            /// <summary>
            /// FillStyle 1 gives an unfilled polygon; every other value gives a solid one. Width is
            /// stepped up only when it is non-zero, so a zero width stays zero. cNoColor keeps the
            /// factory color (the off-page and hardpoint case of NeedAdjustColor does not apply
            /// here), and the area color always copies the line color.
            /// </summary>
            protected virtual ISch_Polygon ImportFilledGraphic(TDboObject aFilledGraphic)
            {
                TDboLibFilledGraphic libFilledGraphic;
                TLocation Location;
                ISch_Polygon result = (ISch_Polygon)GlobalVars.SchServer.SchObjectFactory(TObjectId.ePolygon,
                    TObjectCreationMode.eCreateObject);
                if (result == null)
                {
                    return null;
                }
                if (aFilledGraphic is TDboLibFilledGraphic)
                {
                    libFilledGraphic = (TDboLibFilledGraphic)aFilledGraphic;
                }
                else if (aFilledGraphic is TDboFilledGraphic)
                {
                    libFilledGraphic = ((TDboFilledGraphic)aFilledGraphic).LibFilledGraphic;
                }
                else
                {
                    throw new Exception("Object isn't a FilledGraphic.");
                }
                result.SetState_IsSolid(!(libFilledGraphic.FillStyle == 1));
                result.SetState_VerticesCount(libFilledGraphic.Vertices.Count);
                for (int i = 0, cnt = libFilledGraphic.Vertices.Count; i < cnt; i++)
                {
                    Location.X = DboToSchAdjustX(libFilledGraphic.Vertices[i].X);
                    Location.Y = DboToSchAdjustY(libFilledGraphic.Vertices[i].Y);
                    result.SetState_Vertex(i + 1, Location);
                }
                result.SetState_LineWidth((TSize)libFilledGraphic.LineWidth);
                if ((byte)result.GetState_LineWidth() > 0)
                {
                    result.SetState_LineWidth(IncreasedLineWidth(result.GetState_LineWidth()));
                }
                if (aFilledGraphic.Color != cNoColor)
                {
                    result.SetState_Color(SchUtils.AdjustColor(aFilledGraphic.Color));
                }
                result.SetState_AreaColor(result.GetState_Color());
                return result;
            }

            /// <summary>
            /// Y values are sorted so Location.Y is the smaller and Corner.Y the larger; X values
            /// are not sorted. For example, scaled tops of 300 and 100 give Location.Y 100 and
            /// Corner.Y 300. FillStyle 1 leaves the box hollow, 0 makes it solid with area color
            /// equal to line color, and other values make it transparent and not solid.
            /// </summary>
            protected virtual ISch_Rectangle ImportBox(TDboObject aBox)
            {
                TDboLibBox libBox;
                TLocation Location;
                TLocation Corner;
                int corner1;
                int corner2;

                ISch_Rectangle result =
                    (ISch_Rectangle)GlobalVars.SchServer.SchObjectFactory(TObjectId.eRectangle,
                        TObjectCreationMode.eCreateObject);
                if (result == null)
                {
                    return null;
                }
                if (aBox is TDboLibBox)
                {
                    libBox = (TDboLibBox)aBox;
                }
                else if (aBox is TDboBox)
                {
                    libBox = ((TDboBox)aBox).LibBox;
                }
                else
                {
                    throw new Exception("Object isn't a Box.");
                }
                Location.X = DboToSchAdjustX(libBox.UpperLeftX);
                corner1 = DboToSchAdjustY(libBox.UpperLeftY);
                Corner.X = DboToSchAdjustX(libBox.LowerRightX);
                corner2 = DboToSchAdjustY(libBox.LowerRightY);
                Location.Y = Math.Min(corner1, corner2);
                Corner.Y = Math.Max(corner1, corner2);
                result.SetState_Location(Location);
                result.SetState_Corner(Corner);
                result.SetState_LineWidth((TSize)libBox.LineWidth);
                result.SetState_LineWidth(IncreasedLineWidth(result.GetState_LineWidth()));
                if (NeedAdjustColor(aBox.Color))
                {
                    result.SetState_Color(SchUtils.AdjustColor(aBox.Color));
                }
                else
                {
                    result.SetState_Color(cDefaultDratatiaColor);
                }
                result.SetState_IsSolid(false);
                if (libBox.FillStyle != 1)
                {
                    result.SetState_Transparent(libBox.FillStyle != 0);
                    if (!result.GetState_Transparent())
                    {
                        result.SetState_IsSolid(true);
                        result.SetState_AreaColor(result.GetState_Color());
                    }
                }
                return result;
            }

            /// <summary>
            /// The center is the bounding-box midpoint before scaling and the radii are half width
            /// and half height, each scaled by DboToSchAdjustLen. For a box from 100 to 300
            /// horizontally the center X comes from 200 and the radius from 100. FillStyle 0 or 2
            /// is solid, 2 also transparent; other values are hollow.
            /// </summary>
            protected virtual ISch_Ellipse ImportEllipse(TDboObject aEllipse)
            {
                TDboLibEllipse libEllipse;
                TLocation Location;
                ISch_Ellipse result =
                    (ISch_Ellipse)GlobalVars.SchServer.SchObjectFactory(TObjectId.eEllipse, TObjectCreationMode.eCreateObject);
                if (result == null)
                {
                    return null;
                }
                if (aEllipse is TDboLibEllipse)
                {
                    libEllipse = (TDboLibEllipse)aEllipse;
                }
                else if (aEllipse is TDboEllipse)
                {
                    libEllipse = ((TDboEllipse)aEllipse).LibEllipse;
                }
                else
                {
                    throw new Exception("Object isn't a Ellipse.");
                }
                Location.X =
                    DboToSchAdjustX(libEllipse.BoundBoxLeft +
                                    (libEllipse.BoundBoxRight - libEllipse.BoundBoxLeft) / 2);
                Location.Y =
                    DboToSchAdjustY(libEllipse.BoundBoxTop +
                                    (libEllipse.BoundBoxBott - libEllipse.BoundBoxTop) / 2);
                result.SetState_Location(Location);
                result.SetState_Radius(DboToSchAdjustLen((libEllipse.BoundBoxRight - libEllipse.BoundBoxLeft) / 2));
                result.SetState_SecondaryRadius(
                    DboToSchAdjustLen((libEllipse.BoundBoxBott - libEllipse.BoundBoxTop) / 2));
                result.SetState_LineWidth(IncreasedLineWidth((TSize)libEllipse.LineWidth));
                result.SetState_IsSolid(libEllipse.FillStyle == 0 || libEllipse.FillStyle == 2);
                if (result.GetState_IsSolid() && libEllipse.FillStyle != 0)
                {
                    result.SetState_Transparent(true);
                }
                if (aEllipse.Color != cNoColor)
                {
                    result.SetState_Color(SchUtils.AdjustColor(aEllipse.Color));
                }
                result.SetState_AreaColor(result.GetState_Color());
                return result;
            }

            /// <summary>
            /// An arc whose start and end points coincide returns null and is skipped by
            /// AddObjectToContainer. The type check runs before the factory call. Radii use
            /// absolute half sizes. Start and end angles come from Math.Atan2 of each point
            /// relative to the scaled center, in degrees: a point straight right of the center
            /// gives 0, one at positive Y offset gives 90, and results can be negative down to
            /// -180.
            /// </summary>
            protected virtual ISch_EllipticalArc ImportArc(TDboObject aArc)
            {
                TDboLibArc libArc;
                TLocation Location;
                int Radius;
                int secondaryRadius;
                if (aArc is TDboLibArc)
                {
                    libArc = (TDboLibArc)aArc;
                }
                else if (aArc is TDboArc)
                {
                    libArc = ((TDboArc)aArc).LibArc;
                }
                else
                {
                    throw new Exception("Object isn't a Arc.");
                }
                if (libArc.StartX == libArc.EndX && libArc.StartY == libArc.EndY)
                {
                    return null;
                }
                ISch_EllipticalArc result =
                    (ISch_EllipticalArc)GlobalVars.SchServer.SchObjectFactory(TObjectId.eEllipticalArc,
                        TObjectCreationMode.eCreateObject);
                if (result == null)
                {
                    return null;
                }
                Location.X = DboToSchAdjustX(libArc.BoundBoxLeft + (libArc.BoundBoxRight - libArc.BoundBoxLeft) / 2);
                Location.Y = DboToSchAdjustY(libArc.BoundBoxTop + (libArc.BoundBoxBott - libArc.BoundBoxTop) / 2);
                result.SetState_Location(Location);
                Radius = Math.Abs(libArc.BoundBoxRight - libArc.BoundBoxLeft) / 2;
                secondaryRadius = Math.Abs(libArc.BoundBoxBott - libArc.BoundBoxTop) / 2;
                result.SetState_Radius(DboToSchAdjustLen(Radius));
                result.SetState_SecondaryRadius(DboToSchAdjustLen(secondaryRadius));
                result.SetState_LineWidth(IncreasedLineWidth((TSize)libArc.LineWidth));
                int param1 = DboToSchAdjustX(libArc.StartX) - result.GetState_Location().X;
                int param2 = DboToSchAdjustY(libArc.StartY) - result.GetState_Location().Y;
                result.SetState_StartAngle(RadToDeg((float)Math.Atan2(param2, param1)));
                param1 = DboToSchAdjustX(libArc.EndX) - result.GetState_Location().X;
                param2 = DboToSchAdjustY(libArc.EndY) - result.GetState_Location().Y;
                result.SetState_EndAngle(RadToDeg((float)Math.Atan2(param2, param1)));
                if (aArc.Color != cNoColor)
                {
                    result.SetState_Color(SchUtils.AdjustColor(aArc.Color));
                }
                return result;
            }

            /// <summary>
            /// Single-line text becomes a label, and text containing any CR or LF becomes a text
            /// frame.
            /// </summary>
            protected virtual ISch_GraphicalObject ImportCommentText(TDboObject aCommentText)
            {
                TDboLibCommentText libCommentText;
                // Normalises every line break to CRLF via a placeholder: CRLF, lone CR and lone LF
                // all become CRLF, so "a\rb\nc" becomes "a\r\nb\r\nc". Any "~^~" already in the
                // text also turns into CRLF.
                static string CORRECT_STR_CR(string aText)
                {
                    return aText.Replace("\r\n", "~^~", StringComparison.InvariantCulture)
                        .Replace("\r", "~^~", StringComparison.InvariantCulture)
                        .Replace("\n", "~^~", StringComparison.InvariantCulture)
                        .Replace("~^~", "\r\n", StringComparison.InvariantCulture);
                }
                // Counts lines as 1 plus each '\n' that is not the last character, so "a\r\nb"
                // gives 2 while "a\r\n" gives 1.
                static int GET_STR_COUNT_OF_TXT(string aText)
                {
                    int count = 1;
                    for (int i = 1, len = aText.Length; i < len; i++)
                    {
                        if (aText[i - 1] == '\n')
                        {
                            count++;
                        }
                    }
                    return count;
                }
                // The font lookup follows the visible-property pattern but with the comment
                // default font, and the font stays unchanged if neither maps. If font size times
                // line count exceeds the box height, the Dbo box bottom itself is moved down by
                // the difference, for example top 0, bottom 20, size 10 and three lines give
                // bottom 30. A real color sets the text color; otherwise the frame color gets the
                // default.
                ISch_TextFrame ImportCommentTextAsTextFrame()
                {
                    TLocation Location;
                    TLocation Corner;
                    ISch_TextFrame result =
                        (ISch_TextFrame)GlobalVars.SchServer.SchObjectFactory(TObjectId.eTextFrame,
                            TObjectCreationMode.eCreateObject);
                    if (result == null)
                    {
                        return null;
                    }
                    int fontID = -1;
                    TDboFont font = Design.DboLibrary.Fonts[(libCommentText.FontID & 0xFFFF) - 1];
                    if (font != null)
                    {
                        fontID = SchUtils.GetFontID(font.LogFont, true);
                    }
                    if (fontID < 0)
                    {
                        font = Design.DboLibrary.DefaultFonts[TDboDefFont.TDboDefFontComment];
                        if (font != null)
                        {
                            fontID = SchUtils.GetFontID(font.LogFont, true);
                        }
                    }
                    if (fontID >= 0)
                    {
                        result.SetState_FontId(fontID);
                    }
                    result.SetState_Text(CORRECT_STR_CR(libCommentText.Txt));
                    int txtHeight =
                        ((GlobalVars.SchServer.GetState_FontManager().GetState_Size(result.GetState_FontId())) *
                         GET_STR_COUNT_OF_TXT(result.GetState_Text()));
                    if (txtHeight > libCommentText.BoundBoxBott - libCommentText.BoundBoxTop)
                    {
                        libCommentText.BoundBoxBott = libCommentText.BoundBoxBott +
                                                      (txtHeight -
                                                       (libCommentText.BoundBoxBott - libCommentText.BoundBoxTop));
                    }
                    Location.X = DboToSchAdjustX(libCommentText.BoundBoxLeft);
                    Location.Y = DboToSchAdjustY(libCommentText.BoundBoxTop);
                    Corner.X = DboToSchAdjustX(libCommentText.BoundBoxRight);
                    Corner.Y = DboToSchAdjustY(libCommentText.BoundBoxBott);
                    if (NeedAdjustColor(aCommentText.Color))
                    {
                        result.SetState_TextColor(SchUtils.AdjustColor(aCommentText.Color));
                    }
                    else
                    {
                        result.SetState_Color(cDefaultDratatiaColor);
                    }
                    result.SetState_Location(Location);
                    result.SetState_Corner(Corner);
                    result.SetState_IsSolid(false);
                    return result;
                }
                // Single-line label placed at the box's top-left. Inside a library container
                // rotation comes from the resolved font's escapement (0 if no font) with scaled
                // left and top values; elsewhere the comment text's own rotation is used.
                ISch_Label ImportCommentTextAsLabel()
                {
                    TLocation Location;
                    ISch_Label schLabel =
                        (ISch_Label)GlobalVars.SchServer.SchObjectFactory(TObjectId.eLabel,
                            TObjectCreationMode.eCreateObject);
                    if (schLabel == null)
                    {
                        return null;
                    }
                    int fontID = -1;
                    TDboFont font = Design.DboLibrary.Fonts[(libCommentText.FontID & 0xFFFF) - 1];
                    if (font != null)
                    {
                        fontID = SchUtils.GetFontID(font.LogFont, true);
                    }
                    if (fontID < 0)
                    {
                        font = Design.DboLibrary.DefaultFonts[TDboDefFont.TDboDefFontComment];
                        if (font != null)
                        {
                            fontID = SchUtils.GetFontID(font.LogFont, true);
                        }
                    }
                    if (fontID >= 0)
                    {
                        schLabel.SetState_FontId(fontID);
                    }
                    schLabel.SetState_Text(libCommentText.Txt);
                    if (NeedAdjustColor(aCommentText.Color))
                    {
                        schLabel.SetState_Color(SchUtils.AdjustColor(aCommentText.Color));
                    }
                    else
                    {
                        schLabel.SetState_Color(cDefaultDratatiaColor);
                    }
                    Location.X = DboToSchAdjustX(libCommentText.BoundBoxLeft);
                    Location.Y = DboToSchAdjustY(libCommentText.BoundBoxTop);
                    schLabel.SetState_Location(Location);
                    if (Container != null && Container.GetState_ObjectId() == TObjectId.eSchLib)
                    {
                        SchUtils.AdjustTextRotLIB(schLabel, GetFontRotation(font), DboToSchAdjustLen(libCommentText.BoundBoxLeft),
                            DboToSchAdjustLen(libCommentText.BoundBoxTop));
                    }
                    else
                    {
                        SchUtils.AdjustTextRotSCH(schLabel, (int)aCommentText.Rotation);
                    }
                    return schLabel;
                }
                if (aCommentText is TDboLibCommentText)
                {
                    libCommentText = (TDboLibCommentText)aCommentText;
                }
                else if (aCommentText is TDboCommentText)
                {
                    libCommentText = ((TDboCommentText)aCommentText).LibCommentText;
                }
                else
                {
                    throw new Exception("Object isn't a CommentText.");
                }

                ISch_GraphicalObject result;

                // IndexOf(...) + 1 > 0 is true exactly when the character occurs somewhere in the
                // text.
                if (libCommentText.Txt.IndexOf('\r') + 1 > 0 || libCommentText.Txt.IndexOf('\n') + 1 > 0)
                {
                    result = ImportCommentTextAsTextFrame();
                }
                else
                {
                    result = ImportCommentTextAsLabel();
                }
                return result;
            }

            /// <summary>
            /// Requires Document, because the temporary image file sits next to the document (or
            /// under a fixed base path in test mode). Location uses the box bottom and Corner the
            /// top. Compressed formats are tried in turn with the signature passed alongside each
            /// extension (jpg, then gif, then png), and a plain bitmap file is written when none
            /// matches. The image is marked embedded and the temporary file is then deleted.
            /// </summary>
            protected virtual ISch_Image ImportBitmap(TDboObject aBitmap)
            {
                if (Document == null)
                    throw new InvalidOperationException("Document is not set");
                TDboLibBitmap libBitmap;
                TLocation Location;
                TLocation Corner;
                string FileName;
                ISch_Image result =
                    (ISch_Image)GlobalVars.SchServer.SchObjectFactory(TObjectId.eImage, TObjectCreationMode.eCreateObject);
                if (result == null)
                {
                    return null;
                }
                if (aBitmap is TDboLibBitmap)
                {
                    libBitmap = (TDboLibBitmap)aBitmap;
                }
                else if (aBitmap is TDboBitmap)
                {
                    libBitmap = ((TDboBitmap)aBitmap).LibBitmap;
                }
                else
                {
                    throw new Exception("Object isn't a Bitmap.");
                }
                Location.X = DboToSchAdjustX(libBitmap.BoundBoxLeft);
                Location.Y = DboToSchAdjustY(libBitmap.BoundBoxBott);
                Corner.X = DboToSchAdjustX(libBitmap.BoundBoxRight);
                Corner.Y = DboToSchAdjustY(libBitmap.BoundBoxTop);
                result.SetState_Location(Location);
                result.SetState_Corner(Corner);
                result.SetState_KeepAspect(false);
                result.SetState_LineWidth(0);
                result.SetState_IsSolid(false);
                result.SetState_Transparent(false);
                if (DXP.GlobalVars.ClientAPIAgile.StartedInTestMode())
                    FileName = GetNextUniqueName(@"C:\Image");
                else
                    FileName = GetNextUniqueName(Path.Combine(StringUtils.Unnull(Path.GetDirectoryName(Document.GetState_DocumentName())), "Image"));
                if (!libBitmap.TryExtractCompressedGraphic(FileName + ".jpg", "\u00FF\u00D8"))
                {
                    if (!libBitmap.TryExtractCompressedGraphic(FileName + ".gif", "GIF89a"))
                    {
                        if (!libBitmap.TryExtractCompressedGraphic(FileName + ".PNG", "\u0089PNG"))
                        {
                            FileName = FileName + ".bmp";
                            libBitmap.ExtractBitmap(FileName);
                        }
                        else
                        {
                            FileName = FileName + ".png";
                        }
                    }
                    else
                    {
                        FileName = FileName + ".gif";
                    }
                }
                else
                {
                    FileName = FileName + ".jpg";
                }
                result.SetState_FileName(FileName);
                result.SetState_EmbedImage(true);
                File.Delete(FileName);
                return result;
            }

            /// <summary>
            /// Same conversion as ImportPolyLine: library or placed Bezier only, width stepped up
            /// one size, style codes above 2 shifted down by 2, 1-based vertices. A color is
            /// applied only when it is not cNoColor.
            /// </summary>
            protected virtual ISch_Bezier ImportBezier(TDboObject aBezier)
            {
                TDboLibBezier libBezier;
                TDboVertex dboVertex;
                TLocation Location;
                ISch_Bezier result =
                    (ISch_Bezier)GlobalVars.SchServer.SchObjectFactory(TObjectId.eBezier, TObjectCreationMode.eCreateObject);
                if (result == null)
                {
                    return null;
                }
                if (aBezier is TDboLibBezier)
                {
                    libBezier = (TDboLibBezier)aBezier;
                }
                else if (aBezier is TDboBezier)
                {
                    libBezier = ((TDboBezier)aBezier).LibBezier;
                }
                else
                {
                    throw new Exception("Object isn't a Bezier.");
                }
                result.SetState_LineWidth((TSize)libBezier.LineWidth);
                result.SetState_LineWidth(IncreasedLineWidth(result.GetState_LineWidth()));
                if (libBezier.LineStyle > 2)
                {
                    result.SetState_LineStyle((TLineStyle)(libBezier.LineStyle - 2));
                }
                else
                {
                    result.SetState_LineStyle((TLineStyle)libBezier.LineStyle);
                }
                result.SetState_VerticesCount(libBezier.Vertices.Count);
                for (int i = 0, cnt = libBezier.Vertices.Count; i < cnt; i++)
                {
                    dboVertex = libBezier.Vertices[i];
                    Location.X = DboToSchAdjustX(dboVertex.X);
                    Location.Y = DboToSchAdjustY(dboVertex.Y);
                    result.SetState_Vertex(i + 1, Location);
                }
                if (aBezier.Color != cNoColor)
                {
                    result.SetState_Color(SchUtils.AdjustColor(aBezier.Color));
                }
                return result;
            }

            /// <summary>
            /// Works only when the container is a library with a current component; otherwise
            /// nothing happens. The symbol's own primitives are imported straight into that
            /// component with offsets set to the symbol location (Y negated) and fCurrentObject set
            /// for color handling. Both are put back afterwards, with fCurrentObject cleared to
            /// null. The method returns null, so the caller's AddObjectToContainer adds nothing
            /// more.
            /// </summary>
            protected virtual ISch_Symbol ImportLibIEEESymbol(TDboLibIEEE aIEEESymbol)
            {
                ISch_Symbol result = null;
                ISch_Lib lib = Container as ISch_Lib;
                if (lib == null)
                {
                    return result;
                }
                ISch_Component schComp = lib.GetState_Current_SchComponent();
                if (schComp == null)
                {
                    return result;
                }
                var tmpOffsetX = fOffsetX;
                var tmpOffsetY = fOffsetY;
                fOffsetX = aIEEESymbol.LocationX;
                fOffsetY = -aIEEESymbol.LocationY;
                fCurrentObject = aIEEESymbol;
                try
                {
                    ImportGraphicalPrimitives(aIEEESymbol.GrInsts, schComp);
                }
                finally
                {
                    fCurrentObject = null;
                }
                fOffsetX = tmpOffsetX;
                fOffsetY = tmpOffsetY;
                return result;
            }

            /// <summary>
            /// The raw value is cut to its low 16 bits by the UInt16 cast and passed through SignX;
            /// fOffsetX is added after that and before scaling. With offset 100 and a SignX result
            /// of 50, the value scaled is 150.
            /// </summary>
            protected virtual int DboToSchAdjustX(int x)
            {
                return DboToSchAdjustLen(fOffsetX + SchUtils.SignX((UInt16)x));
            }

            protected virtual int DboToSchAdjustY(int y)
            {
                return DboToSchAdjustLen(fOffsetY + SchUtils.SignY((UInt16)y));
            }

            /// <summary>
            /// With a positive pin-to-pin spacing preference, a length is divided by 10, multiplied
            /// by the spacing and rounded with Math.Round's default to-even rule: 25 with spacing
            /// 100 gives 250, and 15 with spacing 3 gives 4.5, which rounds to 4. Otherwise
            /// SchUtils.ConvertToInternalCoord decides the scale.
            /// </summary>
            protected virtual int DboToSchAdjustLen(int len)
            {
                int result;
                if (Pref != null && Pref.Get_PinToPinSpacing() > 0)
                {
                    result = (int)(Math.Round(((double)len) / 10 * Pref.Get_PinToPinSpacing()));
                }
                else
                {
                    result = SchUtils.ConvertToInternalCoord(len);
                }
                return result;
            }

            /// <summary>
            /// Stores the target document and container alongside the base settings; both may be
            /// null, but ImportBitmap throws without a document and the library-only paths do
            /// nothing without a library container.
            /// </summary>
            public TSCHCommonImporter(TDboBaseDesign aDesign, IDratatiaImporterOption aPref, ILogSection aLogSection,
                ISch_Document aDocument, ISch_BasicContainer aContainer) : base(aDesign, aPref, aLogSection)
            {
                fDocument = aDocument;
                fContainer = aContainer;
            }

            public ISch_Document Document
            {
                get { return fDocument; }
            }

            public ISch_BasicContainer Container
            {
                get { return fContainer; }
            }
        }
    }
}
