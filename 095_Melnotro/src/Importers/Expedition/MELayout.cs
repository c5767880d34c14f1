/*
 * Reads a layout design from its database files, builds in-memory collections from them, and
 * writes those collections to a target board. ReadMEFile opens and parses one reader per database
 * file in the design's Layout folder. BuildFromMEFile turns that data into nets, padstacks, pins,
 * cells, vias, layers, copper, rules, and optional plane and constraint data. ImportToAD shifts
 * coordinates and passes the board to each collection. The three public calls must run in that
 * order, because each later step dereferences fields the earlier one assigns. Shared state travels
 * through statics such as MEReader.IsVX11, the TranslateUtils offsets and the current log section,
 * which ImportToAD puts back when it finishes.
 */
using Melnotro.Importers.Common;
using Melnotro.Importers.Common.Utils;
using DXP;
using RT_Importer;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.IO;

namespace Melnotro.Importers.Expedition
{
    public static class MELayout
    {
        // Unit translation factors - Board translated to top left of AD doc with these offsets added
        private const int cMEMinX     = 12700000; // 500 mils or about 50 pins
        private const int cMEMinY     = 12700000; // 500 mils or about 50 pins
        /// <summary>
        /// Margin added to the negated design minimum when the shared offsets are computed. For
        /// example, a minimum X of -250000 gives OffsetX = 250000 + 100000 = 350000.
        /// </summary>
        private const int translateOffset = 100000;

        /// <summary>
        /// Owns one reader per database file plus the definition collections built from them.
        /// Dispose releases only the readers.
        /// </summary>
        public class TMELayout : DisposableObject
        {        
	        /// <summary>
	        /// Readers for the individual database files. Each stays null until ReadMEFile creates
	        /// it.
	        /// </summary>
	        private MEReader.TMEReader fMEReaderLayout;                    
	        private MEReader.TMEReader fMEReaderJobPrefs;
	        private MEReader.TMEReader fMEReaderPadstack;
	        private MEReader.TMEReader fMEReaderNetProps;
	        private MEReader.TMEReader fMEReaderNetClass;
	        private MEReader.TMEReader fMEReaderPartsDB;
	        private MEReader.TMEReader fMEReaderGenData;
	        private MEReader.TMEReader fMEReaderCellDB;
	        private MEReader.TMEReader fMEReaderDesignData;

            /// <summary>
            /// Paths for optional inputs. The planes path is built by ReadMEFile and the
            /// constraints path is taken from its caller as given.
            /// </summary>
            private String fPlanesAssignFile;
            private String fCesDataFile;

	        /// <summary>
	        /// Collections filled by BuildFromMEFile. Each Create method assigns a new instance, so
	        /// a second build replaces the earlier objects instead of adding to them.
	        /// </summary>
	        private MEPcbCellDefs.TMEPcbCellDefs fCellDefs;
            private MELayerDefs.TMELayerDefs fLayerDefs;
            private MERoutePathDefs.TMERoutePathDefs fRoutePathDefs;
            private MEAreaDefs.TMEAreaDefs fAreaDefs;
	        private MEGraphicDefs.TMEGraphicDefs fGraphicDefs;
	        private MENetDefs.TMENetDefs fNetDefs;
	        private MENetClassDefs.TMENetClassDefs fNetClassDefs;
            private MEPropDefs.TMEPropDefs fPropDefs;
            private MEPcbPinDefs.TMEPcbPinDefs fPinDefs;
            private MEViaDefs.TMEViaDefs fViaDefs;
	        private MEPadstack.TMEPadstackDefs fPadstackDefs;
	        private MERuleDefs.TMERuleDefs fRuleDefs;
            private MEPlanesAssign.TMEPlanesAssign fPlanesAssign;
            private MEConstraints.TMEConstraints fCesData;


