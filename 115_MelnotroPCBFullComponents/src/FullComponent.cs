/*
 * Presents one board component as it appears in one design variant, joining the footprint object
 * with a component-info object and the variant it belongs to. The designator is read from the
 * footprint's name text. Kind, source ID, comment, description, library and vault links and both
 * parameter lists come from the component info, so they reflect whatever variant that info was
 * switched to before it was passed in.
 */
using RT_PCB;
using PCBInterfaces;
using RT_Workspace;
using System.Runtime.InteropServices;

namespace Melnotro.PCB.FullComponents
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class FullComponent : IPCB_FullComponent
    {

        private readonly IPCB_Component _component;
        private readonly IPCBComponentInfo _componentInfo;

        private readonly IPCB_DesignVariant _designVariant;

        /// <summary>
        /// Arguments are stored without null checks. The generator can pass a null variant when
        /// none could be found or created.
        /// </summary>
        public FullComponent(IPCB_Component component, IPCBComponentInfo componentInfo, IPCB_DesignVariant designVariant)
        {
            _component = component;
            _componentInfo = componentInfo;
            _designVariant = designVariant;
        }
        public IPCB_DesignVariant GetDesignVariant()
        {
            return _designVariant;
        }

        public TComponentKind GetKind()
        {
            return _componentInfo.GetComponentKind();
        }

        public string GetComponentID()
        {
            return _componentInfo.GetSourceUID();
        }

        public string GetDesignator()
        {
            return _component.GetState_Name().GetState_Text();
        }

        public string GetComment()
        {
            return _componentInfo.GetComment();
        }

        public string GetDescription()
        {
            return _componentInfo.GetDescription();
        }

        public string GetLibraryName()
        {
            return _componentInfo.GetLibraryName();
        }

        public string GetLibraryItemID()
        {
            return _componentInfo.GetLibraryItemID();
        }

        public string GetVaultGUID()
        {
            return _componentInfo.GetVaultGUID();
        }

        public string GetItemGUID()
        {
            return _componentInfo.GetItemGUID();
        }

        public string GetRevisionGUID()
        {
            return _componentInfo.GetRevisionGUID();
        }

        /// <summary>
        /// Returns the same footprint object that was given to the constructor.
        /// </summary>
        public IPCB_Component GetFootprint()
        {
            return _component;
        }

        public IPCB_ParameterList GetParameters()
        {
            return _componentInfo.GetUserParameters();
        }

        public IPCB_ParameterList GetSystemParameters()
        {
            return _componentInfo.GetSystemParameters();
        }
    }
}
