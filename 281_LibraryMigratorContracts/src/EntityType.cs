/*
 * Kinds of library entity, numbered from zero in declaration order.
 */
namespace LibraryMigrator.Contracts {

  public enum EntityType {
    etComponent,
    etComponentTemplate,
    etSymbol,
    etFootprint,
    etSimulation
  }
}
