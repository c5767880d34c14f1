/*
 * Builds in-memory cells from an Expedition cell database partition and turns each one into
 * footprints in a PCB library. TMECellPartitionDatabase.CreateCells reads the partition and
 * publishes its section tables through MELibGlobals. It then creates one TMECell per name record
 * and has every cell pull its outlines, pins, vias, traces, areas, texts, holes and keepouts from
 * those shared tables by its MEFileDbId, in a fixed order. ImportToAD later calls
 * TMECell.Translate per cell, which creates one footprint for each padstack technology the cell
 * references. Layer mapping in the Add methods reads NumSignalLayers, so cell setup must come
 * first.
 */
using Melnotro.Dxp.Interfaces;
using Path = Melnotro.Importers.Expedition.Path;
using Melnotro.Importers.Common.Utils;
using Melnotro.Importers.Common.Utils.Geometry;
using Melnotro.Edp.Interfaces;
using System;
using System.Collections.Generic;
using Rt_Util;

namespace Melnotro.Importers.Expedition
{
    /// <summary>Represents a cell in an Expedition library (PCB Component). Holds geometry data, padstacks, pins, etc.</summary>
    public static class MECell
    {
        /// <summary>Represents a cell in an Expedition library (PCB Component). Holds geometry data, padstacks, pins, etc.</summary>
        public class TMECell : MELibBaseObj.TMELibBaseObj
        {
            // Marks a part height or underside space that has no value.
            private const int cUndefinedValue = -2147483647;

            // Data items in an Expedition CELL section 
            private string fName;
            /// <summary>
            /// Copied into the footprint description by Translate. When it is empty, which is the
            /// constructor's starting value, the part description from central library info is used
            /// instead, and that may itself still be empty.
            /// </summary>
            private string fDescription;
            private string fPartType;
            private string fPartName;
            private string fPartNumber;
            private string fPartLabel;
            private string fPartDesc;
            /// <summary>
            /// Holds cUndefinedValue, one above int.MinValue, until AddCentLibCellInfoToCells or
            /// the CSV override in ImportToAD sets it. Translate uses a defined value as the
            /// footprint height and otherwise takes the largest placement outline height. The same
            /// marker decides which height log message is written, and the value is passed
            /// unchanged to the extrusion calls, marker included.
            /// </summary>
            private int fPartHeight;
            /// <summary>
            /// Also starts as cUndefinedValue. Make3DBody sets the body standoff from it only when
            /// it is defined, while the graphics extrusion in Translate receives it as is.
            /// </summary>
            private int fPartUndersideSpace;
            /// <summary>
            /// Signal layer count handed to every attribute-to-layer conversion in the Add methods,
            /// to custom shape translation and to the layer mapping log. It starts at 2, and
            /// InitCells overwrites it from the layer count section before any Add method runs. An
            /// Add method called earlier would therefore map layers with the default of 2.
            /// </summary>
            private int fNumSignalLyrs;
            /// <summary>
            /// Cell attribute bits read in InitCells. The component type and the testpoint flag are
            /// both derived from this value there, not from fAttributes2.
            /// </summary>
            private int fAttributes;
            private int fAttributes2;
            /// <summary>
            /// Stays eMECompTypeUnknown unless InitCells derives a type from fAttributes.
            /// </summary>
            private MELibUtils.TMECellComponentType fCellCompType;
            /// <summary>
            /// Copied onto every pad made for a regular pin in Translate through
            /// SetADPadIsTestpointProperty. Pads made for fiducials and mounting holes do not
            /// receive it.
            /// </summary>
            private bool fIsTestpoint;

            // Data items in CELL subsections.
            private MEPin.TMEPin[] fPins = Array.Empty<MEPin.TMEPin>();
            /// <summary>
            /// Shared target of five Add methods. Assembly outlines, graphics, silkscreen,
            /// soldermask and solderpaste are each appended after what is already here, so indices
            /// follow the call order in AddGraphicalObjs.
            /// </summary>
            private MELibGraphic.TMELibGraphic[] fGraphicalObjs = Array.Empty<MELibGraphic.TMELibGraphic>();
            /// <summary>
            /// Replaced, not appended, by AddPlacementOutlines. Translate draws each outline and
            /// may extrude it. It also takes the largest outline height when the part height is
            /// undefined.
            /// </summary>
            private MELibPlacementOutline.TMELibPlacementOutline[] fPlacementOutlines = Array.Empty<MELibPlacementOutline.TMELibPlacementOutline>();
            private MELibInsertionOutline.TMELibInsertionOutline[] fInsertionOutlines = Array.Empty<MELibInsertionOutline.TMELibInsertionOutline>();
            /// <summary>
            /// Filled by AddTraces. Each trace is translated flat onto its attribute-derived layer,
            /// without extrusion.
            /// </summary>
            private MELibGraphic.TMELibGraphic[] fTraces = Array.Empty<MELibGraphic.TMELibGraphic>();
            /// <summary>
            /// The only collection field without a declaration initializer. The constructor gives
            /// it an empty array, so loops over fVias.Length in GetPadstackTechnologyNames,
            /// SetCurrentTechnology and Translate run zero times before AddVias.
            /// </summary>
            private MEPin.TMEVia[] fVias;
            private MELibGraphic.TMELibGraphic[] fConductAreas = Array.Empty<MELibGraphic.TMELibGraphic>();
            /// <summary>
            /// May end up longer than the cell's text id list, because AddTextObjs appends one
            /// extra entry for each additional display location of a text.
            /// </summary>
            private METext.TMEText[] fTextObjs = Array.Empty<METext.TMEText>();
            /// <summary>
            /// Named FD_1, FD_2 and so on by position in AddFiducials. They are translated to pads
            /// like pins, but without the testpoint property, fixup entries or extra primitives.
            /// </summary>
            private MEPin.TMEPin[] fFiducials = Array.Empty<MEPin.TMEPin>();            // Fiducial "pins"
            /// <summary>
            /// Named MH_1, MH_2 and so on by position in AddMountingHoles. They are translated to
            /// pads, with extra primitives added through the same AddObject path as pins.
            /// </summary>
            private MEPin.TMEPin[] fMountingHoles = Array.Empty<MEPin.TMEPin>();        // Mounting Hole "pins".
            /// <summary>
            /// Translated to vias in Translate. Unlike pins, no flip state or name is derived for
            /// these.
            /// </summary>
            private MEPin.TMEVia[] fShearingHoles = Array.Empty<MEPin.TMEVia>();        // Shearing hole "Vias".
            private MEPin.TMEVia[] fToolingHoles = Array.Empty<MEPin.TMEVia>();         // Tooling hole "Vias".
            /// <summary>
            /// Created with IsKeepout set. Translate emits only those whose obstruction type, taken
            /// from their attributes, is non-zero.
            /// </summary>
            private MELibGraphic.TMELibGraphic[] fRtObstructs = Array.Empty<MELibGraphic.TMELibGraphic>();      // Routing obstructs.
            /// <summary>
            /// Every primitive produced from these is marked as a keepout in Translate.
            /// </summary>
            private MELibPlacementKeepout.TMELibPlacementKeepout[] fPlcmtKeepouts = Array.Empty<MELibPlacementKeepout.TMELibPlacementKeepout>();  // Placement keepouts.

            // Location of cell instance origin.
            private RT_PCB.TCoordPoint fLocation;
            private int fLocked;
            // Mapped signal layers. 
            private Dictionary<int, string> fSignalLayers;

            /// <summary>Constructor.</summary>
            public TMECell()
            {
                // Strings start empty rather than null, so the IsNullOrEmpty test and the log
                // message concatenations in Translate work for cells that lack a description or
                // central library info.
                fName = "";
                fDescription = "";
                fPartType = "";
                fPartName = "";
                fPartNumber = "";
                fPartLabel = "";
                fPartDesc = "";
                // Both sizes start as undefined rather than 0, so a missing value can be told
                // apart from a real 0. Translate and Make3DBody test for the marker explicitly.
                fPartHeight = cUndefinedValue;
                fPartUndersideSpace = cUndefinedValue;
                // Two signal layers is the default until InitCells reads the cell's own layer
                // count.
                fNumSignalLyrs = 2;
                fAttributes = 0;
                fAttributes2 = 0;
                fCellCompType = MELibUtils.TMECellComponentType.eMECompTypeUnknown;
                fIsTestpoint = false;
                fLocation.x = 0;
                fLocation.y = 0;
                fLocked = 0;
                fSignalLayers = new Dictionary<int, string>();
                fVias = new MEPin.TMEVia[0];
            }

            /// <summary>Adds GraphicalObjs to cell given the ME file that contains the cell database.</summary>
            public void AddGraphicalObjs(MEReader.TMEReader aMEReaderCellDB)
            {
                // Order matters for fGraphicalObjs: assembly outlines, graphics, silkscreen,
                // soldermask and solderpaste are appended in that sequence, while placement and
                // insertion outlines replace their own arrays. Calling this twice on one cell
                // duplicates the appended graphic entries but not the outlines. Every call reads
                // the MELibGlobals section tables, so they must still be set.
                AddAssemblyOutlines(aMEReaderCellDB);
                AddGraphics(aMEReaderCellDB);
                AddPlacementOutlines(aMEReaderCellDB);
                AddInsertionOutlines(aMEReaderCellDB);
                AddSilkscreenOutlines(aMEReaderCellDB);
                AddSoldermasks(aMEReaderCellDB);
                AddSolderpasteAreas(aMEReaderCellDB);
            }

            /// <summary>Adds Pins to cell given the ME file that contains the cell database.</summary>
            public void AddPins(MEReader.TMEReader aMEReaderCellDB, MEPadstack.TMEPadstackDefs aPadstackDefs)
            {
                // The pin list, pin location and padstack-name sections are required, and without
                // any of them the cell keeps its current pins. Rotation, name, net and attribute
                // sections are optional: each is looked up only when present, leaving the pin's
                // own defaults otherwise.
                if ((MELibGlobals.Gv_CellSctnPins == null) || (MELibGlobals.Gv_CellSctnPinLocation == null) || (MELibGlobals.Gv_CellSctnPinPadstackName == null))
                    return;

                MEReader.TDataItem vDataItem;
                int[] vIntArray;

                // Locate the pins belonging to the cell.
                vDataItem = MELibGlobals.Gv_CellSctnPins.FindDataItemByIndex(MEFileDbId);
                // The pin list is an integer array of pin record ids. When the cell has no entry,
                // fPins keeps its previous contents, which are empty on a fresh cell, and the
                // detail loop runs over those.
                if (vDataItem != null)
                {
                    vDataItem.AsIntegerArray(out vIntArray);
                    // Resizing to the list length and overwriting every slot means a repeated call
                    // replaces the pins instead of adding to them. Example: ids [12, 15, 20] give
                    // three pins with MEFileDbId 12, 15 and 20, in that order.
                    Array.Resize(ref fPins, vIntArray.Length);
                    for (int i = 0; i <= fPins.Length - 1; i++)
                    {
                        fPins[i] = new MEPin.TMEPin();
                        fPins[i].MEFileDbId = vIntArray[i];
                    }
                }

                // For each pin, fill in the details.
                for (int i = 0; i <= fPins.Length - 1; i++)
                {
                    // Detail sections are keyed by the pin's own record id, not the cell's. A
                    // missing entry leaves the field at whatever TMEPin holds by default.
                    vDataItem = MELibGlobals.Gv_CellSctnPinLocation.FindDataItemByIndex(fPins[i].MEFileDbId);
                    if (vDataItem != null)
                        fPins[i].Location = vDataItem.AsCoordPoint();

                    if (MELibGlobals.Gv_CellSctnPinRotation != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnPinRotation.FindDataItemByIndex(fPins[i].MEFileDbId);
                        if (vDataItem != null)
                            fPins[i].Rotation = vDataItem.AsInteger();
                    }

                    if (MELibGlobals.Gv_CellSctnPinName != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnPinName.FindDataItemByIndex(fPins[i].MEFileDbId);
                        if (vDataItem != null)
                            fPins[i].SetPinName(vDataItem.AsString());
                    }

                    // The padstack name is resolved against the definitions passed in. A name that
                    // is not found leaves Padstack null, and Translate then logs the pin and omits
                    // it from every footprint. A found padstack is flagged IsUsed.
                    vDataItem = MELibGlobals.Gv_CellSctnPinPadstackName.FindDataItemByIndex(fPins[i].MEFileDbId);
                    if (vDataItem != null)
                    {
                        fPins[i].Padstack = aPadstackDefs.FindPadstackByName(vDataItem.AsString());
                        var vPadstack = fPins[i].Padstack;
                        if (vPadstack != null) vPadstack.IsUsed = true;
                    }

                    if (MELibGlobals.Gv_CellSctnPinNetName != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnPinNetName.FindDataItemByIndex(fPins[i].MEFileDbId);
                        if (vDataItem != null)
                            fPins[i].NetName = vDataItem.AsString();
                    }

                    // IsFlipped needs both the attribute value and the padstack type, so it is set
                    // only inside this branch and only for a resolved padstack. If the attribute
                    // section exists but has no entry for this pin, the flip state is computed
                    // from the pin's unchanged Attributes.
                    if (MELibGlobals.Gv_CellSctnPinAttributes != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnPinAttributes.FindDataItemByIndex(fPins[i].MEFileDbId);
                        if (vDataItem != null)
                            fPins[i].Attributes = vDataItem.AsInteger();

                        var vPinPadstack = fPins[i].Padstack;
                        if (vPinPadstack != null) fPins[i].IsFlipped = MELibUtils.GetIsFlippedFromAttributes(vPinPadstack.PsType, fPins[i].Attributes);
                    }
                }
            }

            /// <summary>Adds Vias to cell given the ME file that contains the cell database.</summary>
            public void AddVias(MEReader.TMEReader aMEReaderCellDB, MEPadstack.TMEPadstackDefs aPadstackDefs)
            {
                // Same pattern as AddPins. The via list, location and padstack-name sections must
                // exist, while the net and attribute sections are optional. Vias get no rotation
                // and no name.
                if ((MELibGlobals.Gv_CellSctnVias == null) || (MELibGlobals.Gv_CellSctnViaLocation == null) || (MELibGlobals.Gv_CellSctnViaPadstackName == null))
                    return;

                MEReader.TDataItem vDataItem;
                int[] vIntArray;
                MELibUtils.TMECellGraphicLayer vViaLayer;

                // Locate the vias belonging to the cell.
                vDataItem = MELibGlobals.Gv_CellSctnVias.FindDataItemByIndex(MEFileDbId);
                if (vDataItem != null)
                {
                    vDataItem.AsIntegerArray(out vIntArray);
                    Array.Resize(ref fVias, vIntArray.Length);
                    for (int i = 0; i <= fVias.Length - 1; i++)
                    {
                        fVias[i] = new MEPin.TMEVia();
                        fVias[i].MEFileDbId = vIntArray[i];
                    }
                }
                for (int i = 0; i <= fVias.Length - 1; i++)
                {
                    // For each interior via, fill in the details.
                    vDataItem = MELibGlobals.Gv_CellSctnViaLocation.FindDataItemByIndex(fVias[i].MEFileDbId);
                    if (vDataItem != null)
                        fVias[i].Location = vDataItem.AsCoordPoint();

                    vDataItem = MELibGlobals.Gv_CellSctnViaPadstackName.FindDataItemByIndex(fVias[i].MEFileDbId);
                    if (vDataItem != null)
                    {
                        fVias[i].Padstack = aPadstackDefs.FindPadstackByName(vDataItem.AsString());
                        var vPadstack = fVias[i].Padstack;
                        if (vPadstack != null) vPadstack.IsUsed = true;
                    }

                    if (MELibGlobals.Gv_CellSctnViaNetName != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnViaNetName.FindDataItemByIndex(fVias[i].MEFileDbId);
                        if (vDataItem != null)
                            fVias[i].NetName = vDataItem.AsString();
                    }

                    if (MELibGlobals.Gv_CellSctnViaAttributes != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnViaAttributes.FindDataItemByIndex(fVias[i].MEFileDbId);
                        if (vDataItem != null)
                        {
                            fVias[i].Attributes = vDataItem.AsInteger();

                            // Every via with attributes starts as spanning from the top to the
                            // bottom signal layer. The derived start and end layers below override
                            // this only when they are specific.
                            fVias[i].LibStartLayer = MELibUtils.TMECellGraphicLayer.eMELayerTopSignal;
                            fVias[i].LibEndLayer = MELibUtils.TMECellGraphicLayer.eMELayerBtmSignal;

                            // Start and end layers come from the attribute bits and the cell's
                            // signal layer count. Unknown and TopAndBtmSignal results are ignored,
                            // so a via whose attributes yield Unknown keeps eMELayerTopSignal as
                            // its start. Any other result replaces the default. Vias without an
                            // attribute entry keep whatever layers TMEVia sets.
                            vViaLayer = MELibUtils.GetViaStartLayerFromAttributes(fVias[i].Attributes, fNumSignalLyrs);
                            switch (vViaLayer)
                            {
                                case MELibUtils.TMECellGraphicLayer.eMELayerUnknown: { break; }
                                case MELibUtils.TMECellGraphicLayer.eMELayerTopAndBtmSignal: { break; }
                                default: { fVias[i].LibStartLayer = vViaLayer; break; }
                            }

                            vViaLayer = MELibUtils.GetViaEndLayerFromAttributes(fVias[i].Attributes, fNumSignalLyrs);
                            switch (vViaLayer)
                            {
                                case MELibUtils.TMECellGraphicLayer.eMELayerUnknown: { break; }
                                case MELibUtils.TMECellGraphicLayer.eMELayerTopAndBtmSignal: { break; }
                                default: { fVias[i].LibEndLayer = vViaLayer; break; }
                            }
                        }
                    }
                }
            }

