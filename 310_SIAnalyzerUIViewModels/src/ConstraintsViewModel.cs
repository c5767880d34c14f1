/*
 * Lets the user view and override five constraint kinds (impedance, delay, crosstalk, insertion
 * losses and return losses) for one network model, and shows the calculated results and violation
 * flags against them. Every constraint and result property reads through the network's model on
 * each get, so nothing is cached and bindings refresh only when a notification is raised. Edits go
 * into buffer values that the constructor seeds from the actual constraints, and the user opens
 * them through the show commands. Apply writes a buffer to the repository only when it differs
 * from the actual constraint, while restore clears the custom value and copies the actual one back
 * into the buffer. Both then call OnCustomConstraintsChanged, which refreshes the result
 * properties and notifies the network, its parent class and the main view model.
 */
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using System;
using System.Linq;
using SimpleCommand = Melnotro.Controls.Wpf.SimpleCommand;
using Infrastructure.Messaging.Interfaces;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using System.Windows.Controls;

namespace SIAnalyzer.UI.ViewModels
{
    /// <summary>
    /// Holds one popup flag, one focus flag and show, cancel, apply and restore commands per
    /// constraint kind, plus a toggle between the constraints view and the results view.
    /// </summary>
    public class ConstraintsViewModel : ViewModelBase
    {
        #region services

        /// <summary>
        /// Kept for the base constructor and this class; the repository is the only place custom
        /// constraints are written or reset.
        /// </summary>
        private readonly IMessenger messenger;
        private readonly ISIARepository repository;
        /// <summary>
        /// Receives the last notification in OnCustomConstraintsChanged after every apply that
        /// changes a value and after every restore.
        /// </summary>
        private readonly IMainViewModel mainViewModel;

        #endregion

        #region backing fields

        /// <summary>
        /// Source of the model and the parent network class that every constraint, result and
        /// specification property reads on each access.
        /// </summary>
        private readonly NetworkViewModel network;

        /// <summary>
        /// True shows the constraints view and false shows the results view; only
        /// ShowConstraintsAction and ShowResultsAction change it.
        /// </summary>
        private bool isConstraints;

        /// <summary>
        /// One open flag per edit popup; show sets it, and cancel, apply and restore clear it.
        /// </summary>
        private bool isOpenImpedancePopup;
        private bool isOpenDelayPopup;
        private bool isOpenCrosstalkPopup;
        private bool isOpenInsertionLossesPopup;
        private bool isOpenReturnLossesPopup;

        /// <summary>
        /// Focus flags that the show actions toggle so each opening of a popup gives the bound
        /// focus property a change.
        /// </summary>
        private bool isImpedanceFocused;
        private bool isDelayFocused;
        private bool isCrosstalkFocused;
        private bool isInsertionLossesFocused;
        private bool isRreturnLossesFocused;

        /// <summary>
        /// Edit buffers for the single-value constraints; their contents reach the repository only
        /// through an apply action.
        /// </summary>
        private double tempDelay;
        private double tempCrosstalk;

        #endregion

        #region commands

        private ICommand showConstraintsCommand;
        private ICommand showResultsCommand;
        private ICommand showImpedanceEditCommand;
        private ICommand showDelayEditCommand;
        private ICommand showCrosstalkEditCommand;
        private ICommand showInsertionLossesEditCommand;
        private ICommand showReturnLossesEditCommand;
        private ICommand cancelImpedanceCommand;
        private ICommand cancelDelayCommand;
        private ICommand cancelCrosstalkCommand;
        private ICommand cancelInsertionLossesCommand;
        private ICommand cancelReturnLossesCommand;
        private ICommand applyImpedanceCommand;
        private ICommand applyDelayCommand;
        private ICommand applyCrosstalkCommand;
        private ICommand applyInsertionLossesCommand;
        private ICommand applyReturnLossesCommand;
        private ICommand restoreImpedanceCommand;
        private ICommand restoreDelayCommand;
        private ICommand restoreCrosstalkCommand;
        private ICommand restoreInsertionLossesCommand;
        private ICommand restoreReturnLossesCommand;

        #endregion

        #region external properties

