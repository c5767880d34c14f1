/*
 * Wraps a net or cross-signal so that its per-net constraints, assigned specifications, probes,
 * screenshot images and TDR data can be persisted and checked against simulation results. After
 * JSON deserialization the object holds only ids and specification names. IsValid and then
 * LoadData must run to resolve them into live objects, and LoadData clears the temporary id. Each
 * constraint kind is resolved through a fallback chain: the custom value, then the net's own
 * specifications, then the parent class's specifications, then the provider default.
 * CheckViolations refreshes the cached violation state from the wrapped object's processed result,
 * while the per-item getters check impedance and delay on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.DataModel.SimulationResultsProcessing;
using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;
using SIAnalyzer.Engine.Keysight;
using SIAnalyzer.Repositories;

namespace SIAnalyzer.DataModel.Objects
{
    /// <summary>
    /// Used to wrap <see cref="NetDataModel"/> or <see cref="XSignalDataModel"/> to save all net-related info
    /// for serialization.
    /// </summary>
    internal class NetConstraintsWrapperDataModel : INetConstraintsWrapperDataModel, ITreeElementInternal
    {
        #region Persistent info

        // Serialized by temp properties
        private readonly Dictionary<string, ITdrData> tdrData;

        // Injected already and not changed
        private SpecificationsProvider specificationsProvider;

        // Used only between deserialization and LoadData
        private string wrappedObjectIdTemp;
        /// <summary>
        /// Both temporary fields are set to null once LoadData has consumed them, so they hold
        /// values only on an object built by the JSON constructor that has not yet been loaded.
        /// </summary>
        private List<string> assignedSpecificationNamesTemp;

        // Persistent
        private readonly List<ISimSpecificationDataModel> assignedSpecifications = new List<ISimSpecificationDataModel>();
        
        // Persistent
        private IImpedanceSpecificationDataModel customImpedanceConstraint;
        // Persistent
        [JsonProperty]
        public ImpedanceSpecificationDataModel CustomImpedanceConstraint => (ImpedanceSpecificationDataModel) customImpedanceConstraint;
        // Persistent
        private double? customDelayConstraint;
        // Persistent
        [JsonProperty]
        public double? CustomDelayConstraint => customDelayConstraint;
        // Persistent
        private double? customCrosstalkConstraint;
        // Persistent
        [JsonProperty]
        public double? CustomCrosstalkConstraint => customCrosstalkConstraint;
        // Persistent
        private ILossesSpecificationDataModel customInsertionLossesConstraint;
        // Persistent
        [JsonProperty]
        public LossesSpecificationDataModel CustomInsertionLossesConstraint => (LossesSpecificationDataModel) customInsertionLossesConstraint;
        // Persistent
        private ILossesSpecificationDataModel customReturnLossesConstraint;
        // Persistent
        [JsonProperty]
        public LossesSpecificationDataModel CustomReturnLossesConstraint => (LossesSpecificationDataModel) customReturnLossesConstraint;

        #endregion

        /// <summary>
        /// Filled only by CheckViolations, which adds one checked result per insertion-loss or
        /// return-loss entry of the processed result; any earlier contents are cleared first.
        /// </summary>
        private readonly List<LossesCheckedResult> checkedInsertionLossesResults = new List<LossesCheckedResult>();
        private readonly List<LossesCheckedResult> checkedReturnLossesResults = new List<LossesCheckedResult>();
        /// <summary>
        /// Probes must also implement IProbeInternal, because the JSON constructor and UpdateProbes
        /// cast every element to that interface.
        /// </summary>
        private readonly List<IProbe> probes = new List<IProbe>();
        private readonly List<IPcbScreenshotImage> images = new List<IPcbScreenshotImage>();

        /// <summary>
        /// Builds a new serialization wrapper on every read, so it reflects the state at the moment
        /// it is accessed.
        /// </summary>
        public WrappedNetConstraintsSerializeDataModel SerializedModel => new WrappedNetConstraintsSerializeDataModel(this);

        /// <summary>
        /// Used by JSON deserialization. assignedSpecificationNames must not be null because ToList
        /// is called on it, while probes, images and tdrData may be null. The wrapped object and
        /// specifications stay unresolved until LoadData runs.
        /// </summary>
        [JsonConstructor]
        public NetConstraintsWrapperDataModel(
            ImpedanceSpecificationDataModel customImpedanceConstraint,
            double? customDelayConstraint,
            double? customCrosstalkConstraint,
            LossesSpecificationDataModel customInsertionLossesConstraint,
            LossesSpecificationDataModel customReturnLossesConstraint,
            string wrappedObjectId,
            IEnumerable<string> assignedSpecificationNames,
            bool isSelected,
            IEnumerable<IProbe> probes,
            IEnumerable<PcbScreenshotImage> images,
            IEnumerable<TdrData> tdrData)
        {
            this.customImpedanceConstraint = customImpedanceConstraint;
            this.customDelayConstraint = customDelayConstraint;
            this.customCrosstalkConstraint = customCrosstalkConstraint;
            this.customInsertionLossesConstraint = customInsertionLossesConstraint;
            this.customReturnLossesConstraint = customReturnLossesConstraint;
            
            wrappedObjectIdTemp = wrappedObjectId;
            // Names are kept and resolved later because the specification objects do not exist yet
            // at deserialization time.
            assignedSpecificationNamesTemp = assignedSpecificationNames.ToList();
            
            IsSelected = isSelected;

            if (probes != null)
            {
                this.probes.AddRange(probes);
            }
            if (images != null)
            {
                // Probes are added before images so that each image can resolve its probe
                // references by id. ToDictionary throws if two probes share an Id.
                var idToProbeDict = this.probes.Cast<IProbeInternal>().ToDictionary(p => p.Id);
                foreach (var imageModel in images)
                {
                    imageModel.LoadData(idToProbeDict);
                    this.images.Add(imageModel);
                }
            }
            // Keyed by NetId, so a later entry with the same NetId would make ToDictionary throw.
            // Without data, an empty dictionary keeps SetNewTdrData and TdrData usable.
            this.tdrData = tdrData != null ? tdrData.Cast<ITdrData>().ToDictionary(d => d.NetId) : new Dictionary<string, ITdrData>();
        }

        /// <summary>
        /// Must be called before LoadData, which sets wrappedObjectIdTemp to null. Only
        /// cross-signal classes are checked: an entry is invalid when its stored id is missing from
        /// the signal dictionary. Any other class type passes.
        /// </summary>
        public bool IsValid(
            INetworkClassDataModel parentClass,
            IReadOnlyDictionary<string, IXSignalDataModel> signalsDictionary)
        {
            return parentClass.ElementType != NetElementType.NetXSignalClassElement || signalsDictionary.ContainsKey(wrappedObjectIdTemp);
        }

        /// <summary>
        /// Second phase of deserialization. For a net class or cross-signal class, the dictionary
        /// indexer throws if the stored id is missing. For any other element type, WrappedObject
        /// stays null and the forwarding properties would then throw.
        /// </summary>
        public void LoadData(
            INetworkClassDataModel parentClass,
            SpecificationsProvider specificationsProviderDependency,
            IReadOnlyDictionary<string, INetDataModel> netsDictionary,
            IReadOnlyDictionary<string, IXSignalDataModel> signalsDictionary,
            IReadOnlyDictionary<string, ISimSpecificationDataModel> specifications)
        {
            ParentClass = parentClass;
            specificationsProvider = specificationsProviderDependency;

            switch (ParentClass.ElementType)
            {
                case NetElementType.NetClassElement:
                    WrappedObject = netsDictionary[wrappedObjectIdTemp];
                    break;
                case NetElementType.NetXSignalClassElement:
                    WrappedObject = signalsDictionary[wrappedObjectIdTemp];
                    break;
            }

            // Clearing the temporary id makes a second LoadData call fail at the dictionary
            // lookup.
            wrappedObjectIdTemp = null;

            // Names with no matching entry in specifications are skipped without error. For
            // example, if "A" and "B" were saved but only "A" exists now, only "A" is assigned.
            foreach (var specificationName in assignedSpecificationNamesTemp)
            {
                if (specifications.TryGetValue(specificationName, out var imported))
                {
                    assignedSpecifications.Add(imported);
                }
            }

            assignedSpecificationNamesTemp = null;
        }

        /// <summary>
        /// Constructor for a newly created wrapper. There is nothing to resolve, so LoadData is not
        /// needed, and the TDR dictionary starts empty.
        /// </summary>
        public NetConstraintsWrapperDataModel(
            INetCommonDataModel wrappedObject,
            INetworkClassDataModel parentClass,
            SpecificationsProvider specificationsProvider)
        {
            this.specificationsProvider = specificationsProvider;
            WrappedObject = wrappedObject;
            ParentClass = parentClass;
            tdrData = new Dictionary<string, ITdrData>();
        }

        [JsonIgnore] public INetCommonDataModel WrappedObject { get; private set; }
        /// <summary>
        /// Serialized in place of the wrapped object itself and read back as wrappedObjectIdTemp by
        /// the JSON constructor.
        /// </summary>
        [JsonProperty] public string WrappedObjectId => WrappedObject.Id;

        [JsonIgnore] public string Id => WrappedObject.Id;
        [JsonIgnore] public string Name => WrappedObject.Name;
        [JsonIgnore] public bool IsDifferentialPair => WrappedObject.IsDifferentialPair;
        [JsonIgnore] public INetCommonDataModel DiffPairNet => WrappedObject.DiffPairNet;
        [JsonIgnore] public IReadOnlyList<INetItemDataModel> Items => WrappedObject.Items;
        [JsonIgnore] public IReadOnlyList<INetItemDataModel> ItemsTransmissionLine => WrappedObject.ItemsTransmissionLine;
        [JsonIgnore] public IReadOnlyList<ITransmissionLineElement> TransmissionLine => WrappedObject.TransmissionLine;
        [JsonIgnore] public IProcessedResult ProcessedResult => WrappedObject.ProcessedResult;
        [JsonIgnore] public NetElementType ElementType => WrappedObject.ElementType;

        #region Violations

        [JsonIgnore] public INetworkClassDataModel ParentClass { get; private set; }
        
        /// <summary>
        /// Impedance, delay and crosstalk values come from CheckViolations, and the two losses
        /// flags read the main results that CheckViolations stores. All five stay false until it
        /// has run with a processed result.
        /// </summary>
        [JsonIgnore] public bool HasAnyViolation =>
            HasImpedanceViolation || HasDelayViolation || HasCrosstalkViolation ||
            HasInsertionLossesViolation || HasReturnLossesViolation;

        [JsonIgnore] public IReadOnlyList<ISimSpecificationDataModel> AssignedSpecifications => assignedSpecifications;

        public bool IsSelected { get; internal set; }
        /// <summary>
        /// Persists only the names. On load they are matched again against the specifications
        /// dictionary passed to LoadData.
        /// </summary>
        [JsonProperty] public IEnumerable<string> AssignedSpecificationNames =>
            assignedSpecifications.Select(s => s.Name);

        [JsonIgnore] public bool HasImpedanceViolation => ImpedanceViolation != null;
        [JsonIgnore] public ImpedanceViolation? ImpedanceViolation { get; private set; }
        public void SetCustomImpedanceConstraint(IImpedanceSpecificationDataModel impedanceConstraint)
        {
            customImpedanceConstraint = impedanceConstraint;
        }
        public void ResetCustomImpedanceConstraint()
        {
            customImpedanceConstraint = null;
        }
        public bool GetHasCustomImpedanceConstraint()
        {
            return customImpedanceConstraint != null;
        }
        /// <summary>
        /// Priority order: custom constraint, then the first net-level specification that has an
        /// impedance part, then the first such specification on the parent class, then the default.
        /// For example, with no custom value, no net specs and a class spec of 45–55 Ω, the class
        /// spec is returned.
        /// </summary>
        public IImpedanceSpecificationDataModel GetActualImpedanceConstraint()
        {
            var netSpecImp = assignedSpecifications.FirstOrDefault(s => s.ImpedanceSpecification != null);
            var groupSpecImp = ParentClass.AssignedSpecifications.FirstOrDefault(s => s.ImpedanceSpecification != null);
            return customImpedanceConstraint
                   ?? netSpecImp?.ImpedanceSpecification
                   ?? groupSpecImp?.ImpedanceSpecification
                   ?? specificationsProvider.DefaultSimSpecification.ImpedanceSpecification;
        }

        /// <summary>
        /// When there is no processed result or no value for this item, returns zeros and no
        /// violation, so callers cannot tell "no data" from a zero reading by the violation field
        /// alone.
        /// </summary>
        public (double Min, double Max, ImpedanceViolation? Violation) GetImpedanceForNetItem(INetItemDataModel netItem)
        {
            var rawResult = ProcessedResult?.GetImpedanceForNetItem(netItem);
            if (rawResult == null)
            {
                return (0, 0, default);
            }

            // The constraint is resolved again on each call, so a change to the custom or assigned
            // specifications takes effect at once without calling CheckViolations.
            CheckImpedanceViolations(rawResult.Value.Min, rawResult.Value.Max, GetActualImpedanceConstraint(), out var impedanceViolation);

            return (rawResult.Value.Min, rawResult.Value.Max, impedanceViolation);
        }

        public (double Min, double Max, ImpedanceViolation? Violation) GetImpedanceForTransmissionLineElement(ITransmissionLineElement lineItem)
        {
            // The cast yields null when the processed result does not implement
            // IProcessedResultInternal, and that case returns zeros like missing data does.
            var rawResult = (ProcessedResult as IProcessedResultInternal)?.GetImpedanceForTransmissionLineElement(lineItem);
            if (rawResult == null)
            {
                return (0, 0, default);
            }

            CheckImpedanceViolations(rawResult.Value.Min, rawResult.Value.Max, GetActualImpedanceConstraint(), out var impedanceViolation);

            return (rawResult.Value.Min, rawResult.Value.Max, impedanceViolation);
        }

        [JsonIgnore] public bool HasDelayViolation { get; private set; }
        public bool GetHasCustomDelayConstraint()
        {
            return customDelayConstraint != null;
        }
        public void SetCustomDelayConstraint(double delayConstraint)
        {
            customDelayConstraint = delayConstraint;
        }
        public void ResetCustomDelayConstraint()
        {
            customDelayConstraint = null;
        }
        /// <summary>
        /// Specifications whose MaxDelaySpecification is infinite are treated as having no delay
        /// limit and are skipped. If the default is also infinite, no delay comparison can ever
        /// report a violation.
        /// </summary>
        public double GetActualDelayConstraint()
        {
            var netSpecDelay = assignedSpecifications.FirstOrDefault(s => !double.IsInfinity(s.MaxDelaySpecification));
            var groupSpecDelay = ParentClass.AssignedSpecifications.FirstOrDefault(s => !double.IsInfinity(s.MaxDelaySpecification));
            return customDelayConstraint
                   ?? netSpecDelay?.MaxDelaySpecification
                   ?? groupSpecDelay?.MaxDelaySpecification
                   ?? specificationsProvider.DefaultSimSpecification.MaxDelaySpecification;
        }

        public (NetItemDelayResult Delay, bool Violation) GetDelayForNetItem(INetItemDataModel netItem)
        {
            // The type pattern also rejects a null result, so a missing processed result and a
            // missing item both return a default delay and no violation.
            if (ProcessedResult?.GetDelayForNetItem(netItem) is not NetItemDelayResult delay)
            {
                return (default, false);
            }

            // Scales the constraint by 1e-12 to compare it with delays in seconds. For example,
            // 500 becomes 5e-10, and an EndDelay of 6e-10 is then a violation.
            var delayConstraintSec = GetActualDelayConstraint() / 1e12;
            var violation = delay.EndDelay > delayConstraintSec;
            return (delay, violation);
        }

        public (double ZeroLengthDelay, double Delay, bool Violation) GetDelayForTransmissionLineElement(ITransmissionLineElement lineItem)
        {
            var delay = (ProcessedResult as IProcessedResultInternal)?.GetDelayForTransmissionLineElement(lineItem);
            if (delay == null)
            {
                return (0, 0, false);
            }

            var delayConstraintSec = GetActualDelayConstraint() / 1e12;
            // Only the maximum delay of the element is compared; the minimum is returned unchanged
            // as the zero-length delay.
            var violation = delay.Value.Max > delayConstraintSec;
            return (delay.Value.Min, delay.Value.Max, violation);
        }

        [JsonIgnore] public bool HasCrosstalkViolation { get; private set; }
        public bool GetHasCustomCrosstalkConstraint()
        {
            return customCrosstalkConstraint != null;
        }
        public void SetCustomCrosstalkConstraint(double crosstalkConstraint)
        {
            customCrosstalkConstraint = crosstalkConstraint;
        }
        public void ResetCustomCrosstalkConstraint()
        {
            customCrosstalkConstraint = null;
        }
        public double GetActualCrosstalkConstraint()
        {
            return 0;
        }

        /// <summary>
        /// Derived from the main checked result, so it reflects the state from the last
        /// CheckViolations call rather than the current constraints.
        /// </summary>
        [JsonIgnore] public bool HasInsertionLossesViolation => GetMainInsertionLossesCheckedResult()?.MostDeviatedLossesViolation != null;

        public bool GetHasCustomInsertionLossesConstraint()
        {
            return customInsertionLossesConstraint != null;
        }
        public void SetCustomInsertionLossesConstraint(ILossesSpecificationDataModel lossesConstraint)
        {
            customInsertionLossesConstraint = lossesConstraint;
        }
        public void ResetCustomInsertionLossesConstraint()
        {
            customInsertionLossesConstraint = null;
        }
        /// <summary>
        /// Uses the same fallback chain as the other constraint kinds: custom value, then the first
        /// net-level specification with insertion losses, then the first class-level one, then the
        /// default.
        /// </summary>
        public ILossesSpecificationDataModel GetActualInsertionLossesConstraint()
        {
            var netSpecInsertion = assignedSpecifications.FirstOrDefault(s => s.InsertionLossesSpecification != null);
            var groupSpecInsertion = ParentClass.AssignedSpecifications.FirstOrDefault(s => s.InsertionLossesSpecification != null);
            return customInsertionLossesConstraint
                   ?? netSpecInsertion?.InsertionLossesSpecification
                   ?? groupSpecInsertion?.InsertionLossesSpecification
                   ?? specificationsProvider.DefaultSimSpecification.InsertionLossesSpecification;
        }

        private ILossesCheckedResult mainInsertionLossesCheckedResult;
        public ILossesCheckedResult GetMainInsertionLossesCheckedResult()
        {
            return mainInsertionLossesCheckedResult;
        }
        public ILossesCheckedResult GetInsertionLossesCheckedResultForNetItem(INetItemDataModel netItem)
        {
            // Matches a result whose net or differential-pair partner net is the item's net, so
            // both halves of a pair find the same result. The first match wins, and null is
            // returned when there is none.
            return checkedInsertionLossesResults.FirstOrDefault(r => r.LossesResult.NetId == netItem.NetId || r.LossesResult.DiffPairNetId == netItem.NetId);
        }
        public IReadOnlyList<ILossesCheckedResult> GetAllInsertionLossesResults()
        {
            return checkedInsertionLossesResults;
        }

        [JsonIgnore] public bool HasReturnLossesViolation => GetMainReturnLossesCheckedResult()?.MostDeviatedLossesViolation != null;

        public bool GetHasCustomReturnLossesConstraint()
        {
            return customReturnLossesConstraint != null;
        }
        public void SetCustomReturnLossesConstraint(ILossesSpecificationDataModel lossesConstraint)
        {
            customReturnLossesConstraint = lossesConstraint;
        }
        public void ResetCustomReturnLossesConstraint()
        {
            customReturnLossesConstraint = null;
        }
        /// <summary>
        /// Same fallback chain as insertion losses, applied to the return-loss parts of the
        /// specifications.
        /// </summary>
        public ILossesSpecificationDataModel GetActualReturnLossesConstraint()
        {
            var netSpecReturn = assignedSpecifications.FirstOrDefault(s => s.ReturnLossesSpecification != null);
            var groupSpecReturn = ParentClass.AssignedSpecifications.FirstOrDefault(s => s.ReturnLossesSpecification != null);
            return customReturnLossesConstraint
                   ?? netSpecReturn?.ReturnLossesSpecification
                   ?? groupSpecReturn?.ReturnLossesSpecification
                   ?? specificationsProvider.DefaultSimSpecification.ReturnLossesSpecification;
        }

        private ILossesCheckedResult mainReturnLossesCheckedResult;
        public ILossesCheckedResult GetMainReturnLossesCheckedResult()
        {
            return mainReturnLossesCheckedResult;
        }
        public ILossesCheckedResult GetReturnLossesCheckedResultForNetItem(INetItemDataModel netItem)
        {
            return checkedReturnLossesResults.FirstOrDefault(r => r.LossesResult.NetId == netItem.NetId || r.LossesResult.DiffPairNetId == netItem.NetId);
        }
        public IReadOnlyList<ILossesCheckedResult> GetAllReturnLossesResults()
        {
            return checkedReturnLossesResults;
        }

        /// <summary>
        /// Clears all cached results first, so a wrapper whose processed result has gone away
        /// reports no violations instead of stale ones.
        /// </summary>
        public void CheckViolations()
        {
            ImpedanceViolation = null;
            HasDelayViolation = false;
            HasCrosstalkViolation = false;

            mainInsertionLossesCheckedResult = null;
            checkedInsertionLossesResults.Clear();
            mainReturnLossesCheckedResult = null;
            checkedReturnLossesResults.Clear();

            if (ProcessedResult == null)
            {
                return;
            }

            // Check impedance
            var impedanceConstraint = GetActualImpedanceConstraint();
            // Only the impedance of the longest section is compared. A value equal to a boundary
            // is not a violation.
            var impedanceResult = ProcessedResult.ImpedanceOfLongestSection;
            if (impedanceResult.Impedance > impedanceConstraint.UpperBoundary)
            {
                ImpedanceViolation = new ImpedanceViolation(false);
            }
            else if (impedanceResult.Impedance < impedanceConstraint.LowerBoundary)
            {
                ImpedanceViolation = new ImpedanceViolation(true);
            }

            // Check delay
            var delayConstraintSec = GetActualDelayConstraint() / 1e12;
            // Uses the same 1e-12 scaling as the per-item delay getters. For example, a constraint
            // of 1000 becomes 1e-9 seconds.
            HasDelayViolation = ProcessedResult.MaxDelaySec > delayConstraintSec;

            // Check insertion losses
            var insertionLossesConstraint = GetActualInsertionLossesConstraint();
            // First throws if InsertionLossesResults is empty, so a processed result must carry at
            // least one insertion-loss entry.
            var insertionResultCheck = new LossesCheckedResult(ProcessedResult.InsertionLossesResults.First(), insertionLossesConstraint);
            checkedInsertionLossesResults.Add(insertionResultCheck);
            mainInsertionLossesCheckedResult = insertionResultCheck;
            foreach (var losses in ProcessedResult.InsertionLossesResults.Skip(1))
            {
                var check = new LossesCheckedResult(losses, insertionLossesConstraint);
                checkedInsertionLossesResults.Add(check);
                // Keeps the result with the smallest magnitude as the main one. For example, among
                // magnitudes -3, -7 and -5 the -7 entry is chosen; ties keep the earlier entry.
                if (check.Magnitude < mainInsertionLossesCheckedResult.Magnitude)
                {
                    mainInsertionLossesCheckedResult = check;
                }
            }

            // Check return losses
            var returnLossesConstraint = GetActualReturnLossesConstraint();
            // First throws if ReturnLossesResults is empty, so a processed result must carry at
            // least one return-loss entry.
            var returnResultCheck = new LossesCheckedResult(ProcessedResult.ReturnLossesResults.First(), returnLossesConstraint);
            checkedReturnLossesResults.Add(returnResultCheck);
            mainReturnLossesCheckedResult = returnResultCheck;
            foreach (var losses in ProcessedResult.ReturnLossesResults.Skip(1))
            {
                var check = new LossesCheckedResult(losses, returnLossesConstraint);
                checkedReturnLossesResults.Add(check);
                // Unlike insertion losses, the largest magnitude is chosen here. For example,
                // among -20, -12 and -15 the -12 entry becomes the main return-loss result.
                if (check.Magnitude > mainReturnLossesCheckedResult.Magnitude)
                {
                    mainReturnLossesCheckedResult = check;
                }
            }
        }

        /// <summary>
        /// Each bound is checked separately, and when both are crossed the one farther from
        /// Z0Target is reported. Example: target 50, bounds 45–55, min 40 and max 52 give
        /// differences of -10 and 2; only the min is out of range, so its violation is returned.
        /// </summary>
        private void CheckImpedanceViolations(
            double minImpedance,
            double maxImpedance,
            IImpedanceSpecificationDataModel impedanceConstraint,
            out ImpedanceViolation? impedanceViolation)
        {
            var minImpedanceDiff = minImpedance - impedanceConstraint.Z0Target;
            ImpedanceViolation? minImpedanceViolation = minImpedance < impedanceConstraint.LowerBoundary
                ? new ImpedanceViolation(false)
                : null;

            var maxImpedanceDiff = maxImpedance - impedanceConstraint.Z0Target;
            ImpedanceViolation? maxImpedanceViolation = maxImpedance > impedanceConstraint.UpperBoundary
                ? new ImpedanceViolation(true)
                : null;

            // On equal absolute differences the min-side result is kept. Because this can pick a
            // null side while the other side violates, the checks below override it.
            impedanceViolation = Math.Abs(maxImpedanceDiff) > Math.Abs(minImpedanceDiff)
                ? maxImpedanceViolation
                : minImpedanceViolation;

            if (maxImpedanceViolation != null && minImpedanceViolation == null)
            {
                impedanceViolation = maxImpedanceViolation;
            }
            else if (maxImpedanceViolation == null && minImpedanceViolation != null)
            {
                impedanceViolation = minImpedanceViolation;
            }
        }

        #endregion

        /// <summary>
        /// Replaces the whole list with a copy of the sequence, so later changes to the caller's
        /// collection have no effect here.
        /// </summary>
        public void SetAssignedSpecifications(IEnumerable<ISimSpecificationDataModel> specifications)
        {
            assignedSpecifications.Clear();
            foreach (var specification in specifications)
            {
                assignedSpecifications.Add(specification);
            }
        }

        /// <summary>
        /// Swaps in new objects by matching specification Id. Entries without a match are kept as
        /// they are, and entries mapped to null are removed by the final RemoveAll.
        /// </summary>
        public void ReplaceAssignedSpecifications(Dictionary<string, ISimSpecificationDataModel> newSpecsDict)
        {
            for (var i = 0; i < assignedSpecifications.Count; i++)
            {
                var oldSpec = assignedSpecifications[i];
                if (newSpecsDict.TryGetValue(oldSpec.Id, out var newSpec))
                {
                    assignedSpecifications[i] = newSpec;
                }
            }
            assignedSpecifications.RemoveAll(s => s == null);
        }

        #region Probes and images

        public IEnumerable<IProbe> Probes => probes;
        public IEnumerable<IPcbScreenshotImage> Images => images;

        /// <summary>
        /// For a cross-signal wrapper, returns true when any owner net's Id is in the set.
        /// Otherwise, and also when no owner matches, falls back to checking the wrapper's own Id.
        /// </summary>
        public bool GetIsDependentOnNetIds(HashSet<string> netIds)
        {
            if (ElementType != NetElementType.XSignal || !((IXSignalDataModel) WrappedObject).Owners.Select(o => o.Id).Any(netIds.Contains))
            {
                return netIds.Contains(Id);
            }
            return true;
        }

        public void AddProbe(IProbe probe)
        {
            probes.Add(probe);
        }

        public void RemoveProbe(IProbe probe)
        {
            probes.Remove(probe);
        }

        /// <summary>
        /// Does nothing without a processed result. Probes that cannot be updated against the
        /// current result and layer map are dropped.
        /// </summary>
        public void UpdateProbes(IDictionary<string, PCB.V7_Layer> layerMap)
        {
            if (ProcessedResult == null)
            {
                return;
            }

            // Failed probes are collected first and removed after the loop, because removing from
            // the list while it is being enumerated would throw.
            var toRemove = new HashSet<IProbe>();
            foreach (var probe in probes.Cast<IProbeInternal>())
            {
                var updated = probe.UpdateByProcessedResult((IProcessedResultInternal)ProcessedResult, layerMap);
                if (!updated)
                {
                    toRemove.Add(probe);
                }
            }
            probes.RemoveAll(toRemove.Contains);
        }

        public void AddImage(IPcbScreenshotImage image)
        {
            images.Add(image);
        }

        public void RemoveImage(IPcbScreenshotImage image)
        {
            images.Remove(image);
        }

        #endregion

        #region TDR

        /// <summary>
        /// Exposes the stored values in dictionary order. There is at most one entry per NetId.
        /// </summary>
        [JsonProperty] public IEnumerable<ITdrData> TdrData => tdrData.Select(p => p.Value);

        /// <summary>
        /// Lazy iterator: nothing runs until it is enumerated, and the impedance constraint's
        /// Z0Target is read once at that time. Yields one item per net, either the wrapped net
        /// itself or each owner of a cross-signal.
        /// </summary>
        public IEnumerable<TdrInputDataItem> EnumerateTdrInputData(double startTimeSec, double endTimeSec, double delaySec)
        {
            var zRef = GetActualImpedanceConstraint().Z0Target;

            foreach (var net in EnumerateNets())
            {
                var netId = net.Id;
                string diffPairNetId = null;
                if (net.IsDifferentialPair)
                {
                    diffPairNetId = net.DiffPairNet.Id;
                }
                // Local callback that captures this iteration's netId and diffPairNetId. When the
                // TDR run returns data, the result is stored under that net, replacing any earlier
                // entry.
                void SaveResultData(List<(double Time, double Impedance)> data)
                {
                    SetNewTdrData(new TdrData(netId, diffPairNetId, data, zRef, startTimeSec, endTimeSec, delaySec));
                }
                
                yield return new TdrInputDataItem(zRef, startTimeSec, endTimeSec, delaySec, net.TryGenerateTdrInputSParamFile, SaveResultData);
            }
        }

        /// <summary>
        /// Overwrites any entry with the same NetId, so only the latest data per net is kept.
        /// </summary>
        public void SetNewTdrData(ITdrData data)
        {
            tdrData[data.NetId] = data;
        }

        /// <summary>
        /// Stores the data under its NetId in the same way as SetNewTdrData, replacing any existing
        /// entry.
        /// </summary>
        public void SetOutdatedTdrData(ITdrData data)
        {
            tdrData[data.NetId] = data;
        }

        #endregion

        // Helpers

        private IEnumerable<NetDataModel> EnumerateNets()
        {
            // A plain net yields only itself. Anything else is cast to XSignalDataModel, and its
            // owners are cast to NetDataModel, so other wrapped types throw InvalidCastException
            // when enumerated.
            if (WrappedObject is NetDataModel net)
            {
                yield return net;
            }
            else
            {
                foreach (var signalNet in ((XSignalDataModel) WrappedObject).Owners.Select(n => (NetDataModel) n))
                {
                    yield return signalNet;
                }
            }
        }
    }
}
