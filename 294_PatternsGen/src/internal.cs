/*
 * Holds the layer data and the view model behind the options dialog. PaternsGenModel walks the
 * board's master layer stack and sorts signal layers into conductor and dielectric lists.
 * GenViewModel adds placeholder rows, All and Not specified, to those lists and maps each
 * selection onto the shared Properties. The selection getters fill themselves lazily from the
 * saved Properties the first time the view reads them. Changing one layer choice raises notices
 * for its partner so that each list leaves out the other's pick, and IDataErrorInfo requires the
 * layers above and below to be chosen together.
 */
using System.ComponentModel;
using System.Linq;
using PatternsGen.Classes;
using PCB;
using Melnotro.Controls.Wpf;

namespace PatternsGen
{
    /// <summary>
    /// Placeholder for every dielectric layer; it wraps no real layer, so Layer is null and Id is
    /// 0.
    /// </summary>
    public class AllLayerModel : LayerModel
    {
        public AllLayerModel()
        {
            Name = "All";
            Id = 0;
            Layer = null;
            Color = System.Windows.Media.Colors.Transparent;
        }
    }

    /// <summary>
    /// One selectable row: the display name, the layer id and colour, and the layer object itself.
    /// The placeholders leave Layer null.
    /// </summary>
    public class LayerModel
    {
        public string Name { get; set; }

        public uint Id { get; set; }

        public System.Windows.Media.Color Color { get; set; }

        public V7_Layer Layer { get; set; }
    }

    /// <summary>
    /// Placeholder for no chosen signal layer; it becomes the first row of SignalLayers.
    /// </summary>
    public class NotSpecifiedLayerModel : LayerModel
    {
        public NotSpecifiedLayerModel()
        {
            Name = "Not specified";
            Id = 0;
            Layer = null;
            Color = System.Windows.Media.Colors.Transparent;
        }
    }

    public class PaternsGenModel
    {
        private readonly System.Collections.Generic.List<LayerModel> signalLayers = new();
        private readonly System.Collections.Generic.List<LayerModel> dielectricLayers = new();
        /// <summary>
        /// Reads the first three bytes of the packed value as red, green and blue and forces full
        /// opacity. On a little-endian machine bytes[0] is the lowest byte, so 0x0000FF gives red
        /// 255.
        /// </summary>
        private static System.Windows.Media.Color PcbColorToColor(uint pcbColor)
        {
            var bytes = System.BitConverter.GetBytes(pcbColor);
            return System.Windows.Media.Color.FromArgb(255, bytes[0], bytes[1], bytes[2]);
        }

        public System.Collections.Generic.List<LayerModel> SignalLayers => this.signalLayers;
        public System.Collections.Generic.List<LayerModel> DielectricLayers => this.dielectricLayers;
        public TUnit DisplayUnit { get; set; } = TUnit.eImperial;

        public void LoadLayers()
        {
            this.signalLayers.Clear();

            var server = PCB.GlobalVars.PCBServer;
            var options = server.GetState_SystemOptions();
            // Long names are used when the system options are unavailable.
            var layerNameDisplayMode = TLayerNameDisplayMode.eLayerNameDisplay_Long;

            if (options != null)
            {
                layerNameDisplayMode = options.GetState_LayerNameDisplayMode();
            }

            var board = server.GetCurrentPCBBoard();

            if (board == null)
            {
                // With no open board, SignalLayers stays empty and DisplayUnit keeps eImperial.
                return;
            }

            this.DisplayUnit = board.GetState_DisplayUnit();

            var pe = board as IPCB_PrintedElectronics;
            var printedElectronics = pe?.GetPrintedElectronics();

            // The dielectric list is used only to sort layers; without printed electronics every
            // signal layer is treated as a conductor.
            var dielectricalLayers = printedElectronics?.GetDielectricalLayers();

            var layerStack = board.GetState_MasterStack().Iterator();
            // Rewinds the iterator so the loop visits the whole master stack from its first layer.
            layerStack.SetBeforeFirst();

            while (layerStack.Next())
            {
                var layerObject = layerStack.LayerObject();
                var layer = new V7_Layer(layerObject.V7_LayerID());

                // Only signal layers become rows; all other stack entries are skipped.
                if (layer.IsSignalLayer())
                {
                    var layerModel = new LayerModel
                    {
                        Id = layer.ID,
                        Name = layerObject.GetState_LayerDisplayName(layerNameDisplayMode),
                        Color = options != null ? PcbColorToColor(options.GetState_LayerColors_V7(layer)) : System.Windows.Media.Colors.Transparent,
                        Layer = layer,
                    };

                    // A signal layer that printed electronics lists as dielectric goes to the
                    // dielectric list instead of the conductor list.
                    if (dielectricalLayers != null && dielectricalLayers.Contains(layer))
                    {
                        this.dielectricLayers.Add(layerModel);
                    }
                    else
                    {
                        this.signalLayers.Add(layerModel);
                    }
                }
            }
        }
    }

