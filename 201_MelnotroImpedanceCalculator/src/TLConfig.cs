/*
 * Models a transmission-line cross section: an ordered layer array, optional top and bottom
 * reference conductors, the signal traces, and coating and roughness settings. Derived properties
 * classify the structure (microstrip, stripline, differential, edge or broadside coupled). Other
 * properties pick out dielectrics by locating the first trace's conductor inside the span between
 * the references, which GetRangeLayerStack computes. Layer lookups go through IndexOf and Equals,
 * which compare by value, so a distinct instance with the same name, thickness and orientation
 * counts as the same layer. Clone and MirrorV build independent copies, and MirrorV also flips the
 * stack order and every conductor orientation.
 */
using Melnotro.Data.Dimensional;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ImpedanceCalculator;

/// <summary>
/// Describes a transmission line structure inside a layer stack.
/// </summary>
public class TLConfig : ICloneable
{
    /// <summary>
    /// Defaults to true; copied by Clone and MirrorV and part of equality.
    /// </summary>
    public bool UseSolderMask { get; set; } = true;

    public TLConfig()
    {
    }

    /// <summary>
    /// The layer stack from bottom to top.
    /// </summary>
    public TLLayer[] LayerStack { get; set; }

    /// <summary>
    /// Top reference.
    /// </summary>
    public TLConductor TopRef { get; set; }

    /// <summary>
    /// Bottom reference.
    /// </summary>
    public TLConductor BottomRef { get; set; }

    /// <summary>
    /// Dielectric layers of the inclusive span between the references, or of the whole stack when
    /// they are not found, in array order; empty when no stack is set.
    /// </summary>
    public IEnumerable<TLDielectric> Dielectrics
    {
        get
        {
            if (LayerStack == null)
            {
                return new List<TLDielectric>();
            }

            return GetRangeLayerStack(TopRef, BottomRef).ToList().Where(x => x is TLDielectric).Select(x => x as TLDielectric);
        }
    }

    /// <summary>
    /// Signal traces.
    /// </summary>
    public TLSignalTrace[] SignalTraces { get; set; }

    /// <summary>
    /// The dielectrics between the traces
    /// </summary>
    public TLDielectric[] CoplanarDielectricsBetweenTraces { get; private set; }

    /// <summary>
    /// Roughness Model Type.
    /// </summary>
    public int RoughnessModelType { get; set; }

    /// <summary>
    /// Surface Roughness Sr
    /// </summary>
    public LengthValue RoughnessFactorModelSr { get; set; }

    /// <summary>
    /// value of coated mask/plating
    /// </summary>
    public LengthValue CoatedHeight1 { get; set; }

    /// <summary>
    /// value of coated mask/plating
    /// </summary>
    public LengthValue CoatedHeight2 { get; set; }

    /// <summary>
    /// True for Coplanar transmission lines (single-ended only)
    /// </summary>
    public bool IsCoplanar { get; set; }

    public LengthValue ClearanceToPlane { get; set; }

    /// <summary>
    /// Custom SIwave SFS
    /// </summary>
    public string SFSModelName { get; set; }

    /// <summary>
    /// Surface roughness RF
    /// </summary>
    public RelativePercentValue RoughnessFactorModelRf { get; set; }

    /// <summary>
    /// Microstrip determines whether the type of this transmission line structure is microstrip.
    /// </summary>
    public bool IsMicrostrip
    {
        get
        {
            if (IsCoplanar)
            {
                return false;
            }
            // Exactly one reference makes a microstrip; coplanar configs are neither microstrip
            // nor stripline, and with no references both tests return false.
            if (TopRef is not null && BottomRef is null) return true;
            if (TopRef is null && BottomRef is not null) return true;
            return false;

        }
    }

    /// <summary>
    /// Stripline determines whether the type of this transmission line structure is stripline.
    /// </summary>
    public bool IsStripline
    {
        get
        {
            if (IsCoplanar)
            {
                return false;
            }
            if (TopRef is not null && BottomRef is not null) return true;
            return false;
        }
    }

