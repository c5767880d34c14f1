/*
 * Builds the display state for a group of passive components. SetStateFromModel runs the base step
 * first and then keeps only the enabled entries of the model list. It picks the label from how
 * many entries remain: one shows its designator and resistance, more than one shows a shared
 * label, and none shows a placeholder. Each property setter goes through SetProperty so bound
 * views are notified.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.WPF.Dialogs;
using PDNA.DataModel;
using PDNA.Services;
using PDNA.Common;

#endregion

namespace PDNAnalyzer.WPF.ViewModel;

public class PassivesViewModel : ElementViewModelBase<IList<PassiveModel>>
{
    private string       elementName;
    private string       elementValue;
    private NetViewModel inNetViewModel;
    private NetViewModel outNetViewModel;

    public string ElementName
    {
        get => elementName;
        set => SetProperty(ref elementName, value, nameof(ElementName));
    }

    public string ElementValue
    {
        get => elementValue;
        set => SetProperty(ref elementValue, value, nameof(ElementValue));
    }

    public NetViewModel InNetViewModel
    {
        get => inNetViewModel;
        set => SetProperty(ref inNetViewModel, value, nameof(InNetViewModel));
    }

    public NetViewModel OutNetViewModel
    {
        get => outNetViewModel;
        set => SetProperty(ref outNetViewModel, value, nameof(OutNetViewModel));
    }

    public override void SetStateFromModel()
    {
        base.SetStateFromModel();

        // The base step has already run by this point, so a null list throws only after the base
        // class has updated its own state.
        if (Model == null)
            throw new Exception("Model is null");

        // The query is lazy and runs again for Count and for ElementAt. For example, three
        // passives with two enabled give a count of 2 and the label "Multi Passives".
        var passives      = Model.Where(passive => passive.Enable);
        var passivesCount = passives.Count();

        switch (passivesCount)
        {
            case > 1:
                ElementName = "Multi Passives";
                break;
            // Only this branch sets ElementValue. A resistance of 10 gives "10Ω".
            case 1:
            {
                var passive = passives.ElementAt(0);
                ElementName =  passive.PwrComponent.Designator;
                ElementValue = $"{passive.Resistance}Ω";
                break;
            }
            // This branch covers an empty list and a list where every entry is disabled.
            default:
                ElementName = "No Passives";
                break;
        }
    }

    protected override void UpdateToolTip()
    {
    }

    public PassivesViewModel()
    {

    }
}
