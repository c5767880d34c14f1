/*
 * Brings schematic data up to model minor version 2. It maps the sheet's display unit to metric or
 * imperial, then walks the sheet's children recursively. Out-of-range enumeration values on
 * parameters, arcs, ellipses, polylines and polygons are reset to defaults, and blankets stored as
 * two corners are completed into four vertices.
 */
using System;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using Basic;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Migration;

public class MigrationMinorV2 : IMigration
{
    public int ExpectedModelMinorVersion => 2;

    #region Migration
    public static TUnit MigrateTUnit(TUnit unit)
    {
        switch (unit)
        {
            case TUnit.eImperial:
            case TUnit.eMetric:
                return unit;
            case TUnit.eImperialAndMetric:
            case TUnit.eMetricAndImperial:
            case TUnit.eMils:
                return TUnit.eImperial;
            // The listed units stay as they are or become imperial; any other value, unknown ones
            // included, becomes metric. For example, eMils maps to eImperial.
            default:
                return TUnit.eMetric;
        }
    }

    public static void Fix(ISchDataPolyline polyline)
    {
        // Runs the polygon line-style fix as well, so a polyline gets both checks.
        Fix((ISchDataPolygon)polyline);
        if (!polyline.GetLineShapeSize().IsInRange())
            polyline.SetLineShapeSize(TSize.eSmall);
    }
    #endregion

    public void Process(SchDataSheet sheet)
    {
        sheet.SetDisplayUnit(MigrateTUnit(sheet.GetDisplayUnit()));

        Process(sheet as ISchDataContainer);
    }

    public void Process(ISchDataContainer container)
    {
        for (int i = 0, iCount = container.Count(); i < iCount; ++i)
        {
            var child = container.GetAt(i);

            switch (child)
            {
                case ISchDataParameter parameter:
                    Fix(parameter);
                    break;
                case ISchDataBlanket blanket:
                    Fix(blanket);
                    break;
                case ISchDataArc arc:
                    Fix(arc);
                    break;
                case ISchDataEllipse ellipse:
                    Fix(ellipse);
                    break;
                // Polylines are matched before polygons so they also get the line-shape check, and
                // a child that matches an earlier case is not recursed into as a container.
                case ISchDataPolyline polyline:
                    Fix(polyline);
                    break;
                case ISchDataPolygon polygon:
                    Fix(polygon);
                    break;
                case ISchDataContainer subContainer:
                    Process(subContainer);
                    break;
            }
        }
    }

    #region Migration
    private static void Fix(ISchDataParameter parameter)
    {
        if (!parameter.GetParamType().IsInRange())
            parameter.SetParamType(TParameterType.eParameterType_String);
    }

    private static void Fix(ISchDataBlanket blanket)
    {
        var vertices = blanket.GetVertices();
        // Blankets with more than four vertices, or with three, one or none, are left unchanged.
        if (vertices.Count() > 4)
            return;

        if (vertices.Count() == 4)
        {
            var loc2 = vertices.GetLocation(1);
            var loc4 = vertices.GetLocation(3);

            // Positions count from 1. When vertex 1 equals vertex 2 and vertex 3 equals vertex 4,
            // the rectangle was held as two corners, so vertices 2 and 4 are rebuilt as the
            // missing corners.
            if (loc2.Equals(vertices.GetLocation(2)) && loc4.Equals(vertices.GetLocation(4)))
            {
                var loc = new TLocation { X = loc4.X, Y = loc2.Y };
                vertices.SetLocation(2, loc);
                loc = new TLocation { X = loc2.X, Y = loc4.Y };
                vertices.SetLocation(4, loc);
            }
        }
        else if (vertices.Count() == 2)
        {
            var loc2 = vertices.GetLocation(1);
            var loc4 = vertices.GetLocation(2);

            // For example, corners (0,0) and (10,5) gain (10,0) at position 2 and (0,5) at
            // position 4, giving (0,0), (10,0), (10,5), (0,5).
            var loc = new TLocation { X = loc4.X, Y = loc2.Y };
            vertices.Insert(2, loc);
            loc = new TLocation { X = loc2.X, Y = loc4.Y };
            vertices.Insert(4, loc);

            // The owning SchBlanket is resynchronised because the vertex count changed underneath
            // it.
            if (blanket.GetOwner() is SchBlanket asBlanket)
                asBlanket.SynchronizeLocationCountFromInner();
        }
    }

    private static void Fix(ISchDataArc arc)
    {
        if (!arc.GetLineWidth().IsInRange())
            arc.SetLineWidth(TSize.eSmall);
    }

    private static void Fix(ISchDataEllipse ellipse)
    {
        if (!ellipse.GetLineWidth().IsInRange())
            ellipse.SetLineWidth(TSize.eSmall);
    }

    private static void Fix(ISchDataPolygon polygon)
    {
        if (!polygon.GetLineStyle().IsInRange())
            polygon.SetLineStyle(TLineStyle.eLineStyleSolid);
    }
    #endregion
}
