namespace ConstraintsManager.Contracts.DataModels.Rules.Electrical;

/// <summary>
/// A clearance rule that holds a whole clearance matrix between scopes (the board's "channel to
/// channel" rule); the views show it through the clearance matrix, not as a rule of its own.
/// </summary>
public interface IClearanceMatrixData : IClearanceData
{
}