        /// <summary>
        /// Each getter asks the model for the constraint in force on every read, so after a
        /// repository write a raised notification is enough for bindings to see the new value.
        /// </summary>
        public IImpedanceSpecificationDataModel ImpedanceConstraint => network.Model.GetActualImpedanceConstraint();
        public double MaxDelayConstraint => network.Model.GetActualDelayConstraint();
        public double MaxCrosstalkConstraint => network.Model.GetActualCrosstalkConstraint();
        public ILossesSpecificationDataModel InsertionLossesConstraint => network.Model.GetActualInsertionLossesConstraint();
        public ILossesSpecificationDataModel ReturnLossesConstraint => network.Model.GetActualReturnLossesConstraint();

        /// <summary>
        /// Flattened values for binding; the apply and restore actions raise notifications for
        /// these names rather than for the constraint objects they come from.
        /// </summary>
        public double ImpedanceConstraintLowerBoundary => ImpedanceConstraint.LowerBoundary;
        public double ImpedanceConstraintUpperBoundary => ImpedanceConstraint.UpperBoundary;
        public double InsertionLossesConstraintAllowableLoss => InsertionLossesConstraint.AllowableLoss;
        public double InsertionLossesConstraintTargetFrequency => InsertionLossesConstraint.TargetFrequency;
        public double ReturnLossesConstraintAllowableLoss => ReturnLossesConstraint.AllowableLoss;
        public double ReturnLossesConstraintTargetFrequency => ReturnLossesConstraint.TargetFrequency;

        #endregion

        /// <summary>
        /// Closing without applying leaves any unapplied edits in ImpedanceValue, and because the
        /// show action does not reseed the buffer they appear again on the next open.
        /// </summary>
        public ICommand CancelImpedanceCommand => cancelImpedanceCommand ??= new SimpleCommand(CancelImpedanceAction);

        private void CancelImpedanceAction()
        {
            IsOpenImpedancePopup = false;
        }

        public ICommand CancelDelayCommand => cancelDelayCommand ??= new SimpleCommand(CancelDelayAction);

        private void CancelDelayAction()
        {
            IsOpenDelayPopup = false;
        }

        public ICommand CancelInsertionLossesCommand => cancelInsertionLossesCommand ??= new SimpleCommand(CancelInsertionLossesAction);

        private void CancelInsertionLossesAction()
        {
            IsOpenInsertionLossesPopup = false;
        }

        public ICommand CancelReturnLossesCommand => cancelReturnLossesCommand ??= new SimpleCommand(CancelReturnLossesAction);

        private void CancelReturnLossesAction()
        {
            IsOpenReturnLossesPopup = false;
        }

        public ICommand CancelCrosstalkCommand => cancelCrosstalkCommand ??= new SimpleCommand(CancelCrosstalkAction);

        private void CancelCrosstalkAction()
        {
            IsOpenCrosstalkPopup = false;
        }

        /// <summary>
        /// The command parameter reaches both the execute and the can-execute delegate, and
        /// CommonValidCheck uses it to block apply while the popup's inputs have validation errors.
        /// </summary>
        public ICommand ApplyImpedanceCommand => applyImpedanceCommand ??= new RelayCommand<object>(ApplyImpedanceAction, CanApplyImpedanceAction);

        private bool CanApplyImpedanceAction(object sender)
        {
            return CommonValidCheck(sender);
        }

        /// <summary>
        /// Writes a custom impedance constraint only when a buffer field differs from the actual
        /// constraint, then closes the popup whether or not anything was written.
        /// </summary>
        private void ApplyImpedanceAction(object obj)
        {
            // Differences of 1E-6 or less count as equal, so a buffered Z0Target of 50.0000005
            // against an actual 50 (difference 5E-7) writes nothing and only closes the popup.
            if (Math.Abs(ImpedanceValue.Z0Target - ImpedanceConstraint.Z0Target) > 0.000001 ||
                Math.Abs(ImpedanceValue.LowerTolerance - ImpedanceConstraint.LowerTolerance) > 0.000001 ||
                Math.Abs(ImpedanceValue.UpperTolerance - ImpedanceConstraint.UpperTolerance) > 0.000001)
            {
                // All three buffer fields are written together, so one field that differs from the
                // actual constraint sends the other two unchanged values along with it.
                repository.SetCustomImpedanceConstraint(network.Model, ImpedanceValue.Z0Target, ImpedanceValue.LowerTolerance, ImpedanceValue.UpperTolerance);
                // Raised after the repository write so the boundary getters re-read the updated
                // constraint; OnCustomConstraintsChanged goes last because it refreshes results
                // and the other view models.
                OnPropertyChanged(nameof(ImpedanceConstraintLowerBoundary));
                OnPropertyChanged(nameof(ImpedanceConstraintUpperBoundary));
                RaisePropertyChanged(nameof(IsCustomImpedance));
                OnCustomConstraintsChanged();
            }

            IsOpenImpedancePopup = false;
        }