            /// <summary>Adds Traces to cell given the ME file that contains the cell database.</summary>
            public void AddTraces(MEReader.TMEReader aMEReaderCellDB)
            {
                // Traces need their list, attribute and geometry sections. The net name section is
                // optional.
                if ((MELibGlobals.Gv_CellSctnTraces == null) || (MELibGlobals.Gv_CellSctnTraceAttributes == null) || (MELibGlobals.Gv_CellSctnTraceGeometry == null))
                    return;

                MEReader.TDataItem vDataItem;
                int[] vIntArray;

                // Locate the Traces belonging to the cell.
                vDataItem = MELibGlobals.Gv_CellSctnTraces.FindDataItemByIndex(MEFileDbId);
                if (vDataItem != null)
                {
                    vDataItem.AsIntegerArray(out vIntArray);
                    Array.Resize(ref fTraces, vIntArray.Length);
                    for (int i = 0; i <= fTraces.Length - 1; i++)
                    {
                        fTraces[i] = new MELibGraphic.TMELibGraphic();
                        fTraces[i].MEFileDbId = vIntArray[i];
                        // Layer stays eMELayerUnknown for traces whose attributes are missing,
                        // because the layer is derived from attributes only.
                        fTraces[i].Layer = MELibUtils.TMECellGraphicLayer.eMELayerUnknown;
                    }
                }

                for (int i = 0; i <= fTraces.Length - 1; i++)
                {
                    // For each Trace, fill in the details.
                    if (MELibGlobals.Gv_CellSctnTraceNetName != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnTraceNetName.FindDataItemByIndex(fTraces[i].MEFileDbId);
                        if (vDataItem != null)
                            fTraces[i].NetName = vDataItem.AsString();
                    }
                    vDataItem = MELibGlobals.Gv_CellSctnTraceAttributes.FindDataItemByIndex(fTraces[i].MEFileDbId);
                    if (vDataItem != null)
                    {
                        fTraces[i].Attributes = vDataItem.AsInteger();
                        // Unknown is also the fallback when the attribute bits do not name a
                        // layer.
                        fTraces[i].Layer = MELibUtils.GetMELayerFromAttributes(fTraces[i].Attributes, fNumSignalLyrs, MELibUtils.TMECellGraphicLayer.eMELayerUnknown);
                    }
                    vDataItem = MELibGlobals.Gv_CellSctnTraceGeometry.FindDataItemByIndex(fTraces[i].MEFileDbId);
                    if (vDataItem != null)
                        fTraces[i].Path = vDataItem.AsPath();
                }
            }

            /// <summary>Adds Conductive Areas to cell given the ME file that contains the cell database.</summary>
            public void AddConductiveAreas(MEReader.TMEReader aMEReaderCellDB)
            {
                // Conductive areas need list, attribute and geometry sections. Net name, hatch
                // width and hatch spacing are optional and are left at their defaults when absent.
                if ((MELibGlobals.Gv_CellSctnConductiveAreas == null) || (MELibGlobals.Gv_CellSctnConductiveAreaAttributes == null) || (MELibGlobals.Gv_CellSctnConductiveAreaGeometry == null))
                    return;

                MEReader.TDataItem vDataItem;
                int[] vIntArray;

                // Locate the Conductive Areas belonging to the cell.
                vDataItem = MELibGlobals.Gv_CellSctnConductiveAreas.FindDataItemByIndex(MEFileDbId);
                if (vDataItem != null)
                {
                    vDataItem.AsIntegerArray(out vIntArray);
                    Array.Resize(ref fConductAreas, vIntArray.Length);
                    for (int i = 0; i <= fConductAreas.Length - 1; i++)
                    {
                        fConductAreas[i] = new MELibGraphic.TMELibGraphic();
                        fConductAreas[i].MEFileDbId = vIntArray[i];
                        fConductAreas[i].Layer = MELibUtils.TMECellGraphicLayer.eMELayerUnknown;
                    }
                }

                for (int i = 0; i <= fConductAreas.Length - 1; i++)
                {
                    // For each conductive area, fill in the details.
                    if (MELibGlobals.Gv_CellSctnConductiveAreaNetName != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnConductiveAreaNetName.FindDataItemByIndex(fConductAreas[i].MEFileDbId);
                        if (vDataItem != null)
                            fConductAreas[i].NetName = vDataItem.AsString();
                    }

                    vDataItem = MELibGlobals.Gv_CellSctnConductiveAreaAttributes.FindDataItemByIndex(fConductAreas[i].MEFileDbId);
                    if (vDataItem != null)
                    {
                        fConductAreas[i].Attributes = vDataItem.AsInteger();
                        fConductAreas[i].Layer = MELibUtils.GetMELayerFromAttributes(fConductAreas[i].Attributes, fNumSignalLyrs, MELibUtils.TMECellGraphicLayer.eMELayerUnknown);
                    }

                    if (MELibGlobals.Gv_CellSctnConductiveAreaHatchWidth != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnConductiveAreaHatchWidth.FindDataItemByIndex(fConductAreas[i].MEFileDbId);
                        if (vDataItem != null)
                            fConductAreas[i].HatchWidth = vDataItem.AsInteger();
                    }

                    if (MELibGlobals.Gv_CellSctnConductiveAreaHatchSpacing != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnConductiveAreaHatchSpacing.FindDataItemByIndex(fConductAreas[i].MEFileDbId);
                        if (vDataItem != null)
                            fConductAreas[i].HatchSpacing = vDataItem.AsInteger();
                    }

                    vDataItem = MELibGlobals.Gv_CellSctnConductiveAreaGeometry.FindDataItemByIndex(fConductAreas[i].MEFileDbId);
                    if (vDataItem != null)
                        fConductAreas[i].Path = vDataItem.AsPath();
                }
            }

            /// <summary>Adds fields to cell given the ME file that contains the cell database.</summary>
            public void AddTextObjs(MEReader.TMEReader aMEReaderCellDB)
            {
                // Only the text list section is required. Every detail section is optional, so a
                // text may end up with nothing but an id.
                if (MELibGlobals.Gv_CellSctnTexts == null)
                    return;

                MEReader.TDataItem vDataItem;
                int[] vIntArray;
                // Collects extra copies of texts that have more than one display location. They
                // are appended to fTextObjs only after the first loop, so that loop never visits
                // them.
                List<METext.TMEText> aList = new List<METext.TMEText>();
                int aCount, aNewIdx;

                // Locate the fields belonging to the cell.
                vDataItem = MELibGlobals.Gv_CellSctnTexts.FindDataItemByIndex(MEFileDbId);
                if (vDataItem != null)
                {
                    vDataItem.AsIntegerArray(out vIntArray);
                    Array.Resize(ref fTextObjs, vIntArray.Length);
                    for (int i = 0; i <= fTextObjs.Length - 1; i++)
                    {
                        fTextObjs[i] = new METext.TMEText();
                        fTextObjs[i].MEFileDbId = vIntArray[i];
                    }
                }
                for (int i = 0; i <= fTextObjs.Length - 1; i++)
                {
                    // For each field, fill in the details.
                    if (MELibGlobals.Gv_CellSctnTextType != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnTextType.FindDataItemByIndex(fTextObjs[i].MEFileDbId);
                        if (vDataItem != null)
                            fTextObjs[i].TextType = vDataItem.AsInteger();
                    }

                    if (MELibGlobals.Gv_CellSctnTextString != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnTextString.FindDataItemByIndex(fTextObjs[i].MEFileDbId);
                        if (vDataItem != null)
                            fTextObjs[i].TextString = vDataItem.AsString();
                    }

                    if (MELibGlobals.Gv_CellSctnTextKeyword != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnTextKeyword.FindDataItemByIndex(fTextObjs[i].MEFileDbId);
                        if (vDataItem != null)
                            fTextObjs[i].TextKeyword = vDataItem.AsString();
                    }

                    // A text's location entry is a list of display-location ids. The first one
                    // goes to the text itself, and each further id yields a new TMEText carrying
                    // the same MEFileDbId and that location id. Example: locations [7, 9, 11] give
                    // the original location 7 and add two copies with 9 and 11, so the text is
                    // drawn three times.
                    if (MELibGlobals.Gv_CellSctnTextLocations != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnTextLocations.FindDataItemByIndex(fTextObjs[i].MEFileDbId);
                        if (vDataItem != null)
                        {
                            vDataItem.AsIntegerArray(out vIntArray);
                            if (vIntArray.Length != 0)
                                fTextObjs[i].TextLocationId = vIntArray[0];
                            if (vIntArray.Length > 1)
                            {
                                for (int j = 1; j <= vIntArray.Length - 1; j++)
                                {
                                    {
                                        var aNewText = new METext.TMEText((METext.TMEText)null);
                                        aList.Add(aNewText);
                                    }

                                    aCount = aList.Count;
                                    aNewIdx = aCount - 1;

                                    {
                                        var aNewText = new METext.TMEText((METext.TMEText)null);
                                        aList[aNewIdx] = aNewText;
                                    }

                                    aList[aNewIdx].MEFileDbId = fTextObjs[i].MEFileDbId;
                                    aList[aNewIdx].TextLocationId = vIntArray[j];
                                }
                            }
                        }
                    }
                }

                // Copies go after the originals. Example: 3 originals and 2 copies resize the
                // array to 5, and the index formula 5 - 2 + i places the copies at 3 and 4.
                if (aList.Count > 0)
                {
                    Array.Resize(ref fTextObjs, fTextObjs.Length + aList.Count);
                    for (int i = 0; i <= aList.Count - 1; i++)
                    {
                        aNewIdx = fTextObjs.Length - aList.Count + i;
                        fTextObjs[aNewIdx] = aList[i];
                    }
                }
                // Second pass over originals and copies alike. Texts whose display location id is
                // negative are skipped here; in Translate they become footprint parameters when
                // they carry a keyword.
                for (int i = 0; i <= fTextObjs.Length - 1; i++)
                {
                    if (fTextObjs[i].TextLocationId >= 0)
                    {
                        if (MELibGlobals.Gv_CellSctnTextDisplayLocation != null)
                        {
                            // Display details are keyed by the location id, not the text id, which
                            // is what lets the copies differ in position, rotation, font and size.
                            vDataItem = MELibGlobals.Gv_CellSctnTextDisplayLocation.FindDataItemByIndex(fTextObjs[i].TextLocationId);
                            if (vDataItem != null)
                                fTextObjs[i].Location = vDataItem.AsCoordPoint();
                        }

                        if (MELibGlobals.Gv_CellSctnTextDisplayRotation != null)
                        {
                            vDataItem = MELibGlobals.Gv_CellSctnTextDisplayRotation.FindDataItemByIndex(fTextObjs[i].TextLocationId);
                            if (vDataItem != null)
                                fTextObjs[i].Rotation = vDataItem.AsInteger();
                        }

                        if (MELibGlobals.Gv_CellSctnTextDisplayFont != null)
                        {
                            vDataItem = MELibGlobals.Gv_CellSctnTextDisplayFont.FindDataItemByIndex(fTextObjs[i].TextLocationId);
                            if (vDataItem != null)
                                fTextObjs[i].FontName = vDataItem.AsString();
                        }

                        if (MELibGlobals.Gv_CellSctnTextDisplayHeight != null)
                        {
                            vDataItem = MELibGlobals.Gv_CellSctnTextDisplayHeight.FindDataItemByIndex(fTextObjs[i].TextLocationId);
                            if (vDataItem != null)
                                fTextObjs[i].Height = vDataItem.AsInteger();
                        }

                        if (MELibGlobals.Gv_CellSctnTextDisplayWidth != null)
                        {
                            vDataItem = MELibGlobals.Gv_CellSctnTextDisplayWidth.FindDataItemByIndex(fTextObjs[i].TextLocationId);
                            if (vDataItem != null)
                                fTextObjs[i].Width = vDataItem.AsInteger();
                        }

                        if (MELibGlobals.Gv_CellSctnTextDisplayStrokeWidth != null)
                        {
                            vDataItem = MELibGlobals.Gv_CellSctnTextDisplayStrokeWidth.FindDataItemByIndex(fTextObjs[i].TextLocationId);
                            if (vDataItem != null)
                                fTextObjs[i].StrokeWidth = vDataItem.AsInteger();
                        }

                        if (MELibGlobals.Gv_CellSctnTextDisplayAttributes != null)
                        {
                            vDataItem = MELibGlobals.Gv_CellSctnTextDisplayAttributes.FindDataItemByIndex(fTextObjs[i].TextLocationId);
                            if (vDataItem != null)
                            {
                                fTextObjs[i].Attributes = vDataItem.AsInteger();
                                // The display attribute bits supply the layer, justification and
                                // mirroring of this particular placement of the text.
                                fTextObjs[i].Layer = MELibUtils.GetMELayerFromAttributes(fTextObjs[i].Attributes, fNumSignalLyrs, MELibUtils.TMECellGraphicLayer.eMELayerUnknown);
                                fTextObjs[i].Justification = METext.GetMETextJustificationFromAttributes(fTextObjs[i].Attributes);
                                fTextObjs[i].Mirrored = METext.GetMETextMirroredFromAttributes(fTextObjs[i].Attributes);
                            }
                        }

                        // Type, string and keyword are keyed by the text id. They are read again
                        // here so that the appended copies, which were created with only an id and
                        // a location, receive them too; for originals this repeats the first pass.
                        if (MELibGlobals.Gv_CellSctnTextType != null)
                        {
                            vDataItem = MELibGlobals.Gv_CellSctnTextType.FindDataItemByIndex(fTextObjs[i].MEFileDbId);
                            if (vDataItem != null)
                                fTextObjs[i].TextType = vDataItem.AsInteger();
                        }

                        if (MELibGlobals.Gv_CellSctnTextString != null)
                        {
                            vDataItem = MELibGlobals.Gv_CellSctnTextString.FindDataItemByIndex(fTextObjs[i].MEFileDbId);
                            if (vDataItem != null)
                                fTextObjs[i].TextString = vDataItem.AsString();
                        }

                        if (MELibGlobals.Gv_CellSctnTextKeyword != null)
                        {
                            vDataItem = MELibGlobals.Gv_CellSctnTextKeyword.FindDataItemByIndex(fTextObjs[i].MEFileDbId);
                            if (vDataItem != null)
                                fTextObjs[i].TextKeyword = vDataItem.AsString();
                        }
                    }
                }
            }

            /// <summary>Adds fiducial "pins" to cell given the ME file that contains the cell database.</summary>
            public void AddFiducials(MEReader.TMEReader aMEReaderCellDB, MEPadstack.TMEPadstackDefs aPadstackDefs)
            {
                // Same required trio of sections as pins: list, location and padstack name.
                // Rotation and attributes are optional, and net names are not read for fiducials.
                if ((MELibGlobals.Gv_CellSctnFiducials == null) || (MELibGlobals.Gv_CellSctnFiducialLocation == null) || (MELibGlobals.Gv_CellSctnFiducialPadstackName == null))
                    return;

                MEReader.TDataItem vDataItem;
                int[] vIntArray;

                // Locate the fiducials belonging to the cell.
                vDataItem = MELibGlobals.Gv_CellSctnFiducials.FindDataItemByIndex(MEFileDbId);
                if (vDataItem != null)
                {
                    vDataItem.AsIntegerArray(out vIntArray);
                    Array.Resize(ref fFiducials, vIntArray.Length);
                    for (int i = 0; i <= fFiducials.Length - 1; i++)
                    {
                        fFiducials[i] = new MEPin.TMEPin();
                        fFiducials[i].MEFileDbId = vIntArray[i];
                    }
                }

                // For each fiducial "pin", fill in the details.
                for (int i = 0; i <= fFiducials.Length - 1; i++)
                {
                    vDataItem = MELibGlobals.Gv_CellSctnFiducialLocation.FindDataItemByIndex(fFiducials[i].MEFileDbId);
                    if (vDataItem != null)
                        fFiducials[i].Location = vDataItem.AsCoordPoint();

                    if (MELibGlobals.Gv_CellSctnFiducialRotation != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnFiducialRotation.FindDataItemByIndex(fFiducials[i].MEFileDbId);
                        if (vDataItem != null)
                            fFiducials[i].Rotation = vDataItem.AsInteger();
                    }

                    vDataItem = MELibGlobals.Gv_CellSctnFiducialPadstackName.FindDataItemByIndex(fFiducials[i].MEFileDbId);
                    if (vDataItem != null)
                    {
                        fFiducials[i].Padstack = aPadstackDefs.FindPadstackByName(vDataItem.AsString());
                        if (fFiducials[i].Padstack != null)
                            fFiducials[i].Padstack.IsUsed = true;
                    }

                    if (MELibGlobals.Gv_CellSctnFiducialAttributes != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnFiducialAttributes.FindDataItemByIndex(fFiducials[i].MEFileDbId);
                        if (vDataItem != null)
                        {
                            fFiducials[i].Attributes = vDataItem.AsInteger();
                            // The flip state uses the fixed fiducial padstack type, not the
                            // resolved padstack's type, so it is set even when the padstack name
                            // did not resolve.
                            fFiducials[i].IsFlipped = MELibUtils.GetIsFlippedFromAttributes(MELibUtils.TMEPadstackType.eMEPadstackTypeFiducial, fFiducials[i].Attributes);
                        }
                    }

                    // Assume that for any Melnotro usage this object will always be a pin (i.e. have a name).
                    fFiducials[i].SetPinName("FD_" + (i + 1).ToString());
                }
            }