    /// <summary>
    /// Differential determine whether the signal traces count is 2.
    /// </summary>
    public bool IsDifferential
    {
        get
        {
            // A null trace array yields false, because a null length never equals 2.
            return (SignalTraces?.Length == 2);
        }
    }

    /// <summary>
    /// EdgeCoupledDifferential determines whether the transmission line structure has a differential configuration.
    /// </summary>
    public bool IsEdgeCoupledDifferential
    {
        get
        {
            // Edge coupled when both traces sit on equal conductors, compared by name, thickness
            // and orientation rather than by instance.
            return IsDifferential && SignalTraces[0].Conductor.Equals(SignalTraces[1].Conductor);
        }
    }

    /// <summary>
    /// BroadsideCoupledDifferential determines whether the transmission line structure has a broadside-couple differential configuration.
    /// </summary>
    public bool IsBroadsideCoupledDifferential
    {
        get
        {
            // The complement within differential configs: the two conductors differ in at least
            // one of those values.
            return IsDifferential && !SignalTraces[0].Conductor.Equals(SignalTraces[1].Conductor);
        }
    }

    /// <summary>
    /// TraceThickness, BaseTraceWidth, EtchedTraceWidth and TraceOrientation all read the first
    /// trace only, falling back to zero or Above when there are no traces.
    /// </summary>
    public LengthValue TraceThickness
    {
        get
        {
            if (SignalTraces?.Length > 0)
                return SignalTraces[0].Conductor.Thickness;
            return LengthValue.Zero;
        }
    }

    public LengthValue BaseTraceWidth
    {
        get
        {
            if (SignalTraces?.Length > 0)
                return SignalTraces[0].BaseWidth;
            return LengthValue.Zero;
        }
    }

    public LengthValue EtchedTraceWidth
    {
        get
        {
            if (SignalTraces?.Length > 0)
                return SignalTraces[0].EtchedWidth;
            return LengthValue.Zero;
        }
    }

    public IEnumerable<TLDielectric> DielectricsAbove
    {
        get
        {
            if (LayerStack == null || SignalTraces == null || SignalTraces.Length == 0)
            {
                return new List<TLDielectric>();
            }

            // Takes the reference span and finds the first trace's conductor in it by value;
            // DielectricsAbove returns the dielectrics that come earlier in the array than that
            // conductor.
            List<TLLayer> layers = GetRangeLayerStack(TopRef, BottomRef)?.ToList();
            int index = layers.IndexOf(SignalTraces[0].Conductor);
            // A conductor absent from the span gives an empty result rather than every dielectric.
            if (index < 0)
            {
                return new List<TLDielectric>();
            }

            // Example: for a span [d0, c, d1] with the conductor at index 1, Take(1) returns d0
            // only, and DielectricsBelow returns d1.
            return layers.Take(index).Where(x => x is TLDielectric).Select(x => x as TLDielectric);
        }
    }

    public IEnumerable<TLDielectric> DielectricsBelow
    {
        get
        {
            if (LayerStack == null || SignalTraces == null || SignalTraces.Length == 0)
            {
                return new List<TLDielectric>();
            }

            List<TLLayer> layers = GetRangeLayerStack(TopRef, BottomRef)?.ToList();
            int index = layers.IndexOf(SignalTraces[0].Conductor);
            if (index < 0)
            {
                return new List<TLDielectric>();
            }

            // Skips past the conductor itself, so only later layers remain.
            return layers.Skip(index + 1).Where(x => x is TLDielectric).Select(x => x as TLDielectric);
        }
    }

    /// <summary>
    /// The non-surface and surface variants split those two lists on IsCoating.
    /// </summary>
    public IEnumerable<TLDielectric> NonSurfaceDielectricsAbove
    {
        get
        {
            return DielectricsAbove.Where(x => x.IsCoating == false);
        }
    }

    public IEnumerable<TLDielectric> NonSurfaceDielectricsBelow
    {
        get
        {
            return DielectricsBelow.Where(x => x.IsCoating == false);
        }
    }

