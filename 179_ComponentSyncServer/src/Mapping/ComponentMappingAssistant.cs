using System;
using System.Collections.Generic;
using System.Linq;
using LibraryMigrator.Contracts;
using LibraryMigrator.Engine;
using LibraryMigrator.Engine.CategoryRecognizer;
using LibraryMigrator.Engine.Interfaces;
using Rt_ComponentLibrary;

namespace ComponentSync.Server.Mapping;

/// <summary>
/// Maps a data source table to server components: recognizes the components' category (the
/// server's component type), reads the parameters of the component template, and pairs the server
/// parameters with the table's columns of the same names.
/// </summary>
public class ComponentMappingAssistant
{
    private const string AutoColumn = "<Auto>";
    private const string SkipColumn = "<Skip>";
    private static readonly string[] SystemParameterNames = { "ID", "Name", "Description", "Comment" };

    private readonly IServerDataProvider serverDataProvider;
    private readonly CategoryRecognizerRegistry categoryRecognizerRegistry;

    public ComponentMappingAssistant(IServerDataProvider serverDataProvider, CategoryRecognizerRegistry categoryRecognizerRegistry,
        ParameterValueConvertor parameterValueConvertor)
    {
        this.serverDataProvider = serverDataProvider ?? throw new ArgumentNullException(nameof(serverDataProvider));
        this.categoryRecognizerRegistry = categoryRecognizerRegistry ?? throw new ArgumentNullException(nameof(categoryRecognizerRegistry));
        ParameterValueConvertor = parameterValueConvertor;
    }

    public ParameterValueConvertor ParameterValueConvertor { get; }

    /// <summary>
    /// The server's component type the components are of; null when none is recognized.
    /// </summary>
    public string TryDetectComponentCategory(List<ComponentData> components)
    {
        return categoryRecognizerRegistry.Recognize(components);
    }

    /// <summary>
    /// The recognized category, else the server's component type named as the table; empty when
    /// there is none.
    /// </summary>
    public string TryDetectComponentTypeName(string componentCategory, string tableName)
    {
        if (!string.IsNullOrEmpty(componentCategory))
        {
            return componentCategory;
        }

        return serverDataProvider.FindFullComponentTypeStrict(tableName) ?? string.Empty;
    }

    /// <summary>
    /// The table's columns as parameters: text, none required.
    /// </summary>
    public List<ParameterMappingDefinition> GetLibraryParameterMappingDefinitionList(string componentCategory, string[] columnNames)
    {
        var textTypeGuid = Utils.GetDefaultParameterTypeInfo().Guid;
        return (columnNames ?? new string[0]).Select(column => new ParameterMappingDefinition(column, textTypeGuid, false)).ToList();
    }

    public IComponentTemplate GetComponentTemplateByRevisionGuid(string revisionGuid)
    {
        return string.IsNullOrEmpty(revisionGuid) ? null : serverDataProvider.FindOrLoadComponentTemplate(revisionGuid);
    }

    /// <summary>
    /// The template's parameters, with the types their values are read as.
    /// </summary>
    public List<ParameterMappingDefinition> GetComponentTemplateParameterMappingDefinitionList(IComponentTemplate template)
    {
        var list = new List<ParameterMappingDefinition>();
        var parameters = template.GetParameters();
        for (var i = 0; i < parameters.GetCount(); i++)
        {
            var parameter = parameters.Get(i);
            list.Add(new ParameterMappingDefinition(parameter.GetName(), Utils.GetRealComponentTemplateParameterType(parameter), parameter.GetIsRequired()));
        }
        return list;
    }

    /// <summary>
    /// The system parameters (ID generated unless a column gives it), then the template's, then the
    /// remaining columns as parameters of their own; each server parameter takes the column of the
    /// same name (any case), a parameter without one is skipped. Excluded columns and columns empty
    /// in every sampled component are not mapped.
    /// </summary>
    public List<LibraryMigrator.Contracts.ParameterMapping> CreateParameterMappingList(string componentCategory, string[] excludedColumnNames,
        string[] columnNames, List<ParameterMappingDefinition> tableColumnDefinitions, List<ParameterMappingDefinition> templateParameterDefinitions,
        List<ComponentData> components)
    {
        var columns = (columnNames ?? new string[0])
            .Where(column => !(excludedColumnNames ?? new string[0]).Contains(column, StringComparer.OrdinalIgnoreCase))
            .Where(column => components == null || components.Count == 0 || components.Any(c => c.Parameters.TryGetValue(column, out var p) && !string.IsNullOrEmpty(p.Value)))
            .ToList();
        var usedColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var mappings = new List<LibraryMigrator.Contracts.ParameterMapping>();

        string ColumnFor(string parameterName, string otherwise)
        {
            var column = columns.FirstOrDefault(c => c.IsSameText(parameterName));
            if (column == null)
            {
                return otherwise;
            }
            usedColumns.Add(column);
            return column;
        }

        var textType = Utils.GetDefaultParameterTypeInfo();
        foreach (var name in SystemParameterNames)
        {
            mappings.Add(new LibraryMigrator.Contracts.ParameterMapping
            {
                Source = LibraryMigrator.Contracts.DataSource.dsSystem,
                IsRequired = name == "ID",
                ServerParameter = name,
                SourceParameter = ColumnFor(name, name == "ID" ? AutoColumn : SkipColumn),
                Type = textType.Name,
            });
        }

        foreach (var definition in (templateParameterDefinitions ?? new List<ParameterMappingDefinition>())
                     .Where(d => !SystemParameterNames.Contains(d.Name, StringComparer.OrdinalIgnoreCase)))
        {
            mappings.Add(new LibraryMigrator.Contracts.ParameterMapping
            {
                Source = LibraryMigrator.Contracts.DataSource.dsTemplate,
                IsRequired = definition.IsRequired,
                ServerParameter = definition.Name,
                SourceParameter = ColumnFor(definition.Name, SkipColumn),
                Type = Utils.IsParameterTypeGuidSupported(definition.TypeGuid) ? Utils.GetParameterTypeNameByGuid(definition.TypeGuid) : textType.Name,
            });
        }

        foreach (var definition in (tableColumnDefinitions ?? new List<ParameterMappingDefinition>())
                     .Where(d => columns.Contains(d.Name) && !usedColumns.Contains(d.Name)))
        {
            mappings.Add(new LibraryMigrator.Contracts.ParameterMapping
            {
                Source = LibraryMigrator.Contracts.DataSource.dsLibrary,
                IsRequired = definition.IsRequired,
                ServerParameter = definition.Name,
                SourceParameter = definition.Name,
                Type = textType.Name,
            });
        }

        return mappings;
    }
}
