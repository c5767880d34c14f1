/*
 * Reports two connections that carry the same net name in one document. Either connection may be
 * null, and every member below allows for that.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Rt_Schematic;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Nets;

public class DuplicateNets : SchViolation
{
    private readonly string netName;
    private readonly Connection connection1;
    private readonly Connection connection2;
    private readonly string documentPath;

    public DuplicateNets(TErrorKind errorKind, string netName, Connection connection1, Connection connection2, string documentPath) : base(errorKind,
        TConnectionCode.CC_NoReport, TConnectionCode.CC_NoReport)
    {
        this.netName = netName;
        this.connection1 = connection1;
        this.connection2 = connection2;
        this.documentPath = documentPath;
    }

    public override string Description() => "Duplicate Net Names " + netName;

    public override string DocumentPath() => documentPath;
    /// <summary>
    /// Yields only the non-null connections, so it can return zero, one or two items.
    /// </summary>
    public override IEnumerable<ICoreObject> AffectedObjects
    {
        get
        {
            if (connection1 != null)
            {
                yield return connection1;
            }
            if (connection2 != null)
            {
                yield return connection2;
            }
        }
    }

    /// <summary>
    /// The sort key is the net name followed by all junction locations of both connections in
    /// ascending order, so swapping the two set connections gives the same key.
    /// </summary>
    protected override string OrderByValue
    {
        get
        {
            // A null connection adds the point (0,0) for the first side and (1,1) for the second,
            // so each missing side still puts one point into the key.
            var connection1Junctions = connection1?.GetJunctions().Select(j => j.Location)
                                       ?? new List<Point> { new Point(0, 0) };
            var connection2Junctions = connection2?.GetJunctions().Select(j => j.Location)
                                       ?? new List<Point> { new Point(1, 1) };

            var junctions = connection1Junctions.Concat(connection2Junctions);

            var orderedJunctions = junctions.OrderBy(j => j).ToList();

            return netName + string.Concat(orderedJunctions);
        }
    }
}
