/*
 * Holds appearance settings for the details view: whether parameters are expanded, whether the
 * symbol, footprint and simulation sections show, and the symbol and footprint host heights, which
 * start at 165. FavoriteParameters is backed by a static field, so all instances share one
 * dictionary.
 */
using Melnotro.Controls.Wpf;
using System.Collections.Generic;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Details;

public class SharedAppearanceViewModel : NotifyPropertyChangedBase
{
    private bool parametersExpanded;

    private bool showSymbol = true;
    private double symbolHostHeight = 165d;

    private bool showfootprints = true;
    private double footprintHostHeight = 165d;

    private bool showSimulations = true;

    public bool ParametersExpanded
    {
        get => parametersExpanded;
        set => Set(ref parametersExpanded, value);
    }

    public Dictionary<string, bool> FavoriteParameters
    {
        get => favoriteParameters;
        set => Set(ref favoriteParameters, value);
    }

    public bool ShowSymbol
    {
        get => showSymbol;
        set => Set(ref showSymbol, value);
    }

    public double SymbolHostHeight
    {
        get => symbolHostHeight;
        set => Set(ref symbolHostHeight, value);
    }

    public bool ShowFootprints
    {
        get => showfootprints;
        set => Set(ref showfootprints, value);
    }

    public double FootprintHostHeight
    {
        get => footprintHostHeight;
        set => Set(ref footprintHostHeight, value);
    }

    public bool ShowSimulations
    {
        get => showSimulations;
        set => Set(ref showSimulations, value);
    }

    /// <summary>
    /// Static, so setting FavoriteParameters on one instance changes it for all, though only that
    /// instance raises a change notification.
    /// </summary>
    private static Dictionary<string, bool> favoriteParameters = [];
}
