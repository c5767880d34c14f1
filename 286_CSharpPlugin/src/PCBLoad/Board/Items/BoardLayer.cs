using Basic;
using Newtonsoft.Json;
using RT_PCB;

namespace CSharpPlugin.PCBLoad.Board.Items
{
    /// <summary>
    ///     Describes a Board Layer.
    /// </summary>
    public class BoardLayer
    {
        /// <summary>
        ///     Gets or sets the layer name.
        /// </summary>
        /// <value>
        ///     The layer name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the layer top Z value.
        /// </summary>
        /// <value>
        ///     The Z.
        /// </value>
        public int TopZ { get; set; }

        /// <summary>
        ///     Gets or sets the layer bottom Z.
        /// </summary>
        /// <value>
        ///     The bottom Z.
        /// </value>
        public int BottomZ { get; set; }

        /// <summary>
        ///     Gets or sets the type of the layer.
        /// </summary>
        /// <value>
        ///     The type of the layer.
        /// </value>
        public BoardLayerType LayerType { get; set; }

        /// <summary>
        ///     Gets or sets the thickness.
        /// </summary>
        /// <value>
        ///     The thickness.
        /// </value>
        public int Thickness { get; set; }

        /// <summary>
        ///     Gets or sets the position in the layer stack.
        /// </summary>
        /// <value>
        ///     The position in the layer stack.
        /// </value>
        public BoardLayerPosition LayerPosition { get; set; }

        /// <summary>
        ///     Gets or sets the type of the associated component placement for SMT, THT, or No Component Layer.
        /// </summary>
        /// <value>
        ///     The type of the associated component placement.
        /// </value>
        public TComponentPlacementType ComponentPlacementType { get; set; }

        /// <summary>
        ///     Melnotro layer offset
        /// </summary>
        public uint V6LayerID { get; set; }

        /// <summary>
        ///     Device internal layer REF
        /// </summary>
        public int InternalUID { get; set; }

        /// <summary>
        ///     TV7 layer representation of layer
        /// </summary>
        public TV7_Layer TV7Layer { get; set; }

        /// <summary>
        ///     Gets or sets a value whether the layer geometry has to be inverted (inner layers on double sided Boards)
        /// </summary>
        public bool InvertedGeometry { get; set; }

        /// <summary>
        ///     Layer dsiplay color in 5-5-5 RGB format.
        /// </summary>
        public uint Color { get; set; }

        /// <summary>
        ///     Gets or sets the layer group.
        /// </summary>
        /// <value>
        ///     The layer group.
        /// </value>
        public LayerGroup LayerGroup { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether board layer visible.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is visible; otherwise, <c>false</c>.
        /// </value>
        public bool IsVisible { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether board layer is locled.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is locked; otherwise, <c>false</c>.
        /// </value>
        public bool IsLocked { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether board layer is selected.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        [JsonIgnore]
        public bool IsSelected { get; set; }

        /// <summary>
        ///     Reference to the Melnotro's board layer object.
        /// </summary>
        [JsonIgnore] public IPCB_LayerObject LayerObject { get; set; }

        /// <summary>
        ///     Gets or sets the index in the Melnotro's layer stack list.
        /// </summary>
        public int LayerStackIndex { get; set; }

        /// <summary>
        ///     Converts a layer group type to string.
        /// </summary>
        /// <param name="group">The group.</param>
        public static string LayerGroupToString(LayerGroup group)
        {
            // Only five groups get a readable label; every other value, including
            // LayerGroup.Other, falls to the default text.
            switch (group)
            {
                case LayerGroup.CopperLayers:
                    return "Copper Layers";
                case LayerGroup.DielectricLayers:
                    return "Dielectric Layers";
                case LayerGroup.SilkScreenLayers:
                    return "Silk Screen Layers";
                case LayerGroup.SolderMaskLayers:
                    return "Solder Mask Layers";
                case LayerGroup.PasteLayers:
                    return "Paste Mask Layers";
                // The default text is shown for any group not listed above, so adding a new
                // LayerGroup member needs a new case here or it displays as unknown.
                default:
                    return "Uknown group filter";
            }
        }

        /// <summary>
        ///     Check if the layer can be hide. This filters out Dielectric and Other layers.
        /// </summary>
        public bool CanBeHide()
        {
            // Dielectric layers carry no drawn geometry of their own, so they are kept out of the
            // hide toggle.
            if (LayerGroup == LayerGroup.DielectricLayers)
                return false;
            // Other layers are excluded as well; any group not named in these two checks is
            // treated as hideable.
            if (LayerGroup == LayerGroup.Other)
                return false;

            // Copper, silk screen, solder mask and paste layers all reach this point and may be
            // hidden.
            return true;
        }
    }
}
