/*
 * Holds one PCB document's view and layer settings for a configuration panel, reading them from
 * and writing them to a BoardModel that OnInit builds from the server document. OnInit must run
 * before the members are useful: it creates Board and then fills the system colours,
 * object-visibility and 3D layer lists, and many members check IsInitialized and return a default
 * until then. Setters either write a graphical-configuration or system-option value and then
 * refresh the view, or send a named command through the client, as for the 3D switch, view
 * configuration, section view and board flip. The layer lists are rebuilt by
 * UpdateLayersetsAndStackLayers and kept in step by the mechanical layer and pair edit methods.
 * OnClosing and Dispose release the board.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.Pcb.Common.Helpers;
using RT_ClientServerInterface;
using PCBInterfaces;
using RT_PCB;
using xPCBTypes;
using DxpGlobalVars = DXP.GlobalVars;


namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models
{
    /// <summary>
    /// Dispose releases both the board and the document reference, while OnClosing disposes the
    /// board but only drops the reference.
    /// </summary>
    public class BoardConfigurationModel : IDisposable
    {
        /// <summary>
        /// Source of FileName; set to null by OnClosing without being disposed, and disposed only
        /// by Dispose.
        /// </summary>
        private DXP.ServerDocumentReference documentReference;

        /// <summary>
        /// Null until OnInit receives a PCB document, and null again after OnClosing or Dispose;
        /// IsInitialized is just a null test on this.
        /// </summary>
        public BoardModel Board { get; private set; }

        /// <summary>
        /// Maps a section view mode to the text placed after "SectionViewMode=" in the
        /// PCB:ToggleSectionView argument; only these three modes have entries, so the
        /// SectionViewState setter's lookup throws KeyNotFoundException for any other value.
        /// </summary>
        public readonly Dictionary<TSectionViewMode, string> SectionViewModeString = new Dictionary<TSectionViewMode, string>
        {
            {TSectionViewMode.svFixed, "Edit"},
            {TSectionViewMode.svOn, "On"},
            {TSectionViewMode.svOff, "Off"}
        };

        /// <summary>
        /// Get-only and never replaced, so Clear can empty it without a null check; it is cleared
        /// and refilled in place by UpdateLayersetsAndStackLayers, unlike the other layer lists,
        /// which are reassigned.
        /// </summary>
        public List<LayerModel> OtherLayers { get; } = new List<LayerModel>();

        public BoardConfigurationModel(DXP.ServerDocumentReference documentReference)
        {
            this.documentReference = documentReference;
        }

        /// <summary>
        /// A document that is not an IPCBDocumentInterface leaves Board null, so the panel keeps
        /// its uninitialized defaults. Board is assigned before the Init calls because they check
        /// IsInitialized or hand this model to factories that read Board.
        /// </summary>
        internal void OnInit(IServerDocument doc)
        {
            PCBInterfaces.IPCBDocumentInterface documentInterface = doc as PCBInterfaces.IPCBDocumentInterface;
            if (documentInterface == null) return;
            
            Board = new BoardModel(documentInterface);
            
            InitSystemColors();
            InitObjectsVisibility();
            Init3DSettings();
        }
        
        internal void OnActivating(IServerDocument doc)
        {
            
        }
        
        /// <summary>
        /// Drops the document reference without disposing it, so a later Dispose will not dispose
        /// it either; afterwards IsInitialized is false and FileName returns null.
        /// </summary>
        internal void OnClosing(IServerDocument doc)
        {
            Board?.Dispose();
            Board = null;

            documentReference = null;
        }

        internal bool IsInitialized => Board != null;

        /// <summary>
        /// Null when the reference has been dropped or has no document.
        /// </summary>
        internal string FileName => documentReference?.Document?.GetFileName();
        
        /// <summary>
        /// The getter reports TwoD while uninitialized. The setter does not touch Board: it sends
        /// PCB:SwitchTo3D for ThreeD and PCB:SwitchTo2D for any other value, and if the client is
        /// not an IProcessLauncher the null-conditional call skips the send, including the
        /// GetCurrentView argument.
        /// </summary>
        public ViewModeEnum ViewMode 
        {
            get
            {
                if (!IsInitialized) return ViewModeEnum.TwoD;
                
                if (Board.GraphicalInterface.Is3D()) return ViewModeEnum.ThreeD;

                return ViewModeEnum.TwoD;
            }
            set
            {
                IProcessLauncher client = DxpGlobalVars.Client as IProcessLauncher;
                client?.SendMessage(new StringBuilder(value == ViewModeEnum.ThreeD ? "PCB:SwitchTo3D" : "PCB:SwitchTo2D"),
                    new StringBuilder(string.Empty), 1, DxpGlobalVars.Client.GetCurrentView());
            }
        }


        /// <summary>
        /// Returns the enum's default value while uninitialized; the setter refreshes and marks the
        /// board modified after writing.
        /// </summary>
        public TSingleLayerMode SingleLayerMode
        {
            get
            {
                if (!IsInitialized) return default;

                return Board.GraphicalConfiguration.GetState_SingleLayerMode();
            }
            set
            {
                if (!IsInitialized) return;
                
                Board.GraphicalConfiguration.SetState_SingleLayerMode(value);
                Board.RefreshViewAndSetModified();
            }
        }

        /// <summary>
        /// Lets the graphical configuration step to the next mode itself, then calls UpdateView
        /// instead of the setter's RefreshViewAndSetModified.
        /// </summary>
        public void CycleSingleLayerMode()
        {
            if (!IsInitialized) return;

            Board.GraphicalConfiguration.CycleSingleLayerMode();
            Board.UpdateView();
        }
        
        /// <summary>
        /// Static layer identifiers shared by all instances: the fine grid (cGridColor1) and coarse
        /// grid (cGridColor10) colour layers used by IsShowGrid and GridColor.
        /// </summary>
        private static readonly global::PCB.V7_Layer gridLayer = new global::PCB.V7_Layer(TLayerConstant.cGridColor1);
        private static readonly global::PCB.V7_Layer coarseGridLayer = new global::PCB.V7_Layer(TLayerConstant.cGridColor10);

        /// <summary>
        /// The getter reads only the fine grid's toggle; the setter writes the same value to both
        /// grids so they stay in step, then re-grids the cursor before refreshing.
        /// </summary>
        public bool IsShowGrid
        {
            get
            {
                if (!IsInitialized) return false;
                
                var state = Board.GraphicalConfiguration2D.GetState_ToggleLayers(gridLayer.Data);
                return state;
            }
            set
            {
                Board.GraphicalConfiguration2D.SetState_ToggleLayers(gridLayer.Data, value);
                Board.GraphicalConfiguration2D.SetState_ToggleLayers(coarseGridLayer.Data, value);
                Board.GraphicalInterface.ReGridCursor();
                Board.RefreshViewAndSetModified();
            }
        }

        /// <summary>
        /// Returns 0 while uninitialized. The coarse grid colour has no setter of its own: it is
        /// always derived from the new fine colour through PcbHelper.ChangeLightness with factor
        /// 1.3, so setting GridColor overwrites any earlier coarse colour.
        /// </summary>
        public uint GridColor
        {
            get
            {
                if (!IsInitialized) return 0;
                
                return Board.SystemOptions.GetState_LayerColors_V7(gridLayer.Data);
            }
            set
            {
                if (!IsInitialized) return;
                
                Board.SystemOptions.SetState_LayerColors_V7(gridLayer.Data, value);
                
                var coarseGridColor = PcbHelper.ChangeLightness(value, 1.3f);
                Board.SystemOptions.SetState_LayerColors_V7(coarseGridLayer.Data, coarseGridColor);
                
                Board.GraphicalInterface.ReGridCursor();
                Board.RefreshView();
                Board.FullUpdateView();
            }
        }

        /// <summary>
        /// An iterator, so nothing, including the IsInitialized check, runs until enumeration; the
        /// count is re-read on each pass. Each model carries its position i, which
        /// SaveConfiguration and RemoveConfiguration later pass back as the index to remove.
        /// </summary>
        public IEnumerable<ViewConfigurationModel> GetViewConfigurations()
        {
            if (!IsInitialized) yield break;

            for (int i = 0; i < Board.ViewConfigurationManager.GetState_ViewConfigurationCount(); i++)
            {
                // CanEditConfiguration(i) supplies the model's editable flag.
                yield return new ViewConfigurationModel(Board.ViewConfigurationManager.GetState_ViewConfiguration(i), i, Board.ViewConfigurationManager.CanEditConfiguration(i));
            }
        }

        /// <summary>
        /// Switches configuration by sending PCB:ChangeViewConfiguration with
        /// "Kind=PCBView|_Value_=" plus the name; for a name "Routing" the argument is
        /// "Kind=PCBView|_Value_=Routing".
        /// </summary>
        internal void ChangeConfiguration(string name)
        {
            IProcessLauncher client = DxpGlobalVars.Client as IProcessLauncher;
            client?.SendMessage(new StringBuilder("PCB:ChangeViewConfiguration"), 
                new StringBuilder("Kind=PCBView|_Value_=" + name),
                1, DxpGlobalVars.Client.GetCurrentView());
        }        
        
        /// <summary>
        /// Saves the current view under the name and returns a model marked editable; the index is
        /// the caller's value and is not read back from the manager.
        /// </summary>
        public ViewConfigurationModel AddConfiguration(string name, int index)
        {
            Board.ViewConfigurationManager.SaveCurrentViewConfiguration(Board.Board, name);
            return new ViewConfigurationModel(name, index, true);
        }
        
        /// <summary>
        /// Overwrites by removing the entry at the model's index and then saving the current view
        /// under the same name. Models taken from an earlier enumeration keep the index they had
        /// then, so re-enumerate GetViewConfigurations before using another model's Index.
        /// </summary>
        public void SaveConfiguration(ViewConfigurationModel configuration)
        {
            if (!IsInitialized) return;

            Board.ViewConfigurationManager.RemoveViewConfiguration(configuration.Index);
            Board.ViewConfigurationManager.SaveCurrentViewConfiguration(Board.Board, configuration.Name);
        }
        
        public void RemoveConfiguration(ViewConfigurationModel configuration)
        {
            if (!IsInitialized) return;
            
            Board.ViewConfigurationManager.RemoveViewConfiguration(configuration.Index);
        }

        /// <summary>
        /// The &amp;&amp; short-circuits: a file that is missing, unreadable or empty returns false
        /// without calling LoadConfigurationFromFile.
        /// </summary>
        public bool LoadViewConfiguration(string configurationPath)
        {
            return IsNonEmptyConfigFile(configurationPath) && Board.ViewConfigurationManager.LoadConfigurationFromFile(Board.Board, configurationPath);
        }

        /// <summary>
        /// Reads the whole file just to test that some text is left after decoding. StreamReader
        /// drops a byte-order mark, so a file holding only a BOM counts as empty, while a file of
        /// only whitespace counts as non-empty. Any exception while reading gives false.
        /// </summary>
        private bool IsNonEmptyConfigFile(string fileName)
        {
            if (!File.Exists(fileName)) return false;

            try
            {
                string content;
                using (TextReader reader = new StreamReader(fileName))
                {
                    content = reader.ReadToEnd();
                }

                return content.Length > 0;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Pass-through to the view configuration manager's stored folder, read and written as a
        /// pair with SetLastDirectory.
        /// </summary>
        public string GetLastDirectory()
        {
            return Board.ViewConfigurationManager.Get_LastUsedFolder();
        }

        public void SetLastDirectory(string lastUsedFolder)
        {
            Board.ViewConfigurationManager.Set_LastUsedFolder(lastUsedFolder);
        }

        /// <summary>
        /// Pass-through to Board with no IsInitialized check; the setter redraws with RefreshView.
        /// </summary>
        public bool IsInvertCuttout
        {
            get => Board.IsInvertCuttout;
            set
            {
                Board.IsInvertCuttout = value;
                Board.RefreshView();
            }
        }

        /// <summary>
        /// The setter builds the argument from SectionViewModeString, so svOff gives
        /// "SectionViewMode=Off" (16 + 3 = 19 characters, the length passed), sends
        /// PCB:ToggleSectionView through the client, and then calls RefreshView.
        /// </summary>
        public TSectionViewMode SectionViewState
        {
            get => Board.SectionViewState;
            set
            {
                var sectionState = new StringBuilder("SectionViewMode=" + SectionViewModeString[value]);
                
                var client = DxpGlobalVars.Client as IProcessLauncher;
                client?.SendMessage(new StringBuilder("PCB:ToggleSectionView"), sectionState, sectionState.Length, DxpGlobalVars.Client.GetCurrentView());
                
                Board.RefreshView();
            }
        }

        /// <summary>
        /// Re-queried from Board on every read.
        /// </summary>
        public IEnumerable<SectionViewPlaneOptionsDataObject> AvailableSectionPlaneOptions => Board.GetSectionPlaneOption();

        /// <summary>
        /// Null until UpdateLayersetsAndStackLayers first runs; SetCurrentLayerSet and
        /// DeleteLayerSet use it.
        /// </summary>
        public List<LayerSetModel> LayerSets { get; private set; }
        
        /// <summary>
        /// Rebuilds every layer list from the board. Layer sets, signal and plane, component and
        /// mechanical lists are replaced with new lists from their factories, which receive this
        /// model; OtherLayers is refilled in place from the board's "other layers" category,
        /// non-editable layers included. Mechanical layer names are synced from the layer stack
        /// manager only for a non-library board with separate component layers on.
        /// </summary>
        internal void UpdateLayersetsAndStackLayers(LayerSetModel currentLayerSet)
        {
            if (!IsInitialized) return;
            
            LayerSets = LayerSetModel.GetAllLayerSets(Board);
            
            SignalAndPlaneLayers = SignalAndPlaneLayerModel.GetSignalAndPlaneLayers(this);
            
            ComponentLayers = ComponentLayerModel.GetComponentLayers(this);
            MechanicalLayers = MechanicalLayerModel.GetMechanicalLayers(this);
            
            OtherLayers.Clear();
            foreach (IPCB_LayerObject layer in Board.GetLayersByCategory(Board.GetLayerIterator_IncludeNonEditable(), TLayerCategory.eCategoryOtherLayers))
            {
                OtherLayers.Add(new LayerModel(Board, layer));
            }

            if (!Board.IsLibrary && Board.EnableSeparateComponentLayers)
            {
                Board.SyncMechanicalLayersNameFromLSM();
            }
        }

        /// <summary>
        /// Adds the pair on the board, wraps the two resulting mechanical layer objects in a pair
        /// model with the pair count AddMechanicalLayerPair returned, and appends it to
        /// ComponentLayers, which must already be built by UpdateLayersetsAndStackLayers. Both
        /// layers are then enabled and made visible between PostponeRefreshAndModify and
        /// CommitRefreshAndModify.
        /// </summary>
        internal ComponentLayerModel AddMechanicalPair(string stackID, MechanicalLayerModel layer1, MechanicalLayerModel layer2)
        {
            int numberMechLayerPairs = Board.AddMechanicalLayerPair(stackID, layer1.TV7Layer, layer2.TV7Layer);
            MechanicalLayerPairModel newComponentLayer = new MechanicalLayerPairModel(this, Board.LayerStackV7.GetState_LayerObject_V7(layer1.TV7Layer) as IPCB_MechanicalLayer, Board.LayerStackV7.GetState_LayerObject_V7(layer2.TV7Layer) as IPCB_MechanicalLayer, numberMechLayerPairs, stackID);
            ComponentLayers.Add(newComponentLayer);
            
            Board.PostponeRefreshAndModify();
            layer1.IsEnabled = true;
            layer2.IsEnabled = true;
            layer1.IsVisible = true;
            layer2.IsVisible = true;
            Board.CommitRefreshAndModify();
            return newComponentLayer;
        }
       
        /// <summary>
        /// Does nothing unless the old pair is removed first; the new pair reuses the old pair's
        /// SourceIdentity. ComponentLayers and MechanicalLayers are left as they are.
        /// </summary>
        internal void EditLayerPair(MechanicalLayerPairModel pair, MechanicalLayerModel layer1, MechanicalLayerModel layer2)
        {
            if (!IsInitialized) return;

            if (Board.RemoveMechanicalLayerPair(pair.Top.TV7Layer, pair.Bottom.TV7Layer))
            {
                Board.AddMechanicalLayerPair(pair.SourceIdentity, layer1.TV7Layer, layer2.TV7Layer);
                    
                Board.PostponeRefreshAndModify();
                layer1.IsEnabled = true;
                layer2.IsEnabled = true;
                layer1.IsVisible = true;
                layer2.IsVisible = true;
                Board.CommitRefreshAndModify(true);
            }
        }

        /// <summary>
        /// Returns the board layer that should take this side of the pair. mechLayer is the
        /// existing layer model; mechlayer, differing only in case, is the board's layer object for
        /// newLayerNumber. For example, a model on layer 5 moved to disabled layer 12 with
        /// isMechLayerInPair false: layer 12 is renamed, toggled on and enabled, primitives move
        /// from 5 to 12, and the model is dropped from MechanicalLayers and disabled. When
        /// isMechLayerInPair is true the old layer is still used by the other side, so it is kept.
        /// </summary>
        internal IPCB_MechanicalLayer EditLayerInPair(MechanicalLayerModel mechLayer, int newLayerNumber, 
            string newLayerName, bool isNew, bool isMechLayerInPair)
        {
            if (newLayerNumber != -1)
            {
                // Board layer object for the target number, renamed before the enabled check so
                // the name is set even when the layer is already in use.
                var mechlayer = Board.MasterLayerStack.GetMechanicalLayer(newLayerNumber);
                mechlayer.SetState_LayerName(newLayerName);
                
                if (!mechlayer.GetState_MechLayerEnabled())
                {
                    Board.GraphicalConfiguration.SetState_ToggleLayers(mechlayer.V7_LayerID(), true);
                    mechlayer.SetState_MechLayerEnabled(true);
                    
                    if (mechLayer.IndexInFamily != newLayerNumber)
                    {
                        Board.Board.RepositionPrimitivesFromLayerToLayer(mechLayer.TV7Layer,
                            mechlayer.V7_LayerID());
                        if (!isMechLayerInPair)
                        {
                            MechanicalLayers.Remove(mechLayer);
                            mechLayer.IsEnabled = false;
                        }
                    }
                }

                // With isNew the old layer is dropped even when the target was already enabled; if
                // the branch above already removed it, List.Remove just returns false.
                if (isNew && mechLayer.IndexInFamily != newLayerNumber && !isMechLayerInPair)
                {
                    MechanicalLayers.Remove(mechLayer);
                    mechLayer.IsEnabled = false;
                }
                return mechlayer;
            }
            else //This is the case when extending a mechPair family with a layer with the same number - we keep the original parameters. For example, when 1-16 is extended to 17-31
            {
                return Board.MasterLayerStack.GetMechanicalLayer(mechLayer.IndexInFamily);
            }
                       
        }

        /// <summary>
        /// Replaces a pair, also setting its kind. If the top and bottom names match once "Top "
        /// and "Bottom " are removed, as "Top Assembly" and "Bottom Assembly" both become
        /// "Assembly", the original names are kept; otherwise each side gets the default name for
        /// its new number. Two null names also compare equal and are kept. A side's old index equal
        /// to the other side's new number marks it as still in the pair, so swapping 3/4 to 4/3
        /// removes neither model.
        /// </summary>
        internal void EditLayerPair(TMechanicalLayerPairKind layerPairKind, MechanicalLayerPairModel pair, int newLayer1, int newLayer2, bool isNew = false)
        {
            if (!IsInitialized) return;

            if (Board.RemoveMechanicalLayerPair(pair.Top.TV7Layer, pair.Bottom.TV7Layer))
            {
                MechanicalLayerModel topmechlayerModel = (MechanicalLayerModel) pair.Top;
                MechanicalLayerModel bottommechlayerModel = (MechanicalLayerModel) pair.Bottom;

                string topLayerModeltempName = topmechlayerModel.Name?.Replace("Top ", "");
                string bottomLayerModeltempName = bottommechlayerModel.Name?.Replace("Bottom ", "");
                var topLayerOutsidePairAndCoveringPair = topLayerModeltempName == bottomLayerModeltempName;
                string newLayerName1 = topLayerOutsidePairAndCoveringPair
                    ? topmechlayerModel.Name
                    : LayerNameGeneratorHelper.GetLayerDefaultName(newLayer1);
                string newLayerName2 = topLayerOutsidePairAndCoveringPair
                    ? bottommechlayerModel.Name
                    : LayerNameGeneratorHelper.GetLayerDefaultName(newLayer2);
                
                var topMechLayer = EditLayerInPair(topmechlayerModel, newLayer1, newLayerName1, isNew, topmechlayerModel.IndexInFamily == newLayer2);

                var bottomMechLayer = EditLayerInPair(bottommechlayerModel, newLayer2, newLayerName2, isNew, bottommechlayerModel.IndexInFamily == newLayer1);
                
                // Re-adds the pair with the board layers EditLayerInPair returned, so a -1 number
                // keeps that side's original layer.
                Board.AddMechanicalLayerPair(pair.SourceIdentity, topMechLayer.V7_LayerID(), bottomMechLayer.V7_LayerID(), layerPairKind);
                    
                Board.PostponeRefreshAndModify();
                Board.CommitRefreshAndModify();
            }
        }


        /// <summary>
        /// Returns false for two null models, for a pair or layer the board will not clear, or for
        /// a layer that is not mechanical. A full pair clears both layers with the extra true
        /// argument and disables both. A lone top layer is cleared but left enabled, and a lone
        /// bottom layer is cleared and disabled. The component and mechanical lists are not
        /// touched.
        /// </summary>
        internal bool DeleteCoverlayPair(LayerModel topModel, LayerModel bottomModel)
        {
            if (!IsInitialized) return false;

            if(topModel == null && bottomModel == null)
            {
                return false;// Not supposed to happen
            }
            if(topModel != null && bottomModel != null) // delete a pair
            {
                if (!Board.CanClearLayerPair(topModel.TV7Layer, bottomModel.TV7Layer))
                {
                    return false;
                }

                // Both layers must resolve to mechanical layers before either is cleared, so a
                // failed cast leaves the board unchanged.
                IPCB_MechanicalLayer topMechLayer = Board.LayerStackV7.GetState_LayerObject_V7(topModel.TV7Layer) as IPCB_MechanicalLayer;
                IPCB_MechanicalLayer botMechLayer = Board.LayerStackV7.GetState_LayerObject_V7(bottomModel.TV7Layer) as IPCB_MechanicalLayer;

                if (topMechLayer == null || botMechLayer == null)
                {
                    return false;
                }
                Board.ClearLayer(topModel.TV7Layer, true);
                topMechLayer.SetState_MechLayerEnabled(false);

                Board.ClearLayer(bottomModel.TV7Layer, true);
                botMechLayer.SetState_MechLayerEnabled(false);

                Board.CommitRefreshAndModify();
            }
            else if(topModel != null)//delete the top layer of the pair
            {
                if (!Board.CanClearLayer(topModel.TV7Layer))
                {
                    return false;
                }
                // Only the type is checked here because, unlike the other branches, this one never
                // disables the layer.
                if (!(Board.LayerStackV7.GetState_LayerObject_V7(topModel.TV7Layer) is IPCB_MechanicalLayer))
                {
                    return false;
                }
                Board.ClearLayer(topModel.TV7Layer); // For the covering pairs the top layer is equal to the bot layer so this will delete both layers
                Board.CommitRefreshAndModify();
            }
            else//delete the bottom layer of the pair
            {
                if (!Board.CanClearLayer(bottomModel.TV7Layer))
                {
                    return false;
                }
                IPCB_MechanicalLayer mechLayer = Board.LayerStackV7.GetState_LayerObject_V7(bottomModel.TV7Layer) as IPCB_MechanicalLayer;

                if (mechLayer == null)
                {
                    return false;
                }
                Board.ClearLayer(bottomModel.TV7Layer);
                mechLayer.SetState_MechLayerEnabled(false);
                Board.CommitRefreshAndModify();
            }
            return true;
        }

        /// <summary>
        /// CanClearLayerPair is tested first, and the &amp;&amp; keeps the pair from being removed
        /// when it cannot be cleared. On success the pair leaves ComponentLayers, its two layers
        /// are cleared, dropped from MechanicalLayers and disabled between the postpone and commit
        /// calls.
        /// </summary>
        internal bool DeleteLayerPair(MechanicalLayerPairModel pair)
        {
            if (!IsInitialized) return false;

            if (Board.CanClearLayerPair(pair.MechanicalTop.TV7Layer, pair.MechanicalBottom.TV7Layer) && Board.RemoveMechanicalLayerPair(pair.Top.TV7Layer, pair.Bottom.TV7Layer))
            {
                ComponentLayers.Remove(pair);
                Board.PostponeRefreshAndModify();
                Board.ClearLayer(pair.MechanicalTop.TV7Layer, true);
                Board.ClearLayer(pair.MechanicalBottom.TV7Layer, true);
                MechanicalLayers.Remove(pair.MechanicalTop);
                MechanicalLayers.Remove(pair.MechanicalBottom);
                pair.MechanicalTop.IsEnabled = false;
                pair.MechanicalBottom.IsEnabled = false;
                Board.CommitRefreshAndModify();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets this mechanical layer as the route tool path layer; ClearLayerToolPath passes
        /// noLayer instead.
        /// </summary>
        internal void SetLayerToolPath(MechanicalLayerModel mechLayer)
        {
            SetLayerToolPathImpl(mechLayer.TV7Layer);
        }
        internal void ClearLayerToolPath()
        {
            SetLayerToolPathImpl(BoardConfigurationModel.noLayer.Data);
        }

        /// <summary>
        /// The eV6_NoLayer identifier; also stands in for the active layer in SaveLayerSet when
        /// none is selected.
        /// </summary>
        private static readonly global::PCB.V7_Layer noLayer = new global::PCB.V7_Layer(TV6_Layer.eV6_NoLayer);
        /// <summary>
        /// Does nothing while uninitialized; otherwise writes the layer and commits with the true
        /// argument.
        /// </summary>
        private void SetLayerToolPathImpl(Basic.TV7_Layer layer)
        {
            if (!IsInitialized) return;

            Board.SetRouteToolPathLayer(layer);
            Board.CommitRefreshAndModify(true);
        }

        /// <summary>
        /// Adds a new layer to the master stack, enables it, shows it and gives it the default name
        /// for its number, all before one commit, and registers it in MechanicalLayers;
        /// MechanicalLayers must already be built.
        /// </summary>
        internal MechanicalLayerModel AddMechanicalLayer()
        {
            Board.PostponeRefreshAndModify();
            MechanicalLayerModel mechLayer =
                new MechanicalLayerModel(this, Board.MasterLayerStack.AddMechanicalLayer())
                {
                    IsEnabled = true,
                    IsVisible = true
                };
            mechLayer.Name = LayerNameGeneratorHelper.GetLayerDefaultName(mechLayer.IndexInFamily);
            Board.CommitRefreshAndModify(true);
            MechanicalLayers.Add(mechLayer);
            return mechLayer;
        }

        /// <summary>
        /// Same setup as AddMechanicalLayer, but with no postpone or commit call and without adding
        /// the model to MechanicalLayers.
        /// </summary>
        internal MechanicalLayerModel CreateMechanicalLayer()
        {
            MechanicalLayerModel mechLayer = 
                new MechanicalLayerModel(this, Board.MasterLayerStack.AddMechanicalLayer())
                {
                    IsEnabled = true,
                    IsVisible = true
                };
            mechLayer.Name = LayerNameGeneratorHelper.GetLayerDefaultName(mechLayer.IndexInFamily);

            return mechLayer;
        }

        /// <summary>
        /// Wraps an existing layer number rather than adding one, yet sets the same enabled,
        /// visible and default-name values as CreateMechanicalLayer; the model is not added to
        /// MechanicalLayers.
        /// </summary>
        internal MechanicalLayerModel GetMechanicalLayer(int layerNumber)
        {
            MechanicalLayerModel mechLayer =
                new MechanicalLayerModel(this, Board.MasterLayerStack.GetMechanicalLayer(layerNumber))
                {
                    IsEnabled = true,
                    IsVisible = true
                };
            mechLayer.Name = LayerNameGeneratorHelper.GetLayerDefaultName(mechLayer.IndexInFamily);

            return mechLayer;
        }

        /// <summary>
        /// The model list and enabled flag change only when the board actually clears the layer.
        /// </summary>
        internal bool DeleteMechanicalLayer(MechanicalLayerModel mechLayer)
        {
            if (!IsInitialized) return false;

            if (Board.ClearLayer(mechLayer.TV7Layer))
            {
                MechanicalLayers.Remove(mechLayer);
                mechLayer.IsEnabled = false;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Relies on LayerSets being in the manager's order, since the list position is used as the
        /// manager index; a set not in LayerSets is ignored. In 3D the chosen set's layers are also
        /// written to the 2D configuration's visible layers.
        /// </summary>
        public void SetCurrentLayerSet(LayerSetModel value)
        {
            if (!IsInitialized) return;

            int index = LayerSets.IndexOf(value);
            if(index != -1)
            {
                Board.LayerSetManager.MakeCurrent(index);
                Board.LayerSetManager.ApplyCurrentLayerSet();
                Board.UpdateCurrentLayerSet();
                
                if (Board.GraphicalInterface.Is3D())
                {
                    Board.GraphicalConfiguration2D.SetState_VisibleLayers(Board.LayerSetManager.GetState_LayerSetByIndex(index).GetLayers());
                }
            }
        }

        /// <summary>
        /// Null until UpdateTabLayers runs.
        /// </summary>
        public List<LayerModel> Layers { get; private set; }

        internal void UpdateTabLayers()
        {
            if (!IsInitialized) return;
            
            Layers = LayerModel.GetAllVisibleLayers(Board);
        }
        
        /// <summary>
        /// Matched by Id against the board's current layer, giving null when Layers is not built
        /// yet or holds no match; setting null is ignored.
        /// </summary>
        public LayerModel ActiveLayer
        {
            get
            {
                if (!IsInitialized) return null;
                
                uint currentLayerId = Board.CurrentLayer.ID;
                return Layers?.FirstOrDefault(x => x.Id == currentLayerId);
            }
            set
            {
                if (!IsInitialized) return;
                if (value == null) return;
                
                Board.CurrentLayer = value.TV7Layer;
                Board.RefreshView();
            }
        }
        
        /// <summary>
        /// The flip message carries only the mode argument and no target value; the early return
        /// keeps it from being sent when the board is already in the requested orientation.
        /// </summary>
        public bool IsViewFromBottom
        {
            get
            {
                if (!IsInitialized) return false;

                return Board.GraphicalInterface.GetState_BoardFlipped();
            }
            set
            {
                if (!IsInitialized) return;
                
                if (Board.GraphicalInterface.GetState_BoardFlipped() == value) return;

                var arguments = new StringBuilder("MODE=FORCESCREENCENTERFLIP");

                IProcessLauncher client = DxpGlobalVars.Client as IProcessLauncher;
                client?.SendMessage(new StringBuilder("PCB:FlipBoard"), arguments, arguments.Length, DxpGlobalVars.Client.GetCurrentView());
            }
        }

        /// <summary>
        /// The equality check skips the refresh when the value is unchanged.
        /// </summary>
        public bool EnableSeparateComponentLayers
        {
            get
            {
                if (!IsInitialized) return false;

                return Board.EnableSeparateComponentLayers;
            }
            set
            {
                if (!IsInitialized) return;

                if (Board.EnableSeparateComponentLayers == value) return;

                Board.EnableSeparateComponentLayers = value;
                Board.RefreshView();
            }
        }

        /// <summary>
        /// Creates a set from the currently visible layers and returns its index; the uninitialized
        /// default 0 is also a valid index. LayerSets is not rebuilt here.
        /// </summary>
        public int CreateLayerSet()
        {
            if (!IsInitialized) return 0;

            int indexOfNewLayerSet = Board.LayerSetManager.NewLayerSetFromVisible();
            Board.SetModified();

            return indexOfNewLayerSet;
        }

        /// <summary>
        /// Marks the board modified after import, while ExportLayerSet does not, because export
        /// leaves the board unchanged.
        /// </summary>
        public void ImportLayerSet()
        {
            if (!IsInitialized) return;
            
            Board.LayerSetManager.Import_LayerSets();
            Board.SetModified();
        }
        
        public void ExportLayerSet()
        {
            if (!IsInitialized) return;
            
            Board.LayerSetManager.Export_LayerSets();
        }

        /// <summary>
        /// Builds a fresh layer set through the "PCB" server module, includes every visible layer,
        /// then stores it under the current set's name along with the active layer, or noLayer, and
        /// the flip state.
        /// </summary>
        public void SaveLayerSet(LayerSetModel currentLayerSet)
        {
            if (!IsInitialized) return;
            
            IPCB_LayerSet newPCBLayerSet = (DxpGlobalVars.Client.GetServerModuleByName("PCB") as IPCB_ServerInterface).LayerSet().CreateLayerSet();
            foreach (Basic.TV7_Layer layer in Board.GetAllVisibleLayers().Select(layer => layer.V7_LayerID()))
            {
                newPCBLayerSet.Include(layer);
            }

            Board.LayerSetManager.UpdateLayerSetV7(currentLayerSet.Name, ActiveLayer?.TV7Layer ?? noLayer.Data,
                newPCBLayerSet, IsViewFromBottom);
            Board.SetModified();
        }

        /// <summary>
        /// The name is read before removal so the manager can remove the same set by name after it
        /// leaves the local list.
        /// </summary>
        public void DeleteLayerSet(LayerSetModel currentLayerSet)
        {
            if (!IsInitialized) return;

            string layerSetName = currentLayerSet.Name;
            LayerSets.Remove(currentLayerSet);
            Board.LayerSetManager.RemoveLayerSet(layerSetName);
            Board.SetModified();
        }

        public List<SignalAndPlaneLayerModel> SignalAndPlaneLayers { get; private set; }

        /// <summary>
        /// Recomputed from this model on every read.
        /// </summary>
        public List<MechanicalLayerModel> AvailableMechanicalLayers => MechanicalLayerModel.GetAvailableMechanicalLayers(this);

        public List<ComponentLayerModel> ComponentLayers { get; private set; }

        public List<MechanicalLayerModel> MechanicalLayers { get; private set; }

        /// <summary>
        /// False while uninitialized; otherwise true when the board reports any free mechanical
        /// layer.
        /// </summary>
        internal bool AnyMechanicalLayerAvailable()
        {
            return IsInitialized && Board.GetFirstAvailableMechanicalLayer() != null;
        }

        /// <summary>
        /// Locks the board for a batch of layer changes; EndLayersUpdate must follow, since only it
        /// unlocks the board and updates the view.
        /// </summary>
        public void BeginLayersUpdate()
        {
            if (!IsInitialized) return;
            
            Board.Board.SetState_IsLocked(true);
        }

        public void EndLayersUpdate()
        {
            if (!IsInitialized) return;
            
            Board.Board.SetState_IsLocked(false);
            Board.UpdateView();
        }

        /// <summary>
        /// Empties the lists but keeps the list objects. Layers and LayerSets are null-checked,
        /// while SignalAndPlaneLayers, ComponentLayers and MechanicalLayers are not, so Clear
        /// expects UpdateLayersetsAndStackLayers to have run.
        /// </summary>
        public void Clear()
        {
            Layers?.Clear();
            LayerSets?.Clear();
            OtherLayers.Clear();
            SignalAndPlaneLayers.Clear();
            ComponentLayers.Clear();
            MechanicalLayers.Clear();
        }

        private void InitSystemColors()
        {
            if (!IsInitialized) return;
            
            SystemColors = SystemColorModel.GetSystemColors(Board);
        }
        
        public List<SystemColorModel> SystemColors { get; private set;}
        
        
        
        /// <summary>
        /// Thirteen object kinds are listed in fixed order, pads through 3D bodies; the wirebond
        /// entry is appended last only when that option is enabled.
        /// </summary>
        private void InitObjectsVisibility()
        {
            if (!IsInitialized) return;
            
            ObjectsVisibility = new List<VisibilityModelBase>
            {
                new PadsVisibility(Board), 
                new ViasVisibility(Board), 
                new ArcsVisibility(Board), 
                new TracksVisibility(Board), 
                new PolygonsVisibility(Board), 
                new RegionsVisibility(Board), 
                new FillsVisibility(Board), 
                new TextsVisibility(Board), 
                new RoomsVisibility(Board),
                new DimensionsVisibility(Board),
                new KeepoutsVisibilityModel(Board),
                new CoordinatesVisibility(Board),
                new ThreeDBodyVisibility(Board)
            };

            if (OptionsHelper.IsWirebondsImprovementEnabled())
            {
                ObjectsVisibility.Add(new WirebondsVisibilityModel(Board));
            }
        }
        
        public List<VisibilityModelBase> ObjectsVisibility { get; private set;}

        /// <summary>
        /// No IsInitialized check here; OnInit calls it only after Board is set.
        /// </summary>
        private void Init3DSettings()
        {
            ThreeDLayers = ThreeDLayerModelBase.Get3DLayers(this);
        }

        /// <summary>
        /// Returns 0 while uninitialized; the setter marks the board modified.
        /// </summary>
        public double ThreeDBoardThicknessFactor 
        {
            get
            {
                if (!IsInitialized) return 0;

                return Board.GraphicalConfiguration3D.GetState_BoardThicknessScaling();
            }
            set
            {
                if (!IsInitialized) return;

                Board.GraphicalConfiguration3D.SetState_BoardThicknessScaling(value);
                Board.RefreshViewAndSetModified();
            }
        }

        /// <summary>
        /// The projection is stored as one perspective flag: false reads as Orthographic, the
        /// uninitialized default too, and any value other than Perspective writes false.
        /// </summary>
        public ThreeDProjectionEnum ThreeDProjectionMode
        {
            get
            {
                if (!IsInitialized) return ThreeDProjectionEnum.Orthographic;
                
                if (!Board.GraphicalConfiguration3D.GetState_IsPerspective()) return ThreeDProjectionEnum.Orthographic;
                
                return ThreeDProjectionEnum.Perspective;
            }
            set
            {
                if (!IsInitialized) return;
                
                Board.GraphicalConfiguration3D.SetState_IsPerspective(value == ThreeDProjectionEnum.Perspective);
                Board.RefreshViewAndSetModified();
            }
        }

        /// <summary>
        /// Stored as one flag for using system colours in 3D: true means ColorByLayer, and false or
        /// uninitialized means RealisticColors.
        /// </summary>
        public ThreeDColorModeEnum ThreeDColorMode
        {
            get
            {
                if (!IsInitialized) return ThreeDColorModeEnum.RealisticColors;

                if (!Board.GraphicalConfiguration3D.GetState_UseSysColorsFor3D()) return ThreeDColorModeEnum.RealisticColors;
                
                return ThreeDColorModeEnum.ColorByLayer;
            }
            set
            {
                if (!IsInitialized) return;
                
                Board.GraphicalConfiguration3D.SetState_UseSysColorsFor3D(value == ThreeDColorModeEnum.ColorByLayer);
                Board.RefreshViewAndSetModified();
            }
        }

        /// <summary>
        /// Both derive from ThreeDColorMode, so exactly one of the pair is true.
        /// </summary>
        public bool IsColorByLayer => ThreeDColorMode == ThreeDColorModeEnum.ColorByLayer;

        public bool IsRealisticColors => ThreeDColorMode == ThreeDColorModeEnum.RealisticColors;
        
        public List<ThreeDLayerModelBase> ThreeDLayers { get; private set; }

        /// <summary>
        /// Reads true if either component bodies or STEP models are shown, so with only one of them
        /// on, the value reads true and writing true switches on the other as well.
        /// </summary>
        public bool IsShow3DBodies
        {
            get
            {
                if (!IsInitialized) return false;

                var showComponentBodies = Board.GraphicalConfiguration3D.GetState_ShowComponentBodies();
                var showComponentStepModels = Board.GraphicalConfiguration3D.GetState_ShowComponentStepModels();

                return showComponentBodies || showComponentStepModels;
            }
            set
            {
                if (!IsInitialized) return;
                
                // True shows bodies and STEP models in the 3D view, false hides them.
                Board.GraphicalConfiguration3D.SetState_ShowComponentBodiesOption(value ? TShowModel.sbTrue : TShowModel.sbFalse);
                Board.GraphicalConfiguration3D.SetState_ShowComponentStepModelsOption(value ? TShowModel.sbTrue : TShowModel.sbFalse);
                Board.RefreshViewAndSetModified();
            }
        }

        /// <summary>
        /// The three blend and mask factors are system options rather than graphical configuration
        /// values, and their setters call UpdateView instead of RefreshViewAndSetModified; each
        /// reads 0 while uninitialized.
        /// </summary>
        public int DimmedObjectsFactor
        {
            get
            {
                if (!IsInitialized) return 0;

                return Board.SystemOptions.GetState_FilteredObjectsBlend();
            }
            set
            {
                if (!IsInitialized) return;
                
                Board.SystemOptions.SetState_FilteredObjectsBlend(value);
                Board.UpdateView();
            }
        }

        public int HighlightedObjectsFactor
        {
            get
            {
                if (!IsInitialized) return 0;

                return Board.SystemOptions.GetState_HighlightObjectsBlend();
            }
            set
            {
                if (!IsInitialized) return;
                
                Board.SystemOptions.SetState_HighlightObjectsBlend(value);
                Board.UpdateView();
            }
        }
        
        public int MaskedObjectsFactor
        {
            get
            {
                if (!IsInitialized) return 0;

                return Board.SystemOptions.GetState_BackgroundMaskLevel();
            }
            set
            {
                if (!IsInitialized) return;
                
                Board.SystemOptions.SetState_BackgroundMaskLevel(value);
                Board.UpdateView();
            }
        }

        /// <summary>
        /// This property and the next seven toggles share one pattern: false while uninitialized,
        /// otherwise read from the 2D graphical configuration, with the setter writing back and
        /// then refreshing and marking the board modified.
        /// </summary>
        public bool IsShowTestPoints
        {
            get
            {
                if (!IsInitialized) return false;

                var showState = Board.GraphicalConfiguration2D.GetState_ShowTestPoints();
                return showState;
            }
            set
            {
                if (!IsInitialized) return;
                
                Board.GraphicalConfiguration2D.SetState_ShowTestPoints(value);
                Board.RefreshViewAndSetModified();
            }
        }

        public bool IsStatusInfo
        {
            get
            {
                if (!IsInitialized) return false;

                var showState = Board.GraphicalConfiguration2D.GetState_ShowStatusInfo();
                return showState;
            }
            set
            {
                if (!IsInitialized) return;
                
                Board.GraphicalConfiguration2D.SetState_ShowStatusInfo(value);
                Board.RefreshViewAndSetModified();
            }
        }

        public bool IsShowPadNets
        {
            get
            {
                if (!IsInitialized) return false;

                var padNetState = Board.GraphicalConfiguration2D.GetState_ShowPadNets();
                return padNetState;
            }
            set
            {
                if (!IsInitialized) return;
                
                Board.GraphicalConfiguration2D.SetState_ShowPadNets(value);
                Board.RefreshViewAndSetModified();
            }
        }

        public bool IsShowPadNumbers
        {
            get
            {
                if (!IsInitialized) return false;
                
                var padNumbersState = Board.GraphicalConfiguration2D.GetState_ShowPadNumbers();
                return padNumbersState;
            }
            set
            {
                if (!IsInitialized) return;
                
                Board.GraphicalConfiguration2D.SetState_ShowPadNumbers(value);
                Board.RefreshViewAndSetModified();
            }
        }

        public bool IsShowViaNets
        {
            get
            {
                if (!IsInitialized) return false;
                
                var viaNetsState = Board.GraphicalConfiguration2D.GetState_ShowViaNets();
                return viaNetsState;
            }
            set
            {
                if (!IsInitialized) return;
                
                Board.GraphicalConfiguration2D.SetState_ShowViaNets(value);
                Board.RefreshViewAndSetModified();
            }
        }

        public bool IsShowViaSpan
        {
            get
            {
                if (!IsInitialized) return false;
                
                var viaSpanState = Board.GraphicalConfiguration2D.GetState_ShowViaSpan();
                return viaSpanState;
            }
            set
            {
                if (!IsInitialized) return;
                
                Board.GraphicalConfiguration2D.SetState_ShowViaSpan(value);
                Board.RefreshViewAndSetModified();
            }
        }

        public bool IsShowAllConnectionsInSingleLayerMode
        {
            get
            {
                if (!IsInitialized) return false;
                
                var state = Board.GraphicalConfiguration2D.GetState_AllConnectionsInSingleLayerMode();
                return state;
            }
            set
            {
                if (!IsInitialized) return;
                
                Board.GraphicalConfiguration2D.SetState_AllConnectionsInSingleLayerMode(value);
                Board.RefreshViewAndSetModified();
            }
        }

        public bool IsUseLayerColorsForConnectionDrawing
        {
            get
            {
                if (!IsInitialized) return false;
                
                var state = Board.GraphicalConfiguration2D.GetState_MultiColoredConnections();
                return state;
            }
            set
            {
                if (!IsInitialized) return;
                
                Board.GraphicalConfiguration2D.SetState_MultiColoredConnections(value);
                Board.RefreshViewAndSetModified();
            }
        }
        
        /// <summary>
        /// The getter asks the command launcher for the ConfigureColorOverride command's state and
        /// returns only its checked flag; the enabled and checkable flags are discarded. The setter
        /// launches that command with "ColorOverrideActive=TRUE" or "FALSE" and makes no refresh
        /// call of its own.
        /// </summary>
        public bool IsNetColorOverride
        {
            get 
            {
                if (!IsInitialized) return false;
                
                var parameters = new StringBuilder("ColorOverrideActive=");
                bool enabled = false;
                bool checked_ = false;
                bool checkable = false;
                Board.CommandLauncher.GetCommandState(new StringBuilder("ConfigureColorOverride"), parameters, DxpGlobalVars.Client.GetCurrentView(), ref enabled, ref checked_, ref checkable, new StringBuilder(""), new StringBuilder(""));
                return checked_;
            }
            set
            {
                if (!IsInitialized) return;
                
                var arguments = new StringBuilder("ColorOverrideActive=" + (value ? "TRUE" : "FALSE"));
                Board.CommandLauncher.LaunchCommand(new StringBuilder("ConfigureColorOverride"), arguments, arguments.Length, DxpGlobalVars.Client.GetCurrentView());
            }
        }
                
        /// <summary>
        /// Reads true only for the Repeated kind, so any other kind reads false; writing false
        /// always selects SingleAndCentered.
        /// </summary>
        public bool IsRepeatedNetNamesonTracks
        {
            get
            {
                if (!IsInitialized) return false;
                
                var displayNetNamesOnTracks = Board.GraphicalConfiguration2D.GetState_DisplayNetNamesOnTracks();
                return displayNetNamesOnTracks == TDisplayNetNamesOnTracksKind.eNetNamesDisplay_Repeated;
            }
            set
            {
                if (!IsInitialized) return;

                Board.GraphicalConfiguration2D.SetState_DisplayNetNamesOnTracks(value ? TDisplayNetNamesOnTracksKind.eNetNamesDisplay_Repeated : TDisplayNetNamesOnTracksKind.eNetNamesDisplay_SingleAndCentered);
                Board.RefreshViewAndSetModified();
            }
        }

        public bool IsShowSpecialStringsHandles
        {
            get
            {
                if (!IsInitialized) return false;
                
                var textObjectTording = Board.GraphicalConfiguration2D.GetState_ShowSpecialStringsHandles();
                return textObjectTording;
            }
            set
            {
                if (!IsInitialized) return;
                
                Board.GraphicalConfiguration2D.SetState_ShowSpecialStringsHandles(value);
                Board.RefreshViewAndSetModified();
            }
        }
        
        /// <summary>
        /// These three availability flags test Board with null-conditionals instead of
        /// IsInitialized, giving false when it is null.
        /// </summary>
        public bool IsSingleModeAvailable => Board?.GraphicalConfiguration2D?.GetState_IsAnySingleLayerModeAvailable() ?? false;

        public bool IsSectionViewAvailable => Board?.IsSectionViewAvailable ?? false;

        public bool IsWirebondingAvailable => Board?.IsWirebondingAvailable ?? false;

        /// <summary>
        /// After OnClosing both fields are already null, so the reference that OnClosing dropped is
        /// not disposed here.
        /// </summary>
        public void Dispose()
        {
            Board?.Dispose();
            Board = null;
            
            documentReference?.Dispose();
            documentReference = null;
        }
    }
}
