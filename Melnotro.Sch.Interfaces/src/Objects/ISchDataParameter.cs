/*
 * Extends complex text with a named parameter: description, type, read-only state, whether the
 * name is shown, and flags that allow library and database synchronization.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Parameter object (implemented by Melnotro.Sch.DataModel's SchDataParameter).
    /// </summary>
    public interface ISchDataParameter : ISchDataComplexText
    {
        string GetName();
        void SetName(string argValue);
        TParameter_ReadOnlyState GetReadOnlyState();
        void SetReadOnlyState(TParameter_ReadOnlyState argValue);
        bool GetAllowDatabaseSynchronize();
        void SetAllowDatabaseSynchronize(bool argValue);
        bool GetAllowLibrarySynchronize();
        void SetAllowLibrarySynchronize(bool argValue);
        string GetDescription();
        void SetDescription(string argValue);
        TParameterType GetParamType();
        void SetParamType(TParameterType argValue);
        bool GetShowName();
        void SetShowName(bool argValue);
        bool GetIsImageParameter();
        /// <summary>
        /// Unlike every other setter here it returns bool, so callers get a result back when they
        /// mark a parameter as an image parameter.
        /// </summary>
        bool SetIsImageParameter(bool value);
        /// <summary>
        /// No setter is declared for this value.
        /// </summary>
        string GetParameterDisplayStringOverride();
    }
}