    public class GenViewModel : NotifyPropertyChangedBase, System.ComponentModel.IDataErrorInfo
    {
        private const int ExpansionDefault = 100000;
        /// <summary>
        /// Single placeholder instances, compared by reference to tell no layer and all layers
        /// apart from real rows.
        /// </summary>
        private readonly LayerModel notSpecifiedLayer;
        private readonly LayerModel allLayerModel;
        private Classes.Properties properties;
        private LayerModel selDielectricLayer;
        private LayerModel selLayerToCover;
        private LayerModel selTopLayer;
        private bool isSelectLayerAvailable;

        protected PaternsGenModel GenModel { get; }

        public System.ComponentModel.BindingList<LayerModel> SignalLayers { get; }

        public System.ComponentModel.BindingList<LayerModel> DielectricLayers { get; }

        /// <summary>
        /// Current validation messages keyed by property name; IsValid is true only while this is
        /// empty.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> errors = new System.Collections.Generic.Dictionary<string, string>();

        public GenViewModel(Classes.Properties properties)
        {
            this.GenModel = new PaternsGenModel();

            this.GenModel.LoadLayers();

            // This BindingList wraps the model's own list, so the placeholder inserted below also
            // appears in GenModel.SignalLayers. DielectricLayers wraps a filtered copy instead.
            this.SignalLayers = new System.ComponentModel.BindingList<LayerModel>(this.GenModel.SignalLayers);
            this.DielectricLayers = new System.ComponentModel.BindingList<LayerModel>(this.GenModel.DielectricLayers.Where(
                            L => !L.Equals(this.SignalLayers.FirstOrDefault()) &&
                                 !(L == this.SignalLayers.LastOrDefault())).ToList());

            this.notSpecifiedLayer = new NotSpecifiedLayerModel();
            // Inserting at index zero makes each placeholder the first row, which is why
            // FirstOrDefault on DielectricLayers returns All.
            this.SignalLayers.Insert(0, this.notSpecifiedLayer);

            this.allLayerModel = new AllLayerModel();
            this.DielectricLayers.Insert(0, this.allLayerModel);

            // The selection getters read properties, and the constructor calls none of them, so
            // they first run once the view binds.
            this.properties = properties;
        }

        /// <summary>
        /// Mirrors a non-null choice into Properties; for a placeholder, Layer is null and
        /// Properties receives null. A null value changes only the local field. LayerToCover and
        /// TopLayer follow the same pattern.
        /// </summary>
        private LayerModel DielectricLayer
        {
            get => this.selDielectricLayer;
            set
            {
                if (value != null)
                {
                    this.properties.DielectricLayer = value.Layer;
                }

                this.selDielectricLayer = value;
            }
        }

        /// <summary>
        /// On first read, resolves the saved dielectric. eV6_NoLayer in Properties gives the first
        /// row, All; any other layer gives the row with the same id, falling back to All when none
        /// matches. The mode change is then applied so the dependent choices agree.
        /// </summary>
        public LayerModel SelectedDielectricLayer
        {
            get
            {
                if (this.DielectricLayer == null)
                {
                    if (this.properties.DielectricLayer.ID == new V7_Layer(TV6_Layer.eV6_NoLayer).ID)
                    {
                        this.DielectricLayer = this.DielectricLayers.FirstOrDefault();
                    }
                    else
                    {
                        this.DielectricLayer = this.DielectricLayers
                            .Where(l => !l.Equals(this.allLayerModel))
                            .FirstOrDefault(l => l.Layer.ID == this.properties.DielectricLayer.ID) ?? this.allLayerModel;
                    }

                    this.OnDielectricLayerChanged();
                }

                return this.DielectricLayer;
            }
            set
            {
                this.DielectricLayer = value;
                this.OnDielectricLayerChanged();
            }
        }

