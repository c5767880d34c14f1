using Melnotro.BOM.Export.Contracts.JsonConversion;
using System.Text.Json.Serialization;

namespace Melnotro.BOM.Export.Contracts.JsonCompare;

/// <summary>
/// Interface for modified item instances with reannotation support
/// </summary>
public interface IModifiedItemInstance : IItemInstance
{
    /// <summary>
    /// Reannotation update value
    /// </summary>
    IUpdateValue Reannotation { get; set; }
}
