using System;

namespace ComponentSync.Server.Mapping;

/// <summary>
/// Represents a user's source to Component Parameter mapping.
/// </summary>
public class ComponentParameterMapping
{
  private bool isRevisionParameter;
  private string tableColumn;
  private string componentParameter;

  /// <summary>
  /// Builds a mapping from a library migrator mapping; isRevisionParameter defaults to true, unlike
  /// the other constructor, which requires it.
  /// </summary>
  public ComponentParameterMapping(DataSourceTableMapper dataSourceTableMapper,
    LibraryMigrator.Contracts.ParameterMapping libraryMigratorParameterMapping,
    bool isRevisionParameter = true)
  {
    TableMapper = dataSourceTableMapper ?? throw new ArgumentNullException(nameof(dataSourceTableMapper));
    componentParameter = libraryMigratorParameterMapping.ServerParameter;
    // A column is kept only when the parameter is imported, so a non-imported mapping starts
    // unmapped and IsIncluded is false.
    tableColumn = libraryMigratorParameterMapping.IsImported ? libraryMigratorParameterMapping.SourceParameter : string.Empty;
    IsRequired = libraryMigratorParameterMapping.IsRequired;
    this.isRevisionParameter = isRevisionParameter;

    // Any source value not listed, including user-defined ones, falls to ParameterSource.User.
    Source = libraryMigratorParameterMapping.Source switch
    {
      LibraryMigrator.Contracts.DataSource.dsSystem => ParameterSource.System,
      LibraryMigrator.Contracts.DataSource.dsTemplate => ParameterSource.Template,
      LibraryMigrator.Contracts.DataSource.dsLibrary => ParameterSource.DataTable,
      _ => ParameterSource.User,
    };

    // Only template parameters keep their declared type; system, data table and user parameters
    // are always treated as "Text".
    DataType = Source == ParameterSource.Template ? libraryMigratorParameterMapping.Type : "Text";
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="ComponentParameterMapping"/> class.
  /// </summary>
  /// <param name="dataSourceTableMapper">The data source table mapper.</param>
  /// <param name="parameterSource">Where the parameter should be sourced from.</param>
  /// <param name="parameterName">The name of the Component Parameter.</param>
  /// <param name="tableColumn">A string representation of a data table's column.</param>
  /// <param name="isRequired">A bool indicating whether the parameter is required.</param>
  /// <param name="dataType">A string for the data type of the parameter (Template only)</param>
  public ComponentParameterMapping(DataSourceTableMapper dataSourceTableMapper, ParameterSource parameterSource,
    string parameterName, string tableColumn, bool isRequired, string dataType, bool isRevisionParameter)
  {
    TableMapper = dataSourceTableMapper ?? throw new ArgumentNullException(nameof(dataSourceTableMapper));
    // Null and empty names are both rejected, each with ArgumentNullException.
    if (string.IsNullOrEmpty(parameterName))
    {
      throw new ArgumentNullException(nameof(parameterName));
    }

    componentParameter = parameterName;
    Source = parameterSource;
    // The column is stored as given, so a null or empty column leaves the parameter not included.
    this.tableColumn = tableColumn;
    IsRequired = isRequired;
    DataType = dataType;
    this.isRevisionParameter = isRevisionParameter;
  }

  /// <summary>
  /// Gets the DataSourceTableMapper for the mapping.
  /// </summary>
  public DataSourceTableMapper TableMapper { get; }

  /// <summary>
  /// Gets the source of the parameter being mapped.
  /// </summary>
  public ParameterSource Source { get; internal set; }

  /// <summary>
  /// Gets or sets the name of the Component Parameter being mapped.
  /// </summary>
  public string ComponentParameter
  {
    get => componentParameter;
    set
    {
      // Setting the same name again returns early, so the mapper is only told about real changes.
      if (componentParameter == value)
      {
        return;
      }

      // The old name is captured before the field is overwritten so the mapper gets both the old
      // and the new value.
      string oldValue = componentParameter;
      componentParameter = value;
      TableMapper.ComponentParameterNameChanged(this, oldValue, value);
    }
  }

  /// <summary>
  /// Gets or sets the table column that is mapped to the <see cref="ComponentParameter"/>
  /// </summary>
  public string TableColumn
  {
    get => tableColumn;
    set
    {
      // Same-value assignment is ignored so the mapper receives no change callback for it.
      if (tableColumn == value)
      {
        return;
      }

      string oldValue = tableColumn;
      tableColumn = value;
      TableMapper.TableColumnValueChanged(this, oldValue, value);
    }
  }

  /// <summary>
  /// Gets a bool indicating whether the parameter is required.
  /// </summary>
  /// <remarks>
  /// Used to identify parameters that might be unmapped when they should be and whether a mapping should be
  /// marked as invalid.
  /// </remarks>
  public bool IsRequired { get; }

  /// <summary>
  /// Gets or sets the data type of the parameter.
  /// </summary>
  public string DataType { get; internal set; }

  /// <summary>
  /// Gets or sets whether the parameter is a revision parameter.
  /// </summary>
  public bool IsRevisionParameter
  {
    get => isRevisionParameter;
    set
    {
      // The early return means IsRevisionValueChanged always receives differing old and new
      // values.
      if (isRevisionParameter == value)
      {
        return;
      }

      bool oldValue = isRevisionParameter;
      isRevisionParameter = value;
      TableMapper.IsRevisionValueChanged(this, oldValue, value);
    }
  }

  /// <summary>
  /// Determines whether the parameter has been mapped to a data table parameter and is included in the output.
  /// </summary>
  /// <returns>
  /// <c>true</c> if the parameter has been mapped to a data table parameter and is included in the output; otherwise, <c>false</c>.
  /// </returns>
  public bool IsIncluded =>
    !string.IsNullOrEmpty(TableColumn) && TableColumn != "<Auto>";
}
