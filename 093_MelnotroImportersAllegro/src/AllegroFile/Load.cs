/*
 * Imports a parsed board or footprint design into the host PCB editor, producing either a PCB
 * document or a new component inside a PCB library. TAllegroFile holds the import options set
 * through its SetState_ methods, checks an optional XML constraint file, turns each parsed design
 * layer into a host layer in FillLayersData, and then applies the user's layer map in
 * UpdateLayerMap. TAllegroPCBFile.Import and TAllegroPCBLibFile.Import both read the source with a
 * TAllegroReader, parse it into a fresh TAllegroDesign, run FillLayersData before UpdateLayerMap,
 * and pass the design to a translator. The board path also builds mechanical layer pairs, rebuilds
 * the outline, pad caches and polygons, and saves and reopens the document. The library path names
 * the host layers, orders the copper stack and adds one component. Both report timing and outcome
 * to the client's analytics monitor, and exceptions raised after timing starts are logged rather
 * than rethrown.
 */
using Melnotro.Importers.Allegro.AllegroFile.Constraint;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils;
using System.Runtime.InteropServices;
using DXP;
using Enumerable = System.Linq.Enumerable;

namespace Melnotro.Importers.Allegro.AllegroFile;

/// <summary>
/// Static container for the importer file classes; it declares no members of its own.
/// </summary>
public static class Load
{
    /// <summary>
    /// Holds the import options and per-file state used by the board and library importers, and
    /// maps parsed design layers onto host layers. Host callers set options through the SetState_
    /// methods, which write to the matching properties. GetAllegroFileType returns BRD here and is
    /// overridden by the shown subclasses.
    /// </summary>
    public class TAllegroFile : ImporterFile.TImporterFile, IAllegroFileImporter
    {
        /// <summary>
        /// Read only by FillLayerMap, which does nothing while this is null. The Import methods
        /// below parse into their own local designs and never assign this field.
        /// </summary>
        protected TAllegroDesign fAllegroDesign;
        /// <summary>
        /// Starts at 0 and is exposed through LineCount.
        /// </summary>
        private int fLineCount;
        /// <summary>
        /// Replaced at the start of each Import with the handler passed in. It is used only for
        /// status text, and only when that handler is not null.
        /// </summary>
        protected IHandler_Status fStatusHandler;

        /// <summary>
        /// Starts false. It is exposed through AnalyzeStatus and GetState_AnalyzeStatus.
        /// </summary>
        private bool fAnalyzeStatus;
        /// <summary>
        /// When true, both Import methods pass false to ReadSourceFile and CleanTemporaryFiles.
        /// GetAllegroFileType then reports the ALG or LALG type instead of BRD or DRA.
        /// </summary>
        protected bool fAlreadyASCII;
        /// <summary>
        /// Empty unless the last AddConstraintFile call succeeded. Each import copies it into the
        /// new design's ConstraintsFile.
        /// </summary>
        private string fConstraintFile;
        /// <summary>
        /// Passed to ReadSourceFile and written to the load log when it is not empty. It must stay
        /// non-null, because Import reads its Length.
        /// </summary>
        protected string fFileVersion;
        protected string fExtractaVersion;
        /// <summary>
        /// Created once in the constructor and never replaced, so every caller of LayerMap sees the
        /// same map. UpdateLayerMap reads the user's choices from it during an import.
        /// </summary>
        private ILayerMap fLayerMap;
        /// <summary>
        /// Copied onto the reader before parsing in both Import methods.
        /// </summary>
        private TAllegroFormat fAlgFormat;
        
        /// <summary>
        /// Used only by the library import: when true, the library document is left open after
        /// saving so that later imports can add to it.
        /// </summary>
        public bool CombineLibraries { get; set; }

        /// <summary>
        /// When true, FillLayersData treats plane layers like signal layers and places them on mid
        /// layers instead of internal planes.
        /// </summary>
        public bool ForceSignalLayers { get; set; }

        /// <summary>
        /// Passed unchanged to the board and library translators, like the two connect-style flags
        /// below.
        /// </summary>
        public bool ImportAutoCutouts { get; set; }

        public bool PolygonConnectStyleDirect { get; set; }

        public bool PlaneConnectStyleDirect { get; set; }

        /// <summary>
        /// When not empty, the library import uses only its file-name part, placed in the output
        /// folder, in place of the name derived from the source file.
        /// </summary>
        public string TargetLibraryName { get; private set; }

        /// <summary>
        /// Chooses which design layers act as board outline and cutout. Example: with
        /// DESIGN_OUTLINE and no CUTOUT, both names become DESIGN_OUTLINE. With no DESIGN_OUTLINE,
        /// both become OUTLINE, whether or not an OUTLINE layer exists. FillLayersData calls this
        /// before its outline and cutout name checks, and UpdateLayerMap calls it again after
        /// layers may have been renamed.
        /// </summary>
        private void UpdateBoardShapeLayers(TAllegroDesign allegro_design)
        {
            if (allegro_design.GetLayerByName("DESIGN_OUTLINE") != null)
            {
                allegro_design.OutlineLayerName = "DESIGN_OUTLINE";
                if (allegro_design.GetLayerByName("CUTOUT") != null)
                {
                    allegro_design.CutoutLayerName = "CUTOUT";
                }
                else
                {
                    allegro_design.CutoutLayerName = "DESIGN_OUTLINE";
                }
            }
            else
            {
                allegro_design.OutlineLayerName = "OUTLINE";
                allegro_design.CutoutLayerName = "OUTLINE";
            }
        }

        /// <summary>
        /// Interface accessors that forward to the properties. This one calls the virtual
        /// GetAllegroFileType, so the subclass override decides the answer.
        /// </summary>
        public TAllegroFileType GetState_AllegroFileType()
        {
            return this.GetAllegroFileType();
        }

        public string GetState_FilePath()
        {
            return this.FilePath;
        }

        public int GetState_OutputFileCount()
        {
            return this.OutputFileCount;
        }

        /// <summary>
        /// aIndex goes straight to the OutputFileNames indexer, with no range check here.
        /// </summary>
        public string GetState_OutputFileNames(Int32 aIndex)
        {
            return this.OutputFileNames[aIndex];
        }

        public string GetState_ConstraintFile()
        {
            return this.ConstraintFile;
        }

        public bool GetState_AnalyzeStatus()
        {
            return this.AnalyzeStatus;
        }

        public ILayerMap GetState_LayerMap()
        {
            return this.LayerMap;
        }

        /// <summary>
        /// Interface setters that store the value straight into the fields that the Import methods
        /// read.
        /// </summary>
        public void SetState_AlreadyASCII(bool alreadyASCII)
        {
            this.fAlreadyASCII = alreadyASCII;
        }
    
