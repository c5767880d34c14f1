/*
 * Exposes a Teigha Region through IAcadRegion, mainly by exploding it into boundary entities.
 * Explode collects the exploded objects, wraps each Entity and records it in the base
 * ChildEntities. TrySortEntities then tries to chain lines and arcs end to start into one
 * connected sequence, using TryGetStartPoint and TryGetEndPoint for coordinates. Any other entity
 * type leaves the exploded order unchanged.
 */
using System;
using System.Collections.Generic;
using Melnotro.Dxf.Tools;
using RT_ExpImpDxf;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Melnotro.Dxf.EntityWrappers;

public class RegionWrapper : BaseEntityWrapper, IAcadRegion
{
    private readonly Region original;

    public RegionWrapper(Region original) : base(original)
    {
        this.original = original;
    }

    /// <summary>
    /// A zero-area region explodes nothing, so an empty list is returned.
    /// </summary>
    IAcadEntityList IAcadRegion.Explode()
    {        
        using DBObjectCollection tempCollection = new DBObjectCollection();
        // if Region is zero-dimensional then Explode throws an exception.
        // At the same time TD.Mgd has extremely strange behavior.
        // If your Region has a potential not-closed polyline on any side, then you should use Area to validate it.
        // https://sharptoolshelp.opendesign.com/2023/enu/index.html?TD_NetApiRef/Class_Teigha_DatabaseServices_Region.html
        if (original.Area != 0)
            original.Explode(tempCollection);

        List<IAcadEntity> entities = [];
        foreach (var dbObject in tempCollection)
        {
            // Only Entity results are wrapped and kept in ChildEntities; any other exploded object
            // is disposed here instead.
            if (dbObject is Entity ent)
            {
                ChildEntities.Add(ent);
                entities.Add(ent.WrapTypedEntity());
            }
            else
            {
                (dbObject as IDisposable)?.Dispose();
            }
        }

        return new AcadEntityList(TrySortEntities(entities));
    }

    /// <summary>
    /// Walks from the first entity, each time taking the entity whose start equals the current end.
    /// Example: A (0,0)-&gt;(1,0), B (1,1)-&gt;(0,0), C (1,0)-&gt;(1,1) in order A,B,C: A ends at
    /// C's start, C ends at B's start, giving A,C,B.
    /// </summary>
    private List<IAcadEntity> TrySortEntities(List<IAcadEntity> original)
    {
        if (original.Count == 0)
            return original;

        Dictionary<(double x, double y), IAcadEntity> pointToStartEntity = [];
        foreach (var entity in original)
        {
            if (!TryGetStartPoint(entity, out var startPoint))
                return original;
            // A shared start point would make the next link ambiguous, so sorting is abandoned.
            if (pointToStartEntity.ContainsKey(startPoint))
                return original;
            pointToStartEntity.Add(startPoint, entity);
        }

        IAcadEntity entityInSequence = original[0];
        List<IAcadEntity> sortedList = [entityInSequence];
        while (sortedList.Count != original.Count)
        {
            // Points match only on exact double equality of X and Y, so ends differing by rounding
            // break the chain and return the input order.
            if (TryGetEndPoint(entityInSequence, out var unprocessedEntityEndPoint) && 
                pointToStartEntity.TryGetValue(unprocessedEntityEndPoint, out IAcadEntity? entityToProcess) && 
                !sortedList.Contains(entityToProcess))
            {
                sortedList.Add(entityToProcess);
                entityInSequence = entityToProcess;
            }
            else
                return original;
        }

        return sortedList;
    }

    private bool TryGetStartPoint(IAcadEntity entity, out (double x, double y) startPoint)
    {
        startPoint = (0, 0);
        switch (entity.GetEntityName())
        {
            case "AcDbLine":
                var line = entity as IAcadLine;
                startPoint = (line.GetStartPointX(), line.GetStartPointY());
                return true;
            case "AcDbArc":
                var arc = entity as IAcadArc;
                startPoint = (arc.GetStartPointX(), arc.GetStartPointY());
                return true;
            default: return false;
        }
    }
    
    private bool TryGetEndPoint(IAcadEntity entity, out (double x, double y) endPoint)
    {
        endPoint = (0, 0);
        switch (entity.GetEntityName())
        {
            case "AcDbLine":
                var line = entity as IAcadLine;
                endPoint = (line.GetEndPointX(), line.GetEndPointY());
                return true;
            case "AcDbArc":
                var arc = entity as IAcadArc;
                endPoint = (arc.GetEndPointX(), arc.GetEndPointY());
                return true;
            default: return false;
        }
    }
}
