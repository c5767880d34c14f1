/*
 * Presents a ReuseNet through RT_Workspace.IReuseNet; its single member converts the wrapped net
 * to INet through BasicUtils.ObjectSupports and returns that value.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ReuseNetAdapter : ConnectiveAdapter, RT_Workspace.IReuseNet
    {
        public ReuseNetAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        private ReuseNet AdaptedObject => GetAdaptedObject<ReuseNet>();


        #region RT_Workspace.IReuseNet Members

        public RT_Workspace.INet DM_Net()
        {
            BasicUtils.ObjectSupports(AdaptedObject.Net, out RT_Workspace.INet net);
            return net;
        }
        #endregion
    }
}
