/*
 * Keeps each transmission line's configuration, electric parameters, solved trace geometry and
 * impedance error in step with the stackup during data transactions. PostProcessDataChanges visits
 * every line. Each line that is the actual, enabled and ready one gets its configuration rebuilt
 * and stored, but is recalculated only when a trigger applies. Recalculation picks the simple or
 * the advanced impedance calculator and falls back to the advanced one. It then runs forward or
 * reverse according to the calculation mode and writes the results through the transaction's
 * StackupDataModel. Failures inside the protected RecalculateTransmissionLine are stored as the
 * line's calculation error rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.ImpedanceCalculator;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.Implementation.DataSource;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Editors
{
    internal static class TransmissionLineCalculatorUtils
    {
        /// <summary>
        /// Gives the absolute deviation from the profile target as a percentage, using Zdif for
        /// differential lines and Z otherwise. For example, Z = 55 against a target of 50 gives (55
        /// − 50) / 50 = 0.1, reported as 10. Missing parameters or a missing impedance give null.
        /// </summary>
        public static RelativeValue? GetImpedanceError(ITransmissionLine transmissionLine,
            IImpedanceProfile impedanceProfile)
        {
            var dimValue =
                (DimValue?)((transmissionLine.IsDifferential
                    ? transmissionLine.ElectricParameters?.Zdif
                    : transmissionLine.ElectricParameters?.Z)
                - impedanceProfile.Impedance) / impedanceProfile.Impedance;
            return dimValue is double value ? new RelativeValue(Math.Abs(value) * 100) : null;
        }

        /// <summary>
        /// Resolves the line, its profile, layer and stack in turn, and returns early if any lookup
        /// fails.
        /// </summary>
        public static void PrintTransmissionLineInfo(IStackupDocumentInternal document,
            TransmissionLineId transmissionLineId)
        {
            ITransmissionLine transmissionLine = document.Stackup.GetActualTransmissionLine(transmissionLineId);
            if (transmissionLine == null)
                return;

            var profile = document.Stackup.ImpedanceProfiles.Dictionary
                .GetOrDefault(transmissionLineId.ProfileId) as IImpedanceProfile;
            if (profile == null)
                return;

            var layers = document.Stackup.GetLayersOfStack(transmissionLine.Id.StackId).ToList();
            int index = layers.FirstIndexWhere(x => x.Id.Equals(transmissionLine.Id.LayerId));
            if (index < 0)
                return;

            var layer = layers[index];

            var stack = document.Stackup.Stacks.GetByKey(layer.LayerId.StackId);

            var message = $"Profile {profile.AutoName + profile.CustomName} ITransmissionLine : Stack {stack.Name} Layer {layer.Name}";
        }
    }

    public class TransmissionLineCalculator : ITransmissionLineCalculator
    {
        public TransmissionLineCalculator(IStackupDocumentInternal document)
        {
            Document = document;
        }

        /// <summary>
        /// Builds a configuration only to get its type name; returns null if no configuration can
        /// be built for the id.
        /// </summary>
        public static string TryGetTypeName(IStackupDocumentInternal document, TransmissionLineId transmissionLineId)
        {
            var builder = new TransmissionLineConfigBuilder();
            var config = builder.BuildConfiguration(document, transmissionLineId);
            return (config != null) ? GetTLTypeName(config) : null;
        }

        public static string GetTLTypeName(TLConfig tlconfig)
        {
            return TransmissionLineConfigBuilder.GetTLTypeName(tlconfig);
        }

        protected IStackupDocumentInternal Document { get; }

        /// <summary>
        /// The line's layer must exist, be enabled and be an impedance trace.
        /// CanUseForSignalPlating runs the same test with the plating check.
        /// </summary>
        public bool CanUseForSignal(TransmissionLineId transmissionLineId)
        {
            var layer = Document.Stackup.GetLayer(new LayerId(transmissionLineId.LayerId, transmissionLineId.StackId));
            return layer != null && layer.IsEnabled && layer.IsImpedanceTrace();
        }

        public bool CanUseForSignalPlating(TransmissionLineId transmissionLineId)
        {
            var layer = Document.Stackup.GetLayer(new LayerId(transmissionLineId.LayerId, transmissionLineId.StackId));
            return layer != null && layer.IsEnabled && layer.IsImpedancePlating();
        }

        /// <summary>
        /// The line is checked in the document, but the entity that gets recalculated is taken from
        /// the new scope's own stackup.
        /// </summary>
        public void Recalculate(TransmissionLineId transmissionLineId)
        {
            ITransmissionLine transmissionLine = Document.Stackup.GetActualTransmissionLine(transmissionLineId);
            if (transmissionLine == null)
                return;

            using (IEditorScope scope = Document.BeginEditorScope())
                RecalculateTransmissionLine(scope, scope.Stackup.TransmissionLines.GetByKey(transmissionLine.Id));
        }

        /// <summary>
        /// Nothing runs for read-only documents or while new document data is loading. Otherwise
        /// every line in the transaction's stackup goes to PostProcessTransmissionLineChanges,
        /// which filters them.
        /// </summary>
        public virtual void PostProcessDataChanges(IStackupDataTransactionContext transactionContext)
        {
            if (transactionContext.Document.IsReadOnly || transactionContext.Document.IsLoadingNewDocumentData)
                return;

            foreach (ITransmissionLine transmissionLine in transactionContext.Stackup.TransmissionLines)
                PostProcessTransmissionLineChanges(transactionContext, transmissionLine);
        }

        protected bool IsTransmissionLineReadyToCalculate(ITransmissionLine transmissionLine)
        {
            if (!CanUseForSignal(transmissionLine.Id))
                return false;

            // Coplanar lines also need a clearance to the plane that is present and positive.
            if (transmissionLine.IsCoplanar &&
                (transmissionLine.ClearanceToPlane == null || transmissionLine.ClearanceToPlane.Value.Value <= 0))
                return false;

            return true;
        }

        protected void PostProcessTransmissionLineChanges(IStackupDataTransactionContext transactionContext,
            ITransmissionLine transmissionLine, bool updateOnly = false)
        {
            // A line is processed only if it is the same instance that GetActualTransmissionLine
            // returns for its id, and only if it is enabled and ready.
            if (transactionContext.Stackup.GetActualTransmissionLine(transmissionLine.Id) != transmissionLine ||
                !transmissionLine.IsEnabled || !IsTransmissionLineReadyToCalculate(transmissionLine))
                return;

            RecalculateTransmissionLine(transactionContext, transmissionLine, updateOnly);
        }

        protected virtual void RecalculateTransmissionLine(IStackupDataTransactionContext transactionContext,
            ITransmissionLine transmissionLine, bool updateOnly = false)
        {
            IImpedanceProfile profile =
                transactionContext.Stackup.ImpedanceProfiles.GetByKey(transmissionLine.Id.ProfileId);

            // True only if the transaction tracked a change to the profile's Impedance; a missing
            // state or property list counts as no change.
            bool impedanceChanged = transactionContext.TransactionStateTracker
                .GetState(profile)?.GetModifiedProperties()?.Contains(nameof(IImpedanceProfile.Impedance)) == true;

            bool traceSpeedChanged = false;
            try
            {
                var stack = transactionContext.Stackup.Stacks.GetByKey(transmissionLine.Id.StackId);

                bool calculationModeChanged = transactionContext.TransactionStateTracker.GetState(transmissionLine)
                    ?.GetModifiedProperties()?.Contains(nameof(ITransmissionLine.CalcMode)) == true;
                // The configuration and its type name are stored before any decision to
                // recalculate. A null configuration is turned into an exception so that the catch
                // below stores it as the line's error.
                TLConfig tlConfigNew = BuildTLConfiguration(transmissionLine.Id);
                if (tlConfigNew == null)
                    throw new Exception("Invalid transmission line configuration");

                transactionContext.StackupDataModel.UpdateTransmissionLineConfiguration(transmissionLine.Id, tlConfigNew);
                transactionContext.StackupDataModel.UpdateTransmissionLineTlTypeName(transmissionLine.Id, GetTLTypeName(tlConfigNew));

                // These returns leave the whole method, so the impedance-error update after the
                // try is skipped as well.
                if (updateOnly || Document.IsLoadingNewDocumentData)
                    return;

                // For a non-manual line, a missing Zdif (differential) or Z (single) forces a
                // calculation.
                bool noElectricValues = transmissionLine.CalcMode != TLCalculationMode.Manual &&
                    ((transmissionLine.IsDifferential && transmissionLine.ElectricParameters.Zdif == null) ||
                    (!transmissionLine.IsDifferential && transmissionLine.ElectricParameters.Z == null));

                // A non-manual line is recalculated when values are missing, or when any of these
                // changed: the target impedance, the roughness model type or factors, the
                // calculation mode, or the configuration compared with the stored one. A Force
                // scope context recalculates whatever the mode.
                bool calculate = (transmissionLine.CalcMode != TLCalculationMode.Manual &&
                    (noElectricValues ||
                    impedanceChanged ||
                    !Equals(transactionContext.Stackup.RoughnessModelType,
                        Document.Stackup.RoughnessModelType) ||
                    calculationModeChanged ||
                    GetIsRoughnessModified(transactionContext))) ||
                    Equals(transactionContext.TransactionScopeContext,
                        TransmissionCalculationType.Force) ||
                    (!Equals(tlConfigNew, transmissionLine.TLConfig) &&
                     transmissionLine.CalcMode != TLCalculationMode.Manual);
                if (!calculate)
                    return;

                RecalculateTransmissionLine(transactionContext, transmissionLine, profile);
                // Set only after a successful run, so that the impedance error below is refreshed.
                traceSpeedChanged = true;

                transactionContext.StackupDataModel.UpdateTransmissionLineCalculationError(transmissionLine.Id,
                    calculationError: null);
            }
            catch (ImpedanceCalculationException ex)
            {
                // After a failure, a non-manual line gets empty electric parameters, and the error
                // message is prefixed to mark the calculator as its source. Manual values are left
                // as they are.
                if (transmissionLine.CalcMode != TLCalculationMode.Manual)
                    transactionContext.StackupDataModel.UpdateTransmissionLineElectricParameters(
                        transmissionLine.Id,
                        new TLElectricParameters());

                transactionContext.StackupDataModel.UpdateTransmissionLineCalculationError(
                    transmissionLine.Id,
                    calculationError: "Impedance calculator error: " + ex.Message);
            }
            catch (Exception ex)
            {
                if (transmissionLine.CalcMode != TLCalculationMode.Manual)
                    transactionContext.StackupDataModel.UpdateTransmissionLineElectricParameters(
                        transmissionLine.Id,
                        new TLElectricParameters());

                transactionContext.StackupDataModel.UpdateTransmissionLineCalculationError(
                    transmissionLine.Id,
                    calculationError: ex.Message);
            }

            // update impedance error
            if (transmissionLine.CalcMode == TLCalculationMode.Manual || traceSpeedChanged || impedanceChanged)
            {
                // A manual line always refreshes its error. A calculated line refreshes it only
                // after a successful run or a change of target.
                var impedanceError = TransmissionLineCalculatorUtils.GetImpedanceError(transmissionLine, profile);

                transactionContext.StackupDataModel.UpdateTransmissionLineImpedanceError(
                    transmissionLine.Id,
                    impedanceError);
            }
        }

        protected bool GetIsRoughnessModified(IStackupDataTransactionContext transactionContext)
        {
            // Checks the tracked changes on the document's stackup, not the transaction's copy,
            // for the roughness model type or either roughness factor.
            var modifiedProperties = transactionContext.TransactionStateTracker.GetState(Document.Stackup)?.GetModifiedProperties()?.ToArray();
            if (modifiedProperties != null)
            {
                if (modifiedProperties.Contains("RoughnessModelType")
                    || modifiedProperties.Contains("RoughnessFactorModelRF")
                    || modifiedProperties.Contains("RoughnessFactorModelSR"))
                    return true;
            }

            return false;
        }

        protected bool ShouldUseSimpleCalculator(ITransmissionLine transmissionLine, IImpedanceProfile impedanceProfile, TLConfig config)
        {
            // Only single and differential profiles qualify, and only if the simple calculator
            // supports the preprocessed copy. Every other profile type uses the advanced
            // calculator.
            if (impedanceProfile.Type == ImpedanceProfileType.Single || impedanceProfile.Type == ImpedanceProfileType.Differential)
            {
                TLConfig configCopy = config.Clone();
                configCopy = GetPreprocessedConfig(configCopy);
                return (Document.ImpedanceCalculatorComponent?.GetCalculator()).IsConfigSupported(configCopy);
            }
            return false;
        }

        private void RecalculateTransmissionLine(IStackupDataTransactionContext transactionContext,
            ITransmissionLine transmissionLine, IImpedanceProfile impedanceProfile)
        {
            bool useSimpleCalculator = ShouldUseSimpleCalculator(transmissionLine, impedanceProfile, transmissionLine.TLConfig);

            // Either calculator is null when the document has no impedance calculator component;
            // the worker then throws.
            IImpedanceCalculator calculator = !useSimpleCalculator
                ? Document.ImpedanceCalculatorComponent?.GetAdvancedCalculator()
                : Document.ImpedanceCalculatorComponent?.GetCalculator();

            // If the simple calculator fails, the advanced one is tried; a failure there, or any
            // failure of the advanced calculator, is passed on to the caller.
            try
            {
                RecalculateTransmissionLine(calculator, transactionContext, transmissionLine, impedanceProfile);
            }
            catch (Exception)
            {
                if (useSimpleCalculator)
                {
                    IImpedanceCalculator advCalculator = Document.ImpedanceCalculatorComponent?.GetAdvancedCalculator();
                    RecalculateTransmissionLine(advCalculator, transactionContext, transmissionLine, impedanceProfile);
                }
                else
                    throw;
            }
        }

        private void RecalculateTransmissionLine(IImpedanceCalculator impedanceCalculator,
            IStackupDataTransactionContext transactionContext, ITransmissionLine transmissionLine,
            IImpedanceProfile impedanceProfile)
        {
            // A missing calculator becomes an exception, which the fallback or the caller's catch
            // handles.
            if (impedanceCalculator == null)
                throw new Exception("Impedance calculator is not available");

            // Starting from a clone of the current parameters keeps the fields that the calculator
            // does not set.
            TLElectricParameters parameters = transmissionLine.ElectricParameters?.Clone() ?? new TLElectricParameters();

            TLConfig tlconfig = GetPreprocessedConfig(transmissionLine.TLConfig);
            TLConfig tlconfigWithReversedResult;

            // There is no Manual case, so a forced run on a manual line writes nothing.
            switch (transmissionLine.CalcMode)
            {
                case TLCalculationMode.TraceClearance:
                    // calc W and Gap
                    if (transmissionLine.IsDifferential)
                        parameters.Zo = impedanceProfile.Impedance / 2.0;  // Z0 per line
                    else
                        parameters.Z = impedanceProfile.Impedance;

                    // The calculator solves into this clone with the signal trace widths zeroed.
                    // UpdateReverseResults then reads the width back from it, and also the gap for
                    // differential lines.
                    tlconfigWithReversedResult = tlconfig.Clone();
                    foreach (var trace in tlconfigWithReversedResult.SignalTraces)
                    {
                        trace.BaseWidth = LengthValue.Zero;
                    }

                    impedanceCalculator.CalculateReverse(tlconfigWithReversedResult, parameters);

                    transactionContext.StackupDataModel.UpdateTransmissionLineElectricParameters(transmissionLine.Id, parameters);
                    UpdateReverseResults(transactionContext, transmissionLine, tlconfigWithReversedResult);
                    break;

                case TLCalculationMode.TraceWidth:
                    // calc W
                    if (transmissionLine.IsDifferential)
                        parameters.Zo = impedanceProfile.Impedance / 2.0;  // Z0 per line
                    else
                        parameters.Z = impedanceProfile.Impedance;

                    tlconfigWithReversedResult = tlconfig.Clone();

                    // With a single trace, First and Last are the same trace, so both of its
                    // clearances are zeroed.
                    var outerTrace = tlconfigWithReversedResult.SignalTraces.First();
                    var innerTrace = tlconfigWithReversedResult.SignalTraces.Last();

                    outerTrace.ClearanceRight = LengthValue.Zero;
                    innerTrace.ClearanceLeft = LengthValue.Zero;   // Used for differential calculator.

                    impedanceCalculator.CalculateReverse(tlconfigWithReversedResult, parameters);

                    transactionContext.StackupDataModel.UpdateTransmissionLineElectricParameters(transmissionLine.Id, parameters);
                    UpdateReverseResults(transactionContext, transmissionLine, tlconfigWithReversedResult);
                    break;

                case TLCalculationMode.Impedance:
                    // Forward mode stores only electric parameters; the width and gap stay as
                    // configured.
                    impedanceCalculator.CalculateForward(tlconfig, parameters);
                    transactionContext.StackupDataModel.UpdateTransmissionLineElectricParameters(transmissionLine.Id, parameters);
                    break;
            }
        }

        /// <summary>
        /// The solved base width is always written; the trace-to-trace gap is written only for
        /// differential lines.
        /// </summary>
        private void UpdateReverseResults(IStackupDataTransactionContext transactionContext, ITransmissionLine transmissionLine, TLConfig tlconfigWithReversedResult)
        {
            transactionContext.StackupDataModel.UpdateTransmissionLineTraceWidth(transmissionLine.Id,
                tlconfigWithReversedResult.BaseTraceWidth);

            if (transmissionLine.IsDifferential)
            {
                transactionContext.StackupDataModel.UpdateTransmissionLineTraceGap(transmissionLine.Id,
                    tlconfigWithReversedResult.TraceToTraceClearance);
            }
        }

        /// <summary>
        /// Builds from Document, not from a transaction context. A null result means no
        /// configuration exists for the id, and the caller treats that as an error.
        /// </summary>
        protected TLConfig BuildTLConfiguration(TransmissionLineId transmissionLineId)
        {
            var builder = new TransmissionLineConfigBuilder();
            return builder.BuildConfiguration(Document, transmissionLineId);
        }

        /// <summary>
        /// Configurations not oriented Above go through MirrorV. Configurations oriented Above are
        /// cloned, so the calculator does not work on the stored object.
        /// </summary>
        protected TLConfig GetPreprocessedConfig(TLConfig tlconfig)
        {
            if (tlconfig.TraceOrientation != TLConductor.Orientation.Above)
                return tlconfig.MirrorV();

            return tlconfig.Clone();
        }
    }
}