        public void SetState_FileVersion(string fileVersion)
        {
            this.fFileVersion = fileVersion;
        }
    
        public void SetState_ExtractaVersion(string extractaVersion)
        {
            this.fExtractaVersion = extractaVersion;
        }

        public void SetState_BaseFolder(string folder)
        {
            this.BaseFolder = folder;
        }

        /// <summary>
        /// Returns true only when filePath is non-empty and parses as XML; the loaded document is
        /// discarded. The field is cleared first, so a failed call also drops any constraint file
        /// accepted earlier. Any exception from loading is swallowed and gives false.
        /// </summary>
        public bool AddConstraintFile(string filePath)
        {
            bool result = false;
            this.fConstraintFile = "";
            if (!string.IsNullOrEmpty(filePath))
            {
                try
                {
                    System.Xml.Linq.XDocument.Load(filePath);
                    this.fConstraintFile = filePath;
                    result = true;
                }
                catch { }
            }
            return result;
        }

        /// <summary>
        /// Forwards to the inherited Analyze method.
        /// </summary>
        public void AnalyzeFile(IHandler_Status aHandler)
        {
            this.Analyze(aHandler);
        }

        /// <summary>
        /// Forwards to the virtual Import with a null commonIDList, so the subclass overrides below
        /// run.
        /// </summary>
        public void ImportFile(IHandler_Status aHandler, ILogSection aLogSection, string aOutputDirPath, RT_Workspace.IProject aProject)
        {
            this.Import(aHandler, aLogSection, aOutputDirPath, aProject, null);
        }

        /// <summary>
        /// Adds one mapping for each layer of fAllegroDesign's layer stack that has no mapping of
        /// the same name yet. Mappings that already exist are left untouched, so the user's edits
        /// survive repeated calls. The new mapping starts with the layer's own name as both old and
        /// new name, and with its current host layer, type and enabled state.
        /// </summary>
        public void FillLayerMap(ILayerMap aLayerMap)
        {
            if (this.fAllegroDesign == null)
                return;
            TAllegroLayer LLayer;
            for (Int32 Idx = 0, Cnt = this.fAllegroDesign.LayerStackView.GetLayerCount(); Idx < Cnt; Idx++)
            {
                LLayer = this.fAllegroDesign.LayerStackView.GetLayer(Idx);
                if (aLayerMap.FindMappingByName(LLayer.LayerName) == null)
                {
                    IImporterLayerMapping LMapping = (IImporterLayerMapping)aLayerMap.AddMapping();
                    LMapping.Set_LayerName(LLayer.LayerName);
                    LMapping.Set_NewLayerName(LLayer.LayerName);
                    LMapping.Set_MappedPCBLayer_V7(LLayer.CylelorLayer.ToTV7());
                    // The index is the map's mapping count read after AddMapping.
                    LMapping.Set_LayerIndex(aLayerMap.Get_MappingCount());
                    LMapping.Set_LayerType(LLayer.LayerType);
                    LMapping.Set_LayerEnabled(LLayer.Enabled);
                }
            }            
        }

        /// <summary>
        /// Strings start empty rather than null, because Import reads fFileVersion.Length and
        /// compares TargetLibraryName with IsNullOrEmpty.
        /// </summary>
        public TAllegroFile(string aFilePath)
            : base(aFilePath)
        {
            fLineCount = 0;
            fStatusHandler = null;
            fAnalyzeStatus = false;
            fAllegroDesign = null;
            fAlreadyASCII = false;
            fConstraintFile = "";
            fFileVersion = "";
            fExtractaVersion = "";
            fLayerMap = new LayerMap.TLayerMap();
            TargetLibraryName = "";
        }

        /// <summary>
        /// Copies the user's choices from aLayerMap back onto the design layers, matching each
        /// layer by its current name. Layers without a mapping keep what FillLayersData gave them,
        /// so this must run after FillLayersData or its host layers would be overwritten. A mapping
        /// type of eNone keeps the layer's existing type.
        /// </summary>
        public void UpdateLayerMap(TAllegroDesign allegro_design, ILayerMap aLayerMap)
        {
            TAllegroLayer LLayer;
            IImporterLayerMapping LMapping;
            for (Int32 Idx = 0, Cnt = allegro_design.LayerStackView.GetLayerCount(); Idx < Cnt; Idx++)
            {
                LLayer = allegro_design.LayerStackView.GetLayer(Idx);
                LMapping = (IImporterLayerMapping)aLayerMap.FindMappingByName(LLayer.LayerName);
                if (LMapping != null)
                {
                    LLayer.Enabled = LMapping.Get_LayerEnabled();
                    // The layer may be renamed here, which is why the outline and cutout names are
                    // chosen again at the end.
                    LLayer.LayerName = LMapping.Get_LayerName();
                    LLayer.MappedLayerName = LMapping.Get_NewLayerName();
                    LLayer.SetCylelorLayer(LMapping.Get_MappedPCBLayer_V7().ToV7());
                    if (LMapping.Get_LayerType() != TLayerType.eNone)
                    {
                        LLayer.SetType(LMapping.Get_LayerType());
                    }
                }
            }
            UpdateBoardShapeLayers(allegro_design);
        }

