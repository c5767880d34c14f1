/*
 * Keeps the application-wide length-unit preferences and the view model currently shown, and keeps
 * that view in step with the unit. Every unit change goes through ChangeUnitSystem. It rebuilds
 * the preferences with a new length entry, then tells the current view to apply the change if the
 * view implements IDimensionalViewModel. SetCurrentView adopts the unit a newly hosted view
 * reports, while the change-units command toggles between the two fixed units. Loading, unloading
 * and the quote-refresh message are delegated to whichever view is current.
 */
using Melnotro.Altimade.Contracts.Services;
using Melnotro.Altimade.Contracts.Services.Analytics;
using Melnotro.Altimade.UI.Infrastructure.ViewModels;
using Melnotro.Data.Dimensional;
using Melnotro.Data.Dimensional.Collections;
using Melnotro.Controls.Wpf;
using Melnotro.Altimade.UI.Infrastructure.Extensions;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Melnotro.Altimade.UI.Messages;
using System.Linq;
using Melnotro.Altimade.Contracts.Enums;
using Melnotro.Altimade.Contracts.Model;

namespace Melnotro.Altimade.UI.ViewModels;

public class MainViewModel : ViewModelBase, IMainViewModel
{
    /// <summary>
    /// Order matters: GetNextUnit toggles between these two entries, and the first entry is the
    /// fallback for a null designator.
    /// </summary>
    private readonly string[] defaultMeasurementUnits = { "mil", "mm" };
    private readonly IIntegrationService integrationService;
    
    
    private string currentUnits = "mil";
    private DimPreferences dimPreferences;
    private IViewModel currentView;
    private ICommand changeUnitsCommand;
    private ICommand learnMoreCommand;
    private ICommand refreshQuoteCommand;

    public MainViewModel(IPrecisionService precisionService, IIntegrationService integrationService)
    {
        this.integrationService = integrationService;
        DimPreferences = DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();
        precisionService.SetPrecisions(DimPreferences!);
        // CurrentView is still null here, so only the preferences change and no view is notified.
        ChangeUnitSystem(currentUnits);
        CurrentView = new NoDataViewModel();
    }

    public IViewModel CurrentView
    {
        get => currentView;
        private set => Set(ref currentView, value);
    }

    public DimPreferences DimPreferences
    {
        get => dimPreferences;
        set
        {
            if (Equals(dimPreferences, value))
                return;
            dimPreferences = value;
            OnPropertyChanged(nameof(DimPreferences));
        }
    }

    public ICommand ChangeUnitsCommand => changeUnitsCommand ??= new SimpleCommand(ChangeUnits);
    public ICommand RefreshQuoteCommand => refreshQuoteCommand ??= new SimpleCommand(RefreshQuote);
    public ICommand LearnMoreCommand => learnMoreCommand ??= new SimpleCommand(LearnMore);

    private void LearnMore()
    {
        integrationService.OpenA365LearnMorePage();
    }

    private void RefreshQuote()
    {
        // Does nothing when no view is hosted or the view has no messenger.
        CurrentView?.Messenger?.Send(new GetRapidQuoteMessage(this));
    }

    private void ChangeUnits()
    {
        string nextUnitId = GetNextUnit();
        ChangeUnitSystem(nextUnitId);
        (CurrentView as IDimensionalViewModel)?.ChangeUnitSystem();
        // Raised again because ChangeUnitSystem assigns the property, and so notifies, only when a
        // matching length unit was found.
        OnPropertyChanged(nameof(DimPreferences));
    }

    private string GetNextUnit()
    {
        // Example: "mil" is at index 0 and becomes index 1 ("mm"). "mm" at index 1, or any
        // unlisted designator (-1), maps back to index 0 ("mil").
        int indexOfCurrent = Array.IndexOf(defaultMeasurementUnits, currentUnits);
        if (indexOfCurrent == 0)
            ++indexOfCurrent;
        else
            indexOfCurrent = 0;
        string nextUnit = defaultMeasurementUnits[indexOfCurrent];
        return nextUnit;
    }

    public void SetCurrentView([CanBeNull] IViewModel viewModel)
    {
        CurrentView = viewModel;

        // Null and placeholder views have no unit system to read, so the current preferences are
        // kept.
        if (viewModel is null || viewModel is NoDataViewModel)
            return;

        string unit = CurrentView.GetCurrentUnitSystem();
        bool needChange = false;
        
        if (unit != currentUnits)
        {
            needChange = true;
            ChangeUnitSystem(unit);
        }
            
        if(needChange)
            (CurrentView as IDimensionalViewModel)?.ChangeUnitSystem();
    }

    public override void LoadData()
    {
        if (CurrentView != null)
            CurrentView.LoadData();
    }

    public void UnloadData()
    {
        if (CurrentView != null)
        {
            (CurrentView as IDisposable)?.Dispose();
            CurrentView = null;
        }
    }

    private void ChangeUnitSystem(string unitDesignator = default!)
    {
        if (unitDesignator is null)
            unitDesignator = defaultMeasurementUnits[0];
            
        currentUnits = unitDesignator;
            
        // Looks the designator up among length units. A designator with no match leaves the
        // preferences unchanged, but currentUnits is still updated and the view still notified.
        var unit = DimUnitRepository.UnitsByDimension[Dimension.Length].FirstOrDefault(dimUnit => dimUnit.Designator == unitDesignator);

        // Works on a new preferences object built from the current one, or on fresh defaults when
        // none exist yet, and assigns it to the property only at the end.
        var newDimPreferences = DimPreferences is not null ? new DimPreferences(DimPreferences) : DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();
        if (unit is not null)
        {
            DimPreferences.Current = DimPreferences;
            newDimPreferences.System = unit.System;

            DimUnitPreferences NewLengthDimUnitPrefs()
            {
                var lengthPreference = UpdateUnitPreferences(newDimPreferences, Dimension.Length, unit.Id);
                lengthPreference.System = unit.System;
                return lengthPreference;
            }

            var newLengthPreferences = NewLengthDimUnitPrefs();

            // The old length entry is removed before its replacement is added, so the collection
            // holds a single entry for Length.
            newDimPreferences.UnitPreferences.RemoveByKey(Dimension.Length);

            newDimPreferences.UnitPreferences.Add(newLengthPreferences);

            DimPreferences.Current = newDimPreferences;
                
            DimPreferences = newDimPreferences;
        }
            
        OnUnitsChangedForView();
    }

    private void OnUnitsChangedForView()
    {
        (CurrentView as IDimensionalViewModel)?.ChangeUnitSystem();
    }

    private DimUnitPreferences UpdateUnitPreferences(DimPreferences newDimPreferences, Dimension dimension, DimUnitId unitid)
    {
        // Starts from the existing length entry when there is one, so its other settings carry
        // over; otherwise a new entry is created.
        var prevPrecisionForLength = newDimPreferences.UnitPreferences.Dictionary.GetOrDefault(dimension);
            
        var lengthPreference = prevPrecisionForLength is null ? 
            new DimUnitPreferences(dimension, false) : 
            new DimUnitPreferences(prevPrecisionForLength);
        lengthPreference.DimUnitId = unitid;
            
        // Whatever the earlier entry held, auto unit selection is switched off and the exponential
        // threshold is set to 9.
        lengthPreference.AutoUnitSelection = false;
        lengthPreference.ExponentialThreshold = 9;
        return lengthPreference;
    }

}
