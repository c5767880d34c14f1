/*
 * Forwards configuration queries and constraint-file edits to a wrapped Configuration. Constraint
 * files are held as path strings in ConstraintDocumentPaths, where they are added, counted, looked
 * up and deleted by index. Constraint groups are fetched by index and converted to
 * IConstraintGroup.
 */
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ConfigurationAdapter : BaseConfigurationAdapter, IConfiguration, IWSM_Configuration
    {
        public ConfigurationAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }

        private Configuration AdaptedObject => GetAdaptedObject<Configuration>();

        public void DM_AddConstraintFile(string argConstraintFilePath) => AdaptedObject.ConstraintDocumentPaths.Add(argConstraintFilePath);
        public int DM_ConstraintGroupCount() => AdaptedObject.ConstraintGroups.Count;
        /// <summary>
        /// The list element is cast to ConstraintGroup before being converted to the interface.
        /// </summary>
        public IConstraintGroup DM_ConstraintGroups(int argIndex) { BasicUtils.ObjectSupports((ConstraintGroup)AdaptedObject.ConstraintGroups[argIndex], out IConstraintGroup lResult); return lResult; }
        public int DM_ConstraintsFileCount() => AdaptedObject.ConstraintDocumentPaths.Count;
        public string DM_ConstraintsFilePath(int argIndex) => AdaptedObject.ConstraintDocumentPaths[argIndex];
        public string DM_GetTargetDeviceName() => AdaptedObject.GetTargetDeviceName();

        /// <summary>
        /// The source adapter is cast to IDMObject and unwrapped to its underlying AbstractObject,
        /// and a null source passes null. The copy itself is done by the wrapped configuration.
        /// </summary>
        public void Assign(IWSM_Configuration argSource) => AdaptedObject.Assign(argSource != null ? Adapters.ToClass<AbstractObject>((IDMObject)argSource) : null);
        public void DeleteConstraintDocument(int argIndex) => AdaptedObject.ConstraintDocumentPaths.Delete(argIndex);
        public string GetClassName() => AdaptedObject.GetClassName();
        public int IndexOfConstraintDocument(string argConstraintFilePath) => AdaptedObject.ConstraintDocumentPaths.IndexOf(argConstraintFilePath);
        public bool IsDefaultConfiguration() => AdaptedObject.IsDefaultConfiguration();
    }
}
