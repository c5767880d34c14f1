/*
 * Exposes a project's class-generation options through RT_Workspace.IProjectClassGenerationOptions
 * by forwarding every call to a wrapped PrjClassGenerationOptions object. Each getter returns one
 * boolean flag. Each setter overwrites that flag with no checks, so a value set here is what the
 * matching getter reports next. ResetToDefaultState passes straight through, so whatever defaults
 * it applies come from the wrapped object.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ProjectClassGenerationOptionsAdapter : BaseAdapter, RT_Workspace.IProjectClassGenerationOptions
    {

        public ProjectClassGenerationOptionsAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) {
        }

        /// <summary>
        /// Returns the same name as the adaptee type that AdaptedObject requests below.
        /// </summary>
        protected override string AdaptedObjectClassName()
        {
            return "PrjClassGenerationOptions";
        }

        /// <summary>
        /// Fetched through GetAdaptedObject on every access rather than held in a field, so each
        /// getter and setter works on whatever object the base adapter currently holds.
        /// </summary>
        private PrjClassGenerationOptions AdaptedObject => GetAdaptedObject<PrjClassGenerationOptions>(); 

        public bool GetCompClassManualEnabled()
        {
            return AdaptedObject.CompClassManualEnabled;
        }

        public bool GetCompClassManualRoomEnabled()
        {
            return AdaptedObject.CompClassManualRoomEnabled;
        }

        public bool GetNetClassAutoBusEnabled()
        {
            return AdaptedObject.NetClassAutoBusEnabled;
        }

        public bool GetNetClassAutoCompEnabled()
        {
            return AdaptedObject.NetClassAutoCompEnabled;
        }

        public bool GetNetClassAutoNamedHarnessEnabled()
        {
            return AdaptedObject.NetClassAutoNamedHarnessEnabled;
        }

        public bool GetNetClassManualEnabled()
        {
            return AdaptedObject.NetClassManualEnabled;
        }

        public bool GetNetClassSeparateForBusSections()
        {
            return AdaptedObject.NetClassSeparateForBusSections;
        }

        public void ResetToDefaultState()
        {
            AdaptedObject.ResetToDefaultState();
        }

        /// <summary>
        /// Setters store the argument unchanged; this adapter does no validation and sends no
        /// change notification.
        /// </summary>
        public void SetCompClassManualEnabled(bool argValue)
        {
            AdaptedObject.CompClassManualEnabled = argValue;
        }

        public void SetCompClassManualRoomEnabled(bool argValue)
        {
            AdaptedObject.CompClassManualRoomEnabled = argValue;
        }

        public void SetNetClassAutoBusEnabled(bool argValue)
        {
            AdaptedObject.NetClassAutoBusEnabled = argValue;
        }

        public void SetNetClassAutoCompEnabled(bool argValue)
        {
            AdaptedObject.NetClassAutoCompEnabled = argValue;
        }

        public void SetNetClassAutoNamedHarnessEnabled(bool argValue)
        {
            AdaptedObject.NetClassAutoNamedHarnessEnabled = argValue;
        }

        public void SetNetClassManualEnabled(bool argValue)
        {
            AdaptedObject.NetClassManualEnabled = argValue;
        }

        public void SetNetClassSeparateForBusSections(bool argValue)
        {
            AdaptedObject.NetClassSeparateForBusSections = argValue;
        }
    }
}
