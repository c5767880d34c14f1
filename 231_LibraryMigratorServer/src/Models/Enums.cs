/*
 * Defines the kinds of items a migration handles, each with a plural Description label that
 * ToDescription can read, and three outcome levels for an operation.
 */
using LibraryMigrator.Server.Utils;

namespace LibraryMigrator.Server.Models;

public enum MigrationItemType
{
	[System.ComponentModel.Description("Components")]
	Component,

	[System.ComponentModel.Description("Symbols")]
	Symbol,

	[System.ComponentModel.Description("Footprints")]
	Footprint,

	[System.ComponentModel.Description("Simulations")]
	Simulation,

	[System.ComponentModel.Description("Datasheets")]
	Datasheet,
}

public enum OperationResultKind
{
    Success,
    Warning,
    Failure
}
