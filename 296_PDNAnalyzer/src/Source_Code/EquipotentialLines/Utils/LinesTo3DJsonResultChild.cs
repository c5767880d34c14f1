/*
 * Builds 3D tubes for equipotential line segments. Each segment becomes a four-sided tube of
 * radius LineRadius with rounded caps at both ends, and the combined mesh can be stacked at extra
 * Z heights. Add3DLineSegment builds a frame along the segment and lays rings of vertices using
 * sine and cosine tables and a shared triangle index template. The tables and the template are
 * static and filled on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using PDNAnalyzer.Data;
using PDNAnalyzer.Data.Common;
using PDNAnalyzer.Data.Settings;
using Math = PDNAnalyzer.Data.Common.Math;

namespace PDNAnalyzer.Source_Code.EquipotentialLines.Utils
{
    public static class LinesTo3DJsonResultChild
    {
        private const double LineRadius = 1.0; // В миллах
        private const int LineRadialSegments = 4; // Обязательно делится на 2
        private const double LineRadialDAngle = System.Math.PI / 2;
        private const int LineRoundSides = 3; // 0 - просто цилиндр
        private const int LineRoundSegments = 4; // Обязательно делится на 2
        private const double LineRoundDAngle = System.Math.PI / 6;
        private const int OneRoundedSideVerticesCount = 7;
        private const double FlatLineOneSideDAngle = System.Math.PI / 6;
        /// <summary>
        /// Entries i = 0..6 hold the sine and cosine of i·π/6, scaled by LineRadius. They stay null
        /// until CheckSinCosInited runs.
        /// </summary>
        static double[] sinuses;
        static double[] cosinuses;
        /// <summary>
        /// (2 + 2·3)·4 = 32, which is eight rings of four vertices, four rings per end.
        /// </summary>
        private const int VerticesPerLine = 
            (2 + 2 * LineRoundSides) * LineRadialSegments;
        /// <summary>
        /// 2·4·7 = 56, which is two triangles per side for each of the seven gaps between the eight
        /// rings.
        /// </summary>
        private const int TrianglesPerLine = 
            2 * LineRadialSegments * (2 * LineRoundSides + 1);
       /// <summary>
       /// Index triples over one segment's 32 vertices, reused for every segment.
       /// </summary>
       static List<List<int>> templateIndexes;

        public static JsonResultChildSynthetic Convert(JsonResultChild originalChild, VisualisationSettings settings, List<Line3D> eqlines, params double[] copiesAdditionalZ)
        {
            if (eqlines == null)
                return null;
            if (eqlines.Count == 0)
                return null;
            eqlines.Count();
            Mesh unified = new Mesh();
            foreach (var line in eqlines)
            {
                Add3DLineSegment(line, unified);
            }
            if (copiesAdditionalZ != null && copiesAdditionalZ.Length > 0)
            {
                Mesh multiply = new Mesh();
                double prev = 0;
                foreach(double newZ in copiesAdditionalZ)
                {
                    unified.TranslateByZ(newZ - prev);
                    prev = newZ;
                    multiply.Add(unified);
                }
                unified = multiply;
            }
            return unified.ToJsonResultChild(originalChild);
        }

        private static void CheckSinCosInited()
        {
            if (sinuses != null)
                return;
            sinuses = new double[LineRoundSides * 2 + 1];
            cosinuses = new double[LineRoundSides * 2 + 1];
            for (int i = 0; i < (LineRoundSides * 2 + 1); i++)
            {
                var alpha = LineRoundDAngle * i;
                sinuses[i] = System.Math.Sin(alpha) * LineRadius;
                cosinuses[i] = System.Math.Cos(alpha) * LineRadius;
            }
        }

        /// <summary>
        /// For each of the seven ring gaps and each of the four sides, emits two triangles joining
        /// ring i to ring i+1. next wraps from 3 to 0 to close the tube. Example: gap 0, side 3
        /// gives (3, 7, 4) and (3, 4, 0).
        /// </summary>
        private static void CheckTemplateIndexesInited()
        {
            if (templateIndexes != null)
                return;
            templateIndexes = new List<List<int>>(TrianglesPerLine);
            for (int i = 0; i < (2 * LineRoundSides + 1); i++)
            {
                var alpha = i * LineRadialSegments;
                for (int k = 0; k < LineRadialSegments; k++)
                {
                    var next = k + 1;
                    if (next == LineRadialSegments)
                        next = 0;
                    templateIndexes.Add(new List<int> {
                        alpha + k,
                        alpha + k + LineRadialSegments,
                        alpha + next + LineRadialSegments
                        });
                    templateIndexes.Add(new List<int> {
                        alpha + k,
                        alpha + next + LineRadialSegments,
                        alpha + next
                        });
                }
            }
        }

        private static void Add3DLineSegment(Line3D eqline, Mesh mesh)
        {
            var dx = eqline.PointB.X - eqline.PointA.X;
            var dy = eqline.PointB.Y - eqline.PointA.Y;
            var dz = eqline.PointB.Z - eqline.PointA.Z;
            var ds = dx * dx + dy * dy;
            // A segment whose squared length is below double.Epsilon produces nothing.
            if (ds + dz * dz < double.Epsilon)
                return;
            Vector3D startHeliogonal;
            // When dx and dy are both near zero, the helper point is offset by Vector3D.Left
            // instead of Vector3D.Up.
            if (ds > double.Epsilon)
            {
                startHeliogonal = Vector3D.Vec3Add(eqline.PointA, Vector3D.Up);
            }
            else
            {
                startHeliogonal = Vector3D.Vec3Add(eqline.PointA, Vector3D.Left);
            }
            Vector3D akx = Vector3D.Vec3Sub(eqline.PointB, eqline.PointA);
            akx.Normalize();
            Vector3D aky = Vector3D.Vec3Sub(startHeliogonal, eqline.PointA);
            aky.Normalize();
            // akz and akyPrime are both perpendicular to akx and span the tube's cross-section.
            Vector3D akz = Vector3D.Vec3Cross(aky, akx);
            akz.Normalize();
            Vector3D akyPrime = Vector3D.Vec3Cross(akz, akx);
            akyPrime.Normalize();
            Vector3D[] discPoints = new Vector3D[LineRadialSegments];
            // Four points at 0, 90, 180 and 270 degrees around the axis, at distance LineRadius.
            for (int i = 0; i < LineRadialSegments; i++)
            {
                double angle = LineRadialDAngle * i;
                discPoints[i] = Math.GetOnDiscPoint(akz, akyPrime, LineRadius, angle);
            }
            Vector3D[] vertices = new Vector3D[VerticesPerLine];
            CheckSinCosInited();
            int index = 0;
            // Rings i = 0..3 are built at PointA; cos takes sinuses[i] and sin takes cosinuses[i].
            // With LineRadius 1, i = 0 puts all four vertices at the cap tip PointA - akx, and i =
            // 3 gives the full ring at PointA.
            for (int i = 0; i < LineRoundSides + 1; i++)
            {
                var cos = sinuses[i];
                var sin = cosinuses[i];
                var akXSinned = akx.Scaled(-sin);
                foreach (var point in discPoints)
                {
                    vertices[index++] = Vector3D.Vec3Add(
                        point.Scaled(cos),
                        akXSinned,
                        eqline.PointA
                        );
                }
            }
            // Rings i = 3..6 are built at PointB. i = 3 is the full ring there, and i = 6
            // collapses to the tip PointB + akx, since cos(π) is -1.
            for (int i = LineRoundSides; i < LineRoundSides * 2 + 1; i++)
            {
                var cos = sinuses[i];
                var sin = cosinuses[i];
                var akXSinned = akx.Scaled(-sin);
                foreach (var point in discPoints)
                {
                    vertices[index++] = Vector3D.Vec3Add(
                        point.Scaled(cos),
                        akXSinned,
                        eqline.PointB
                        );
                }
            }
            CheckTemplateIndexesInited();
            mesh.Add(vertices, templateIndexes);
        }

    }
}
