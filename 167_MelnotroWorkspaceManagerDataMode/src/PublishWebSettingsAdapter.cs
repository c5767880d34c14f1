/*
 * Base for the web publish adapters; it supplies Clone through the CreateAdaptee factory that each
 * subclass overrides.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    internal abstract class PublishWebSettingsAdapter : PublishSettingsAdapter, WS_Interfaces.IWSM_PublishWebSettings
    {
        protected abstract PublishWebSettings CreateAdaptee(Connective project, Connective aOwnerOutputMedium);
        public PublishWebSettingsAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        private PublishWebSettings AdaptedObject => GetAdaptedObject<PublishWebSettings>();


        #region WS_Interfaces.IWSM_PublishWebSettings Members
        public WS_Interfaces.IWSM_PublishWebSettings Clone()
        {
            CheckObject("");
            // Builds a fresh adaptee with the same Project and OwnerOutputMedium after
            // CheckObject, hands it to the current object's Clone, then returns the new object's
            // interface obtained through ObjectOwnedSupports.
            PublishWebSettings settings = CreateAdaptee(AdaptedObject.Project, AdaptedObject.OwnerOutputMedium);
            AdaptedObject.Clone(settings);
            BasicUtils.ObjectOwnedSupports(settings, out WS_Interfaces.IWSM_PublishWebSettings outMedium);
            return outMedium;
        }
        #endregion
    }
}
