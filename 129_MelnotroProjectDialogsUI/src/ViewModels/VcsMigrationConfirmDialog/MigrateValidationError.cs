/*
 * Reasons a migration request fails validation; None (0) means no error.
 */
namespace Melnotro.ProjectDialogs.UI.ViewModels.VcsMigrationConfirmDialog;

public enum MigrateValidationError
{
    None = 0,
    MoreThenOneProjectSelected = 1,
    TargetPathEmptyOrInvalid = 2,
    TargetPathInsideOrContainsAnotherRepository = 3
}