    public IEnumerable<TLDielectric> SurfaceDielectricsAbove
    {
        get
        {
            return DielectricsAbove.Where(x => x.IsCoating == true);
        }
    }

    public IEnumerable<TLDielectric> SurfaceDielectricsBelow
    {
        get
        {
            return DielectricsBelow.Where(x => x.IsCoating == true);
        }
    }

    public TLConductor.Orientation TraceOrientation
    {
        get
        {
            if (SignalTraces?.Length > 0)
                return SignalTraces[0].Conductor.PressOrientation;
            return TLConductor.Orientation.Above;
        }
    }

    /// <summary>
    /// If the transmission line structure has a differential configuration, ClearanceRight of SignalTraces[0] plus ClearanceLeft of SignalTraces[1] must be same,
    /// so return ClearanceRight of SignalTraces[0] plus ClearanceLeft of SignalTraces[1]，otherwise return ClearanceRight of SignalTraces[0].
    /// </summary>
    public LengthValue TraceToTraceClearance
    {
        // Gap between the two differential traces, read as the first trace's right clearance plus
        // the second's left; single traces report zero.
        get
        {
            if (IsDifferential)
            {
                return SignalTraces[0].ClearanceRight + SignalTraces[1].ClearanceLeft;
            }
            else
            {
                return LengthValue.Zero;
            }
        }
        // Splits the gap evenly: setting 8 stores 4 on each side, so the getter returns 8 again.
        set
        {
            if (IsDifferential)
            {
                SignalTraces[0].ClearanceRight = value * 0.5;
                SignalTraces[1].ClearanceLeft = value * 0.5;
            }
            else
            {
                // Non-differential configs set the first trace's right clearance to zero, whatever
                // value was given.
                SignalTraces[0].ClearanceRight = LengthValue.Zero;
                if (SignalTraces.Count() == 2)
                {
                    SignalTraces[1].ClearanceLeft = LengthValue.Zero;
                }
            }
        }
    }

    /// <summary>
    /// True when, on either side of the trace, the only dielectric is a single coating layer with
    /// no other dielectric alongside it.
    /// </summary>
    public bool IsCoated()
    {
        return (NonSurfaceDielectricsAbove.Count() == 0 && SurfaceDielectricsAbove.Count() == 1) ||
               (NonSurfaceDielectricsBelow.Count() == 0 && SurfaceDielectricsBelow.Count() == 1);
    }

    /// <summary>
    /// Builds a flipped copy: the stack is reversed and cloned, each cloned conductor's orientation
    /// is inverted, the references are swapped and inverted, and scalar settings are copied.
    /// </summary>
    public TLConfig MirrorV()
    {
        TLConfig config = new();
        config.LayerStack = LayerStack?.Reverse().Select(x => x.Clone()).ToArray();
        if (config.LayerStack != null)
        {
            foreach (TLLayer layer in config.LayerStack)
            {
                (layer as TLConductor)?.RevertOrientation();
            }
        }
        // The old bottom reference becomes the new top, and each clone is then flipped so Above
        // becomes Below.
        config.TopRef = BottomRef?.Clone() as TLConductor;
        config.BottomRef = TopRef?.Clone() as TLConductor;
        config.TopRef?.RevertOrientation();
        config.BottomRef?.RevertOrientation();
        config.SignalTraces = SignalTraces?.Select(x => x.Clone()).ToArray();
        config.RoughnessModelType = RoughnessModelType;
        config.RoughnessFactorModelRf = RoughnessFactorModelRf;
        config.RoughnessFactorModelSr = RoughnessFactorModelSr;
        config.UseSolderMask = UseSolderMask;
        config.CoatedHeight1 = CoatedHeight1;
        config.CoatedHeight2 = CoatedHeight2;
        config.ClearanceToPlane = ClearanceToPlane;
        config.IsCoplanar = IsCoplanar;
        config.SFSModelName = SFSModelName;
        // Trace conductors are clones separate from the stack's conductors, so they are flipped as
        // well; otherwise the value lookups in DielectricsAbove and DielectricsBelow would no
        // longer find them in the mirrored stack.
        if (config.SignalTraces != null)
        {
            foreach (TLSignalTrace trace in config.SignalTraces)
            {
                trace.Conductor.RevertOrientation();
            }
        }
        // Coplanar dielectrics are cloned and reversed to match the mirrored order.
        config.CoplanarDielectricsBetweenTraces = CoplanarDielectricsBetweenTraces?.Select(x => x.Clone() as TLDielectric).Reverse().ToArray();

        return config;
    }

