/*
 * Read-only pairing of a column's name with its display name, both set once in the constructor.
 */
namespace Melnotro.BOM.Export.Excel.Contracts.Data;

public class ColumnDefinition
{
    public string Name { get; }
    public string DisplayName { get; }

    public ColumnDefinition(string name, string displayName) 
    { 
        Name = name;
        DisplayName = displayName;
    }
} 
