/*
 * Net properties for a logical net: the local name is the same as the global name, the net color
 * always reads zero, and every color setter and the clear call do nothing.
 */
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Adapters.PropertiesDataModel;

public class LogicalNetPropertiesAdapter : NetPropertiesAdapter
{
    public LogicalNetPropertiesAdapter(ObjectInfo objectOccurrence, NetAdapter baseNet, DocumentBaseAdapter ownerDocument)
        : base(objectOccurrence, baseNet, ownerDocument)
    { }

    public override string GetLocalName()
    {
        return GetGlobalName();
    }

    public override uint GetNetColor() => 0u;

    public override void SetNetColor(uint netColorIndex) { }

    public override void SetCustomNetColor(uint customNetColor) { }

    public override void ClearNetColor() { }
}
