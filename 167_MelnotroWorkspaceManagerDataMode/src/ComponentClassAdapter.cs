/*
 * Extends the logical class adapter for a ComponentClass model object, hiding the base
 * AdaptedObject with a ComponentClass-typed one. Through IWSM_ComponentClass it adds the class id
 * and the room as IRoom.
 */
using Basic;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ComponentClassAdapter : LogicalClassAdapter, IComponentClass,
                                           IWSM_ComponentClass
    {
        public ComponentClassAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }
        new ComponentClass AdaptedObject { get { return GetAdaptedObject<ComponentClass>(); } }

        #region IWSM_ComponentClass
        public string ClassId()
        {
            return AdaptedObject.ClassId;
        }

        public IRoom Room()
        {
            BasicUtils.ObjectSupports<IRoom>(AdaptedObject.Room, out IRoom result);
            return result;
        }
        #endregion
    }
}
