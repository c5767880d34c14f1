/*
 * Exposes generated-file output settings through IWSM_GeneratedFilesSettings on top of the
 * output-medium settings adapter. Most members are plain Get/Set pairs over boolean properties.
 * The CAMtastic open flags are an indexed set keyed by the TFabOutput2CAMtastic enum.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using System;
    using WS_BasicDeclarations;
    using WS_Interfaces;

    internal class GeneratedFilesSettingsAdapter : OutputMediumSettingsAdapter, WS_Interfaces.IWSM_GeneratedFilesSettings
    {
        public GeneratedFilesSettingsAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        private GeneratedFilesSettings AdaptedObject => GetAdaptedObject<GeneratedFilesSettings>();

        public System.Boolean GetAddToProject()
        {
            return AdaptedObject.AddToProject;
        }

        public System.Boolean GetEnableCAMtasticReload()
        {
            return AdaptedObject.EnableCAMtasticReload;
        }

        public System.Boolean GetOpenOutputs2CAMtastic(TFabOutput2CAMtastic argKind)
        {
            // The enum value is cast to its Int32 value and used as the index, so a kind whose
            // underlying value is 2 reads element 2; renumbering the enum changes which element is
            // read.
            return AdaptedObject.OpenOutputs2CAMtastic[(System.Int32)argKind];
        }

        public System.Boolean GetTimestampFolder()
        {
            return AdaptedObject.TimestampFolder;
        }

        public System.Boolean GetUseOutputName()
        {
            return AdaptedObject.UseOutputName;
        }

        public void SetAddToProject(System.Boolean argValue)
        {
            AdaptedObject.AddToProject = argValue;
        }

        public void SetEnableCAMtasticReload(System.Boolean argValue)
        {
            AdaptedObject.EnableCAMtasticReload = argValue;
        }

        public void SetOpenOutputs2CAMtastic(TFabOutput2CAMtastic argKind, System.Boolean argValue)
        {
            // Uses the same enum-to-index cast as the getter, so for a given kind both address the
            // same element.
            AdaptedObject.OpenOutputs2CAMtastic[(System.Int32)argKind] = argValue;
        }

        public void SetTimestampFolder(System.Boolean argValue)
        {
            AdaptedObject.TimestampFolder = argValue;
        }

        public void SetUseOutputName(System.Boolean argValue)
        {
            AdaptedObject.UseOutputName = argValue;
        }
    }
}
