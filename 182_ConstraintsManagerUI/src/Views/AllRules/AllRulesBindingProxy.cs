/*
 * Declares a binding proxy typed to AllRulesViewModel, whose Data property reads and writes its
 * value through the base class's GetValue and SetValue.
 */
using System.Windows;
using Melnotro.Controls.Wpf.Helpers;
using ConstraintsManager.UI.ViewModels.AllRules;

namespace ConstraintsManager.UI.Views.AllRules;

public sealed class AllRulesBindingProxy : BindingProxy<AllRulesViewModel, AllRulesBindingProxy>
{
    public static readonly DependencyProperty DataProperty = RegisterDataProperty();

    public override AllRulesViewModel Data
    {
        get => GetValue();
        set => SetValue(value);
    }
}
