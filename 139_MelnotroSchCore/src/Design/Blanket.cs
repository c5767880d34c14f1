/*
 * Models a closed polygon outline made of sections, and keeps four separate lists with the ids of
 * directive objects, connections, parts and sheet symbols linked to it. The vertex constructor
 * turns n points into n sections joined end to end. The bounding box, the on-edge and inside tests
 * and the snapping points all read that section list. Move, rotate and mirror transform every
 * section; rotate and mirror then recompute Location as the lowest X and lowest Y among the
 * section start points. Each link list ignores duplicate connects, and its bulk disconnect hands
 * the live list to the caller and starts a new empty one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using SCH;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Design;

/// <summary>
/// This class represents blanket which is a section line, used to assign property to be <see cref="SchData.Area"/>
/// </summary>
public class Blanket : SchematicObject, IBoundingBox
{
    /// <summary>
    /// Wrapper for SCH_DATA that represents SCH Blanket.
    /// </summary>
    new public ISchDataBlanket SchData => base.SchData as ISchDataBlanket;

    /// <summary>
    /// Each section's second point is the next section's first point, so the start points alone
    /// list every vertex once. BoundingBox and UpdateLocation rely on this.
    /// </summary>
    private readonly List<Section> sections = new();
    /// <summary>
    /// Not readonly because DisconnectDirectiveObjects replaces this list with a new empty one. The
    /// three lists below are handled the same way.
    /// </summary>
    private List<Layer2Id> directiveObjectsIds = [];

    private List<Layer2Id> connectionsIds = [];

    private List<Layer2Id> partsIds = [];

    private List<Layer2Id> sheetSymbolsIds = [];

    public Blanket(Layer2Id id)
        : base(id)
    { }

    /// <summary>
    /// Creates Blanket from its vertices, closing the outline from the last vertex back to the first one.
    /// </summary>
    /// <param name="id">Blanket id</param>
    /// <param name="vertices">List of vertices that describes Blanket.</param>
    public Blanket(Layer2Id id, List<Point> vertices)
        : base(id)
    {
        // Four vertices is the minimum because n vertices yield n sections, so three points are
        // rejected.
        if (vertices.Count < 4)
            throw new ArgumentException("Blanket can't be created without at least four Sections.");

        // Joins consecutive vertices, so A, B, C, D gives A-B, B-C and C-D. Each section gets a
        // newly created id.
        for (var i = 0; i < vertices.Count - 1; i++)
            this.sections.Add(new Section(Layer2Id.Create(), vertices[i], vertices[i + 1]));
        // The closing edge runs from the last vertex back to the first (D-A), so the outline has
        // exactly as many sections as vertices.
        this.sections.Add(new Section(Layer2Id.Create(), vertices[^1], vertices[0]));
    }

    public Blanket(Blanket blanket)
        : base(blanket)
    {
        // Each section is rebuilt through its copy constructor rather than shared by reference.
        // The id lists below copy their entries into this object's own lists.
        foreach (var section in blanket.sections)
            this.sections.Add(new Section(section));

        this.directiveObjectsIds.AddRange(blanket.directiveObjectsIds);
        this.connectionsIds.AddRange(blanket.connectionsIds);
        this.partsIds.AddRange(blanket.partsIds);
        this.sheetSymbolsIds.AddRange(blanket.sheetSymbolsIds);
    }

    public Box2 BoundingBox()
    {
        // Takes the min and max over the section start points, which cover every vertex. For
        // example, (0,0), (10,0), (10,5), (0,5) gives the box (0,0)-(10,5). With no sections, as
        // after the id-only constructor, LINQ Min throws InvalidOperationException.
        var min = new Point(this.sections.Min(s => s.GetPoint1().X),
            this.sections.Min(s => s.GetPoint1().Y));
        var max = new Point(this.sections.Max(s => s.GetPoint1().X),
            this.sections.Max(s => s.GetPoint1().Y));
        return new Box2(min, max);
    }

    public IReadOnlyList<Section> GetSections() => this.sections;

    public IReadOnlyList<Layer2Id> GetDirectiveObjectsIds() => this.directiveObjectsIds;

    public IReadOnlyList<Layer2Id> GetConnectionsIds() => this.connectionsIds;

    public IReadOnlyList<Layer2Id> GetPartsIds() => this.partsIds;

    public IReadOnlyList<Layer2Id> GetSheetSymbolsIds() => this.sheetSymbolsIds;

    public void ConnectDirectiveObject(Layer2Id directiveObjectId)
    {
        // Connecting an id that is already present does nothing, so each id appears at most once.
        // The same rule holds for connections, parts and sheet symbols below.
        if (!this.directiveObjectsIds.Contains(directiveObjectId))
            this.directiveObjectsIds.Add(directiveObjectId);
    }

    public bool DisconnectDirectiveObject(Layer2Id directiveObjectId) => this.directiveObjectsIds.Remove(directiveObjectId);

    public List<Layer2Id> DisconnectDirectiveObjects()
    {
        // Returns the current list object itself and swaps in a new one. The caller then owns the
        // returned ids, and later connects don't change them. The other bulk Disconnect methods
        // work the same way.
        var result = this.directiveObjectsIds;
        this.directiveObjectsIds = new List<Layer2Id>();
        return result;
    }

    public void ConnectConnection(Layer2Id connectionId)
    {
        if (!this.connectionsIds.Contains(connectionId))
            this.connectionsIds.Add(connectionId);
    }

    public bool DisconnectConnection(Layer2Id connectionId) => this.connectionsIds.Remove(connectionId);

    public List<Layer2Id> DisconnectConnections()
    {
        var result = this.connectionsIds;
        this.connectionsIds = new List<Layer2Id>();
        return result;
    }

    public void ConnectPart(Layer2Id partId)
    {
        if (!this.partsIds.Contains(partId))
            this.partsIds.Add(partId);
    }

    public bool DisconnectPart(Layer2Id partId) => this.partsIds.Remove(partId);

    public List<Layer2Id> DisconnectParts()
    {
        var result = this.partsIds;
        this.partsIds = new List<Layer2Id>();
        return result;
    }

    public void ConnectSheetSymbol(Layer2Id sheetSymbolId)
    {
        if (!this.sheetSymbolsIds.Contains(sheetSymbolId))
            this.sheetSymbolsIds.Add(sheetSymbolId);
    }

    public bool DisconnectSheetSymbol(Layer2Id sheetSymbolId) => this.sheetSymbolsIds.Remove(sheetSymbolId);

    public List<Layer2Id> DisconnectSheetSymbols()
    {
        var result = this.sheetSymbolsIds;
        this.sheetSymbolsIds = new List<Layer2Id>();
        return result;
    }

    public bool DoesPointLieOnBlanketSection(Point point, int proximityDelta = 0)
    {
        foreach (var section in this.sections)
        {
            // Stops at the first section whose Contains accepts the point with the given
            // proximityDelta. An outline with no sections returns false.
            if (section.Contains(point, proximityDelta))
                return true;
        }

        return false;
    }

    public bool IsPointPartOfBlanket(Point point)
    {
        // Unlike the edge test above, this checks the point against the polygon formed by the
        // sections.
        return MathematicalOperations.IsPointInsidePolygon(point, this.sections, true);
    }

    public override void Accept(IObjectVisitor visitor)
    {
        if (visitor is ISchObjectVisitor schVisitor)
            schVisitor.Visit(this);
    }

    public override void MoveBy(int dx, int dy)
    {
        // base.MoveBy handles the object's own state; each section is then shifted here by the
        // same dx and dy.
        base.MoveBy(dx, dy);
        foreach (var section in this.sections)
            section.MoveBy(dx, dy);
    }

    public override void Rotate(Point centerPoint, Rt_Schematic.TRotationBy90 rotation)
    {
        // Each section is transformed on its own. Location is then recomputed from the new
        // vertices rather than transformed, so it stays at the lowest X and lowest Y.
        foreach (var section in this.sections)
            section.Rotate(centerPoint, rotation);

        UpdateLocation();
    }

    public override void Mirror(Point axis)
    {
        foreach (var section in this.sections)
            section.Mirror(axis);

        UpdateLocation();
    }

    protected override void GetSnappingPoints(IHotSpotArray array)
    {
        // With no sections the base snapping points are used. Otherwise both ends of every section
        // are added, so each vertex is listed twice: once as a start point and once as an end
        // point.
        if (this.sections.Count == 0)
        {
            base.GetSnappingPoints(array);
        }
        else
        {
            foreach (var section in this.sections)
            {
                array.AddSingleLocation(section.GetPoint1().ToLocation());
                array.AddSingleLocation(section.GetPoint2().ToLocation());
            }
        }
    }

    private void UpdateLocation()
    {
        // An outline with no sections leaves Location unchanged.
        if (this.sections.Count == 0)
            return;

        // Seeds the minimum with the first start point, then takes the smallest X and the smallest
        // Y separately. For example, vertices (5,2), (8,-1), (3,4) give Location (3,-1), which
        // need not be a vertex.
        var location = this.sections[0].GetPoint1();
        var newX = location.X;
        var newY = location.Y;

        foreach (var section in this.sections)
        {
            newX = Math.Min(section.GetPoint1().X, newX);
            newY = Math.Min(section.GetPoint1().Y, newY);
        }

        Location = new Point(newX, newY);
    }
}
