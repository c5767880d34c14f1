/*
 * A plain holder for key-component data: two strings that turn null into empty, and two pin
 * dictionaries that are stored as given and start as null.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.Objects.ElectronicsSystemDesign;

[SdkPublic]
public class SchDataKeyComponent : ISchDataKeyComponent
{
    public string UniqueId
    {
        get => uniqueId;
        set => uniqueId = value ?? string.Empty;
    }

    public string FamilyDescription
    {
        get => familyDescription;
        set => familyDescription = value ?? string.Empty;
    }

    public IReadOnlyDictionary<string, IReadOnlyList<string>> PinFunctions { get; set; }

    public IReadOnlyDictionary<string, string> PinSymbolicNames { get; set; }

    private string uniqueId = string.Empty;
    private string familyDescription = string.Empty;
}
