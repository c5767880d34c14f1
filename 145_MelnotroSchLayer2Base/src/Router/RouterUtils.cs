/*
 * Shared router helpers: a feature switch for the new router that is evaluated once, a choice of
 * orientation between two points, and a process-wide list of named solution tables.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using System;
using System.Collections.Generic;
using RT_ProductFeatureInterfaces;

namespace Melnotro.Sch.Layer2Base.Router
{
    public static class RouterUtils
    {
        /// <summary>
        /// Resolved on first use only; a missing feature service or a null answer gives false, and
        /// later changes are not seen.
        /// </summary>
        private static readonly Lazy<bool> newRouterEnabled = new Lazy<bool>(() =>
            IoCProvider.Resolve<ISchematicFeatures>()?.UseNewRouter() ?? false);
        public static List<(string, Solutions)> SolutionsList { get; } = new List<(string, Solutions)>();

        /// <summary>
        /// Equal X picks a vertical result and compares Y; identical points give eBottom.
        /// </summary>
        public static Orientations GetOrientation(Point pointSrc, Point pointDst)
        {
            if (pointSrc.X == pointDst.X)
            {
                return pointSrc.Y >= pointDst.Y ? Orientations.eBottom : Orientations.eTop;
            }

            return pointSrc.X >= pointDst.X ? Orientations.eRight : Orientations.eLeft;
        }

        public static void PrintSolution(List<Point> points, Solutions solutions)
        {
        }

        public static void PrintObstacles(Dictionary<Point, int> obstacles)
        {
        }

        public static bool NewRouterEnabled() => newRouterEnabled.Value;

        /// <summary>
        /// Keeps the first table added under a key, compared ordinally, and ignores later ones. It
        /// stores the Solutions reference itself, so a search that reuses that object also changes
        /// the stored entry.
        /// </summary>
        public static void AddSolution(string key, Solutions solutions)
        {
            var index = SolutionsList.FindIndex(item => string.CompareOrdinal(item.Item1, key) == 0);
            if (index == -1)
            {
                SolutionsList.Add((key, solutions));
            }
        }
    }
}
