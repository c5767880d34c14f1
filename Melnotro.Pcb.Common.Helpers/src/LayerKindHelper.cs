/*
 * Turns the host library's mechanical layer kinds and layer pair kinds into fixed English
 * descriptions through switch tables, and tells which kinds are via structures. Layer kinds carry
 * their side in the text, while pair kinds name only the shared part. The public pair method
 * formats the private table's text, optionally title-cased with the invariant culture. Any value a
 * table does not list gives "Undefined" instead of throwing.
 */
using System.Globalization;
using RT_PCB;

namespace Melnotro.Pcb.Common.Helpers
{
    /// <summary>
    /// The descriptions of the host's mechanical layer kinds and layer pair kinds, as layer names
    /// take them, and which kinds are via structures (IPC-4761 tenting, covering, plugging, filling
    /// and capping).
    /// </summary>
    public static class LayerKindHelper
    {
        public static string GetMechanicalLayerKindDescription(TMechanicalLayerKind kind)
        {
            switch (kind)
            {
                // For most sided kinds the text is the matching pair description followed by "
                // Top" or " Bottom". For example, mlAssemblyTop gives "Assembly Top" where
                // mlpAssembly gives "Assembly".
                case TMechanicalLayerKind.mlAssemblyTop: return "Assembly Top";
                case TMechanicalLayerKind.mlAssemblyBottom: return "Assembly Bottom";
                case TMechanicalLayerKind.mlAssemblyNotes: return "Assembly Notes";
                case TMechanicalLayerKind.mlBoard: return "Board";
                case TMechanicalLayerKind.mlCoatingTop: return "Coating Top";
                case TMechanicalLayerKind.mlCoatingBottom: return "Coating Bottom";
                case TMechanicalLayerKind.mlComponentCenterTop: return "Component Center Top";
                case TMechanicalLayerKind.mlComponentCenterBottom: return "Component Center Bottom";
                case TMechanicalLayerKind.mlComponentOutlineTop: return "Component Outline Top";
                case TMechanicalLayerKind.mlComponentOutlineBottom: return "Component Outline Bottom";
                case TMechanicalLayerKind.mlCourtyardTop: return "Courtyard Top";
                case TMechanicalLayerKind.mlCourtyardBottom: return "Courtyard Bottom";
                case TMechanicalLayerKind.mlDesignatorTop: return "Designator Top";
                case TMechanicalLayerKind.mlDesignatorBottom: return "Designator Bottom";
                // Dimensions has a sideless kind besides its top and bottom kinds, and all three
                // have distinct texts.
                case TMechanicalLayerKind.mlDimensions: return "Dimensions";
                case TMechanicalLayerKind.mlDimensionsTop: return "Dimensions Top";
                case TMechanicalLayerKind.mlDimensionsBottom: return "Dimensions Bottom";
                case TMechanicalLayerKind.mlFabNotes: return "Fab Notes";
                case TMechanicalLayerKind.mlGluePointsTop: return "Glue Points Top";
                case TMechanicalLayerKind.mlGluePointsBottom: return "Glue Points Bottom";
                case TMechanicalLayerKind.mlGoldPlatingTop: return "Gold Plating Top";
                case TMechanicalLayerKind.mlGoldPlatingBottom: return "Gold Plating Bottom";
                case TMechanicalLayerKind.mlValueTop: return "Value Top";
                case TMechanicalLayerKind.mlValueBottom: return "Value Bottom";
                case TMechanicalLayerKind.mlVCut: return "V-Cut";
                case TMechanicalLayerKind.ml3DBodyTop: return "3D Body Top";
                case TMechanicalLayerKind.ml3DBodyBottom: return "3D Body Bottom";
                case TMechanicalLayerKind.mlRouteToolPath: return "Route Tool Path";
                case TMechanicalLayerKind.mlSheet: return "Sheet";
                case TMechanicalLayerKind.mlBoardShape: return "Board Shape";
                case TMechanicalLayerKind.mlOverlayTop: return "Overlay Top";
                case TMechanicalLayerKind.mlOverlayBottom: return "Overlay Bottom";
                case TMechanicalLayerKind.mlSolderTop: return "Solder Top";
                case TMechanicalLayerKind.mlSolderBottom: return "Solder Bottom";
                case TMechanicalLayerKind.mlPasteTop: return "Paste Top";
                case TMechanicalLayerKind.mlPasteBottom: return "Paste Bottom";
                case TMechanicalLayerKind.mlTentingTop: return "Tenting Top";
                case TMechanicalLayerKind.mlTentingBottom: return "Tenting Bottom";
                case TMechanicalLayerKind.mlCoveringTop: return "Covering Top";
                case TMechanicalLayerKind.mlCoveringBottom: return "Covering Bottom";
                case TMechanicalLayerKind.mlPluggingTop: return "Plugging Top";
                case TMechanicalLayerKind.mlPluggingBottom: return "Plugging Bottom";
                // Filling and capping are the only via structure kinds without a side, so their
                // texts have no Top or Bottom.
                case TMechanicalLayerKind.mlFilling: return "Filling";
                case TMechanicalLayerKind.mlCapping: return "Capping";
                case TMechanicalLayerKind.mlDiePadsTop: return "Die Pads Top";
                case TMechanicalLayerKind.mlDiePadsBottom: return "Die Pads Bottom";
                case TMechanicalLayerKind.mlWirebondingTop: return "Wirebonding Top";
                case TMechanicalLayerKind.mlWirebondingBottom: return "Wirebonding Bottom";
                // A kind outside the listed cases, such as an integer cast to the enum, ends here
                // rather than throwing, so every value gets a string.
                default: return "Undefined";
            }
        }

