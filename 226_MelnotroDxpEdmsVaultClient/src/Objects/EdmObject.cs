/*
 * Root of the result objects. Replicate builds a fresh instance with the overridable
 * CreateSameClass and fills it through CopyTo.
 */
using Rt_EDMS;
namespace Melnotro.Dxp.Edms.VaultClient.Objects
{
    internal class EdmObject : IEDM_Object
    {
        public IEDM_Object Replicate()
        {
            var copy = CreateSameClass();
            CopyTo(copy);
            return copy;
        }

        public virtual void CopyTo(IEDM_Object argObject)
        {
        }

        protected virtual IEDM_Object CreateSameClass() => new EdmObject();
    }
}
