/*
 * Pairs any target object with an X and Y coordinate; Line.GetLinkPoint returns the first such
 * object among a line's tagged objects.
 */
using Melnotro;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Services.OutputGeneration.Reporting;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;
using System.Collections.Concurrent;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables.ReportTable
{
    /// <summary>
    /// Points positions on PCB for engine data results (vias and thermals).
    /// </summary>
    public class LinkPoint
    {
        public object TargetObject { get; }

        public double CoordsX { get; }
        public double CoordsY { get; }

        /// <summary>
        /// All three values are set only here and exposed through getter-only properties, so a
        /// point cannot change after construction.
        /// </summary>
        public LinkPoint(object targetObject, double coordsX, double coordsY)
        {
            TargetObject = targetObject;
            CoordsX = coordsX;
            CoordsY = coordsY;
        }
    }
}
