/*
 * Inspector view whose button runs the callback passed to its constructor. A null callback makes
 * the click do nothing.
 */
using System;
using System.Windows;

namespace PDNAnalyzer.UI.View;

public partial class EmptyPDNInspector
{
    private readonly Action openAnalyzerAction;
    public EmptyPDNInspector(Action openAnalyzerAction)
    {
        InitializeComponent();
        this.openAnalyzerAction = openAnalyzerAction;
    }


    private void OnOpenPDNAnalyzer(object sender, RoutedEventArgs e)
    {
        openAnalyzerAction?.Invoke();
    }
}
