/*
 * Holds the settings and calculated results of one transmission line in an impedance profile. Each
 * settable property goes through SetAndNotify, so edits raise change notifications. Whether the
 * line is differential or coplanar is not stored but read from the owning profile's type. The two
 * Clone overloads either move the line to another profile under the same Id or give it a new Id in
 * the same profile. They copy the backing fields directly and deep-copy the electric parameters
 * and the configuration.
 */
using System.ComponentModel.DataAnnotations;
using Melnotro.Data.Dimensional;
using Melnotro.Dxp.Classes;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Data.Xml;
using Melnotro.Infrastructure.Mapping;
using Melnotro.LayerStackManager.Abstractions;
using Melnotro.LayerStackManager.Abstractions.Internal.Xml;
using Melnotro.LayerStackManager.Abstractions.TransmissionLines;
using Melnotro.LayerStackManager.Abstractions.TransmissionLines.Xml;
using Melnotro.LayerStackManager.Abstractions.Xml;
using Melnotro.LayerStackManager.Implementation.Edits;
using Melnotro.LayerStackManager.Implementation.Xml;

namespace Melnotro.LayerStackManager.Implementation.DataModel;

internal class TransmissionLine : ObservableObject,
    ITransmissionLine, ITransmissionLineData
{
    private bool isEnabled;
    private bool hasPlating;
    private bool useSolderMask;
    private Guid? topRefLayerId;
    private Guid? bottomRefLayerId;
    private LengthValue? traceWidth;
    private DimensionlessValue? etchFactor;
    private LengthValue? traceGap;
    private TLCalculationMode calcMode;
    private Melnotro.ImpedanceCalculator.TLConfig tlconfig;
    private RelativePercentValue? impedanceError;
    /// <summary>
    /// These counts are nullable; null means no electric-layer count to that reference is recorded.
    /// </summary>
    private int? electricLayersToTopRef;
    private int? electricLayersToBottomRef;
    private string calculationError;
    private string tltypeName;
    /// <summary>
    /// Starts as a new instance instead of null, so a freshly built line has parameters to clone.
    /// </summary>
    private Melnotro.ImpedanceCalculator.TLElectricParameters electricParameters = new();
    private Guid? coatedLayerId;
    private LengthValue? coatedHeight1;
    private LengthValue? coatedHeight2;
    private LengthValue? clearanceToPlane;

    /// <summary>
    /// Only the profile and Id are set here; every other field keeps its default until assigned.
    /// </summary>
    public TransmissionLine(ImpedanceProfile impedanceProfile, TransmissionLineId id)
    {
        ImpedanceProfile = impedanceProfile;
        Id = id;
    }

    /// <summary>
    /// Private; used only by the derived type flags and by Clone(TransmissionLineId), which keeps
    /// the same profile.
    /// </summary>
    private ImpedanceProfile ImpedanceProfile { get; }
    public TransmissionLineId Id { get; }

    /// <summary>
    /// For example, a Differential profile gives IsDifferential true and IsCoplanar false, and a
    /// DifferentialCoplanar profile gives true for both.
    /// </summary>
    public bool IsDifferential =>
        ImpedanceProfile.Type is ImpedanceProfileType.Differential or ImpedanceProfileType.DifferentialCoplanar;

    public bool IsCoplanar =>
        ImpedanceProfile.Type is ImpedanceProfileType.SingleCoplanar or ImpedanceProfileType.DifferentialCoplanar;

    public bool IsEnabled { get => isEnabled; set => SetAndNotify(ref isEnabled, value); }
    public bool HasPlating { get => hasPlating; set => SetAndNotify(ref hasPlating, value); }
    public bool UseSolderMask { get => useSolderMask; set => SetAndNotify(ref useSolderMask, value); }
    public Guid? TopRefLayerId { get => topRefLayerId; set => SetAndNotify(ref topRefLayerId, value); }
    public Guid? BottomRefLayerId { get => bottomRefLayerId; set => SetAndNotify(ref bottomRefLayerId, value); }
    public LengthValue? TraceWidth { get => traceWidth; set => SetAndNotify(ref traceWidth, value); }
    public DimensionlessValue? EtchFactor { get => etchFactor; set => SetAndNotify(ref etchFactor, value); }
    public LengthValue? TraceGap { get => traceGap; set => SetAndNotify(ref traceGap, value); }
    public TLCalculationMode CalcMode { get => calcMode; set => SetAndNotify(ref calcMode, value); }
    public ImpedanceCalculator.TLElectricParameters ElectricParameters { get => electricParameters; set => SetAndNotify(ref electricParameters, value); }
    public ImpedanceCalculator.TLConfig TLConfig { get => tlconfig; set => SetAndNotify(ref tlconfig, value); }
    public RelativePercentValue? ImpedanceError { get => impedanceError; set => SetAndNotify(ref impedanceError, value); }
    public int? ElectricLayersToTopRef { get => electricLayersToTopRef; set => SetAndNotify(ref electricLayersToTopRef, value); }
    public int? ElectricLayersToBottomRef { get => electricLayersToBottomRef; set => SetAndNotify(ref electricLayersToBottomRef, value); }
    public string CalculationError { get => calculationError; set => SetAndNotify(ref calculationError, value); }
    public string TLTypeName { get => tltypeName; set => SetAndNotify(ref tltypeName, value); }
    /// <summary>
    /// A null configuration gives false instead of throwing.
    /// </summary>
    public bool IsCoated => TLConfig is not null && TLConfig.IsCoated();
    public Guid? CoatedLayerId { get => coatedLayerId; set => SetAndNotify(ref coatedLayerId, value); }
    public LengthValue? CoatedHeight1 { get => coatedHeight1; set => SetAndNotify(ref coatedHeight1, value); }
    public LengthValue? CoatedHeight2 { get => coatedHeight2; set => SetAndNotify(ref coatedHeight2, value); }
    public LengthValue? ClearanceToPlane { get => clearanceToPlane; set => SetAndNotify(ref clearanceToPlane, value); }
    /// <summary>
    /// The copy keeps this Id but belongs to the given profile, so its type flags follow that
    /// profile.
    /// </summary>
    public TransmissionLine Clone(ImpedanceProfile impedanceProfile) => CloneImpl(impedanceProfile, Id);

    public TransmissionLine Clone(TransmissionLineId id) => CloneImpl(ImpedanceProfile, id);

    private TransmissionLine CloneImpl(ImpedanceProfile impedanceProfile, TransmissionLineId id)
    {
        // The initializer writes backing fields, so the new object raises no change notifications
        // while it is filled. The electric parameters and configuration are cloned so the copy
        // does not share those objects. A null configuration stays null through ?.
        var impl = new TransmissionLine(impedanceProfile, id)
        {
            bottomRefLayerId = bottomRefLayerId,
            calcMode = calcMode,
            calculationError = calculationError,
            electricLayersToTopRef = electricLayersToTopRef,
            electricLayersToBottomRef = electricLayersToBottomRef,
            electricParameters = electricParameters.Clone(),
            etchFactor = etchFactor,
            impedanceError = impedanceError,
            isEnabled = isEnabled,
            tlconfig = tlconfig?.Clone(),
            tltypeName = tltypeName,
            topRefLayerId = topRefLayerId,
            traceGap = traceGap,
            traceWidth = traceWidth,
            coatedHeight1 = coatedHeight1,
            coatedHeight2 = coatedHeight2,
            clearanceToPlane = clearanceToPlane,
            coatedLayerId = coatedLayerId,
            useSolderMask = useSolderMask,
            hasPlating = hasPlating
        };
        return impl;
    }
}
