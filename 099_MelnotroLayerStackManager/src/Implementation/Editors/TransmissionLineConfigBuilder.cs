/*
 * Turns a stored transmission line into the impedance calculator's TLConfig. It first finds the
 * line and its signal layer among the stack's layers and narrows them to a slice bounded by the
 * reference layers. It then walks the slice, keeping the conductor objects for the signal and
 * references, and adds one or two traces over the signal conductor. Finally it copies the line's
 * geometry and the stackup's roughness settings. GetTLTypeName works only from the finished
 * configuration's flags.
 */
using Melnotro.Data.Dimensional;
using Melnotro.ImpedanceCalculator;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Editors
{
    /// <summary>
    /// Builds the calculator's description of a transmission line from the document: the enabled
    /// layers of its stack from its top reference layer (the top of the stack when it has none) to
    /// its bottom reference layer (the bottom of the stack when it has none), the electric layers
    /// as conductors and the others as dielectrics, the signal trace (two for a differential
    /// line) on its layer, the references, and the stackup's roughness.
    /// </summary>
    internal class TransmissionLineConfigBuilder
    {
        public TLConfig BuildConfiguration(IStackupDocumentInternal document, TransmissionLineId transmissionLineId)
        {
            var stackup = document.Stackup;
            // A line id not in the stackup gives null rather than an error.
            var transmissionLine = stackup.TransmissionLines.Dictionary.GetOrDefault(transmissionLineId);
            if (transmissionLine == null)
                return null;

            var layers = stackup.GetLayersOfStack(transmissionLineId.StackId, true).ToList();
            // The signal layer must be among the listed layers; otherwise no configuration is
            // built.
            int signalIndex = layers.FindIndex(l => l.Id == transmissionLineId.LayerId);
            if (signalIndex < 0)
                return null;

            // A reference id that is not in the list gives -1 from FindIndex, and the checks below
            // then fall back to the ends of the stack.
            int topIndex = transmissionLine.TopRefLayerId.HasValue ? layers.FindIndex(l => l.Id == transmissionLine.TopRefLayerId) : 0;
            int bottomIndex = transmissionLine.BottomRefLayerId.HasValue ? layers.FindIndex(l => l.Id == transmissionLine.BottomRefLayerId) : layers.Count - 1;
            // A top reference found below the signal is also reset to the stack top. For example,
            // with the signal at 4 and the top reference found at 6, topIndex becomes 0.
            if (topIndex < 0 || topIndex > signalIndex)
                topIndex = 0;
            // A missing bottom reference (-1) is also below the signal, so it resets to the last
            // layer; a value equal to signalIndex passes.
            if (bottomIndex < signalIndex)
                bottomIndex = layers.Count - 1;

            var tlLayers = new List<TLLayer>();
            TLConductor signal = null, topRef = null, bottomRef = null;
            for (int i = topIndex; i <= bottomIndex; i++)
            {
                var layer = layers[i];
                if (layer.IsElectric())
                {
                    var conductor = new TLConductor { Name = layer.Name, Thickness = layer.Thickness };
                    // The signal is tested first, so a reference id equal to the signal layer is
                    // never marked as a reference.
                    if (i == signalIndex)
                        signal = conductor;
                    else if (layer.Id == transmissionLine.TopRefLayerId)
                        topRef = conductor;
                    else if (layer.Id == transmissionLine.BottomRefLayerId)
                        bottomRef = conductor;
                    tlLayers.Add(conductor);
                }
                else
                {
                    // The dielectric constant is used only when it is stored as a
                    // DimensionlessValue; anything else becomes 1.0. Solder mask layers are
                    // flagged as coating.
                    tlLayers.Add(new TLDielectric
                    {
                        Name = layer.Name,
                        Thickness = layer.Thickness,
                        DielectricConstant = (layer.Properties.GetOrDefault(DielectricLayerProperties.DielectricConstant) as DimensionlessValue?)?.Value ?? 1.0,
                        IsCoating = layer.IsSolderMask(),
                    });
                }
            }

            var traces = new List<TLSignalTrace>();
            // A differential line gets two traces on the same signal conductor.
            int traceCount = transmissionLine.IsDifferential ? 2 : 1;
            for (int i = 0; i < traceCount; i++)
            {
                // The gap goes only on inner sides. With two traces, the first gets only a right
                // clearance and the second only a left one, each equal to the trace gap; a single
                // trace gets none.
                traces.Add(new TLSignalTrace
                {
                    Conductor = signal,
                    BaseWidth = transmissionLine.TraceWidth ?? LengthValue.Zero,
                    EtchFactor = transmissionLine.EtchFactor?.Value ?? 0,
                    ClearanceLeft = i > 0 ? transmissionLine.TraceGap ?? LengthValue.Zero : LengthValue.Zero,
                    ClearanceRight = i < traceCount - 1 ? transmissionLine.TraceGap ?? LengthValue.Zero : LengthValue.Zero,
                });
            }

            // Unset optional lengths become zero, and the roughness model type is passed to the
            // calculator as its integer value.
            return new TLConfig
            {
                LayerStack = tlLayers.ToArray(),
                TopRef = topRef,
                BottomRef = bottomRef,
                SignalTraces = traces.ToArray(),
                UseSolderMask = transmissionLine.UseSolderMask,
                IsCoplanar = transmissionLine.IsCoplanar,
                ClearanceToPlane = transmissionLine.ClearanceToPlane ?? LengthValue.Zero,
                CoatedHeight1 = transmissionLine.CoatedHeight1 ?? LengthValue.Zero,
                CoatedHeight2 = transmissionLine.CoatedHeight2 ?? LengthValue.Zero,
                RoughnessModelType = (int)stackup.RoughnessModelType,
                RoughnessFactorModelSr = stackup.RoughnessFactorModelSR,
                RoughnessFactorModelRf = stackup.RoughnessFactorModelRF,
            };
        }

        /// <summary>
        /// The kind of line a configuration describes, e.g. "Edge-Coupled Microstrip" or "Stripline".
        /// </summary>
        public static string GetTLTypeName(TLConfig tlconfig)
        {
            // A null configuration gives a null name.
            if (tlconfig == null)
                return null;

            var name = new List<string>();
            // Broadside coupling is tested before edge coupling, and the words join in a fixed
            // order. For example, an edge-coupled, coated microstrip gives Edge-Coupled Coated
            // Microstrip.
            if (tlconfig.IsBroadsideCoupledDifferential)
                name.Add("Broadside-Coupled");
            else if (tlconfig.IsEdgeCoupledDifferential)
                name.Add("Edge-Coupled");
            if (tlconfig.IsCoated())
                name.Add("Coated");
            if (tlconfig.IsCoplanar)
                name.Add("Coplanar");
            // A configuration that is neither microstrip nor stripline ends in the word Line.
            name.Add(tlconfig.IsMicrostrip ? "Microstrip" : tlconfig.IsStripline ? "Stripline" : "Line");
            return string.Join(" ", name);
        }
    }
}
