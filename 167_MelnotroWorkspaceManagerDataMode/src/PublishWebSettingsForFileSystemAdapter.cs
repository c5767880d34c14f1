/*
 * Adapts file-system web publish settings, whose only extra value is an output directory, to
 * IWSM_PublishWebSettingsForFileSystem. CreateAdaptee supplies a PublishWebSettingsForFileSystem,
 * so the inherited Clone yields the same kind.
 */
using Melnotro.WorkspaceManager.UIAPIAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class PublishWebSettingsForFileSystemAdapter : PublishWebSettingsAdapter, WS_Interfaces.IWSM_PublishWebSettingsForFileSystem
    {
        public PublishWebSettingsForFileSystemAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        private PublishWebSettingsForFileSystem AdaptedObject => GetAdaptedObject<PublishWebSettingsForFileSystem>();

        protected override PublishWebSettings CreateAdaptee(Connective project, Connective aOwnerOutputMedium)
        {
            return new PublishWebSettingsForFileSystem(project, aOwnerOutputMedium);
        }


        #region WS_Interfaces.IWSM_PublishWebSettingsForFileSystem Members

        /// <summary>
        /// Unlike the FTP, S3 and WebDAV adapters, this reads a property rather than an F-prefixed
        /// member of the wrapped object.
        /// </summary>
        public string GetOutputDirectory()
        {
            return AdaptedObject.OutputDirectory;
        }

        public void SetOutputDirectory(string argValue)
        {
            AdaptedObject.OutputDirectory = DXP.StringUtils.Unnull(argValue);
        }
        #endregion
    }
}
