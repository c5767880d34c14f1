/*
 * Enumerates four actions, Ignore, Allow, Error and Overwrite, for duplicates.
 */
namespace Melnotro.Importers.Allegro.Utils;

public enum OnDuplicateAction
{
    Ignore,
    Allow,
    Error,
    Overwrite
};
