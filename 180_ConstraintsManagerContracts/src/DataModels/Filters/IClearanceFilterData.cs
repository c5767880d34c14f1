namespace ConstraintsManager.Contracts.DataModels.Filters;

/// <summary>
/// A named filter of the clearance view.
/// </summary>
public interface IClearanceFilterData
{
    string Name { get; }
    string Expression { get; }
}
