/*
 * Lists, for each compatibility id, the pad mappings under which a component's default footprint
 * matches itself. The identity mapping is always included, and each extra rotation is kept only
 * when its mapping is complete. Results are cached by id, so the first component seen with an id
 * decides the list for every later component sharing it.
 */
using System.Collections.Generic;

using Melnotro.Plugins.ReuseTopology.PcbPrimitives;

namespace Melnotro.Plugins.ReuseTopology.PcbFootprints
{
    class PcbFootprintMapper
    {
        /// <summary>
        /// Extra rotations, in degrees, to try. Each is added to the default geometry's rotation to
        /// build the rotated candidate.
        /// </summary>
        private readonly int[] compatibleRotation = new int[] { 180 };

        private Dictionary<string, List<PcbFootprintMapping>> footprintMapingsCache
            = new Dictionary<string, List<PcbFootprintMapping>>();

        public IList<PcbFootprintMapping> GetPossibleFootprintMappings(PcbComponent srcComponent)
        {
            string id = srcComponent.CompatibilityId;
            List<PcbFootprintMapping> mappings = this.footprintMapingsCache.GetSafe(id);

            if (mappings == null)
            {
                mappings = new List<PcbFootprintMapping>();

                PcbFootprintGeometry candidateFootprintOriginal = srcComponent.DefaultGeometry;

                // Same rotation footprint
                mappings.Add(new PcbFootprintMapping(
                    candidateFootprintOriginal,
                    candidateFootprintOriginal,
                    true));

                foreach (int rotation in compatibleRotation)
                {
                    // Compare with itself rotated at the specified (+-180) options
                    PcbFootprintMapping mapping = new PcbFootprintMapping(candidateFootprintOriginal,
                        new PcbFootprintGeometry(candidateFootprintOriginal, rotation),
                        true);

                    // A rotation is dropped unless every source pad finds a match. For example, a
                    // footprint whose pads differ in shape or size after a half turn is dropped.
                    if(mapping.IsComplete)
                    {
                        mappings.Add(mapping);
                    }
                }

                // The list is cached even when no rotation matched. The same instance goes to
                // every caller, so editing it changes the cache.
                this.footprintMapingsCache.Add(id, mappings);
            }

            return mappings;
        }
    }
}