        /// <summary>
        /// All disables the per-layer pickers, resets both to Not specified and sets LayerMode to
        /// mmAll; a real dielectric enables them and sets mmCustom. ProgramData reads these modes
        /// to choose its layer provider.
        /// </summary>
        private void OnDielectricLayerChanged()
        {
            if (this.DielectricLayer.Equals(this.allLayerModel))
            {
                this.IsSelectLayerAvailable = false;
                this.SelectedLayerToCover = this.notSpecifiedLayer;
                this.SelectedTopLayer = this.notSpecifiedLayer;
                this.LayerMode = Modes.mmAll;
            }
            else
            {
                this.IsSelectLayerAvailable = true;
                this.LayerMode = Modes.mmCustom;
            }
        }

        public bool IsSelectLayerAvailable
        {
            get => this.isSelectLayerAvailable;
            set
            {
                this.isSelectLayerAvailable = value;
                this.OnPropertyChanged(nameof(this.IsSelectLayerAvailable));
            }
        }

        private LayerModel LayerToCover
        {
            get => this.selLayerToCover;
            set
            {
                if (value != null)
                {
                    this.properties.LayerToCover = value.Layer;
                }

                this.selLayerToCover = value;
            }
        }

        /// <summary>
        /// On first read, gives Not specified when the dielectric is All or Properties holds
        /// eV6_NoLayer. Otherwise it gives the last signal row with the saved id, where
        /// SelectedTopLayer takes the first match.
        /// </summary>
        public LayerModel SelectedLayerToCover
        {
            get
            {
                if (this.LayerToCover == null)
                {
                    if (this.DielectricLayer.Equals(this.allLayerModel))
                    {
                        this.LayerToCover = this.notSpecifiedLayer;
                    }
                    else if (this.properties.LayerToCover.ID == new V7_Layer(TV6_Layer.eV6_NoLayer).ID)
                    {
                        this.LayerToCover = this.notSpecifiedLayer;
                    }
                    else
                    {
                        this.LayerToCover = this.SignalLayers
                            .Where(l => !l.Equals(this.notSpecifiedLayer))
                            .LastOrDefault(l => l.Layer.ID == this.properties.LayerToCover.ID) ?? this.notSpecifiedLayer;
                    }
                }

                return this.LayerToCover;
            }
            // Re-announces the partner selection and TopLayersModels so the top-layer list drops
            // this pick and validation reruns.
            set
            {
                this.LayerToCover = value;
                this.OnPropertyChanged(nameof(this.SelectedLayerToCover));
                this.OnPropertyChanged(nameof(this.SelectedTopLayer));
                this.OnPropertyChanged(nameof(this.TopLayersModels));
            }
        }

        /// <summary>
        /// Once a top layer is chosen, this lists every signal row except that one, Not specified
        /// included, as a new BindingList on each read. Otherwise it returns the shared list.
        /// </summary>
        public System.ComponentModel.BindingList<LayerModel> LayerToCoversModels
        {
            get
            {
                if (!this.SelectedTopLayer.Equals(this.notSpecifiedLayer))
                {
                    return new System.ComponentModel.BindingList<LayerModel>(this.SignalLayers.Except(new[] { this.TopLayer }).ToArray());
                }

                return this.SignalLayers;
            }
        }

        private LayerModel TopLayer
        {
            get => this.selTopLayer;
            set
            {
                if (value != null)
                {
                    this.properties.LayerOnTop = value.Layer;
                }

                this.selTopLayer = value;
            }
        }

        public LayerModel SelectedTopLayer
        {
            get
            {
                if (this.TopLayer == null)
                {
                    if (this.DielectricLayer.Equals(this.allLayerModel))
                    {
                        this.TopLayer = this.notSpecifiedLayer;
                    }
                    else if (this.properties.LayerOnTop.ID == new V7_Layer(TV6_Layer.eV6_NoLayer).ID)
                    {
                        this.TopLayer = this.notSpecifiedLayer;
                    }
                    else
                    {
                        this.TopLayer = this.SignalLayers
                            .Where(l => !l.Equals(this.notSpecifiedLayer))
                            .FirstOrDefault(l => l.Layer.ID == this.properties.LayerOnTop.ID) ?? this.notSpecifiedLayer;
                    }
                }

                return this.TopLayer;
            }
            set
            {
                this.TopLayer = value;
                this.OnPropertyChanged(nameof(this.SelectedTopLayer));
                this.OnPropertyChanged(nameof(this.SelectedLayerToCover));
                this.OnPropertyChanged(nameof(this.LayerToCoversModels));
            }
        }

