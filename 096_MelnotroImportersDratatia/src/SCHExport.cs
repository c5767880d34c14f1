/*
 * Converts the objects of a schematic sheet or library container into design objects of the Dbo
 * model. TSCHExporter holds the target design and copies fonts into a Dbo font list.
 * TSCHCommonExporter walks its container with schematic iterators and gathers objects by kind. It
 * hands each primitive to a virtual Export* method, which builds the matching Dbo object and fills
 * it through shared helpers for coordinates, colours, line widths and line styles. The text
 * exports register font ids in the shared Gv_FontTableManager table that ExportFonts later reads.
 * The hollow-rectangle option is read from an INI file once, at construction.
 */
using System;
using System.Collections.Generic;
using System.IO;

using static Melnotro.Importers.Dratatia.Manage_FontTable;

using Melnotro.Importers.Common.Collections;
using Melnotro.Importers.Common.Utils;

namespace Melnotro.Importers.Dratatia
{
    //
    // Summary
    // description: Object and Library component names should not contain the following characters:
    //              / \ : ; * ? " < > | = , .
    //              These characters need to be replaced with valid alternatives.
    public static class SCHExport
    {
        /// <summary>
        /// The object-id set that ExportGraphicalPrimitives passes to GetAllObjects as its filter.
        /// Only kinds that also have a case in that method's switch come out as Dbo objects.
        /// </summary>
        public static readonly Rt_Schematic.TObjectSet cGraphicalObjectKinds;

        /// <summary>
        /// Replaces each of the thirteen characters in the set below with an underscore and keeps
        /// every other character, so the length never changes. For example, "R1/A.B" becomes
        /// "R1_A_B". An empty name gives an empty string, and a null name throws when ToCharArray
        /// is called.
        /// </summary>
        public static string NormalizeComponentName(string aName)
        {
            char[] charArray = aName.ToCharArray();

            // The set is rebuilt on every call; it holds exactly the characters listed in the
            // class summary.
            CharSet nonCADChars = CharSet.CreateInstance(new[]{'/','\\',':',';','*','?','\"','<','>','|', '=', ',', '.'});

            // The index runs from 1 to Length and each access uses i-1, so every position from 0
            // to Length-1 is visited once.
            for (int i = 1; i <= charArray.Length; i++)
            {
                if (nonCADChars.Contains(charArray[i-1]))
                {
                    charArray[i-1] = '_';
                }
            }

            return new string(charArray);
        }

        /// <summary>
        /// The base for exporters that write into one Dbo design. A subclass implements RunExport
        /// and reaches the target design through the Design property.
        /// </summary>
        public abstract class TSCHExporter
        {
      
            /// <summary>
            /// The design that all exported Dbo objects are built into. It is set once by the
            /// constructor and exposed read-only through Design.
            /// </summary>
            private DboBaseObjects.TDboBaseDesign fDesign;

            /// <summary>
            /// The entry point a concrete exporter implements to run a whole export.
            /// </summary>
            public abstract void RunExport();

            /// <summary>
            /// Rebuilds aFonts from the shared font table. Each entry in Gv_FontTableManager is a
            /// schematic font id, and the font manager's spec for that id is appended. The text
            /// exports add ids to that table through AddFontId, so fonts registered after this call
            /// are missing from aFonts. Call it after the primitives that use fonts have been
            /// exported.
            /// </summary>
            protected void ExportFonts(DboBaseObjects.TDboFontList aFonts)
            {
                // These locals are passed by ref to GetFontSpec, and C# requires ref arguments to
                // be definitely assigned, hence the initial values. They are reused for every
                // font.
                int LFontCount = 0;           // # fonts in DXP
                int LFontId = 0;
                int lSizeInPoints = 0;
                int lRotation = 0;
                bool UnderlineStyle = false;
                bool StrikeoutStyle = false;
                bool sItalicStyle = false;
                bool sBoldStyle = false;
                string LFontStyle = "";
                // read out fonts
                aFonts.Clear();

                // The count is read once before the loop, so ids added to the table while the loop
                // runs are not visited.
                LFontCount = Gv_FontTableManager.Count;
                for (int i = 0; i < LFontCount; i++)
                {
                    LFontId = Gv_FontTableManager[i];

                    // Ids at or beyond the font manager's FontCount are skipped without any error.
                    // Each such skip leaves aFonts one entry shorter than the table.
                    if (LFontId < SCH.GlobalVars.SchServer.GetState_FontManager().GetState_FontCount())
                    {
                        // GetFontSpec fills the seven ref locals with that font's size, rotation,
                        // style flags and name. AddFont then copies those values in the same
                        // order.
                        SCH.GlobalVars.SchServer.GetState_FontManager().GetFontSpec(LFontId, ref lSizeInPoints, ref lRotation, ref sItalicStyle, ref sBoldStyle, ref UnderlineStyle, ref StrikeoutStyle, ref LFontStyle);
                        aFonts.AddFont(lSizeInPoints, lRotation, sItalicStyle, sBoldStyle, UnderlineStyle, StrikeoutStyle, LFontStyle);
                    }
                }
            }

            /// <summary>
            /// Stores the target design. No other state is set up here.
            /// </summary>
            public TSCHExporter(DboBaseObjects.TDboBaseDesign aDesign)
            {
                fDesign = aDesign;
            }

            public DboBaseObjects.TDboBaseDesign Design
            {
                get
                {
                    return fDesign;
                }
            }
        }

        /// <summary>
        /// Exports the contents of one schematic container. GetAllObjects collects objects of
        /// chosen kinds, and ExportPins and ExportGraphicalPrimitives turn them into Dbo pins and
        /// graphic instances. Each Export* method is virtual, and so are CreateDboObjectForKind and
        /// the three SchToDbo coordinate helpers, so a subclass can change the target object kinds
        /// or the coordinate origin without rewriting the walk.
        /// </summary>
        public abstract class TSCHCommonExporter : SCHExport.TSCHExporter
        {
            /// <summary>
            /// The sheet, library or component whose children are exported. GetAllObjects iterates
            /// it. GetHiddenPinsForLibComponent acts only when it is an ISch_Lib, and part
            /// filtering applies only when it is an ISch_Component.
            /// </summary>
            private Rt_Schematic.ISch_BasicContainer fContainer;
            /// <summary>
            /// Filled from the INI file in the constructor. ExportRectangle is the only reader, and
            /// a true value forces plain rectangles to be transparent.
            /// </summary>
            private bool fHollowRectangles;

            /// <summary>
            /// Reads the ExportHollowRectangles key of the "DrataTia Translator" section from
            /// Advsch.Ini in the application-data folder. It runs once per exporter, so later edits
            /// to the file have no effect on an existing instance.
            /// </summary>
            private void ReadHollowRectanglesFromIni()
            {
                string FIniFile = DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroApplicationData() + "\\Advsch.Ini";
                RT_ClientServerInterface.IOptionsReader iniFile = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile(FIniFile);

                // True is the fallback when the key or file is absent. With that default, every
                // plain rectangle is exported unfilled.
                fHollowRectangles = iniFile.ReadBoolean("DrataTia Translator", "ExportHollowRectangles", true);
            }

            /// <summary>
            /// Maps the schematic line size to a Dbo width selection. Small gives the smallest
            /// width, Medium gives small and Large gives medium, so each size moves one step
            /// thinner. The result is returned as an int.
            /// </summary>
            private int GetLineWidth(int aLineWidth)
            {
                int result = 0;
                switch (aLineWidth)
                {
                    case (int)Rt_Schematic.TSchematicLineSize.eSchLineSize_Small:
                        result = (int)DboGraphicObjects.TWidthSelection.cSmallestWidth;
                        break;
                    case (int)Rt_Schematic.TSchematicLineSize.eSchLineSize_Medium:
                        result = (int)DboGraphicObjects.TWidthSelection.cSmall;
                        break;
                    case (int)Rt_Schematic.TSchematicLineSize.eSchLineSize_Large:
                        result = (int)DboGraphicObjects.TWidthSelection.cMedium;
                        break;
                    // Any other value above Small, such as one beyond Large, is treated as medium.
                    // A value at or below Small that matched no case keeps the result of 0.
                    default:
                        if (aLineWidth > (int)Rt_Schematic.TSchematicLineSize.eSchLineSize_Small)
                        {
                            result = (int)DboGraphicObjects.TWidthSelection.cMedium;
                        }
                        break;
                }
                return result;
            }

            /// <summary>
            /// Only Dashed and Dotted get a Dbo style. Every other value, Solid included, returns
            /// 0. Most callers pass Solid here and therefore always get 0, while ExportLine and
            /// ExportPolyLine pass the object's own style.
            /// </summary>
            private int GetLineStyle(int aLineStyle)
            {
                int result = 0;
                switch (aLineStyle)
                {
                    case (int)Rt_Schematic.TSchematicLineStyle.eSchLineStyle_Dashed:
                        result = (int)DboGraphicObjects.TLineStyleSelection.cDashed;
                        break;
                    case (int)Rt_Schematic.TSchematicLineStyle.eSchLineStyle_Dotted:
                        result = (int)DboGraphicObjects.TLineStyleSelection.cDotted;
                        break;
                }
                return result;
            }
            /// <summary>
            /// When the container is a library, this replaces every pin in aList with the pins of
            /// the library's current component. It keeps only those that belong to the current
            /// part, or to part 0, which is shared by all parts. It changes nothing for non-library
            /// containers. GetAllObjects calls it last, so its result includes these pins whatever
            /// object set was requested.
            /// </summary>
            protected void GetHiddenPinsForLibComponent(System.Collections.Generic.List<Rt_Schematic.ISch_BasicContainer> aList)
            {
                // Appends to aResultList every pin directly under aSchComponent that belongs to
                // the given part and display mode, in iterator order.
                void GetPinsForPartAndMode(Rt_Schematic.ISch_Component aSchComponent, int aPartId, byte aDisplayMode, System.Collections.Generic.List<Rt_Schematic.ISch_BasicContainer> aResultList)
                {
                    Rt_Schematic.ISch_Iterator LSchIterator = aSchComponent.SchIterator_Create();
                    try
                    {
                        // First level only: pins are direct children of the component, so deeper
                        // levels are not searched.
                        LSchIterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);

                        Rt_Schematic.TObjectSet LObjectSet = new Rt_Schematic.TObjectSet(new[] { Rt_Schematic.TObjectId.ePin });
                        LSchIterator.AddFilter_ObjectSet(ref LObjectSet);

                        // The part filter restricts the walk to the primitives of one part in one
                        // display mode, so pins of other parts are not returned here.
                        LSchIterator.AddFilter_PartPrimitives(aPartId, aDisplayMode);
                        Rt_Schematic.ISch_Pin LSchPin = (Rt_Schematic.ISch_Pin)LSchIterator.FirstSchObject();

                        while (LSchPin != null)
                        {
                            aResultList.Add(LSchPin);
                            LSchPin = (Rt_Schematic.ISch_Pin)LSchIterator.NextSchObject();
                        }
                    }
                    finally
                    {
                        // The iterator is destroyed through the same component that created it, in
                        // finally, so an exception during the walk still releases it.
                        aSchComponent.SchIterator_Destroy(ref LSchIterator);
                    }
                }

