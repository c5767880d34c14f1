/*
 * Contract exposing the name of the PDM system in use.
 */
namespace Melnotro.Designer.Mechatronic.Contracts.Pdm;

/// <summary>
/// provides common pdm functionallity like the name.
/// </summary>
public interface IPdmService
{
    string PdmName { get; }
}
