/*
 * Controls how one kind of board object, such as pads or vias, is drawn. A per-object draw mode
 * makes it hidden, draft or full, and a per-layer opacity sets its transparency. Each subclass
 * supplies only the object ID and display name; all behaviour sits in the base. Visibility and
 * draft mode share the cached IsDraft flag, so hiding and reshowing an object keeps its draft
 * choice. Opacity is spread over every board layer except the one whose number equals
 * DefaultRouteGuideMechanicalLayer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using RT_PCB;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models
{
    public abstract class ObjectVisibilityModelBase : VisibilityModelBase
    {
        protected const string PadsVisibilityName = "Pads";
        protected const string ViasVisibilityName = "Vias";
        protected const string TracksVisibilityName = "Tracks";
        protected const string ArcsVisibilityName = "Arcs";
        protected const string PolygonsVisibilityName = "Polygons";
        protected const string RegionsVisibilityName = "Regions";
        protected const string FillsVisibilityName = "Fills";
        protected const string TextsVisibilityName = "Texts";
        protected const string RoomsVisibilityName = "Rooms";
        protected const string DimensionsVisibilityName = "Dimensions";
        protected const string CoordinatesVisibilityName = "Coordinates";
        protected const string ThreeDBodyVisibilityName = "3D Body";
        /// <summary>
        /// Holds the same value as the route guide constant in MechanicalLayerModel, written in
        /// hex; the layer with that number is left out of opacity reads and writes.
        /// </summary>
        private const uint DefaultRouteGuideMechanicalLayer = 0x00007FFF;
        private readonly TObjectId objectId;

        public ObjectVisibilityModelBase(BoardModel model, TObjectId objectId, string name) : base(model, name)
        {
            this.objectId = objectId;
        }

        /// <summary>
        /// Visible means any draw mode other than hidden. Showing restores draft when IsDraft is
        /// true, and full when it is false or not yet read; hiding sets hidden. Both branches
        /// refresh and mark the board modified.
        /// </summary>
        public override bool IsVisible
        {
            get
            {
                return Board.GraphicalConfiguration.GetState_PrimDrawMode(objectId) != TDrawModeEx.eViewDrawHidden;
            }
            set
            {
                if (value)
                {
                    Board.GraphicalConfiguration.SetState_PrimDrawMode(objectId, (IsDraft == true) ? TDrawModeEx.eViewDrawDraft : TDrawModeEx.eViewDrawFull);
                }
                else
                {
                    Board.GraphicalConfiguration.SetState_PrimDrawMode(objectId, TDrawModeEx.eViewDrawHidden);
                }

                Board.RefreshViewAndSetModified();
            }
        }

        /// <summary>
        /// Re-evaluated on each access, so it follows layers added to or removed from the board.
        /// </summary>
        private IEnumerable<IPCB_LayerObject> BoardGetAllAppropriateLayers
        {
            get { return Board.GetAllLayers().Where(layer => ((RT_PCB.TV7_LayerWrapper)layer.V7_LayerID()).Number() != DefaultRouteGuideMechanicalLayer); }
        }

        /// <summary>
        /// The getter reports the highest opacity over the layers, e.g. 0.4, 0.9 and 0.6 read as
        /// 0.9; IsMixed tells whether they differ. The setter writes one value to every layer, then
        /// refreshes through DelayedInvoke without marking the board modified.
        /// </summary>
        public override float Opacity
        {
            get
            {
                return BoardGetAllAppropriateLayers.Max(layer => Board.GraphicalConfiguration.GetState_LayerOpacity(layer.V7_LayerID(), objectId));
            }
            set
            {
                foreach (IPCB_LayerObject layer in BoardGetAllAppropriateLayers)
                {
                    Board.GraphicalConfiguration.SetState_LayerOpacity(layer.V7_LayerID(), objectId, value);
                }

                DelayedInvoke.Execute(Board.RefreshView);
            }
        }

        public override bool DraftMode
        {
            get
            {
                // The first read looks up the draw mode and caches whether it is draft in IsDraft;
                // later reads return the cache.
                return IsDraft ??
                  (IsDraft = (Board.GraphicalConfiguration.GetState_PrimDrawMode(objectId) == TDrawModeEx.eViewDrawDraft)).Value;
            }
            set
            {
                // The choice is stored even while the object is hidden. The draw mode changes only
                // when visible, and the IsVisible setter applies the stored choice on the next
                // show.
                IsDraft = value;

                if (IsVisible)
                {
                    Board.GraphicalConfiguration.SetState_PrimDrawMode(objectId, value ? TDrawModeEx.eViewDrawDraft : TDrawModeEx.eViewDrawFull);
                    Board.RefreshViewAndSetModified();
                }
            }
        }


        /// <summary>
        /// True when any layer's opacity differs from the first layer's by more than 0.001: 0.5 and
        /// 0.5005 are not mixed, but 0.5 and 0.502 are. With no layers or one layer it returns
        /// false.
        /// </summary>
        public override bool IsMixed
        {
            get
            {
                float? first = null;
                foreach (IPCB_LayerObject layer in BoardGetAllAppropriateLayers)
                {
                    if (first == null)
                    {
                        first = Board.GraphicalConfiguration.GetState_LayerOpacity(layer.V7_LayerID(), objectId);
                    }
                    else
                    {
                        if (Math.Abs(Board.GraphicalConfiguration.GetState_LayerOpacity(layer.V7_LayerID(), objectId) - first.Value) > 0.001)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }
    }

    public class PadsVisibility : ObjectVisibilityModelBase
    {
        public PadsVisibility(BoardModel model) : base(model, TObjectId.ePadObject, PadsVisibilityName)
        {
        }
    }

    public class ViasVisibility : ObjectVisibilityModelBase
    {
        public ViasVisibility(BoardModel model) : base(model, TObjectId.eViaObject, ViasVisibilityName)
        {
        }
    }

    public class ArcsVisibility : ObjectVisibilityModelBase
    {
        public ArcsVisibility(BoardModel model) : base(model, TObjectId.eArcObject, ArcsVisibilityName)
        {
        }
    }

    public class TracksVisibility : ObjectVisibilityModelBase
    {
        public TracksVisibility(BoardModel model) : base(model, TObjectId.eTrackObject, TracksVisibilityName)
        {
        }
    }

    public class PolygonsVisibility : ObjectVisibilityModelBase
    {
        public PolygonsVisibility(BoardModel model) : base(model, TObjectId.ePolyObject, PolygonsVisibilityName)
        {
        }
    }

    public class RegionsVisibility : ObjectVisibilityModelBase
    {
        public RegionsVisibility(BoardModel model) : base(model, TObjectId.eRegionObject, RegionsVisibilityName)
        {
        }
    }

    public class FillsVisibility : ObjectVisibilityModelBase
    {
        public FillsVisibility(BoardModel model) : base(model, TObjectId.eFillObject, FillsVisibilityName)
        {
        }
    }

    public class TextsVisibility : ObjectVisibilityModelBase
    {
        public TextsVisibility(BoardModel model) : base(model, TObjectId.eTextObject, TextsVisibilityName)
        {
        }
    }

    public class RoomsVisibility : ObjectVisibilityModelBase
    {
        public RoomsVisibility(BoardModel model) : base(model, TObjectId.eRuleObject, RoomsVisibilityName)
        {
        }
    }

    public class DimensionsVisibility : ObjectVisibilityModelBase
    {
        public DimensionsVisibility(BoardModel model) : base(model, TObjectId.eDimensionObject, DimensionsVisibilityName)
        {
        }
    }

    public class CoordinatesVisibility : ObjectVisibilityModelBase
    {
        public CoordinatesVisibility(BoardModel model) : base(model, TObjectId.eCoordinateObject, CoordinatesVisibilityName)
        {
        }
    }

    public class ThreeDBodyVisibility : ObjectVisibilityModelBase
    {
        public ThreeDBodyVisibility(BoardModel model) : base(model, TObjectId.eComponentBodyObject, ThreeDBodyVisibilityName)
        {
        }
    }
}