        /// <summary>
        /// Gives every design layer a host layer, in two passes and only once layers are loaded.
        /// The first pass chooses by type and then by name. layerSet collects each host layer
        /// assigned so far and is passed to every FirstLayerInRange query. Layers that match no
        /// rule are skipped. The second pass gives any layer still on eNoLayer a mechanical layer.
        /// UpdateLayerMap and UpdateADLayerMapPairs depend on these assignments.
        /// </summary>
        public virtual void FillLayersData(TAllegroDesign allegroDsgn)
        {
            if (allegroDsgn.AreLayersLoaded())
            {
                // Must come before the loop, because the outline and cutout branches compare
                // against the names chosen here.
                UpdateBoardShapeLayers(allegroDsgn);
                // Read once, so layers that the BODY_CENTER branch appends are not visited by this
                // pass.
                var num_layers = allegroDsgn.GetNumLayers();
                TAllegroLayer alleg_layer;
                PCB.V7_Layer layerV7;
                RT_PCB.IPCB_LayerSet layerSet = PCB.GlobalVars.PCBServer.LayerSet().EmptySet();
                var layer = 0;
                while (layer < num_layers)
                {
                    alleg_layer = allegroDsgn.GetLayer(layer);
                    // Type checks come before every name check. For example, a silkscreen-type
                    // layer named DIMENSION takes the silkscreen branch, not mechanical layer 2.
                    if (alleg_layer.LayerType == TLayerType.eSignal ||
                        (alleg_layer.LayerType == TLayerType.ePlane && ForceSignalLayers == true))
                    {
                        // Fixed names in the type branches are compared with string.Equals, which
                        // is case-sensitive. The later name branches use StringUtils.SameText
                        // instead.
                        if (string.Equals(alleg_layer.LayerName, "TOP"))
                        {
                            layerV7 = RT_PCB.TV6_Layer.eTopLayer.ToV7();
                        }
                        else if (string.Equals(alleg_layer.LayerName, "BOTTOM"))
                        {
                            layerV7 = RT_PCB.TV6_Layer.eBottomLayer.ToV7();
                        }
                        else
                        {
                            // Any other copper layer takes a layer from the mid-layer partition,
                            // queried with the layers taken so far. If the query gives eNoLayer,
                            // it falls back to eV6_MidLayer30.
                            layerV7 = PCB.GlobalVars.PCBServer.LayerUtils().FirstLayerInRange(RT_PCB.TLayerPartition.eMidLayers, layerSet).ToV7();
                            if (layerV7.ToTV6() == RT_PCB.TV6_Layer.eNoLayer)
                            {
                                layerV7 = RT_PCB.TV6_Layer.eV6_MidLayer30.ToV7();
                            }
                        }
                    }
                    else if (alleg_layer.LayerType == TLayerType.ePlane)
                    {
                        // Plane layers, when not forced to signal, take an internal plane layer.
                        // If none is found, they fall back to eInternalPlane16.
                        layerV7 = PCB.GlobalVars.PCBServer.LayerUtils()
                            .FirstLayerInRange(RT_PCB.TLayerPartition.eInternalPlaneLayers, layerSet).ToV7();
                        if (layerV7.ToTV6() == RT_PCB.TV6_Layer.eNoLayer)
                        {
                            layerV7 = RT_PCB.TV6_Layer.eInternalPlane16.ToV7();
                        }
                    }
                    else if (alleg_layer.LayerType == TLayerType.eSolderMask)
                    {
                        if (string.Equals(alleg_layer.LayerName, "SOLDERMASK_TOP") ||
                            string.Equals(alleg_layer.LayerName, "~TSM"))
                        {
                            layerV7 = RT_PCB.TV6_Layer.eTopSolder.ToV7();
                        }
                        else if (string.Equals(alleg_layer.LayerName, "SOLDERMASK_BOTTOM") ||
                                 string.Equals(alleg_layer.LayerName, "~BSM"))
                        {
                            layerV7 = RT_PCB.TV6_Layer.eBottomSolder.ToV7();
                        }
                        else
                        {
                            // Solder mask layers other than the two named sides go to a mechanical
                            // layer, falling back to MaxMechancialLayer when the query gives
                            // eNoLayer. The paste, silkscreen and assembly branches below use the
                            // same pattern.
                            layerV7 = PCB.GlobalVars.PCBServer.LayerUtils()
                                .FirstLayerInRange(RT_PCB.TLayerPartition.eMechanicalLayers, layerSet)
                                .ToV7();
                            if (layerV7.ToTV6() == RT_PCB.TV6_Layer.eNoLayer)
                            {
                                layerV7 = V7LayerHelper.MaxMechancialLayer();
                            }
                        }
                    }
                    else if (alleg_layer.LayerType == TLayerType.eSolderPaste)
                    {
                        if (string.Equals(alleg_layer.LayerName, "PASTEMASK_TOP") ||
                            string.Equals(alleg_layer.LayerName, "~TPM"))
                        {
                            layerV7 = RT_PCB.TV6_Layer.eTopPaste.ToV7();
                        }
                        else if (string.Equals(alleg_layer.LayerName, "PASTEMASK_BOTTOM") ||
                                 string.Equals(alleg_layer.LayerName, "~BPM"))
                        {
                            layerV7 = RT_PCB.TV6_Layer.eBottomPaste.ToV7();
                        }
                        else
                        {
                            layerV7 = PCB.GlobalVars.PCBServer.LayerUtils()
                                .FirstLayerInRange(RT_PCB.TLayerPartition.eMechanicalLayers, layerSet)
                                .ToV7();
                            if (layerV7.ToTV6() == RT_PCB.TV6_Layer.eNoLayer)
                            {
                                layerV7 = V7LayerHelper.MaxMechancialLayer();
                            }
                        }
                    }
                    else if (alleg_layer.LayerType == TLayerType.eSilkScreen)
                    {
                        if (string.Equals(alleg_layer.LayerName, "SILKSCREEN_TOP"))
                        {
                            layerV7 = RT_PCB.TV6_Layer.eTopOverlay.ToV7();
                        }
                        else if (string.Equals(alleg_layer.LayerName, "SILKSCREEN_BOTTOM"))
                        {
                            layerV7 = RT_PCB.TV6_Layer.eBottomOverlay.ToV7();
                        }
                        else
                        {
                            layerV7 = PCB.GlobalVars.PCBServer.LayerUtils()
                                .FirstLayerInRange(RT_PCB.TLayerPartition.eMechanicalLayers, layerSet)
                                .ToV7();
                            if (layerV7.ToTV6() == RT_PCB.TV6_Layer.eNoLayer)
                            {
                                layerV7 = V7LayerHelper.MaxMechancialLayer();
                            }
                        }
                    }
                    else if (alleg_layer.LayerType == TLayerType.eAssembly)
                    {
                        if (string.Equals(alleg_layer.LayerName, "ASSEMBLY_TOP"))
                        {
                            // The assembly, dimension, DFA, placement, body-centre, outline and
                            // cutout layers get fixed mechanical numbers 1 to 11, which
                            // UpdateADLayerMapPairs later pairs by name.
                            layerV7 = PCB.V7_Layer.MechanicalLayer(3);
                        }
                        else if (string.Equals(alleg_layer.LayerName, "ASSEMBLY_BOTTOM"))
                        {
                            layerV7 = PCB.V7_Layer.MechanicalLayer(4);
                        }
                        else
                        {
                            layerV7 = PCB.GlobalVars.PCBServer.LayerUtils()
                                .FirstLayerInRange(RT_PCB.TLayerPartition.eMechanicalLayers, layerSet)
                                .ToV7();
                            if (layerV7.ToTV6() == RT_PCB.TV6_Layer.eNoLayer)
                            {
                                layerV7 = V7LayerHelper.MaxMechancialLayer();
                            }
                        }
                    }
                    else if (StringUtils.SameText(alleg_layer.LayerName, allegroDsgn.OutlineLayerName))
                    {
                        layerV7 = PCB.V7_Layer.MechanicalLayer(1);
                    }
                    else if (alleg_layer.LayerType == TLayerType.eDrill)
                    {
                        // Drill layers take free slots in order. The first gets eDrillDrawing, the
                        // second eDrillGuide, and any later one MaxMechancialLayer, because each
                        // choice is added to layerSet.
                        if (!layerSet.Contains(RT_PCB.TV6_Layer.eDrillDrawing.ToTV7()))
                        {
                            layerV7 = RT_PCB.TV6_Layer.eDrillDrawing.ToV7();
                        }
                        else if (!layerSet.Contains(RT_PCB.TV6_Layer.eDrillGuide.ToTV7()))
                        {
                            layerV7 = RT_PCB.TV6_Layer.eDrillGuide.ToV7();
                        }
                        else
                        {
                            layerV7 = V7LayerHelper.MaxMechancialLayer();
                        }
                    }
                    else if (StringUtils.SameText(alleg_layer.LayerName, "DIMENSION"))
                    {
                        layerV7 = PCB.V7_Layer.MechanicalLayer(2);
                    }
                    else if (StringUtils.SameText(alleg_layer.LayerName, "DFA_BOUND_TOP"))
                    {
                        layerV7 = PCB.V7_Layer.MechanicalLayer(5);
                    }
                    else if (StringUtils.SameText(alleg_layer.LayerName, "DFA_BOUND_BOTTOM"))
                    {
                        layerV7 = PCB.V7_Layer.MechanicalLayer(6);
                    }
                    else if (StringUtils.SameText(alleg_layer.LayerName, "PLACE_BOUND_TOP"))
                    {
                        layerV7 = PCB.V7_Layer.MechanicalLayer(7);
                    }
                    else if (StringUtils.SameText(alleg_layer.LayerName, "PLACE_BOUND_BOTTOM"))
                    {
                        layerV7 = PCB.V7_Layer.MechanicalLayer(8);
                    }
                    else if (StringUtils.SameText(alleg_layer.LayerName, "BODY_CENTER"))
                    {
                        // The source layer is left on eNoLayer, so the second pass gives it a
                        // spare mechanical layer. UpdateADLayerMapPairs deletes it from the stack
                        // when both halves exist.
                        alleg_layer.SetCylelorLayer(RT_PCB.TV6_Layer.eNoLayer.ToV7());

                        // Splits the body-centre layer into new top and bottom mechanical layers 9
                        // and 10, each registered in the stack and in layerSet.
                        alleg_layer = new TAllegroLayer();
                        alleg_layer.LayerName = "BODY_CENTER_TOP";
                        alleg_layer.SetType(TLayerType.eMechanical);
                        layerV7 = PCB.V7_Layer.MechanicalLayer(9);
                        alleg_layer.SetCylelorLayer(layerV7);
                        allegroDsgn.LayerStackView.AddLayer(alleg_layer);
                        layerSet.Include(layerV7.ToTV7());

                        alleg_layer = new TAllegroLayer();
                        alleg_layer.LayerName = "BODY_CENTER_BOTTOM";
                        alleg_layer.SetType(TLayerType.eMechanical);
                        layerV7 = PCB.V7_Layer.MechanicalLayer(10);
                        alleg_layer.SetCylelorLayer(layerV7);
                        allegroDsgn.LayerStackView.AddLayer(alleg_layer);
                        layerSet.Include(layerV7.ToTV7());
                    }
                    else if (StringUtils.SameText(alleg_layer.LayerName, allegroDsgn.CutoutLayerName))
                    {
                        layerV7 = PCB.V7_Layer.MechanicalLayer(11);
                    }
                    else
                    {
                        // Unmatched layers keep whatever host layer they already had. The second
                        // pass handles them if that is eNoLayer.
                        layer++;
                        continue;
                    }

                    // After the BODY_CENTER branch, alleg_layer is the new bottom layer, so this
                    // sets mechanical layer 10 on it a second time.
                    alleg_layer.SetCylelorLayer(layerV7);
                    layerSet.Include(layerV7.ToTV7());
                    layer++;
                }

                // Re-read so that the two body-centre layers added above are included in this
                // pass.
                num_layers = allegroDsgn.GetNumLayers();
                layer = 0;
                while (layer < num_layers)
                {
                    alleg_layer = allegroDsgn.GetLayer(layer);
                    // Catches layers skipped above and the original BODY_CENTER layer. Each gets
                    // the next mechanical layer, or MaxMechancialLayer when the query gives
                    // eNoLayer.
                    if (alleg_layer.CylelorLayer.ToTV6() == RT_PCB.TV6_Layer.eNoLayer)
                    {
                        layerV7 = PCB.GlobalVars.PCBServer.LayerUtils()
                            .FirstLayerInRange(RT_PCB.TLayerPartition.eMechanicalLayers, layerSet).ToV7();
                        if (layerV7.ToTV6() == RT_PCB.TV6_Layer.eNoLayer)
                        {
                            layerV7 = V7LayerHelper.MaxMechancialLayer();
                        }

                        alleg_layer.SetCylelorLayer(layerV7);
                        layerSet.Include(layerV7.ToTV7());

                    }

                    layer++;
                }
            }
        }

