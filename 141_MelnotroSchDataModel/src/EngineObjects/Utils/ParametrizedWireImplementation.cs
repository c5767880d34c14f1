/*
 * Places the parameters of a parametrized wire at one end of the wire. The three position
 * overrides from the base group implementation all return the point chosen by GetStartingVertex.
 * That point is the end vertex with the smaller X, with ties going to the larger Y.
 * ResetAllSchParametersPosition reads the visible parameters other than Comment before the base
 * reset, then repositions each of them except the one with the largest Y. ResetParameterPosition
 * moves one auto-positioned parameter to the same point and sets it unrotated.
 */
using System;
using System.Linq;
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.StateComponents;
using Melnotro.Sch.DataModel.Utils;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public class ParametrizedWireImplementation : ParametrizedGroupImplementation
    {
        /// <summary>
        /// Kept with its concrete type so vertex state can be read; the base class receives the
        /// same object.
        /// </summary>
        private readonly SchParametrizedWire wire;

        public ParametrizedWireImplementation(SchParametrizedWire wire) : base(wire)

        {
            this.wire = wire;
        }

        protected override TLocation GetPointForParameters()
        {
            return GetStartingVertex();
        }

        protected override TLocation GetPointForAddedParameter()
        {
            return GetStartingVertex();
        }

        protected override TLocation GetPointForCreatedParameter(int parameterHeight)
        {
            return GetStartingVertex();
        }

        private TLocation GetStartingVertex()
        {
            var verticesCount = wire.GetState_VerticesCount();
            // A wire with no segment has no end to choose between, so the corner of its bounds is
            // used instead.
            if (verticesCount < 2)
            {
                return wire.BoundingRectangle().TopLeft();
            }

            // Vertex indices are 1-based, so index 1 is the first vertex and verticesCount is the
            // last; inner vertices are never considered.
            var vertex1 = wire.GetState_Vertex(1);
            var vertex2 = wire.GetState_Vertex(verticesCount);

            var bestVertex = vertex1;

            // Example: ends (100,0) and (50,10) give (50,10) because its X is smaller; ends (50,0)
            // and (50,10) also give (50,10) because of the larger Y.
            if (vertex2.X < vertex1.X || (vertex2.X == vertex1.X && vertex2.Y > vertex1.Y))
            {
                bestVertex = vertex2;
            }

            return bestVertex;
        }

        public override void ResetAllSchParametersPosition()
        {
            // The list is built before the base reset, so it is ordered by the positions the
            // parameters had before the reset. The Comment name is matched case-insensitively.
            var visibleParametersInInterestingOrder = GraphicalObject.GetSchDataObject().GetObjects<ISchParameter>(TLookupDepth.eLookupFirstLevel, TObjectId.eParameter)
                .Where(parameter => !parameter.GetState_Name().Equals("Comment", StringComparison.OrdinalIgnoreCase))
                .Where(parameter => !parameter.GetState_IsHidden())
                .OrderByDescending(o => o.GetState_Location().Y).ToList();

            base.ResetAllSchParametersPosition();

            // The first entry, the one with the largest earlier Y, is left where the base reset
            // put it.
            foreach (var parameter in visibleParametersInInterestingOrder.Skip(1))
            {
                parameter.RepositionParameter();
            }
        }

        public void ResetParameterPosition(ISchParameter parameter)
        {
            // Parameters placed by hand are not moved.
            if (!parameter.GetState_Autoposition())
            {
                return;
            }
            var startingVertex = GetPointForParameters();
            parameter.MoveToXY(startingVertex.X, startingVertex.Y);
            parameter.SetState_Orientation(TRotationBy90.eRotate0);
            parameter.UpDateFontFromOrientation();
        }
    }
}