        public ICommand ApplyDelayCommand => applyDelayCommand ??= new RelayCommand<object>(ApplyDelayAction, CanApplyDelayAction);

        private bool CanApplyDelayAction(object sender)
        {
            return CommonValidCheck(sender);
        }

        /// <summary>
        /// Same pattern as the impedance apply with one value: write only on a difference above
        /// 1E-6, notify, propagate, then close.
        /// </summary>
        private void ApplyDelayAction(object obj)
        {
            if (Math.Abs(DelayValue - MaxDelayConstraint) > 0.000001)
            {
                repository.SetCustomDelayConstraint(network.Model, DelayValue);
                OnPropertyChanged(nameof(MaxDelayConstraint));
                RaisePropertyChanged(nameof(IsCustomDelay));
                OnCustomConstraintsChanged();
            }

            IsOpenDelayPopup = false;
        }

        public ICommand ApplyCrosstalkCommand => applyCrosstalkCommand ??= new RelayCommand<object>(ApplyCrosstalkAction, CanApplyCrosstalkAction);

        private bool CanApplyCrosstalkAction(object sender)
        {
            return CommonValidCheck(sender);
        }

        /// <summary>
        /// Compares CrosstalkValue with the actual crosstalk constraint using the same 1E-6
        /// tolerance as the other apply actions.
        /// </summary>
        private void ApplyCrosstalkAction(object obj)
        {
            if (Math.Abs(CrosstalkValue - MaxCrosstalkConstraint) > 0.000001)
            {
                repository.SetCustomCrosstalkConstraint(network.Model, CrosstalkValue);
                OnPropertyChanged(nameof(MaxCrosstalkConstraint));
                RaisePropertyChanged(nameof(IsCustomCrosstalk));
                OnCustomConstraintsChanged();
            }

            IsOpenCrosstalkPopup = false;
        }

        public ICommand ApplyInsertionLossesCommand => applyInsertionLossesCommand ??= new RelayCommand<object>(ApplyInsertionLossesAction, CanApplyInsertionLossesAction);

        private bool CanApplyInsertionLossesAction(object sender)
        {
            return CommonValidCheck(sender);
        }

        /// <summary>
        /// Either loss field differing by more than 1E-6 writes both fields of the buffer to the
        /// repository.
        /// </summary>
        private void ApplyInsertionLossesAction(object obj)
        {
            if (Math.Abs(InsertionLossesValue.AllowableLoss - InsertionLossesConstraint.AllowableLoss) > 0.000001 ||
                Math.Abs(InsertionLossesValue.TargetFrequency - InsertionLossesConstraint.TargetFrequency) > 0.000001)
            {
                // Passes true as the last argument, where the return-loss apply passes false for
                // the same position.
                repository.SetCustomInsertionLossesConstraint(network.Model, InsertionLossesValue.AllowableLoss, InsertionLossesValue.TargetFrequency, true);
                OnPropertyChanged(nameof(InsertionLossesConstraintAllowableLoss));
                OnPropertyChanged(nameof(InsertionLossesConstraintTargetFrequency));
                RaisePropertyChanged(nameof(IsCustomInsertionLosses));
                OnCustomConstraintsChanged();
            }

            IsOpenInsertionLossesPopup = false;
        }

        public ICommand ApplyReturnLossesCommand => applyReturnLossesCommand ??= new RelayCommand<object>(ApplyReturnLossesAction, CanApplyReturnLossesAction);

        private bool CanApplyReturnLossesAction(object sender)
        {
            return CommonValidCheck(sender);
        }

