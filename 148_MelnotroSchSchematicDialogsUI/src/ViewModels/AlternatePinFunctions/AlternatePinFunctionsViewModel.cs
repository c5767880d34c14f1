/*
 * View model for choosing which functions a schematic pin shows: its name, its symbolic name and
 * each function defined on the pin. Init copies the pin's state into local flags and one
 * FunctionViewModel per defined function, which reports toggles back through SetDefinedFunction.
 * Every edit goes through InvokeDataModelAction, which brackets it with modify messages to the
 * schematic server's robot manager and opens a transaction on the first edit. Finish closes that
 * transaction, so it belongs after editing ends. The setters keep at least one function selected
 * by reselecting the pin name when nothing else is.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Melnotro.Controls.Wpf;
using DXP;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.SchematicDialogs.UI.ViewModels.AlternatePinFunctions;

public class AlternatePinFunctionsViewModel: NotifyPropertyChangedBase
{
    /// <summary>
    /// Codes passed to the robot manager: the transaction pair spans the whole editing session, the
    /// modify pair each single edit.
    /// </summary>
    private const ushort BeginModifyMessage = 2;
    private const ushort EndModifyMessage = 3;
    private const ushort BeginTransactionMessage = 8;
    private const ushort EndTransactionMessage = 9;

    /// <summary>
    /// Static, so every instance shares one server lookup, made on the first edit.
    /// </summary>
    private static ISch_ServerInterface schServer;
    
    private bool pinNameSelected;
    private bool pinSymbolicNameSelected;
    private ISchPin schPin;
    /// <summary>
    /// Set by the first edit; tells Finish whether a transaction was opened and must be closed.
    /// </summary>
    private bool thereWereChanges;
    
    public ObservableCollectionEx<FunctionViewModel> DefinedPinFunctions { get; } = new ObservableCollectionEx<FunctionViewModel>();

    public string PinName => schPin.GetState_Name();
    /// <summary>
    /// The pin-name option can only be cleared while some other function is selected.
    /// </summary>
    public bool PinNameEnabled => AnyFunctionDifferentThanPinNameSelected();
    public bool PinNameSelected
    {
        get => pinNameSelected;
        set => SetShowPinNameAsFunction(value);
    }

    public string PinSymbolicName => schPin.GetState_SymbolicName();
    public bool DoesPinSymbolicNameExist => !string.IsNullOrEmpty(PinSymbolicName);
    public bool PinSymbolicNameSelected
    {
        get => pinSymbolicNameSelected;
        set => SetShowPinSymbolicNameAsFunction(value);
    }
    
    public void Init(ISchPin pin)
    {
        schPin = pin;
        pinNameSelected = !schPin.GetState_HidePinNameAsFunction();
        pinSymbolicNameSelected = schPin.GetState_ShowSymbolicNameAsFunction();
        DefinedPinFunctions.Clear();
        // Pin functions are indexed from 1 up to the count inclusive.
        for (var i = 1; i <= schPin.GetDefinedFunctionsCount(); ++i)
        {
            var functionName = schPin.GetDefinedFunction(i);
            var selected = IsFunctionNameSelected(functionName);
            DefinedPinFunctions.Add(new FunctionViewModel(functionName, selected, SetDefinedFunction));
        }
    }

    public void Finish()
    {
        if (thereWereChanges)
        {
            schServer?.GetState_RobotManager().SendMessage(schPin as ISch_BasicContainer, null, EndTransactionMessage, null);
        }
    }
    
    private bool IsFunctionNameSelected(string functionName)
    {
        for (var j = 1; j <= schPin.GetSelectedFunctionsCount(); ++j)
        {
            // Names match without regard to case; the scan runs once per defined function.
            if (string.Equals(functionName, schPin.GetSelectedFunction(j), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }
        return false;
    }
    
    private bool AnyFunctionDifferentThanPinNameSelected()
    {
        return PinSymbolicNameSelected || DefinedPinFunctions.Any(i => i.IsSelected);
    }
    
    private void SetShowPinNameAsFunction(bool isSelected)
    {
        // avoid deselecting Name function if it is the only one left.
        if (isSelected || AnyFunctionDifferentThanPinNameSelected())
        {
            pinNameSelected = isSelected;
            InvokeDataModelAction(() =>
            {
                schPin.SetState_HidePinNameAsFunction(!isSelected);
            });
        }
        OnPropertyChanged(nameof(PinNameSelected));
    }

    private void SetShowPinSymbolicNameAsFunction(bool isSelected)
    {
        // avoid selecting Symbolic Name function if it doesn't exist.
        if (!isSelected || DoesPinSymbolicNameExist)
        {
            pinSymbolicNameSelected = isSelected;
            InvokeDataModelAction(() =>
            {
                schPin.SetState_ShowSymbolicNameAsFunction(isSelected);
            });
        }
        // avoid deselecting Symbolic Name function if it is the only one left.
        if (!AnyFunctionDifferentThanPinNameSelected())
        {
            // Going through the setter writes the reselection to the pin as well.
            PinNameSelected = true;
        }
        OnPropertyChanged(nameof(PinNameEnabled));
        OnPropertyChanged(nameof(PinSymbolicNameSelected));
    }

    private void SetDefinedFunction(string functionName, bool isSelected)
    {
        // avoid deselecting predefined function if it is the only one left.
        if (!AnyFunctionDifferentThanPinNameSelected())
        {
            PinNameSelected = true;
        }
        InvokeDataModelAction(() =>
        {
            if (isSelected)
            {
                schPin.AddSelectedFunction(functionName);
            }
            else
            {
                schPin.RemoveSelectedFunctionByName(functionName);
            }
        });
        OnPropertyChanged(nameof(PinNameEnabled));
    }
    
    private void InvokeDataModelAction(Action action)
    {
        // If the server lookup yields null, every message is skipped but the action still runs.
        schServer ??= GlobalVars.Client.GetServerModuleByName("SCH") as ISch_ServerInterface;
        if (!thereWereChanges)
        {
            schServer?.GetState_RobotManager().SendMessage(schPin as ISch_BasicContainer, null, BeginTransactionMessage, null);
            thereWereChanges = true;
        }
        schServer?.GetState_RobotManager().SendMessage(schPin as ISch_BasicContainer, null, BeginModifyMessage, null);
        try
        {
            action.Invoke();
        }
        finally
        {
            schServer?.GetState_RobotManager().SendMessage(schPin as ISch_BasicContainer, null, EndModifyMessage, null);
            // The end-modify message and redraw run even if the action throws.
            schPin?.GraphicallyInvalidate();
        }
    }
}

public class FunctionViewModel : INotifyPropertyChanged
{
    private readonly Action<string, bool> definedFunctionSetter;
    private bool isSelected;

    public FunctionViewModel(string functionName, bool isSelected, Action<string, bool> definedFunctionSetter)
    {
        FunctionName = functionName;
        this.isSelected = isSelected;
        this.definedFunctionSetter = definedFunctionSetter;
    }

    public string FunctionName { get; }
    public bool IsSelected
    {
        get => isSelected;
        set
        {
            // The field is set before the callback so the parent's selection check sees the new
            // value.
            isSelected = value;
            definedFunctionSetter.Invoke(FunctionName, isSelected);
            OnPropertyChanged(nameof(IsSelected));
        }
    }
    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
