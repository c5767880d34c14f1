/*
 * Reports an unconnected line. It describes the line by the lowest and highest locations among the
 * connection link's active junctions, both formatted in the schematic's display system. The
 * junctions are fetched each time Description runs, into pooled storage that is returned before
 * the method ends. The document path comes from the schematic passed in, not from the link.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Validation.Violations.Nets
{
    public class UnconnectedWire : SchViolation
    {
        private readonly ConnectionLink connectionLink;
        private readonly SchematicData schematic;

        public UnconnectedWire(TErrorKind errorKind, ConnectionLink connectionLink, SchematicData schematic) :
                base(errorKind, TConnectionCode.CC_NoReport, TConnectionCode.CC_NoReport)
        {
            this.connectionLink = connectionLink;
            this.schematic = schematic;
        }

        public override string Description()
        {
            // The scope collects the pooled objects handed out by GetJunctionsActive. The finally
            // block disposes it, so those objects go back to the pool even if the lookup or the
            // formatting throws.
            var pooledObjectScope = new PooledObjectsReturnScope();
            try
            {
                List<Junction> junctionsActive = connectionLink.GetJunctionsActive(schematic, ref pooledObjectScope);
                // Lowest and highest are chosen by the ordering of Point values; the lowest
                // becomes the first end in the message and the highest the second.
                Point pointOfLowestLocation = junctionsActive.MinBy(junction => junction.Location).Location;

                Point pointOfHighestLocation = junctionsActive.MaxBy(junction => junction.Location).Location;

                var system = schematic.GetDisplaySystem();
                string locationToHighestLocationString = GetLocationInCorrectForm(pointOfLowestLocation, system);
                string locationBetweenHighestAndLowestLocation = GetLocationInCorrectForm(pointOfHighestLocation, system);

                return $"Unconnected line ({locationToHighestLocationString}) To ({locationBetweenHighestAndLowestLocation})";
            }
            finally
            {
                pooledObjectScope.Dispose();
            }
        }

        /// <summary>
        /// Returns the path of the sheet where this violation was thrown.
        /// </summary>
        public override string DocumentPath()
        {
            // Uses the schematic supplied to the constructor, which is expected to be the one that
            // contains the connection link.
            return schematic.GetFilePath();
        }

        /// <summary>
        /// Returns all the objects that are affected by this violation, in the order by which they
        /// appear in the constructor.
        /// </summary>
        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return connectionLink;
            }
        }
    }
}
