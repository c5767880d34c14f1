/*
 * Manufacturer name with aliases. The constructor copies the alias list, so later changes to the
 * caller's list do not show here, and null aliases throw ArgumentNullException.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.PartProviders;

public class ManufacturerInfo
{
    public string Name { get; }
    public IReadOnlyList<string> Aliases { get; }

    public ManufacturerInfo(string name, List<string> aliases)
    {
        Name = name;
        Aliases = new List<string>(aliases);
    }
}
