/*
 * Hosts the main document view: the constructor binds the given view model, swaps in a light or
 * dark theme dictionary, and routes the standard Undo and Redo commands by name to the view
 * model's command proxy. Data loading waits until the content has first rendered, by hooking the
 * presentation source once the view is loaded. Unloading reverses this by clearing command
 * bindings, unloading the view model's data and dropping the DataContext.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using PDNAnalyzer.UI.Infrastructure.ViewModels;

namespace PDNAnalyzer.UI.View;

public partial class MainDocumentView
{
    private readonly string themeName;

    public MainDocumentView(IMainViewModel viewModel, string themeName)
    {
        this.themeName = themeName;
        // DataContext is set before InitializeComponent so bindings created from markup resolve
        // against the view model at once.
        DataContext = viewModel;
        InitializeComponent();
        AddThemeResourceDictionary();
        Loaded += OnViewLoaded;
        Unloaded += OnViewUnloaded;
        CommandBindings.Add(new(
            ApplicationCommands.Redo,
            OnRedo,
            OnCanRedo));
        CommandBindings.Add(new(
            ApplicationCommands.Undo,
            OnUndo,
            OnCanUndo));
    }

    private void OnViewLoaded(object sender, RoutedEventArgs e)
    {
        // Unsubscribing here means a later load of the same view does not hook the presentation
        // source again.
        Loaded -= OnViewLoaded;

        var presentationSource = PresentationSource.FromVisual((System.Windows.Media.Visual)sender);
        if (presentationSource != null)
        {
            presentationSource.ContentRendered += OnContentRendered;
        }
    }

    private void OnContentRendered(object? sender, EventArgs e)
    {
        // Called from the presentation source's ContentRendered event, so LoadData starts only
        // after the view's content has been drawn.
        ViewModel.LoadData();
    }

    private IMainViewModel ViewModel => DataContext as IMainViewModel;

    private void OnCanUndo(object sender, CanExecuteRoutedEventArgs e)
    {
        // A missing command proxy disables the command rather than throwing.
        e.CanExecute = ViewModel.CommandProxy?.CanExecuteCommand("Undo", null) ?? false;
    }

    private void OnUndo(object sender, ExecutedRoutedEventArgs e)
    {
        ViewModel.CommandProxy?.ExecuteCommand("Undo", null);
        e.Handled = true;
    }

    private void OnRedo(object sender, ExecutedRoutedEventArgs e)
    {
        ViewModel.CommandProxy?.ExecuteCommand("Redo", null);
        e.Handled = true;
    }

    private void OnCanRedo(object sender, CanExecuteRoutedEventArgs e)
    {
        e.CanExecute = ViewModel.CommandProxy?.CanExecuteCommand("Redo", null) ?? false;
    }

    private void OnViewUnloaded(object sender, RoutedEventArgs e)
    {
        Unloaded -= OnViewUnloaded;

        CommandBindings.Clear();
        ViewModel.UnloadData();

        DataContext = null;
    }

    private void AddThemeResourceDictionary()
    {
        // Any name other than "Melnotro Light Gray", in any case, gets the dark theme.
        var theme = themeName.Equals("Melnotro Light Gray", StringComparison.OrdinalIgnoreCase) ? "LightTheme" : "DarkTheme";

        var mergedDictionaries = Resources.MergedDictionaries.FirstOrDefault()?.MergedDictionaries;
        var themeDictionary = mergedDictionaries?.FirstOrDefault(resourceDictionary =>
            resourceDictionary.Source != null && resourceDictionary.Source.ToString().EndsWith("Theme.xaml"));
        if (themeDictionary == null) return;

        // The new dictionary takes the found dictionary's slot, so its position among the merged
        // dictionaries, and thus what overrides it, is kept.
        var themeDictionaryIndex = mergedDictionaries!.IndexOf(themeDictionary);
        
        var sharedResourceDictionary = new Melnotro.Controls.Wpf.SharedResourceDictionary
        {
            Source = new Uri($"pack://application:,,,/PDNAnalyzer.UI.Keysight;component/Resources/Themes/{theme}.xaml")
        };
        
        mergedDictionaries[themeDictionaryIndex] = sharedResourceDictionary;
        
        Application.Current.Resources.MergedDictionaries.Add(sharedResourceDictionary);
    }

}
