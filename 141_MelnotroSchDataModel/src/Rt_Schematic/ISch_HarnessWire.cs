using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using SCHInterfaces;
using System.Linq;

namespace Rt_Schematic
{
    /// <summary>
    /// Script-facing contract of a harness wire. Each accessor is bound to the matching
    /// SchHarnessWire method.
    /// </summary>
    public interface ISch_HarnessWire : ISch_Wire, ISch_HarnessDesignatorAndCommentOwner
    {
        /// <summary>
        /// Secondary color of harness wire.
        /// </summary>
        [EngineAccessor(typeof(Melnotro.Sch.DataModel.EngineObjects.Harness.SchHarnessWire), nameof(Melnotro.Sch.DataModel.EngineObjects.Harness.SchHarnessWire.GetState_SecondaryColor))]
        uint GetState_SecondaryColor();

        /// <summary>
        /// Tertiary color of harness wire.
        /// </summary>
        [EngineAccessor(typeof(Melnotro.Sch.DataModel.EngineObjects.Harness.SchHarnessWire), nameof(Melnotro.Sch.DataModel.EngineObjects.Harness.SchHarnessWire.GetState_TertiaryColor))]
        uint GetState_TertiaryColor();

        /// <summary>
        /// Border color of harness wire.
        /// </summary>
        [EngineAccessor(typeof(Melnotro.Sch.DataModel.EngineObjects.Harness.SchHarnessWire), nameof(Melnotro.Sch.DataModel.EngineObjects.Harness.SchHarnessWire.GetState_BorderColor))]
        uint GetState_BorderColor();

        /// <summary>
        /// Should set name parameter from logical signal.
        /// </summary>
        [EngineAccessor(typeof(Melnotro.Sch.DataModel.EngineObjects.Harness.SchHarnessWire), nameof(Melnotro.Sch.DataModel.EngineObjects.Harness.SchHarnessWire.SetState_ShouldSetNameFromLogicalSignal))]
        void SetState_ShouldSetNameFromLogicalSignal();
    }
}
