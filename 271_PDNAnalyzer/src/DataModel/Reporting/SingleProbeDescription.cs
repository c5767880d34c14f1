/*
 * A probe at one point, with position, layer, net, object kind and value set directly. It reports
 * itself as a single probe and returns itself as its only child, so code that walks GetChildItems
 * handles it like a difference probe.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using System;

namespace PDNAnalyzer.DataModel.Reporting
{
    public class SingleProbeDescription : IProbeDescription
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Z { get; set; }
        public ILayerDataModel Layer { get; set; }
        public string Net { get; set; }
        public MeshKind ObjectKind { get; set; }
        public ProbeKind Type => ProbeKind.Single;
        public bool IsViaProbe { get; set; }
        public double Value { get;set; }

        public IProbeDescription[] GetChildItems()
        {
            return new[] { this };
        }
    }
}
