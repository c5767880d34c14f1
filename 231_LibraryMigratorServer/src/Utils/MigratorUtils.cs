/*
 * Gathers a migrator's violations into flat message records for the message panel and summarises
 * such records as counts per severity. GetViolations labels service-level violations "Library
 * Importer", library violations with the library's readable name, and component violations with
 * the component's name. BuildValidationSummaryText turns such a list into a short multi-line text.
 */
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Engine.Violations;
using LibraryMigrator.Server.Services.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LibraryMigrator.Server.Utils;

public static class MigratorUtils
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ReplaceWithStringIsNullOrEmpty")]
	public static List<ViolationMessageDto> GetViolations(ILibraryMigratorService migrator)
	{
		// The query is deferred, so nothing is read from the migrator until the final ToList.
		var bigViolations = migrator.ViolationList
			.Select(v => new ViolationMessageDto
			{
				Level = v.Level,
				Text = v.ToolTip,
				EntityName = "Library Importer"
			});

		// The list is fetched once and enumerated separately by both queries below.
		var migrationEntities = migrator.GetLibraryListToProcess();

		var libraryViolations = migrationEntities.SelectMany(lib => lib.ViolationList.Select(v =>
			new ViolationMessageDto
			{
				Level = v.Level,
				Text = v.ToolTip,
				EntityName = lib.ReadableName
			}));

		// Flattens libraries first and then their components, so each component violation is
		// tagged with the component name, not the library name.
		var componentViolations = migrationEntities.SelectMany(lib => lib.ComponentList.SelectMany(comp => comp.ViolationList.Select(v =>
			new ViolationMessageDto
			{
				Level = v.Level,
				Text = v.ToolTip,
				EntityName = comp.Name
			})));

		// The result holds service entries first, then all library entries, then component
		// entries; an empty source adds nothing.
		return bigViolations.Concat(libraryViolations).Concat(componentViolations).ToList();
	}

    /// <summary>
    /// Counts fatal errors, errors and warnings, leaving out zero counts and any other level. For
    /// example, 2 errors and 1 warning give the header, " - Errors: 2", " - Warnings: 1" and the
    /// closing line. An empty list still gets the header and the closing line.
    /// </summary>
    public static string BuildValidationSummaryText(List<ViolationMessageDto> violations)
    {
        var sb = new StringBuilder();

        sb.AppendLine("Validation detected a failure");

        var fatals = violations.Count(v => v.Level == Contracts.Violations.ViolationLevel.FatalError);
        if (fatals > 0)
        {
            sb.AppendLine($" - Fatal Errors: {fatals}");
        }

        var error = violations.Count(v => v.Level == Contracts.Violations.ViolationLevel.Error);
        if (error > 0)
        {
            sb.AppendLine($" - Errors: {error}");
        }

        var warnings = violations.Count(v => v.Level == Contracts.Violations.ViolationLevel.Warning);
        if (warnings > 0)
        {
            sb.AppendLine($" - Warnings: {warnings}");
        }

        sb.AppendLine("(see detais in message panel).");

        return sb.ToString();
    }
}