                // For a sheet or a component container the method returns here and leaves aList
                // untouched.
                Rt_Schematic.ISch_Lib LSchLib = fContainer as Rt_Schematic.ISch_Lib;
                if (LSchLib == null)
                {
                    return;
                }

                // Pins are removed before the current component is checked. A library with no
                // current component therefore ends with no pins in aList at all.
                aList.RemoveAll(item => item.GetState_ObjectId() == Rt_Schematic.TObjectId.ePin);
                Rt_Schematic.ISch_Component LSchComponent = LSchLib.GetState_Current_SchComponent();

                // Null means the library has no current component, so there are no pins to add
                // back.
                if (LSchComponent == null)
                {
                    return;
                }

                System.Collections.Generic.List<Rt_Schematic.ISch_BasicContainer> LList = new System.Collections.Generic.List<Rt_Schematic.ISch_BasicContainer>();
                // The component's current part id and display mode decide which pins are gathered.
                GetPinsForPartAndMode(LSchComponent, LSchComponent.GetState_CurrentPartID(), LSchComponent.GetState_DisplayMode(), LList);

                int LCount = LList.Count;
                {
                    int i = 0;
                    for (; i < LCount; i++)
                    {
                        // IndexOf uses reference equality for these interfaces unless the
                        // implementation overrides Equals, and it skips a pin already present in
                        // aList. After the RemoveAll above, that can only match a pin appended
                        // earlier in this same loop.
                        if (aList.IndexOf(LList[i]) == -1)
                        {
                            Rt_Schematic.ISch_Pin LPin = LList[i] as Rt_Schematic.ISch_Pin;
                            if (LPin != null)
                            {
                                // The owner part check keeps pins owned by the current part, or by
                                // part 0. It is applied again here even though the iterator
                                // already filtered by part.
                                if (LPin.GetState_OwnerPartId() == LSchComponent.GetState_CurrentPartID() || LPin.GetState_OwnerPartId() == 0)
                                {
                                    aList.Add(LPin);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Fills aList with the objects of fContainer whose ids are in aObjectSet, searching to
            /// the given depth, and then adjusts the pins for library containers. Any previous
            /// contents of aList are discarded first. A null container leaves the list empty.
            /// </summary>
            protected virtual void GetAllObjects(System.Collections.Generic.List<Rt_Schematic.ISch_BasicContainer> aList, Rt_Schematic.TObjectSet aObjectSet, Rt_Schematic.TIterationDepth aIterationLvl)
            {
                // Cleared first, so the caller can pass a reused list and still get only this
                // call's objects.
                aList.Clear();

                Rt_Schematic.ISch_BasicContainer LSchObject = fContainer;
                // A null container returns here, before GetHiddenPinsForLibComponent, so no pins
                // are added either.
                if (LSchObject == null)
                {
                    return;
                }
                {
                    Rt_Schematic.ISch_BasicContainer LContainer = LSchObject;
                    Rt_Schematic.ISch_Iterator LSchIterator = LContainer.SchIterator_Create();
                    try
                    {
                        {
                            Rt_Schematic.TObjectSet LObjectSet = aObjectSet;
                            LSchIterator.AddFilter_ObjectSet(ref LObjectSet);
                        }

                        // ExportPins passes eIterateAllLevels and ExportGraphicalPrimitives passes
                        // eIterateFirstLevel. Depth alone decides whether nested objects are
                        // reached.
                        LSchIterator.SetState_IterationDepth(aIterationLvl);
                        // When the container is a component, only the primitives of its current
                        // part and display mode are walked, the same rule the pin gathering uses.
                        Rt_Schematic.ISch_Component LSchComponent = LSchObject as Rt_Schematic.ISch_Component;
                        if (LSchComponent != null)
                        {
                            LSchIterator.AddFilter_PartPrimitives(LSchComponent.GetState_CurrentPartID(), LSchComponent.GetState_DisplayMode());
                        }
                        LSchObject = LSchIterator.FirstSchObject();
                        while (LSchObject != null)
                        {
                            // Each object's id is checked against aObjectSet again after the
                            // iterator's own filter, so only kinds in the set reach aList.
                            if (aObjectSet.ContainsValue(LSchObject.GetState_ObjectId()))
                            {
                                aList.Add(LSchObject);
                            }
                            LSchObject = LSchIterator.NextSchObject();
                        }
                    }
                    finally
                    {
                        // Destroyed through LContainer, which still refers to the container.
                        // LSchObject has been reassigned to iterated objects by this point and can
                        // end as null.
                        LContainer.SchIterator_Destroy(ref LSchIterator);
                    }
                }

                // This runs after the walk, so for a library container any pins just gathered are
                // replaced by the current part's pins, even when aObjectSet did not ask for pins.
                GetHiddenPinsForLibComponent(aList);
            }


            //
            // Summary
            // description: Adjusts the given sch color to use dratatia's colors.
            protected byte AdjustColor(uint aSchColour)
            {
                // dratatia preference colors converted to pcad color index
                uint[] LColors = new uint[]{
                48, 40, 32, 24, 8, 34, 33, 26, 41, 25, 18, 10,
                9, 37, 38, 22, 35, 16, 27, 42, 17, 11, 36, 39,
                30, 23, 20, 19, 44, 43, 0, 3, 2, 1, 29, 13,
                14, 45, 28, 31, 15, 5, 21, 7, 12, 4, 47
            };

                // colors of the schlib colorpalette
                uint[] LSchColors = new uint[]{
                0x000000, 0x000000, 0x000042, 0x000084, 0x0000FF, 0x004100,
                0x004184, 0x008200, 0x008284, 0x0082FF, 0x00FF00, 0x00FF84,
                0x00FFFF, 0x420000, 0x420042, 0x420084, 0x424100, 0x424184,
                0x428200, 0x428284, 0x4282FF, 0x42FF00, 0x840000, 0x840042,
                0x840084, 0x8400FF, 0x844100, 0x848200, 0x848242, 0x848284,
                0x8482FF, 0x84FF00, 0x84FF84, 0x84FFFF, 0xA50000, 0xC68200,
                0xC68284, 0xC6C3C6, 0xFF0000, 0xFF0084, 0xFF00FF, 0xFF8200,
                0xFF8284, 0xFF82FF, 0xFFFF00, 0xFFFF84, 0xFFFFFF
            };

                // LColor is an index into both tables. Each pass below moves it forward, and the
                // final value selects the returned palette byte.
                uint LColor = 0;
                uint LOutputColor = 0;

                // Three passes, from the high byte down. Each pass builds a target from one byte
                // of the input plus the higher bytes of the entry found so far. It then searches
                // on from that entry, so the result is refined one byte at a time.
                for (int i = 2; i >= 0; i--)
                {
                    if (i == 0)
                    {
                        // Last pass: the low byte of the input, with the two upper bytes of the
                        // entry picked by the earlier passes.
                        LOutputColor = (aSchColour & 0xFF) + (LSchColors[(int)LColor] & 0xFFFF00);
                    }
                    else if (i == 1)
                    {
                        // Middle pass: the input's middle byte, with the high byte of the entry
                        // picked by the first pass. The low byte is zero.
                        LOutputColor = (aSchColour & 0xFF00) + (LSchColors[(int)LColor] & 0xFF0000);
                    }
                    else if (i == 2)
                    {
                        // First pass: only the input's high byte, with both lower bytes zero.
                        LOutputColor = (aSchColour & 0xFF0000);
                    }

                    // find the closest color
                    for (uint j = LColor; j <= 45; j++)
                    {
                        // This needs LSchColors to be sorted ascending, which it is. It moves
                        // LColor to the first entry not below the target. If the target is at or
                        // below the first entries, nothing matches and LColor stays where it was,
                        // at 0 on the first pass.
                        if (LSchColors[j] < LOutputColor && LSchColors[j + 1] >= LOutputColor)
                        {
                            LColor = j + 1;
                        }
                    }
                }

                // The index found in LSchColors picks the entry at the same position in LColors.
                // Both arrays have 47 entries, and the search never goes past index 46.
                return (byte)LColors[LColor];
            }

            /// <summary>
            /// Chooses the Dbo object to build for a schematic object id. Some ids share a target:
            /// Arc and EllipticalArc both give an arc, Pie and Polygon a filled graphic, Rectangle
            /// and RoundRectangle a box, and Annotation and TextFrame a comment text. Subclasses
            /// can override it to return wrapper kinds, which each Export* method also accepts.
            /// </summary>
            protected virtual DboBaseObjects.TDboObject CreateDboObjectForKind(Rt_Schematic.TObjectId aKind)
            {
                DboBaseObjects.TDboObject result;
                switch (aKind)
                {
                    case Rt_Schematic.TObjectId.eAnnotation:
                        result = DboGraphicObjects.TDboGraphicInstanceList.ConstructObject(Design, DboObjects.TObjKind.cLibCommentText);
                        break;
                    case Rt_Schematic.TObjectId.eArc:
                        result = DboGraphicObjects.TDboGraphicInstanceList.ConstructObject(Design, DboObjects.TObjKind.cSchArc);
                        break;
                    case Rt_Schematic.TObjectId.eBezier:
                        result = DboGraphicObjects.TDboGraphicInstanceList.ConstructObject(Design, DboObjects.TObjKind.cSchBezier);
                        break;
                    case Rt_Schematic.TObjectId.eEllipse:
                        result = DboGraphicObjects.TDboGraphicInstanceList.ConstructObject(Design, DboObjects.TObjKind.cSchEllipse);
                        break;
                    case Rt_Schematic.TObjectId.eEllipticalArc:
                        result = DboGraphicObjects.TDboGraphicInstanceList.ConstructObject(Design, DboObjects.TObjKind.cSchArc);
                        break;
                    case Rt_Schematic.TObjectId.eImage:
                        result = DboGraphicObjects.TDboGraphicInstanceList.ConstructObject(Design, DboObjects.TObjKind.cSchBitmap);
                        break;
                    case Rt_Schematic.TObjectId.eLine:
                        result = DboGraphicObjects.TDboGraphicInstanceList.ConstructObject(Design, DboObjects.TObjKind.cSchLine);
                        break;
                    case Rt_Schematic.TObjectId.ePie:
                        result = DboGraphicObjects.TDboGraphicInstanceList.ConstructObject(Design, DboObjects.TObjKind.cSchFilledGraphic);
                        break;
                    case Rt_Schematic.TObjectId.ePolygon:
                        result = DboGraphicObjects.TDboGraphicInstanceList.ConstructObject(Design, DboObjects.TObjKind.cSchFilledGraphic);
                        break;
                    case Rt_Schematic.TObjectId.ePolyLine:
                        result = DboGraphicObjects.TDboGraphicInstanceList.ConstructObject(Design, DboObjects.TObjKind.cSchPolyline);
                        break;
                    case Rt_Schematic.TObjectId.eRectangle:
                        result = DboGraphicObjects.TDboGraphicInstanceList.ConstructObject(Design, DboObjects.TObjKind.cSchBox);
                        break;
                    case Rt_Schematic.TObjectId.eRoundRectangle:
                        result = DboGraphicObjects.TDboGraphicInstanceList.ConstructObject(Design, DboObjects.TObjKind.cSchBox);
                        break;
                    case Rt_Schematic.TObjectId.eLabel:
                        result = DboGraphicObjects.TDboGraphicInstanceList.ConstructObject(Design, DboObjects.TObjKind.cSchPolyline);
                        break;
                    case Rt_Schematic.TObjectId.eTextFrame:
                        result = DboGraphicObjects.TDboGraphicInstanceList.ConstructObject(Design, DboObjects.TObjKind.cLibCommentText);
                        break;
                    // Unmapped ids give null. The calling Export* method then fails both of its
                    // type tests and throws, so a new id needs a case here before it can be
                    // exported.
                    default:
                        result = null;
                        break;
                }
                return result;
            }

            /// <summary>
            /// Copies the parameters of a component, pin, implementation or port onto
            /// aDboBaseObject. Visible ones are placed relative to aOrigin. For a component,
            /// parameters named Comment or Value are left out.
            /// </summary>
            protected void ExportParameters(DboObjects.TDboBaseObject aDboBaseObject, Rt_Schematic.ISch_BasicContainer aSchObject, rt_basic.TLocation aOrigin)
            {
                // Only these four object ids carry exported parameters. Every other kind returns
                // at once without touching aDboBaseObject.
                bool isLibComponent = aSchObject.GetState_ObjectId() == Rt_Schematic.TObjectId.eSchComponent
                                      || aSchObject.GetState_ObjectId() == Rt_Schematic.TObjectId.ePin
                                      || aSchObject.GetState_ObjectId() == Rt_Schematic.TObjectId.eImplementation
                                      || aSchObject.GetState_ObjectId() == Rt_Schematic.TObjectId.ePort;

                // The object must also be a graphical object. An object with one of these ids that
                // is not graphical is skipped too.
                if (!isLibComponent || !(aSchObject is Rt_Schematic.ISch_GraphicalObject))
                {
                    return;
                }
                // SchUtils gathers the parameters; null entries in the list are tolerated by the
                // check below.
                List<Rt_Schematic.ISch_Parameter> lSchParamList = SchUtils.GetState_AllParameters(aSchObject);
                for (int i = 0, LCount = lSchParamList.Count; i < LCount; i++)
                {
                    Rt_Schematic.ISch_Parameter LSchParameter = lSchParamList[i];
                    if (LSchParameter != null)
                    {
                        // In the condition below, && binds tighter than ||. So a non-component
                        // passes every parameter, and a component passes a parameter only when its
                        // name matches neither "Comment" nor "Value", compared without regard to
                        // case. Both comparisons are made against the parameter's name.
                        System.String LName = LSchParameter.GetState_Name();
                        System.String LText = LSchParameter.GetState_Name();
                        //Don't export/save comment and value parameter for component in schematic
                        //because they are exported/saved in separeted fields. 
                        if (aSchObject.GetState_ObjectId() != Rt_Schematic.TObjectId.eSchComponent
                            || !DXP.StringUtils.SameText("Comment", LName)
                            && !DXP.StringUtils.SameText("Value", LText))
                        {
                            // ExportParameter is virtual, so a subclass can change how each
                            // property is written without changing this filtering.
                            ExportParameter(aDboBaseObject, aOrigin, LSchParameter);
                        }
                    }
                }
            }

            /// <summary>
            /// Exports every pin found anywhere under the container and appends the resulting Dbo
            /// pins to aPins, in the order GetAllObjects returns them.
            /// </summary>
            protected void ExportPins(DboObjects.TDboPinList aPins)
            {
                DboObjects.TDboPin LPin;
                List<Rt_Schematic.ISch_BasicContainer> LList = new List<Rt_Schematic.ISch_BasicContainer>();
                // For a library container, GetAllObjects replaces the pins it found with the
                // current part's pins, so only those pins are exported.
                GetAllObjects(LList, new Rt_Schematic.TObjectSet(new [] { Rt_Schematic.TObjectId.ePin }),Rt_Schematic.TIterationDepth.eIterateAllLevels);

                for (int i = 0, LCount = LList.Count; i < LCount; i++)
                {
                    Rt_Schematic.ISch_Pin LSchPin = LList[i] as Rt_Schematic.ISch_Pin;
                    if (LSchPin != null)
                    {
                        // ExportPin returns null only for a null pin, so in practice every
                        // collected pin is added.
                        LPin = ExportPin(LSchPin);
                        if (LPin != null)
                        {
                            aPins.Add(LPin);
                        }
                    }
                }
            }

            /// <summary>
            /// Exports the first-level primitives of the container into aList, one Dbo object per
            /// supported primitive, in iterator order.
            /// </summary>
            protected void ExportGraphicalPrimitives(DboGraphicObjects.TDboGraphicInstanceList aList)
            {
                DboBaseObjects.TDboObject LGraphicPrimitive;
                List<Rt_Schematic.ISch_BasicContainer> LList = new List<Rt_Schematic.ISch_BasicContainer>();
                // With a library container, the pins that GetAllObjects appends also reach this
                // list. They hit no case in the switch below and are dropped.
                GetAllObjects(LList, cGraphicalObjectKinds, Rt_Schematic.TIterationDepth.eIterateFirstLevel);
                for (int i = 0, LCount = LList.Count; i < LCount; i++)
                {
                    LGraphicPrimitive = null;
                    Rt_Schematic.ISch_BasicContainer LSchObject = LList[i];
                    if (LSchObject != null)
                    {
                        // Each case casts to the interface matching its id. An object whose id is
                        // not listed, a pin for example, leaves LGraphicPrimitive null.
                        switch (LSchObject.GetState_ObjectId())
                        {
                            case Rt_Schematic.TObjectId.eAnnotation:
                                LGraphicPrimitive = ExportAnnotation((Rt_Schematic.ISch_Label)LSchObject);
                                break;
                            case Rt_Schematic.TObjectId.eTextFrame:
                                LGraphicPrimitive = ExportTextFrame((Rt_Schematic.ISch_TextFrame)LSchObject);
                                break;
                            case Rt_Schematic.TObjectId.eArc:
                                LGraphicPrimitive = ExportArc((Rt_Schematic.ISch_Arc)LSchObject);
                                break;
                            case Rt_Schematic.TObjectId.eBezier:
                                LGraphicPrimitive = ExportBezier((Rt_Schematic.ISch_Bezier)LSchObject);
                                break;
                            case Rt_Schematic.TObjectId.eEllipse:
                                LGraphicPrimitive = ExportEllipse((Rt_Schematic.ISch_Ellipse)LSchObject);
                                break;
                            case Rt_Schematic.TObjectId.eEllipticalArc:
                                LGraphicPrimitive = ExportEllipticalArc((Rt_Schematic.ISch_EllipticalArc)LSchObject);
                                break;
                            case Rt_Schematic.TObjectId.eImage:
                                LGraphicPrimitive = ExportImage((Rt_Schematic.ISch_Image)LSchObject);
                                break;
                            case Rt_Schematic.TObjectId.eLine:
                                LGraphicPrimitive = ExportLine((Rt_Schematic.ISch_Line)LSchObject);
                                break;
                            case Rt_Schematic.TObjectId.ePie:
                                LGraphicPrimitive = ExportPie((Rt_Schematic.ISch_Pie)LSchObject);
                                break;
                            case Rt_Schematic.TObjectId.ePolygon:
                                LGraphicPrimitive = ExportPolygon((Rt_Schematic.ISch_Polygon)LSchObject);
                                break;
                            case Rt_Schematic.TObjectId.ePolyLine:
                                LGraphicPrimitive = ExportPolyLine((Rt_Schematic.ISch_Polyline)LSchObject);
                                break;
                            case Rt_Schematic.TObjectId.eRectangle:
                                LGraphicPrimitive = ExportRectangle((Rt_Schematic.ISch_Rectangle)LSchObject);
                                break;
                            case Rt_Schematic.TObjectId.eRoundRectangle:
                                LGraphicPrimitive = ExportRoundRectangle((Rt_Schematic.ISch_RoundRectangle)LSchObject);
                                break;
                        }
                    }
                    // Export methods can return null, for example ExportImage when a linked file
                    // is missing, and those primitives are skipped without error.
                    if (LGraphicPrimitive != null)
                    {
                        aList.Add(LGraphicPrimitive);
                    }
                }
            }

            /// <summary>
            /// Builds a comment text from a label. The bounding box comes from its bounding
            /// rectangle, the text sits at the box's top-left, and it takes the label's font, text,
            /// colour and orientation. A null label gives null.
            /// </summary>
            protected virtual DboBaseObjects.TDboObject ExportAnnotation(Rt_Schematic.ISch_Label aAnnotation)
            {
                DboBaseObjects.TDboObject result = null;
                DboGraphicObjects.TDboCommentText LDboGraphicCommentText;
                DboGraphicObjects.TDboLibCommentText LDboLibCommentText;
                Rt_Schematic.ISch_Label LAnnotationObj;

                if (aAnnotation != null)
                {
                    LAnnotationObj = aAnnotation;
                }
                else
                {
                    return result;
                }

                // The object kind comes from the label's own id, so an override of
                // CreateDboObjectForKind decides which of the two comment-text forms is returned.
                result = CreateDboObjectForKind(LAnnotationObj.GetState_ObjectId());
                // The library form is tested first and used directly. A graphic wrapper has its
                // inner LibCommentText filled instead, and the wrapper's own fields are copied
                // from it further down.
                if (result is DboGraphicObjects.TDboLibCommentText)
                {
                    LDboGraphicCommentText = null;
                    LDboLibCommentText = (DboGraphicObjects.TDboLibCommentText)result;
                }
                else if (result is DboGraphicObjects.TDboCommentText)
                {
                    LDboGraphicCommentText = (DboGraphicObjects.TDboCommentText)result;
                    LDboLibCommentText = LDboGraphicCommentText.LibCommentText;
                }
                else
                {
                    // Reached when CreateDboObjectForKind returns null or an unrelated type for
                    // this id.
                    throw new System.Exception("Object isn't a CommentText.");
                }

                {
                    // Min and Max put the corners in order whichever way the rectangle is stored.
                    // Top takes the larger schematic Y before SchToDboAdjustY negates it, because
                    // schematic Y grows upward.
                    Basic.TCoordRect LRect = LAnnotationObj.BoundingRectangle();
                    LDboLibCommentText.BoundBoxLeft = SchToDboAdjustX(Math.Min(LRect.Left, LRect.Right));
                    LDboLibCommentText.BoundBoxTop = SchToDboAdjustY(Math.Max(LRect.Top, LRect.Bottom));
                    LDboLibCommentText.BoundBoxRight = SchToDboAdjustX(Math.Max(LRect.Left, LRect.Right));
                    LDboLibCommentText.BoundBoxBott = SchToDboAdjustY(Math.Min(LRect.Top, LRect.Bottom));
                    // The text anchor is the top-left corner of the converted box.
                    LDboLibCommentText.TxtLocationX = LDboLibCommentText.BoundBoxLeft;
                    LDboLibCommentText.TxtLocationY = LDboLibCommentText.BoundBoxTop;

                    // AddFontId registers the schematic font id in the shared table that
                    // ExportFonts later reads, and its return value is stored as FontID.
                    LDboLibCommentText.FontID = Gv_FontTableManager.AddFontId(LAnnotationObj.GetState_FontId());
                    LDboLibCommentText.Txt = LAnnotationObj.GetState_Text();
                    LDboLibCommentText.Color = AdjustColor(LAnnotationObj.GetState_Color());
                    // The orientation enum value is stored as a byte without any mapping.
                    LDboLibCommentText.Rotation = (byte)LAnnotationObj.GetState_Orientation();
                }

                // For a wrapper, its copy of the box, location, colour and rotation is filled from
                // the inner object. The UInt16 casts are unchecked by default, so a negative value
                // wraps modulo 65536; for example, -100 becomes 65436.
                if (LDboGraphicCommentText != null)
                {
                    LDboGraphicCommentText.BoundingBoxLeft = (System.UInt16)LDboLibCommentText.BoundBoxLeft;
                    LDboGraphicCommentText.BoundingBoxTop = (System.UInt16)LDboLibCommentText.BoundBoxTop;
                    LDboGraphicCommentText.BoundingBoxRight = (System.UInt16)LDboLibCommentText.BoundBoxRight;
                    LDboGraphicCommentText.BoundingBoxBottom = (System.UInt16)LDboLibCommentText.BoundBoxBott;
                    LDboGraphicCommentText.LocationX = (System.UInt16)LDboLibCommentText.TxtLocationX;
                    LDboGraphicCommentText.LocationY = (System.UInt16)LDboLibCommentText.TxtLocationY;
                    LDboGraphicCommentText.Color = LDboLibCommentText.Color;
                    LDboGraphicCommentText.Rotation = ((System.Byte)LDboLibCommentText.Rotation);
                }
                return result;
            }

            /// <summary>
            /// Builds a comment text from a text frame in the same way as ExportAnnotation. The box
            /// here comes from the frame's Location and Corner, and no rotation is set.
            /// </summary>
            protected virtual DboBaseObjects.TDboObject ExportTextFrame(Rt_Schematic.ISch_TextFrame aTextFrame)
            {
                DboBaseObjects.TDboObject result = null;
                DboGraphicObjects.TDboCommentText LDboGraphicCommentText;
                DboGraphicObjects.TDboLibCommentText LDboLibCommentText;
                Rt_Schematic.ISch_TextFrame LTextFrameObj;

                if (aTextFrame != null)
                {
                    LTextFrameObj = aTextFrame;
                }
                else
                {
                    return result;
                }

                result = CreateDboObjectForKind(LTextFrameObj.GetState_ObjectId());
                if (result is DboGraphicObjects.TDboLibCommentText)
                {
                    LDboGraphicCommentText = null;
                    LDboLibCommentText = (DboGraphicObjects.TDboLibCommentText)result;
                }
                else if (result is DboGraphicObjects.TDboCommentText)
                {
                    LDboGraphicCommentText = (DboGraphicObjects.TDboCommentText)result;
                    LDboLibCommentText = LDboGraphicCommentText.LibCommentText;
                }
                else
                {
                    throw new System.Exception("Object isn't a CommentText.");
                }

                {
                    // Location and Corner can be any two opposite corners. Min and Max order them,
                    // with Top from the larger schematic Y.
                    LDboLibCommentText.BoundBoxLeft = SchToDboAdjustX(Math.Min(LTextFrameObj.GetState_Location().X, LTextFrameObj.GetState_Corner().X));
                    LDboLibCommentText.BoundBoxTop = SchToDboAdjustY(Math.Max(LTextFrameObj.GetState_Location().Y, LTextFrameObj.GetState_Corner().Y));
                    LDboLibCommentText.BoundBoxRight = SchToDboAdjustX(Math.Max(LTextFrameObj.GetState_Location().X, LTextFrameObj.GetState_Corner().X));
                    LDboLibCommentText.BoundBoxBott = SchToDboAdjustY(Math.Min(LTextFrameObj.GetState_Location().Y, LTextFrameObj.GetState_Corner().Y));
                    LDboLibCommentText.TxtLocationX = LDboLibCommentText.BoundBoxLeft;
                    LDboLibCommentText.TxtLocationY = LDboLibCommentText.BoundBoxTop;

                    LDboLibCommentText.FontID = Gv_FontTableManager.AddFontId(LTextFrameObj.GetState_FontId());
                    LDboLibCommentText.Txt = LTextFrameObj.GetState_Text();
                    // Rotation is not assigned here, so the wrapper copy below takes whatever
                    // rotation the new object started with.
                    LDboLibCommentText.Color = AdjustColor(LTextFrameObj.GetState_Color());
                }

                if (LDboGraphicCommentText != null)
                {
                    LDboGraphicCommentText.BoundingBoxLeft = (System.UInt16)LDboLibCommentText.BoundBoxLeft;
                    LDboGraphicCommentText.BoundingBoxTop = (System.UInt16)LDboLibCommentText.BoundBoxTop;
                    LDboGraphicCommentText.BoundingBoxRight = (System.UInt16)LDboLibCommentText.BoundBoxRight;
                    LDboGraphicCommentText.BoundingBoxBottom = (System.UInt16)LDboLibCommentText.BoundBoxBott;
                    LDboGraphicCommentText.LocationX = (System.UInt16)LDboLibCommentText.TxtLocationX;
                    LDboGraphicCommentText.LocationY = (System.UInt16)LDboLibCommentText.TxtLocationY;
                    LDboGraphicCommentText.Color = LDboLibCommentText.Color;
                    LDboGraphicCommentText.Rotation = ((System.Byte)LDboLibCommentText.Rotation);
                }
                return result;
            }

            /// <summary>
            /// Exports a circular arc. A sweep within 1 degree of a full turn becomes an unfilled
            /// circle through ExportEllipse. Any other arc becomes a Dbo arc with a bounding box
            /// and start and end points computed from the centre and radius.
            /// </summary>
            protected virtual DboBaseObjects.TDboObject ExportArc(Rt_Schematic.ISch_Arc aArc)
            {
                DboBaseObjects.TDboObject result = null;
                DboGraphicObjects.TDboArc LDboGraphicArcObj;
                DboGraphicObjects.TDboLibArc LDboLibArcObj;
                Rt_Schematic.ISch_Arc LArcObj;

                if (aArc != null)
                {
                    LArcObj = aArc;
                }
                else
                {
                    return result;
                }
                // A full turn: for example, start 0 and end 359.5 give |359.5 - 360| = 0.5 < 1, so
                // the arc is exported as an ellipse. Start 0 and end 0 give a difference of 0,
                // which fails the test and is exported as an arc.
                if (Math.Abs(Math.Abs(LArcObj.GetState_StartAngle() - LArcObj.GetState_EndAngle()) - 360f) < 1f)
                {
                    // A temporary ellipse object is made through the schematic object factory. If
                    // the factory does not return an ellipse, the method returns null.
                    Rt_Schematic.ISch_Ellipse LEllipse = SCH.GlobalVars.SchServer.SchObjectFactory(Rt_Schematic.TObjectId.eEllipse, Rt_Schematic.TObjectCreationMode.eObjectCreation_Standard) as Rt_Schematic.ISch_Ellipse;
                    if (LEllipse != null)
                    {
                        LEllipse.SetState_LineWidth(LArcObj.GetState_LineWidth());
                        LEllipse.SetState_Radius(LArcObj.GetState_Radius());
                        // Both radii are set to the arc radius, making a circle, and IsSolid is
                        // false so it exports unfilled.
                        LEllipse.SetState_SecondaryRadius(LArcObj.GetState_Radius());
                        LEllipse.SetState_IsSolid(false);
                        LEllipse.SetState_Color(LArcObj.GetState_Color());

                        rt_basic.TLocation loc = new rt_basic.TLocation();
                        loc.X = LArcObj.GetState_Location().X;
                        loc.Y = LArcObj.GetState_Location().Y;
                        LEllipse.SetState_Location(loc);
                        result = ExportEllipse(LEllipse);
                    }
                    return result;
                }
                // The object kind comes from the arc's own id, and the lib-versus-wrapper handling
                // below matches ExportAnnotation.
                result = CreateDboObjectForKind(LArcObj.GetState_ObjectId());
                if (result is DboGraphicObjects.TDboLibArc)
                {
                    LDboGraphicArcObj = null;
                    LDboLibArcObj = (DboGraphicObjects.TDboLibArc)result;
                }
                else if (result is DboGraphicObjects.TDboArc)
                {
                    LDboGraphicArcObj = (DboGraphicObjects.TDboArc)result;
                    LDboLibArcObj = LDboGraphicArcObj.LibArc;
                }
                else
                {
                    throw new System.Exception("Object isn't a Arc.");
                }

                // The box is the full circle's square: centre plus or minus the radius on each
                // axis, with Top from the larger Y before the negation.
                LDboLibArcObj.BoundBoxLeft = SchToDboAdjustX(LArcObj.GetState_Location().X - LArcObj.GetState_Radius());
                LDboLibArcObj.BoundBoxRight = SchToDboAdjustX(LArcObj.GetState_Location().X + LArcObj.GetState_Radius());
                LDboLibArcObj.BoundBoxTop = SchToDboAdjustY(LArcObj.GetState_Location().Y + LArcObj.GetState_Radius());
                LDboLibArcObj.BoundBoxBott = SchToDboAdjustY(LArcObj.GetState_Location().Y - LArcObj.GetState_Radius());
                LDboLibArcObj.LineWidth = (int)LArcObj.GetState_LineWidth();
                // Each end point is the centre plus radius times (cos, sin) of its angle in
                // degrees, rounded to an integer before conversion. For example, centre (1000,
                // 2000), radius 100 and start angle 90 give a start point of (1000, 2100) before
                // SchToDboAdjustX/Y.
                LDboLibArcObj.StartX = SchToDboAdjustX((int)Math.Round(LArcObj.GetState_Location().X + Math.Cos(GeometryUtils.Degrees2Radians(LArcObj.GetState_StartAngle()))* LArcObj.GetState_Radius()));
                LDboLibArcObj.StartY = SchToDboAdjustY((int)Math.Round(LArcObj.GetState_Location().Y + Math.Sin(GeometryUtils.Degrees2Radians(LArcObj.GetState_StartAngle()))* LArcObj.GetState_Radius()));
                LDboLibArcObj.EndX = SchToDboAdjustX((int)Math.Round(LArcObj.GetState_Location().X + Math.Cos(GeometryUtils.Degrees2Radians(LArcObj.GetState_EndAngle()))* LArcObj.GetState_Radius()));
                LDboLibArcObj.EndY = SchToDboAdjustY((int)Math.Round(LArcObj.GetState_Location().Y + Math.Sin(GeometryUtils.Degrees2Radians(LArcObj.GetState_EndAngle()))* LArcObj.GetState_Radius()));
                LDboLibArcObj.Color = AdjustColor(LArcObj.GetState_Color());
                // This assignment replaces the raw width written a few lines above, so the mapped
                // width selection is the value that remains.
                LDboLibArcObj.LineWidth = GetLineWidth(((int)LArcObj.GetState_LineWidth()));
                // Arcs are always exported with the style GetLineStyle returns for Solid.
                LDboLibArcObj.LineStyle = GetLineStyle((int)Rt_Schematic.TSchematicLineStyle.eSchLineStyle_Solid);

                // The wrapper receives only the box and colour; the end points and width stay on
                // the inner arc.
                if (LDboGraphicArcObj != null)
                {
                    LDboGraphicArcObj.BoundingBoxLeft = (UInt16)LDboLibArcObj.BoundBoxLeft;
                    LDboGraphicArcObj.BoundingBoxTop = (UInt16)LDboLibArcObj.BoundBoxTop;
                    LDboGraphicArcObj.BoundingBoxRight = (UInt16)LDboLibArcObj.BoundBoxRight;
                    LDboGraphicArcObj.BoundingBoxBottom = (UInt16)LDboLibArcObj.BoundBoxBott;
                    LDboGraphicArcObj.Color = LDboLibArcObj.Color;
                }
                return result;

            }

            /// <summary>
            /// Exports a Bezier curve by copying its control points, in order, as vertices, with
            /// colour, mapped width and solid style.
            /// </summary>
            protected virtual DboBaseObjects.TDboObject ExportBezier(Rt_Schematic.ISch_Bezier aBezier)
            {
                DboBaseObjects.TDboObject result = null;
                DboGraphicObjects.TDboBezier LDboGraphicBezierObj;
                DboGraphicObjects.TDboLibBezier LDboLibBezierObj;
                Rt_Schematic.ISch_Bezier LBezierObj;

                if (aBezier != null)
                {
                    LBezierObj = aBezier;
                }
                else
                {
                    return result;
                }

                // Unlike the other exports, the kind is fixed to eBezier rather than read from the
                // object's id.
                result = CreateDboObjectForKind(Rt_Schematic.TObjectId.eBezier);
                if (result is DboGraphicObjects.TDboLibBezier)
                {
                    LDboGraphicBezierObj = null;
                    LDboLibBezierObj = (DboGraphicObjects.TDboLibBezier)result;
                }
                else if (result is DboGraphicObjects.TDboBezier)
                {
                    LDboGraphicBezierObj = (DboGraphicObjects.TDboBezier)result;
                    LDboLibBezierObj = LDboGraphicBezierObj.LibBezier;
                }
                else
                {
                    throw new System.Exception("Object isn't a Bezier.");
                }
                int LVerticesCount = LBezierObj.GetState_VerticesCount();
                // Vertex indices run from 1 to VerticesCount. Each point is converted and cast to
                // UInt16, so negative converted values wrap.
                for (int i = 1; i <= LVerticesCount; i++)
                {
                    LDboLibBezierObj.Vertices.AddVertex((System.UInt16)SchToDboAdjustX(LBezierObj.GetState_Vertex(i).X), (System.UInt16)SchToDboAdjustY(LBezierObj.GetState_Vertex(i).Y));
                }
                LDboLibBezierObj.Color = AdjustColor(LBezierObj.GetState_Color());
                LDboLibBezierObj.LineWidth = GetLineWidth((int)LBezierObj.GetState_LineWidth());
                LDboLibBezierObj.LineStyle = GetLineStyle((int)Rt_Schematic.TSchematicLineStyle.eSchLineStyle_Solid);
                // Only the colour is mirrored onto a wrapper; a Bezier has no box fields here.
                if (LDboGraphicBezierObj != null)
                {
                    LDboGraphicBezierObj.Color = LDboLibBezierObj.Color;
                }
                return result;
            }

            /// <summary>
            /// Exports an ellipse as a Dbo ellipse. The bounding box uses Radius along X and
            /// SecondaryRadius along Y. The fill comes from IsSolid, and the colour comes from the
            /// area colour rather than the line colour.
            /// </summary>
            protected virtual DboBaseObjects.TDboObject ExportEllipse(Rt_Schematic.ISch_Ellipse aEllipse)
            {
                DboBaseObjects.TDboObject result = null;
                DboGraphicObjects.TDboEllipse LDboGraphicEllipseObj;
                DboGraphicObjects.TDboLibEllipse LDboLibEllipseObj;
                Rt_Schematic.ISch_Ellipse LEllipseObj;

                if (aEllipse != null)
                {
                    LEllipseObj = aEllipse;
                }
                else
                {
                    return result;
                }

                result = CreateDboObjectForKind(LEllipseObj.GetState_ObjectId());
                if (result is DboGraphicObjects.TDboLibEllipse)
                {
                    LDboGraphicEllipseObj = null;
                    LDboLibEllipseObj = (DboGraphicObjects.TDboLibEllipse)result;
                }
                else if (result is DboGraphicObjects.TDboEllipse)
                {
                    LDboGraphicEllipseObj = (DboGraphicObjects.TDboEllipse)result;
                    LDboLibEllipseObj = LDboGraphicEllipseObj.LibEllipse;
                }
                else
                {
                    throw new System.Exception("Object isn't a Ellipse.");
                }

                // Radius sets the horizontal half-width and SecondaryRadius the vertical
                // half-height. For example, centre X 500 with Radius 200 gives a left and right of
                // 300 and 700 before conversion.
                LDboLibEllipseObj.BoundBoxLeft = SchToDboAdjustX(LEllipseObj.GetState_Location().X - LEllipseObj.GetState_Radius());
                LDboLibEllipseObj.BoundBoxRight = SchToDboAdjustX(LEllipseObj.GetState_Location().X + LEllipseObj.GetState_Radius());
                LDboLibEllipseObj.BoundBoxTop = SchToDboAdjustY(LEllipseObj.GetState_Location().Y + LEllipseObj.GetState_SecondaryRadius());
                LDboLibEllipseObj.BoundBoxBott = SchToDboAdjustY(LEllipseObj.GetState_Location().Y - LEllipseObj.GetState_SecondaryRadius());
                LDboLibEllipseObj.LineWidth = (int)LEllipseObj.GetState_LineWidth();
                // Solid ellipses use the background fill, and all others are transparent.
                if (LEllipseObj.GetState_IsSolid())
                {
                    LDboLibEllipseObj.FillStyle = (int)DboGraphicObjects.TFillStyleSelection.cBg;
                }
                else
                {
                    LDboLibEllipseObj.FillStyle = (int)DboGraphicObjects.TFillStyleSelection.cTransparent;
                }
                // The area colour is used here. The temporary circles built by ExportArc and
                // ExportEllipticalArc set only their line colour before calling this method.
                LDboLibEllipseObj.Color = AdjustColor(LEllipseObj.GetState_AreaColor());
                LDboLibEllipseObj.LineWidth = GetLineWidth((int)LEllipseObj.GetState_LineWidth());
                LDboLibEllipseObj.LineStyle = GetLineStyle((int)Rt_Schematic.TSchematicLineStyle.eSchLineStyle_Solid);
                if (LDboGraphicEllipseObj != null)
                {
                    LDboGraphicEllipseObj.BoundingBoxLeft = (System.UInt16)LDboLibEllipseObj.BoundBoxLeft;
                    LDboGraphicEllipseObj.BoundingBoxTop = (System.UInt16)LDboLibEllipseObj.BoundBoxTop;
                    LDboGraphicEllipseObj.BoundingBoxRight = (System.UInt16)LDboLibEllipseObj.BoundBoxRight;
                    LDboGraphicEllipseObj.BoundingBoxBottom = (System.UInt16)LDboLibEllipseObj.BoundBoxBott;
                    LDboGraphicEllipseObj.Color = LDboLibEllipseObj.Color;
                }
                return result;
            }

            /// <summary>
            /// Exports an elliptical arc. A sweep within 1 degree of a full turn becomes a full
            /// ellipse. Otherwise it becomes a Dbo arc whose box spans the whole ellipse and whose
            /// end points lie on the ellipse along the start and end angles.
            /// </summary>
            protected virtual DboBaseObjects.TDboObject ExportEllipticalArc(Rt_Schematic.ISch_EllipticalArc aEllipticalArc)
            {

                // Returns the distance from the centre to the ellipse along the given angle, using
                // the polar form r = 1 / sqrt(cos²/a² + sin²/b²). For example, a = 200 and b = 100
                // give 200 at 0 degrees, 100 at 90 degrees and about 126.5 at 45 degrees.
                double GetNormalizedRadius(double aAngle, int aRadius, int aSecondaryRadius)
                {
                    // A zero radius would divide by zero in the formula, so it yields a point at
                    // the centre instead.
                    if (aRadius == 0 || aSecondaryRadius == 0)
                    {
                        return 0;
                    }

                    double angle = GeometryUtils.Degrees2Radians(aAngle);

                    // The multiplications by 1 do not change the values; each fraction is squared
                    // and the reciprocal's square root is taken.
                    return Math.Sqrt(1 / (MathExt.Sqr(Math.Cos(angle) / (1 * aRadius)) +
                                          MathExt.Sqr(Math.Sin(angle) / (1 * aSecondaryRadius))));
                }

                DboBaseObjects.TDboObject result = null;
                DboGraphicObjects.TDboArc LDboGraphicArcObj;
                DboGraphicObjects.TDboLibArc LDboLibArcObj;
                Rt_Schematic.ISch_EllipticalArc LEllipticalArcObj;

                if (aEllipticalArc != null)
                {
                    LEllipticalArcObj = aEllipticalArc;
                }
                else
                {
                    return result;
                }
                // The same one-degree tolerance as in ExportArc. The temporary ellipse here keeps
                // both radii, so the result stays elliptical.
                if (Math.Abs(Math.Abs(LEllipticalArcObj.GetState_StartAngle() - LEllipticalArcObj.GetState_EndAngle()) - 360f) < 1f)
                {
                    var LSchObject = SCH.GlobalVars.SchServer.SchObjectFactory(Rt_Schematic.TObjectId.eEllipse,
                        Rt_Schematic.TObjectCreationMode.eObjectCreation_Standard);

                    // try/finally ensures the temporary schematic object is destroyed even if
                    // ExportEllipse throws. The returned Dbo object does not depend on it.
                    try
                    {
                        var LEllipse = LSchObject as Rt_Schematic.ISch_Ellipse;
                        if (LEllipse != null)
                        {
                            LEllipse.SetState_LineWidth(LEllipticalArcObj.GetState_LineWidth());
                            LEllipse.SetState_Radius(LEllipticalArcObj.GetState_Radius());
                            LEllipse.SetState_SecondaryRadius(LEllipticalArcObj.GetState_SecondaryRadius());
                            LEllipse.SetState_IsSolid(false);
                            LEllipse.SetState_Color(LEllipticalArcObj.GetState_Color());

                            rt_basic.TLocation LLocation = new rt_basic.TLocation();
                            LLocation.X = LEllipticalArcObj.GetState_Location().X;
                            LLocation.Y = LEllipticalArcObj.GetState_Location().Y;
                            LEllipse.SetState_Location(LLocation);
                            result = ExportEllipse(LEllipse);
                        }
                    }
                    finally
                    {
                        // DestroySchObject takes the variable by ref and releases the
                        // factory-created object after its values have been read.
                        SCH.GlobalVars.SchServer.DestroySchObject(ref LSchObject);
                    }

                    return result;
                }
                result = CreateDboObjectForKind(LEllipticalArcObj.GetState_ObjectId());
                if (result is DboGraphicObjects.TDboLibArc)
                {
                    LDboGraphicArcObj = null;
                    LDboLibArcObj = (DboGraphicObjects.TDboLibArc)result;
                }
                else if (result is DboGraphicObjects.TDboArc)
                {
                    LDboGraphicArcObj = (DboGraphicObjects.TDboArc)result;
                    LDboLibArcObj = LDboGraphicArcObj.LibArc;
                }
                else
                {
                    throw new System.Exception("Object isn't a Arc.");
                }

                // The box covers the whole ellipse, not just the arc, in the same way as
                // ExportEllipse.
                LDboLibArcObj.BoundBoxLeft = SchToDboAdjustX(LEllipticalArcObj.GetState_Location().X - LEllipticalArcObj.GetState_Radius());
                LDboLibArcObj.BoundBoxRight = SchToDboAdjustX(LEllipticalArcObj.GetState_Location().X + LEllipticalArcObj.GetState_Radius());
                LDboLibArcObj.BoundBoxTop = SchToDboAdjustY(LEllipticalArcObj.GetState_Location().Y + LEllipticalArcObj.GetState_SecondaryRadius());
                LDboLibArcObj.BoundBoxBott = SchToDboAdjustY(LEllipticalArcObj.GetState_Location().Y - LEllipticalArcObj.GetState_SecondaryRadius());
                // For the ellipse the angles are measured from the center line
                double lAngle;
                double lNormalizedRadius;

                // The angle is measured from the centre, so the end point is where that ray meets
                // the ellipse, not a point on a circle of radius Radius.
                lAngle = GeometryUtils.Degrees2Radians(LEllipticalArcObj.GetState_StartAngle());
                lNormalizedRadius = GetNormalizedRadius(LEllipticalArcObj.GetState_StartAngle(), LEllipticalArcObj.GetState_Radius(),
                    LEllipticalArcObj.GetState_SecondaryRadius());

                LDboLibArcObj.StartX = SchToDboAdjustX((int)Math.Round(LEllipticalArcObj.GetState_Location().X + 1 * lNormalizedRadius * Math.Cos(lAngle)));
                LDboLibArcObj.StartY = SchToDboAdjustY((int)Math.Round(LEllipticalArcObj.GetState_Location().Y + 1 * lNormalizedRadius * Math.Sin(lAngle)));

                lAngle = GeometryUtils.Degrees2Radians(LEllipticalArcObj.GetState_EndAngle());
                lNormalizedRadius = GetNormalizedRadius(LEllipticalArcObj.GetState_EndAngle(), LEllipticalArcObj.GetState_Radius(),
                    LEllipticalArcObj.GetState_SecondaryRadius());

                // The end point is built the same way as the start, using the end angle.
                LDboLibArcObj.EndX = SchToDboAdjustX((int)Math.Round(LEllipticalArcObj.GetState_Location().X + 1 * lNormalizedRadius * Math.Cos(lAngle)));
                LDboLibArcObj.EndY = SchToDboAdjustY((int)Math.Round(LEllipticalArcObj.GetState_Location().Y + 1 * lNormalizedRadius * Math.Sin(lAngle)));

                LDboLibArcObj.Color = AdjustColor(LEllipticalArcObj.GetState_Color());
                LDboLibArcObj.LineWidth = GetLineWidth((int)LEllipticalArcObj.GetState_LineWidth());
                LDboLibArcObj.LineStyle = GetLineStyle((int)Rt_Schematic.TSchematicLineStyle.eSchLineStyle_Solid);

                if (LDboGraphicArcObj != null)
                {
                    LDboGraphicArcObj.BoundingBoxLeft = (System.UInt16)LDboLibArcObj.BoundBoxLeft;
                    LDboGraphicArcObj.BoundingBoxTop = (System.UInt16)LDboLibArcObj.BoundBoxTop;
                    LDboGraphicArcObj.BoundingBoxRight = (System.UInt16)LDboLibArcObj.BoundBoxRight;
                    LDboGraphicArcObj.BoundingBoxBottom = (System.UInt16)LDboLibArcObj.BoundBoxBott;
                    LDboGraphicArcObj.Color = LDboLibArcObj.Color;
                }
                return result;
            }

            /// <summary>
            /// Exports an image as a Dbo bitmap. A linked image whose file does not exist returns
            /// null and is dropped by ExportGraphicalPrimitives. Embedded images skip the file
            /// check.
            /// </summary>
            protected virtual DboBaseObjects.TDboObject ExportImage(Rt_Schematic.ISch_Image aImage)
            {
                DboBaseObjects.TDboObject result = null;
                DboGraphicObjects.TDboLibBitmap aLibBitmap;
                DboGraphicObjects.TDboBitmap aBitmap;
                Rt_Schematic.ISch_Image LImageObj;

                if (aImage != null)
                {
                    LImageObj = aImage;
                }
                else
                {
                    return result;
                }

                // Only non-embedded images depend on the file path, so only they are checked with
                // File.Exists.
                if (!LImageObj.GetState_EmbedImage())
                {
                    if (!File.Exists(LImageObj.GetState_FileName()))
                    {
                        return result;
                    }
                }

                result = CreateDboObjectForKind(LImageObj.GetState_ObjectId());
                if (result is DboGraphicObjects.TDboLibBitmap)
                {
                    aBitmap = null;
                    aLibBitmap = (DboGraphicObjects.TDboLibBitmap)result;
                }
                else if (result is DboGraphicObjects.TDboBitmap)
                {
                    aBitmap = (DboGraphicObjects.TDboBitmap)result;
                    aLibBitmap = aBitmap.LibBitmap;
                }
                else
                {
                    throw new System.Exception("Object isn't a Bitmap.");
                }

                // Location is taken as the lower-left and Corner as the upper-right, with no
                // Min/Max ordering as in the text exports. Top comes from Corner.Y and bottom from
                // Location.Y.
                aLibBitmap.BoundBoxLeft = SchToDboAdjustX(LImageObj.GetState_Location().X);
                aLibBitmap.BoundBoxTop = SchToDboAdjustY(LImageObj.GetState_Corner().Y);
                aLibBitmap.BoundBoxRight = SchToDboAdjustX(LImageObj.GetState_Corner().X);
                aLibBitmap.BoundBoxBott = SchToDboAdjustY(LImageObj.GetState_Location().Y);
                // AssignBitmap is called once the box fields have been set. Only the box is then
                // copied to a wrapper.
                aLibBitmap.AssignBitmap();

                if (aBitmap != null)
                {
                    aBitmap.BoundingBoxLeft = (System.UInt16)aLibBitmap.BoundBoxLeft;
                    aBitmap.BoundingBoxTop = (System.UInt16)aLibBitmap.BoundBoxTop;
                    aBitmap.BoundingBoxRight = (System.UInt16)aLibBitmap.BoundBoxRight;
                    aBitmap.BoundingBoxBottom = (System.UInt16)aLibBitmap.BoundBoxBott;
                }
                return result;
            }

            /// <summary>
            /// Exports a single line segment from Location to Corner, keeping its colour, mapped
            /// width and its own line style.
            /// </summary>
            protected virtual DboBaseObjects.TDboObject ExportLine(Rt_Schematic.ISch_Line aLine)
            {
                DboBaseObjects.TDboObject result = null;
                DboGraphicObjects.TDboLibLine LDboLibLineObj;
                DboGraphicObjects.TDboLine LDboGraphicLineObj;
                Rt_Schematic.ISch_Line LLineObj;

                if (aLine != null)
                {
                    LLineObj = aLine;
                }
                else
                {
                    return result;
                }

                result = CreateDboObjectForKind(LLineObj.GetState_ObjectId());
                if (result is DboGraphicObjects.TDboLibLine)
                {
                    LDboGraphicLineObj = null;
                    LDboLibLineObj = (DboGraphicObjects.TDboLibLine)result;
                }
                else if (result is DboGraphicObjects.TDboLine)
                {
                    LDboGraphicLineObj = (DboGraphicObjects.TDboLine)result;
                    LDboLibLineObj = LDboGraphicLineObj.LibLine;
                }
                else
                {
                    throw new System.Exception("Object isn't a Line.");
                }

                // Start and end points are converted independently; a line keeps its direction,
                // and no ordering is applied.
                LDboLibLineObj.StartX = SchToDboAdjustX(LLineObj.GetState_Location().X);
                LDboLibLineObj.StartY = SchToDboAdjustY(LLineObj.GetState_Location().Y);
                LDboLibLineObj.EndX = SchToDboAdjustX(LLineObj.GetState_Corner().X);
                LDboLibLineObj.EndY = SchToDboAdjustY(LLineObj.GetState_Corner().Y);
                LDboLibLineObj.Color = AdjustColor(LLineObj.GetState_Color());
                LDboLibLineObj.LineWidth = GetLineWidth((int)LLineObj.GetState_LineWidth());
                // The object's own style is passed, so dashed and dotted lines keep their style.
                // Arcs, Beziers and filled shapes use Solid instead.
                LDboLibLineObj.LineStyle = GetLineStyle((int)LLineObj.GetState_LineStyle());
                if (LDboGraphicLineObj != null)
                {
                    LDboGraphicLineObj.Color = LDboLibLineObj.Color;
                }
                return result;
            }


            /// <summary>
            /// Exports a pie slice as a closed filled polygon: the centre, then 30 points sampled
            /// along the arc, then the centre again. The fill comes from IsSolid, and the colour
            /// from the area colour.
            /// </summary>
            protected virtual DboBaseObjects.TDboObject ExportPie(Rt_Schematic.ISch_Pie aPie)
            {
                DboBaseObjects.TDboObject result = null;
                DboGraphicObjects.TDboFilledGraphic LDboGraphicFilleGraphicObj;
                DboGraphicObjects.TDboLibFilledGraphic LDboLibFilledGraphicObj;
                double t;
                int x, y;
                Rt_Schematic.ISch_Pie LPieObj;

                if (aPie != null)
                {
                    LPieObj = aPie;
                }
                else
                {
                    return result;
                }

                result = CreateDboObjectForKind(LPieObj.GetState_ObjectId());
                if (result is DboGraphicObjects.TDboLibFilledGraphic)
                {
                    LDboGraphicFilleGraphicObj = null;
                    LDboLibFilledGraphicObj = (DboGraphicObjects.TDboLibFilledGraphic)result;
                }
                else if (result is DboGraphicObjects.TDboFilledGraphic)
                {
                    LDboGraphicFilleGraphicObj = (DboGraphicObjects.TDboFilledGraphic)result;
                    LDboLibFilledGraphicObj = LDboGraphicFilleGraphicObj.LibFilledGraphic;
                }
                else
                {
                    throw new System.Exception("Object isn't a FilledGraphic.");
                }
                // The first vertex is the centre, so the polygon starts and ends at the slice's
                // apex.
                LDboLibFilledGraphicObj.Vertices.AddVertex((System.UInt16)SchToDboAdjustX(LPieObj.GetState_Location().X), (System.UInt16)SchToDboAdjustY(LPieObj.GetState_Location().Y));
                // t holds the current angle in radians, starting at the start angle.
                t = LPieObj.GetState_StartAngle() / 360 * 2 * Math.PI;
                double step;
                // The sweep runs counter-clockwise from start to end. When the end is not greater
                // than the start, it wraps through 360: start 300 and end 60 give a sweep of 360 -
                // 240 = 120, and equal angles give a full 360.
                if (LPieObj.GetState_EndAngle() > LPieObj.GetState_StartAngle())
                {
                    step = (LPieObj.GetState_EndAngle() - LPieObj.GetState_StartAngle()) / 360 * 2 * Math.PI / 30;
                }
                else
                {
                    step = (360 - (LPieObj.GetState_StartAngle() - LPieObj.GetState_EndAngle())) / 360 * 2 * Math.PI / 30;
                }

                // Thirty points are added, at t, t + step, ... t + 29·step, where step is one
                // thirtieth of the sweep. Each point is rounded to an integer and converted.
                for (int i = 0; i < 30; i++)
                {
                    x = (int)(LPieObj.GetState_Location().X + (long)Math.Round(LPieObj.GetState_Radius() * Math.Cos(t)));
                    y = (int)(LPieObj.GetState_Location().Y + (long)Math.Round(LPieObj.GetState_Radius() * Math.Sin(t)));
                    LDboLibFilledGraphicObj.Vertices.AddVertex((System.UInt16)SchToDboAdjustX(x), (System.UInt16)SchToDboAdjustY(y));
                    t += step;
                }
                // Repeating the centre closes the outline back to the apex.
                LDboLibFilledGraphicObj.Vertices.AddVertex((System.UInt16)SchToDboAdjustX(LPieObj.GetState_Location().X), (System.UInt16)SchToDboAdjustY(LPieObj.GetState_Location().Y));
                LDboLibFilledGraphicObj.Color = AdjustColor(LPieObj.GetState_AreaColor());
                LDboLibFilledGraphicObj.LineWidth = GetLineWidth((int)LPieObj.GetState_LineWidth());
                LDboLibFilledGraphicObj.LineStyle = GetLineStyle((int)Rt_Schematic.TSchematicLineStyle.eSchLineStyle_Solid);
                // Solid pies use the background fill, and all others are transparent.
                if (LPieObj.GetState_IsSolid())
                {
                    LDboLibFilledGraphicObj.FillStyle = ((int)DboGraphicObjects.TFillStyleSelection.cBg);
                }
                else
                {
                    LDboLibFilledGraphicObj.FillStyle = ((int)DboGraphicObjects.TFillStyleSelection.cTransparent);
                }
                if (LDboGraphicFilleGraphicObj != null)
                {
                    LDboGraphicFilleGraphicObj.Color = LDboLibFilledGraphicObj.Color;
                }
                return result;
            }

            /// <summary>
            /// Exports a polygon by copying its vertices in order into a Dbo filled graphic, with
            /// area colour, mapped width, solid style and a fill chosen by IsSolid.
            /// </summary>
            protected virtual DboBaseObjects.TDboObject ExportPolygon(Rt_Schematic.ISch_Polygon aPolygon)
            {
                DboBaseObjects.TDboObject result = null;
                DboGraphicObjects.TDboFilledGraphic LDboGraphicFilledGraphicObj;
                DboGraphicObjects.TDboLibFilledGraphic LDboLibFilledGraphicObj;
                Rt_Schematic.ISch_Polygon LPolygon;

                if (aPolygon != null)
                {
                    LPolygon = aPolygon;
                }
                else
                {
                    return result;
                }

                result = CreateDboObjectForKind(LPolygon.GetState_ObjectId());
                if (result is DboGraphicObjects.TDboLibFilledGraphic)
                {
                    LDboGraphicFilledGraphicObj = null;
                    LDboLibFilledGraphicObj = (DboGraphicObjects.TDboLibFilledGraphic)result;
                }
                else if (result is DboGraphicObjects.TDboFilledGraphic)
                {
                    LDboGraphicFilledGraphicObj = (DboGraphicObjects.TDboFilledGraphic)result;
                    LDboLibFilledGraphicObj = LDboGraphicFilledGraphicObj.LibFilledGraphic;
                }
                else
                {
                    throw new System.Exception("Object isn't a FilledGraphic.");
                }
                int LVerticesCount = LPolygon.GetState_VerticesCount();
                // Vertices are 1-based in the schematic object. Each is converted and cast to
                // UInt16, so negative converted values wrap.
                for (int i = 1; i <= LVerticesCount; i++)
                {
                    LDboLibFilledGraphicObj.Vertices.AddVertex((System.UInt16)SchToDboAdjustX(LPolygon.GetState_Vertex(i).X), (System.UInt16)SchToDboAdjustY(LPolygon.GetState_Vertex(i).Y));
                }
                LDboLibFilledGraphicObj.Color = AdjustColor(LPolygon.GetState_AreaColor());
                LDboLibFilledGraphicObj.LineWidth = GetLineWidth((int)LPolygon.GetState_LineWidth());
                LDboLibFilledGraphicObj.LineStyle = GetLineStyle((int)Rt_Schematic.TSchematicLineStyle.eSchLineStyle_Solid);
                // Solid polygons use the background fill, and hollow ones are transparent.
                if (LPolygon.GetState_IsSolid())
                {
                    LDboLibFilledGraphicObj.FillStyle = ((int)DboGraphicObjects.TFillStyleSelection.cBg);
                }
                else
                {
                    LDboLibFilledGraphicObj.FillStyle = ((int)DboGraphicObjects.TFillStyleSelection.cTransparent);
                }
                if (LDboGraphicFilledGraphicObj != null)
                {
                    LDboGraphicFilledGraphicObj.Color = LDboLibFilledGraphicObj.Color;
                }
                return result;
            }

            /// <summary>
            /// Exports a polyline by copying its vertices in order, with line colour, mapped width
            /// and its own line style.
            /// </summary>
            protected virtual DboBaseObjects.TDboObject ExportPolyLine(Rt_Schematic.ISch_Polyline aPolyLine)
            {
                DboBaseObjects.TDboObject result = null;
                DboGraphicObjects.TDboPolyLine LDboGraphicPolyLineObj;
                DboGraphicObjects.TDboLibPolyLine LDboLibPolyLineObj;
                Rt_Schematic.ISch_Polyline LPolyLineObj;
                if (aPolyLine != null)
                {
                    LPolyLineObj = aPolyLine;
                }
                else
                {
                    return result;
                }

                result = CreateDboObjectForKind(LPolyLineObj.GetState_ObjectId());
                if (result is DboGraphicObjects.TDboLibPolyLine)
                {
                    LDboGraphicPolyLineObj = null;
                    LDboLibPolyLineObj = (DboGraphicObjects.TDboLibPolyLine)result;
                }
                else if (result is DboGraphicObjects.TDboPolyLine)
                {
                    LDboGraphicPolyLineObj = (DboGraphicObjects.TDboPolyLine)result;
                    LDboLibPolyLineObj = LDboGraphicPolyLineObj.LibPolyLine;
                }
                else
                {
                    throw new System.Exception("Object isn't a Polyline.");
                }
                int LVerticesCount = LPolyLineObj.GetState_VerticesCount();
                for (int i = 1; i <= LVerticesCount; i++)
                {
                    LDboLibPolyLineObj.Vertices.AddVertex((System.UInt16)SchToDboAdjustX(LPolyLineObj.GetState_Vertex(i).X), (System.UInt16)SchToDboAdjustY(LPolyLineObj.GetState_Vertex(i).Y));
                }
                LDboLibPolyLineObj.Color = AdjustColor(LPolyLineObj.GetState_Color());
                LDboLibPolyLineObj.LineWidth = GetLineWidth((int)LPolyLineObj.GetState_LineWidth());
                // As in ExportLine, the object's own dashed or dotted style is kept.
                LDboLibPolyLineObj.LineStyle = GetLineStyle((int)LPolyLineObj.GetState_LineStyle());
                if (LDboGraphicPolyLineObj != null)
                {
                    LDboGraphicPolyLineObj.Color = LDboLibPolyLineObj.Color;
                }
                return result;
            }

            /// <summary>
            /// Exports a rectangle as a Dbo box with colour, width and solid style. It is filled
            /// only when the rectangle is solid and the hollow-rectangles option is false.
            /// </summary>
            protected virtual DboBaseObjects.TDboObject ExportRectangle(Rt_Schematic.ISch_Rectangle aRectangle)
            {
                DboBaseObjects.TDboObject result = null;
                DboGraphicObjects.TDboBox LDboGraphicBoxObj;
                DboGraphicObjects.TDboLibBox LDboLibBoxObj;
                Rt_Schematic.ISch_Rectangle LRectangleObj;

                if (aRectangle != null)
                {
                    LRectangleObj = aRectangle;
                }
                else
                {
                    return result;
                }

                result = CreateDboObjectForKind(LRectangleObj.GetState_ObjectId());
                if (result is DboGraphicObjects.TDboLibBox)
                {
                    LDboGraphicBoxObj = null;
                    LDboLibBoxObj = (DboGraphicObjects.TDboLibBox)result;
                }
                else if (result is DboGraphicObjects.TDboBox)
                {
                    LDboGraphicBoxObj = (DboGraphicObjects.TDboBox)result;
                    LDboLibBoxObj = LDboGraphicBoxObj.LibBox;
                }
                else
                {
                    throw new System.Exception("Object isn't a Box.");
                }

                // The UpperLeft fields take Location and the LowerRight fields take Corner,
                // converted without reordering. Which corner ends up upper-left depends on how the
                // rectangle is stored.
                LDboLibBoxObj.UpperLeftX = SchToDboAdjustX(LRectangleObj.GetState_Location().X);
                LDboLibBoxObj.UpperLeftY = SchToDboAdjustY(LRectangleObj.GetState_Location().Y);
                LDboLibBoxObj.LowerRightX = SchToDboAdjustX(LRectangleObj.GetState_Corner().X);
                LDboLibBoxObj.LowerRightY = SchToDboAdjustY(LRectangleObj.GetState_Corner().Y);
                LDboLibBoxObj.Color = AdjustColor(LRectangleObj.GetState_AreaColor());
                LDboLibBoxObj.LineWidth = GetLineWidth((int)LRectangleObj.GetState_LineWidth());
                LDboLibBoxObj.LineStyle = GetLineStyle((int)Rt_Schematic.TSchematicLineStyle.eSchLineStyle_Solid);
                // With the default option value of true, even solid rectangles are exported
                // transparent. Round rectangles below ignore this option.
                if (LRectangleObj.GetState_IsSolid() && !fHollowRectangles)
                {
                    LDboLibBoxObj.FillStyle = ((int)DboGraphicObjects.TFillStyleSelection.cBg);
                }
                else
                {
                    LDboLibBoxObj.FillStyle = ((int)DboGraphicObjects.TFillStyleSelection.cTransparent);
                }
                if (LDboGraphicBoxObj != null)
                {
                    LDboGraphicBoxObj.Color = LDboLibBoxObj.Color;
                }
                return result;
            }

            /// <summary>
            /// Exports a rounded rectangle as a plain Dbo box, in the same way as ExportRectangle.
            /// No corner radius is read. The fill follows IsSolid alone.
            /// </summary>
            protected virtual DboBaseObjects.TDboObject ExportRoundRectangle(Rt_Schematic.ISch_RoundRectangle aRoundRectangle)
            {
                DboBaseObjects.TDboObject result = null;
                DboGraphicObjects.TDboBox LDboGraphicBoxObj;
                DboGraphicObjects.TDboLibBox LDboLibBoxObj;
                Rt_Schematic.ISch_RoundRectangle LRoundRectangleObj;

                if (aRoundRectangle != null)
                {
                    LRoundRectangleObj = aRoundRectangle;
                }
                else
                {
                    return result;
                }

                result = CreateDboObjectForKind(LRoundRectangleObj.GetState_ObjectId());
                if (result is DboGraphicObjects.TDboLibBox)
                {
                    LDboGraphicBoxObj = null;
                    LDboLibBoxObj = (DboGraphicObjects.TDboLibBox)result;
                }
                else if (result is DboGraphicObjects.TDboBox)
                {
                    LDboGraphicBoxObj = (DboGraphicObjects.TDboBox)result;
                    LDboLibBoxObj = LDboGraphicBoxObj.LibBox;
                }
                else
                {
                    throw new System.Exception("Object isn't a Box.");
                }

                // Same corner handling as ExportRectangle: Location goes to UpperLeft, Corner to
                // LowerRight, with no reordering.
                LDboLibBoxObj.UpperLeftX = SchToDboAdjustX(LRoundRectangleObj.GetState_Location().X);
                LDboLibBoxObj.UpperLeftY = SchToDboAdjustY(LRoundRectangleObj.GetState_Location().Y);
                LDboLibBoxObj.LowerRightX = SchToDboAdjustX(LRoundRectangleObj.GetState_Corner().X);
                LDboLibBoxObj.LowerRightY = SchToDboAdjustY(LRoundRectangleObj.GetState_Corner().Y);
                LDboLibBoxObj.Color = AdjustColor(LRoundRectangleObj.GetState_AreaColor());
                LDboLibBoxObj.LineWidth = GetLineWidth((int)LRoundRectangleObj.GetState_LineWidth());
                LDboLibBoxObj.LineStyle = GetLineStyle((int)Rt_Schematic.TSchematicLineStyle.eSchLineStyle_Solid);
                if (LRoundRectangleObj.GetState_IsSolid())
                {
                    LDboLibBoxObj.FillStyle = ((int)DboGraphicObjects.TFillStyleSelection.cBg);
                }
                else
                {
                    LDboLibBoxObj.FillStyle = ((int)DboGraphicObjects.TFillStyleSelection.cTransparent);
                }
                if (LDboGraphicBoxObj != null)
                {
                    LDboGraphicBoxObj.Color = LDboLibBoxObj.Color;
                }
                return result;
            }

            /// <summary>
            /// Writes one parameter onto aDboBaseObject. A hidden parameter becomes a plain
            /// name/text property. A visible one also carries its offset from aOrigin, its size,
            /// font, orientation and colour. A null parameter is ignored.
            /// </summary>
            protected virtual void ExportParameter(DboObjects.TDboBaseObject aDboBaseObject, rt_basic.TLocation aOrigin, Rt_Schematic.ISch_Parameter aSchParameter)
            {
                Rt_Schematic.ISch_Parameter LParameterObj;

                if (aSchParameter != null)
                {
                    LParameterObj = aSchParameter;
                }
                else
                {
                    return;
                }

                Basic.TCoordRect LRect = LParameterObj.BoundingRectangle();
                // The width and height come from the bounding rectangle, with Abs so corner order
                // does not matter.
                int LWidth = Math.Abs(LRect.Left - LRect.Right);
                int LHeight = Math.Abs(LRect.Top - LRect.Bottom);

                // Hidden parameters keep only their name and text; their position and style are
                // not exported.
                if (LParameterObj.GetState_IsHidden())
                {
                    aDboBaseObject.AddProp(LParameterObj.GetState_Name(), LParameterObj.GetState_Text());
                }
                else
                {
                    // The X offset is parameter minus origin, and the Y offset is origin minus
                    // parameter, so offsets grow downward like the negated Y coordinates. For
                    // example, origin (1000, 1000) and parameter (1200, 800) give offsets of 200
                    // and 200 before conversion. FontId 1 becomes 0 and is not registered in the
                    // shared font table.
                    aDboBaseObject.AddVisibleProp(LParameterObj.GetState_Name(), LParameterObj.GetState_Text(), (System.UInt16)SchToDboAdjustLength(LParameterObj.GetState_Location().X - aOrigin.X), (System.UInt16)SchToDboAdjustLength(aOrigin.Y - LParameterObj.GetState_Location().Y), (System.UInt16)SchUtils.ConvertToExternalCoord(LWidth), (System.UInt16)SchUtils.ConvertToExternalCoord(LHeight), (byte)(LParameterObj.GetState_FontId() - 1), (byte)LParameterObj.GetState_Orientation(), AdjustColor(LParameterObj.GetState_Color()));
                }
            }

            /// <summary>
            /// Builds a Dbo pin from a schematic pin. It picks the bus or scalar kind by name, sets
            /// its name and start and end points, its type and edge symbols and its visibility,
            /// then exports its parameters relative to the pin location.
            /// </summary>
            protected virtual DboObjects.TDboPin ExportPin(Rt_Schematic.ISch_Pin aSchPin)
            {
                DboObjects.TDboPin result = null;
                Rt_Schematic.ISch_Pin LPin;

                if (aSchPin != null)
                {
                    LPin = aSchPin;
                }
                else
                {
                    return result;
                }
                //If we have index it is bus pin.
                if (LPin.GetState_Name().IndexOf("..") + 1 > 0)
                {
                    // The name test checks whether ".." occurs anywhere. "D[0..7]" gives a bus
                    // pin, while "CLK" or an empty name gives a scalar pin.
                    result = new DboObjects.TDboPinBus(Design);
                }
                else
                {
                    result = new DboObjects.TDboPinScalar(Design);
                }

                // An empty name falls back to the designator, so the pin is still identified.
                if (!string.IsNullOrEmpty(LPin.GetState_Name()))
                {
                    result.PinName = LPin.GetState_Name();
                }
                else
                {
                    result.PinName = LPin.GetState_Designator();
                }

                // The pin's location is its start point. The end starts at the same place and is
                // moved by the pin length below.
                result.OffsetX = SchToDboAdjustX(LPin.GetState_Location().X);
                result.OffsetY = SchToDboAdjustY(LPin.GetState_Location().Y);
                result.EndX = result.OffsetX;
                result.EndY = result.OffsetY;

                // The end moves along the pin's orientation. An orientation outside these four
                // cases leaves the end equal to the start.
                switch (LPin.GetState_Orientation())
                {
                    case Rt_Schematic.TRotationBy90.eRotateNone:
                        {
                            // Unrotated pins extend toward positive X.
                            result.EndX = result.OffsetX + SchUtils.ConvertToExternalCoord(LPin.GetState_PinLength());
                            break;
                        }
                    case Rt_Schematic.TRotationBy90.eRotate90:
                        {
                            // At 90 degrees the end is subtracted in Y, because Dbo Y is the
                            // negated schematic Y, so schematic up is negative here. The length is
                            // converted directly, not through the overridable
                            // SchToDboAdjustLength.
                            result.EndY = result.OffsetY - SchUtils.ConvertToExternalCoord(LPin.GetState_PinLength());
                            break;
                        }
                    case Rt_Schematic.TRotationBy90.eRotate180:
                        {
                            result.EndX = result.OffsetX - SchUtils.ConvertToExternalCoord(LPin.GetState_PinLength());
                            break;
                        }
                    case Rt_Schematic.TRotationBy90.eRotate270:
                        {
                            result.EndY = result.OffsetY + SchUtils.ConvertToExternalCoord(LPin.GetState_PinLength());
                            break;
                        }
                }

                // The electrical type enum is stored as its integer value, with no mapping.
                result.PinType = (int)LPin.GetState_Electrical();
                result.Clock = LPin.GetState_Symbol_InnerEdge() == Rt_Schematic.TIeeeSymbol.eIeee_ClockPulse;
                result.Dot = LPin.GetState_Symbol_OuterEdge() == Rt_Schematic.TIeeeSymbol.eIeee_Dot;
                result.Visible = !LPin.GetState_IsHidden();
                // The pin's own location is the origin, so visible pin parameters are placed
                // relative to the pin.
                ExportParameters(result, LPin, LPin.GetState_Location());
                return result;
            }

            /// <summary>
            /// Converts a schematic X coordinate to Dbo units. Every export routes X through here,
            /// so an override can shift the origin for all of them.
            /// </summary>
            protected virtual int SchToDboAdjustX(int x)
            {
                return Melnotro.Importers.Common.Utils.SchUtils.ConvertToExternalCoord(x);
            }

            /// <summary>
            /// Converts and negates a schematic Y coordinate, turning the upward schematic axis
            /// into a downward Dbo axis. This is why each export takes Top from the larger
            /// schematic Y.
            /// </summary>
            protected virtual int SchToDboAdjustY(int y)
            {
                return -Melnotro.Importers.Common.Utils.SchUtils.ConvertToExternalCoord(y);
            }

            /// <summary>
            /// Converts a length without any sign change. ExportParameter uses it for offsets,
            /// while pin length and parameter size call SchUtils directly.
            /// </summary>
            protected virtual int SchToDboAdjustLength(int aWidth)
            {
                return Melnotro.Importers.Common.Utils.SchUtils.ConvertToExternalCoord(aWidth);
            }

            /// <summary>
            /// Stores the container to export and reads the hollow-rectangles option, so the INI
            /// file is read once per exporter.
            /// </summary>
            public TSCHCommonExporter(DboBaseObjects.TDboBaseDesign aDesign, Rt_Schematic.ISch_BasicContainer aContainer)
                : base(aDesign)
            {
                fContainer = aContainer;

                // The option must be loaded before any export, since ExportRectangle reads
                // fHollowRectangles.
                ReadHollowRectanglesFromIni();
            }

            /// <summary>
            /// The container given at construction, which every collection walk starts from.
            /// </summary>
            public Rt_Schematic.ISch_BasicContainer Container
            {
                get
                {
                    return fContainer;
                }
            }

            /// <summary>
            /// The option value read at construction, which decides whether solid rectangles are
            /// exported transparent.
            /// </summary>
            public bool HollowRectangles
            {
                get
                {
                    return fHollowRectangles;
                }
            }
        }
    }
}