        /// <summary>
        /// The base type always reports BRD; the shown subclasses override this.
        /// </summary>
        public virtual TAllegroFileType GetAllegroFileType()
        {
            return TAllegroFileType.eAllegroFileType_BRD;
        }
        
        
        /// <summary>
        /// The MarshalAs attributes fix the interop form of the arguments: a BSTR for the string
        /// and a one-byte value for each bool in the setters below.
        /// </summary>
        public void SetState_TargetLibraryName([In, MarshalAs(UnmanagedType.BStr)] string argLibName)
        {
            this.TargetLibraryName = argLibName;
        }

        public void SetState_CombineLibraries([MarshalAs(UnmanagedType.I1)] bool argCombineLibraries)
        {
            this.CombineLibraries = argCombineLibraries;
        }

        public void SetState_ForceSignalLayers([MarshalAs(UnmanagedType.I1)] bool argForceSignalLayers)
        {
            this.ForceSignalLayers = argForceSignalLayers;
        }

        public void SetState_ImportAutoCutouts([MarshalAs(UnmanagedType.I1)] bool argImportAutoCutouts)
        {
            this.ImportAutoCutouts = argImportAutoCutouts;
        }


        public void SetState_PolygonConnectStyleDirect([MarshalAs(UnmanagedType.I1)] bool argPolygonConnectStyleDirect)
        {
            this.PolygonConnectStyleDirect = argPolygonConnectStyleDirect;
        }


        public void SetState_PlaneConnectStyleDirect([MarshalAs(UnmanagedType.I1)] bool argPlaneConnectStyleDirect)
        {
            this.PlaneConnectStyleDirect = argPlaneConnectStyleDirect;
        }

        /// <summary>
        /// Read by FillLayerMap through its backing field.
        /// </summary>
        public TAllegroDesign AllegroDesign
        {
            get { return fAllegroDesign; }
            set { fAllegroDesign = value; }
        }

