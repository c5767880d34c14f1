using Melnotro.Sch.DataModel.EngineObjects.Utils;
using SCHInterfaces;
using Melnotro.Sch.DataModel.Utils;

namespace Melnotro.Sch.Commands.Editors
{
    /// <summary>
    /// The editor of wires, net label wires and signal harnesses (and the base of the harness wire
    /// and functional connection line editors): a polyline edited through the wirer manager.
    /// </summary>
    public class EditorWire : EditorPolylineAncestor
    {
        public EditorWire(IHotSpotArrayFactory hotSpotArrayFactory, IPreferences preferences, IWirerManager wirerManager)
            : base(hotSpotArrayFactory, preferences, wirerManager)
        {
        }
    }
}