        /// <summary>
        /// Mirrors the insertion-loss apply for return losses, including the 1E-6 comparison of
        /// both fields.
        /// </summary>
        private void ApplyReturnLossesAction(object obj)
        {
            if (Math.Abs(ReturnLossesValue.AllowableLoss - ReturnLossesConstraint.AllowableLoss) > 0.000001 ||
                Math.Abs(ReturnLossesValue.TargetFrequency - ReturnLossesConstraint.TargetFrequency) > 0.000001)
            {
                repository.SetCustomReturnLossesConstraint(network.Model, ReturnLossesValue.AllowableLoss, ReturnLossesValue.TargetFrequency, false);
                OnPropertyChanged(nameof(ReturnLossesConstraintAllowableLoss));
                OnPropertyChanged(nameof(ReturnLossesConstraintTargetFrequency));
                RaisePropertyChanged(nameof(IsCustomReturnLosses));
                OnCustomConstraintsChanged();
            }

            IsOpenReturnLossesPopup = false;
        }

        public ICommand RestoreImpedanceCommand => restoreImpedanceCommand ??= new SimpleCommand(RestoreImpedanceAction);

        /// <summary>
        /// Runs without checking whether a custom impedance constraint exists, so it always closes
        /// the popup and propagates a change.
        /// </summary>
        private void RestoreImpedanceAction()
        {
            // Reset comes first so the boundary notifications and the buffer copy below read the
            // constraint that applies once the custom one is gone.
            repository.ResetCustomImpedanceConstraint(network.Model);
            OnPropertyChanged(nameof(ImpedanceConstraintLowerBoundary));
            OnPropertyChanged(nameof(ImpedanceConstraintUpperBoundary));
            // Reseeds the buffer so the next opening of the popup shows the restored values
            // instead of the discarded edits.
            ImpedanceValue.Z0Target = ImpedanceConstraint.Z0Target;
            ImpedanceValue.LowerTolerance = ImpedanceConstraint.LowerTolerance;
            ImpedanceValue.UpperTolerance = ImpedanceConstraint.UpperTolerance;
            IsOpenImpedancePopup = false;
            RaisePropertyChanged(nameof(IsCustomImpedance));
            OnCustomConstraintsChanged();
        }

        public ICommand RestoreDelayCommand => restoreDelayCommand ??= new SimpleCommand(RestoreDelayAction);

        private void RestoreDelayAction()
        {
            // After the reset, MaxDelayConstraint reads the constraint now in force, and
            // DelayValue is set from that value.
            repository.ResetCustomDelayConstraint(network.Model);
            OnPropertyChanged(nameof(MaxDelayConstraint));
            DelayValue = MaxDelayConstraint;
            IsOpenDelayPopup = false;
            RaisePropertyChanged(nameof(IsCustomDelay));
            OnCustomConstraintsChanged();
        }

        public ICommand RestoreCrosstalkCommand => restoreCrosstalkCommand ??= new SimpleCommand(RestoreCrosstalkAction);

        private void RestoreCrosstalkAction()
        {
            // Same order as the other restores: reset in the repository, notify, reseed the
            // buffer, close the popup, then propagate.
            repository.ResetCustomCrosstalkConstraint(network.Model);
            OnPropertyChanged(nameof(MaxCrosstalkConstraint));
            CrosstalkValue = MaxCrosstalkConstraint;
            IsOpenCrosstalkPopup = false;
            RaisePropertyChanged(nameof(IsCustomCrosstalk));
            OnCustomConstraintsChanged();
        }

        public ICommand RestoreInsertionLossesCommand => restoreInsertionLossesCommand ??= new SimpleCommand(RestoreInsertionLossesAction);

        private void RestoreInsertionLossesAction()
        {
            // Both loss fields go back into the buffer from the constraint read after the reset.
            repository.ResetCustomInsertionLossesConstraint(network.Model);
            OnPropertyChanged(nameof(InsertionLossesConstraintAllowableLoss));
            OnPropertyChanged(nameof(InsertionLossesConstraintTargetFrequency));
            InsertionLossesValue.AllowableLoss = InsertionLossesConstraint.AllowableLoss;
            InsertionLossesValue.TargetFrequency = InsertionLossesConstraint.TargetFrequency;
            IsOpenInsertionLossesPopup = false;
            RaisePropertyChanged(nameof(IsCustomInsertionLosses));
            OnCustomConstraintsChanged();
        }

