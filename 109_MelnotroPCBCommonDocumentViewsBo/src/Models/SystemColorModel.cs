/*
 * Describes the system color entries of a board. Each model exposes up to two colors, a visibility
 * flag and whether it may be hidden, and writes changes through the board's system options or
 * graphical configuration. The base supplies defaults that subclasses override: no first color
 * (reading 0), always visible and not hideable. GetSystemColors builds a fresh set of models on
 * each call, in a fixed order.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using PCB;
using RT_PCB;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models
{
    public abstract class SystemColorModel
    {
        protected readonly BoardModel Board;
        private const string DefaultColorForNewNetsName = "Connection Lines";
        private readonly string name;

        [ExcludeFromCodeCoverage]
        public static List<SystemColorModel> GetSystemColors(BoardModel boardModel)
        {
            // The connect layer gets the fixed name "Connection Lines"; the other layer-based
            // entries take their layers' names. WorkspaceStartEndColorModel appears twice, once
            // with false and once with true.
            return new List<SystemColorModel>
            {
                new LayerSystemColorModel(boardModel,boardModel.GetLayerByConstant(TLayerConstant.cConnectLayer),DefaultColorForNewNetsName),
                new SelectionAndHighlightColorModel(boardModel),
                new LayerSystemColorModel(boardModel, boardModel.GetLayerByConstant(TLayerConstant.eLayerConstantBoardOutlineColor)),
                new LayerSystemColorModel(boardModel,boardModel.GetLayerByConstant(TLayerConstant.eLayerConstantJumperColor)),
                new OriginMarkerColorModel(boardModel),
                new ComponentReferencePointColorModel(boardModel), 
                new ThreeDBodyReferencePointColorModelReference(boardModel), 
                new ThreeDBodyReferencePointColorModelCustom(boardModel),
                new DrcErrorMarkersColorModel(boardModel,boardModel.GetLayerByConstant(TLayerConstant.cDRCErrorLayer)),
                new ViolationMarkersColorModel(boardModel,boardModel.GetLayerByConstant(TLayerConstant.cDRCDetailLayer)),
                new BoardLineAreaColorModel(boardModel),
                new SheetLineAreaColorModel(boardModel),
                new WorkspaceStartEndColorModel(boardModel, false),
                new WorkspaceStartEndColorModel(boardModel, true),
                new FirstSecondDimensionLineColorModel(boardModel),
                new AreaTouchRectangleSelectionColorModel(boardModel),
                new ComparisonNotChangedModifiedColorModel(boardModel),
                new ComparisonAddedRemovedColorModel(boardModel),
            };
        }

        public SystemColorModel(BoardModel boardModel, string name)
        {
            Board = boardModel;
            this.name = name;
        }

        /// <summary>
        /// The setter discards the value and the getter returns 0, so entries with HasColor1 false
        /// have no first color.
        /// </summary>
        public virtual uint Color1
        {
            get { return 0; }
            set { }
        }

        public abstract uint Color2 { get; set; }

        public virtual bool HasColor1 => false;

        /// <summary>
        /// Base entries always read as visible and ignore hide requests; CanBeHidden stays false
        /// for them.
        /// </summary>
        public virtual bool IsVisible
        {
            get { return true; }
            set { }
        }

        public virtual bool CanBeHidden => false;

        public string Name => name;
    }
    
    public class LayerSystemColorModel : SystemColorModel
    {
        private static readonly V7_Layer v7highlightLayer = new V7_Layer(TV6_Layer.eV6_HighlightLayer);
        private readonly V7_Layer layer;

        /// <summary>
        /// An empty or null name falls back to the layer's own name.
        /// </summary>
        public LayerSystemColorModel(BoardModel boardModel, IPCB_LayerObject layer, string name = "")
            : base(boardModel, string.IsNullOrEmpty(name) ? layer.GetState_LayerName() : name)
        {   
            this.layer = new V7_Layer(layer.V7_LayerID());
        }

        /// <summary>
        /// The color lives in system options and its setter only refreshes the view, while
        /// visibility changes in IsVisible also mark the board modified.
        /// </summary>
        public override uint Color2
        {
            get { return Board.SystemOptions.GetState_LayerColors_V7(layer.Data); }
            set
            {
                Board.SystemOptions.SetState_LayerColors_V7(layer.Data, value);
                Board.RefreshView();
            }
        }

        public override bool IsVisible
        {
            get { return Board.GraphicalConfiguration.GetState_ToggleLayers(layer.Data); }
            set
            {
                Board.GraphicalConfiguration.SetState_ToggleLayers(layer.Data, value);
                Board.RefreshViewAndSetModified();
            }
        }

        /// <summary>
        /// Every layer can be hidden except the highlight layer, compared by V7 ID.
        /// </summary>
        public override bool CanBeHidden => layer.ID != v7highlightLayer.ID;
    }
    
    /// <summary>
    /// Color1 is the select layer's color and Color2 is the separate highlight color from system
    /// options, so one entry carries both.
    /// </summary>
    public class SelectionAndHighlightColorModel : SystemColorModel
    {
        private const string DefaultColorForSelectionHighlightName = "Selection / Highlight";
        private readonly V7_Layer selectionLayer;

        public SelectionAndHighlightColorModel(BoardModel boardModel) : base(boardModel, DefaultColorForSelectionHighlightName)
        {
            var selLayerObj = boardModel.GetLayerByConstant(TLayerConstant.eLayerConstantSelectColor);
            selectionLayer = new V7_Layer(selLayerObj.V7_LayerID());
        }

        public override uint Color1
        {
            get
            {
                return Board.SystemOptions.GetState_LayerColors_V7(selectionLayer.Data);
            }
            set
            {
                Board.SystemOptions.SetState_LayerColors_V7(selectionLayer.Data, value);
                Board.RefreshView();
            }
        }

        public override bool HasColor1 => true;

        public override uint Color2
        {
            get
            {
                return Board.SystemOptions.GetState_HighlightColor();
            }
            set
            {
                Board.SystemOptions.SetState_HighlightColor(value);
                Board.RefreshView();
            }
        }

        public override bool CanBeHidden => false;
    }

    /// <summary>
    /// Color1 holds the board line color and Color2 the board area color; setting either one only
    /// refreshes the view.
    /// </summary>
    public class BoardLineAreaColorModel : SystemColorModel
    {
        private const string BoardLineAreaColorName = "Board Line / Area";

        public BoardLineAreaColorModel(BoardModel boardModel) : base(boardModel, BoardLineAreaColorName)
        {
        }

        public override uint Color1
        {
            get
            {
                return Board.SystemOptions.GetState_BoardLineColor();
            }
            set
            {
                Board.SystemOptions.SetState_BoardLineColor(value);
                Board.RefreshView();
            }
        }

        public override bool HasColor1 => true;

        public override uint Color2
        {
            get
            {
                return Board.SystemOptions.GetState_BoardAreaColor();
            }
            set
            {
                Board.SystemOptions.SetState_BoardAreaColor(value);
                Board.RefreshView();
            }
        }
    }
}
