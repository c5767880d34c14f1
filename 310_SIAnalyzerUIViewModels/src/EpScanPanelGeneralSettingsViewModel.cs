/*
 * Backs a settings panel for a selected scan item. Update takes the item, builds a filterable view
 * of its violations, and refills the probe and screenshot collections from the item's nets and,
 * for a class item, from its own images. The violation checkboxes all edit one flag set; each
 * change re-raises all five checkbox properties and refreshes the view through ViolationsFilter.
 * The probe and screenshot commands call the repository first and then mirror the change in the
 * bound collection. SelectedProbe is the probe that removal and report screenshots act on, and
 * changing it raises OnProbeSelected. AddScreenshot reads the stored item, so Update must have
 * been called with a non-null item first.
 */
using Melnotro.Controls.Wpf;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.Enums;
using System;
using SIAnalyzer.Contracts.DataModel;

namespace SIAnalyzer.UI.ViewModels
{
    public class EpScanPanelGeneralSettingsViewModel : NotifyPropertyChangedBase
    {
        private readonly ISIARepository repository;
        private IEpScanPanelItemViewModel selectedItem;
        private ICollectionView violationsView;
        private ICommand addProbeCommand;
        private ICommand removeProbeCommand;
        private ICommand addProbeToReportCommand;
        private ICommand addScreenshotCommand;
        private ICommand removeScreenshotCommand;
        private EpScanPanelProbeViewModel selectedProbe;
        private bool isSpecifyProbeInProcess;
        /// <summary>
        /// Yields each value declared in ViolationType, in the order Enum.GetValues returns them.
        /// IsAllViolationsFilter tests the current filter against each of these values.
        /// </summary>
        private static IEnumerable<ViolationType> GetAllViolationFilterFlags()
        {
            foreach (var c in Enum.GetValues(typeof(ViolationType)))
            {
                yield return (ViolationType)c;
            }
        }

        /// <summary>
        /// Bit set of the violation types to show. It starts as All, so every violation passes
        /// until a checkbox is cleared.
        /// </summary>
        private ViolationType violationFilter = ViolationType.All;
        public ObservableCollectionEx<EpScanPanelProbeViewModel> ProbsCollection { get; } = new ObservableCollectionEx<EpScanPanelProbeViewModel>();
        public ObservableCollectionEx<EpScanPanelImageViewModel> ImagesCollection { get; } = new ObservableCollectionEx<EpScanPanelImageViewModel>();

        public EpScanPanelGeneralSettingsViewModel( ISIARepository repository, ICommand analyzeCommand)
        {
            this.repository = repository;
            AnalyzeCommand = analyzeCommand;
        }

        public ICommand AnalyzeCommand { get; }

        /// <summary>
        /// Each command is created on first read and then cached, so repeated binding reads get the
        /// same instance.
        /// </summary>
        public ICommand AddProbeCommand => addProbeCommand ??= new SimpleCommand(AddProbe);
        public ICommand RemoveProbeCommand => removeProbeCommand ??= new SimpleCommand(RemoveProbe);
        public ICommand AddProbeToReportCommand => addProbeToReportCommand ??= new SimpleCommand(AddProbeToReport);
        public ICommand AddScreenshotCommand => addScreenshotCommand ??= new SimpleCommand(AddScreenshot);
        /// <summary>
        /// The one instance is handed to every image view model. It takes the image view model to
        /// remove as its parameter.
        /// </summary>
        public ICommand RemoveScreenshotCommand => removeScreenshotCommand ??= new RelayCommand<EpScanPanelImageViewModel>(RemoveScreenshot);

        /// <summary>
        /// Reflects the document's read-only state at the moment of reading; no change notification
        /// is raised for it.
        /// </summary>
        public bool CanAnalyze => !repository.Document.IsReadOnly;

        public ICollectionView ViolationsView
        {
            get => violationsView;
            set => Set(ref violationsView, value);
        }

        public bool IsAllViolationsFilter
        {
            // True only when the filter contains every declared flag. For example, after RL is
            // cleared, HasFlag(RL) fails and this reads false.
            get => GetAllViolationFilterFlags().All(f => violationFilter.HasFlag(f));
            set
            {
                // Checking it selects every type. Unchecking it sets None, which hides every
                // violation whose type has any bit set.
                violationFilter = value ? ViolationType.All : ViolationType.None;
                OnViolationsFilterUpdated();
            }
        }

        public bool IsImpedanceViolationsFilter
        {
            get => violationFilter.HasFlag(ViolationType.Impedance);
            set
            {
                // Adds or removes only the Impedance bit and keeps the other bits. The Delay, IL
                // and RL setters below follow the same pattern.
                violationFilter = value ? violationFilter | ViolationType.Impedance : violationFilter & ~ViolationType.Impedance;
                OnViolationsFilterUpdated();
            }
        }
        public bool IsDelayViolationsFilter
        {
            get => violationFilter.HasFlag(ViolationType.Delay);
            set
            {
                violationFilter = value ? violationFilter | ViolationType.Delay : violationFilter & ~ViolationType.Delay;
                OnViolationsFilterUpdated();
            }
        }
        public bool IsIlViolationsFilter
        {
            get => violationFilter.HasFlag(ViolationType.IL);
            set
            {
                violationFilter = value ? violationFilter | ViolationType.IL : violationFilter & ~ViolationType.IL;
                OnViolationsFilterUpdated();
            }
        }
        public bool IsRlViolationsFilter
        {
            get => violationFilter.HasFlag(ViolationType.RL);
            set
            {
                violationFilter = value ? violationFilter | ViolationType.RL : violationFilter & ~ViolationType.RL;
                OnViolationsFilterUpdated();
            }
        }

