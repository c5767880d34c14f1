using System.Runtime.InteropServices;
using Newtonsoft.Json;
using RT_Comparison.Interfaces;
using TeldeZa.Helpers;

namespace Melnotro.Implementation.PcbObjectModel.Primitives
{
    /// <summary>
    /// Base class of the board's primitives: placed at a location with a rotation (degrees), its
    /// geometry held relative to that placement; a primitive inside another one (a component's pad)
    /// is placed relative to its parent.
    /// </summary>
    internal abstract class CMP_Primitive : CMP_PCBObject, ICMP_Primitive
    {
        public TCMP_Point Location { get; set; }

        public double Rotation { get; set; }

        public bool Visible { get; set; } = true;

        /// <summary>
        /// The net and layers are the board's own objects, so JSON leaves them out like the parent.
        /// </summary>
        [JsonIgnore]
        public ICMP_Net Net { get; set; }

        [JsonIgnore]
        public ICMP_Layer StartLayer { get; set; }

        [JsonIgnore]
        public ICMP_Layer EndLayer { get; set; }

        /// <summary>
        /// The primitive's shape, relative to its placement.
        /// </summary>
        protected abstract ICMP_Geometry ShapeGeometry { get; }

        public TCMP_Point GetLocation() => Location;

        public void SetLocation([In] TCMP_Point argValue)
        {
            Location = argValue;
        }

        public double GetRotation() => Rotation;

        public void SetRotation(double argValue)
        {
            Rotation = argValue;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool GetVisible() => Visible;

        public void SetVisible([MarshalAs(UnmanagedType.I1)] bool argValue)
        {
            Visible = argValue;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_Net GetNet() => Net;

        public void SetNet([In, MarshalAs(UnmanagedType.Interface)] ICMP_Net argValue)
        {
            Net = argValue;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_Layer GetStartLayer() => StartLayer;

        public void SetStartLayer([In, MarshalAs(UnmanagedType.Interface)] ICMP_Layer argValue)
        {
            StartLayer = argValue;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_Layer GetEndLayer() => EndLayer;

        public void SetEndLayer([In, MarshalAs(UnmanagedType.Interface)] ICMP_Layer argValue)
        {
            EndLayer = argValue;
        }

        /// <summary>
        /// Maps a point given relative to this primitive to board coordinates, through its parents.
        /// </summary>
        public TCMP_Point GetWorldPoint([In] TCMP_Point argLocalPoint)
        {
            var point = MathHelper.Add(Location, MathHelper.Rotate(argLocalPoint, MathHelper.ToRadians(Rotation)));
            return ParentObject is ICMP_Primitive parent ? parent.GetWorldPoint(point) : point;
        }

        public TCMP_Point GetLocalPoint([In] TCMP_Point argWorldPoint)
        {
            var point = ParentObject is ICMP_Primitive parent ? parent.GetLocalPoint(argWorldPoint) : argWorldPoint;
            return MathHelper.Rotate(MathHelper.Subtract(point, Location), -MathHelper.ToRadians(Rotation));
        }

        public double GetWorldRotation([In] double argLocalRotation)
        {
            var rotation = MathHelper.NormalizeAngleDeg(argLocalRotation + Rotation);
            return ParentObject is ICMP_Primitive parent ? parent.GetWorldRotation(rotation) : rotation;
        }

        public double GetLocalRotation([In] double argWorldRotation)
        {
            var rotation = ParentObject is ICMP_Primitive parent ? parent.GetLocalRotation(argWorldRotation) : argWorldRotation;
            return MathHelper.NormalizeAngleDeg(rotation - Rotation);
        }

        /// <summary>
        /// The geometry's rectangle taken to board coordinates (its corners placed and bounded).
        /// </summary>
        public virtual TCMP_Rect GetBoundingRect()
        {
            var rect = MathHelper.GetEmptyRect();
            var shapeRect = ShapeGeometry?.GetBoundingRect() ?? rect;
            if (shapeRect.IsEmpty())
                return rect;
            foreach (var p in shapeRect.GetPoints().Select(GetWorldPoint))
            {
                rect.MinX = Math.Min(rect.MinX, p.X);
                rect.MinY = Math.Min(rect.MinY, p.Y);
                rect.MaxX = Math.Max(rect.MaxX, p.X);
                rect.MaxY = Math.Max(rect.MaxY, p.Y);
            }
            return rect;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetDescription() => $"{ObjectKind} {ShapeGeometry?.GetDescription()}".TrimEnd();

        public override string ToString() => GetDescription();
    }
}
