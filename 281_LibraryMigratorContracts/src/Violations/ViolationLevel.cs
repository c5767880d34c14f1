/*
 * Gives a violation severity from NoReport (0) to FatalError (3), with display text in Description
 * attributes.
 */
using System.ComponentModel;

namespace LibraryMigrator.Contracts.Violations;

public enum ViolationLevel
{
	[Description("No Report")]
	NoReport,
	[Description("Warning")]
	Warning,
	[Description("Error")]
	Error,
	[Description("Fatal Error")]
	FatalError,
}