        /// <summary>
        /// A pair kind's description ("Component Center"); upper case capitalises each word, so a
        /// name made from it reads the same as the description (the views compare the two).
        /// </summary>
        public static string GetLayerPairKindDescription(TMechanicalLayerPairKind kind, bool isUpperCase)
        {
            // Calls the private one-argument overload, not itself; overload resolution picks it by
            // argument count.
            var description = GetLayerPairKindDescription(kind);
            // ToTitleCase upper-cases each word's first letter and lower-cases the rest, but
            // leaves words written wholly in capitals, so "STEP Model" keeps its acronym. The
            // invariant culture keeps the result the same on every machine.
            return isUpperCase ? CultureInfo.InvariantCulture.TextInfo.ToTitleCase(description) : description;
        }

        /// <summary>
        /// The raw texts that the public overload formats; each names the shared part of a pair
        /// with no side.
        /// </summary>
        private static string GetLayerPairKindDescription(TMechanicalLayerPairKind kind)
        {
            switch (kind)
            {
                case TMechanicalLayerPairKind.mlpAssembly: return "Assembly";
                case TMechanicalLayerPairKind.mlpCoating: return "Coating";
                case TMechanicalLayerPairKind.mlpComponentCenter: return "Component Center";
                case TMechanicalLayerPairKind.mlpComponentOutline: return "Component Outline";
                case TMechanicalLayerPairKind.mlpCourtyard: return "Courtyard";
                case TMechanicalLayerPairKind.mlpDesignator: return "Designator";
                case TMechanicalLayerPairKind.mlpDimensions: return "Dimensions";
                case TMechanicalLayerPairKind.mlpGluePoints: return "Glue Points";
                case TMechanicalLayerPairKind.mlpGoldPlating: return "Gold Plating";
                case TMechanicalLayerPairKind.mlpValue: return "Value";
                case TMechanicalLayerPairKind.mlp3DBody: return "3D Body";
                case TMechanicalLayerPairKind.mlpOverlay: return "Overlay";
                case TMechanicalLayerPairKind.mlpSolder: return "Solder";
                case TMechanicalLayerPairKind.mlpPaste: return "Paste";
                case TMechanicalLayerPairKind.mlpTenting: return "Tenting";
                case TMechanicalLayerPairKind.mlpCovering: return "Covering";
                case TMechanicalLayerPairKind.mlpPlugging: return "Plugging";
                case TMechanicalLayerPairKind.mlpDiePads: return "Die Pads";
                case TMechanicalLayerPairKind.mlpWirebonding: return "Wirebonding";
                // These values carry another prefix in the enum but are described like the others,
                // so they do not fall to "Undefined".
                case TMechanicalLayerPairKind.eComponentLayersPairKindTopOnly: return "Top Only";
                case TMechanicalLayerPairKind.eComponentLayersPairKindBottomOnly: return "Bottom Only";
                // "Board" is also the text of mlBoard, so a description alone does not tell a pair
                // kind from a layer kind.
                case TMechanicalLayerPairKind.eComponentLayersPairKindBoard: return "Board";
                case TMechanicalLayerPairKind.eComponentLayersPairKindMechanical: return "Mechanical";
                case TMechanicalLayerPairKind.eMechPairKind3DWithMultipleChoice: return "3D Body Multiple Choice";
                case TMechanicalLayerPairKind.eMechPairKindStepModel: return "STEP Model";
                // Unlisted pair kinds give "Undefined" in both casings, since title-casing leaves
                // it unchanged.
                default: return "Undefined";
            }
        }

        /// <summary>
        /// True for exactly eight kinds: the top and bottom kinds of tenting, covering and
        /// plugging, plus the sideless filling and capping.
        /// </summary>
        public static bool IsViaStructureKind(TMechanicalLayerKind kind)
        {
            switch (kind)
            {
                case TMechanicalLayerKind.mlTentingTop:
                case TMechanicalLayerKind.mlTentingBottom:
                case TMechanicalLayerKind.mlCoveringTop:
                case TMechanicalLayerKind.mlCoveringBottom:
                case TMechanicalLayerKind.mlPluggingTop:
                case TMechanicalLayerKind.mlPluggingBottom:
                case TMechanicalLayerKind.mlFilling:
                case TMechanicalLayerKind.mlCapping:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only three pair kinds count here. The pair table lists no filling or capping pair, so
        /// those two via structure kinds have no counterpart in this check.
        /// </summary>
        public static bool IsViaStructurePairKind(TMechanicalLayerPairKind kind)
        {
            return kind == TMechanicalLayerPairKind.mlpTenting
                || kind == TMechanicalLayerPairKind.mlpCovering
                || kind == TMechanicalLayerPairKind.mlpPlugging;
        }
    }
}
