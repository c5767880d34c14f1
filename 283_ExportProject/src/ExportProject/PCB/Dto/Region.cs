/*
 * Visitable region built from contours and a list of integer indices with an IndicesCollectionId.
 * Contours are filtered by GraphicalValidityTester.TestContour; indices are appended as given, in
 * call order.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ExportProject.PCB.Dto;

public class Region : IVisitable
{
    public List<Contour> Contours { get; } = new();
    public string IndicesCollectionId { get; set; }
    public List<int> Indices { get; } = new();

    public void AddIndice(int indice)
    {
        Indices.Add(indice);
    }

    public void AddContour(Contour contour)
    {
        if (!GraphicalValidityTester.TestContour(contour)) return;
        Contours.Add(contour);
    }

    public void Accept(IPcbObjectVisitor visitor)
    {
        visitor.Visit(this);
    }
}
