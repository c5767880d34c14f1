/*
 * Holds three PCB import settings: the free-3D-bodies flag, whether a component height limit
 * applies, and that limit. It exposes them both as properties and through the explicit
 * import-options interface. Defaults come from one shared static instance that ResetToDefaults
 * copies from.
 */
namespace CSharpPlugin
{
    using RT_MBA.GeneralConfiguration;

    public class PCBImportOptions : RT_MBA.GeneralConfiguration.IMBA_PCBImportOptions
    {
        private DocumentViewInstance documentViewInstance;

        public bool ImportFree3DBodies { get; set; }

        public bool ImportUseComponentHeightLimit { get; set; }

        public int ImportComponentHeightLimit { get; set; }

        /// <summary>
        /// Shared by every instance and built with no view instance, so changing its properties
        /// would change what ResetToDefaults restores.
        /// </summary>
        public static PCBImportOptions DefaultPCBImportOptions { get; } = new PCBImportOptions(null)
        {
            ImportFree3DBodies = true,
            ImportUseComponentHeightLimit = false,
            ImportComponentHeightLimit = 15
        };

        /// <summary>
        /// The view instance may be null, as it is for the default instance.
        /// </summary>
        public PCBImportOptions(DocumentViewInstance documentViewInstance)
        {
            this.documentViewInstance = documentViewInstance;
        }

        /// <summary>
        /// Assigns through the interface setters, which here only set the properties; other must
        /// not be null.
        /// </summary>
        public void CopyFrom(PCBImportOptions other)
        {
            ((IMBA_PCBImportOptions)this).SetState_ImportFree3DBodies(other.ImportFree3DBodies);
            ((IMBA_PCBImportOptions)this).SetState_ImportUseComponentHeightLimit(other.ImportUseComponentHeightLimit);
            ((IMBA_PCBImportOptions)this).SetState_ImportComponentHeightLimit(other.ImportComponentHeightLimit);
        }

        public void ResetToDefaults()
        {
            // Restores true, false and 15.
            CopyFrom(DefaultPCBImportOptions);
        }

        bool IMBA_PCBImportOptions.GetState_ImportFree3DBodies()
        {
            return ImportFree3DBodies;
        }

        void IMBA_PCBImportOptions.SetState_ImportFree3DBodies(bool argValue)
        {
            ImportFree3DBodies = argValue;
        }

        bool IMBA_PCBImportOptions.GetState_ImportUseComponentHeightLimit()
        {
            return ImportUseComponentHeightLimit;
        }

        void IMBA_PCBImportOptions.SetState_ImportUseComponentHeightLimit(bool argValue)
        {
            ImportUseComponentHeightLimit = argValue;
        }

        int IMBA_PCBImportOptions.GetState_ImportComponentHeightLimit()
        {
            return ImportComponentHeightLimit;
        }

        void IMBA_PCBImportOptions.SetState_ImportComponentHeightLimit(int argValue)
        {
            ImportComponentHeightLimit = argValue;
        }
    }
}
