/*
 * Lists the kinds of entity shown in the preview, including component templates.
 */
namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Entities;

public enum EntityType
{
    Component,
    Symbol,
    Footprint,
    Simulation,
    ComponentTemplate
}
