/*
 * Presents one width cell (minimum, preferred or maximum) for one layer in one stack as a bindable
 * value. It holds no value of its own: reads and writes go through the getter and setter delegates
 * supplied by the owner. The stack, column and layer fields carry the cell's context.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using System;

namespace Melnotro.ConstraintsManager.UI.Models.Rules.Routing.WidthPart;

public class LengthValueForWidth : NotifyPropertyChangedBase
{
    private readonly Action<LengthValue> funcSet;
    private readonly Func<LengthValue> funcGet;

    public LengthValueForWidth(string stackId, string stackName, WidthColumnNames widthColumnName, WidthByLayerData widthByLayerData, Func<LengthValue> funcGet,
        Action<LengthValue> funcSet)
    {
        StackName = stackName;
        StackId = stackId;
        WidthColumnName = widthColumnName;
        LayerType = widthByLayerData.LayerType;
        WidthByLayerData = widthByLayerData;
        this.funcSet = funcSet;
        this.funcGet = funcGet;
    }

    public LengthValue LengthValue
    {
        get
        {
            return funcGet.Invoke();
        }
        set
        {
            // The new value is compared with what the getter delegate returns now; an equal value
            // writes nothing and raises no notice. If funcSet is null, the notice is still raised
            // but nothing is written.
            if (LengthValue != value)
            {
                funcSet?.Invoke(value);
                OnPropertyChanged(nameof(LengthValue));
            }
        }
    }

    public string StackName { get; }
    public string StackId { get; }
    public LayerTypeEnum LayerType { get; }

    public WidthColumnNames WidthColumnName { get; }

    public WidthByLayerData WidthByLayerData { get; }

    public override string ToString()
    {
        return GetCurrentValueString();
    }
    private string GetCurrentValueString()
    {
        // Each call reads the value again and formats it with LengthValue's "ND" format string.
        return LengthValue.ToString("ND");
    }
}
