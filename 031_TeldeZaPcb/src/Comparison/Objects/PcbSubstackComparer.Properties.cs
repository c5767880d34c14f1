/*
 * Registers four substack properties after the base ones: the name, the main and flex flags, and
 * the index. Each passes only a getter, with no comparer, converter or metadata function.
 */
namespace TeldeZa.Pcb.Comparison.Objects;

using TeldeZa.Pcb.Types;
using TeldeZa.Helpers;

using RT_PCB;
using TeldeZa.Contracts;

internal partial class PcbSubstackComparer<TObj>
    where TObj : PcbSubstackDescription
{
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty(
            "Name",
            obj => obj.Name);

        RegisterProperty(
            "IsMain",
            obj => obj.IsMain);

        RegisterProperty(
            "IsFlex",
            obj => obj.IsFlex);

        RegisterProperty(
            "Index",
            obj => obj.Index);
    }
}
