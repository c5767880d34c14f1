/*
 * Declares a named, parametrized group with an orientation in 90-degree steps and a display style,
 * each as a Get/Set pair.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ParameterSet object (implemented by Melnotro.Sch.DataModel's SchDataParameterSet).
    /// </summary>
    public interface ISchDataParameterSet : ISchDataParametrizedGroup
    {
        string GetName();
        void SetName(string argValue);
        /// <summary>
        /// Types carry the Rt_Schematic prefix because no using brings that namespace in.
        /// </summary>
        Rt_Schematic.TRotationBy90 GetOrientation();
        Rt_Schematic.TParameterSetStyle GetStyle();
        void SetOrientation(Rt_Schematic.TRotationBy90 argValue);
        void SetStyle(Rt_Schematic.TParameterSetStyle argValue);
    }
}
