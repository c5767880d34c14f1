// Stand-in for the Melmedex EDB library: a placed component, the owner of its pins.
namespace Melmedex.Ansoft.Edb.Cell.Hierarchy
{
    public class Component : ObjBase
    {
        /// <summary>What the API returns where there is no component.</summary>
        public static readonly Component Null = new Component(true);

        public Component() : this(false)
        {
        }

        private Component(bool isNull) : base(isNull)
        {
        }
    }
}
