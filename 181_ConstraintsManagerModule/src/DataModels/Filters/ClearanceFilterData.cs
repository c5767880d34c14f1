using ConstraintsManager.Contracts.DataModels.Filters;

namespace ConstraintsManager.Module.DataModels.Filters;

/// <summary>
/// A named filter expression of the clearance matrix.
/// </summary>
public class ClearanceFilterData : IClearanceFilterData
{
    public ClearanceFilterData(string name, string expression)
    {
        Name = name;
        Expression = expression;
    }

    public string Name { get; set; }
    public string Expression { get; set; }

    public override string ToString() => Name;
}