        public ICommand RestoreReturnLossesCommand => restoreReturnLossesCommand ??= new SimpleCommand(RestoreReturnLossesAction);

        private void RestoreReturnLossesAction()
        {
            // Return-loss counterpart of the insertion-loss restore.
            repository.ResetCustomReturnLossesConstraint(network.Model);
            OnPropertyChanged(nameof(ReturnLossesConstraintAllowableLoss));
            OnPropertyChanged(nameof(ReturnLossesConstraintTargetFrequency));
            ReturnLossesValue.AllowableLoss = ReturnLossesConstraint.AllowableLoss;
            ReturnLossesValue.TargetFrequency = ReturnLossesConstraint.TargetFrequency;
            IsOpenReturnLossesPopup = false;
            RaisePropertyChanged(nameof(IsCustomReturnLosses));
            OnCustomConstraintsChanged();
        }

        public ICommand ShowResultsCommand => showResultsCommand ??= new SimpleCommand(ShowResultsAction);

        public ICommand ShowConstraintsCommand => showConstraintsCommand ??= new SimpleCommand(ShowConstraintsAction);

        public ICommand ShowImpedanceEditCommand => showImpedanceEditCommand ??= new SimpleCommand(ShowImpedanceEditAction);

        public ICommand ShowDelayEditCommand => showDelayEditCommand ??= new SimpleCommand(ShowDelayEditAction);

        public ICommand ShowCrosstalkEditCommand => showCrosstalkEditCommand ??= new SimpleCommand(ShowCrosstalkEditAction);

        public ICommand ShowInsertionLossesEditCommand => showInsertionLossesEditCommand ??= new SimpleCommand(ShowInsertionLossesEditAction);

        public ICommand ShowReturnLossesEditCommand => showReturnLossesEditCommand ??= new SimpleCommand(ShowReturnLossesEditAction);

        /// <summary>
        /// Setting the focus flag false before true gives it a false-to-true change on every
        /// opening, even when an earlier opening left it true.
        /// </summary>
        private void ShowReturnLossesEditAction()
        {
            IsOpenReturnLossesPopup = true;
            IsReturnLossesFocused = false;
            IsReturnLossesFocused = true;
        }

        /// <summary>
        /// Sets the focus flag true and then false, so after this action the flag is false, unlike
        /// the other show actions.
        /// </summary>
        private void ShowInsertionLossesEditAction()
        {
            IsOpenInsertionLossesPopup = true;
            IsInsertionLossesFocused = true;
            IsInsertionLossesFocused = false;
        }

        private void ShowCrosstalkEditAction()
        {
            IsOpenCrosstalkPopup = true;
            IsCrosstalkFocused = false;
            IsCrosstalkFocused = true;
        }

        private void ShowDelayEditAction()
        {
            IsOpenDelayPopup = true;
            IsDelayFocused = false;
            IsDelayFocused = true;
        }

        private void ShowImpedanceEditAction()
        {
            IsOpenImpedancePopup = true;
            IsImpedanceFocused = false;
            IsImpedanceFocused = true;
        }

        /// <summary>
        /// Only switches the view flag; no constraint or result data is reloaded.
        /// </summary>
        private void ShowConstraintsAction()
        {
            IsConstraints = true;
        }

        private void ShowResultsAction()
        {
            IsConstraints = false;
        }

        #region external properties

        public bool IsConstraints
        {
            get => isConstraints;
            set => Set(ref isConstraints, value);
        }

        /// <summary>
        /// Depends only on whether the model has a processed result; the properties below fall back
        /// to 0 when it does not.
        /// </summary>
        public bool HasResult => network.Model.ProcessedResult != null;

        public bool IsOpenImpedancePopup
        {
            get => isOpenImpedancePopup;
            set => Set(ref isOpenImpedancePopup, value);
        }

        public bool IsOpenDelayPopup
        {
            get => isOpenDelayPopup;
            set => Set(ref isOpenDelayPopup, value);
        }

        public bool IsOpenCrosstalkPopup
        {
            get => isOpenCrosstalkPopup;
            set => Set(ref isOpenCrosstalkPopup, value);
        }

