/*
 * Identifies a library, optionally narrowed to a table. Library "Lib" with table "T" displays as
 * "Lib - T" and is identified as "Lib/T"; without a table, both are just "Lib".
 */
using RT_IntegratedLibrary;

namespace SimModel.Models;

public class LibraryModel
{
    public LibraryModel(string name, string path, TLibraryType type, string? tableName = null)
    {
        LibraryName = name;
        Path = path;
        TableName = tableName;
        Type = type;
    }
    
    public string Name => !string.IsNullOrEmpty(TableName) 
        ? $"{LibraryName} - {TableName}" 
        : LibraryName;

    public string Path { get; }

    public string LibraryName { get; }

    public string? TableName { get; }

    public string LibraryIdentifier => !string.IsNullOrEmpty(TableName) 
        ? $"{LibraryName}/{TableName}" 
        : LibraryName;

    public TLibraryType Type { get; }
    
    public override string ToString()
    {
        return Name;
    }

    public override bool Equals(object? obj)
    {
        if (obj == null || obj.GetType() != GetType())
            return false;

        return Equals((LibraryModel)obj);
    }

    protected bool Equals(LibraryModel other)
    {
        // Path is ignored: models are equal when they have the same library type and identifier.
        // GetHashCode uses the identifier only, which stays consistent with this.
        return Type.Equals(other.Type) && string.Equals(LibraryIdentifier, other.LibraryIdentifier);
    }
    
    public override int GetHashCode()
    {
        return LibraryIdentifier?.GetHashCode() ?? 0;
    }
}
