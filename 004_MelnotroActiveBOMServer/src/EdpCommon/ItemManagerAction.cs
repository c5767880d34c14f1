namespace Melnotro.ActiveBOM.Server.EdpCommon;

/// <summary>
/// What the item manager does with the chosen components: updates them to their latest revision,
/// to a given revision, or lets the user choose by hand.
/// </summary>
public enum ItemManagerAction
{
    UpdateToLatestRevision,
    UpdateTo,
    ChooseManually
}
