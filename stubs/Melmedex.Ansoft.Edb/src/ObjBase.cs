// Stand-in for the Melmedex EDB library: the base of its objects. An API call that finds nothing
// returns an object that is null (IsNull), not a null reference.
namespace Melmedex.Ansoft.Edb
{
    public abstract class ObjBase
    {
        private readonly bool isNull;

        protected ObjBase(bool isNull)
        {
            this.isNull = isNull;
        }

        public bool IsNull() => isNull;
    }
}
