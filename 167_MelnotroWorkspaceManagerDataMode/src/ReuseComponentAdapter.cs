/*
 * Presents a ReuseComponent through RT_Workspace.IReuseComponent, returning its component
 * converted to IComponent and its snippet component unique ID unchanged.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ReuseComponentAdapter : ConnectiveAdapter, RT_Workspace.IReuseComponent
    {
        public ReuseComponentAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        private ReuseComponent AdaptedObject => GetAdaptedObject<ReuseComponent>();


        #region RT_Workspace.IReuseComponent Members

        public RT_Workspace.IComponent DM_Component()
        {
            // The boolean from ObjectSupports is ignored; the out value is returned as it is.
            BasicUtils.ObjectSupports(AdaptedObject.Component, out RT_Workspace.IComponent component);
            return component;
        }

        public string DM_SnippetComponentUniqueID()
        {
            return AdaptedObject.SnippetComponentUniqueID;
        }
        #endregion
    }
}
