/*
 * Wraps a placed component primitive. The constructor reads the designator, library identifiers,
 * name, comment and bounding-box area once. Pads, the nets those pads reach and a default
 * footprint geometry are produced through Lazy wrappers. Nets is derived from Pads, so reading
 * either one triggers the pad load, and GetPadById adds a per-component id cache on top of the pad
 * list.
 */
using Melnotro.Plugins.ReuseTopology.PcbFootprints;
using ORMapping;
using PCB;
using RT_PCB;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Plugins.ReuseTopology.PcbPrimitives
{
    public class PcbComponent : PcbPrimitive
    {
        /// <summary>
        /// Caches GetPadById results, including misses stored as null, so each id scans Pads at
        /// most once.
        /// </summary>
        private readonly Dictionary<string, PcbPad> padsById = new Dictionary<string, PcbPad>();
        private System.Lazy<List<PcbPad>> pads;
        private System.Lazy<HashSet<PcbNet>> nets;
        private System.Lazy<PcbFootprintGeometry> defaultGeometry;

        public IPCB_Component Primitive => (IPCB_Component)base.Primitive;
        public IList<PcbPad> Pads => pads.Value;
        public ICollection<PcbNet> Nets => nets.Value;
        public PcbFootprintGeometry DefaultGeometry => defaultGeometry.Value;
        public string RefDes { get; private set; } 
        public string VaultGuid { get; private set; }
        public string ItemGuid { get; private set; }
        public string RevisionGuid { get; private set; }
        public string SourceComponentLibrary { get; private set; }
        public string SourceFootprintLibrary { get; private set; }
        public string SourceLibReference { get; private set; }
        public string Pattern { get; private set; }
        public string CompatibilityId { get; private set; }
        public string Name { get; private set; }
        public string Comment { get; private set; }
        public double Area { get; private set; }
        public string SchDocPath { get; private set; }
        public bool HasDuplicatePadName { get; private set; }
        /// <summary>
        /// Suffix of Name after RefDes: Name "R1_A" with RefDes "R1" gives "_A". An equal name, a
        /// name not starting with RefDes, or a null in either one gives an empty string.
        /// </summary>
        public string ChannelName => Name != null && RefDes != null && Name != RefDes && Name.StartsWith(RefDes) ? Name[RefDes.Length..] : "";
        public bool IsChannelInstance => !string.IsNullOrEmpty(ChannelName);

        public PcbComponent(PcbContext pcbContext, IPCB_Component component)
            : base(pcbContext, component)
        {
            // The Lazy fields must be assigned before the pad check at the end of the constructor
            // reads Pads.
            pads = new Lazy<List<PcbPad>>(LoadPads);
            nets = new Lazy<HashSet<PcbNet>>(LoadNets);
            defaultGeometry = new Lazy<PcbFootprintGeometry>(CreateDefaultGeometry);

            RefDes = Primitive.GetState_SourceDesignator();
            VaultGuid = Primitive.GetState_VaultGUID();
            ItemGuid = Primitive.GetState_ItemGUID();
            RevisionGuid = Primitive.GetState_ItemRevisionGUID();
            SourceComponentLibrary = Primitive.GetState_SourceComponentLibrary();
            SourceFootprintLibrary = Primitive.GetState_SourceFootprintLibrary();
            SourceLibReference = Primitive.GetState_SourceLibReference();
            Pattern = Primitive.GetState_Pattern();
            // Built only after the three library fields above are read; SourceLibReference "RES",
            // Pattern "0603" and SourceComponentLibrary "Lib" give "RES/0603/(Lib)".
            CompatibilityId = CreateCompatibilityId();

            Name = component.GetState_Name().GetState_Text();
            Comment = component.GetState_Comment().GetState_Text();
            SchDocPath = pcbContext.GetCompSchDocPath(this);

            var boundingRectangle = component.BoundingRectangleNoNameComment();
            // Multiplying by 1.0 first makes the product a double, so a 100 by 50 box gives
            // 5000.0. Abs keeps the area positive whatever the corner order.
            Area = System.Math.Abs(1.0 * (boundingRectangle.x2 - boundingRectangle.x1) * (boundingRectangle.y2 - boundingRectangle.y1));

            // Reading Pads here forces the pad load during construction, so LoadPads runs before
            // the constructor returns.
            HasDuplicatePadName = this.Pads.GroupBy(p => p.Name).Any(g => g.Count() > 1);
        }

        public override string ToString() => RefDes;

        public PcbPad GetPadById(string padId)
        {
            if (!padsById.TryGetValue(padId, out var pad))
            {
                pad = this.Pads.Where(x => x.Id == padId).FirstOrDefault();
                padsById.Add(padId, pad);
            }
            return pad;
        }

        private List<PcbPad> LoadPads()
        {
            // The List constructor enumerates every matching child before the iterator is disposed
            // at the end of the method.
            using var it = this.Primitive.GetIterator();
            return new List<PcbPad>(
                it.Where(x => x.GetState_ObjectID() == TObjectId.ePadObject)
                  .Cast<IPCB_Pad>()
                  .Select(x => Context.GetPad(x))
            );
        }

        private HashSet<PcbNet> LoadNets()
            => new HashSet<PcbNet>(Pads.Where(x => x.Net != null).Select(x => x.Net).Distinct());

        private PcbFootprintGeometry CreateDefaultGeometry() => new PcbFootprintGeometry(this, 0);
        private string CreateCompatibilityId() => $"{SourceLibReference}/{Pattern}/({SourceComponentLibrary})";

    }
}