        public bool IsOpenInsertionLossesPopup
        {
            get => isOpenInsertionLossesPopup;
            set => Set(ref isOpenInsertionLossesPopup, value);
        }

        public bool IsOpenReturnLossesPopup
        {
            get => isOpenReturnLossesPopup;
            set => Set(ref isOpenReturnLossesPopup, value);
        }

        /// <summary>
        /// Reads the model's overall violation flag; it is refreshed on screen only when
        /// UpdateResults raises its name.
        /// </summary>
        public bool HasNegativeResult => network.Model.HasAnyViolation;
        /// <summary>
        /// Scales seconds to picoseconds, so a MaxDelaySec of 2.5E-10 shows as 250; with no
        /// processed result it shows 0.
        /// </summary>
        public double CalculatedDelay => (network.Model.ProcessedResult?.MaxDelaySec ?? 0) * 1E12;
        public double CalculatedCrosstalk => network.Model.ProcessedResult?.MaxCrosstalk ?? 0;
        /// <summary>
        /// A missing result or a missing longest section both give 0, which looks the same as a
        /// calculated zero; HasResult tells the two cases apart.
        /// </summary>
        public double CalculatedImpedance => network.Model.ProcessedResult?.ImpedanceOfLongestSection?.Impedance ?? 0;
        /// <summary>
        /// Magnitude and frequency each call the model separately, and each falls back to 0 when
        /// the model returns null.
        /// </summary>
        public double CalculatedInsertionLossesMagnitude => network.Model.GetMainInsertionLossesCheckedResult()?.Magnitude ?? 0;
        public double CalculatedInsertionLossesFrequency => network.Model.GetMainInsertionLossesCheckedResult()?.Frequency ?? 0;
        public double CalculatedReturnLossesMagnitude => network.Model.GetMainReturnLossesCheckedResult()?.Magnitude ?? 0;
        public double CalculatedReturnLossesFrequency => network.Model.GetMainReturnLossesCheckedResult()?.Frequency ?? 0;
        public bool HasNegativeDelay => network.Model.HasDelayViolation;
        public bool HasNegativeCrosstalk => network.Model.HasCrosstalkViolation;
        public bool HasNegativeImpedance => network.Model.HasImpedanceViolation;
        public bool HasNegativeInsertionLosses => network.Model.HasInsertionLossesViolation;
        public bool HasNegativeReturnLosses => network.Model.HasReturnLossesViolation;

        /// <summary>
        /// Needed because the result and violation properties are computed on read and never raise
        /// notifications themselves; call it after the model's results change.
        /// </summary>
        public void UpdateResults()
        {
            RaisePropertyChanged(nameof(HasResult));

            RaisePropertyChanged(nameof(CalculatedImpedance));
            RaisePropertyChanged(nameof(CalculatedDelay));
            RaisePropertyChanged(nameof(CalculatedCrosstalk));
            RaisePropertyChanged(nameof(CalculatedInsertionLossesMagnitude));
            RaisePropertyChanged(nameof(CalculatedInsertionLossesFrequency));
            RaisePropertyChanged(nameof(CalculatedReturnLossesMagnitude));
            RaisePropertyChanged(nameof(CalculatedReturnLossesFrequency));

            RaisePropertyChanged(nameof(HasNegativeResult));
            RaisePropertyChanged(nameof(HasNegativeCrosstalk));
            RaisePropertyChanged(nameof(HasNegativeImpedance));
            RaisePropertyChanged(nameof(HasNegativeDelay));
            RaisePropertyChanged(nameof(HasNegativeInsertionLosses));
            RaisePropertyChanged(nameof(HasNegativeReturnLosses));

            RaisePropertyChanged(nameof(IsNotAssignedImpedance));
            RaisePropertyChanged(nameof(IsNotAssignedDelay));
            RaisePropertyChanged(nameof(IsNotAssignedInsertionLosses));
            RaisePropertyChanged(nameof(IsNotAssignedReturnLosses));

            // Also raises HasResult on the network view model so its own bindings to that name
            // refresh.
            network.RaisePropertyChanged(nameof(HasResult));
        }