            /// <summary>
            /// Logs the location of every pin that uses the given padstack. It gathers board-level
            /// pins first, then lets each cell add its own, and writes one message per pin.
            /// </summary>
            private void OutputPadsReferencingPadstack(MEPadstack.TMEPadstack padStack)
            {
                ILogSection lLogSection;
                String lCoord_X = string.Empty;
                String lCoord_Y = string.Empty;
                String MessageText = string.Empty;

                // Output Logging
                lLogSection = TranslateUtils.GetLogSection();
                // The new sub-section hangs under whatever section is current, which
                // OutputPadstackLogFileMessages sets before calling. The current section itself is
                // not changed here.
                lLogSection = lLogSection.AddSubSection("Pads Using Padstack");
                List<Object> lPads = new List<Object>();
                int iMax = fPinDefs.MaxPinIndex();
                // Pin indices run from 1 to MaxPinIndex inclusive. Null slots are skipped.
                for (int i = 1; i <= iMax; i++)
                {
                    MEPin.TMEPin pin = fPinDefs[i];
                    if (pin == null)
                    {
                        continue;
                    }
                    if (pin.Padstack == padStack)
                    {
                        lPads.Add(pin);
                    }
                }
                int lMax= fCellDefs.MaxCellIndex();
                for (int i = 1; i <= lMax; i++)
                {
                    MEPcbCell.TMEPcbCell pcCell = fCellDefs[i];
                    if (pcCell == null)
                    {
                        continue;
                    }
                    // Each cell appends its matching pins to the same list, so one log covers
                    // board-level and cell pins together.
                    pcCell.GetPinsReferencingPadStack(padStack, lPads);
                }

                int lCount = lPads.Count;
                for (int j = 0; j < lCount; j++)
                {
                    // Entries are cast back to TMEPin, so cells must put only pins into this list.
                    MEPin.TMEPin pin = (MEPin.TMEPin)lPads[j];
                    // Coordinates are written in the display units chosen by SetDisplayUnits.
                    TranslateUtils.MECoordPointToDisplayUnit(pin.Location.x, pin.Location.y,
                        ref lCoord_X, ref lCoord_Y);
                    MessageText = "Pad At (" + lCoord_X + ", " + lCoord_Y + ")";
                    lLogSection.AddLogMessage(MessageText);
                }
            }

            /// <summary>
            /// Same pattern as the pad listing, but for vias. It takes board-level vias from
            /// fViaDefs, then vias each cell adds, and logs each at its display-unit location.
            /// </summary>
            private void OutputViasReferencingPadstack(MEPadstack.TMEPadstack padStack)
            {
                ILogSection lLogSection;
                String lCoord_X = string.Empty;
                String lCoord_Y = string.Empty;
                String MessageText = string.Empty;
                // Output Logging
                lLogSection = TranslateUtils.GetLogSection();
                lLogSection = lLogSection.AddSubSection("Vias Using Padstack");
                List<Object> lVias = new List<Object>();

                int iMax = fViaDefs.MaxViaIndex();
                // Via indices start at 1 and include MaxViaIndex.
                for (var i = 1; i <= iMax; i++)
                {
                    MEPin.TMEVia via = fViaDefs[i];
                    if (via == null)
                    {
                        continue;
                    }
                    if (via.Padstack == padStack)
                    {
                        lVias.Add(via);
                    }
                }
                int lMax = fCellDefs.MaxCellIndex();
                for (int i = 1; i <= lMax; i++)
                {
                    MEPcbCell.TMEPcbCell pcCell = fCellDefs[i];
                    if (pcCell == null)
                    {
                        continue;
                    }
                    pcCell.GetViasReferencingPadStack(padStack, lVias);
                }
                int lCount = lVias.Count;
                for (int j = 0; j < lCount; j++)
                {
                    // Entries are cast back to TMEVia, so cells must add only vias here.
                    MEPin.TMEVia via = (MEPin.TMEVia)lVias[j];
                    TranslateUtils.MECoordPointToDisplayUnit(via.Location.x, via.Location.y,
                        ref lCoord_X, ref lCoord_Y);
                    MessageText = "Via At (" + lCoord_X + ", " + lCoord_Y + ")";
                    lLogSection.AddLogMessage(MessageText);
                }
            }

