/*
 * When the panel unloads, it removes its own Unloaded handler and then unloads
 * ExpressionQueryHost, so this cleanup runs once per subscription.
 */
using System.Windows;
using System.Windows.Controls;

namespace ConstraintsManager.UI.Views.AllRules;

public partial class RuleExpressionsPanel
{
    public RuleExpressionsPanel()
    {
        InitializeComponent();

        Unloaded += OnUnloaded;
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        Unloaded -= OnUnloaded;
        ExpressionQueryHost.Unload();
    }
}