    /// <summary>
    /// Value equality over the references, the three arrays element by element, the roughness
    /// settings, coating heights, plane clearance, coplanar flag and solder-mask flag.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj is null || !(obj is TLConfig))
        {
            return false;
        }

        TLConfig input = (TLConfig)obj;

        if (!object.Equals(TopRef, input.TopRef) ||
            !object.Equals(BottomRef, input.BottomRef))
        {
            return false;
        }
        // For arrays, != compares references; only when they are different instances are they
        // compared element by element, and two nulls count as equal.
        if (LayerStack != input.LayerStack)
        {
            if (LayerStack is null || input.LayerStack is null || !LayerStack.SequenceEqual(input.LayerStack))
            {
                return false;
            }
        }
        if (SignalTraces != input.SignalTraces)
        {
            if (SignalTraces is null || input.SignalTraces is null || !SignalTraces.SequenceEqual(input.SignalTraces))
            {
                return false;
            }
        }
        if (RoughnessModelType != input.RoughnessModelType ||
            RoughnessFactorModelRf != input.RoughnessFactorModelRf ||
            RoughnessFactorModelSr != input.RoughnessFactorModelSr)
        {
            return false;
        }
        if (CoplanarDielectricsBetweenTraces != input.CoplanarDielectricsBetweenTraces)
        {
            if (CoplanarDielectricsBetweenTraces is null || input.CoplanarDielectricsBetweenTraces is null || !CoplanarDielectricsBetweenTraces.SequenceEqual(input.CoplanarDielectricsBetweenTraces))
            {
                return false;
            }
        }

        if(UseSolderMask != input.UseSolderMask ||
            CoatedHeight1 != input.CoatedHeight1 ||
            CoatedHeight2 != input.CoatedHeight2 ||
            ClearanceToPlane != input.ClearanceToPlane ||
            IsCoplanar != input.IsCoplanar)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Uses only the references' hashes and the array lengths, which equal configs share, so it
    /// stays consistent with Equals.
    /// </summary>
    public override int GetHashCode()
    {
        return (TopRef?.GetHashCode() ?? 0) ^
                (BottomRef?.GetHashCode() ?? 0) ^
                (LayerStack?.Length ?? 0) ^
                (SignalTraces?.Length ?? 0) ^
                (CoplanarDielectricsBetweenTraces?.Length ?? 0);
    }

    /// <summary>
    /// Deep copy: layers, references, traces and coplanar dielectrics are cloned per element and
    /// value settings are copied; the clone's trace conductors are new instances that still match
    /// its stack layers by value.
    /// </summary>
    public TLConfig Clone()
    {
        TLConfig config = new();
        config.LayerStack = LayerStack?.Select(x => x.Clone()).ToArray();
        config.TopRef = TopRef?.Clone() as TLConductor;
        config.BottomRef = BottomRef?.Clone() as TLConductor;
        config.SignalTraces = SignalTraces?.Select(x => x.Clone()).ToArray();
        config.RoughnessModelType = RoughnessModelType;
        config.RoughnessFactorModelRf = RoughnessFactorModelRf;
        config.RoughnessFactorModelSr = RoughnessFactorModelSr;
        config.CoplanarDielectricsBetweenTraces = CoplanarDielectricsBetweenTraces?.Select(x => x.Clone() as TLDielectric).ToArray();
        config.SFSModelName = SFSModelName;
        config.UseSolderMask = UseSolderMask;
        config.CoatedHeight1 = CoatedHeight1;
        config.CoatedHeight2 = CoatedHeight2;
        config.ClearanceToPlane = ClearanceToPlane;
        config.IsCoplanar = IsCoplanar;

        return config;
    }

