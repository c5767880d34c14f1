/*
 * Reads pad groups and net reassignments from pipe-delimited text files and pairs pads whose nets
 * were exchanged. LoadPinSwapGroups fills the shared group list and the pad lookup. LoadPinChanges
 * finds pads only through that lookup, so it must run after the groups are loaded. EnumChanges
 * then passes each swapped group's pad pairs to a callback.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace ActiveRoute
{
    class PinSwapMatcher
    {
        public bool HasPinSwaps
        {
            get
            {
                return groups.Any(g => g.Swapped);
            }
        }

        /// <summary>
        /// Each group keeps its pads with the net name each pad had when it was loaded.
        /// </summary>
        private readonly List<PinSwapGroup> groups = new List<PinSwapGroup>();
        /// <summary>
        /// Each pad is filed under both its SrcPad and DstPad names, so a change naming either end
        /// finds the same object.
        /// </summary>
        private readonly Dictionary<string, PinSwapPad> pads = new Dictionary<string, PinSwapPad>();

        public PinSwapMatcher()
        {}

        public void LoadPinSwapGroups(string filename)
        {
            // A missing file is skipped silently and leaves the existing data as it was.
            if (!File.Exists(filename))
            {
                return;
            }

            const int GroupSize = 3;
            const string NoNetName = "No_Net";

            var lines = File.ReadAllLines(filename).ToList();
            foreach (var line in lines)
            {
                var fields = line.Split('|');
                // A line is read as pad triples, so 6 fields give two pads and 5 fields skip the
                // line; a group is added even if every pad in it is rejected.
                if (fields.Length > 0 && fields.Length % GroupSize == 0)
                {
                    var group = new PinSwapGroup();
                    groups.Add(group);
                    for (var i = 0; i < fields.Length / GroupSize; ++i)
                    {
                        var pad = new PinSwapPad(fields[i * GroupSize], fields[i * GroupSize + 1], fields[i * GroupSize + 2]);
                        if (!string.IsNullOrEmpty(pad.OldNetName) && !NoNetName.Equals(pad.OldNetName) && !string.IsNullOrEmpty(pad.SrcPad) && !string.IsNullOrEmpty(pad.DstPad))
                        {
                            // If a name is already filed, the earlier pad keeps it.
                            if (!pads.ContainsKey(pad.SrcPad))
                            {
                                pads.Add(pad.SrcPad, pad);
                            }
                            if (!pads.ContainsKey(pad.DstPad))
                            {
                                pads.Add(pad.DstPad, pad);
                            }
                            group.Pads.Add(new Tuple<string, PinSwapPad>(pad.OldNetName, pad));
                        }
                    }
                }
            }
        }

        public void LoadPinChanges(string filename)
        {
            if (!File.Exists(filename))
            {
                return;
            }

            var lines = File.ReadAllLines(filename).ToList();
            foreach (var line in lines)
            {
                var fields = line.Split('|');
                // A line needs a net name, an action and at least one pad name.
                if (fields.Length > 2)
                {
                    var netName = fields[0];
                    // Any action other than ADD counts as Delete, and only Add changes a pad.
                    var action = string.Equals(fields[1], "ADD", StringComparison.OrdinalIgnoreCase) ? PinSwapAction.Add : PinSwapAction.Delete;
                    if (action == PinSwapAction.Add)
                    {
                        // ADD TO OBJECTS IN FIELDS[2:]
                        for (int i = 2; i < fields.Length; i++)
                        {
                            string pad = fields[i];
                            // Pad names not loaded from the groups file are ignored.
                            if (pads.ContainsKey(pad))
                            {
                                var pad1 = pads[pad];
                                pad1.NewNetName = netName;
                                // SwapSrc records whether the line named the SrcPad end rather
                                // than the DstPad end.
                                pad1.SwapSrc = string.Equals(pad1.SrcPad, pad);
                            }
                        }
                    }
                }
            }
        }

        internal void EnumChanges(Action<PinSwapPad, PinSwapPad> action)
        {
            HashSet<string> visitedChanged = new HashSet<string>();
            foreach (var group in groups.Where(g => g.Swapped))
            {
                foreach (var pad1 in group.Pads)
                {
                    var target = pad1.Item2;
                    if (!string.IsNullOrEmpty(target.NewNetName))
                    {
                        // Sources are pads in the same group whose old net, compared without case,
                        // matches the target's new net.
                        var matchedPads = group.Pads.Where(p => string.Equals(p.Item1, target.NewNetName, StringComparison.OrdinalIgnoreCase));
                        foreach (var pad2 in matchedPads)
                        {
                            var src = pad2.Item2;
                            // This key makes each source and target pair reach the callback only
                            // once.
                            var change = src.SrcPad + "_" + target.SrcPad;
                            if (!visitedChanged.Contains(change))
                            {
                                visitedChanged.Add(change);
                                action(src, target);
                            }
                        }
                    }
                }
            }
        }
    }
}