        /// <summary>
        /// True when the model holds a custom value for that constraint; apply and restore raise
        /// these names after changing it.
        /// </summary>
        public bool IsCustomImpedance => network.Model.GetHasCustomImpedanceConstraint();
        public bool IsCustomDelay => network.Model.GetHasCustomDelayConstraint();
        public bool IsCustomCrosstalk => network.Model.GetHasCustomCrosstalkConstraint();
        public bool IsCustomInsertionLosses => network.Model.GetHasCustomInsertionLossesConstraint();
        public bool IsCustomReturnLosses => network.Model.GetHasCustomReturnLossesConstraint();

        /// <summary>
        /// A network whose parent class is a super class is judged by its own assigned
        /// specifications; any other network uses its parent class's list.
        /// </summary>
        public bool HasAssignedSpecifications
        {
            get
            {
                if (network.ParentNetworkClass.IsSuperClass)
                {
                    return network.Model.AssignedSpecifications.Any();
                }

                return network.ParentNetworkClass.Model.AssignedSpecifications.Any();
            }
        }

        /// <summary>
        /// True only when no custom impedance is set, at least one specification is assigned, and
        /// none of them carries an impedance specification.
        /// </summary>
        public bool IsNotAssignedImpedance
        {
            get
            {
                // A custom value counts as assigned, so no warning shows even when no
                // specification covers impedance.
                if (IsCustomImpedance)
                {
                    return false;
                }

                // With no specifications at all this returns false, so the flag marks a gap among
                // existing specifications rather than the absence of any.
                if (!HasAssignedSpecifications)
                {
                    return false;
                }

                // Uses the same choice of specification list as HasAssignedSpecifications.
                if (network.ParentNetworkClass.IsSuperClass)
                {
                    return network.Model.AssignedSpecifications.FirstOrDefault(s => s.ImpedanceSpecification != null) == null;
                }

                return network.ParentNetworkClass.Model.AssignedSpecifications.FirstOrDefault(s => s.ImpedanceSpecification != null) == null;
            }
        }

        /// <summary>
        /// A specification whose MaxDelaySpecification is positive infinity is treated as not
        /// limiting delay; two assigned specifications that both hold infinity make this true.
        /// </summary>
        public bool IsNotAssignedDelay
        {
            get
            {
                if (IsCustomDelay)
                {
                    return false;
                }

                if (!HasAssignedSpecifications)
                {
                    return false;
                }

                if (network.ParentNetworkClass.IsSuperClass)
                {
                    return network.Model.AssignedSpecifications.FirstOrDefault(s => !double.IsPositiveInfinity(s.MaxDelaySpecification)) == null;
                }

                return network.ParentNetworkClass.Model.AssignedSpecifications.FirstOrDefault(s => !double.IsPositiveInfinity(s.MaxDelaySpecification)) == null;
            }
        }
        /// <summary>
        /// Same rules as IsNotAssignedImpedance, looking for any specification with an
        /// insertion-loss part.
        /// </summary>
        public bool IsNotAssignedInsertionLosses
        {
            get
            {
                if (IsCustomInsertionLosses)
                {
                    return false;
                }

                if (!HasAssignedSpecifications)
                {
                    return false;
                }

                if (network.ParentNetworkClass.IsSuperClass)
                {
                    return network.Model.AssignedSpecifications.FirstOrDefault(s => s.InsertionLossesSpecification != null) == null;
                }

                return network.ParentNetworkClass.Model.AssignedSpecifications.FirstOrDefault(s => s.InsertionLossesSpecification != null) == null;
            }
        }

        /// <summary>
        /// Same rules again for the return-loss part of each assigned specification.
        /// </summary>
        public bool IsNotAssignedReturnLosses
        {
            get
            {
                if (IsCustomReturnLosses)
                {
                    return false;
                }

                if (!HasAssignedSpecifications)
                {
                    return false;
                }

                if (network.ParentNetworkClass.IsSuperClass)
                {
                    return network.Model.AssignedSpecifications.FirstOrDefault(s => s.ReturnLossesSpecification != null) == null;
                }

                return network.ParentNetworkClass.Model.AssignedSpecifications.FirstOrDefault(s => s.ReturnLossesSpecification != null) == null;
            }
        }

        /// <summary>
        /// Bound to the delay editor; seeded in the constructor and by restore, and read by
        /// ApplyDelayAction.
        /// </summary>
        public double DelayValue
        {
            get => tempDelay;
            set => Set(ref tempDelay, value);
        }

