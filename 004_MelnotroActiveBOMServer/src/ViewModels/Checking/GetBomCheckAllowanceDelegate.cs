namespace Melnotro.ActiveBOM.Server.ViewModels.Checking;

/// <summary>
/// Tells whether the check of the given id may run (and, when not, why).
/// </summary>
public delegate CheckAllowanceInfo GetBomCheckAllowanceDelegate(string checkId);
