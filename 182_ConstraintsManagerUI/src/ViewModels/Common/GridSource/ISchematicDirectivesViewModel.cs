/*
 * Signals schematic directive changes and gives a nullable in-sync flag for the scope.
 */
using System;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource;

public interface ISchematicDirectivesViewModel
{
    event EventHandler SchematicDirectivesChanged;

    bool? IsScopeInSyncWithDirective();
}
