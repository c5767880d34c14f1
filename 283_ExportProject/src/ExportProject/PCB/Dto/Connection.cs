/*
 * Visitable DTO for a connection line between two points on a layer. Its value equality lets
 * PcbDocument.AddConnection skip duplicates.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ExportProject.PCB.Dto;

public class Connection : IVisitable
{
    public string Id { get; set; }
    public string Name { get; set; }
    public int X1 { get; set; }
    public int Y1 { get; set; }
    public int X2 { get; set; }
    public int Y2 { get; set; }
    public int Layer { get; set; }
    public bool Visible { get; set; }
    public uint Color { get; set; }
    public int LayerVariant { get; set; }

    public void Accept(IPcbObjectVisitor visitor)
    {
        visitor.Visit(this);
    }

    /// <summary>
    /// Equality covers Name, both endpoints and Layer only. Id, Visible, Color and LayerVariant are
    /// ignored, so two connections that differ only in those count as the same.
    /// </summary>
    public override bool Equals(object obj)
    {
        return obj is Connection connection && 
               Name == connection.Name &&
               X1 == connection.X1 &&
               Y1 == connection.Y1 &&
               X2 == connection.X2 &&
               Y2 == connection.Y2 &&
               this.Layer == connection.Layer;
    }

    public override int GetHashCode()
    {
        // Hashes exactly the fields Equals compares, so equal connections hash alike. unchecked
        // lets the multiply-add wrap on overflow instead of throwing, and a null Name contributes
        // 0.
        unchecked
        {
            var hashCode = 1141886550;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            hashCode = hashCode * -1521134295 + X1.GetHashCode();
            hashCode = hashCode * -1521134295 + Y1.GetHashCode();
            hashCode = hashCode * -1521134295 + X2.GetHashCode();
            hashCode = hashCode * -1521134295 + Y2.GetHashCode();
            hashCode = hashCode * -1521134295 + this.Layer.GetHashCode();
            return hashCode;
        }
    }
}
