// Stand-in for the Melmedex EDB library: a padstack placed on the layout, a via or a component's pin.
using Melmedex.Ansoft.Edb.Cell.Hierarchy;

namespace Melmedex.Ansoft.Edb.Cell.Primitive
{
    public class PadstackInstance : ObjBase
    {
        private readonly string name;
        private readonly Component component;

        public PadstackInstance(string name, Component component) : base(false)
        {
            this.name = name;
            this.component = component ?? Component.Null;
        }

        public string GetName() => name;

        public Component GetComponent() => component;
    }
}