        public EpScanPanelProbeViewModel SelectedProbe
        {
            get => selectedProbe;
            set
            {
                // Set reports whether the value changed, so choosing the probe that is already
                // selected raises no event.
                if (Set(ref selectedProbe, value))
                {
                    OnProbeSelected?.Invoke(this, selectedProbe);
                }
            }
        }

        public bool IsSpecifyProbeInProcess
        {
            get => isSpecifyProbeInProcess;
            set => Set(ref isSpecifyProbeInProcess, value);
        }

        public event EventHandler<EpScanPanelProbeViewModel> OnProbeSelected;

        public void Update(IEpScanPanelItemViewModel newSelectedItem)
        {
            selectedItem = newSelectedItem;
            // A null item clears the stored selection but leaves the previous violations, probes
            // and images on display.
            if (selectedItem == null) return;
            var violations = selectedItem.GetViolations().ToList();
            // A new view is built on every update, and the filter is attached so the current flag
            // set applies to the new list.
            ViolationsView = new ListCollectionView(violations);
            ViolationsView.Filter += ViolationsFilter;
            // Creates one view model per probe of each contained net. Each one keeps its net as
            // parent for later repository calls.
            ProbsCollection.ReplaceAllSuppressChangeEvents(selectedItem.GetAllContainedNets().SelectMany(n => n.Probes.Select(p => new EpScanPanelProbeViewModel(p, n))));
            // Loads the images into the model before GetImages reads them from the class and its
            // nets.
            repository.LoadImages(selectedItem.Model);
            ImagesCollection.ReplaceAllSuppressChangeEvents(GetImages());
        }

        private void OnViolationsFilterUpdated()
        {
            OnPropertyChanged(nameof(IsAllViolationsFilter));
            OnPropertyChanged(nameof(IsImpedanceViolationsFilter));
            OnPropertyChanged(nameof(IsDelayViolationsFilter));
            OnPropertyChanged(nameof(IsIlViolationsFilter));
            OnPropertyChanged(nameof(IsRlViolationsFilter));
            // Re-runs ViolationsFilter over every violation, so the list matches the new flag set.
            ViolationsView.Refresh();
        }

        private bool ViolationsFilter(object obj)
        {
            // The cast expects every item in the view to be an EpScanPanelViolation.
            var violation = (EpScanPanelViolation)obj;
            // A violation is shown when all bits of its type are in the filter. For example, a
            // filter of Impedance|Delay keeps a Delay violation and hides an IL one.
            return violationFilter.HasFlag(violation.ViolationType);
        }

        /// <summary>
        /// Marks probe placement as in progress while the repository waits for the user to place a
        /// probe on the heatmap. The finally block resets the flag even if the call throws.
        /// </summary>
        private async void AddProbe()
        {
            IsSpecifyProbeInProcess = true;
            try
            {
                var (probe, parentModel) = await repository.AddProbeOnHeatmap();
                // If either value is null, no probe was added and nothing changes.
                if (probe != null && parentModel != null)
                {
                    var probeViewModel = new EpScanPanelProbeViewModel(probe, parentModel);
                    ProbsCollection.Add(probeViewModel);
                    // Selecting the new probe raises OnProbeSelected for it.
                    SelectedProbe = probeViewModel;
                }
            }
            finally
            {
                IsSpecifyProbeInProcess = false;
            }
        }

        private void RemoveProbe()
        {
            if (SelectedProbe == null) return;
            repository.RemoveProbe(SelectedProbe.ParentModel, SelectedProbe.Model);
            ProbsCollection.Remove(SelectedProbe);
        }

        private void AddProbeToReport()
        {
            if (SelectedProbe == null) return;
            // The screenshot is attached to the probe and recorded under the probe's net, so a
            // later removal goes to that net.
            var image = repository.MakePcbScreenshotAttachedToProbe(SelectedProbe.ParentModel, SelectedProbe.Model);
            if (image == null) return;
            ImagesCollection.Add(new EpScanPanelImageViewModel(image, SelectedProbe.ParentModel, repository, RemoveScreenshotCommand));
        }

        private void AddScreenshot()
        {
            // The screenshot is stored on the currently selected item's model.
            var image = repository.AddScreenshot(selectedItem.Model);
            if (image == null) return;
            ImagesCollection.Add(new EpScanPanelImageViewModel(image, selectedItem.Model, repository, RemoveScreenshotCommand));
        }

        private void RemoveScreenshot(EpScanPanelImageViewModel imageViewModel)
        {
            // Uses the parent recorded when the view model was created, so the repository removes
            // the image from the element that holds it.
            repository.RemovePcbScreenshot(imageViewModel.ParentModel, imageViewModel.Model);
            ImagesCollection.Remove(imageViewModel);
        }

        private IEnumerable<EpScanPanelImageViewModel> GetImages()
        {
            // A class item contributes its own images first, then the images of every net it
            // contains. Other items contribute only net images.
            if (selectedItem is EpScanPanelClassItemViewModel classViewModel)
            {
                foreach (var epScanPanelImageViewModel in classViewModel.Model.Images.Select(i => new EpScanPanelImageViewModel(i, classViewModel.Model, repository, RemoveScreenshotCommand)))
                {
                    yield return epScanPanelImageViewModel;
                }
            }
            foreach (var epScanPanelImageViewModel in selectedItem.GetAllContainedNets().SelectMany(n => n.Images.Select(i => new EpScanPanelImageViewModel(i, n, repository, RemoveScreenshotCommand))))
            {
                yield return epScanPanelImageViewModel;
            }

        }
    }
}
