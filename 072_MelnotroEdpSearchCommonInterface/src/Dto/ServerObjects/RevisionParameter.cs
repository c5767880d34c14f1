/*
 * Holds a single revision parameter as an HRID and a string value.
 */
namespace Melnotro.Edp.Search.Common.Interfaces.Dto.ServerObjects;

public class RevisionParameter
{
    public string HRID { get; set; }
    public string ParameterValue { get; set; }
}
