/*
 * Visitable ordered list of points. AddPoint appends without any validity check, so repeated
 * points are kept.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ExportProject.PCB.Dto;

public class Contour : IVisitable
{
    public List<Point2d> Points { get; } = new();
    
    public void Accept(IPcbObjectVisitor visitor)
    {
        visitor.Visit(this);
    }

    public void AddPoint(Point2d point2d)
    {
        Points.Add(point2d);
    }
}
