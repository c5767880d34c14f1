namespace PDNAnalyzer.Source_Code.MeshTemplates
{
    using PDNAnalyzer.Data.Common;
    using System.Collections.Generic;

    // The arrow templates (no file of this part held them; written from their callers: MeshTemplate
    // builds the named ones by Get, the current direction arrows are made by
    // MeshTemplateArrow3DThinFlat.Generate, then scaled to their length and moved to their place).
    // All are one unit long from the origin along their direction: a shaft to 0.7, a head to 1.

    /// <summary>A flat arrow along a direction, lying in the plane across the given normal.</summary>
    public static class MeshTemplateArrow3DThinFlat
    {
        public const double ShaftHalfWidth = 0.03;
        public const double HeadHalfWidth = 0.1;
        public const double HeadStart = 0.7;

        public static Mesh Generate(Vector3D direction, Vector3D normal)
        {
            Vector3D side = Vector3D.Vec3Cross(normal, direction);
            side.Normalize();

            Vector3D shaftSide = side.Scaled(ShaftHalfWidth);
            Vector3D headSide = side.Scaled(HeadHalfWidth);
            Vector3D headStart = direction.Scaled(HeadStart);

            var vertices = new List<Vector3D>
            {
                shaftSide.Scaled(-1),
                shaftSide,
                Vector3D.Vec3Add(headStart, shaftSide),
                Vector3D.Vec3Sub(headStart, shaftSide),
                Vector3D.Vec3Sub(headStart, headSide),
                Vector3D.Vec3Add(headStart, headSide),
                direction
            };
            var indexes = new List<List<int>>
            {
                new List<int> { 0, 1, 2 },
                new List<int> { 0, 2, 3 },
                new List<int> { 4, 5, 6 }
            };
            return new Mesh(vertices, indexes);
        }
    }

    /// <summary>A solid arrow along X: a square shaft and a four-sided head.</summary>
    public static class MeshTemplateArrow3D
    {
        public const double ShaftWidth = 0.1;
        public const double HeadHalfWidth = 0.15;

        public static Mesh Get()
        {
            return Generate(ShaftWidth, HeadHalfWidth);
        }

        internal static Mesh Generate(double shaftWidth, double headHalfWidth)
        {
            Mesh arrow = MeshTemplate3DOrthoBox.Generate(Vector3D.Zero, Vector3D.Vec3Create(MeshTemplateArrow3DThinFlat.HeadStart - shaftWidth * 0.5, 0, 0), shaftWidth);
            double x = MeshTemplateArrow3DThinFlat.HeadStart;
            var vertices = new List<Vector3D>
            {
                Vector3D.Vec3Create(x, -headHalfWidth, -headHalfWidth),
                Vector3D.Vec3Create(x, headHalfWidth, -headHalfWidth),
                Vector3D.Vec3Create(x, headHalfWidth, headHalfWidth),
                Vector3D.Vec3Create(x, -headHalfWidth, headHalfWidth),
                Vector3D.Vec3Create(1, 0, 0)
            };
            var indexes = new List<List<int>>
            {
                new List<int> { 0, 2, 1 },
                new List<int> { 0, 3, 2 },
                new List<int> { 0, 1, 4 },
                new List<int> { 1, 2, 4 },
                new List<int> { 2, 3, 4 },
                new List<int> { 3, 0, 4 }
            };
            arrow.Add(vertices, indexes);
            return arrow;
        }
    }

    /// <summary>The solid arrow with a thinner shaft and head.</summary>
    public static class MeshTemplateArrow3DThin
    {
        public static Mesh Get()
        {
            return MeshTemplateArrow3D.Generate(MeshTemplateArrow3D.ShaftWidth * 0.4, MeshTemplateArrow3D.HeadHalfWidth * 0.6);
        }
    }

    /// <summary>Flat arrows in the XY plane, one along X and one along Y.</summary>
    public static class MeshTemplateArrows2DSet
    {
        public static Mesh Get()
        {
            Mesh set = MeshTemplateArrow3DThinFlat.Generate(Vector3D.Vec3Create(1, 0, 0), Vector3D.Up);
            set.Add(MeshTemplateArrow3DThinFlat.Generate(Vector3D.Vec3Create(0, 1, 0), Vector3D.Up));
            return set;
        }
    }

    /// <summary>Solid arrows along X, Y and Z.</summary>
    public static class MeshTemplateArrows3DSet
    {
        public static Mesh Get()
        {
            Mesh set = MeshTemplateArrow3D.Get();
            Mesh alongY = MeshTemplateArrow3D.Get();
            alongY.RotateByZ(System.Math.PI / 2);
            set.Add(alongY);
            Mesh alongZ = MeshTemplateArrow3D.Get();
            alongZ.RotateByY(-System.Math.PI / 2);
            set.Add(alongZ);
            return set;
        }
    }
}