            /// <summary>Adds mounting hole "pins" to cell given the ME file that contains the cell database.</summary>
            public void AddMountingHoles(MEReader.TMEReader aMEReaderCellDB, MEPadstack.TMEPadstackDefs aPadstackDefs)
            {
                // Mounting holes follow the fiducial pattern and add the optional net name. Their
                // flip state uses the fixed mounting hole padstack type.
                if ((MELibGlobals.Gv_CellSctnMountingHoles == null) || (MELibGlobals.Gv_CellSctnMountingHoleLocation == null) || (MELibGlobals.Gv_CellSctnMountingHolePadstackName == null))
                    return;

                MEReader.TDataItem vDataItem;
                int[] vIntArray;

                // Locate the Mounting holes belonging to the cell.
                vDataItem = MELibGlobals.Gv_CellSctnMountingHoles.FindDataItemByIndex(MEFileDbId);
                if (vDataItem != null)
                {
                    vDataItem.AsIntegerArray(out vIntArray);
                    Array.Resize(ref fMountingHoles, vIntArray.Length);
                    for (int i = 0; i <= fMountingHoles.Length - 1; i++)
                    {
                        fMountingHoles[i] = new MEPin.TMEPin();
                        fMountingHoles[i].MEFileDbId = vIntArray[i];
                    }
                }

                // For each Mounting Hole "pin", fill in the details.
                for (int i = 0; i <= fMountingHoles.Length - 1; i++)
                {
                    vDataItem = MELibGlobals.Gv_CellSctnMountingHoleLocation.FindDataItemByIndex(fMountingHoles[i].MEFileDbId);
                    if (vDataItem != null)
                        fMountingHoles[i].Location = vDataItem.AsCoordPoint();

                    if (MELibGlobals.Gv_CellSctnMountingHoleRotation != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnMountingHoleRotation.FindDataItemByIndex(fMountingHoles[i].MEFileDbId);
                        if (vDataItem != null)
                            fMountingHoles[i].Rotation = vDataItem.AsInteger();
                    }

                    vDataItem = MELibGlobals.Gv_CellSctnMountingHolePadstackName.FindDataItemByIndex(fMountingHoles[i].MEFileDbId);
                    if (vDataItem != null)
                    {
                        fMountingHoles[i].Padstack = aPadstackDefs.FindPadstackByName(vDataItem.AsString());
                        if (fMountingHoles[i].Padstack != null)
                            fMountingHoles[i].Padstack.IsUsed = true;
                    }

                    if (MELibGlobals.Gv_CellSctnMountingHoleNetName != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnMountingHoleNetName.FindDataItemByIndex(fMountingHoles[i].MEFileDbId);
                        if (vDataItem != null)
                            fMountingHoles[i].NetName = vDataItem.AsString();
                    }

                    if (MELibGlobals.Gv_CellSctnMountingHoleAttributes != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnMountingHoleAttributes.FindDataItemByIndex(fMountingHoles[i].MEFileDbId);
                        if (vDataItem != null)
                        {
                            fMountingHoles[i].Attributes = vDataItem.AsInteger();
                            fMountingHoles[i].IsFlipped = MELibUtils.GetIsFlippedFromAttributes(MELibUtils.TMEPadstackType.eMEPadstackTypeMountingHole, fMountingHoles[i].Attributes);
                        }
                    }

                    // Assume that for any Melnotro usage this object will always be a pin (i.e. have a name).
                    fMountingHoles[i].SetPinName("MH_" + (i + 1).ToString());
                }
            }

            /// <summary>Adds Shearing holes "vias" to cell given the ME file that contains the cell database.</summary>
            public void AddShearingHoles(MEReader.TMEReader aMEReaderCellDB, MEPadstack.TMEPadstackDefs aPadstackDefs)
            {
                // Shearing holes are read like vias but with a rotation. Only the attribute value
                // is stored; no layer span or flip state is derived from it.
                if ((MELibGlobals.Gv_CellSctnShearingHoles == null) || (MELibGlobals.Gv_CellSctnShearingHoleLocation == null) || (MELibGlobals.Gv_CellSctnShearingHolePadstackName == null))
                    return;

                MEReader.TDataItem vDataItem;
                int[] vIntArray;

                // Locate the Shearing holes belonging to the cell.
                vDataItem = MELibGlobals.Gv_CellSctnShearingHoles.FindDataItemByIndex(MEFileDbId);
                if (vDataItem != null)
                {
                    vDataItem.AsIntegerArray(out vIntArray);
                    Array.Resize(ref fShearingHoles, vIntArray.Length);
                    for (int i = 0; i <= fShearingHoles.Length - 1; i++)
                    {
                        fShearingHoles[i] = new MEPin.TMEVia();
                        fShearingHoles[i].MEFileDbId = vIntArray[i];
                    }
                }

                // For each Shearing Hole "Via", fill in the details.
                for (int i = 0; i <= fShearingHoles.Length - 1; i++)
                {
                    vDataItem = MELibGlobals.Gv_CellSctnShearingHoleLocation.FindDataItemByIndex(fShearingHoles[i].MEFileDbId);
                    if (vDataItem != null)
                        fShearingHoles[i].Location = vDataItem.AsCoordPoint();

                    if (MELibGlobals.Gv_CellSctnShearingHoleRotation != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnShearingHoleRotation.FindDataItemByIndex(fShearingHoles[i].MEFileDbId);
                        if (vDataItem != null)
                            fShearingHoles[i].Rotation = vDataItem.AsInteger();
                    }

                    vDataItem = MELibGlobals.Gv_CellSctnShearingHolePadstackName.FindDataItemByIndex(fShearingHoles[i].MEFileDbId);
                    if (vDataItem != null)
                    {
                        fShearingHoles[i].Padstack = aPadstackDefs.FindPadstackByName(vDataItem.AsString());
                        if (fShearingHoles[i].Padstack != null)
                            fShearingHoles[i].Padstack.IsUsed = true;
                    }

                    if (MELibGlobals.Gv_CellSctnShearingHoleNetName != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnShearingHoleNetName.FindDataItemByIndex(fShearingHoles[i].MEFileDbId);
                        if (vDataItem != null)
                            fShearingHoles[i].NetName = vDataItem.AsString();
                    }

                    if (MELibGlobals.Gv_CellSctnShearingHoleAttributes != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnShearingHoleAttributes.FindDataItemByIndex(fShearingHoles[i].MEFileDbId);
                        if (vDataItem != null)
                            fShearingHoles[i].Attributes = vDataItem.AsInteger();
                    }
                }
            }

            /// <summary>Adds Tooling holes "vias" to cell given the ME file that contains the cell database.</summary>
            public void AddToolingHoles(MEReader.TMEReader aMEReaderCellDB, MEPadstack.TMEPadstackDefs aPadstackDefs)
            {
                // Tooling holes are handled exactly like shearing holes, but from their own set of
                // sections.
                if ((MELibGlobals.Gv_CellSctnToolingHoles == null) || (MELibGlobals.Gv_CellSctnToolingHoleLocation == null) || (MELibGlobals.Gv_CellSctnToolingHolePadstackName == null))
                    return;

                MEReader.TDataItem vDataItem;
                int[] vIntArray;

                // Locate the Tooling holes belonging to the cell.
                vDataItem = MELibGlobals.Gv_CellSctnToolingHoles.FindDataItemByIndex(MEFileDbId);
                if (vDataItem != null)
                {
                    vDataItem.AsIntegerArray(out vIntArray);
                    Array.Resize(ref fToolingHoles, vIntArray.Length);
                    for (int i = 0; i <= fToolingHoles.Length - 1; i++)
                    {
                        fToolingHoles[i] = new MEPin.TMEVia();
                        fToolingHoles[i].MEFileDbId = vIntArray[i];
                    }
                }

                // For each Tooling Hole "Via", fill in the details.
                for (int i = 0; i <= fToolingHoles.Length - 1; i++)
                {
                    vDataItem = MELibGlobals.Gv_CellSctnToolingHoleLocation.FindDataItemByIndex(fToolingHoles[i].MEFileDbId);
                    if (vDataItem != null)
                        fToolingHoles[i].Location = vDataItem.AsCoordPoint();

                    if (MELibGlobals.Gv_CellSctnToolingHoleRotation != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnToolingHoleRotation.FindDataItemByIndex(fToolingHoles[i].MEFileDbId);
                        if (vDataItem != null)
                            fToolingHoles[i].Rotation = vDataItem.AsInteger();
                    }

                    vDataItem = MELibGlobals.Gv_CellSctnToolingHolePadstackName.FindDataItemByIndex(fToolingHoles[i].MEFileDbId);
                    if (vDataItem != null)
                    {
                        fToolingHoles[i].Padstack = aPadstackDefs.FindPadstackByName(vDataItem.AsString());
                        if (fToolingHoles[i].Padstack != null)
                            fToolingHoles[i].Padstack.IsUsed = true;
                    }

                    if (MELibGlobals.Gv_CellSctnToolingHoleNetName != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnToolingHoleNetName.FindDataItemByIndex(fToolingHoles[i].MEFileDbId);
                        if (vDataItem != null)
                            fToolingHoles[i].NetName = vDataItem.AsString();
                    }

                    if (MELibGlobals.Gv_CellSctnToolingHoleAttributes != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnToolingHoleAttributes.FindDataItemByIndex(fToolingHoles[i].MEFileDbId);
                        if (vDataItem != null)
                            fToolingHoles[i].Attributes = vDataItem.AsInteger();
                    }
                }
            }

            /// <summary>Adds routing obstructs to cell given the ME file that contains the cell database.</summary>
            public void AddRoutingObstructs(MEReader.TMEReader aMEReaderCellDB)
            {
                // Only the obstruct list section is required. Attributes, geometry and display
                // width are each optional.
                if (MELibGlobals.Gv_CellSctnObstructs == null)
                    return;

                MEReader.TDataItem vDataItem;
                int[] vIntArray;

                // Locate the Routing obstructs belonging to the cell.
                vDataItem = MELibGlobals.Gv_CellSctnObstructs.FindDataItemByIndex(MEFileDbId);
                if (vDataItem != null)
                {
                    vDataItem.AsIntegerArray(out vIntArray);
                    Array.Resize(ref fRtObstructs, vIntArray.Length);
                    for (int i = 0; i <= fRtObstructs.Length - 1; i++)
                    {
                        fRtObstructs[i] = new MELibGraphic.TMELibGraphic();
                        fRtObstructs[i].MEFileDbId = vIntArray[i];
                        // Default for obstructs with no attribute entry: both outer signal layers,
                        // marked as keepout.
                        fRtObstructs[i].Layer = MELibUtils.TMECellGraphicLayer.eMELayerTopAndBtmSignal;
                        fRtObstructs[i].IsKeepout = true;
                    }
                }

                for (int i = 0; i <= fRtObstructs.Length - 1; i++)
                {
                    // For each rtobstruct, fill in the details.
                    if (MELibGlobals.Gv_CellSctnObstructAttributes != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnObstructAttributes.FindDataItemByIndex(fRtObstructs[i].MEFileDbId);
                        if (vDataItem != null)
                        {
                            fRtObstructs[i].Attributes = vDataItem.AsInteger();
                            // With attributes present, the layer is derived from them and falls
                            // back to eMELayerTopSignal. The both-sides default therefore applies
                            // only when no attribute entry exists.
                            fRtObstructs[i].Layer = MELibUtils.GetMELayerFromAttributes(fRtObstructs[i].Attributes, fNumSignalLyrs, MELibUtils.TMECellGraphicLayer.eMELayerTopSignal);
                        }
                    }

                    if (MELibGlobals.Gv_CellSctnObstructGeometry != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnObstructGeometry.FindDataItemByIndex(fRtObstructs[i].MEFileDbId);
                        if (vDataItem != null)
                        {
                            fRtObstructs[i].Path = vDataItem.AsPath();
                            // Closed obstruct outlines become filled areas, while open paths stay
                            // as lines.
                            if (fRtObstructs[i].Path.IsPathClosed)
                                fRtObstructs[i].Path.IsPathFilled = true;
                        }
                    }

                    if (MELibGlobals.Gv_CellSctnObstructDisplayWidth != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnObstructDisplayWidth.FindDataItemByIndex(fRtObstructs[i].MEFileDbId);
                        // The display width is applied to the path, so it is set only when
                        // geometry was read. Without a path the width entry is ignored.
                        if ((fRtObstructs[i].Path != null) && (vDataItem != null))
                            fRtObstructs[i].Path.Width = vDataItem.AsInteger();
                    }
                }
            }

            /// <summary>Adds Placement keepouts to cell given the ME file that contains the cell database.</summary>
            public void AddPlacementKeepouts(MEReader.TMEReader aMEReaderCellDB)
            {
                // Placement keepouts require only their list section. Attributes, geometry,
                // display width and height are optional.
                if (MELibGlobals.Gv_CellSctnPlacementKeepouts == null)
                    return;

                MEReader.TDataItem vDataItem;
                int[] vIntArray;

                // Locate the Placement keepouts belonging to the cell.
                vDataItem = MELibGlobals.Gv_CellSctnPlacementKeepouts.FindDataItemByIndex(MEFileDbId);
                if (vDataItem != null)
                {
                    vDataItem.AsIntegerArray(out vIntArray);
                    Array.Resize(ref fPlcmtKeepouts, vIntArray.Length);
                    for (int i = 0; i <= fPlcmtKeepouts.Length - 1; i++)
                    {
                        fPlcmtKeepouts[i] = new MELibPlacementKeepout.TMELibPlacementKeepout();
                        fPlcmtKeepouts[i].MEFileDbId = vIntArray[i];
                        // Keepouts without an attribute entry stay on both signal layers.
                        fPlcmtKeepouts[i].Layer = MELibUtils.TMECellGraphicLayer.eMELayerTopAndBtmSignal;
                    }
                }

                for (int i = 0; i <= fPlcmtKeepouts.Length - 1; i++)
                {
                    // For each placement keepout, fill in the details.
                    if (MELibGlobals.Gv_CellSctnPlacementKeepoutAttributes != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnPlacementKeepoutAttributes.FindDataItemByIndex(fPlcmtKeepouts[i].MEFileDbId);
                        if (vDataItem != null)
                        {
                            fPlcmtKeepouts[i].Attributes = vDataItem.AsInteger();
                            // Keepout layers use the local GetLayerByAttrib mapping rather than
                            // GetMELayerFromAttributes, so they ignore the cell's signal layer
                            // count.
                            fPlcmtKeepouts[i].Layer = GetLayerByAttrib(fPlcmtKeepouts[i].Attributes);
                        }
                    }

                    if (MELibGlobals.Gv_CellSctnPlacementKeepoutGeometry != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnPlacementKeepoutGeometry.FindDataItemByIndex(fPlcmtKeepouts[i].MEFileDbId);
                        if (vDataItem != null)
                            fPlcmtKeepouts[i].Path = vDataItem.AsPath();
                    }

                    if (MELibGlobals.Gv_CellSctnPlacementKeepoutDisplayWidth != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnPlacementKeepoutDisplayWidth.FindDataItemByIndex(fPlcmtKeepouts[i].MEFileDbId);
                        if ((fPlcmtKeepouts[i].Path != null) && (vDataItem != null))
                            fPlcmtKeepouts[i].Path.Width = vDataItem.AsInteger();
                    }

                    if (MELibGlobals.Gv_CellSctnPlacementKeepoutHeight != null)
                    {
                        vDataItem = MELibGlobals.Gv_CellSctnPlacementKeepoutHeight.FindDataItemByIndex(fPlcmtKeepouts[i].MEFileDbId);
                        if (vDataItem != null)
                            fPlcmtKeepouts[i].Height = vDataItem.AsInteger();
                    }
                }

                static MELibUtils.TMECellGraphicLayer GetLayerByAttrib(int attrib)
                {
                    // Only the bits in mask 135 take part in the choice. Example: attributes 139
                    // give 139 & 135 = 131, which selects both signal layers. Attributes 8 give 0,
                    // which falls to the default mount top layer, as does any combination not
                    // listed.
                    int aBaseValue = attrib & 135;
                    switch (aBaseValue)
                    {
                        case 131:
                            {
                                return MELibUtils.TMECellGraphicLayer.eMELayerTopAndBtmSignal;
                            }

                        case 1:
                            {
                                return MELibUtils.TMECellGraphicLayer.eMELayerMountTop;
                            }

                        case 133:
                            {
                                return MELibUtils.TMECellGraphicLayer.eMELayerMountOpposite;
                            }

                        case 3:
                            {
                                return MELibUtils.TMECellGraphicLayer.eMELayerBottomSide;
                            }

                        default:
                            {
                                return MELibUtils.TMECellGraphicLayer.eMELayerMountTop;
                            }
                        }
                }
            }

            /// <summary>Gets a string list of padstack technologies referenced by this cell.</summary>
            public void GetPadstackTechnologyNames(ref List<string> aTechNameList)
            {
                int i, j;
                // A null list is left alone; otherwise the caller's list is cleared and refilled.
                // Names are added in order of first appearance across pins, vias, fiducials,
                // mounting, shearing and tooling holes. IndexOf keeps each name once using
                // ordinary case-sensitive string equality, so names differing only in case are
                // both kept.
                if (aTechNameList == null)
                    return;

                // Clear the list.
                aTechNameList.Clear();

                // Add pad stack Technologies that the pins use.
                for (i = 0; i <= fPins.Length - 1; i++)
                {
                    if (fPins[i].Padstack != null)
                    {
                        for (j = 0; j <= fPins[i].Padstack.PadstackTechs.Length - 1; j++)
                        {
                            if (aTechNameList.IndexOf(fPins[i].Padstack.PadstackTechs[j].TechnologyName) < 0)
                                aTechNameList.Add(fPins[i].Padstack.PadstackTechs[j].TechnologyName);
                        }
                    }
                }

                // Add pad stack Technologies that the vias use.
                for (i = 0; i <= fVias.Length - 1; i++)
                {
                    if (fVias[i].Padstack != null)
                    {
                        for (j = 0; j <= fVias[i].Padstack.PadstackTechs.Length - 1; j++)
                        {
                            if (aTechNameList.IndexOf(fVias[i].Padstack.PadstackTechs[j].TechnologyName) < 0)
                                aTechNameList.Add(fVias[i].Padstack.PadstackTechs[j].TechnologyName);
                        }
                    }
                }

                // Add pad stack Technologies that the fiducials use.
                for (i = 0; i <= fFiducials.Length - 1; i++)
                {
                    if (fFiducials[i].Padstack != null)
                    {
                        for (j = 0; j <= fFiducials[i].Padstack.PadstackTechs.Length - 1; j++)
                        {
                            if (aTechNameList.IndexOf(fFiducials[i].Padstack.PadstackTechs[j].TechnologyName) < 0)
                                aTechNameList.Add(fFiducials[i].Padstack.PadstackTechs[j].TechnologyName);
                        }
                    }
                }

                // Add pad stack Technologies that the mounting holes use.
                for (i = 0; i <= fMountingHoles.Length - 1; i++)
                {
                    if (fMountingHoles[i].Padstack != null)
                    {
                        for (j = 0; j <= fMountingHoles[i].Padstack.PadstackTechs.Length - 1; j++)
                        {
                            if (aTechNameList.IndexOf(fMountingHoles[i].Padstack.PadstackTechs[j].TechnologyName) < 0)
                                aTechNameList.Add(fMountingHoles[i].Padstack.PadstackTechs[j].TechnologyName);
                        }
                    }
                }

                // Add pad stack Technologies that the shearing holes use.
                for (i = 0; i <= fShearingHoles.Length - 1; i++)
                {
                    if (fShearingHoles[i].Padstack != null)
                    {
                        for (j = 0; j <= fShearingHoles[i].Padstack.PadstackTechs.Length - 1; j++)
                        {
                            if (aTechNameList.IndexOf(fShearingHoles[i].Padstack.PadstackTechs[j].TechnologyName) < 0)
                                aTechNameList.Add(fShearingHoles[i].Padstack.PadstackTechs[j].TechnologyName);
                        }
                    }
                }

                // Add pad stack Technologies that the tooling holes use.
                for (i = 0; i <= fToolingHoles.Length - 1; i++)
                {
                    if (fToolingHoles[i].Padstack != null)
                    {
                        for (j = 0; j <= fToolingHoles[i].Padstack.PadstackTechs.Length - 1; j++)
                        {
                            if (aTechNameList.IndexOf(fToolingHoles[i].Padstack.PadstackTechs[j].TechnologyName) < 0)
                                aTechNameList.Add(fToolingHoles[i].Padstack.PadstackTechs[j].TechnologyName);
                        }
                    }
                }
            }

