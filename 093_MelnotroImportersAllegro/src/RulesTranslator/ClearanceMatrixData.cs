/*
 * Maps an ordered pair of integer keys to an integer clearance value, so (1,2) and (2,1) are
 * separate entries.
 */
using System.Collections.Generic;

namespace Melnotro.Importers.Allegro.RulesTranslator;

internal class ClearanceMatrixData : Dictionary<(int, int), int>
{
    public void Add(int clearance1, int clearance2, int clearanceValue)
    {
        Add((clearance1, clearance2), clearanceValue);
    }
}
