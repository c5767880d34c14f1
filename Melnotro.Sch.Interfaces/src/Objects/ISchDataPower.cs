/*
 * Extends the label contract, so a power object reuses the label's text, font and orientation and
 * adds a style, a show-net-name flag, a cross-sheet-connector flag and an object definition ID.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Power object (implemented by Melnotro.Sch.DataModel's SchDataPower).
    /// </summary>
    public interface ISchDataPower : ISchDataLabel
    {
        string ObjectDefinitionId { get; set; }
        bool GetIsCrossSheetConnector();
        bool GetShowNetName();
        TPowerObjectStyle GetStyle();
        void SetIsCrossSheetConnector(bool argValue);
        void SetShowNetName(bool argValue);
        void SetStyle(TPowerObjectStyle argValue);
    }
}
