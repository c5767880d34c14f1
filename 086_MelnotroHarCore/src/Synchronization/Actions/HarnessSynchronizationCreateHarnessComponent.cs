/*
 * Adds a layout component for a wiring component and places a new layout connection point beside
 * it. The component is replicated and its connection point is built and positioned, then the
 * component is registered in the document. Execute copies data, resets ids and registers the id
 * pair before linking the connection point to the component and its pins by unique id. The
 * connection point's position comes from its bounding rectangle, the side with the most free sheet
 * space and the snap grid. It is then shifted upward while it would coincide with any existing
 * connection point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base;
using rt_basic;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;

using TCoordRect = Basic.TCoordRect;

namespace Melnotro.Har.Core.Synchronization.Actions
{
    /// <summary>
    /// Action for creating Harness Components. Harness Components utilize Harness Connectors.
    /// Additionally, each Harness Connector is wrapped in Harness Layout Connection Point.
    /// </summary>
    internal class HarnessSynchronizationCreateHarnessComponent : HarnessSynchronizationHarnessComponent
    {
        // The additional distance the Connection Point should be positioned from Harness Connector
        private static readonly int ConnectionPointAdditionalDistance = 2000000;
        /// <summary>
        /// Set by CreateConnectionPoint and read later by UpdateConnectionPointRelation, so it
        /// carries state between the two steps of Execute. It stays null when the prototype or its
        /// replica is missing.
        /// </summary>
        private ISchHarnessLayoutConnectionPoint connectionPoint;

        /// <summary>
        /// Constructor.
        /// </summary>
        public HarnessSynchronizationCreateHarnessComponent(IIdSynchronizer idSynchronizer, ISchDataHarnessComponent wiringObject,
            ISchHarnessDocument destinationDocument)
            : base(idSynchronizer, wiringObject, null, destinationDocument)
        {
        }

        /// <inheritdoc/>
        public override void Execute()
        {
            LayoutObject = ReplicateComponentWithConnectionPoints();

            if (LayoutObject is null)
            {
                Logger.Error("Cannot replicate Harness Component \"{0}\"", ((ISchDataObject)WiringDataComponent).GetUniqueId());
                return;
            }

            CopyDataFromWiringToLayout();
            ResetUniqueIdsOnLayoutObject();
            RegisterLayoutUniqueId();
            // Runs last because it stores the component's and pins' unique ids, which must already
            // be the reset values.
            UpdateConnectionPointRelation();

            Message = GetObjectDescription(LayoutObject) + " has been added";
        }

        private void UpdateConnectionPointRelation()
        {
            // Without a connection point or layout data, nothing is linked and the component stays
            // unconnected.
            if (connectionPoint is null || LayoutDataComponent is null)
            {
                return;
            }

            // Adds a connector entry keyed by the component's unique id. If none is returned, no
            // pins are recorded.
            var connectors = connectionPoint.AddConnector(((ISchDataObject)LayoutDataComponent).GetUniqueId());

            if (connectors is null)
            {
                return;
            }

            // Each pin of the layout component is listed under that connector by its unique id.
            foreach (var pin in GetDataHarnessPins(LayoutDataComponent))
            {
                connectors.AddPin(((ISchDataObject)pin).GetUniqueId());
            }
        }

        private ISchDataHarnessComponent ReplicateComponentWithConnectionPoints()
        {
            var data = ReplicateComponent(WiringDataComponent, out var replicatedComponent);

            // The connection point is created before the component is registered, and it reads the
            // replicated component's designator and bounding rectangle.
            CreateConnectionPoint(replicatedComponent);

            DestinationDocument.I_RegisterInDocument(replicatedComponent);

            return data;
        }

        private void CreateConnectionPoint(ISchHarnessComponent replicatedComponent)
        {
            // The global prototype is looked up for the document's unit system and then
            // replicated, so each component gets its own connection point.
            var connectionPointPrototype = ObjectsFactory.Instance.GetGlobalObject(TObjectId.eHarnessLayoutConnectionPoint,
                DestinationDocument.GetState_UnitSystem()) as ISchHarnessLayoutConnectionPoint;

            if (connectionPointPrototype is null)
            {
                return;
            }

            connectionPoint = connectionPointPrototype.I_Replicate_ForgetOriginal() as ISchHarnessLayoutConnectionPoint;

            if (connectionPoint is null)
            {
                return;
            }

            // Names the point by prefixing "CP_" to the component's designator text; for example,
            // designator J1 gives CP_J1.
            connectionPoint.SetState_Text("CP_" + replicatedComponent.GetState_Designator().GetState_Text());
            connectionPoint.SetState_Location(CalculateConnectionPointLocation(replicatedComponent));
            connectionPoint.ResetDesignatorPosition();

            DestinationDocument.I_RegisterInDocument(connectionPoint);
        }

        /// <summary>
        /// The horizontal side is chosen first by comparing the left gap with the gap to the
        /// sheet's right edge. A vertical side replaces it only if its gap is strictly larger. For
        /// example, on a 100 by 80 sheet with Left 20, Right 40, Bottom 30 and Top 50, the right
        /// gap is 60 against 20, so Right is chosen. The top gap is 30, which is not more than
        /// Bottom 30, so the else branch runs. Since 60 is not less than 30, Right stays.
        /// </summary>
        private TLocation CalculateConnectionPointLocation(ISchHarnessComponent replicatedComponent)
        {
            var direction = ConnectionPointDirection.Right;
            // Despite its name, this holds the gap on whichever horizontal side won, for the
            // vertical comparison below.
            var rightSpace = 0;
            var boundingRect = new BrVisibleChildrenNoParameter(replicatedComponent).Calculate();

            var distanceToSheetRight = Math.Abs(boundingRect.Right - DestinationDocument.GetState_SheetSizeX());

            if (boundingRect.Left < distanceToSheetRight)
            {
                rightSpace = distanceToSheetRight;
            }
            else
            {
                rightSpace = boundingRect.Left;
                direction = ConnectionPointDirection.Left;
            }

            var distanceToSheetTop = Math.Abs(boundingRect.Top - DestinationDocument.GetState_SheetSizeY());

            if (boundingRect.Bottom < distanceToSheetTop)
            {
                direction = rightSpace < distanceToSheetTop ? ConnectionPointDirection.Top : direction;
            }
            else
            {
                direction = rightSpace < boundingRect.Bottom ? ConnectionPointDirection.Bottom : direction;
            }

            var testConnectionPointLocation = new TLocation();

            switch (direction)
            {
                // Each case offsets the point outward by ConnectionPointAdditionalDistance from
                // the chosen edge and centres it along that edge. In the example above this gives
                // X = 40 plus the distance and Y = 30 + 20/2 = 40.
                case ConnectionPointDirection.Right:
                    testConnectionPointLocation = new TLocation
                    {
                        X = boundingRect.Right + ConnectionPointAdditionalDistance,
                        Y = boundingRect.Bottom + (Math.Abs(boundingRect.Top - boundingRect.Bottom) / 2)
                    };
                    break;

                case ConnectionPointDirection.Left:
                    testConnectionPointLocation = new TLocation
                    {
                        X = boundingRect.Left - ConnectionPointAdditionalDistance,
                        Y = boundingRect.Bottom + (Math.Abs(boundingRect.Top - boundingRect.Bottom) / 2)
                    };
                    break;

                case ConnectionPointDirection.Top:
                    testConnectionPointLocation = new TLocation
                    {
                        X = boundingRect.Left + (Math.Abs(boundingRect.Left - boundingRect.Right) / 2),
                        Y = boundingRect.Top + ConnectionPointAdditionalDistance
                    };
                    break;

                case ConnectionPointDirection.Bottom:
                    testConnectionPointLocation = new TLocation
                    {
                        X = boundingRect.Left + (Math.Abs(boundingRect.Left - boundingRect.Right) / 2),
                        Y = boundingRect.Bottom - ConnectionPointAdditionalDistance
                    };
                    break;
            }

            // Both coordinates are snapped to the document grid before the overlap check, so they
            // compare equal to snapped positions of existing points.
            var gridSize = DestinationDocument.GetState_SnapGridSize();
            testConnectionPointLocation.X = GeomUtils.SnapToGrid(testConnectionPointLocation.X, gridSize);
            testConnectionPointLocation.Y = GeomUtils.SnapToGrid(testConnectionPointLocation.Y, gridSize);

            return CheckConnectionPointOverlaps(testConnectionPointLocation, gridSize);
        }

        /// <summary>
        /// Moves the candidate up one grid step at a time until no existing connection point shares
        /// its exact location. The new point is not yet registered, so it is not in the set.
        /// </summary>
        private TLocation CheckConnectionPointOverlaps(TLocation location, int snapGridSize)
        {
            // Get all existing connection points positions
            var locations = CollectConnectionPointsLocations();
            var result = location;

            while (locations.Contains(result))
            {
                result.Y += snapGridSize;
            }

            return result;
        }

        private HashSet<TLocation> CollectConnectionPointsLocations()
        {
            var iterator = new SchDataIterator(DestinationDocument.GetSchDataObject());
            // Only first-level objects of the document are scanned, and the filter keeps only
            // layout connection points.
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(new TObjectSet(TObjectId.eHarnessLayoutConnectionPoint));

            var result = new HashSet<TLocation>();

            foreach (var dataObject in iterator)
            {
                if (dataObject is ISchDataHarnessLayoutConnectionPoint connectionPointDataObject)
                {
                    result.Add(connectionPointDataObject.GetLocation());
                }
            }

            return result;
        }

        /// <summary>
        /// Side of the component's bounding rectangle on which the connection point is placed.
        /// </summary>
        private enum ConnectionPointDirection
        {
            Top,
            Bottom,
            Left,
            Right
        }
    }
}
