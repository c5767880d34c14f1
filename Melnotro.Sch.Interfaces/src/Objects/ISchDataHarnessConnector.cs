/*
 * Extends the rectangular entry container with a connector type, the side it sits on and a primary
 * connection position, each as a Get/Set pair.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's HarnessConnector object (implemented by Melnotro.Sch.DataModel's SchDataHarnessConnector).
    /// </summary>
    public interface ISchDataHarnessConnector : ISchDataRectangularEntryContainer
    {
        /// <summary>
        /// Returns an object rather than an ID, so the type's own data is reached through it.
        /// </summary>
        ISchDataHarnessConnectorType GetConnectorType();
        int GetPrimaryConnectionPosition();
        TLeftRightSide GetSide();
        void SetConnectorType(ISchDataHarnessConnectorType argValue);
        void SetPrimaryConnectionPosition(int argValue);
        void SetSide(TLeftRightSide argValue);
    }
}