            /// <summary>
            /// Writes padstack diagnostics under a "Pad Stacks" section and then restores the
            /// section that was current on entry.
            /// </summary>
            private void OutputPadstackLogFileMessages()
            {
                ILogSection lPreviousSection = TranslateUtils.GetLogSection();
                ILogSection lLogSection = lPreviousSection.AddSubSection("Pad Stacks");
                TranslateUtils.SetLogSection(lLogSection);
                // Padstacks are indexed from 0 to PadStackCount - 1, unlike pins, vias and cells,
                // which start at 1.
                for (var m = 0; m < fPadstackDefs.PadStackCount; m++)
                {
                    MEPadstack.TMEPadstack lPadStack = fPadstackDefs[m];

                    // Padstacks that are null or not marked as used produce no output.
                    if (lPadStack != null &&
                        lPadStack.IsUsed)
                    {
                        // The section is reset before each padstack, so every padstack starts
                        // under "Pad Stacks" whatever the previous iteration left current.
                        TranslateUtils.SetLogSection(lLogSection);
                        // Pads and vias are listed only when the padstack's own logging returns
                        // true.
                        if (lPadStack.OutputPCBLogFileMessages())
                        {
                            OutputPadsReferencingPadstack(lPadStack);
                            OutputViasReferencingPadstack(lPadStack);
                        }
                    }
                }
                TranslateUtils.SetLogSection(lPreviousSection);
            }

            /// <summary>
            /// Takes the unit choice from data item 501 of the job-preferences VInfo section. An
            /// empty section, a missing item, or a first value other than 1 or 2 leaves the
            /// TranslateUtils display units as they were.
            /// </summary>
            private void SetDisplayUnits()
            {
                MEReader.TSection lSection;
                MEReader.TDataItem lDataItem;
                int[] lData = null;

                lSection = fMEReaderJobPrefs.FindSection("VInfo");
                if (MEReader.IsSectionEmpty(lSection))
                {
                    return;
                }
                lDataItem = lSection.FindDataItemByIndex(501);
                if (lDataItem != null)
                {
                    lDataItem.AsIntegerArray(out lData);
                    int lUnitType = lData[0];
                    if ((lUnitType >= 1) && (lUnitType <= 2)) //imperial or metric
                    {
                        // The integer is cast directly to TMEDisplayUnits, so 1 and 2 must match
                        // that enum's values.
                        TranslateUtils.SetDisplayUnits((TranslateUtils.TMEDisplayUnits)lUnitType);
                    }
                }
            }

            /// <summary>
            /// Returns the first string of the VInfoString section. It returns "(Default)" when the
            /// section is empty or item 1 is missing.
            /// </summary>
            private String ReadCurrentTechnology()
            {
                String result;
                MEReader.TSection lSection;
                MEReader.TDataItem lDataItem;

                result = "(Default)";
                lSection = fMEReaderJobPrefs.FindSection("VInfoString");
                if (MEReader.IsSectionEmpty(lSection))
                {
                    return result;
                }
                lDataItem = lSection.FindDataItemByIndex(1);
                if (lDataItem != null)
                {
                    result = lDataItem.AsString();
                }
    
                return result;
            }

		    private void CreateGraphics()
            {
                fGraphicDefs = new MEGraphicDefs.TMEGraphicDefs();
                fGraphicDefs.CreateGraphics(fMEReaderLayout, fLayerDefs);
            }

            private void	CreateProps()
            {
                fPropDefs = new MEPropDefs.TMEPropDefs();
                fPropDefs.CreateProps(fMEReaderLayout);
            }

            private void CreatePins()
            {
                fPinDefs = new MEPcbPinDefs.TMEPcbPinDefs();
                fPinDefs.CreatePins(fMEReaderLayout, fNetDefs, fPropDefs, fPadstackDefs);
            }
     
		    /// <summary>
		    /// Needs fCellDefs, so it must run after CreatePcbCells.
		    /// </summary>
		    private void	CreateVias()
            {
                fViaDefs = new MEViaDefs.TMEViaDefs();
                fViaDefs.CreateVias(fMEReaderLayout, fNetDefs, fPadstackDefs, fPropDefs, fCellDefs);
            }

            /// <summary>
            /// The stackup reads the job preferences and needs fNetDefs, so CreateNets must come
            /// first.
            /// </summary>
            private void CreateLayerStackup()
            {
                fLayerDefs = new MELayerDefs.TMELayerDefs(fMEReaderJobPrefs);
                fLayerDefs.CreateLayers(fNetDefs);
            }

