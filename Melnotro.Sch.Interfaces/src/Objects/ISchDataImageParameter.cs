/*
 * Extends the parameter contract with a view of a model: view type, name and side, zoom, rotation,
 * size, aspect lock, model file ID, hash and associated part ID, all as read-write properties.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using SCHInterfaces;
using System;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ImageParameter object (implemented by Melnotro.Sch.DataModel's SchDataImageParameter).
    /// </summary>
    public interface ISchDataImageParameter : ISchDataParameter
    {
        TPhysicalModelViewType ViewType { get; set; }
        string ViewName { get; set; }
        TPhysicalModelViewSide ViewSide { get; set; }
        double Zoom { get; set; }
        TRotationBy90 Rotation { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        bool KeepAspectRatio { get; set; }
        bool IsMainModel { get; set; }
        Guid ModelFileId { get; set; }
        string McadModelHash { get; set; }
        string AssociatedPartUniqueId { get; set; }
        ISchDataGraphicalObject GetModel();
        /// <summary>
        /// IsMainModel appears both as a property and as this Get/Set pair.
        /// </summary>
        bool GetIsMainModel();
        void SetIsMainModel(bool isMainModel);
    }
}
