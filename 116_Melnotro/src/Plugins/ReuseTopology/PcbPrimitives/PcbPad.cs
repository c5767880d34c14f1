/*
 * Wraps a native pad and reads its name at construction. Its net, component and identifier are
 * resolved lazily through the shared context. The identifier tells pads apart across components of
 * the same pattern and also serves as the compatibility ID.
 */
using System;
using System.Linq;
using RT_PCB;

namespace Melnotro.Plugins.ReuseTopology.PcbPrimitives
{
    public class PcbPad : PcbPrimitive
    {
        private Lazy<PcbNet> net;
        private Lazy<PcbComponent> component;
        private Lazy<string> id;
        private Lazy<string> compatibilityId;

        public PcbPad(PcbContext pcbContext, IPCB_Pad pad) : base(pcbContext, pad)
        {
            net = new Lazy<PcbNet>(LoadNet);
            component = new Lazy<PcbComponent>(LoadComponent);
            id = new Lazy<string>(CreateId);
            compatibilityId = new Lazy<string>(CreateCompatibilityId);
            Name = Primitive.GetState_Name();
        }

        public override string ToString()
        {
            // A free pad has no component, so only its name is used.
            return Component == null ? Name : Component.Name + "-" + Name;
        }

        public new IPCB_Pad Primitive => (IPCB_Pad)base.Primitive;

        public PcbNet Net => net.Value;

        public PcbComponent Component => component.Value;

        public string Id => id.Value;

        public string CompatibilityId => compatibilityId.Value;

        public string Name { get; private set; }

        /// <summary>
        /// A pad with no net or no component gets null from these loaders instead of a wrapper.
        /// </summary>
        private PcbNet LoadNet()
        {
            IPCB_Net net = Primitive.GetState_Net();
            if (net == null)
            {
                return null;
            }
            return Context.GetNet(net);
        }

        private PcbComponent LoadComponent()
        {
            var component = Primitive.GetState_Component();
            if (component == null)
            {
                return null;
            }
            return Context.GetComponent(component);
        }

        private string LoadName()
        {
            return Primitive.GetState_Name();
        }

        private TCoordPoint LoadLocation()
        {
            return new TCoordPoint
            {
                x = Primitive.GetState_XLocation(),
                y = Primitive.GetState_YLocation(),
            };
        }

        /// <summary>
        /// A free pad uses its name, or an empty string if the name is null. Otherwise the ID is
        /// Pattern-Name. When the component has several pads with this name, they are sorted by X
        /// and then Y in the component's default geometry, and this pad's position is appended.
        /// Example: two pads named 1 at X 0 and X 5 on pattern P give P-1-0 and P-1-1.
        /// </summary>
        private string CreateId()
        {
            if (Component == null)
            {
                return (Name == null) ? "" : Name;
            }
            if (!Component.HasDuplicatePadName)
            {
                return Component.Pattern + "-" + Name;
            }
            var padsWithSameName = Component.Pads.Where(x => x.Name == Name);

            // HasDuplicatePadName can be true because of a different name, so a name that occurs
            // only once keeps the short form.
            if (padsWithSameName.Count() <= 1)
            {
                return Component.Pattern + "-" + Name;
            }

            var left2right2bottom = padsWithSameName.OrderBy(x => Component.DefaultGeometry.Pads[x].Location.X)
                .ThenBy(x => Component.DefaultGeometry.Pads[x].Location.Y)
                .ToList().IndexOf(this);

            return $"{Component.Pattern}-{Name}-{left2right2bottom}";
        }

        private string CreateCompatibilityId()
        {
            return Id;
        }
    }
}