            /// <summary>Activates an ME padstack technology in this library cell.</summary>
            public void SetCurrentTechnology(string aTechnologyName)
            {
                // Switches every resolved padstack of pins, vias, fiducials and all hole kinds to
                // the named technology, skipping objects with no padstack. Translate calls this at
                // the start of each technology pass, before any pad or via is produced.
                int i;
                for (i = 0; i <= fPins.Length - 1; i++)
                {
                    if (fPins[i].Padstack != null)
                        fPins[i].Padstack.SetCurrentTechnology(aTechnologyName);
                }
                for (i = 0; i <= fVias.Length - 1; i++)
                {
                    if (fVias[i].Padstack != null)
                        fVias[i].Padstack.SetCurrentTechnology(aTechnologyName);
                }
                for (i = 0; i <= fFiducials.Length - 1; i++)
                {
                    if (fFiducials[i].Padstack != null)
                        fFiducials[i].Padstack.SetCurrentTechnology(aTechnologyName);
                }
                for (i = 0; i <= fMountingHoles.Length - 1; i++)
                {
                    if (fMountingHoles[i].Padstack != null)
                        fMountingHoles[i].Padstack.SetCurrentTechnology(aTechnologyName);
                }
                for (i = 0; i <= fShearingHoles.Length - 1; i++)
                {
                    if (fShearingHoles[i].Padstack != null)
                        fShearingHoles[i].Padstack.SetCurrentTechnology(aTechnologyName);
                }
                for (i = 0; i <= fToolingHoles.Length - 1; i++)
                {
                    if (fToolingHoles[i].Padstack != null)
                        fToolingHoles[i].Padstack.SetCurrentTechnology(aTechnologyName);
                }
            }

