using System.Collections.Generic;
using LinearAlgebra.Matricies;
using LinearAlgebra.Vertors;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    #region "Helper data structs used in internal PCB data context class"

    /// <summary>
    /// Service for providing design data
    /// </summary>
    public interface IDesignData
    {
        /// <summary>
        /// Dictionary of component types present on the board, indexed by their designator ( = pcb footprint name)
        /// </summary>
        IEnumerable<BoardComponentType> ComponentTypes { get; set; }

        /// <summary>
        /// List of holes present on the board
        /// </summary>
        IEnumerable<BoardHole> Holes { get; }

        /// <summary>
        /// List of cutouts present on the board
        /// </summary>
        IEnumerable<BoardCutout> Cutouts { get; }


        /// <summary>
        /// Returns a component type present on the board
        /// </summary>
        /// <param name="id">A designator of the component type</param>
        /// <returns>BoardComponentType instance</returns>
        BoardComponentType GetComponentTypeById(string id);

        /// <summary>
        /// Returns list of component types that dont have failed designators
        /// </summary>
        /// <param name="variantId">An identifier of the board variant</param>
        /// <returns>BoardComponentType instances</returns>
        IEnumerable<BoardComponentType> GetComponentTypesForBoardVariant(string variantId, out List<string> failedDesignators);

        /// <summary>
        /// Returns a component present on the board
        /// </summary>
        /// <param name="id">A designator of the component</param>
        /// <returns>BoardComponent instance</returns>
        BoardComponent GetComponentById(string id);

        /// <summary>
        /// Returns a board object even by a uniqueID when designator is not null 
        /// </summary>
        /// <param name="designator">A designator</param>
        /// <param name="uniqueID">unique component ID, can be null</param>
        /// <returns>BoardObject instance</returns>
        BoardObject GetBoardObjectByDesignator(string designator, string uniqueID = null);


        IEnumerable<Board3dBodyModelData> GetAll3dBodyModels(bool include3dbodies = true);

        IEnumerable<Board3dBodyModelData> GetAll3dBodyModels(double minimalHeight, bool include3dbodies = true);


        /// <summary>
        /// Offsets of copper layers, keyed by layer name.
        /// </summary>
        Dictionary<string, int> CopperLayersOffsets { get; set; }

        /// <summary>
        /// Units in which all dimensions are given / What dimensions are
        /// </summary>
        BoardUnitType Unit { get; set; }

        /// <summary>
        /// Thickness of the board (Z dimension)
        /// </summary>
        int BoardThickness { get; }

        /// <summary>
        /// Geometrical shape forming board contour (composed of segments)
        /// </summary>
        ComplexShape BoardOutline { get; }

        List<SplitLine> BoardSplitLines { get; set; }

        /// <summary>
        /// Regions keyed by name or id; a duplicate key cannot be stored.
        /// </summary>
        Dictionary<string, BoardRegion> BoardRegions { get; set; }

        List<BendingLine> BoardBendingLines { get; set; }

        List<BoardArea> BoardAreas { get; set; }

        /// <summary>
        /// State of the 'workflow' (what is supported by users in client application at this time)
        /// </summary>
        WorkflowState WorkflowState { get; set; }

        /// <summary>
        /// History of the design, serialized through IDataSerializationService.
        /// </summary>
        HistoryRecord[] HistoryRecords { get; set; }

        /// <summary>
        /// Translation from ECAD coord system to MCAD coordinate system
        /// </summary>
        BoardPoint CoordinateSystemTranslation { get; set; }

        string DesignFileName { get; set; }

        string DesignVariantId { get; set; }

        string DesignVariantName { get; set; }

        /// <summary>
        /// Copies the design so the copy can be compared against or changed without touching this
        /// instance.
        /// </summary>
        IDesignData Clone();

        Dictionary<string, BoardNet> BoardNets { get; set; }

        #region "advanced board data - Copper"

        List<BoardCopperLayer> CopperLayers { get; set; }

        List<BoardLayer> BoardLayers { get; set; }

        List<BoardCopperRegion> CopperRegions { get; set; }

        /// <summary>
        /// Tracks and Vias are arrays and may be null when copper was not exported.
        /// </summary>
        BoardTrack[] Tracks { get; set; }

        BoardVia[] Vias { get; set; }

        LayersExportMode LayersExportMode { get; set; }

        /// <summary>
        /// Flags listing which copper kinds were exported; NoCopper means none.
        /// </summary>
        BoardCopperExportFeatures CopperExportFeatures { get; set; }

        BoardCollaborationFlags CollaborationFlags { get; set; }
        bool HasHatchedCopperPolygons { get; set; }

        /// <summary>
        /// Packed color value; BoardCoreColor and BoardCoreOpacity are optional, and null means not
        /// set.
        /// </summary>
        uint BoardColor { get; set; }

        uint? BoardCoreColor { get; set; }

        float? BoardCoreOpacity { get; set; }
        #endregion

        BoardVariants Variants { get; set; }
        BoardPoint BoardOrigin { get; set; }
        /// <summary>
        /// Offset between the MCAD and ECAD origins, kept apart from BoardOrigin.
        /// </summary>
        BoardPoint BoardOffsetMcadToEcadOrigin { get; set; }

        // designs minimal 3dbodies height threshold, with greater separation workload will be minimized
        int MinimalHeightComponentsShown { get; set; }

        /// <summary>
        /// Messages gathered while building the design.
        /// </summary>
        List<string> Messages { get; set; }
        bool IsRF20Design { get; set; }
    }
    #endregion
}