        public int LineCount
        {
            get { return fLineCount; }
            set { fLineCount = value; }
        }

        public bool AnalyzeStatus
        {
            get { return fAnalyzeStatus; }
            set { fAnalyzeStatus = value; }
        }

        /// <summary>
        /// Read-only; only AddConstraintFile changes it.
        /// </summary>
        public string ConstraintFile
        {
            get { return fConstraintFile; }
        }

        /// <summary>
        /// Always the instance created in the constructor.
        /// </summary>
        public ILayerMap LayerMap
        {
            get { return fLayerMap; }
        }

        public TAllegroFormat AlgFormat { get => fAlgFormat; set => fAlgFormat = value; }
    }

    /// <summary>
    /// Imports a board into a new PCB document in the output folder. GetAllegroFileType reports ALG
    /// when the source is already ASCII and BRD otherwise.
    /// </summary>
    public class TAllegroPCBFile : AllegroPcbFileBase
    {


        /// <summary>
        /// Must run after FillLayersData and UpdateLayerMap so that each CylelorLayer holds its
        /// final host layer. The pairs are built from those layers, and each pair is added only
        /// when both of its named layers exist.
        /// </summary>
        private void UpdateADLayerMapPairs(
            TAllegroDesign allegroDsgn,
            RT_PCB.IPCB_Board board)
        {
            if (allegroDsgn.AreLayersLoaded())
            {
                board.GetState_LayerStack_V7();
                RT_PCB.IPCB_MechanicalLayerPairs mlp = board.GetState_MechanicalPairs();

                // When a DIMENSION layer exists, finds the board's mechanical layer whose V7 ID
                // matches that layer's host layer and marks it as a dimensions layer. If no
                // mechanical layer matches, nothing changes.
                TAllegroLayer alLayer = allegroDsgn.LayerStackView.GetLayerByName("DIMENSION");
                if (alLayer != null)
                {
                    var v7 = alLayer.CylelorLayer;
                    if (new Edp.Classes.DataHelpers.PcbHelperService().GetMechanicalLayers(board).FirstOrDefault(l => l.V7_LayerID().ID == v7.ID) is RT_PCB.IPCB_MechanicalLayer mechLayer)
                    { mechLayer.SetState_Kind(RT_PCB.TMechanicalLayerKind.mlDimensions); }
                }

                if (allegroDsgn.LayerStackView.GetLayerByName("BODY_CENTER_TOP") != null &&
                    allegroDsgn.LayerStackView.GetLayerByName("BODY_CENTER_BOTTOM") != null)
                {
                    // The source body-centre layer is removed only when both split halves exist,
                    // so its spare mechanical layer is not paired or kept.
                    allegroDsgn.LayerStackView.Delete(allegroDsgn.GetLayerByName("BODY_CENTER"));
                    // Each AddPair result is passed straight to SetState_LayerPairKind, giving the
                    // new pair its kind.
                    mlp.SetState_LayerPairKind(mlp.AddPair(
                            allegroDsgn.LayerStackView.GetLayerByName("BODY_CENTER_TOP").CylelorLayer.ToTV7(),
                            allegroDsgn.LayerStackView.GetLayerByName("BODY_CENTER_BOTTOM").CylelorLayer.ToTV7()),
                        RT_PCB.TMechanicalLayerPairKind.mlpComponentCenter);
                }

                if (allegroDsgn.LayerStackView.GetLayerByName("PLACE_BOUND_TOP") != null &&
                    allegroDsgn.LayerStackView.GetLayerByName("PLACE_BOUND_BOTTOM") != null)
                {
                    mlp.SetState_LayerPairKind(mlp.AddPair(
                            allegroDsgn.LayerStackView.GetLayerByName("PLACE_BOUND_TOP").CylelorLayer.ToTV7(),
                            allegroDsgn.LayerStackView.GetLayerByName("PLACE_BOUND_BOTTOM").CylelorLayer.ToTV7()),
                        RT_PCB.TMechanicalLayerPairKind.mlp3DBody);
                }

                if (allegroDsgn.LayerStackView.GetLayerByName("DFA_BOUND_TOP") != null &&
                    allegroDsgn.LayerStackView.GetLayerByName("DFA_BOUND_BOTTOM") != null)
                {
                    mlp.SetState_LayerPairKind(mlp.AddPair(
                            allegroDsgn.LayerStackView.GetLayerByName("DFA_BOUND_TOP").CylelorLayer.ToTV7(),
                            allegroDsgn.LayerStackView.GetLayerByName("DFA_BOUND_BOTTOM").CylelorLayer.ToTV7()),
                        RT_PCB.TMechanicalLayerPairKind.mlpCourtyard);
                }

                if (allegroDsgn.LayerStackView.GetLayerByName("ASSEMBLY_TOP") != null &&
                    allegroDsgn.LayerStackView.GetLayerByName("ASSEMBLY_BOTTOM") != null)
                {
                    mlp.SetState_LayerPairKind(mlp.AddPair(
                            allegroDsgn.LayerStackView.GetLayerByName("ASSEMBLY_TOP").CylelorLayer.ToTV7(),
                            allegroDsgn.LayerStackView.GetLayerByName("ASSEMBLY_BOTTOM").CylelorLayer.ToTV7()),
                        RT_PCB.TMechanicalLayerPairKind.mlpAssembly);
                }

                if (allegroDsgn.LayerStackView.GetLayerByName("DISPLAY_TOP") != null &&
                    allegroDsgn.LayerStackView.GetLayerByName("DISPLAY_BOTTOM") != null)
                {
                    mlp.SetState_LayerPairKind(mlp.AddPair(
                            allegroDsgn.LayerStackView.GetLayerByName("DISPLAY_TOP").CylelorLayer.ToTV7(),
                            allegroDsgn.LayerStackView.GetLayerByName("DISPLAY_BOTTOM").CylelorLayer.ToTV7()),
                        RT_PCB.TMechanicalLayerPairKind.mlpComponentOutline);
                }

                // Every parameter layer pair whose two layers both exist is added as a value pair.
                foreach ((string, string) lp in AllegroParameterLayers.LayerPairs)
                {
                    TAllegroLayer layer1 = allegroDsgn.LayerStackView.GetLayerByName(lp.Item1);
                    TAllegroLayer layer2 = allegroDsgn.LayerStackView.GetLayerByName(lp.Item2);
                    if (layer1 is not null && layer2 is not null)
                    {
                        mlp.SetState_LayerPairKind(mlp.AddPair(layer1.CylelorLayer.ToTV7(), layer2.CylelorLayer.ToTV7()),
                            RT_PCB.TMechanicalLayerPairKind.mlpValue);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the document kind "PCB" to the base constructor.
        /// </summary>
        public TAllegroPCBFile(string aFilePath)
            : base(aFilePath, "PCB")
        {
        }

        public override TAllegroFileType GetAllegroFileType()
        {
            return fAlreadyASCII ? TAllegroFileType.eAllegroFileType_ALG : TAllegroFileType.eAllegroFileType_BRD;
        }

        /// <summary>
        /// Timing starts before the try. If ReadSourceFile returns false, no document is created
        /// and the method returns. Any exception after that is logged and recorded as a cancelled,
        /// unsuccessful import instead of propagating.
        /// </summary>
        public override void Import(IHandler_Status aHandler, ILogSection aLogSection, string aOutputDirPath, RT_Workspace.IProject aProject, List<string> commonIDList = null)
        {
            var telemetryClient = GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();
            telemetryClient.TrackFeatureStart("Importers", "Allegro.PCB.ImportDuration");
            try
            {
                fStatusHandler = aHandler;

                using (AllegroReader.TAllegroReader allegReader = new AllegroReader.TAllegroReader(FilePath, fStatusHandler, aLogSection))
                {
                    // The same !fAlreadyASCII flag is later passed to CleanTemporaryFiles.
                    if (allegReader.ReadSourceFile(DoPackageGeometry, !fAlreadyASCII, fFileVersion, fExtractaVersion, true))
                    {
                        {
                            // Keeps the source file name, swaps its extension for the client's
                            // default PCB extension, and places it in the output folder. Example:
                            // "board.brd" with extension "ext" and output folder "out" becomes
                            // "out\board.ext".
                            string fileName = Path.ChangeExtension(FilePath, "." + GlobalVars.Client?.GetDefaultExtensionForDocumentKind("PCB"));
                            fileName = AllegroUtils.IncludeTrailingPathDelimiter(aOutputDirPath) + Path.GetFileName(fileName);

                            RT_ClientServerInterface.IServerDocument
                                curDocument = ImporterUtil.CreatePcbDocument(fileName, BaseFolder, FilePath);

                            aProject?.DM_AddSourceDocument(curDocument?.GetFileName());
                            RT_PCB.IPCB_Board board = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(fileName);
                            // The board stays locked while it is populated. The finally block
                            // unlocks it, and it is unlocked again after each reopen.
                            if (board is RT_PCB.IPCB_BoardEx boardEx)
                            {
                                boardEx.SetState_IsLocked(true);
                            }

                            TAllegroDesign allegroDsgn = new TAllegroDesign();
                            allegroDsgn.ConstraintsFile = ConstraintFile;
                            
                            allegReader.AlgFormat = AlgFormat;

                            allegReader.FLogSection = aLogSection.AddSubSection(ResourceAllegro.Subsection_LoadMessages);
                            if (allegReader.FLogSection != null && fFileVersion.Length > 0)
                            {
                                allegReader.FLogSection.AddLogMessage(string.Format(ResourceAllegro.Message_FileVersion, fFileVersion));
                            }
                            // The saving and reopening below run even when ParseInputFile returns
                            // false; only translation is skipped.
                            try
                            {
                                try
                                {
                                    if (allegReader.ParseInputFile(allegroDsgn, true))
                                    {
                                        // Order matters: host layers are assigned, then the user's
                                        // map is applied, and only then are the pairs built from
                                        // the final layers, before translation uses them.
                                        FillLayersData(allegroDsgn);
                                        UpdateLayerMap(allegroDsgn, LayerMap);

                                        AllegroTranslator.TAllegroTranslator trans =
                                            new AllegroTranslator.TAllegroTranslator(board, allegroDsgn, isLibrary:false, ImportAutoCutouts, PolygonConnectStyleDirect, PlaneConnectStyleDirect);
                                        trans.StatusHandler = aHandler;
                                        trans.LogSection = aLogSection.AddSubSection(ResourceAllegro.Subsection_ImportMessages);
                                        UpdateADLayerMapPairs(allegroDsgn, board);
                                        trans.Translate();
                                        if (aHandler != null)
                                        {
                                            fStatusHandler.Set_StatusText1(ResourceAllegro.Message_RebuildPadCaches);
                                            fStatusHandler.Set_StatusText2("");
                                        }

                                        // The outline is rebuilt from the outline layer only when
                                        // translation left the board outline with no points.
                                        if (board.GetState_BoardOutline().GetState_PointCount() == 0)
                                        {
                                            board.RebuildBoardOutline(trans.ConvertLayerNameToCylelorLayer(allegroDsgn.OutlineLayerName)
                                                .ToTV7());
                                        }

                                        board.RebuildPadCaches();

                                        if (aHandler != null)
                                        {
                                            fStatusHandler.Set_StatusText1(ResourceAllegro.Message_RebuildPolygons);
                                            fStatusHandler.Set_StatusText2("");
                                        }

                                        board.Update_PCBGraphicalView(true, true);
                                        ImporterUtil.UpdateConnections(board);

                                        if (aHandler != null)
                                        {
                                            fStatusHandler.Set_StatusText1(ResourceAllegro.Message_DeleteTemporaryData);
                                            fStatusHandler.Set_StatusText2("");
                                        }
                                    }
                                }
                                finally
                                {
                                    // Runs even when parsing or translation throws, so temporary
                                    // files are removed and the board is unlocked before the
                                    // exception reaches the outer catch.
                                    allegReader.CleanTemporaryFiles(!fAlreadyASCII);
                                    if (board is RT_PCB.IPCB_BoardEx boardEx2)
                                    {
                                        boardEx2.SetState_IsLocked(false);
                                    }
                                }

                                // Saving the document and project is skipped when the client
                                // reports the product name tested here.
                                if (!StringUtils.SameText(GlobalVars.Client?.GetProductName(), "CircuitMaker"))
                                {
                                    ImporterUtil.SaveDocument(curDocument, true, "Binary");

                                    if (aProject != null)
                                    {
                                        ImporterUtil.SaveProject(aProject, true, true);
                                    }
                                }

                                // The document is closed and reopened from disk, and the board is
                                // fetched again by path. Later steps therefore work on the
                                // reopened board, not the reference used for translation.
                                GlobalVars.Client?.CloseDocument(curDocument);

                                RT_ClientServerInterface.IServerDocument reopenDocument = GlobalVars.Client?.OpenDocument("PCB", fileName);
                                if (reopenDocument != null)
                                {   
                                    GlobalVars.Client?.ShowDocument(reopenDocument);
                                    reopenDocument.Focus();
                                }

                                board = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(fileName);
                                if (board is RT_PCB.IPCB_BoardEx boardEx3)
                                {
                                    boardEx3.SetState_IsLocked(false);
                                }

                                // Polygons are rebuilt on the reopened board. The board is then
                                // saved again under the same product check, closed, and reopened a
                                // third time for display with an automatic zoom.
                                ImporterUtil.RebuildPolygons(board, null, true);

                                if (board is RT_PCB.IPCB_BoardEx boardEx4)
                                {
                                    boardEx4.SetState_IsLocked(false);
                                }

                                if (!StringUtils.SameText(GlobalVars.Client?.GetProductName(), "CircuitMaker"))
                                {
                                    if (reopenDocument != null)
                                    {
                                        ImporterUtil.SaveDocument(reopenDocument, true, "Binary");

                                        if (aProject != null)
                                        {
                                            ImporterUtil.SaveProject(aProject, true, true);
                                        }
                                    }
                                }

                                if (reopenDocument != null)
                                {
                                    GlobalVars.Client?.CloseDocument(reopenDocument);
                                }

                                reopenDocument = GlobalVars.Client?.OpenDocument("PCB", fileName);
                                if (reopenDocument is not null)
                                {
                                    GlobalVars.Client?.ShowDocument(reopenDocument);
                                    reopenDocument.Focus();
                                    ImporterUtil.GetPCBViewFromDocument(reopenDocument)?.PerformAutoZoom();
                                }
                            }
                            finally
                            {
                                // The board is fetched by path again so that the analytics data
                                // describes the saved board. The layer count comes from the parsed
                                // design, including any layers FillLayersData added.
                                board = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(fileName);
                                telemetryClient.TrackFeatureStop("Importers", "Allegro.PCB.ImportDuration");
                                telemetryClient.TrackFeatureValue("Importer", "Allegro.PCB.PCBBoard.Count.Layers", allegroDsgn.GetNumLayers());
                                Common.Utils.ImporterUtil.FillMonitorPCBData(telemetryClient, board, "Allegro.PCB");
                                telemetryClient.TrackFeatureBoolean("Importers", "Allegro.PCB.Success", true);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                aLogSection.AddLogMessage(string.Format(ResourceAllegro.Message_ExceptionRaised, e.Message));
                telemetryClient.TrackFeatureCancel("Importers", "Allegro.PCB.ImportDuration");
                telemetryClient.TrackFeatureBoolean("Importers", "Allegro.PCB.Success", false);
            }
        }
    }
    
    /// <summary>
    /// Imports one footprint as a new component into a PCB library. The library is created in the
    /// output folder, or reused when a file of that name already exists.
    /// </summary>
    public class TAllegroPCBLibFile : AllegroPcbFileBase
    {
        public TAllegroPCBLibFile(string aFilePath)
            : base(aFilePath, "PCBLIB")
        {
        }

        /// <summary>
        /// Reports LALG when the source is already ASCII and DRA otherwise.
        /// </summary>
        public override TAllegroFileType GetAllegroFileType()
        {
            return fAlreadyASCII ? TAllegroFileType.eAllegroFileType_LALG : TAllegroFileType.eAllegroFileType_DRA;
        }


        public override void Import(IHandler_Status aHandler, ILogSection aLogSection, string aOutputDirPath, RT_Workspace.IProject aProject, List<string> commonIDList = null)
        {
            var telemetryClient = GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();
            telemetryClient.TrackFeatureStart("Importers", "Allegro.PCBLib.ImportDuration");
            try
            {
                fStatusHandler = aHandler;

                using (AllegroReader.TAllegroReader allegReader = new AllegroReader.TAllegroReader(FilePath, fStatusHandler, aLogSection))
                {
                    if (allegReader.ReadSourceFile(DoPackageGeometry, !fAlreadyASCII, fFileVersion, fExtractaVersion, true))
                    {
                        {
                            string fileName;
                            // Example: with TargetLibraryName "libs\all.lib" and output folder
                            // "out", the library becomes "out\all.lib". Only the file-name part
                            // survives, so several imports can target one library.
                            if (string.IsNullOrEmpty(TargetLibraryName))
                            {
                                fileName = Path.ChangeExtension(FilePath, "." + GlobalVars.Client?.GetDefaultExtensionForDocumentKind("PCBLIB"));
                            }
                            else
                            {
                                fileName = TargetLibraryName;
                            }
                            fileName = AllegroUtils.IncludeTrailingPathDelimiter(aOutputDirPath) + Path.GetFileName(fileName);

                            RT_ClientServerInterface.IServerDocument
                                curDocument;
                            bool noDocument;
                            // A missing library is created; an existing one is opened, so the new
                            // component is added beside the components it already holds.
                            // noDocument records which case applied.
                            if (!File.Exists(fileName))
                            {
                                curDocument = ImporterUtil.CreateDocument(fileName, "PCBLIB", "Binary", true);
                                noDocument = true;
                            }
                            else
                            {
                                curDocument = GlobalVars.Client?.OpenDocument("PCBLIB", fileName);
                                noDocument = false;
                            }

                            RT_PCB.IPCB_Library pcbLib = PCB.GlobalVars.PCBServer.GetPCBLibraryByPath(fileName);
                            // When no library can be found by that path, parsing, cleanup and the
                            // timing stop below are all skipped.
                            if (pcbLib != null)
                            {
                                if (noDocument)
                                {
                                    // Only for a newly created library: the component it is
                                    // current on is removed, and the new document is added to the
                                    // project.
                                    var cur = pcbLib.GetState_CurrentComponent();
                                    if (cur is not null)
                                    {
                                        pcbLib.RemoveComponent(ref cur);
                                    }

                                    if (aProject != null && curDocument != null)
                                    {
                                        aProject.DM_AddSourceDocument(curDocument.GetFileName());
                                    }
                                }

                                RT_PCB.IPCB_Board board = pcbLib.GetState_Board();
                                if (board is RT_PCB.IPCB_BoardEx boardEx)
                                {
                                    boardEx.SetState_IsLocked(true);
                                }

                                // Names and orders the library board's host layers from the mapped
                                // design layers. It must run after UpdateLayerMap, because it
                                // reads Enabled and MappedLayerName. Disabled layers, layers on
                                // eNoLayer, and layers without a layer object are ignored.
                                void AssignLayerProperties(TAllegroDesign aDesign)
                                {
                                    //Since the layers were already added, we can update layer names, and other necessary information
                                    PCB.V7_Layer cylelorLayer;
                                    RT_PCB.IPCB_LayerObject_V7 curLayer;
                                    RT_PCB.IPCB_LayerObject_V7? prevLayer = null;
                                    for (int i = 0, cnt = aDesign.GetNumLayers(); i < cnt; i++)
                                    {
                                        var allegLayer = aDesign.GetLayer(i);
                                        if (allegLayer.Enabled)
                                        {
                                            cylelorLayer = allegLayer.CylelorLayer;
                                            if (cylelorLayer.ToTV6() != RT_PCB.TV6_Layer.eNoLayer)
                                            {
                                                var layerStackLink = pcbLib.GetState_Board().GetState_LayerStack_V7();
                                                curLayer = layerStackLink.GetState_LayerObject_V7(cylelorLayer.ToTV7());
                                                if (curLayer is not null)
                                                {
                                                    // Only electrical and mechanical layers are renamed.
                                                    // Parameter layers among them are also hidden.
                                                    if (allegLayer.CylelorLayer.IsElectricalLayer() || allegLayer.CylelorLayer.IsMechanicalLayer())
                                                    {
                                                        curLayer.SetState_LayerName(allegLayer.MappedLayerName);

                                                        if (AllegroParameterLayers.IsParameterLayer(allegLayer.LayerName))
                                                        {
                                                            pcbLib.GetState_Board().SetState_LayerIsDisplayed(curLayer.V7_LayerID(), false);
                                                        }
                                                    }

                                                    // Copper layers get thickness and dielectric data.
                                                    // The dielectric constant string is converted to a
                                                    // number, and every dielectric is set to core. Each
                                                    // copper layer is also marked used and displayed.
                                                    if (allegLayer.LayerType == TLayerType.eSignal ||
                                                        allegLayer.LayerType == TLayerType.ePlane)
                                                    {
                                                        curLayer.SetState_CopperThickness(allegLayer.CopperThickness);
                                                        curLayer.Dielectric().SetState_DielectricConstant(
                                                            AllegroFile.ConvertFloatStrToFloat(allegLayer.DielectricConstant));
                                                        curLayer.Dielectric()
                                                            .SetState_DielectricHeight(allegLayer.Thickness);
                                                        curLayer.Dielectric()
                                                            .SetState_DielectricMaterial(allegLayer.Material);
                                                        curLayer.Dielectric().SetState_DielectricType(RT_PCB.TDielectricType.eCore);

                                                        pcbLib.GetState_Board()
                                                            .SetState_LayerIsUsed(curLayer.V7_LayerID(), true);
                                                        pcbLib.GetState_Board()
                                                            .SetState_LayerIsDisplayed(curLayer.V7_LayerID(), true);

                                                        //Sequence the stackup
                                                        if (prevLayer != null)
                                                        {
                                                            // Inserting each copper layer below the previous one
                                                            // orders the stack as the design lists it. Example:
                                                            // TOP, GND, BOTTOM gives GND below TOP and BOTTOM
                                                            // below GND. Skipped layers do not break the chain.
                                                            pcbLib.GetState_Board().GetState_LayerStack_V7().InsertInStackBelow(prevLayer, curLayer);
                                                        }

                                                        prevLayer = curLayer;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                TAllegroDesign allegroDsgn = new TAllegroDesign();
                                allegroDsgn.ConstraintsFile = ConstraintFile;

                                // Both global offsets are set before parsing. They are static
                                // members of AllegroFile, and the board import shown above does
                                // not set them.
                                AllegroFile.Gv_xOffset = 500000000;
                                AllegroFile.Gv_yOffset = 500000000;

                                allegReader.FLogSection = aLogSection.AddSubSection(ResourceAllegro.Subsection_LoadMessages);
                                allegReader.AlgFormat = AlgFormat;
                                
                                if (allegReader.FLogSection != null && fFileVersion.Length > 0)
                                {
                                    allegReader.FLogSection.AddLogMessage(string.Format(ResourceAllegro.Message_FileVersion, fFileVersion));
                                }

                                try
                                {
                                    try
                                    {
                                        if (allegReader.ParseInputFile(allegroDsgn, true))
                                        {
                                            FillLayersData(allegroDsgn);
                                            UpdateLayerMap(allegroDsgn, LayerMap);
                                            AssignLayerProperties(allegroDsgn);

                                            // The component is named after the source file without
                                            // its extension, made current, and has
                                            // TransferAllPrimitivesOntoBoard called before
                                            // translation adds its primitives.
                                            RT_PCB.IPCB_LibComponent component = pcbLib.CreateNewComponent();
                                            component.SetState_Pattern(Path.GetFileNameWithoutExtension(FilePath));
                                            pcbLib.SetState_CurrentComponent(component);
                                            component.TransferAllPrimitivesOntoBoard();

                                            AllegroTranslator.TAllegroLibTranslator trans =
                                                new AllegroTranslator.TAllegroLibTranslator(board, component, allegroDsgn, ImportAutoCutouts, PolygonConnectStyleDirect, PlaneConnectStyleDirect)
                                                {
                                                    StatusHandler = aHandler,
                                                    LogSection = aLogSection.AddSubSection(ResourceAllegro.Subsection_ImportMessages)
                                                };
                                            trans.Translate();

                                            pcbLib.RefreshView();

                                            if (aHandler != null)
                                            {
                                                fStatusHandler.Set_StatusText1(ResourceAllegro.Message_DeleteTemporaryData);
                                                fStatusHandler.Set_StatusText2("");
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        // Pauses 100 ms before removing temporary files. The board
                                        // is unlocked even when parsing or translation throws.
                                        System.Threading.Thread.Sleep(100);
                                        allegReader.CleanTemporaryFiles(!fAlreadyASCII);
                                        if (board is RT_PCB.IPCB_BoardEx boardEx2)
                                        {
                                            boardEx2.SetState_IsLocked(false);
                                        }
                                    }

                                    // The library is saved unless the client reports the tested
                                    // product name. It is closed only when CombineLibraries is
                                    // false, and for that product it is never closed here.
                                    if (!StringUtils.SameText(GlobalVars.Client?.GetProductName(), "CircuitMaker"))
                                    {
                                        if (curDocument is not null)
                                        {
                                            ImporterUtil.SaveDocument(curDocument, true, "Binary");
                                        }

                                        if (!CombineLibraries)
                                        {
                                            GlobalVars.Client?.CloseDocument(curDocument);
                                        }
                                    }
                                }
                                finally
                                {
                                    // Runs even when parsing or saving throws. It stops timing and
                                    // records the design's layer count and a success flag before
                                    // any exception reaches the outer catch.
                                    telemetryClient.TrackFeatureStop("Importers", "Allegro.PCBLib.ImportDuration");
                                    telemetryClient.TrackFeatureValue("Importer", "Allegro.PCBLib.Count.Layers", allegroDsgn.GetNumLayers());
                                    telemetryClient.TrackFeatureBoolean("Importers", "Allegro.PCBLib.Success", true);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                aLogSection.AddLogMessage(string.Format(ResourceAllegro.Message_ExceptionRaised, e.Message));
                telemetryClient.TrackFeatureCancel("Importers", "Allegro.PCBLib.ImportDuration");
                telemetryClient.TrackFeatureBoolean("Importers", "Allegro.PCBLib.Success", false);
            }
        }

        
    }
}
