/*
 * Visitable via DTO whose value equality lets Board.AddVia drop duplicate vias.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ExportProject.PCB.Dto;

public class Via : IVisitable
{
    public string Id { get; set; }
    public string NetName { get; set; }
    public int X { get; set; }
    public int Y { get; set; }
    public int HoleSize { get; set; }
    public int Size { get; set; }
    public int Layer { get; set; }
    public int LayerVariant { get; set; }
    public int SolderMaskExpansion { get; set; }
    
    public void Accept(IPcbObjectVisitor visitor)
    {
        visitor.Visit(this);
    }
    
    public override bool Equals(object obj)
    {
        // Compares NetName, position, HoleSize, Size, Layer and SolderMaskExpansion. Id and
        // LayerVariant are left out, so two vias that differ only in those are equal.
        return obj is Via via && 
               NetName == via.NetName &&
               X == via.X &&
               Y == via.Y &&
               HoleSize == via.HoleSize &&
               Size == via.Size && 
               this.Layer == via.Layer && 
               SolderMaskExpansion == via.SolderMaskExpansion;
    }

    public override int GetHashCode()
    {
        // The hash mixes exactly the Equals fields using the multiply-add pattern, which keeps
        // equal vias on equal hashes. unchecked lets overflow wrap, and a null NetName adds 0.
        unchecked
        {
            var hashCode = -1606275269;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(NetName);
            hashCode = hashCode * -1521134295 + X.GetHashCode();
            hashCode = hashCode * -1521134295 + Y.GetHashCode();
            hashCode = hashCode * -1521134295 + HoleSize.GetHashCode();
            hashCode = hashCode * -1521134295 + Size.GetHashCode();
            hashCode = hashCode * -1521134295 + this.Layer.GetHashCode();
            hashCode = hashCode * -1521134295 + SolderMaskExpansion.GetHashCode();
            return hashCode;
        }
    }
}
