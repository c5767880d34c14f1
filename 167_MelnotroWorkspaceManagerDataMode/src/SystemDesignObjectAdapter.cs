/*
 * Base adapter for the system-design wrappers in this namespace. It implements
 * IDM_SystemDesignObject by reading designator, unique id and unique id name from a
 * DMSystemDesignObject. Subclasses override AdaptedObjectClassName with their own DM class name.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SystemDesignObjectAdapter : ConnectiveAdapter,RT_SystemDesign.ECO.IDM_SystemDesignObject
    {
        public SystemDesignObjectAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}
        /// <summary>
        /// Default class name, which each subclass shown here replaces with its own.
        /// </summary>
        protected override string AdaptedObjectClassName() => "DMSystemDesignObject";

        private DMSystemDesignObject AdaptedObject => GetAdaptedObject<DMSystemDesignObject>();

        public string DM_Designator()
        {
            return AdaptedObject.Designator;
        }

        public string DM_UniqueId()
        {
            return AdaptedObject.UniqueId;
        }

        public string UniqueIdName()
        {
            return AdaptedObject.UniqueIdName;
        }
    }
}
