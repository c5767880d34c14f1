/*
 * Holds which data table columns supply a part choice's manufacturer and part number, tied to the
 * DataSourceTableMapper that owns it. Either constructor fills the two columns, from a migrator
 * part choice mapping or from explicit names. After that, each setter stores the new column before
 * reporting it to the mapper, so the mapper sees the updated state.
 */
namespace ComponentSync.Server.Mapping;

/// <summary>
/// Class for defining a part choice source.
/// </summary>
public class ComponentPartChoiceMapping
{
  private string manufacturerColumn;
  private string partNumberColumn;

  /// <summary>
  /// Takes the manufacturer column from NameFieldName and the part number column from
  /// PartNumberFieldName.
  /// </summary>
  public ComponentPartChoiceMapping(DataSourceTableMapper dataSourceTableMapper,
    LibraryMigrator.Contracts.PartChoiceMapping partChoiceMapping)
  {
    TableMapper = dataSourceTableMapper;
    manufacturerColumn = partChoiceMapping.NameFieldName;
    partNumberColumn = partChoiceMapping.PartNumberFieldName;
  }

  public ComponentPartChoiceMapping(DataSourceTableMapper dataSourceTableMapper, string manufacturerColumn,
    string partNumberColumn)
  {
    TableMapper = dataSourceTableMapper;
    this.manufacturerColumn = manufacturerColumn;
    this.partNumberColumn = partNumberColumn;
  }

  /// <summary>
  /// Gets the data source table mapper for this mapping.
  /// </summary>
  public DataSourceTableMapper TableMapper { get; }

  /// <summary>
  /// Gets or sets the (optional) part choice mapping  
  /// </summary>
  public ComponentSync.Core.Configuration.PartChoiceMapping PartChoiceMapping { get; set; }

  public string ManufacturerColumn
  {
    get => manufacturerColumn;
    set
    {
      // An unchanged value returns early, so the mapper is only told about real changes.
      if (manufacturerColumn == value)
      {
        return;
      }

      manufacturerColumn = value;
      TableMapper.SetComponentPartChoiceMappingManufacturerColumn(this, value);
    }
  }

  public string PartNumberColumn
  {
    get => partNumberColumn;
    set
    {
      if (partNumberColumn == value)
      {
        return;
      }

      partNumberColumn = value;
      TableMapper.SetComponentPartChoiceMappingPartNumberColumn(this, value);
    }
  }
}
