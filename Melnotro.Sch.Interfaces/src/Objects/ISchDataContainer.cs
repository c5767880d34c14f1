/*
 * Declares the child-list contract for every schematic object that holds other objects: adding,
 * inserting, removing and reordering children, counting them, and setting each child's ownership
 * fields. It also exposes the save-list hooks, parameter lookup by name and the wiring-diagram
 * origin ID.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_SchDataModel;
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Container object (implemented by Melnotro.Sch.DataModel's SchDataContainer).
    /// </summary>
    public interface ISchDataContainer : ISchDataObject
    {
        string WiringDiagramOriginUniqueId { get; set; }
        void Add(ISchDataObject argChild);
        void AddEx(ISchDataObject argChild);
        /// <summary>
        /// Receives both a base list and an additional list, while AddToAdditionalListForSave below
        /// receives only one list, of the additional kind.
        /// </summary>
        void AddToListForSave(ISchDataObjectList argBaseList, ISchDataObjectList argAdditionalList);
        int Count();
        int CountAllLevels();
        ISchDataObject GetAt(int argIndex);
        void Clear();
        int GetGeneralField();
        int IndexOf(ISchDataObject argChild);
        void Insert(ISchDataObject argChild, int argIndex);
        void MoveObjectBeforeReference(ISchDataObject argObj, ISchDataObject argRef);
        void MoveObjectBehindReference(ISchDataObject argObj, ISchDataObject argRef);
        void MoveObjectToBeginning(ISchDataObject argObj);
        void MoveObjectToEnd(ISchDataObject argObj);
        void MoveObjectToIndex(ISchDataObject argObj, int argIdx);
        /// <summary>
        /// The filter is a HashSet, so each TObjectId counts once, however often the caller added
        /// it.
        /// </summary>
        void MoveObjectsOfTypesToFront(HashSet<TObjectId> ids);
        void Remove(ISchDataObject argChild);
        void RemoveEx(ISchDataObject argChild);
        void ResetOwnershipFields(ISchDataObject argObj);
        void ResetOwnerContainerOnly(ISchDataObject argObj);
        void SetGeneralField(int argValue);
        void SetOwnershipFields(ISchDataObject argObj);
        void SetOwnerContainerOnly(ISchDataObject argObj);
        void SetOwnerContainerForFieldObjects();
        IEnumerable<ISchDataObject> GetFieldObjects();
        ISchDataParameter GetParameterByName(string name);
        // The document (or library) that holds the object; every data object has one (086's synchronizer reads it on containers).
        Rt_Schematic.ISch_BasicContainer GetOwnerDocumentOwner();
        IEnumerable<ISchDataParameter> GetParametersByName(string name);
        bool HasWiringDiagramOrigin();
        /// <summary>
        /// Returned as IReadOnlyList, which gives callers no Add or Remove; changes to the children
        /// go through Add, Insert, Remove and the Move methods.
        /// </summary>
        IReadOnlyList<ISchDataObject> GetSchDataObjects();
        void AddToAdditionalListForSave(RT_SchDataModel.ISchDataObjectList argList);
    }
}
