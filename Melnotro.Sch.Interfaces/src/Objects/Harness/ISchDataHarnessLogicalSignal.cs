/*
 * Declares a logical signal drawn as a line between two ends, each given by a component string and
 * a pin string, with a name, a font id and a system design unique id.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessLogicalSignal object (implemented by Melnotro.Sch.DataModel's SchDataHarnessLogicalSignal).
    /// </summary>
    public interface ISchDataHarnessLogicalSignal : ISchDataLine
    {
        string Connection1Comp { get; set; }
        string Connection1Pin { get; set; }
        string Connection2Comp { get; set; }
        string Connection2Pin { get; set; }
        string Name { get; set; }
        int FontId { get; }
        string SystemDesignUniqueId { get; set; }
        /// <summary>
        /// Get-only, unlike the four connection strings it sits beside.
        /// </summary>
        bool IsFullyConnected { get; }
        bool IsEndVertex1ConnectedToAnyPin();
        bool IsEndVertex2ConnectedToAnyPin();
        bool IsEndVertex1ConnectedToAnyComponent();
        bool IsEndVertex2ConnectedToAnyComponent();
        /// <summary>
        /// Takes both strings in one call, while the Connection1Comp and Connection1Pin properties
        /// each take one.
        /// </summary>
        void SetConnection1(string comp, string pin);
        void SetConnection2(string comp, string pin);
        bool IsVisible();
    }
}
