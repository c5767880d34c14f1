/*
 * Describes a model attached to a component: name, type, description and location; vault, item and
 * revision GUIDs; flags for database, integrated and current status; and its datafile links and
 * map. It derives from the container contract rather than the graphical one.
 */
using RT_SchDataModel;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Implementation object (implemented by Melnotro.Sch.DataModel's SchDataImplementation).
    /// </summary>
    public interface ISchDataImplementation : ISchDataContainer
    {
        bool GetDatabaseModel();
        ISchDataModelDatafileLinkList GetDatafileLinkList();
        string GetDescription();
        bool GetIntegratedModel();
        bool GetIsCurrent();
        /// <summary>
        /// Returns a string; since this type does not extend the graphical contract, it does not
        /// clash with the TLocation-returning GetLocation declared there.
        /// </summary>
        string GetLocation();
        ISchDataImplementationMap GetMap();
        string GetModelItemGUID();
        string GetModelName();
        string GetModelRevisionGUID();
        string GetModelType();
        string GetModelVaultGUID();
        bool GetUseComponentLibrary();
        void SetDatabaseModel(bool argValue);
        void SetDescription(string argValue);
        void SetIntegratedModel(bool argValue);
        void SetIsCurrent(bool argValue);
        void SetLocation(string argValue);
        void SetMap(ISchDataImplementationMap argValue);
        void SetModelItemGUID(string argValue);
        void SetModelName(string argValue);
        void SetModelRevisionGUID(string argValue);
        void SetModelType(string argValue);
        void SetModelVaultGUID(string argValue);
        void SetUseComponentLibrary(bool argValue);
    }
}
