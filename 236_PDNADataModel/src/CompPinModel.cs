/*
 * Defines attributes that tag model properties with a parameter type and category, and the
 * abstract base for device models that bind component pins to nets. The base keeps one terminal
 * slot per TerminalKind. Subclasses read and write the slots through GetTerminal and SetTerminal,
 * and AllPins, IsConnectedToNet and GetTerminalKind all answer from those same slots.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using PDNA.Common;

namespace PDNA.DataModel;

[AttributeUsage(AttributeTargets.All)]
public class ParameterTypeAttribute : Attribute
{
    public ParameterType ParameterType { get; set; }

    public ParameterTypeAttribute(ParameterType parameterType)
    {
        this.ParameterType = parameterType;
    }
}

[AttributeUsage(AttributeTargets.All)]
public class ParameterCategoryAttribute : Attribute
{
    public ParameterCategory ParameterCategory { get; set; }
    
    public ParameterCategoryAttribute(ParameterCategory parameterCategory) {
        this.ParameterCategory = parameterCategory;
    }
}

public abstract class CompPinModel : ObservableObject
{
    [DisplayName("Device Type")]
    public abstract DeviceType DeviceType { get; }

    /// <summary>
    /// The constructor fills this with a null entry for every TerminalKind, so GetTerminal's
    /// indexer finds each defined kind and an unset slot reads as null.
    /// </summary>
    private Dictionary<TerminalKind, TerminalModel> terminalModels = new Dictionary<TerminalKind, TerminalModel>();

    /// <summary>
    /// Null slots are skipped, and a pin used by two terminals appears only once because of
    /// Distinct.
    /// </summary>
    public IEnumerable<PinObject> AllPins => (from x in terminalModels.Values
                                              where x != null
                                              from p in x.Pins
                                              select p).Distinct();

    public CompPinModel()
    {
        TerminalKind[] kinds = (TerminalKind[])Enum.GetValues(typeof(TerminalKind));
        foreach (TerminalKind key in kinds)
        {
            terminalModels[key] = null;
        }
    }

    protected TerminalModel GetTerminal(TerminalKind kind)
    {
        return terminalModels[kind];
    }

    protected bool SetTerminal(TerminalKind kind, TerminalModel terminal, [CallerMemberName] string propertyName = "")
    {
        // The check uses TerminalModel.Equals, which ignores pin order. Assigning null to an empty
        // slot still stores it and raises PropertyChanged, because only a non-null slot can return
        // early.
        if (terminalModels[kind] != null && terminalModels[kind].Equals(terminal))
        {
            return false;
        }

        terminalModels[kind] = terminal;
        OnPropertyChanged(propertyName);
        return true;
    }

    public TerminalKind GetTerminalKind(TerminalModel terminal)
    {
        // Matches by reference. A terminal stored in no slot makes First throw, and passing null
        // returns the first kind whose slot is empty.
        return terminalModels.First((KeyValuePair<TerminalKind, TerminalModel> x) => x.Value == terminal).Key;
    }

    public bool IsConnectedToNet(NetObject net)
    {
        return terminalModels.Values.Any((TerminalModel x) => x != null && x.Net == net);
    }

    public abstract bool IsValid();

    public virtual double CalculateRPinValue()
    {
        return 0.0;
    }
}