        /// <summary>
        /// Mirror of LayerToCoversModels: excludes the chosen layer to cover once one is set.
        /// </summary>
        public System.ComponentModel.BindingList<LayerModel> TopLayersModels
        {
            get
            {
                if (!this.SelectedLayerToCover.Equals(this.notSpecifiedLayer))
                {
                    return new System.ComponentModel.BindingList<LayerModel>(this.SignalLayers.Except(new[] { this.LayerToCover }).ToArray());
                }

                return this.SignalLayers;
            }
        }

        public int Expansion
        {
            get => this.properties.Expansion;
            set => this.properties.Expansion = value;
        }

        /// <summary>
        /// The board's display unit, taken when the layers were loaded; eImperial when no board was
        /// open.
        /// </summary>
        public TUnit DisplayUnit => this.GenModel.DisplayUnit;

        public Modes WorkingMode
        {
            get => this.properties.WorkingMode;
            set
            {
                this.properties.WorkingMode = value;
                // LayerVisibility is derived from WorkingMode, so it is re-announced here.
                this.RaisePropertyChanged(nameof(this.LayerVisibility));
            }
        }

        public Modes SelectionMode
        {
            get => this.properties.SelectionMode;
            set => this.properties.SelectionMode = value;
        }

        public Modes ExpansionMode
        {
            get => this.properties.ExpansionMode;
            set => this.properties.ExpansionMode = value;
        }

        public Modes LayerMode
        {
            get => this.properties.LayerMode;
            set => this.properties.LayerMode = value;
        }

        /// <summary>
        /// True only for mmGenerate and mmUpdate, the modes that run the build and openings tools.
        /// </summary>
        public bool LayerVisibility => this.WorkingMode == Modes.mmGenerate || this.WorkingMode == Modes.mmUpdate;

        public int MergeGap
        {
            get => this.properties.MergeGap;
            set => this.properties.MergeGap = value;
        }

        /// <summary>
        /// IDataErrorInfo indexer. Each query for one of the two layer properties drops its old
        /// message, then flags it when a real dielectric is chosen and only the other layer is set.
        /// Example: a real dielectric, top Not specified and a real layer to cover give "Please
        /// specify Layer(s) Above" on SelectedTopLayer. Each query for these two properties raises
        /// IsValid's notice, and every other name returns an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == nameof(this.SelectedTopLayer))
                {
                    if (this.errors.ContainsKey(nameof(this.SelectedTopLayer)))
                    {
                        this.errors.Remove(nameof(this.SelectedTopLayer));
                    }

                    // Reference comparisons suffice because each placeholder is a single instance
                    // held in a field.
                    if (this.DielectricLayer != this.allLayerModel && this.SelectedTopLayer == this.notSpecifiedLayer && this.SelectedLayerToCover != this.notSpecifiedLayer)
                    {
                        this.errors.Add(nameof(this.SelectedTopLayer), "Please specify Layer(s) Above");
                        this.OnPropertyChanged(nameof(this.IsValid));
                        return this.errors[nameof(this.SelectedTopLayer)];
                    }
                    else
                    {
                        this.OnPropertyChanged(nameof(this.IsValid));
                    }
                }
                else if (columnName == nameof(this.SelectedLayerToCover))
                {
                    if (this.errors.ContainsKey(nameof(this.SelectedLayerToCover)))
                    {
                        this.errors.Remove(nameof(this.SelectedLayerToCover));
                    }

                    if (this.DielectricLayer != this.allLayerModel && this.SelectedTopLayer != this.notSpecifiedLayer && this.SelectedLayerToCover == this.notSpecifiedLayer)
                    {
                        this.errors.Add(nameof(this.SelectedLayerToCover), "Please specify Layer(s) Below");
                        this.OnPropertyChanged(nameof(this.IsValid));
                        return this.errors[nameof(this.SelectedLayerToCover)];
                    }
                    else
                    {
                        this.OnPropertyChanged(nameof(this.IsValid));
                    }
                }

                return string.Empty;
            }
        }

        // ReSharper disable once UnusedAutoPropertyAccessor.Local
        public string Error { get; }

        /// <summary>
        /// Reflects only the two layer checks, as the messages are kept from the most recent
        /// indexer queries.
        /// </summary>
        public bool IsValid => this.errors.Count == 0;
    }
}
