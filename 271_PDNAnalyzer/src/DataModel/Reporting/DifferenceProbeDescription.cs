/*
 * A composite probe built from child probe descriptions. Position, object kind, via flag and value
 * all come from the first child in the list and fall back to zero, the enum default or false when
 * there is none. Layer and Net are set on their own and not taken from the children. GetChildItems
 * returns a copy, so changes to that array do not reach the list.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.DataModel.Reporting
{
    public class DifferenceProbeDescription : IProbeDescription
    {
        private readonly List<IProbeDescription> childDescriptions = new List<IProbeDescription>();

        private IProbeDescription firstChildDescription;

        public int X => firstChildDescription?.X ?? 0;
        public int Y => firstChildDescription?.Y ?? 0;
        public int Z => firstChildDescription?.Z ?? 0;
        public ILayerDataModel Layer { get; set; }
        public string Net { get; set; }
        public MeshKind ObjectKind => firstChildDescription?.ObjectKind ?? default;
        public ProbeKind Type => ProbeKind.Diff;
        public bool IsViaProbe => firstChildDescription?.IsViaProbe ?? false;
        public double Value => firstChildDescription?.Value ?? 0;

        public void AddChild(IProbeDescription description)
        {
            childDescriptions.Add(description);
            // Recomputed after every change, e.g. removing the first of two children makes the
            // second the source of X, Y, Z and Value.
            firstChildDescription = childDescriptions.FirstOrDefault();
        }

        public void RemoveChild(IProbeDescription description)
        {
            childDescriptions.Remove(description);
            firstChildDescription = childDescriptions.FirstOrDefault();
        }

        public IProbeDescription[] GetChildItems()
        {
            return childDescriptions.ToArray();
        }
    }
}