            /// <summary>Given a cell in an Expedition library, translates it to an Melnotro footprint. The newly created footprint object is returned.</summary>
            public RT_PCB.IPCB_LibComponent Translate(RT_PCB.IPCB_Library aPCBLibrary, ref List<string> aUsedFootprintNames, List<string> fixupSL)
            {
                // Adds the extra primitives of a pin (masks, paste, custom shapes, user layer pads) to the owner.
                void AddObject(RT_PCB.IPCB_Primitive owner, MEPin.TMEPin pin, List<RT_PCB.IPCB_Pad> aDPadList)
                {
                    // Extra primitives reach the owner only when it is a board or a group. For any
                    // other owner type they are not added anywhere.
                    void AddPrimObject(RT_PCB.IPCB_Primitive aPrim)
                    {
                        if (owner is RT_PCB.IPCB_Board aBoard)
                        {
                            aBoard.AddPCBObject(aPrim);
                        }
                        else if (owner is RT_PCB.IPCB_Group aGroup)
                        {
                            aGroup.AddPCBObject(aPrim);
                        }
                    }

                    // Without pads there is nothing to attach masks or custom shapes to, so the
                    // helper ends here. Fiducials are always passed null and therefore get no
                    // extra primitives from it.
                    if (aDPadList is null || aDPadList.Count == 0)
                    {
                        return;
                    }
                    // TranslateToPrims produces the mask and paste primitives for the given pads.
                    RT_PCB.IPCB_Primitive[] aDPrimitives = pin.TranslateToPrims(aDPadList);
                    // With custom masks enabled, these primitives are not placed as separate
                    // objects but are tied to the first pad. For each layer from eTopPaste through
                    // eBottomSolder in enum order, the first pad's stack shape becomes mask when
                    // any primitive lies on that layer, and paste use on top and bottom is
                    // recorded.
                    if (Allegro.Utils.InternalOptionsHelper.IsPCBPadCustomMaskEnabled())
                    {
                        if (aDPrimitives.Length > 0)
                        {
                            RT_PCB.IPCB_Pad aFirstPad = aDPadList[0];
                            bool isTopPasteEnabled = false;
                            bool isBottomPasteEnabled = false;
                            for (RT_PCB.TV6_Layer aLayer = RT_PCB.TV6_Layer.eTopPaste; aLayer <= RT_PCB.TV6_Layer.eBottomSolder; aLayer++)
                            {
                                for (int m = 0; m <= aDPrimitives.Length - 1; m++)
                                {
                                    if (aDPrimitives[m].GetState_V7Layer().ToTV6() == aLayer)
                                    {
                                        aFirstPad.SetState_StackShapeOnLayer(aLayer.ToTV7(), RT_PCB.TShape.eMask);
                                        if (aLayer == RT_PCB.TV6_Layer.eTopPaste)
                                        {
                                            isTopPasteEnabled = true;
                                        }
                                        if (aLayer == RT_PCB.TV6_Layer.eBottomPaste)
                                        {
                                            isBottomPasteEnabled = true;
                                        }
                                    }
                                }
                            }
                            // Top paste is set either way, so a pad with no top paste primitive
                            // has top paste switched off. Bottom paste is only ever switched on
                            // here, never off.
                            if (aFirstPad is RT_PCB.IPCB_Pad4 aPad4)
                            {
                                aPad4.SetState_IsTopPasteEnabled(isTopPasteEnabled);
                                if (isBottomPasteEnabled)
                                {
                                    aPad4.SetState_IsBottomPasteEnabled(isBottomPasteEnabled);
                                }
                            }
                            // All mask and paste primitives are linked into a shared union on the
                            // first pad and shown on each layer of the same range, so they stay
                            // bound to that pad.
                            if (aFirstPad is RT_PCB.IPCB_Primitive2 aPadPrimitive)
                            {
                                aPadPrimitive.CreateSharedUnion();
                                RT_PCB.IPCB_SharedUnion aSharedUnion = aPadPrimitive.GetState_SharedUnion();
                                for (int m = 0; m <= aDPrimitives.Length - 1; m++)
                                {
                                    aSharedUnion.LinkPrimitive(aDPrimitives[m]);
                                }
                                for (RT_PCB.TV6_Layer aLayer = RT_PCB.TV6_Layer.eTopPaste; aLayer <= RT_PCB.TV6_Layer.eBottomSolder; aLayer++)
                                {
                                    aSharedUnion.ShowPrimitivesOnLayer(aLayer.ToTV7());
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without custom masks, every primitive is simply added to the owner.
                        for (int m = 0; m <= aDPrimitives.Length - 1; m++)
                        {
                            AddPrimObject(aDPrimitives[m]);
                        }
                    }

                    // Custom shape primitives are built using the cell's signal layer count.
                    aDPrimitives = pin.TranslateCustomShapesToPrims(fNumSignalLyrs);
                    if (Allegro.Utils.InternalOptionsHelper.IsPCBPadCustomShapeEnabled())
                    {
                        if (aDPrimitives.Length > 0)
                        {
                            // With custom shapes enabled, shapes are attached per pad and per
                            // signal layer, only where four conditions hold: the pad's stack shape
                            // on that layer is mask, the pad supports custom shapes, its shape
                            // kind is still unknown, and SetCustomShapeRegionOnLayer returns 0.
                            // The primitives on that layer are then added, and the pad's stack
                            // shape there is reset to rounded.
                            int aPadCount = aDPadList.Count;
                            for (int k = 0; k < aPadCount; k++)
                            {
                                for (RT_PCB.TV6_Layer aLayer = RT_PCB.TV6_Layer.eTopLayer; aLayer <= RT_PCB.TV6_Layer.eBottomLayer; aLayer++)
                                {
                                    if (aDPadList[k].GetState_StackShapeOnLayer(aLayer.ToTV7()) == RT_PCB.TShape.eMask)
                                    {
                                        if (aDPadList[k] is RT_PCB.IPCB_CustomPadShape aCustomPadShape && aCustomPadShape.GetProperty_CustomShapeKind(aLayer.ToTV7()) == RT_PCB.TShapeSubKind.eShapeSubKind_Unknown
                                            && MEPin.SetCustomShapeRegionOnLayer(pin, aDPrimitives, aDPadList[k], aLayer.ToV7()) == 0)
                                        {
                                            for (int m = 0; m <= aDPrimitives.Length - 1; m++)
                                            {
                                                if (aDPrimitives[m].GetState_Layer() == aLayer)
                                                {
                                                    AddPrimObject(aDPrimitives[m]);
                                                    aDPadList[k].SetState_StackShapeOnLayer(aLayer.ToTV7(), RT_PCB.TShape.eRounded);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without that option, every custom shape primitive is added to the owner
                        // unconditionally.
                        for (int m = 0; m <= aDPrimitives.Length - 1; m++)
                        {
                            AddPrimObject(aDPrimitives[m]);
                        }
                    }

                    // User-layer pads are processed only for a resolved padstack that has at least
                    // one.
                    if (pin.Padstack == null || pin.Padstack.UserPadsCount == 0)
                    {
                        return;
                    }
                    int userPadsCount = pin.Padstack.UserPadsCount;
                    for (int k = 0; k < userPadsCount; k++)
                    {
                        KeyValuePair<MEPadstack.TMELayerPad, string> aUserPad = pin.Padstack.UserPads[k];
                        // Each user pad names a user layer. It is used only when that name maps to
                        // a layer other than eNoLayer; otherwise it is skipped.
                        MELayer.TMELayer aUserLayer = MELibGlobals.Gv_MappableUserLayerDefs.GetADLayerByUserLayerName(aUserPad.Value);
                        if (aUserLayer != null && aUserLayer.ADLayer.ToTV6() != RT_PCB.TV6_Layer.eNoLayer)
                        {
                            // The created primitives are rotated by the pin before being added to
                            // the owner.
                            aDPrimitives = pin.CreatePrimsForCustomShape(aUserPad.Key, aUserLayer.ADLayer);
                            for (int m = 0; m <= aDPrimitives.Length - 1; m++)
                            {
                                pin.RotatePrimitive(aDPrimitives[m]);
                                AddPrimObject(aDPrimitives[m]);
                            }
                            // A user pad on a paste or solder layer takes over that role. Paste or
                            // solder is then cleared on every pad of the pin, each on that pad's
                            // own layer.
                            if (aDPrimitives.Length > 0 && aDPadList is not null)
                            {
                                if (aUserLayer.ADLayer.ToTV6() == RT_PCB.TV6_Layer.eTopPaste || aUserLayer.ADLayer.ToTV6() == RT_PCB.TV6_Layer.eBottomPaste)
                                {
                                    int count = aDPadList.Count;
                                    for (int m = 0; m < count; m++)
                                    {
                                        MEPin.ClearPadPaste(aDPadList[m], aDPadList[m].GetState_Layer().ToV7());
                                    }
                                }
                                if (aUserLayer.ADLayer.ToTV6() == RT_PCB.TV6_Layer.eTopSolder || aUserLayer.ADLayer.ToTV6() == RT_PCB.TV6_Layer.eBottomSolder)
                                {
                                    int count = aDPadList.Count;
                                    for (int m = 0; m < count; m++)
                                    {
                                        MEPin.ClearPadSolder(aDPadList[m], aDPadList[m].GetState_Layer().ToV7());
                                    }
                                }
                            }
                        }
                    }
                }

                // Technology names drive the outer loop, which makes one footprint per technology.
                // With no technology at all, a single "(Default)" pass still makes one footprint.
                RT_PCB.IPCB_LibComponent aFootprint = null;
                // The current log section is remembered so that each pass can log into its own
                // subsection and restore the original at the end.
                RT_Importer.ILogSection aOldLog = TranslateUtils.GetLogSection();
                List<string> aTechNameList = new List<string>();
                GetPadstackTechnologyNames(ref aTechNameList);
                if (aTechNameList.Count == 0)
                {
                    aTechNameList.Add("(Default)");
                }

                int i, j;
                string aFootprintName;
                string aFixupLine;
                RT_Importer.ILogSection aSL;
                int aHeight;
                List<RT_PCB.IPCB_Pad> aPads;
                RT_PCB.IPCB_Primitive[] aPrims;
                RT_PCB.IPCB_Via aVia;
                RT_PCB.IPCB_Text aText;
                PCB.V7_Layer aDLayer;
                bool aExtruded = false;
                bool aOutlineExtruded;
                bool aRenderedExtrusion;
                int aTechCount = aTechNameList.Count;

                for (int aTech = 0; aTech < aTechCount; aTech++)
                {
                    // A single technology gives a footprint named after the cell. With several,
                    // "(Default)" (matched ignoring case) keeps the cell name and every other
                    // technology gets "_" plus its name; either way UniquifyName adjusts the
                    // result against names already used. Example: cell SO8 with technologies
                    // "(Default)" and "HD" yields SO8 and SO8_HD.
                    if (aTechNameList.Count == 1)
                    {
                        aFootprintName = fName;
                        MELibUtils.UniquifyName(aUsedFootprintNames, ref aFootprintName);
                        aSL = aOldLog.AddSubSection("Translate cell " + fName + ", single technology " + aTechNameList[0] + ", to footprint: " + aFootprintName + ".");
                    }
                    else
                    {
                        if (DXP.StringUtils.SameText(aTechNameList[aTech], "(Default)"))
                        {
                            aFootprintName = fName;
                        }
                        else
                        {
                            aFootprintName = fName + "_" + aTechNameList[aTech];
                        }
                        MELibUtils.UniquifyName(aUsedFootprintNames, ref aFootprintName);
                        aSL = aOldLog.AddSubSection("Translate cell " + fName + ", technology " + (aTech + 1).ToString() + " " + aTechNameList[aTech] + ", to footprint: " + aFootprintName + ".");
                    }
                    // Extrusion flags are reset on every pass, so after the loop they describe
                    // only the last footprint.
                    aExtruded = false;
                    aOutlineExtruded = false;
                    TranslateUtils.SetLogSection(aSL);
                    // The technology is activated before any pad or via is translated, because the
                    // pin and via translations below read the padstacks that were just switched to
                    // it.
                    SetCurrentTechnology(aTechNameList[aTech]);
                    // The layer mapping messages go into a subsection of this pass's log section,
                    // so they repeat for every technology.
                    OutputSignalLayerLogFileMessages();
                    aFootprint = aPCBLibrary.CreateNewComponent();
                    aFootprint.SetState_Pattern(aFootprintName);
                    // The name is recorded at once, so later passes and later cells cannot reuse
                    // it.
                    aUsedFootprintNames.Add(aFootprintName);
                    // The fixup line starts as the footprint name followed by "="; pin entries are
                    // appended below.
                    aFixupLine = aFootprintName + "=";
                    if (!string.IsNullOrEmpty(fDescription))
                    {
                        aFootprint.SetState_Description(fDescription);
                    }
                    else
                    {
                        aFootprint.SetState_Description(fPartDesc);
                    }
                    // A defined part height wins. Otherwise the largest placement outline height
                    // is used, starting from 0 so that negative heights are ignored. Example: an
                    // undefined part height with outlines of 300 and 500 gives 500.
                    aHeight = 0;
                    if (fPartHeight != cUndefinedValue)
                    {
                        aHeight = fPartHeight;
                    }
                    else
                    {
                        for (i = 0; i <= fPlacementOutlines.Length - 1; i++)
                        {
                            aHeight = Math.Max(aHeight, fPlacementOutlines[i].Height);
                        }
                    }
                    // The chosen height is converted with MECoordToAD, and a result that reads
                    // back as 0 is replaced with 10000.
                    aFootprint.SetState_Height(TranslateUtils.MECoordToAD(aHeight));
                    if (aFootprint.GetState_Height() == 0)
                    {
                        aFootprint.SetState_Height(10000);
                    }

                    // Pins.
                    for (i = 0; i <= fPins.Length - 1; i++)
                    {
                        // A pin whose padstack name did not resolve is logged and left out of both
                        // the footprint and the fixup line.
                        if (fPins[i].Padstack == null)
                        {
                            aSL.AddLogMessage("Component pin " + fPins[i].GetPinName() + " references nonexistent padstack.  Pin is omitted.");
                            continue;
                        }
                        // The log names the technology actually used: the requested one if the
                        // padstack has it, else "(Default)" if present, else just the padstack
                        // name.
                        if (fPins[i].Padstack.HasTechnology(aTechNameList[aTech]))
                        {
                            aSL.AddLogMessage("Component pin " + fPins[i].GetPinName() + " uses padstack " + fPins[i].Padstack.Name + ", technology " + aTechNameList[aTech] + ".");
                        }
                        else if (fPins[i].Padstack.HasTechnology("(Default)"))
                        {
                            aSL.AddLogMessage("Component pin " + fPins[i].GetPinName() + " uses padstack " + fPins[i].Padstack.Name + ", technology (Default).");
                        }
                        else
                        {
                            aSL.AddLogMessage("Component pin " + fPins[i].GetPinName() + " uses padstack " + fPins[i].Padstack.Name + ".");
                        }
                        // One pin may yield several pads. Each pad is given the cell's testpoint
                        // flag, added to the footprint and recorded in the fixup line.
                        aPads = fPins[i].TranslateToPad(null, null);
                        if (aPads.Count > 0)
                        {
                            int count = aPads.Count;
                            for (j = 0; j < count; j++)
                            {
                                fPins[i].SetADPadIsTestpointProperty(fIsTestpoint, aPads[j]);
                                aFootprint.AddPCBObject(aPads[j]);
                                // Each pad appends name|x|y| with the pin location converted by
                                // MECoordToAD, so a pin with two pads appears twice. Example: pin
                                // 1 at converted 100, 200 adds "1|100|200|" after "SO8=".
                                aFixupLine = aFixupLine + fPins[i].GetPinName() + '|' + TranslateUtils.MECoordToAD(fPins[i].Location.x).ToString() + '|' + TranslateUtils.MECoordToAD(fPins[i].Location.y).ToString() + '|';
                            }
                            // With custom shapes enabled, extra primitives go to the library board
                            // instead of the footprint; AddObject adds only to boards and groups.
                            if (Allegro.Utils.InternalOptionsHelper.IsPCBPadCustomShapeEnabled())
                            {
                                AddObject(aPCBLibrary.GetState_Board(), fPins[i], aPads);
                            }
                            else
                            {
                                AddObject(aFootprint, fPins[i], aPads);
                            }

                            // Template names are updated only for single-pad pins, and take the
                            // padstack name.
                            if (aPads.Count == 1 && MEImporterFile.Gv_Options.HandlePadViaTemplateNames)
                            {
                                ImporterUtil.UpdateTemplateName(aPCBLibrary.GetState_Board().GetState_PadViaLibrary(), aPads[0], fPins[i].Padstack.Name);
                            }
                        }
                    }
                    // One fixup line is added per technology pass, including passes where every
                    // pin was omitted.
                    fixupSL.Add(aFixupLine);

                    // Placement outlines.
                    for (i = 0; i <= fPlacementOutlines.Length - 1; i++)
                    {
                        // Every placement outline is drawn flat first; extrusion is a separate
                        // step.
                        aPrims = fPlacementOutlines[i].Translate(false);
                        if (aPrims != null)
                        {
                            for (j = 0; j <= aPrims.Length - 1; j++)
                            {
                                aFootprint.AddPCBObject(aPrims[j]);
                            }
                        }
                        aRenderedExtrusion = false;
                        // An outline with its own non-zero height or underside space is extruded
                        // with those values. Failing that, when the extrusion layer option is
                        // elkNoExtraction, the outline is extruded with the part height and no
                        // underside space. Once any outline reports a rendered extrusion,
                        // aOutlineExtruded stays true for this pass.
                        if (fPlacementOutlines[i].Height != 0 || fPlacementOutlines[i].UndersideSpace != 0)
                        {
                            aPrims = fPlacementOutlines[i].Translate(fPlacementOutlines[i].Height, fPlacementOutlines[i].UndersideSpace, ref aRenderedExtrusion);
                            if (aPrims != null)
                            {
                                for (j = 0; j <= aPrims.Length - 1; j++)
                                {
                                    aFootprint.AddPCBObject(aPrims[j]);
                                }
                            }
                        }
                        else if (MEImporterFile.Gv_Options.ExtrudeLayer == MEImporterFile.TMEExtractionLayerKind.elkNoExtraction)
                        {
                            aPrims = fPlacementOutlines[i].Translate(fPartHeight, 0, ref aRenderedExtrusion);
                            if (aPrims != null)
                            {
                                for (j = 0; j <= aPrims.Length - 1; j++)
                                {
                                    aFootprint.AddPCBObject(aPrims[j]);
                                }
                            }
                        }
                        if (aRenderedExtrusion)
                        {
                            aOutlineExtruded = aRenderedExtrusion;
                        }
                    }
                    // The pass counts as extruded so far only if a placement outline was extruded;
                    // graphics may set it below.
                    aExtruded = aOutlineExtruded;

                    // Graphics.
                    for (i = 0; i <= fGraphicalObjs.Length - 1; i++)
                    {
                        // Graphics are always drawn flat, skipping null primitives.
                        aPrims = fGraphicalObjs[i].Translate(false);
                        if (aPrims != null)
                        {
                            for (j = 0; j <= aPrims.Length - 1; j++)
                            {
                                if (aPrims[j] != null)
                                {
                                    aFootprint.AddPCBObject(aPrims[j]);
                                }
                            }
                        }
                        // Graphic extrusion is a fallback used only when extruded layers are
                        // handled, an extrusion layer is chosen and no placement outline was
                        // extruded. It applies to assembly graphics or to top and bottom
                        // silkscreen graphics, whichever the option names, using the part height
                        // and underside space.
                        if (MEImporterFile.Gv_Options.HandleExtrudedLayer && MEImporterFile.Gv_Options.ExtrudeLayer != MEImporterFile.TMEExtractionLayerKind.elkNoExtraction && !aOutlineExtruded)
                        {
                            aRenderedExtrusion = false;
                            aPrims = null;
                            // The graphic's layer is converted to its target layer before the
                            // comparison, so the extrusion choice depends on that mapping and not
                            // on the raw layer enum.
                            aDLayer = MELibUtils.ConvertMEGraphicLayerToADLayer(fGraphicalObjs[i].Layer, fGraphicalObjs[i].Attributes);
                            switch (MEImporterFile.Gv_Options.ExtrudeLayer)
                            {
                                case MEImporterFile.TMEExtractionLayerKind.elkAssemblyOutline:
                                    if (aDLayer.ID == MELibGlobals.Gv_MappableUserLayerDefs.TopAssemblyADLayer().ID || aDLayer.ID == MELibGlobals.Gv_MappableUserLayerDefs.BottomAssemblyADLayer().ID)
                                    {
                                        aPrims = fGraphicalObjs[i].Translate(fPartHeight, fPartUndersideSpace, ref aRenderedExtrusion);
                                    }
                                    break;
                                case MEImporterFile.TMEExtractionLayerKind.elkSilkscreen:
                                    if (aDLayer.ID == PCB.V7_Layer.TopOverlay().ID || aDLayer.ID == PCB.V7_Layer.BottomOverlay().ID)
                                    {
                                        aPrims = fGraphicalObjs[i].Translate(fPartHeight, fPartUndersideSpace, ref aRenderedExtrusion);
                                    }
                                    break;
                            }
                            if (aPrims != null)
                            {
                                for (j = 0; j <= aPrims.Length - 1; j++)
                                {
                                    if (aPrims[j] != null)
                                    {
                                        aFootprint.AddPCBObject(aPrims[j]);
                                    }
                                }
                            }
                            if (aRenderedExtrusion)
                            {
                                aExtruded = aRenderedExtrusion;
                            }
                        }
                    }

                    // Logs which height sources were used. The branch depends only on whether
                    // outlines exist and which part values are defined.
                    if (fPlacementOutlines.Length == 0)
                    {
                        aSL.AddLogMessage("No Placement Outline(s) found.");
                    }
                    else if (fPartHeight != cUndefinedValue && fPartUndersideSpace != cUndefinedValue)
                    {
                        aSL.AddLogMessage("Using Part " + fPartName + "'s Height and Underside Space properties.");
                    }
                    else if (fPartHeight != cUndefinedValue)
                    {
                        aSL.AddLogMessage("Using Part " + fPartName + "'s Height property, and cell Placement Outline(s) Underside Space property.");
                    }
                    else if (fPartUndersideSpace != cUndefinedValue)
                    {
                        aSL.AddLogMessage("Using cell Placement Outline(s) Height property, and Part " + fPartName + "'s Underside Space property.");
                    }
                    else
                    {
                        aSL.AddLogMessage("Using cell Placement Outline(s) Height and Underside Space properties.");
                    }

                    // Insertion outlines.
                    for (i = 0; i <= fInsertionOutlines.Length - 1; i++)
                    {
                        // Insertion outlines are added flat, with no extrusion or height handling
                        // here.
                        aPrims = fInsertionOutlines[i].Translate();
                        for (j = 0; j <= aPrims.Length - 1; j++)
                        {
                            aFootprint.AddPCBObject(aPrims[j]);
                        }
                    }

                    // Vias.
                    for (i = 0; i <= fVias.Length - 1; i++)
                    {
                        // Vias need a resolved padstack; any other via is logged and omitted, with
                        // the same technology logging as pins.
                        if (fVias[i].Padstack == null)
                        {
                            aSL.AddLogMessage("Via " + MELibUtils.LocationToString(fVias[i].Location) + " references nonexistent padstack.  Via is omitted.");
                            continue;
                        }
                        if (fVias[i].Padstack.HasTechnology(aTechNameList[aTech]))
                        {
                            aSL.AddLogMessage("Via " + MELibUtils.LocationToString(fVias[i].Location) + " uses padstack " + fVias[i].Padstack.Name + ", technology " + aTechNameList[aTech] + ".");
                        }
                        else if (fVias[i].Padstack.HasTechnology("(Default)"))
                        {
                            aSL.AddLogMessage("Via " + MELibUtils.LocationToString(fVias[i].Location) + " uses padstack " + fVias[i].Padstack.Name + ", technology (Default).");
                        }
                        else
                        {
                            aSL.AddLogMessage("Via " + MELibUtils.LocationToString(fVias[i].Location) + " uses padstack " + fVias[i].Padstack.Name + ".");
                        }
                        aVia = fVias[i].TranslateToVia(null, null);
                        if (aVia != null)
                        {
                            aFootprint.AddPCBObject(aVia);
                            if (MEImporterFile.Gv_Options.HandlePadViaTemplateNames)
                            {
                                ImporterUtil.UpdateTemplateName(aPCBLibrary.GetState_Board().GetState_PadViaLibrary(), aVia, fVias[i].Padstack.Name);
                            }
                        }
                    }
                    // A second pass adds the extra primitives that each via produces.
                    for (i = 0; i <= fVias.Length - 1; i++)
                    {
                        aPrims = fVias[i].TranslateToPrims(null);
                        for (j = 0; j <= aPrims.Length - 1; j++)
                        {
                            aFootprint.AddPCBObject(aPrims[j]);
                        }
                    }

                    // Traces.
                    for (i = 0; i <= fTraces.Length - 1; i++)
                    {
                        aPrims = fTraces[i].Translate(false);
                        for (j = 0; j <= aPrims.Length - 1; j++)
                        {
                            aFootprint.AddPCBObject(aPrims[j]);
                        }
                    }

                    // Texts.
                    AugmentTextObjStrings();
                    // Just before this loop, AugmentTextObjStrings rewrites type 0 and type 1
                    // texts. Because it changes fTextObjs itself, later passes see the already
                    // rewritten strings. Texts with a display location become text primitives,
                    // texts with none but with a keyword become footprint parameters, and the rest
                    // are dropped.
                    for (i = 0; i <= fTextObjs.Length - 1; i++)
                    {
                        if (fTextObjs[i].TextLocationId >= 0)
                        {
                            aText = fTextObjs[i].Translate();
                            if (aText != null)
                            {
                                aFootprint.AddPCBObject(aText);
                            }
                        }
                        else if (!string.IsNullOrEmpty(fTextObjs[i].TextKeyword))
                        {
                            // The keyword becomes the parameter name and the text string its
                            // value.
                            MEProp.CreateFootprintParam(aFootprint, fTextObjs[i].TextKeyword, fTextObjs[i].TextString);
                        }
                    }

                    // Fiducials.
                    for (i = 0; i <= fFiducials.Length - 1; i++)
                    {
                        // As with pins, fiducials whose padstack name did not resolve are logged
                        // and left out.
                        if (fFiducials[i].Padstack == null)
                        {
                            aSL.AddLogMessage("Fiducial " + fFiducials[i].GetPinName() + " references nonexistent padstack.  Fiducial is omitted.");
                            continue;
                        }
                        if (fFiducials[i].Padstack.HasTechnology(aTechNameList[aTech]))
                        {
                            aSL.AddLogMessage("Fiducial " + fFiducials[i].GetPinName() + " uses padstack " + fFiducials[i].Padstack.Name + ", technology " + aTechNameList[aTech] + ".");
                        }
                        else if (fFiducials[i].Padstack.HasTechnology("(Default)"))
                        {
                            aSL.AddLogMessage("Fiducial " + fFiducials[i].GetPinName() + " uses padstack " + fFiducials[i].Padstack.Name + ", technology (Default).");
                        }
                        else
                        {
                            aSL.AddLogMessage("Fiducial " + fFiducials[i].GetPinName() + " uses padstack " + fFiducials[i].Padstack.Name + ".");
                        }
                        aPads = fFiducials[i].TranslateToPad(null, null);
                        if (aPads.Count > 0)
                        {
                            int count = aPads.Count;
                            for (j = 0; j < count; j++)
                            {
                                aFootprint.AddPCBObject(aPads[j]);
                            }
                            if (Allegro.Utils.InternalOptionsHelper.IsPCBPadCustomShapeEnabled())
                            {
                                // Fiducials pass no pad list, so AddObject returns immediately and
                                // they receive no mask, custom shape or user-layer primitives.
                                AddObject(aPCBLibrary.GetState_Board(), fFiducials[i], null);
                            }
                            else
                            {
                                AddObject(aFootprint, fFiducials[i], null);
                            }
                            if (aPads.Count == 1 && MEImporterFile.Gv_Options.HandlePadViaTemplateNames)
                            {
                                ImporterUtil.UpdateTemplateName(aPCBLibrary.GetState_Board().GetState_PadViaLibrary(), aPads[0], fFiducials[i].Padstack.Name);
                            }
                        }
                    }

                    // Mounting holes.
                    for (i = 0; i <= fMountingHoles.Length - 1; i++)
                    {
                        if (fMountingHoles[i].Padstack == null)
                        {
                            aSL.AddLogMessage("Mounting hole " + fMountingHoles[i].GetPinName() + " references nonexistent padstack.  Mounting hole is omitted.");
                            continue;
                        }
                        if (fMountingHoles[i].Padstack.HasTechnology(aTechNameList[aTech]))
                        {
                            aSL.AddLogMessage("Mounting hole " + fMountingHoles[i].GetPinName() + " uses padstack " + fMountingHoles[i].Padstack.Name + ", technology " + aTechNameList[aTech] + ".");
                        }
                        else if (fMountingHoles[i].Padstack.HasTechnology("(Default)"))
                        {
                            aSL.AddLogMessage("Mounting hole " + fMountingHoles[i].GetPinName() + " uses padstack " + fMountingHoles[i].Padstack.Name + ", technology (Default).");
                        }
                        else
                        {
                            aSL.AddLogMessage("Mounting hole " + fMountingHoles[i].GetPinName() + " uses padstack " + fMountingHoles[i].Padstack.Name + ".");
                        }
                        // Mounting holes get the same extra primitives as pins, but no testpoint
                        // flag and no fixup entry.
                        aPads = fMountingHoles[i].TranslateToPad(null, null);
                        if (aPads.Count > 0)
                        {
                            int count = aPads.Count;
                            for (j = 0; j < count; j++)
                            {
                                aFootprint.AddPCBObject(aPads[j]);
                            }
                            if (Allegro.Utils.InternalOptionsHelper.IsPCBPadCustomShapeEnabled())
                            {
                                AddObject(aPCBLibrary.GetState_Board(), fMountingHoles[i], aPads);
                            }
                            else
                            {
                                AddObject(aFootprint, fMountingHoles[i], aPads);
                            }
                            if (aPads.Count == 1 && MEImporterFile.Gv_Options.HandlePadViaTemplateNames)
                            {
                                RT_PCB.IPCB_Pad aDPad = aPads[0];
                                string aName = fMountingHoles[i].Padstack.Name;
                                ImporterUtil.UpdateTemplateName(aPCBLibrary.GetState_Board().GetState_PadViaLibrary(), aDPad, aName);
                            }
                        }
                    }

                    // Shearing holes.
                    for (i = 0; i <= fShearingHoles.Length - 1; i++)
                    {
                        // Every shearing hole is logged by its location and translated to a via.
                        aSL.AddLogMessage("Via " + MELibUtils.LocationToString(fShearingHoles[i].Location) + " produced for shearing hole.");
                        aVia = fShearingHoles[i].TranslateToVia(null, null);
                        if (aVia != null)
                        {
                            aFootprint.AddPCBObject(aVia);
                            if (MEImporterFile.Gv_Options.HandlePadViaTemplateNames)
                            {
                                ImporterUtil.UpdateTemplateName(aPCBLibrary.GetState_Board().GetState_PadViaLibrary(), aVia, fShearingHoles[i].Padstack.Name);
                            }
                        }
                    }

                    // Tooling holes.
                    for (i = 0; i <= fToolingHoles.Length - 1; i++)
                    {
                        // Tooling holes are translated to vias exactly like shearing holes.
                        aSL.AddLogMessage("Via " + MELibUtils.LocationToString(fToolingHoles[i].Location) + " produced for tooling hole.");
                        aVia = fToolingHoles[i].TranslateToVia(null, null);
                        if (aVia != null)
                        {
                            aFootprint.AddPCBObject(aVia);
                            if (MEImporterFile.Gv_Options.HandlePadViaTemplateNames)
                            {
                                string aName = fToolingHoles[i].Padstack.Name;
                                ImporterUtil.UpdateTemplateName(aPCBLibrary.GetState_Board().GetState_PadViaLibrary(), aVia, aName);
                            }
                        }
                    }

                    // Conductive areas.
                    for (i = 0; i <= fConductAreas.Length - 1; i++)
                    {
                        // Conductive areas are translated flat, with hatch settings carried on the
                        // graphic objects.
                        aPrims = fConductAreas[i].Translate(false);
                        for (j = 0; j <= aPrims.Length - 1; j++)
                        {
                            aFootprint.AddPCBObject(aPrims[j]);
                        }
                    }

                    // Routing obstructs.
                    for (i = 0; i <= fRtObstructs.Length - 1; i++)
                    {
                        // Only obstructs whose attributes give a non-zero route obstruction type
                        // are emitted.
                        if (MELibUtils.GetRouteObstructionTypeFromAttributes(fRtObstructs[i].Attributes) != 0)
                        {
                            aPrims = fRtObstructs[i].Translate(false);
                            for (j = 0; j <= aPrims.Length - 1; j++)
                            {
                                aFootprint.AddPCBObject(aPrims[j]);
                            }
                        }
                    }

                    // Placement keepouts.
                    for (i = 0; i <= fPlcmtKeepouts.Length - 1; i++)
                    {
                        aPrims = fPlcmtKeepouts[i].Translate();
                        for (j = 0; j <= aPrims.Length - 1; j++)
                        {
                            // Keepout status is forced on every primitive produced from a
                            // placement keepout.
                            aPrims[j].SetState_IsKeepout(true);
                            aFootprint.AddPCBObject(aPrims[j]);
                        }
                    }
                    // Restoring the outer log section on each pass keeps the next pass's
                    // subsection at the same level.
                    TranslateUtils.SetLogSection(aOldLog);
                }
                // After all passes, a 3D body is added only to the footprint from the last pass,
                // and only when that pass extruded nothing and extruded layers are handled. The
                // same footprint is moved to 0, 0 and returned; footprints from earlier passes are
                // not touched here.
                if (!aExtruded && MEImporterFile.Gv_Options.HandleExtrudedLayer)
                {
                    Make3DBody(aFootprint);
                }
                aFootprint.MoveToXY(0, 0);
                return aFootprint;
            }

            // Functions that handle access to, and setting of, this function's properties.
            /// <summary>Gets or sets the Name of this cell.</summary>
            public string Name
            {
                get { return fName; }
                set { fName = value; }
            }

            /// <summary>Gets or sets the Description of this cell.</summary>
            public string Description
            {
                get { return fDescription; }
                set { fDescription = value; }
            }

            /// <summary>Gets or sets the part type of this cell.</summary>
            public string PartType
            {
                get { return fPartType; }
                set { fPartType = value; }
            }

            /// <summary>Gets or sets the part name of this cell.</summary>
            public string PartName
            {
                get { return fPartName; }
                set { fPartName = value; }
            }

            /// <summary>Gets or sets the part num of this cell.</summary>
            public string PartNumber
            {
                get { return fPartNumber; }
                set { fPartNumber = value; }
            }

            /// <summary>Gets or sets the part label of this cell.</summary>
            public string PartLabel
            {
                get { return fPartLabel; }
                set { fPartLabel = value; }
            }

            /// <summary>Gets or sets the part description of this cell.</summary>
            public string PartDesc
            {
                get { return fPartDesc; }
                set { fPartDesc = value; }
            }

            /// <summary>Gets or sets the part height of this cell.</summary>
            public int PartHeight
            {
                // cUndefinedValue here means no part height. Any other value makes Translate use
                // it instead of the outline heights.
                get { return fPartHeight; }
                set { fPartHeight = value; }
            }

            /// <summary>Gets or sets the part underside space of this cell.</summary>
            public int PartUndersideSpace
            {
                get { return fPartUndersideSpace; }
                set { fPartUndersideSpace = value; }
            }

            /// <summary>Gets or sets the number of signal layers of this cell.</summary>
            public int NumSignalLayers
            {
                // Must be set before the Add methods run, because they map layers with it.
                get { return fNumSignalLyrs; }
                set { fNumSignalLyrs = value; }
            }

            /// <summary>Gets or sets the attributes of this cell.</summary>
            public int Attributes
            {
                get { return fAttributes; }
                set { fAttributes = value; }
            }

            /// <summary>Gets or sets the attributes #2 of this cell.</summary>
            public int Attributes2
            {
                get { return fAttributes2; }
                set { fAttributes2 = value; }
            }

            /// <summary>Gets or sets the component type of this cell.</summary>
            public MELibUtils.TMECellComponentType CellCompType
            {
                get { return fCellCompType; }
                set { fCellCompType = value; }
            }

            /// <summary>Gets or sets a bool indicated whether this cell is a test point.</summary>
            public bool CellIsTestPoint
            {
                get { return fIsTestpoint; }
                set { fIsTestpoint = value; }
            }

            /// <summary>Gets or sets an array of pins that belongs to this cell.</summary>
            public MEPin.TMEPin[] Pins
            {
                // Returns the field itself rather than a copy, so changes to its elements affect
                // this cell.
                get { return GetPins(); }
                set { fPins = value; }
            }

            /// <summary>Gets or sets an array of graphic items that belongs to this cell.</summary>
            public MELibGraphic.TMELibGraphic[] GraphicalObjs
            {
                get { return GetGraphicalObjs(); }
                set { fGraphicalObjs = value; }
            }

            /// <summary>Gets or sets an array of placement outline items that belongs to this cell.</summary>
            public MELibPlacementOutline.TMELibPlacementOutline[] PlacementOutlines
            {
                get { return GetPlacementOutlines(); }
                set { fPlacementOutlines = value; }
            }

            /// <summary>Gets or sets an array of trace items that belongs to this cell.</summary>
            public MELibGraphic.TMELibGraphic[] Traces
            {
                get { return fTraces; }
                set { fTraces = value; }
            }

            /// <summary>Gets or sets an array of vias that belongs to this cell.</summary>
            public MEPin.TMEVia[] Vias
            {
                get { return fVias; }
                set { fVias = value; }
            }

            /// <summary>Gets or sets an array of conductive areas that belongs to this cell.</summary>
            public MELibGraphic.TMELibGraphic[] ConductiveAreas
            {
                get { return fConductAreas; }
                set { fConductAreas = value; }
            }

            /// <summary>Gets or sets an array of text objects that belongs to this cell.</summary>
            public METext.TMEText[] TextObjs
            {
                get { return fTextObjs; }
                set { fTextObjs = value; }
            }

            /// <summary>Gets or sets an array of fiducials that belongs to this cell.</summary>
            public MEPin.TMEPin[] Fiducials
            {
                get { return fFiducials; }
                set { fFiducials = value; }
            }

            /// <summary>Gets or sets an array of mounting holes that belongs to this cell.</summary>
            public MEPin.TMEPin[] MountingHoles
            {
                get { return fMountingHoles; }
                set { fMountingHoles = value; }
            }

            /// <summary>Gets or sets an array of shearing holes that belongs to this cell.</summary>
            public MEPin.TMEVia[] ShearingHoles
            {
                get { return fShearingHoles; }
                set { fShearingHoles = value; }
            }

            /// <summary>Gets or sets an array of tooling holes that belongs to this cell.</summary>
            public MEPin.TMEVia[] ToolingHoles
            {
                get { return fToolingHoles; }
                set { fToolingHoles = value; }
            }

            /// <summary>Gets or sets an array of routing obstructs that belongs to this cell.</summary>
            public MELibGraphic.TMELibGraphic[] RouteObstructs
            {
                get { return fRtObstructs; }
                set { fRtObstructs = value; }
            }

            /// <summary>Gets or sets an array of placement keepouts that belongs to this cell.</summary>
            public MELibPlacementKeepout.TMELibPlacementKeepout[] PlcmtKeepouts
            {
                get { return fPlcmtKeepouts; }
                set { fPlcmtKeepouts = value; }
            }

            /// <summary>Gets or sets the location x and y coordinates of this cell.</summary>
            public RT_PCB.TCoordPoint Location
            {
                get { return fLocation; }
                set { fLocation = value; }
            }

            /// <summary>Gets or sets the locked state of this cell.</summary>
            public int Locked
            {
                get { return fLocked; }
                set { fLocked = value; }
            }

            /// <summary>Gets the dictionary containing the signal layers for this cell.</summary>
            public Dictionary<int, string> SignalLayers
            {
                // Read-only reference; entries are added only by AddSignalLayers.
                get { return fSignalLayers; }
            }

            /// <summary>Adds geometry data for cell "assembly outlines" to this cell. Ready to draw, in any orientation.</summary>
            private void AddAssemblyOutlines(MEReader.TMEReader aMEReaderCellDB)
            {
                int i, j;
                MEReader.TDataItem aDataItem;
                int[] aIntArray;
                int aCount, aTmp;

                // All three sections are required; without one, nothing is appended.
                if ((MELibGlobals.Gv_CellSctnAssemblyOutlines == null) || (MELibGlobals.Gv_CellSctnAssemblyOutlineAttributes == null) || (MELibGlobals.Gv_CellSctnAssemblyOutlineGeometry == null))
                    return;

                // Locate the assembly outlines belonging to the cell.
                i = 0;
                // i and j bound the newly appended range. They start as 0 and -1 so that the
                // detail loop runs zero times when the cell has no list. Example: 4 existing
                // objects and 2 new ids resize the array to 6, and the loop fills indices 4 and 5.
                j = -1;
                aDataItem = MELibGlobals.Gv_CellSctnAssemblyOutlines.FindDataItemByIndex(MEFileDbId);
                if (aDataItem != null)
                {
                    aDataItem.AsIntegerArray(out aIntArray);
                    aCount = fGraphicalObjs.Length;
                    Array.Resize(ref fGraphicalObjs, aCount + aIntArray.Length);
                    for (j = 0; j <= aIntArray.Length - 1; j++)
                    {
                        fGraphicalObjs[aCount + j] = new MELibGraphic.TMELibGraphic();
                        fGraphicalObjs[aCount + j].MEFileDbId = aIntArray[j];
                        fGraphicalObjs[aCount + j].Layer = MELibUtils.TMECellGraphicLayer.eMELayerUnknown;
                    }
                    i = aCount;
                    j = fGraphicalObjs.Length - 1;
                }

                // For each outline, fill in the details.
                for (aTmp = i; aTmp <= j; aTmp++)
                {
                    aDataItem = MELibGlobals.Gv_CellSctnAssemblyOutlineAttributes.FindDataItemByIndex(fGraphicalObjs[aTmp].MEFileDbId);
                    if (aDataItem != null)
                    {
                        fGraphicalObjs[aTmp].Attributes = aDataItem.AsInteger();
                        // Assembly outlines fall back to eMELayerAssembly when the attributes name
                        // no layer, unlike the other appended graphics, which fall back to
                        // Unknown.
                        fGraphicalObjs[aTmp].Layer = MELibUtils.GetMELayerFromAttributes(fGraphicalObjs[aTmp].Attributes, fNumSignalLyrs, MELibUtils.TMECellGraphicLayer.eMELayerAssembly);
                    }
                    aDataItem = MELibGlobals.Gv_CellSctnAssemblyOutlineGeometry.FindDataItemByIndex(fGraphicalObjs[aTmp].MEFileDbId);
                    if (aDataItem != null)
                        fGraphicalObjs[aTmp].Path = aDataItem.AsPath();
                }
            }

            /// <summary>Adds geometry data for cell "graphics" to this cell. Ready to draw, in any orientation.</summary>
            private void AddGraphics(MEReader.TMEReader aMEReaderCellDB)
            {
                int i, j;
                MEReader.TDataItem aDataItem;
                int[] aIntArray;
                int aCount, aTmp;

                // Same append-and-fill pattern as assembly outlines, with Unknown as the layer
                // fallback.
                if ((MELibGlobals.Gv_CellSctnGraphics == null) || (MELibGlobals.Gv_CellSctnGraphicAttributes == null) || (MELibGlobals.Gv_CellSctnGraphicGeometry == null))
                    return;

                // Locate the graphics belonging to the cell.
                i = 0;
                j = -1;
                aDataItem = MELibGlobals.Gv_CellSctnGraphics.FindDataItemByIndex(MEFileDbId);
                if (aDataItem != null)
                {
                    aDataItem.AsIntegerArray(out aIntArray);
                    aCount = fGraphicalObjs.Length;
                    Array.Resize(ref fGraphicalObjs, aCount + aIntArray.Length);
                    for (j = 0; j <= aIntArray.Length - 1; j++)
                    {
                        fGraphicalObjs[aCount + j] = new MELibGraphic.TMELibGraphic();
                        fGraphicalObjs[aCount + j].MEFileDbId = aIntArray[j];
                        fGraphicalObjs[aCount + j].Layer = MELibUtils.TMECellGraphicLayer.eMELayerUnknown;
                    }
                    i = aCount;
                    j = fGraphicalObjs.Length - 1;
                }

                // For each outline, fill in the details.
                for (aTmp = i; aTmp <= j; aTmp++)
                {
                    aDataItem = MELibGlobals.Gv_CellSctnGraphicAttributes.FindDataItemByIndex(fGraphicalObjs[aTmp].MEFileDbId);
                    if (aDataItem != null)
                    {
                        fGraphicalObjs[aTmp].Attributes = aDataItem.AsInteger();
                        fGraphicalObjs[aTmp].Layer = MELibUtils.GetMELayerFromAttributes(fGraphicalObjs[aTmp].Attributes, fNumSignalLyrs, MELibUtils.TMECellGraphicLayer.eMELayerUnknown);
                    }
                    aDataItem = MELibGlobals.Gv_CellSctnGraphicGeometry.FindDataItemByIndex(fGraphicalObjs[aTmp].MEFileDbId);
                    if (aDataItem != null)
                        fGraphicalObjs[aTmp].Path = aDataItem.AsPath();
                }
            }

            /// <summary>Adds geometry data for cell "placement outlines" to this cell. Ready to draw, in any orientation.</summary>
            private void AddPlacementOutlines(MEReader.TMEReader aMEReaderCellDB)
            {
                MEReader.TDataItem aDataItem;
                int[] aIntArray;

                // Placement outlines replace the array, sized to this cell's list, and each
                // outline is filled in the same loop. Without a list entry, the array keeps its
                // previous contents.
                if ((MELibGlobals.Gv_CellSctnPlacementOutlines == null) || (MELibGlobals.Gv_CellSctnPlacementOutlineAttributes == null) || (MELibGlobals.Gv_CellSctnPlacementOutlineGeometry == null))
                    return;

                // Locate the placement outlines belonging to the cell.
                aDataItem = MELibGlobals.Gv_CellSctnPlacementOutlines.FindDataItemByIndex(MEFileDbId);
                if (aDataItem != null)
                {
                    aDataItem.AsIntegerArray(out aIntArray);
                    Array.Resize(ref fPlacementOutlines, aIntArray.Length);
                    for (int i = 0; i <= aIntArray.Length - 1; i++)
                    {
                        fPlacementOutlines[i] = new MELibPlacementOutline.TMELibPlacementOutline();
                        fPlacementOutlines[i].MEFileDbId = aIntArray[i];
                        fPlacementOutlines[i].Layer = MELibUtils.TMECellGraphicLayer.eMELayerUnknown;

                        // For each placement outline, fill in the details.
                        aDataItem = MELibGlobals.Gv_CellSctnPlacementOutlineAttributes.FindDataItemByIndex(aIntArray[i]);
                        if (aDataItem != null)
                        {
                            fPlacementOutlines[i].Attributes = aDataItem.AsInteger();
                            // The fallback layer is eMELayerPlacementOutline when the attributes
                            // name no layer.
                            fPlacementOutlines[i].Layer = MELibUtils.GetMELayerFromAttributes(fPlacementOutlines[i].Attributes, fNumSignalLyrs, MELibUtils.TMECellGraphicLayer.eMELayerPlacementOutline);
                        }

                        aDataItem = MELibGlobals.Gv_CellSctnPlacementOutlineGeometry.FindDataItemByIndex(aIntArray[i]);
                        if (aDataItem != null)
                            fPlacementOutlines[i].Path = aDataItem.AsPath();

                        // Height and underside space stay at the outline's defaults when absent.
                        // Translate treats a non-zero value in either as a reason to extrude that
                        // outline.
                        if (MELibGlobals.Gv_CellSctnPlacementOutlineHeight != null)
                        {
                            aDataItem = MELibGlobals.Gv_CellSctnPlacementOutlineHeight.FindDataItemByIndex(aIntArray[i]);
                            if (aDataItem != null)
                                fPlacementOutlines[i].Height = aDataItem.AsInteger();
                        }

                        if (MELibGlobals.Gv_CellSctnPlacementOutlineUnderSpace != null)
                        {
                            aDataItem = MELibGlobals.Gv_CellSctnPlacementOutlineUnderSpace.FindDataItemByIndex(aIntArray[i]);
                            if (aDataItem != null)
                                fPlacementOutlines[i].UndersideSpace = aDataItem.AsInteger();
                        }
                    }
                }
            }

            /// <summary>Adds geometry data for cell "insertion outlines" to this cell. Ready to draw, in any orientation.</summary>
            private void AddInsertionOutlines(MEReader.TMEReader aMEReaderCellDB)
            {
                MEReader.TDataItem aDataItem;
                int[] aIntArray;

                // Insertion outlines follow the placement pattern, fall back to eMELayerTopSignal,
                // and read only an optional height.
                if ((MELibGlobals.Gv_CellSctnInsertionOutlines == null) || (MELibGlobals.Gv_CellSctnInsertionOutlineAttributes == null) || (MELibGlobals.Gv_CellSctnInsertionOutlineGeometry == null))
                    return;

                // Locate the insertion outlines belonging to the cell.
                aDataItem = MELibGlobals.Gv_CellSctnInsertionOutlines.FindDataItemByIndex(MEFileDbId);
                if (aDataItem != null)
                {
                    aDataItem.AsIntegerArray(out aIntArray);
                    Array.Resize(ref fInsertionOutlines, aIntArray.Length);
                    for (int i = 0; i <= aIntArray.Length - 1; i++)
                    {
                        fInsertionOutlines[i] = new MELibInsertionOutline.TMELibInsertionOutline();
                        fInsertionOutlines[i].MEFileDbId = aIntArray[i];
                        fInsertionOutlines[i].Layer = MELibUtils.TMECellGraphicLayer.eMELayerUnknown;

                        // For each outline, fill in the details.
                        aDataItem = MELibGlobals.Gv_CellSctnInsertionOutlineAttributes.FindDataItemByIndex(aIntArray[i]);
                        if (aDataItem != null)
                        {
                            fInsertionOutlines[i].Attributes = aDataItem.AsInteger();
                            fInsertionOutlines[i].Layer = MELibUtils.GetMELayerFromAttributes(fInsertionOutlines[i].Attributes, fNumSignalLyrs, MELibUtils.TMECellGraphicLayer.eMELayerTopSignal);
                        }

                        aDataItem = MELibGlobals.Gv_CellSctnInsertionOutlineGeometry.FindDataItemByIndex(aIntArray[i]);
                        if (aDataItem != null)
                            fInsertionOutlines[i].Path = aDataItem.AsPath();

                        if (MELibGlobals.Gv_CellSctnInsertionOutlineHeight != null)
                        {
                            aDataItem = MELibGlobals.Gv_CellSctnInsertionOutlineHeight.FindDataItemByIndex(aIntArray[i]);
                            if (aDataItem != null)
                                fInsertionOutlines[i].Height = aDataItem.AsInteger();
                        }
                    }
                }
            }

            /// <summary>Adds geometry data for cell "silkscreen objects" to this cell. Ready to draw, in any orientation.</summary>
            private void AddSilkscreenOutlines(MEReader.TMEReader aMEReaderCellDB)
            {
                int i, j;
                MEReader.TDataItem aDataItem;
                int[] aIntArray;
                int aCount, aTmpVal;

                // Silkscreen outlines are appended to fGraphicalObjs by the same pattern. Their
                // layer comes from attributes only, with Unknown as the fallback.
                if ((MELibGlobals.Gv_CellSctnSilkScreenOutlines == null) || (MELibGlobals.Gv_CellSctnSilkScreenOutlineAttributes == null) || (MELibGlobals.Gv_CellSctnSilkscreenOutlineGeometry == null))
                    return;

                // Locate the silkscreen outlines belonging to the cell.
                i = 0;
                j = -1;
                aDataItem = MELibGlobals.Gv_CellSctnSilkScreenOutlines.FindDataItemByIndex(MEFileDbId);
                if (aDataItem != null)
                {
                    aDataItem.AsIntegerArray(out aIntArray);
                    aCount = fGraphicalObjs.Length;
                    Array.Resize(ref fGraphicalObjs, aCount + aIntArray.Length);
                    for (j = 0; j <= aIntArray.Length - 1; j++)
                    {
                        fGraphicalObjs[aCount + j] = new MELibGraphic.TMELibGraphic();
                        fGraphicalObjs[aCount + j].MEFileDbId = aIntArray[j];
                        fGraphicalObjs[aCount + j].Layer = MELibUtils.TMECellGraphicLayer.eMELayerUnknown;
                    }
                    i = aCount;
                    j = fGraphicalObjs.Length - 1;
                }

                // For each outline, fill in the details.
                for (aTmpVal = i; aTmpVal <= j; aTmpVal++)
                {
                    aDataItem = MELibGlobals.Gv_CellSctnSilkScreenOutlineAttributes.FindDataItemByIndex(fGraphicalObjs[aTmpVal].MEFileDbId);
                    if (aDataItem != null)
                    {
                        fGraphicalObjs[aTmpVal].Attributes = aDataItem.AsInteger();
                        fGraphicalObjs[aTmpVal].Layer = MELibUtils.GetMELayerFromAttributes(fGraphicalObjs[aTmpVal].Attributes, fNumSignalLyrs, MELibUtils.TMECellGraphicLayer.eMELayerUnknown);
                    }
                    aDataItem = MELibGlobals.Gv_CellSctnSilkscreenOutlineGeometry.FindDataItemByIndex(fGraphicalObjs[aTmpVal].MEFileDbId);
                    if (aDataItem != null)
                        fGraphicalObjs[aTmpVal].Path = aDataItem.AsPath();
                }
            }

            /// <summary>Adds geometry data for cell "soldermask" to this cell. Ready to draw, in any orientation.</summary>
            private void AddSoldermasks(MEReader.TMEReader aMEReaderCellDB)
            {
                int i, j;
                MEReader.TDataItem aDataItem;
                int[] aIntArray;
                int aCount, aTmpVal;
                Path.TPath aPath;

                // Soldermasks are appended like the other graphics and may also carry holes.
                if ((MELibGlobals.Gv_CellSctnSoldermasks == null) || (MELibGlobals.Gv_CellSctnSoldermaskAttributes == null) || (MELibGlobals.Gv_CellSctnSoldermaskGeometry == null))
                    return;

                // Locate the soldermasks belonging to the cell.
                i = 0;
                j = -1;
                aDataItem = MELibGlobals.Gv_CellSctnSoldermasks.FindDataItemByIndex(MEFileDbId);
                if (aDataItem != null)
                {
                    aDataItem.AsIntegerArray(out aIntArray);
                    aCount = fGraphicalObjs.Length;
                    Array.Resize(ref fGraphicalObjs, aCount + aIntArray.Length);
                    for (j = 0; j <= aIntArray.Length - 1; j++)
                    {
                        fGraphicalObjs[aCount + j] = new MELibGraphic.TMELibGraphic();
                        fGraphicalObjs[aCount + j].MEFileDbId = aIntArray[j];
                        fGraphicalObjs[aCount + j].Layer = MELibUtils.TMECellGraphicLayer.eMELayerUnknown;
                    }
                    i = aCount;
                    j = fGraphicalObjs.Length - 1;
                }

                // For each outline, fill in the details.
                for (aTmpVal = i; aTmpVal <= j; aTmpVal++)
                {
                    aDataItem = MELibGlobals.Gv_CellSctnSoldermaskAttributes.FindDataItemByIndex(fGraphicalObjs[aTmpVal].MEFileDbId);
                    if (aDataItem != null)
                    {
                        fGraphicalObjs[aTmpVal].Attributes = aDataItem.AsInteger();
                        fGraphicalObjs[aTmpVal].Layer = MELibUtils.GetMELayerFromAttributes(fGraphicalObjs[aTmpVal].Attributes, fNumSignalLyrs, MELibUtils.TMECellGraphicLayer.eMELayerUnknown);
                    }
                    aDataItem = MELibGlobals.Gv_CellSctnSoldermaskGeometry.FindDataItemByIndex(fGraphicalObjs[aTmpVal].MEFileDbId);
                    if (aDataItem != null)
                        fGraphicalObjs[aTmpVal].Path = aDataItem.AsPath();

                    // Each soldermask entry can list hole ids. Each hole's geometry comes from the
                    // shared hole geometry table and is skipped if that table is absent or has no
                    // entry; otherwise it is marked as a hole and attached to this graphic.
                    // aIntArray can be reused because the outer loop reads ids from
                    // fGraphicalObjs, not from this array.
                    if (MELibGlobals.Gv_CellSctnSoldermaskHoles != null)
                    {
                        aDataItem = MELibGlobals.Gv_CellSctnSoldermaskHoles.FindDataItemByIndex(fGraphicalObjs[aTmpVal].MEFileDbId);
                        if (aDataItem != null)
                        {
                            aDataItem.AsIntegerArray(out aIntArray);
                            for (int k = 0; k <= aIntArray.Length - 1; k++)
                            {
                                aDataItem = MELibGlobals.Gv_CellHoleGeometry?.FindDataItemByIndex(aIntArray[k]);
                                if (aDataItem != null)
                                {
                                    aPath = aDataItem.AsPath();
                                    aPath.IsHole = true;
                                    fGraphicalObjs[aTmpVal].AddHole(aPath);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>Adds geometry data for cell "solderpaste objects" to this cell. Ready to draw, in any orientation.</summary>
            private void AddSolderpasteAreas(MEReader.TMEReader aMEReaderCellDB)
            {
                int i, j;
                MEReader.TDataItem aDataItem;
                int[] aIntArray;
                int aCount, aTmpVal;

                // Solderpaste areas complete the append sequence started by the assembly outlines.
                if ((MELibGlobals.Gv_CellSctnSolderpasteAreas == null) || (MELibGlobals.Gv_CellSctnSolderpasteAreaAttributes == null) || (MELibGlobals.Gv_CellSctnSolderpasteAreaGeometry == null))
                    return;

                // Locate the solderpaste areas belonging to the cell.
                i = 0;
                j = -1;
                aDataItem = MELibGlobals.Gv_CellSctnSolderpasteAreas.FindDataItemByIndex(MEFileDbId);
                if (aDataItem != null)
                {
                    aDataItem.AsIntegerArray(out aIntArray);
                    aCount = fGraphicalObjs.Length;
                    Array.Resize(ref fGraphicalObjs, aCount + aIntArray.Length);
                    for (j = 0; j <= aIntArray.Length - 1; j++)
                    {
                        fGraphicalObjs[aCount + j] = new MELibGraphic.TMELibGraphic();
                        fGraphicalObjs[aCount + j].MEFileDbId = aIntArray[j];
                        fGraphicalObjs[aCount + j].Layer = MELibUtils.TMECellGraphicLayer.eMELayerUnknown;
                    }
                    i = aCount;
                    j = fGraphicalObjs.Length - 1;
                }

                // For each outline, fill in the details.
                for (aTmpVal = i; aTmpVal <= j; aTmpVal++)
                {
                    aDataItem = MELibGlobals.Gv_CellSctnSolderpasteAreaAttributes.FindDataItemByIndex(fGraphicalObjs[aTmpVal].MEFileDbId);
                    if (aDataItem != null)
                    {
                        fGraphicalObjs[aTmpVal].Attributes = aDataItem.AsInteger();
                        fGraphicalObjs[aTmpVal].Layer = MELibUtils.GetMELayerFromAttributes(fGraphicalObjs[aTmpVal].Attributes, fNumSignalLyrs, MELibUtils.TMECellGraphicLayer.eMELayerUnknown);
                    }
                    aDataItem = MELibGlobals.Gv_CellSctnSolderpasteAreaGeometry.FindDataItemByIndex(fGraphicalObjs[aTmpVal].MEFileDbId);
                    if (aDataItem != null)
                        fGraphicalObjs[aTmpVal].Path = aDataItem.AsPath();
                }
            }

            /// <summary>If the field type = "Part#" or "Value", set this field's text string to metacharacters.</summary>
            private void AugmentTextObjStrings()
            {
                // Type 0 texts become ".Designator" on the designator layer, and type 1 texts
                // become ".Part No" on the value layer; other types keep their string and layer.
                // Repeated calls give the same result, which matters because Translate calls this
                // on every technology pass.
                for (int i = 0; i <= fTextObjs.Length - 1; i++)
                {
                    if (fTextObjs[i].TextType == 0)                 // Field = RefDes
                    {
                        fTextObjs[i].TextString = ".Designator";
                        fTextObjs[i].Layer = MELibUtils.TMECellGraphicLayer.eMELayerRefDesignator;
                    }
                    else if (fTextObjs[i].TextType == 1)            // Field = Value or Part
                    {
                        fTextObjs[i].Layer = MELibUtils.TMECellGraphicLayer.eMELayerRefValue;
                        fTextObjs[i].TextString = ".Part No";
                    }
                }
            }

            /// <summary>Adds information about signal layer mapping to the log file.</summary>
            private void OutputSignalLayerLogFileMessages()
            {
                int numSigLayersToMap;

                // Open the log file and create a new section.
                var aOldSect = TranslateUtils.GetLogSection();
                // Messages go into a new subsection of the current log section, which Translate
                // has set to the pass's own section.
                var aSect = aOldSect.AddSubSection("Auto-map " + fNumSignalLyrs.ToString() + " signal layers for cell " + fName + ".");

                // Layers 1 to numSigLayersToMap + 1 map onto the top layer and the layers after it
                // in enum order, and the next layer maps onto the bottom layer. Example: 4 signal
                // layers give 2, logging layers 1, 2 and 3 onto top and the two layers after it,
                // then layer 4 onto bottom. A count of 1 gives -1 and logs only layer 1 onto
                // bottom.
                numSigLayersToMap = Math.Min(fNumSignalLyrs - 2, 30);

                // Expedition layers map in order onto the top and mid signal layers.
                for (int i = 0; i <= numSigLayersToMap; i++)
                {
                    // The layer is found by adding the offset to eTopLayer's integer value and
                    // casting back, so it relies on the enum order from eTopLayer onward.
                    RT_PCB.TV6_Layer aADLyr = (RT_PCB.TV6_Layer)((int)RT_PCB.TV6_Layer.eTopLayer + i);
                    aSect.AddLogMessage("Expedition cell Layer " + (i + 1).ToString() + " -> " + RT_PCB.Consts.cLayerStrings[aADLyr] + ".");
                }

                // The next Expedition layer maps onto the bottom layer.
                aSect.AddLogMessage("Expedition cell Layer " + (numSigLayersToMap + 2).ToString() + " -> " + RT_PCB.Consts.cLayerStrings[RT_PCB.TV6_Layer.eBottomLayer] + ".");

                // Inform when layers > 32 are omitted.
                if (fNumSignalLyrs > 32)
                {
                    aSect.AddLogMessage("Maximum allowed number of Melnotro Designer signal layers exceeded!");
                    for (int i = 32; i <= fNumSignalLyrs - 1; i++)
                    {
                        aSect.AddLogMessage("Expedition cell Layer " + (i + 1).ToString() + " omitted.");
                    }
                }

                // Revert to old section.
                TranslateUtils.SetLogSection(aOldSect);
            }

            /// <summary>Adds cell signal layers to a list.</summary>
            public void AddSignalLayers(MEReader.TMEReader aMEReaderCellDB)
            {
                // Every item of the layer name section is added, keyed by its FIndex, without
                // filtering by this cell's id. Dictionary.Add throws on a key already present, so
                // a second call on the same cell, or duplicate FIndex values, would throw.
                if ((MELibGlobals.Gv_CellSctnLayerName == null))
                    return;

                int total = MELibGlobals.Gv_CellSctnLayerName.DataCount;
                for (int i = 0; i < total; i++)
                {
                    fSignalLayers.Add(MELibGlobals.Gv_CellSctnLayerName.Items[i].FIndex, MELibGlobals.Gv_CellSctnLayerName.Items[i].AsString());
                }
            }

            /// <summary>Gets pads from cell.</summary>
            private MEPin.TMEPin[] GetPins()
            {
                return fPins;
            }

            /// <summary>Gets graphics from cell.</summary>
            private MELibGraphic.TMELibGraphic[] GetGraphicalObjs()
            {
                return fGraphicalObjs;
            }

            /// <summary>Gets placement outlines from cell.</summary>
            private MELibPlacementOutline.TMELibPlacementOutline[] GetPlacementOutlines()
            {
                return fPlacementOutlines;
            }

            /// <summary>Makes the 3D body for the expedition cell.</summary>
            private void Make3DBody(RT_PCB.IPCB_LibComponent aDCompObj)
            {
                Basic.TCoordRect aRect;
                PCB.V7_Layer aADLayer;
                Path.TPath aPath;
                RT_PCB.TPolySegment[] aSegments;

                // The body is created through the object factory and must also be a region shape
                // to take an outline; otherwise nothing is added.
                RT_PCB.IPCB_ComponentBody aDBody = CommonUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eComponentBodyObject) as RT_PCB.IPCB_ComponentBody;
                RT_PCB.IPCB_RegionShape aShape;

                // If this object couldn't be created, then bail.
                if (aDBody is null || aDBody as RT_PCB.IPCB_RegionShape is null)
                {
                    return;
                }

                aShape = aDBody as RT_PCB.IPCB_RegionShape;
                aADLayer = MELibGlobals.Gv_MappableUserLayerDefs.Top3DBodyLayer();

                // Create a simple rectangular body.
                aPath = new Path.TPath(Path.TPathType.eMERectShape, true, 10000, true);
                // The body outline is a rectangle taken from the footprint's bounding box. A box
                // of zero width or height adds no body.
                aRect = PcbTranslateUtils.BoundingBox(aDCompObj);
                if ((RectUtils.Width(aRect) == 0) || (RectUtils.Height(aRect) == 0))
                {
                    return;
                }

                // Corners are multiplied by 2.54 and rounded before being added as the rectangle's
                // two vertices. Example: a corner at (1000, -500) becomes (2540, -1270).
                aPath.AddVertex((int)Math.Round((aRect.x1) * 2.54), (int)Math.Round((aRect.y1) * 2.54), 0);
                aPath.AddVertex((int)Math.Round((aRect.x2) * 2.54), (int)Math.Round((aRect.y2) * 2.54), 0);
                aSegments = aPath.PolySegmentArray();

                // The rectangle is turned into polygon segments, which are copied into the body's
                // shape before the contour is rebuilt from them.
                aShape.SetState_ShapeSegmentCount(aSegments.Length);
                for (int i = 0; i <= aSegments.Length - 1; i++)
                    aShape.SetState_ShapeSegment(i, aSegments[i]);
                aShape.UpdateContourFromShape(true);

                aDBody.SetState_V7Layer(aADLayer.ToTV7());
                // Overall height follows the footprint height, with 10000 as the fallback when it
                // reads back as 0.
                aDBody.SetOverallHeight(aDCompObj.GetState_Height());
                if (aDBody.GetOverallHeight() == 0)
                    aDBody.SetOverallHeight(10000);

                // A standoff is set only when the part's underside space is defined, converted
                // with MECoordToAD.
                if (fPartUndersideSpace != cUndefinedValue)
                    aDBody.SetStandoffHeight(TranslateUtils.MECoordToAD(fPartUndersideSpace));

                aDCompObj.AddPCBObject(aDBody);
            }
        }

        /// <summary>Represents the entire cell section (database "partition") of an Expedition library.</summary>
        public class TMECellPartitionDatabase
        {
            /// <summary>
            /// Stored with forward slashes turned into backslashes. It opens the reader, becomes
            /// the current library path, and is the second key when central library info is looked
            /// up.
            /// </summary>
            private string fFilePath;
            private MECell.TMECell[] fCells = Array.Empty<MECell.TMECell>();
            /// <summary>
            /// One list serves the whole partition, so footprint names stay distinct across all
            /// cells and all technologies.
            /// </summary>
            private List<string> fUsedFootprintNames;

            /// <summary>Constructor.</summary>
            public TMECellPartitionDatabase(string aFilePath)
            {
                fFilePath = aFilePath.Replace("/", "\\");
                fUsedFootprintNames = new List<string>();
            }

            /// <summary>Loads cells from the given ME file.</summary>
            public void CreateCells(MECentLibCellInfo.TMECentLibCellInfoDefs aCentLibCellInfoDefs, MEPadstack.TMEPadstackDefs aPadstackDefs, RT_Importer.IHandler_Status aHandler)
            {
                // Open the ME file cells database partition.
                MEReader.TMEReader aMEReaderCellDB = new MEReader.TMEReader(fFilePath);
                // If the partition cannot be read, no cells are created and the global section
                // tables are not set.
                if (!aMEReaderCellDB.Read())
                    return;

                // Initialize some fields to be used in translation.
                MELibGlobals.Gv_CurrentLibraryPath = fFilePath;
                // From here on every Add method reads these shared tables; they stay set until the
                // null call near the end.
                MELibGlobals.InitGlobalCellDbSections(aMEReaderCellDB);

                // Initial cell setup.
                InitCells(aMEReaderCellDB);

                // Progress counter.
                int i = fCells.Length == 0 ? 0 : fCells.Length;
                // Progress steps are integer fractions of the cell count. Example: 45 cells add 2
                // here and 4 after most later steps. With fewer than 10 cells most steps add 0,
                // apart from the fixed extra 3.
                aHandler?.PercentInc(i / 20);

                // Create graphics for the cells.
                CreateCellGraphics(aMEReaderCellDB);
                aHandler?.PercentInc(i / 10);

                // Create pads for the cells.
                CreateCellPins(aMEReaderCellDB, aPadstackDefs);
                aHandler?.PercentInc(i / 10);

                // Create vias for the cells.
                CreateCellVias(aMEReaderCellDB, aPadstackDefs);
                aHandler?.PercentInc(i / 10);

                // Create traces for the cells.
                CreateCellTraces(aMEReaderCellDB);
                aHandler?.PercentInc((i / 10) + 3);

                // Create conductive areas for the cells.
                CreateCellConductiveAreas(aMEReaderCellDB);
                aHandler?.PercentInc(i / 10);

                // Create text objects for the cells.
                CreateCellTextObjs(aMEReaderCellDB);
                aHandler?.PercentInc(i / 10);

                // Create fiducials for the cells.
                CreateCellFiducials(aMEReaderCellDB, aPadstackDefs);
                aHandler?.PercentInc(i / 10);

                // Create mounting holes for the cells.
                CreateCellMiscHoles(aMEReaderCellDB, aPadstackDefs);
                aHandler?.PercentInc(i / 10);

                // Create routing obstructs for the cells.
                CreateCellObstructsAndKeepouts(aMEReaderCellDB);
                aHandler?.PercentInc(i / 10);

                // Dispose of ME file cells database object & global cells database stuff.
                MELibGlobals.InitGlobalCellDbSections(null);

                // Add CENTLIBCELLINFO information.
                AddCentLibCellInfoToCells(aCentLibCellInfoDefs);

                // Central library info is merged after the tables are released, since it needs
                // only the definitions passed in.
                aHandler?.PercentInc((i / 20) + 3);
            }

            /// <summary>Sets up all cell elements of an Expedition library.</summary>
            private void InitCells(MEReader.TMEReader aMEReaderCellDB)
            {
                MEReader.TDataItem aDataItem;

                // Without a name section no cells are created. Each name record becomes one cell
                // whose MEFileDbId is the record's FIndex, and every later lookup for that cell
                // uses this id.
                if (MELibGlobals.Gv_CellSctnName == null)
                    return;

                // The cell array is replaced and sized to the number of name records.
                Array.Resize(ref fCells, MELibGlobals.Gv_CellSctnName.Data.Count);
                for (int i = 0; i <= MELibGlobals.Gv_CellSctnName.Data.Count - 1; i++)
                {
                    fCells[i] = new MECell.TMECell();
                    fCells[i].Name = MELibGlobals.Gv_CellSctnName.Items[i].AsString();
                    fCells[i].MEFileDbId = MELibGlobals.Gv_CellSctnName.Items[i].FIndex;

                    if (MELibGlobals.Gv_CellSctnDescription != null)
                    {
                        aDataItem = MELibGlobals.Gv_CellSctnDescription.FindDataItemByIndex(fCells[i].MEFileDbId);
                        if (aDataItem != null)
                            fCells[i].Description = aDataItem.AsString();
                    }

                    if (MELibGlobals.Gv_CellSctnCellAttributes != null)
                    {
                        aDataItem = MELibGlobals.Gv_CellSctnCellAttributes.FindDataItemByIndex(fCells[i].MEFileDbId);
                        if (aDataItem != null)
                            fCells[i].Attributes = aDataItem.AsInteger();
                    }

                    if (MELibGlobals.Gv_CellSctnCellAttributes2 != null)
                    {
                        aDataItem = MELibGlobals.Gv_CellSctnCellAttributes2.FindDataItemByIndex(fCells[i].MEFileDbId);
                        if (aDataItem != null)
                            fCells[i].Attributes2 = aDataItem.AsInteger();
                    }

                    // Component type and testpoint flag come from the first attribute word. If no
                    // attribute entry exists, they are derived from 0.
                    fCells[i].CellCompType = MELibUtils.GetCellCompTypeFromAttributes(fCells[i].Attributes);
                    fCells[i].CellIsTestPoint = MELibUtils.GetIsTestpointPackageGroupFromCellAttributes(fCells[i].Attributes);

                    if (MELibGlobals.Gv_CellSctnNumberOfLayers != null)
                    {
                        aDataItem = MELibGlobals.Gv_CellSctnNumberOfLayers.FindDataItemByIndex(fCells[i].MEFileDbId);
                        // The layer count is read here, before any Add method, because layer
                        // mapping depends on it.
                        if (aDataItem != null)
                            fCells[i].NumSignalLayers = aDataItem.AsInteger();
                    }

                    // Signal layer names are added once per cell, as AddSignalLayers requires.
                    fCells[i].AddSignalLayers(aMEReaderCellDB);
                }
            }

            /// <summary>Creates all graphic objects for all Expedition cells.</summary>
            private void CreateCellGraphics(MEReader.TMEReader aMEReaderCellDB)
            {
                // Each Create method loops over every cell for one kind of object, so all cells
                // finish one kind before the next kind begins.
                for (int i = 0; i <= fCells.Length - 1; i++)
                    fCells[i].AddGraphicalObjs(aMEReaderCellDB);
            }

            /// <summary>Creates all pins for all Expedition cells.</summary>
            private void CreateCellPins(MEReader.TMEReader aMEReaderCellDB, MEPadstack.TMEPadstackDefs aPadstackDefs)
            {
                for (int i = 0; i <= fCells.Length - 1; i++)
                    fCells[i].AddPins(aMEReaderCellDB, aPadstackDefs);
            }

            /// <summary>Creates all vias for all Expedition cells.</summary>
            private void CreateCellVias(MEReader.TMEReader aMEReaderCellDB, MEPadstack.TMEPadstackDefs aPadstackDefs)
            {
                for (int i = 0; i <= fCells.Length - 1; i++)
                    fCells[i].AddVias(aMEReaderCellDB, aPadstackDefs);
            }

            /// <summary>Creates all traces for all Expedition cells.</summary>
            private void CreateCellTraces(MEReader.TMEReader aMEReaderCellDB)
            {
                for (int i = 0; i <= fCells.Length - 1; i++)
                    fCells[i].AddTraces(aMEReaderCellDB);
            }

            /// <summary>Creates all text objects for all Expedition cells.</summary>
            private void CreateCellTextObjs(MEReader.TMEReader aMEReaderCellDB)
            {
                for (int i = 0; i <= fCells.Length - 1; i++)
                    fCells[i].AddTextObjs(aMEReaderCellDB);
            }

            /// <summary>Creates all fiducials for all Expedition cells.</summary>
            private void CreateCellFiducials(MEReader.TMEReader aMEReaderCellDB, MEPadstack.TMEPadstackDefs aPadstackDefs)
            {
                for (int i = 0; i <= fCells.Length - 1; i++)
                    fCells[i].AddFiducials(aMEReaderCellDB, aPadstackDefs);
            }

            /// <summary>Creates all mounting holes for all Expedition cells.</summary>
            private void CreateCellMiscHoles(MEReader.TMEReader aMEReaderCellDB, MEPadstack.TMEPadstackDefs aPadstackDefs)
            {
                for (int i = 0; i <= fCells.Length - 1; i++)
                {
                    // Mounting, shearing and tooling holes are all read for one cell before moving
                    // to the next.
                    fCells[i].AddMountingHoles(aMEReaderCellDB, aPadstackDefs);
                    fCells[i].AddShearingHoles(aMEReaderCellDB, aPadstackDefs);
                    fCells[i].AddToolingHoles(aMEReaderCellDB, aPadstackDefs);
                }
            }

            /// <summary>Creates all conductive areas for all Expedition cells.</summary>
            private void CreateCellConductiveAreas(MEReader.TMEReader aMEReaderCellDB)
            {
                for (int i = 0; i <= fCells.Length - 1; i++)
                    fCells[i].AddConductiveAreas(aMEReaderCellDB);
            }

            /// <summary>Creates all routing obstructs for all Expedition cells.</summary>
            private void CreateCellObstructsAndKeepouts(MEReader.TMEReader aMEReaderCellDB)
            {
                for (int i = 0; i <= fCells.Length - 1; i++)
                {
                    // Routing obstructs and placement keepouts are read together, per cell.
                    fCells[i].AddRoutingObstructs(aMEReaderCellDB);
                    fCells[i].AddPlacementKeepouts(aMEReaderCellDB);
                }
            }

            /// <summary>Adds information from a centrallibcellinfo.csv file to the cell.</summary>
            private void AddCentLibCellInfoToCells(MECentLibCellInfo.TMECentLibCellInfoDefs aCentLibCellInfoDefs)
            {
                MECentLibCellInfo.TMECentLibCellInfo aCentLibCellInfo;
                for (int i = 0; i <= fCells.Length - 1; i++)
                {
                    // Info is looked up by cell name and this partition's path. Cells without a
                    // match keep undefined heights and empty part fields.
                    aCentLibCellInfo = aCentLibCellInfoDefs.GetCellInfo(fCells[i].Name, fFilePath);
                    if (aCentLibCellInfo != null)
                    {
                        fCells[i].PartType = aCentLibCellInfo.FPartType;
                        fCells[i].PartName = aCentLibCellInfo.FPartName;
                        fCells[i].PartNumber = aCentLibCellInfo.FPartNumber;
                        fCells[i].PartLabel = aCentLibCellInfo.FPartLabel;
                        fCells[i].PartDesc = aCentLibCellInfo.FPartDesc;
                        // A value other than cUndefinedValue here makes Translate and Make3DBody
                        // prefer the part's size over the outline values.
                        fCells[i].PartHeight = aCentLibCellInfo.FPartHeight;
                        fCells[i].PartUndersideSpace = aCentLibCellInfo.FPartUnderSpc;
                    }
                }
            }

            /// <summary>Adds mid layers used to correctly map an Expedition cell's mid layers.</summary>
            private void ActivateADMidSignalLayers(RT_PCB.IPCB_Library aPCBLibrary, int aNumSignalLayers)
            {
                // Two or fewer signal layers need no mid layers.
                if (aNumSignalLayers <= 2)
                    return;

                RT_PCB.IPCB_LayerObject_V7 aCurObj;
                RT_PCB.IPCB_LayerObject_V7 aNextObj = aPCBLibrary.GetState_Board().GetState_LayerStack_V7().GetState_LayerObject(RT_PCB.TV6_Layer.eTopLayer);

                // Insert the mid layers in order, each one below the previous layer.
                byte max_loop_for_layers = (byte)Math.Min(2 + aNumSignalLayers - 3, 31);
                // The loop bound is 2 + n - 3, at most 31, compared as a raw enum value starting
                // from eMidLayer1. Example: 4 signal layers give a bound of 3.
                for (RT_PCB.TV6_Layer i = RT_PCB.TV6_Layer.eMidLayer1; i <= (RT_PCB.TV6_Layer)max_loop_for_layers; i++)
                {
                    aCurObj = aPCBLibrary.GetState_Board().GetState_LayerStack_V7().GetState_LayerObject(i);
                    // A layer not yet in the stack is inserted below the previous one.
                    if (!aCurObj.IsInLayerStack())
                    {
                        aPCBLibrary.GetState_Board().GetState_LayerStack_V7().InsertInStackBelow(aNextObj, aCurObj);
                    }
                    // A layer already present is not moved, but it still becomes the anchor for
                    // the next one.
                    aNextObj = aCurObj;
                }
            }

            /// <summary>Translates all cells in the library to Melnotro footprints.</summary>
            public void ImportToAD(RT_PCB.IPCB_Library aPCBLibrary, RT_Importer.IHandler_Status aHandler, List<string> fixupSL, Dictionary<string, Common.Collections.NamedStringList> cSVDictionary)
            {
                // For a cell listed in the CSV dictionary, each entry yields one Translate call.
                // The entry's name is parsed as a height, and the entry's value, when not empty,
                // becomes the new cell name. The cell is modified in place, so a later entry
                // starts from the previous entry's height and name. A cell not in the dictionary
                // is not translated at all.
                void UpdateCellsByDictionary(MECell.TMECell cell)
                {
                    if (cSVDictionary.ContainsKey(cell.Name))
                    {
                        try
                        {
                            var current = cSVDictionary[cell.Name];
                            int i = 0;
                            do
                            {
                                var fileName = current.GetName(i);
                                // The parsed number is converted from mils to millimetres by
                                // ConvertMeasureUnits, multiplied by 25400 and rounded. Unparsable
                                // text is read as 0 before conversion, and a rounded result of 0
                                // leaves PartHeight unchanged.
                                var partHeight = (int)Math.Round(CommonUtils.ConvertMeasureUnits(GetHeight(fileName), TMeasureUnit.cUnitMil, TMeasureUnit.cUnitMM) * 25400.000000000000);
                                if (partHeight != 0)
                                    cell.PartHeight = partHeight;
                                // The same entry name is the key for the replacement cell name.
                                fileName = current.GetValue(fileName);
                                if (!string.IsNullOrEmpty(fileName))
                                    cell.Name = fileName;
                                cell.Translate(aPCBLibrary, ref fUsedFootprintNames, fixupSL);
                                i++;
                            } while (i != current.Count);
                        }
                        catch
                        {
                            // Any exception stops the remaining entries for this cell and is
                            // logged with its current name.
                            TranslateUtils.GetLogSection().AddLogMessage("Could not update component: " + cell.Name);
                        }
                    }
                }
                static double GetHeight(string heightText)
                {
                    double height;
                    // Parsing tries the current culture first, then TryStrToFloatDot, and gives 0
                    // when both fail.
                    if (!double.TryParse(heightText, out height) && !CommonUtils.TryStrToFloatDot(heightText, out height))
                        height = 0.00000000;
                    return height;
                }
                int i;
                MELayer.TMELayer aUserLayerDef;
                int userLayerCount;
                PCB.V7_Layer aADLayer;

                // Init glob vars.
                MELibGlobals.Gv_CurrentLibraryPath = fFilePath;

                // Map signal layers & convert each cell in the partition.
                for (i = 0; i <= fCells.Length - 1; i++)
                {
                    // Mid layers are activated for each cell before it is translated. Layers added
                    // for an earlier cell stay in the stack.
                    ActivateADMidSignalLayers(aPCBLibrary, fCells[i].NumSignalLayers);

                    // With a CSV dictionary present, only the cells listed in it are translated.
                    if (cSVDictionary != null)
                    {
                        UpdateCellsByDictionary(fCells[i]);
                    }
                    else
                    {
                        fCells[i].Translate(aPCBLibrary, ref fUsedFootprintNames, fixupSL);
                    }

                    // One progress step per cell.
                    aHandler?.PercentInc(1);
                }

                // Activate any mech layers that the footprints use.
                userLayerCount = MELibGlobals.Gv_MappableUserLayerDefs.UserLayerCount();
                // User layers are numbered from 1. Each one mapped to a valid layer partition that
                // is a mechanical layer gets the user layer's name and is enabled.
                for (i = 1; i <= userLayerCount; i++)
                {
                    aUserLayerDef = MELibGlobals.Gv_MappableUserLayerDefs.GetUserLayer(i);
                    aADLayer = aUserLayerDef.ADLayer;
                    if (aADLayer.LayerPartition() != RT_PCB.TLayerPartition.Invalid)
                    {
                        var aDLayerObj = aPCBLibrary.GetState_Board().GetState_LayerStack_V7().GetState_LayerObject_V7(aADLayer.ToTV7()) as RT_PCB.IPCB_MechanicalLayer;
                        if (aDLayerObj != null)
                        {
                            aDLayerObj.SetState_LayerName(aUserLayerDef.Name);
                            aDLayerObj.SetState_MechLayerEnabled(true);
                        }
                    }
                }
            }

            // Functions that handle access to, and setting of, this function's properties.
            /// <summary>Gets or sets the full file path used in this cell database.</summary>
            public string FilePath
            {
                get { return fFilePath; }
                set { fFilePath = value; }
            }
            /// <summary>Gets or sets an array of cells associated with this database.</summary>
            public MECell.TMECell[] Cells
            {
                // Returns the array itself, not a copy.
                get { return GetCells(); }
                set { fCells = value; }
            }

            /// <summary>Gets cells from database.</summary>
            private MECell.TMECell[] GetCells()
            {
                return fCells;
            }
        }
    }
}
