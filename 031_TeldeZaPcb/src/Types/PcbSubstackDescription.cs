/*
 * Describes one substack with its layers and via spans. A via span links back to its substack and
 * to its start and stop layer descriptions.
 */
using Rt_LayerStackManager.Interfaces;
using System.Collections.Generic;

namespace TeldeZa.Pcb.Types
{
    /// <summary><inheritdoc/></summary>
    internal class PcbSubstackDescription
    //--------------------------------------------------------------------------------------------
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int Index { get; set; }
        public bool IsMain { get; set; }
        public bool IsFlex { get; set; }

        /// <summary> True if the board has just one stackup in addition to one Main stackup. </summary>
        public bool IsOnlyOne { get; set; }

        /// <summary>
        /// Both lists are created empty and are get-only, so they are never null, but their
        /// contents can be changed.
        /// </summary>
        public List<PcbLayerDescription> Layers { get; } = [];
        public List<PcbViaSpanDescription> ViaSpans { get; } = [];

        /// <summary>
        /// For index 1, name Main and three layers this gives: 1 "Main" Layers:3.
        /// </summary>
        public override string ToString() => $"{Index} \"{Name}\" Layers:{Layers.Count}";
    }

    /// <summary><inheritdoc/></summary>
    internal class PcbViaSpanDescription
    //--------------------------------------------------------------------------------------------
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public TLsmSdkViaSpanType Type { get; set; }
        public bool Mirrored { get; set; }
        public PcbSubstackDescription ParentStack { get; set; }
        public PcbLayerDescription StartLayer { get; set; }
        public PcbLayerDescription StopLayer { get; set; }

        /// <summary>
        /// Quotes the name and appends " mirrored" only for mirrored spans, so span S gives "S" or
        /// "S" mirrored.
        /// </summary>
        public override string ToString()
        {
            string s = Mirrored ? " mirrored" : string.Empty;
            return "\"" + Name + "\"" + s;
        }
    }
}