            /// <summary>
            /// Loads the padstack definitions, then applies the technology name read from the job
            /// preferences once those definitions exist.
            /// </summary>
            private void	CreatePadStacks()
            {
                fPadstackDefs = new MEPadstack.TMEPadstackDefs();
                fPadstackDefs.CreatePadstackDefs(fMEReaderPadstack, TranslateUtils.Gv_Handler.HandlerStatus());
                String lTechnology = ReadCurrentTechnology();
                fPadstackDefs.SetCurrentTechnology(lTechnology);
            }
  
            private void	CreateNets()
            {
                fNetDefs = new MENetDefs.TMENetDefs();
                fNetDefs.CreateNets(fMEReaderLayout);
            }

            private void	CreateNetClasses()
            {
                fNetClassDefs = new MENetClassDefs.TMENetClassDefs();
                fNetClassDefs.CreateNetClasses(fMEReaderNetProps, fNetDefs);
            }

            private void	CreateCopperObjects()
            {
                fRoutePathDefs = new MERoutePathDefs.TMERoutePathDefs();
                fRoutePathDefs.CreateRoutePaths(fMEReaderLayout,fNetDefs);

                fAreaDefs = new MEAreaDefs.TMEAreaDefs();
                fAreaDefs.CreateAreas(fMEReaderLayout,fMEReaderGenData,fLayerDefs,fNetDefs,fPropDefs);
            }

            /// <summary>
            /// Uses graphics, props and pins, so CreateGraphics, CreateProps and CreatePins must
            /// already have run.
            /// </summary>
            private void	CreatePcbCells()
            {
                fCellDefs = new MEPcbCellDefs.TMEPcbCellDefs();
                fCellDefs.CreateCells(fMEReaderLayout, fMEReaderPartsDB, fGraphicDefs,
                        fPropDefs, fPinDefs);
            }

            /// <summary>
            /// Calls MaxSignalLayer on fLayerDefs, so CreateLayerStackup must run first or this
            /// throws a NullReferenceException.
            /// </summary>
            private void	CreateRules()
            {
                fRuleDefs = new MERuleDefs.TMERuleDefs();
                fRuleDefs.CreateRules(fMEReaderNetClass, fMEReaderNetProps,
                    fNetDefs, fLayerDefs.MaxSignalLayer());
            }

            /// <summary>
            /// The object is always created, even when the file is absent, because ImportToAD calls
            /// fPlanesAssign.ImportToAD without a null check.
            /// </summary>
            private void	CreateLayerAssigns()
            {
                fPlanesAssign = new MEPlanesAssign.TMEPlanesAssign();
                if ((!String.IsNullOrEmpty(fPlanesAssignFile)) &&
                    (File.Exists(fPlanesAssignFile)))
                {
                    fPlanesAssign.ReadFromFile(fPlanesAssignFile);
                }
            }

            /// <summary>
            /// As with plane assignments, the object always exists so ImportToAD can use it. It
            /// reads the file only when the path is non-empty and the file exists.
            /// </summary>
            private void	CreateCesData()
            {
                fCesData = new MEConstraints.TMEConstraints();
                if ((!String.IsNullOrEmpty(fCesDataFile)) &&
                    (File.Exists(fCesDataFile)))
                {
                    fCesData.ReadFromFile(fCesDataFile);
                }
            }

            /// <summary>
            /// Passes one running X/Y pair by ref through the MinXY of each coordinate-bearing
            /// collection. It then sets the static TranslateUtils offsets from the final pair.
            /// </summary>
            private void CalculateBoardOffsetFromNegativeSpace()
            {
                // Starting values sit far above any real coordinate, so any position reported
                // through MinXY can replace them.
                int lMinX = 999990000; int lMinY = 999990000; // Initial Max values

                TranslateUtils.BeginLogSection();

                // Move design bottom left to bottom left edge of board.
        
		        //Rules currently do not have locations
                fCellDefs.MinXY(ref lMinX, ref lMinY);
                fRoutePathDefs.MinXY(ref lMinX, ref lMinY);
                fAreaDefs.MinXY(ref lMinX, ref lMinY);
                fGraphicDefs.MinXY(ref lMinX, ref lMinY);
                fPropDefs.MinXY(ref lMinX, ref lMinY);
                fPinDefs.MinXY(ref lMinX, ref lMinY);
                fViaDefs.MinXY(ref lMinX, ref lMinY);
                // For example, final minimums of (-250000, 40000) give OffsetX = 350000 and
                // OffsetY = 60000.
                TranslateUtils.OffsetX = -lMinX + translateOffset;
                TranslateUtils.OffsetY = -lMinY + translateOffset;
                TranslateUtils.EndLogSection("Design Data Translated");
            }