        /// <summary>
        /// Crosstalk counterpart of DelayValue with the same seeding and apply path.
        /// </summary>
        public double CrosstalkValue
        {
            get => tempCrosstalk;
            set => Set(ref tempCrosstalk, value);
        }

        /// <summary>
        /// Created once and never replaced; the constructor and restore actions change their
        /// properties, so bindings to these objects stay valid.
        /// </summary>
        public ImpedanceConstraintViewModel ImpedanceValue { get; } = new ImpedanceConstraintViewModel();
        public LossesConstraintViewModel InsertionLossesValue { get; } = new LossesConstraintViewModel();
        public LossesConstraintViewModel ReturnLossesValue { get; } = new LossesConstraintViewModel();

        public bool IsImpedanceFocused
        {
            get => isImpedanceFocused;
            set => Set(ref isImpedanceFocused, value);
        }

        public bool IsDelayFocused
        {
            get => isDelayFocused;
            set => Set(ref isDelayFocused, value);
        }

        public bool IsCrosstalkFocused
        {
            get => isCrosstalkFocused;
            set => Set(ref isCrosstalkFocused, value);
        }

        public bool IsInsertionLossesFocused
        {
            get => isInsertionLossesFocused;
            set => Set(ref isInsertionLossesFocused, value);
        }

        /// <summary>
        /// The backing field spelling differs from the property name; the property is the one the
        /// show action and bindings use.
        /// </summary>
        public bool IsReturnLossesFocused
        {
            get => isRreturnLossesFocused;
            set => Set(ref isRreturnLossesFocused, value);
        }

        #endregion


        /// <summary>
        /// Assigning network before the seeding lines is required, because every constraint getter
        /// read below dereferences it.
        /// </summary>
        public ConstraintsViewModel(IMainViewModel mainViewModel, NetworkViewModel network, IMessenger messenger, ISIARepository repository) : base(messenger)
        {
            this.mainViewModel = mainViewModel;
            this.messenger = messenger;
            this.repository = repository;

            this.network = network;

            // Seeds each edit buffer from the constraint currently in force, so a popup opened
            // before any edit shows the actual values.
            ImpedanceValue.Z0Target = ImpedanceConstraint.Z0Target;
            ImpedanceValue.LowerTolerance = ImpedanceConstraint.LowerTolerance;
            ImpedanceValue.UpperTolerance = ImpedanceConstraint.UpperTolerance;
            DelayValue = MaxDelayConstraint;
            CrosstalkValue = MaxCrosstalkConstraint;

            InsertionLossesValue.AllowableLoss = InsertionLossesConstraint.AllowableLoss;
            InsertionLossesValue.TargetFrequency = InsertionLossesConstraint.TargetFrequency;
            ReturnLossesValue.AllowableLoss = ReturnLossesConstraint.AllowableLoss;
            ReturnLossesValue.TargetFrequency = ReturnLossesConstraint.TargetFrequency;
        }

        /// <summary>
        /// Runs all five restores in turn, so each one resets its constraint and the propagation in
        /// OnCustomConstraintsChanged happens five times.
        /// </summary>
        public void ResetCustomConstraints()
        {
            RestoreImpedanceAction();
            RestoreDelayAction();
            RestoreCrosstalkAction();
            RestoreInsertionLossesAction();
            RestoreReturnLossesAction();
        }
        
        /// <summary>
        /// Looks only at the direct children of a StackPanel parameter, so validation errors on
        /// nested elements are not seen; any other parameter, null included, allows the apply.
        /// </summary>
        private bool CommonValidCheck(object sender)
        {
            if (sender is StackPanel constraintPanel)
            {
                foreach (UIElement child in constraintPanel.Children)
                {
                    if (Validation.GetHasError(child))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// UpdateResults runs first so this view model's results refresh before the network, its
        /// parent class and the main view model are told that a custom constraint changed.
        /// </summary>
        private void OnCustomConstraintsChanged()
        {
            UpdateResults();
            network.OnCustomConstraintsChanged();
            network.ParentNetworkClass.OnCustomConstraintsChanged();
            mainViewModel.OnCustomConstraintsChanged();
        }
    }
}
