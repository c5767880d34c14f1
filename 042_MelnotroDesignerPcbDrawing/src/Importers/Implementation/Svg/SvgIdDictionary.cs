/*
 * Hands out element ids unique within one document, remembering every id it has issued and keeping
 * one counter per base name.
 */
using System.Collections.Generic;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg
{
    class SvgIdDictionary
    {
        private readonly HashSet<string> issuedValues = new HashSet<string>();
        private readonly Dictionary<string, int> countersNext = new Dictionary<string, int>();

        public string GetNextUnique(string nameBase)
        {
            // Counters start at 1 and skip issued ids: base g gives g1 then g2, and if g2 was
            // registered directly the next is g3.
            if (!countersNext.TryGetValue(nameBase, out int counter))
            {
                counter = 1;
            }

            string newId;

            do
            {
                newId = $"{nameBase}{counter}";
                ++counter;
            }
            while (issuedValues.Contains(newId));

            countersNext[nameBase] = counter;
            issuedValues.Add(newId);
            return newId;
        }

        public void RegisterAndEnsureUnique(string desiredId, out string uniqueId)
        {
            // A free desired id is kept as is; a taken one such as layer3mask becomes layer3mask1.
            if (!issuedValues.Contains(desiredId))
            {
                issuedValues.Add(desiredId);
                uniqueId = desiredId;
            }
            else
            {
                uniqueId = GetNextUnique(desiredId);
            }
        }
    }
}