            public TMELayout()
            {
                fMEReaderLayout = null;
                fMEReaderJobPrefs = null;
                fMEReaderPadstack = null;
                fMEReaderNetProps = null;
                fMEReaderNetClass = null;
                fMEReaderPartsDB = null;
                fMEReaderGenData = null;
                fMEReaderCellDB = null;
                fMEReaderDesignData = null;
                fCellDefs = null;
                fLayerDefs = null;
                fNetDefs = null;
                fNetClassDefs = null;
                fPropDefs = null;
                fPinDefs = null;
                fViaDefs = null;
                fPadstackDefs = null;
                fRuleDefs = null;
                fPlanesAssign = null;
                fPlanesAssignFile = "";
                fCesDataFile = "";
            }	
	
            /// <summary>
            /// Only the readers are disposed. The null-conditional calls cover the case where
            /// ReadMEFile never ran.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    fMEReaderLayout?.Dispose();
                    fMEReaderJobPrefs?.Dispose();
                    fMEReaderPadstack?.Dispose();
                    fMEReaderNetProps?.Dispose();
                    fMEReaderNetClass?.Dispose();
                    fMEReaderPartsDB?.Dispose();
                    fMEReaderGenData?.Dispose();
                    fMEReaderCellDB?.Dispose();
                    fMEReaderDesignData?.Dispose();
                }
            }
	
	        /// <summary>
	        /// Creates a reader for each database under the Layout folder beside filePath and
	        /// records the planes and constraints paths. Returns true only if every reader parses
	        /// its file.
	        /// </summary>
	        public bool	ReadMEFile(String filePath, String cesFilePath)
            {
                String lExpedPathLayout = DXP.StringUtils.Unnull(System.IO.Path.GetDirectoryName(filePath));

	            // All readers are created before any is read, so each exists for Dispose even when
	            // reading stops early.
	            fMEReaderLayout = new MEReader.TMEReader(System.IO.Path.Combine(lExpedPathLayout, "Layout/LayoutDB.lyt"));
	            fMEReaderJobPrefs = new MEReader.TMEReader(System.IO.Path.Combine(lExpedPathLayout, "Layout/JobPrefsDB.jpf"));
	            fMEReaderPadstack = new MEReader.TMEReader(System.IO.Path.Combine(lExpedPathLayout, "Layout/PadstackDB.psk"));
	            fMEReaderNetProps = new MEReader.TMEReader(System.IO.Path.Combine(lExpedPathLayout, "Layout/NetPropsDB.npr"));
	            fMEReaderNetClass = new MEReader.TMEReader(System.IO.Path.Combine(lExpedPathLayout, "Layout/NetClassDB.ncl"));
	            fMEReaderPartsDB  = new MEReader.TMEReader(System.IO.Path.Combine(lExpedPathLayout, "Layout/PartsDB.pdb"));
	            fMEReaderGenData  = new MEReader.TMEReader(System.IO.Path.Combine(lExpedPathLayout, "Layout/GenDataDB.gdt"));
	            fMEReaderCellDB   = new MEReader.TMEReader(System.IO.Path.Combine(lExpedPathLayout, "Layout/CellDB.cel"));
	            fMEReaderDesignData = new MEReader.TMEReader(System.IO.Path.Combine(lExpedPathLayout, "Layout/Design.llm"));
                fPlanesAssignFile = System.IO.Path.Combine(lExpedPathLayout, "Config/PlanesAssignments.paf");
                fCesDataFile = cesFilePath;

                // The && chain stops at the first failed Read, leaving the remaining readers
                // unread. PartsDB is read last even though it was created sixth.
                bool lResult =
                    (fMEReaderLayout.Read() &&
	                fMEReaderJobPrefs.Read() &&
	                fMEReaderPadstack.Read() &&
	                fMEReaderNetProps.Read() &&
		            fMEReaderNetClass.Read() &&
		            fMEReaderGenData.Read() &&
		            fMEReaderCellDB.Read() &&
		            fMEReaderDesignData.Read() &&
		            fMEReaderPartsDB.Read());
                if (lResult == true)
                {
                    // These are static MEReader settings, so they affect every reader in the
                    // process. They are changed only when all reads succeed.
                    MEReader.Gv_PrintSectionsFolder = System.IO.Path.Combine(lExpedPathLayout, "ExtratedData");
                    // The presence of a "Fletches" section in the layout database alone decides
                    // IsVX11.
                    MEReader.TSection lSection = fMEReaderLayout.FindSection("Fletches");
                    if (lSection != null) { 
                        MEReader.IsVX11 = true;
                        return lResult;
                    }
                    MEReader.IsVX11 = false;
                }

                return lResult;
            }

