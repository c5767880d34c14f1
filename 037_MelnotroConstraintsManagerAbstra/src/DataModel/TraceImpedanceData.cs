using System;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// One line of an impedance profile: the trace width and gap it gives on a layer of a sub-stack.
    /// </summary>
    public class TraceImpedanceData
    {
        public Guid SubStackId { get; set; }
        public uint LayerId { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsValid { get; set; }
        public LengthValue TraceWidth { get; set; }
        public LengthValue TraceGap { get; set; }
    }
}
