/*
 * Exports the marked class as an IGraphicalInvalidator under a contract built from the item type
 * it handles, and exposes that type as metadata so the assistant can resolve invalidators by type.
 */
using System;
using System.ComponentModel.Composition;

namespace Melnotro.Designer.SystemDesign.Assistants.GraphicalAssistants.Invalidators;

[MetadataAttribute]
[AttributeUsage(AttributeTargets.Class)]
public class GraphicalInvalidatorAttribute : ExportAttribute
{
    public GraphicalInvalidatorAttribute(Type itemType) 
        : base(GetContractByType(itemType), typeof(IGraphicalInvalidator))
    {
        this.ItemType = itemType;
    }

    public Type ItemType { get; }

    /// <summary>
    /// Builds the contract by appending a fixed suffix to the type's string form, which is its full
    /// name. Export and lookup both call this method.
    /// </summary>
    public static string GetContractByType(Type itemType)
    {
        return $"{itemType}Hubs";
    }
}
