/*
 * Name, value and unit of one part parameter, which PartSearchConverter fills from the part's
 * parameter state.
 */
namespace Workflow.Model;

public class ItemParameter
{
    public string Name { get; set; }

    public string Value { get; set; }

    public string Unit { get; set; }

}