    /// <summary>
    /// Get the above dielectric of layer.
    /// </summary>
    /// <param name="layer"></param>
    /// <returns></returns>
    public TLDielectric GetAboveDielectric(TLLayer layer)
    {
        // Returns the layer just before the first match as a dielectric; the result is null when
        // the layer is null, first or absent, or when that neighbour is not a dielectric.
        if (LayerStack == null || LayerStack.Length == 0 || layer == null)
        {
            return null;
        }

        int index = Array.FindIndex(LayerStack, x => x.Equals(layer));
        if (index > 0)
        {
            return LayerStack[index - 1] as TLDielectric;
        }

        return null;
    }

    /// <summary>
    /// Get the below dielectric of layer.
    /// </summary>
    /// <param name="layer"></param>
    /// <returns></returns>
    public TLDielectric GetBelowDielectric(TLLayer layer)
    {

        if (LayerStack == null || LayerStack.Length == 0)
        {
            return null;
        }

        // Searches from the end, so among duplicate equal layers the last one is used, and returns
        // the following layer when it is a dielectric.
        int index = Array.FindLastIndex(LayerStack, x => x.Equals(layer));
        if (index >= 0 && index < LayerStack.Length - 1)
        {
            return LayerStack[index + 1] as TLDielectric;
        }

        return null;
    }

    /// <summary>
    /// This method will return a continuous layer stack with the top and bottom references added.
    /// </summary>
    /// <param name="startLayer"></param>
    /// <param name="stopLayer"></param>
    /// <returns></returns>
    public IEnumerable<TLLayer> GetRangeLayerStack(TLLayer startLayer, TLLayer stopLayer)
    {

        // Defaults to the whole stack; a start layer found by value moves the top, and a stop
        // layer found after it moves the bottom.
        List<TLLayer> layers = LayerStack?.ToList();
        int top = 0;
        int bottom = LayerStack.Length - 1;
        int index = layers.IndexOf(startLayer);
        if (index >= 0)
        {
            top = index;
        }
        index = layers.IndexOf(stopLayer);
        if (index >= 0 && index > top)
        {
            bottom = index;
        }
        // The range is inclusive: in a five-layer stack with the start at 1 and the stop at 3 this
        // is GetRange(1, 3), layers 1 through 3; a stop at or before the start keeps the bottom at
        // index 4.
        return layers.GetRange(top, bottom - top + 1);
    }

    /// <summary>
    /// get dielectrics between SignalTrace0 layer and SignalTrace1 layer in broadside-couple differential, and the dielectric'order is off-set up.
    /// </summary>
    /// <returns></returns>
    public IEnumerable<TLDielectric> GetDielectricsBetweenSignalTraceLayer()
    {
        // Applies to broadside pairs only: it locates both trace conductors in the full stack and
        // returns the dielectrics of the inclusive range from whichever comes earlier to the later
        // one.
        if (IsBroadsideCoupledDifferential)
        {
            List<TLLayer> layers = LayerStack?.ToList();
            int first = layers.IndexOf(SignalTraces[0].Conductor);
            int second = layers.IndexOf(SignalTraces[1].Conductor);
            if (first >= 0 && second >= 0 && first != second)
            {
                if (first < second)
                {
                    return GetRangeLayerStack(SignalTraces[0].Conductor, SignalTraces[1].Conductor).Where(x => x is TLDielectric).Select(x => x as TLDielectric);
                }
                else
                {
                    return GetRangeLayerStack(SignalTraces[1].Conductor, SignalTraces[0].Conductor).Where(x => x is TLDielectric).Select(x => x as TLDielectric);
                }
            }

        }
        // Any other case, including a conductor missing from the stack, yields an empty list.
        return new List<TLDielectric>();
    }

    object ICloneable.Clone()
    {
        return this.Clone();
    }
}
