/*
 * Extends the document contract, so a library has every sheet setting plus a component list, a
 * current component and library metadata such as description and folder, life-cycle and
 * revision-naming GUIDs.
 */
using RT_SchDataModel;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Library object (implemented by Melnotro.Sch.DataModel's SchDataLibrary).
    /// </summary>
    public interface ISchDataLibrary : ISchDataDocument
    {
        void AddComponent(ISchDataComponent argValue);
        bool GetAlwaysShowCD();
        /// <summary>
        /// Returns the whole list as an ISchDataObjectList, while AddComponent takes a single typed
        /// ISchDataComponent.
        /// </summary>
        ISchDataObjectList GetComponentList();
        ISchDataComponent GetCurrentComponent();
        string GetDescription();
        string GetFolderGUID();
        string GetLifeCycleDefinitionGUID();
        string GetRevisionNamingSchemeGUID();
        void SetAlwaysShowCD(bool argValue);
        void SetCurrentComponent(ISchDataComponent argValue);
        void SetDescription(string argValue);
        void SetFolderGUID(string argValue);
        void SetLifeCycleDefinitionGUID(string argValue);
        void SetRevisionNamingSchemeGUID(string argValue);
    }
}