            /// <summary>
            /// Builds every collection from the parsed data. The order matters because later steps
            /// take earlier collections as arguments: pins need nets, props and padstacks; cells
            /// need pins; vias need cells; rules need the layer stackup. ReadMEFile must have
            /// succeeded first.
            /// </summary>
            public void	BuildFromMEFile()
            {
                CreateGraphics();
	            CreatePadStacks();
	
	            CreateNets();
	            CreateNetClasses();
                CreateProps();
                CreatePins();
	            CreatePcbCells();
	            CreateVias();

                // Layers, copper and rules come after the object collections. Copper areas also
                // need props and layers, and rules need the signal layer count.
                CreateLayerStackup();
                CreateCopperObjects();
                CreateRules();

                // Optional file data and display units come last. SetDisplayUnits only changes how
                // coordinates are shown in log messages.
                CreateLayerAssigns();
                CreateCesData();
                SetDisplayUnits();

            }

           /// <summary>
           /// Writes all built collections to the board and restores the caller's log section
           /// afterwards. BuildFromMEFile must have run, since every collection is dereferenced
           /// here.
           /// </summary>
           public void	ImportToAD(RT_PCB.IPCB_Board board)
            {
		        ILogSection lSection = TranslateUtils.GetLogSection();

	            // The offsets are computed before the board is selected or anything is imported,
	            // so every collection's import runs with them already set.
	            CalculateBoardOffsetFromNegativeSpace();
                PcbTranslateUtils.SetCurrentPcbBoard(board);

                // Padstack diagnostics are logged before the "Processing PCB data" section is
                // opened.
                OutputPadstackLogFileMessages();

                TranslateUtils.AddLogSubSection("Processing PCB data");

                TranslateUtils.BeginLogSection();
                // Layers are imported first. The remaining imports take fLayerDefs and rely on the
                // stackup already being on the board.
                fLayerDefs.ImportToAD(board);

                fGraphicDefs.ImportToAD(board, fLayerDefs, fCesData);
                fNetDefs.ImportToAD(board);
                fNetClassDefs.ImportToAD(board);
                fPropDefs.ImportToAD(board, fLayerDefs);
                fPinDefs.ImportToAD(board, fLayerDefs, fNetDefs, fGraphicDefs);
                fViaDefs.ImportToAD(board, fLayerDefs, fNetDefs, fGraphicDefs);
                fCellDefs.ImportToAD(board, fLayerDefs, fNetDefs, fGraphicDefs);
                fRuleDefs.ImportToAD(board, fLayerDefs, fNetDefs);
                fRoutePathDefs.ImportToAD(board, fLayerDefs, fNetDefs);
                // Areas receive the plane assignments, and the plane assignments are imported
                // after the areas.
                fAreaDefs.ImportToAD(board, fLayerDefs, fNetDefs, fPlanesAssign);
                fPlanesAssign.ImportToAD(board, fLayerDefs);
                fCesData.ImportToAD(board, fNetDefs);
                TranslateUtils.EndLogSection("PCB data processing");

                TranslateUtils.SetLogSection(lSection);

            }

            /// <summary>
            /// Null until BuildFromMEFile has run.
            /// </summary>
            public MELayerDefs.TMELayerDefs LayerDefs
            {
                get { return fLayerDefs; }
            }
            public MENetDefs.TMENetDefs NetDefs
            {
                get { return fNetDefs; }
            }
        }
    }
}
