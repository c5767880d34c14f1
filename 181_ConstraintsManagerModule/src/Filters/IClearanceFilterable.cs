namespace ConstraintsManager.Module.Filters;

/// <summary>
/// What a clearance filter expression can name: the scope's name, as [Scope].
/// </summary>
public interface IClearanceFilterable
{
    string Scope { get; }
}
