/*
 * Models a pad-stack geometry: a default shape, an optional hole with its rotation, and per-layer
 * shape overrides, all exposed through COM-marshalled getters and setters. GetShapeOnLayer
 * resolves a layer by checking overrides first, then returning null for plane conductive layers,
 * and otherwise falling back to the default shape. The bounding rectangle merges the hole, the
 * shape and every non-null override.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TeldeZa.Helpers;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Geometry
{
    internal class CMP_StackGeometry : CMP_Geometry, ICMP_StackGeometry
    {
        public override string GeometryKind => "Stack";

        public ICMP_Geometry? Hole { get; set; }

        public ICMP_Geometry? Shape { get; set; }

        /// <summary>
        /// Overrides keyed by layer. A stored null is returned as it is by GetShapeOnLayer, so it
        /// removes the shape on that layer instead of falling back to Shape.
        /// </summary>
        public Dictionary<ICMP_Layer, ICMP_Geometry?> ShapeOnLayer { get; } = new();
        public double HoleRotation { get; set; }

        protected override string GetDescriptionInternal()
        {
            return $"{GeometryKind} Shape:{Shape?.GetDescription()} Hole:{Hole?.GetDescription()}";
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_Geometry? GetHole()
        {
            return Hole;
        }

        public double GetHoleRotation()
        {
            return HoleRotation;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_Geometry? GetShape()
        {
            return Shape;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_Geometry? GetShapeOnLayer([In, MarshalAs(UnmanagedType.Interface)] ICMP_Layer argLayer)
        {
            if (ShapeOnLayer.TryGetValue(argLayer, out ICMP_Geometry? targetGeometry))
            {
                return targetGeometry;
            }

            // Plane layers with no explicit override get no shape. All other layers get Shape,
            // which may itself be null.
            if (argLayer is ICMP_ConductiveLayer conductiveLayer && conductiveLayer.GetIsPlane())
            {
                return null;
            }

            return Shape;
        }

        public void SetHole([In, MarshalAs(UnmanagedType.Interface)] ICMP_Geometry argValue)
        {
            Hole = argValue;
        }

        public void SetHoleRotation(double argValue)
        {
            HoleRotation = argValue;
        }

        public void SetShape([In, MarshalAs(UnmanagedType.Interface)] ICMP_Geometry argValue)
        {
            Shape = argValue;
        }

        public void SetShapeOnLayer([In, MarshalAs(UnmanagedType.Interface)] ICMP_Layer argLayer, [In, MarshalAs(UnmanagedType.Interface)] ICMP_Geometry argValue)
        {
            // Indexer assignment replaces an existing override for the same layer rather than
            // throwing.
            ShapeOnLayer[argLayer] = argValue;
        }

        public override TCMP_Rect GetBoundingRect()
        {
            // Each present geometry is merged in with MathHelper.Add. With none set, the result is
            // whatever GetEmptyRect returns.
            TCMP_Rect rect = MathHelper.GetEmptyRect();

            if (Hole is not null)
            {
                MathHelper.Add(ref rect, Hole.GetBoundingRect());
            }

            if (Shape is not null)
            {
                MathHelper.Add(ref rect, Shape.GetBoundingRect());
            }

            foreach (ICMP_Geometry? geometry in ShapeOnLayer.Values)
            {
                if (geometry is not null)
                {
                    MathHelper.Add(ref rect, geometry.GetBoundingRect());
                }
            }

            return rect;
        }
    }
}
