using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Server.Services.Interfaces;

/// <summary>
/// A violation as the message panel lists it: its level, its text and what it is about (the
/// migrator, a library or a component).
/// </summary>
public class ViolationMessageDto
{
    public ViolationLevel Level { get; set; }
    public string Text { get; set; }
    public string EntityName { get; set; }
}
