/*
 * Holds the settings of the patch generator and keeps them in the DXP options store under one
 * server name and the section "Properties". The constructor sets default modes and puts every
 * layer to no-layer, so save and load can read layer IDs at once. SaveProperties writes the
 * working mode as a number but the other three modes only as flags for whether they are mmCustom.
 * LoadPropeties turns those flags back into modes, so a mode that is neither mmCustom nor its
 * default comes back as its default.
 */
using PCB;
using DXP;
using System.Diagnostics.CodeAnalysis;

namespace PatternsGen.Classes
{

    public class Properties
    {
        /// <summary>
        /// Key passed to both GetOptionsWriter and GetOptionsReader; save and load only meet if
        /// they use the same name.
        /// </summary>
        private const string ServerName = "PatchGenerator";

        public int Expansion { get; set; }
        public V7_Layer DielectricLayer { get; set; }
        public V7_Layer LayerToCover { get; set; }
        public V7_Layer LayerOnTop { get; set; }
        public bool RemovePatches { get; set; }
        public bool IncludeNotMovable { get; set; }

        public Modes WorkingMode { get; set; }
        /// <summary>
        /// Selection, layer and expansion modes are stored only as "is mmCustom", so a reload gives
        /// mmCustom or the default (mmAll, mmAll, mmAuto).
        /// </summary>
        public Modes SelectionMode { get; set; }
        public Modes LayerMode { get; set; }
        public Modes ExpansionMode { get; set; }

        public int MergeGap { get; set; }

        public Properties()
        {
            // Defaults go first; the three layers are then set to no-layer so their ID is readable
            // before anything is loaded.
            SetStateDefaults();
            DielectricLayer = new V7_Layer(TV6_Layer.eV6_NoLayer);
            LayerToCover = new V7_Layer(TV6_Layer.eV6_NoLayer);
            LayerOnTop = new V7_Layer(TV6_Layer.eV6_NoLayer);
        }

        public void SaveProperties()
        {
            var client = DXP.GlobalVars.Client;
            var optionsManager = client?.GetOptionsManager();
            var writer = optionsManager?.GetOptionsWriter(ServerName);
            // Load keeps only mmDelete from this number; any other stored value comes back as
            // mmGenerate.
            writer?.WriteInteger("Properties", "WorkingMode", (int)WorkingMode);
            writer?.WriteBoolean("Properties", "SelectedOnly", SelectionMode == Modes.mmCustom);
            writer?.WriteBoolean("Properties", "CustomLayers", LayerMode == Modes.mmCustom);
            writer?.WriteBoolean("Properties", "CustomExpansion", ExpansionMode == Modes.mmCustom);
            // Layer IDs are written only in custom layer mode; otherwise no layer key is written,
            // and Load skips those keys when CustomLayers is false.
            if (LayerMode == Modes.mmCustom)
            {
                writer?.WriteInteger("Properties", "DielectricLayers", (int)DielectricLayer.ID);
                // A null layer is written as the no-layer ID.
                writer?.WriteInteger("Properties", "LayerToCover", (int)(LayerToCover?.ID ?? new V7_Layer(TV6_Layer.eV6_NoLayer).ID));
                writer?.WriteInteger("Properties", "LayerOnTop", (int)(LayerOnTop?.ID ?? new V7_Layer(TV6_Layer.eV6_NoLayer).ID));
            }
            writer?.WriteInteger("Properties", "Expansion", Expansion);
            writer?.WriteBoolean("Properties", "IncludeNotMovable", IncludeNotMovable);
            writer?.WriteInteger("Properties", "MergeGap", MergeGap);
        }

        /// <summary>
        /// With no client, options manager or reader, nothing changes; each read falls back to the
        /// value in memory, so a missing key keeps it.
        /// </summary>
        public void LoadPropeties()
        {
            var client = DXP.GlobalVars.Client;
            var optionsManager = client?.GetOptionsManager();
            var reader = optionsManager?.GetOptionsReader(ServerName);
            var wm = 0;
            if (reader != null)
            {
                // E.g. a stored 7 is cast to Modes and then replaced by mmGenerate, since it is
                // not mmDelete.
                wm = reader.ReadInteger("Properties", "WorkingMode", wm);
                WorkingMode = (Modes)wm;
                if (WorkingMode != Modes.mmDelete)
                {
                    WorkingMode = Modes.mmGenerate;
                }
                SelectionMode = Modes.mmAll;
                if (reader.ReadBoolean("Properties", "SelectedOnly", false))
                {
                    SelectionMode = Modes.mmCustom;
                }
                // When the flag is false the three layers are not read and keep their current
                // values.
                if (reader.ReadBoolean("Properties", "CustomLayers", false))
                {
                    LayerMode = Modes.mmCustom;
                    DielectricLayer = new V7_Layer
                    {
                        ID = (uint)reader.ReadInteger("Properties", "DielectricLayers", (int)DielectricLayer.ID)
                    };
                    LayerToCover = new V7_Layer
                    {
                        ID = (uint)reader.ReadInteger("Properties", "LayerToCover", (int)LayerToCover.ID)
                    };
                    LayerOnTop = new V7_Layer
                    {
                        ID = (uint)reader.ReadInteger("Properties", "LayerOnTop", (int)LayerOnTop.ID)
                    };
                }
                // Only a value other than mmCustom is reset here, so a LayerMode already mmCustom
                // in memory stays custom when the stored flag is false.
                if (LayerMode != Modes.mmCustom)
                {
                    LayerMode = Modes.mmAll;
                }
                ExpansionMode = Modes.mmAuto;
                if (reader.ReadBoolean("Properties", "CustomExpansion", false))
                {
                    ExpansionMode = Modes.mmCustom;
                }
                // Expansion, IncludeNotMovable and MergeGap are read whatever the flags say, each
                // defaulting to its value in memory.
                Expansion = reader.ReadInteger("Properties", "Expansion", Expansion);
                IncludeNotMovable = reader.ReadBoolean("Properties", "IncludeNotMovable", IncludeNotMovable);
                MergeGap = reader.ReadInteger("Properties", "MergeGap", MergeGap);
            }
        }

        /// <summary>
        /// Resets modes and numbers only; layers are left as they are, and RemovePatches is set
        /// here but never saved or loaded.
        /// </summary>
        public void SetStateDefaults()
        {
            WorkingMode = Modes.mmGenerate;
            SelectionMode = Modes.mmAll;
            LayerMode = Modes.mmAll;
            ExpansionMode = Modes.mmAuto;
            IncludeNotMovable = false;
            RemovePatches = true;
            Expansion = 0;
            MergeGap = 0;
        }
    }

}
