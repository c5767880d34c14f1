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
        TPhysicalModelViewType ViewType { get; }
        string ViewName { get; }
        TPhysicalModelViewSide ViewSide { get; }
        double Zoom { get; }
        TRotationBy90 Rotation { get; }
        int Width { get; }
        int Height { get; }
        bool KeepAspectRatio { get; }
        bool IsMainModel { get; }
        Guid ModelFileId { get; }
        string McadModelHash { get; }
        string AssociatedPartUniqueId { get; }
        ISchDataGraphicalObject GetModel();
        bool GetIsMainModel();
        void SetIsMainModel(bool isMainModel);
    }
}
