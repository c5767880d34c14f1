/*
 * Adds name get and set over a BaseConfiguration model object on top of ConnectiveAdapter. It
 * hides the base AdaptedObject with one typed as BaseConfiguration, and the setter passes the
 * value through StringUtils.Unnull.
 */
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class BaseConfigurationAdapter : ConnectiveAdapter, IBaseConfiguration
                                            
    {
        public BaseConfigurationAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }
        new BaseConfiguration AdaptedObject { get { return GetAdaptedObject<BaseConfiguration>(); } }

        public string DM_Name()
        {
            return AdaptedObject.Name;
        }

        public void DM_SetName(string argValue)
        {
            AdaptedObject.Name = StringUtils.Unnull(argValue);
        }
    }
}
